using System;
using System.Globalization;

namespace QuaraNo.Common
{
	/// <summary>
	/// Converts a value to another type, to and from text in the invariant culture.
	/// </summary>
	public static class ConvertValue
	{
		public static T To<T>(object value)
		{
			if (value == null)
				return default(T);
			if (value is T same)
				return same;

			Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (target == typeof(string))
				return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);

			// Only a member name gives an enum member; any other text gives a value that is none
			// of them.
			if (target.IsEnum)
			{
				string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
				foreach (string name in Enum.GetNames(target))
				{
					if (string.Equals(name, text, StringComparison.OrdinalIgnoreCase))
						return (T)Enum.Parse(target, name);
				}
				return (T)Enum.ToObject(target, -1);
			}

			try
			{
				return (T)Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (target != typeof(T) && (e is FormatException || e is InvalidCastException || e is OverflowException))
			{
				return default(T);
			}
		}
	}
}
