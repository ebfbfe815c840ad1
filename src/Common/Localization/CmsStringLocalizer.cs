using System.Resources;

namespace QuaraNo.Common.Localization
{
	/// <summary>
	/// Looks a key up in the resources of T, in the current UI culture. A key that the resources
	/// do not hold is given back as it is.
	/// </summary>
	public class CmsStringLocalizer<T> : ICmsStringLocalizer<T>
	{
		private readonly ResourceManager _resourceManager = new ResourceManager(typeof(T));

		public string this[string name]
		{
			get { return _resourceManager.GetString(name) ?? name; }
		}
	}
}
