using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Validation;

namespace QuaraNo.Example
{
	/// <summary>
	/// Validates an e-mail address, phone number, birth date and postcode given on the command line.
	/// Usage: Example EMAIL PHONE BIRTHDATE POSTCODE
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// The model that a web form would bind.
		/// </summary>
		public class Person
		{
			[CmsEmail]
			public string Email { get; set; }

			[CmsPhoneNumber]
			public string Phone { get; set; }

			[CmsValidBirthDate(MinimumAge = 18, MaximumAge = 120)]
			public string BirthDate { get; set; }

			[Iso3166Zipcode(PropertyName = nameof(Country), Required = true)]
			public string Postcode { get; set; }

			/// <summary>
			/// ISO 3166-1 numeric code: 528 is the Netherlands.
			/// </summary>
			public uint? Country { get; set; } = 528;
		}

		public static int Main(string[] args)
		{
			if (args.Length != 4)
			{
				Console.Error.WriteLine("Usage: Example EMAIL PHONE BIRTHDATE POSTCODE");
				return 2;
			}

			var services = new ServiceCollection().AddCmsValidator().BuildServiceProvider();
			var person = new Person { Email = args[0], Phone = args[1], BirthDate = args[2], Postcode = args[3] };

			var results = new List<ValidationResult>();
			if (Validator.TryValidateObject(person, new ValidationContext(person, services, null), results, true))
			{
				Console.WriteLine("Valid.");
				return 0;
			}

			foreach (var result in results)
			{
				Console.WriteLine(result.ErrorMessage);
			}
			return 1;
		}
	}
}
