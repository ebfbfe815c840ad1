/*
 * Registers as singletons the services that the validation attributes fetch from the
 * ValidationContext. These are the phone number library, a phone number helper bound to the
 * Netherlands region, the generic localizer and the country cache helper.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common.Localization;
using Microsoft.AspNetCore.Http;
using MimeKit;
using PhoneNumbers;
using QuaraNo.Cms.Iso3166;
using Microsoft.Extensions.DependencyInjection;


namespace QuaraNo.Cms.Validation
{
    /// <summary>
    /// Registration of the validation services.
    /// </summary>
    public static class IApplicationBuilderExtensions
    {
        /// <summary>
        /// Add services.
        /// </summary>
        /// <param name="services"></param>
        /// <returns></returns>
        public static IServiceCollection AddCmsValidator(this IServiceCollection services)
        {
            services.AddSingleton(s => PhoneNumberUtil.GetInstance());
            // PhoneNumberUtilWithCountry receives this RegionInfo through its constructor, so NL
            // becomes the default region for numbers without a country prefix.
            services.AddSingleton(s => new System.Globalization.RegionInfo("NL"));
            services.AddSingleton<PhoneNumberUtilWithCountry>();
            services.AddSingleton(typeof(ICmsStringLocalizer<>), typeof(CmsStringLocalizer<>));
            services.AddSingleton<Iso3166CacheHelper>();

			return services;
        }
    }
}
