using System;
using System.ComponentModel.DataAnnotations;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common.Localization;
using Microsoft.AspNetCore.Http;
using MimeKit;
using PhoneNumbers;
using QuaraNo.Cms.Iso3166;
using QuaraNo.Common;
using Microsoft.Extensions.DependencyInjection;

namespace QuaraNo.Cms.Validation
{
    /// <summary>
    /// Accepts only null or a string matching Postcode.PC6. Any non-string value is treated like null
    /// and counts as valid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class PostcodeNLAttribute : ValidationAttribute
    {
        public PostcodeNLAttribute()
        {
        }
        public override bool IsValid(object value)
        {
            string sValue = value as string;

            // An absent value is valid here; a [Required] attribute is needed to reject it.
            if (sValue == null) return true;

            return Postcode.PC6.IsMatch(sValue);
        }
    }
}
