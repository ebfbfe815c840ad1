namespace QuaraNo.Common
{
	/// <summary>
	/// Valuta
	/// </summary>
	public enum Currencies
	{
		/// <summary>
		/// Euro
		/// </summary>
		EUR = 0,
		/// <summary>
		/// Britse pond
		/// </summary>
		GBP = 1,
		/// <summary>
		/// Dollar
		/// </summary>
		USD = 2
	}
}
