using System;
using QuaraNo.Cms.Validation.Resources;
using QuaraNo.Common.Localization;

namespace QuaraNo.Cms.Validation
{
    /// <summary>
    /// CommonDisplayNameAttribute converter to localizable DisplayAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ValidationMessagesAttribute : CommonDisplayNameAttribute
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ValidationMessagesAttribute()
        {
            // Display names for properties marked this way are looked up in ValidationMessages.
            ResourceType = typeof(ValidationMessages);
        }

        /// <summary>
        /// Constructor with name.
        /// </summary>
        /// <param name="Name"></param>
        public ValidationMessagesAttribute(string Name) : this()
        {
            this.Name=Name;
        }

    }
}
