namespace QuaraNo.Cms.Resources
{
	/// <summary>
	/// Resource keys of the Cms messages, held in CmsMessages.resx.
	/// </summary>
	public class CmsMessages
	{
		public const string ErrorFieldRequired="error_field_required";
		public const string ErrorInvalidZipcode="error_invalid_zipcode";
	}
}
