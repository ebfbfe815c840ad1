using System;

namespace QuaraNo.Cms.Controllers
{
	/// <summary>
	/// Endpoint metadata on a controller action that makes CmsEmailValidationAttribute skip the
	/// member that parameterName names, such as "profile.email".
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class IgnoreModelErrorsAttribute : Attribute
	{
		private readonly string _parameterName;

		/// <summary>
		/// controllerName and actionName name the action that carries the attribute; only
		/// parameterName is compared.
		/// </summary>
		public IgnoreModelErrorsAttribute(string controllerName, string actionName, string parameterName)
		{
			_parameterName = parameterName;
		}

		/// <summary>
		/// True when the last dotted part of parameterName is the member's name, case ignored.
		/// </summary>
		public bool IsMatch(string memberName)
		{
			if (string.IsNullOrEmpty(_parameterName) || string.IsNullOrEmpty(memberName))
				return false;

			string lastPart = _parameterName.Substring(_parameterName.LastIndexOf('.') + 1);
			return string.Equals(lastPart, memberName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
