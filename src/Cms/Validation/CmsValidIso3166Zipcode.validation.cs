/*
 * Validates a postcode whose country may come from another property of the same object. IsValid
 * reads the property named by PropertyName through reflection, converts its value to a country id,
 * and hands that id, the cache helper and the localizer to Validate. Validate applies Required to
 * empty input and otherwise only checks the Dutch PC6 pattern.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Iso3166;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common;
using QuaraNo.Common.Extensions;
using QuaraNo.Common.Localization;

namespace QuaraNo.Cms.Validation
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Field, AllowMultiple = false)]
	public class Iso3166ZipcodeAttribute : DataTypeAttribute
	{
		public Iso3166ZipcodeAttribute() : base(DataType.PostalCode)
		{
		}

		public bool Required { get; set; }

		/// <summary>
		/// Name of a property on the validated object that holds the country id. If it is set but
		/// not found, IsValid throws instead of returning a result.
		/// </summary>
		public string PropertyName { get; set; }

		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			var iso3166CacheHelper = validationContext.GetService<Iso3166CacheHelper>();
			var stringLocalizer = validationContext.GetService<ICmsStringLocalizer<CmsMessages>>();

			var displayName=validationContext.DisplayName;

			uint? fkIso3166=null;

			if(!string.IsNullOrEmpty(PropertyName))
			{
				object obj=validationContext.ObjectInstance;
				var propertyInfo=obj.GetType().GetTypeInfo().GetProperty(PropertyName);
				
				if(propertyInfo==null)
					throw new Exception("Property "+PropertyName+" not found");
				
				fkIso3166=ConvertValue.To<uint?>(propertyInfo.GetValue(obj, null));
			}
						
			return Validate(iso3166CacheHelper, stringLocalizer, displayName, value as string, fkIso3166);
		}

		public ValidationResult Validate(Iso3166CacheHelper iso3166CacheHelper, ICmsStringLocalizer stringLocalizer, string displayName, string value, uint? fkIso3166)
		{
			value=value.Slim();
			
			if(string.IsNullOrEmpty(value))
			{
				if(!Required)
					return ValidationResult.Success;

				return new ValidationResult(stringLocalizer["error_field_required"]);
			}

			// Without a country the Dutch format is assumed; other countries are not validated.
			if(!fkIso3166.HasValue || fkIso3166==iso3166CacheHelper.Nederland.Id)
			{
				// PC6 needs four digits, at most one space and two letters in any case: 1234AB and
				// 1234 ab match, 123AB does not.
				if(!Postcode.PC6.IsMatch(value))
				{
					return new ValidationResult(stringLocalizer["error_invalid_zipcode"]);
				}
			}
			
			return ValidationResult.Success;
		}
	}
}
