/*
 * Holds the localizer keys for validation messages. The type also serves as the resource type
 * argument of the validation localizers and of the display attribute.
 */
namespace QuaraNo.Cms.Validation.Resources
{
	public class ValidationMessages
	{
		public const string ErrorInvalidPhonenumber="error_invalid_phonenumber";
		public const string ErrorFieldRequired="error_field_required";
		public const string ErrorInvalidEmail="error_invalid_email";
		public const string ErrorInvalidZipcode="error_invalid_zipcode";
		public const string ErrorBirthDayInFuture="error_birthday_in_future";
		public const string ErrorBirthdayUnderMinimum="error_birthday_under_minimum";
		public const string ErrorBirthDayOverMaximum="error_birthday_over_maximum";
	}
}
