/*
 * Checks a birth date against the present. The value is converted to a string, slimmed and
 * converted to a DateTime; input that yields no date passes and a future date fails. Otherwise an
 * age computed from year and month only is compared with the optional minimum and maximum. Each
 * error message is a localized format string that receives the display name and, for the age
 * checks, the limit.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common;
using QuaraNo.Common.Localization;

namespace QuaraNo.Cms.Validation
{
	[AttributeUsage(AttributeTargets.Property)]
	public class CmsValidBirthDateAttribute : DataTypeAttribute
	{
		/// <summary>
		/// A negative value, such as the default -1, disables this bound; the same holds for
		/// MaximumAge.
		/// </summary>
		public int MinimumAge { get; set; } = -1;

		public int MaximumAge { get; set; } = -1;

		public CmsValidBirthDateAttribute() : base(DataType.Date) 
		{
		}

		public const string LocalizerKeyInFuture = "error_birthday_in_future";
		public const string LocalizerKeyUnderMinimum = "error_birthday_under_minimum";
		public const string LocalizerKeyOverMaximum = "error_birthday_over_maximum";
		
		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			return Validate(validationContext.GetService<ICmsStringLocalizer<ValidationMessages>>(), validationContext.DisplayName, value);
		}

		public virtual ValidationResult Validate(ICmsStringLocalizer stringLocalizer, string displayName, object value)
		{
			DateTime? dateTime=ConvertValue.To<DateTime?>(ConvertValue.To<string>(value).Slim());
			
			if(!dateTime.HasValue)
				return ValidationResult.Success;
			
			var valueAsDateTime=dateTime.Value;
			if(valueAsDateTime>DateTime.Now)
			{
				return new ValidationResult(string.Format(stringLocalizer[LocalizerKeyInFuture], displayName));
			}

			var currentDate=DateTime.Now;
			
			// Ages count months as fractions of a year and ignore the day. Born March 2000, on any
			// day in February 2018 the age is 2018+1/12 - (2000+2/12) = 17.92, so a MinimumAge of
			// 18 fails. From March 2018 on it is 18.0 and passes.
			float nuInJaren=(currentDate.Year+(currentDate.Month-1)/(float)12);
			float geboorteInJaren=(valueAsDateTime.Year+(valueAsDateTime.Month-1)/(float)12);
			
			float leeftijd=(nuInJaren-geboorteInJaren);
			
			if(MinimumAge>=0)
			{
				if(leeftijd < MinimumAge)
				{
					return new ValidationResult(string.Format(stringLocalizer[LocalizerKeyUnderMinimum], displayName, MinimumAge));
				}
			}

			if(MaximumAge>=0)
			{
				// Whole years count here, so a person stays within MaximumAge until the month in which
				// they turn one year older.
				if(Math.Floor(leeftijd) > MaximumAge)
				{
					return new ValidationResult(string.Format(stringLocalizer[LocalizerKeyOverMaximum], displayName, MaximumAge));
				}
			}

			return ValidationResult.Success;
		}
	}
}
