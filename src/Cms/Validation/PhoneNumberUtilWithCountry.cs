/*
 * Wraps the phone number library with one default region, taken from an injected RegionInfo, so
 * callers can check, parse and format numbers without passing a country. A number counts as valid
 * only if it passes the possible-number check and, after parsing, the valid-number check.
 * Normalizing runs the same checks, formats the number as dialled from the given country, and
 * falls back to the input or to null.
 */
using PhoneNumbers;
using System.Globalization;

namespace QuaraNo.Cms.Validation
{
    public class PhoneNumberUtilWithCountry
    {
        public readonly PhoneNumberUtil Util;

        public readonly RegionInfo RegionInfo;

        public readonly string Country;

        public PhoneNumberUtilWithCountry(PhoneNumberUtil phoneNumberUtil, RegionInfo regionInfo)
        {
            Util = phoneNumberUtil;
            RegionInfo = regionInfo;
            // The two-letter ISO code, such as NL, is the region form that the library's methods
            // take.
            Country = regionInfo.TwoLetterISORegionName;
        }

        public virtual PhoneNumber Parse(string phoneNumber)
        {
            return Util.Parse(phoneNumber, Country);
        }

        public virtual bool IsPossibleNumber(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber)) return false;

            return Util.IsPossibleNumber(phoneNumber, Country);
        }

        public virtual bool IsValid(string phoneNumber)
        {
            if (string.IsNullOrEmpty(phoneNumber)) return false;

            if (Util.IsPossibleNumber(phoneNumber, Country)==false)
                return false;

            var result=Util.Parse(phoneNumber, Country);

            return Util.IsValidNumber(result);
        }

		public virtual string Normalize(string phoneNumber)
		{
            return NormalizeOrNull(phoneNumber, Country)??phoneNumber;
		}

        public virtual string Normalize(string phoneNumber, string country)
        {
            return NormalizeOrNull(phoneNumber, country)??phoneNumber;
        }

        public virtual string NormalizeOrNull(string phoneNumber)
        {
            return NormalizeOrNull(phoneNumber, Country);
        }

        public virtual string NormalizeOrNull(string phoneNumber, string country)
        {
            if (string.IsNullOrEmpty(phoneNumber)) return null;
            if (Util.IsPossibleNumber(phoneNumber, country)==false) return null;

            var result=Util.Parse(phoneNumber, country);
            if(Util.IsValidNumber(result))
            {
                // For a number of the same country as the region passed, this out-of-country form
                // is the national format.
                return Util.FormatOutOfCountryCallingNumber(result, country);
            }

            return null;
        }
    }
}
