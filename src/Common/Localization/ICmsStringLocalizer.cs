namespace QuaraNo.Common.Localization
{
	/// <summary>
	/// Gives the localized text for a key.
	/// </summary>
	public interface ICmsStringLocalizer
	{
		string this[string name] { get; }
	}

	/// <summary>
	/// Gives the localized text for a key from the resources of T.
	/// </summary>
	public interface ICmsStringLocalizer<T> : ICmsStringLocalizer
	{
	}
}
