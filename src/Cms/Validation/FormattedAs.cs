using System;
using MimeKit;
using System.Net.Mail;
using DnsClient;
using DnsClient.Protocol;
using QuaraNo.Common.Extensions;

namespace QuaraNo.Cms.Validation
{
	/// <summary>
	/// A quick format check that does no lookup.
	/// </summary>
	public class FormattedAs
	{
		/// <summary>
		/// Validate a string format using. Custom ValidationAttribute which fast prescans/validates an emailaddress 
		/// using provided information in the string without doing to query.
		/// 
		/// eg. ValidateEmail("freetext@freetext.nl")
		/// 
		/// If you want a full validation use the (CmsEmailAttribute) instead.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool EmailAddress(ref string value)
		{
			// nothing
			if (string.IsNullOrEmpty(value)) return false;

			// find first index
            int atIndex = value.IndexOf('@');

            // @ found && at not last position && at not first postion(0)
            return (atIndex > 0 && atIndex != value.Length - 1 && atIndex == value.LastIndexOf('@'));
		}
	}
}
