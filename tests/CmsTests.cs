/*
 * Runs the Cms validation attributes through Validator.TryValidateObject, as a web application
 * does, and compares the error messages they give. Validate builds a new service provider for each
 * call from AddCmsValidator plus an IHttpContextAccessor, so a test can hand the validators a
 * request whose endpoint metadata changes the outcome. Each theory pairs an input with its one
 * expected message, or with null when the input should pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Controllers;
using QuaraNo.Cms.Validation;
using Xunit;

namespace QuaraNo.Tests
{
	public class CmsTests
	{
		private class EmailModel
		{
			[CmsEmail]
			public string Email { get; set; }
		}

		private class PhoneModel
		{
			[CmsPhoneNumber]
			public string Phone { get; set; }

			/// <summary>
			/// A valid default means tests that set only Phone get failures from Phone alone.
			/// </summary>
			[CmsPhoneNumber(Required = true)]
			public string RequiredPhone { get; set; } = "0612345678";
		}

		private class BirthDateModel
		{
			[CmsValidBirthDate(MinimumAge = 18, MaximumAge = 120)]
			public object BirthDate { get; set; }
		}

		private class ZipcodeModel
		{
			[Iso3166Zipcode(PropertyName = nameof(Country), Required = true)]
			public string Zipcode { get; set; }

			public uint? Country { get; set; }
		}

		private class PostcodeModel
		{
			[PostcodeNL]
			public string Postcode { get; set; }

			/// <summary>
			/// The argument is a message resource key; the last test expects the property's display
			/// name to be that message's text.
			/// </summary>
			[ValidationMessages("error_invalid_email")]
			public string Described { get; set; }
		}

		/// <summary>
		/// Validates the model as a web application does, and gives the failure messages.
		/// </summary>
		private static List<string> Validate(object model, HttpContext httpContext = null)
		{
			var services = new ServiceCollection().AddCmsValidator();
			// Registered even when httpContext is null, so the accessor exists but holds no
			// request and no endpoint metadata.
			services.AddSingleton<IHttpContextAccessor>(new HttpContextAccessor { HttpContext = httpContext });
			var results = new List<ValidationResult>();
			// validateAllProperties is true, so every property attribute runs, not only Required
			// ones; the bool result is ignored because the messages carry the outcome.
			Validator.TryValidateObject(model, new ValidationContext(model, services.BuildServiceProvider(), null), results, true);
			return results.Select(r => r.ErrorMessage).ToList();
		}

		[Theory]
		[InlineData("jan@example.test", null)]
		[InlineData("jan@nope.test", "This is not a valid e-mail address.")]
		[InlineData("jan", "This is not a valid e-mail address.")]
		[InlineData("  ", null)]
		public void CmsEmailLooksUpTheDomain(string email, string message)
		{
			// SingleOrDefault gives null for a valid model and throws when there is more than one
			// message, so an extra failure also fails the test.
			Assert.Equal(message, Validate(new EmailModel { Email = email }).SingleOrDefault());
		}

		[Theory]
		[InlineData("profile.email", 0)]
		[InlineData("profile.other", 1)]
		public void CmsEmailSkipsTheMemberThatTheEndpointIgnores(string parameterName, int failures)
		{
			var httpContext = new DefaultHttpContext();
			// Only parameterName is compared: the last part of "profile.email" is "email", which
			// matches the member Email with case ignored, so its failure is skipped;
			// "profile.other" leaves the one failure.
			var ignore = new IgnoreModelErrorsAttribute(controllerName: "account", actionName: "profile", parameterName: parameterName);
			httpContext.SetEndpoint(new Endpoint(null, new EndpointMetadataCollection(ignore), "profile"));

			Assert.Equal(failures, Validate(new EmailModel { Email = "jan@nope.test" }, httpContext).Count);
		}

		[Theory]
		[InlineData("jan@x", true)]
		[InlineData("@x", false)]
		[InlineData("jan@", false)]
		[InlineData("jan@x@y", false)]
		[InlineData("", false)]
		public void FormattedAsEmailAddress(string value, bool expected)
		{
			// The cases expect exactly one '@' with text on both sides.
			Assert.Equal(expected, FormattedAs.EmailAddress(ref value));
		}

		[Fact]
		public void CmsPhoneNumberWithTheDutchRegion()
		{
			Assert.Empty(Validate(new PhoneModel { Phone = "0201234567" }));
			Assert.Empty(Validate(new PhoneModel { Phone = " " }));
			Assert.Equal(new[] { "This is not a valid phone number." }, Validate(new PhoneModel { Phone = "12" }));
			// A blank value fails only where Required is set; the same blank in Phone passes.
			Assert.Equal(new[] { "This field is required." }, Validate(new PhoneModel { RequiredPhone = " " }));
		}

		[Fact]
		public void PhoneNumberNormalize()
		{
			// The expected results show Dutch numbers grouped after the area code, a leading '+'
			// turned into "00", and an unusable number returned as it is by Normalize but as null
			// by NormalizeOrNull.
			var util = new ServiceCollection().AddCmsValidator().BuildServiceProvider().GetService<PhoneNumberUtilWithCountry>();

			Assert.Equal("06 12345678", util.Normalize("0612345678"));
			Assert.Equal("00 44 20 7946 0958", util.Normalize("+44 20 7946 0958"));
			Assert.Equal("12", util.Normalize("12"));
			Assert.Null(util.NormalizeOrNull("12"));
		}

		[Fact]
		public void CmsValidBirthDateChecksFutureAndAgeLimits()
		{
			Assert.Equal(new[] { "BirthDate lies in the future." }, Validate(new BirthDateModel { BirthDate = DateTime.Now.AddYears(1) }));
			Assert.Equal(new[] { "BirthDate must be at least 18 years ago." }, Validate(new BirthDateModel { BirthDate = DateTime.Now.AddYears(-10) }));
			Assert.Equal(new[] { "BirthDate must be at most 120 years ago." }, Validate(new BirthDateModel { BirthDate = "1800-05-01" }));
			Assert.Empty(Validate(new BirthDateModel { BirthDate = "1980-05-01" }));
			// The test expects a date 120 years and three months back to pass against MaximumAge
			// 120.
			Assert.Empty(Validate(new BirthDateModel { BirthDate = DateTime.Now.AddYears(-120).AddMonths(-3) }));
			// Text that is not a date and a null value both give no failure.
			Assert.Empty(Validate(new BirthDateModel { BirthDate = "no date" }));
			Assert.Empty(Validate(new BirthDateModel()));
		}

		[Theory]
		[InlineData("1234 AB", 528u, null)]
		[InlineData("1234", 528u, "This is not a valid postcode.")]
		[InlineData("B-1000", 56u, null)]
		[InlineData("1234", null, "This is not a valid postcode.")]
		[InlineData(" ", 528u, "This field is required.")]
		public void Iso3166ZipcodeChecksDutchPostcodes(string zipcode, uint? country, string message)
		{
			Assert.Equal(message, Validate(new ZipcodeModel { Zipcode = zipcode, Country = country }).SingleOrDefault());
		}

		[Fact]
		public void PostcodeNLAttribute()
		{
			Assert.Empty(Validate(new PostcodeModel { Postcode = "1234ab" }));
			Assert.Empty(Validate(new PostcodeModel()));
			// Assert.Single checks that the invalid postcode gives exactly one message.
			Assert.Single(Validate(new PostcodeModel { Postcode = "12345" }));
		}

		[Fact]
		public void ValidationMessagesGivesTheDisplayName()
		{
			Assert.Equal("This is not a valid e-mail address.", TypeDescriptor.GetProperties(typeof(PostcodeModel))["Described"].DisplayName);
		}
	}
}
