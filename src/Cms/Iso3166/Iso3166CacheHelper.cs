namespace QuaraNo.Cms.Iso3166
{
	/// <summary>
	/// The countries that the validators know by their ISO 3166-1 numeric code.
	/// </summary>
	public class Iso3166CacheHelper
	{
		public Iso3166Country Nederland { get; } = new Iso3166Country(528);
	}

	/// <summary>
	/// A country, identified by its ISO 3166-1 numeric code.
	/// </summary>
	public class Iso3166Country
	{
		public Iso3166Country(uint id)
		{
			Id = id;
		}

		public uint Id { get; }
	}
}
