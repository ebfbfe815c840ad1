using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common.Localization;
using QuaraNo.Cms.Controllers;


namespace QuaraNo.Cms.Validation
{
	/// <summary>
	/// Validates an e-mail address, including a DNS lookup of its domain. An empty value, or a
	/// member listed by IgnoreModelErrors on the current endpoint, always passes.
	/// </summary>
	public abstract class CmsEmailValidationAttribute : ValidationAttribute
	{
		// Static variables are for each web instance, but per reload.
		private static IEmailAddressValidation _emailAddressValidation = null;

		protected virtual ICmsStringLocalizer StringLocalizer { get; set; }

		/// <summary>
		/// When there is no HTTP context or endpoint, the endpoint check is skipped and validation
		/// always runs.
		/// </summary>
		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// Skip validation if the IgnoreModelErrorsAttribute attribute is found. Do this be
			// determining the controller name and action name.
			//
			// i.e. [IgnoreModelErrors(controllerName: "account", actionName: "profile", parameterName: "profile.email")]
            var httpContext = validationContext.GetService<IHttpContextAccessor>()?.HttpContext;
            var endpoint = httpContext?.GetEndpoint();
            if (endpoint != null)
            {
                var metadata = endpoint.Metadata;
                if (metadata != null && !metadata.IsEmpty())
                {
                    // Uses an exact type comparison, so a subclass of IgnoreModelErrorsAttribute
                    // does not match.
                    foreach (IgnoreModelErrorsAttribute attribute in metadata.Where(m => m?.GetType() == typeof(IgnoreModelErrorsAttribute)).Cast<IgnoreModelErrorsAttribute>())
                    {
                        // If calling method is found then skip the email validation.
                        if (attribute.IsMatch(validationContext.MemberName))
                        {
                            return ValidationResult.Success;
                        }
                    }
                }
            }

			// create an emailaddresshandler based on DI, otherwise use the default one
			if (_emailAddressValidation == null)
			{
				// The field is static, so the first service resolved is shared by every instance
				// and request for the life of the process.
				_emailAddressValidation = validationContext.GetService<IEmailAddressValidation>() ?? new EmailAddressValidation();
			}

			if (StringLocalizer == null)
			{
				StringLocalizer = validationContext.GetService<ICmsStringLocalizer<ValidationMessages>>();
			}
		
			// Slim is applied before the emptiness check, so a value that becomes empty after Slim
			// passes.
			var emailAddress = (value as string).Slim();
			if (string.IsNullOrEmpty(emailAddress)) return ValidationResult.Success;

			// validate emailaddress and return string
			var isvalid = _emailAddressValidation.IsValid(ref emailAddress);
			if (!isvalid)
			{
				return new ValidationResult(StringLocalizer["error_invalid_email"]);
			}

			return ValidationResult.Success;
		}
	}
}
