using System;
using System.Linq;
using System.Net.Sockets;
using DnsClient;
using DnsClient.Protocol;
using MimeKit;
using System.Net.NetworkInformation;
using QuaraNo.Common.Extensions;
using System.Net.Mail;
using System.Security.Cryptography;

namespace QuaraNo.Cms.Validation
{
	/// <summary>
	/// Three steps must all pass: MimeKit parsing, a host syntax check, and an A-record lookup. A
	/// failing or unreachable DNS also makes the address invalid.
	/// </summary>
	public class EmailAddressValidation : IEmailAddressValidation
	{
		public const bool ValidationValueOnFailed=false;
		
		public virtual bool IsValid(ref String emailAddress) 
		{
			// convert to mailbox
			MailboxAddress mailbox = TryParse(ref emailAddress);
			if (mailbox == null) return false;

			// get hostname from emailaddress
			var hostName = GetHostname(ref emailAddress);
			// GetHostname gives null for input that MailAddress rejects after TryParse accepted it,
			// such as an address without @ and domain.
			if (hostName==null || CheckHostname(ref hostName)==false) return false;

			// check dns of hostname
			var dnsResult=ValidateDnsExists(ref hostName);
			
			if(!dnsResult.HasValue)
				return false;
			
			return dnsResult.Value;
		}
		
		// Try to create mailbox address of address. Outputs a valid MailboxAddress (input normalized) or null. Format remark: { }:      ||"Freetext" <freetext@freetext.free.nl>||
		public virtual MailboxAddress TryParse(ref string emailAddress)
		{
			MailboxAddress mailbox = null;

			// ignore invalid emailaddresses
			if(!MailboxAddress.TryParse(ParserOptions.Default, emailAddress, out mailbox))
				return null;

			return mailbox;
		}
		
		// get the hostname of a given emailaddress
		public virtual string GetHostname(ref string emailAddress)
		{
			// Create an instance of MailAddress and return host part.
			// MailAddress can check for valid formats and only allows ||<freetext.basic@hostname.nl>||
			// MailboxAddress log absolute anything as mailbox
			try
			{
				return (new MailAddress(emailAddress)).Host;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		// check the syntax of given hostname
		public virtual bool CheckHostname(ref string hostname)
		{
			return Uri.CheckHostName(hostname) != UriHostNameType.Unknown;
		}

		// check dns of hostname for an address record of the domain
		public virtual bool? ValidateDnsExists(ref string hostname)
		{
			try
			{
				// using the DnsClient package
				var options = new LookupClientOptions();
				// Each call builds a new LookupClient, so this cache lasts only for that one call.
				options.UseCache = true;

				var lookupClient = new LookupClient(options);
				var queryResult = lookupClient.Query(hostname, QueryType.A, QueryClass.IN);

				// An A record needed on the domain
				return !queryResult.HasError && queryResult.Answers.ARecords().Any();	
			}
			// this happen when the DNS is not available.
			// returns null, which is treated as invalid
			catch
			{
				return null;
			}
		}
    }
}
