/*
 * Validates a phone number member. IsValid fetches the PhoneNumberUtilWithCountry and the
 * validation-message localizer from the request services and passes them to Validate. Validate
 * slims the value, applies Required to empty input and otherwise asks the service whether the
 * number is valid for its configured region.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using PhoneNumbers;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common.Localization;

namespace QuaraNo.Cms.Validation
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Field, AllowMultiple = false)]
	public class CmsPhoneNumberAttribute : DataTypeAttribute
	{
		public CmsPhoneNumberAttribute() : base(DataType.PhoneNumber) 
		{ 
		}

		/// <summary>
		/// When false, a null or empty value passes; when true, it fails with error_field_required.
		/// </summary>
		public bool Required { get; set; }

		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
            var phoneNumberUtilWithCountry = validationContext.GetService<PhoneNumberUtilWithCountry>();
            var stringLocalizer = validationContext.GetService<ICmsStringLocalizer<ValidationMessages>>();

			return Validate(phoneNumberUtilWithCountry, stringLocalizer, validationContext.DisplayName, value as string);
		}

		public ValidationResult Validate(PhoneNumberUtilWithCountry service, ICmsStringLocalizer stringLocalizer, string displayName, string value)
		{
			value = value.Slim();

			if(string.IsNullOrEmpty(value) && Required==false)
				return ValidationResult.Success;

            if(string.IsNullOrEmpty(value) && Required==true)
                return new ValidationResult(stringLocalizer["error_field_required"]);

            // Non-empty text is judged against the service's default region, so a number without a
            // country prefix is read as a number of that region.
            if(!service.IsValid(value))
				return new ValidationResult(stringLocalizer["error_invalid_phonenumber"]);

			return ValidationResult.Success;
		}
	}
}
