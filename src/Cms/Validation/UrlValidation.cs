using System;
using MimeKit;
using System.Net.Mail;
using DnsClient;
using DnsClient.Protocol;
using QuaraNo.Common.Extensions;

namespace QuaraNo.Cms.Validation
{
	/// <summary>
	/// Static helpers only. The private constructor prevents instances.
	/// </summary>
	public class UrlValidation
	{
		private UrlValidation()
		{
		}

		/// <summary>
		/// Checks whether the Uri string is a valid Absulute Uri.
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static bool AbsoluteUrl(ref string url)
		{
			if(string.IsNullOrEmpty(url))
				return false;
			
			return Uri.IsWellFormedUriString(url, UriKind.Absolute);
		}

		/// <summary>
		/// Checks whether the Uri string is a valid Relative Uri.
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static bool RelativeUrl(ref string url)
		{
			if(string.IsNullOrEmpty(url))
				return false;

			return Uri.IsWellFormedUriString(url, UriKind.Relative);
		}

		public static bool Hostname(ref string hostname)
		{
			// nothing
			if(string.IsNullOrEmpty(hostname))
				return false;

			// check syntax of hostname
			return Uri.CheckHostName(hostname)!=UriHostNameType.Unknown;
		}

		/// <summary>
		/// Normalize url to uri. Will return a normalized http(s) Uri.
		/// 
		/// (eg. site.example and WWW.Site.EXAMPLE will retun http://www.site.example)
		/// </summary>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string Sanitize(ref string url)
		{
			if(string.IsNullOrEmpty(url))
				return null;

			// Start building normalized hostname
			var urlBuilder=new UriBuilder(url.Slim());

			// Http / Https setting used is http
			if(string.IsNullOrEmpty(urlBuilder.Scheme))
				urlBuilder.Scheme="http";
			
			// if only 80 or 443 remove from port
			urlBuilder.FixDefaultPort();

			return urlBuilder.ToString();
		}
	}
}
