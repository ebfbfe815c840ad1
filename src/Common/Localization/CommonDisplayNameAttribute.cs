using System;
using System.ComponentModel;
using System.Resources;

namespace QuaraNo.Common.Localization
{
	/// <summary>
	/// A display name that is the text for Name in the resources of ResourceType.
	/// </summary>
	public class CommonDisplayNameAttribute : DisplayNameAttribute
	{
		public Type ResourceType { get; set; }

		public string Name { get; set; }

		public override string DisplayName
		{
			get
			{
				if (ResourceType == null || string.IsNullOrEmpty(Name))
					return base.DisplayName;

				return new ResourceManager(ResourceType).GetString(Name) ?? Name;
			}
		}
	}
}
