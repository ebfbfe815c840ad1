namespace QuaraNo.Cms.Validation
{
	/// <summary>
	/// Interface voor customizing e.mail adres validatie
	/// </summary>
	public interface IEmailAddressValidation
	{
		/// <summary>
		/// The address is passed by ref, so an implementation may rewrite it while validating.
		/// </summary>
		bool IsValid(ref string emailAddress);
	}

}
