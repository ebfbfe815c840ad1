/*
 * Tests the acceptgiro payment line and its exceptions, Valuta parsing, PC6 postcode parsing,
 * comparing and counting up, NormalizeNLPostalcode used through the ORM field value interface, and
 * the UrlValidation checks and sanitizing. Each test builds its values directly, with no service
 * provider.
 */
using System;
using System.Globalization;
using QuaraNo.Cms;
using QuaraNo.Cms.Validation;
using QuaraNo.Common;
using QuaraNo.Orm;
using Xunit;

namespace QuaraNo.Tests
{
	public class CommonTests
	{
		[Fact]
		public void AcceptgiroLineHoldsEachFieldWithItsCheckDigit()
		{
			var giro = new Acceptgiro
			{
				Bedrag = new Valuta(25.00, Currencies.EUR),
				RekeningNaar = 1234567,
				RekeningVan = 123456789,
				BetalingsKenmerk = 234534622567,
				FormulierCode = 13
			};

			// RekeningVan 123456789 appears zero-padded to ten digits as 0123456789.
			Assert.Equal("     1002234534622567+ 0123456789< 000025005+       0011234567+ 13>   ", giro.ToString());
		}

		[Fact]
		public void AcceptgiroRejectsWhatItCannotWrite()
		{
			// Form codes 9 and 100 both throw, so only two-digit codes are accepted.
			Assert.Throws<AcceptGiroFormulierCodeException>(() => new Acceptgiro { FormulierCode = 9 }.ToString());
			Assert.Throws<AcceptGiroFormulierCodeException>(() => new Acceptgiro { FormulierCode = 100 }.ToString());
			Assert.Throws<RekeningNummerToLargeException>(() => new Acceptgiro { RekeningNaar = 1234567890 }.ToString());
			Assert.Throws<RekeningNummerChecksumException>(() => new Acceptgiro { RekeningNaar = 123456788 }.ToString());
			Assert.Throws<GiroNummerToLargeException>(() => new Acceptgiro().GiroAddChecksum(12345678));
			// Assert.Throws matches the exact type, so this expects a plain Exception and no
			// subclass.
			Assert.Throws<Exception>(() => new Acceptgiro().GetKenmerk("1234567890123"));
		}

		[Theory]
		[InlineData("12.50", "", Currencies.EUR, 12.5f)]
		[InlineData("1,00", "nl-NL", Currencies.EUR, 1f)]
		[InlineData("USD 5", "", Currencies.USD, 5f)]
		[InlineData("$5", "", Currencies.USD, 5f)]
		[InlineData("GBP3", "", Currencies.GBP, 3f)]
		[InlineData("€ 3", "", Currencies.EUR, 3f)]
		public void ValutaReadsSymbolCodeOrPlainNumber(string text, string culture, Currencies currency, float value)
		{
			// An empty culture name gives the invariant culture; "1,00" reads as 1 only because
			// nl-NL uses the comma as its decimal separator.
			var valuta = new Valuta(text, new CultureInfo(culture));

			Assert.Equal(currency, valuta.Currency);
			Assert.Equal(value, valuta.Value);
		}

		[Fact]
		public void ValutaFromEmptyTextThrows()
		{
			Assert.Throws<Exception>(() => new Valuta("", CultureInfo.InvariantCulture));
		}

		[Fact]
		public void PC6ParsesComparesAndCountsUp()
		{
			// Lowercase letters are accepted; the test expects this value to compare equal to
			// "1234AZ".
			var pc6 = new PC6("1234 az");
			Assert.Equal(12340025, pc6.AsInt);
			Assert.True(pc6 < new PC6("1234BA"));
			Assert.Equal(0, pc6.Compare(new PC6("1234AZ")));
			// Comparing with null gives false for == and true for != without throwing.
			Assert.False(pc6 == null);
			Assert.True(pc6 != null);

			pc6.Increment();
			Assert.Equal("1234BA", pc6.ToString());

			pc6 = new PC6("1234ZZ");
			// Counting up from ZZ carries into the number: 1234ZZ becomes 1235AA, and 9999ZZ has
			// nothing to carry into, so it throws.
			pc6.Increment();
			Assert.Equal("1235AA", pc6.ToString());

			Assert.Throws<Exception>(() => new PC6("9999ZZ").Increment());
			Assert.Throws<Exception>(() => new PC6("12345"));
		}

		[Theory]
		[InlineData("1234ab", "1234 ab")]
		[InlineData(" 1234\tAB  Amsterdam", "1234 AB")]
		[InlineData("no postcode", "")]
		[InlineData(null, "")]
		public void NormalizeNLPostalcodeAsFieldValueFunction(string value, string expected)
		{
			iMetaDataFieldValueFunction function = new NormalizeNLPostalcode();

			// The expected values show the letters upper-cased, a tab turned into one space,
			// trailing text dropped, and both null and text without a postcode giving an empty
			// string.
			Assert.Equal(expected, function.Function(value));
		}

		[Fact]
		public void UrlChecks()
		{
			string absolute = "https://x.example/a", relative = "a/b", host = "www.x.example", badHost = "bad host";
			Assert.True(UrlValidation.AbsoluteUrl(ref absolute));
			Assert.False(UrlValidation.AbsoluteUrl(ref relative));
			Assert.True(UrlValidation.RelativeUrl(ref relative));
			Assert.True(UrlValidation.Hostname(ref host));
			Assert.False(UrlValidation.Hostname(ref badHost));
		}

		[Theory]
		[InlineData("WWW.Site.EXAMPLE", "http://www.site.example/")]
		[InlineData(" https://x.example:443/a ", "https://x.example/a")]
		[InlineData("http://x.example:8080/a", "http://x.example:8080/a")]
		public void UrlSanitize(string url, string expected)
		{
			Assert.Equal(expected, UrlValidation.Sanitize(ref url));
		}
	}
}
