/*
 * Turns a metadata field value into a string and returns Postcode.Normalize of it, so text without
 * a postcode pattern becomes empty.
 */
using System;
using QuaraNo.Cms.Resources;
using QuaraNo.Cms.Iso3166;
using QuaraNo.Orm;
using QuaraNo.Cms.Validation;

namespace QuaraNo.Cms
{
	public class NormalizeNLPostalcode : iMetaDataFieldValueFunction
	{
		public object Function(object value)
		{
			return Common.Postcode.Normalize(Common.ConvertValue.To<string>(value));
		}
	}
}
