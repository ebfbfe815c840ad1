using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace QuaraNo.Common.Extensions
{
	/// <summary>
	/// Extension methods that the validators use on their input.
	/// </summary>
	public static class CommonExtensions
	{
		private static readonly Regex _whitespace = new Regex(@"\s+", RegexOptions.Compiled);

		/// <summary>
		/// Trims both ends and turns each inner run of whitespace into one space. Null stays null.
		/// </summary>
		public static string Slim(this string value)
		{
			if (value == null)
				return null;

			return _whitespace.Replace(value.Trim(), " ");
		}

		/// <summary>
		/// True when the enumerable has no items.
		/// </summary>
		public static bool IsEmpty(this IEnumerable items)
		{
			return !items.GetEnumerator().MoveNext();
		}

		/// <summary>
		/// Drops the port when it is the default of its scheme, 80 for http and 443 for https.
		/// </summary>
		public static void FixDefaultPort(this UriBuilder builder)
		{
			if ((builder.Scheme == Uri.UriSchemeHttp && builder.Port == 80) || (builder.Scheme == Uri.UriSchemeHttps && builder.Port == 443))
				builder.Port = -1;
		}
	}
}
