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
		public IgnoreModelErrorsAttribute(string controllerName, string actionName, string parameterName)
		{
			ControllerName = controllerName;
			ActionName = actionName;
			ParameterName = parameterName;
		}

		public string ControllerName { get; }

		public string ActionName { get; }

		public string ParameterName { get; }

		/// <summary>
		/// True when the last dotted part of ParameterName is the member's name, case ignored.
		/// </summary>
		public bool IsMatch(string memberName)
		{
			if (string.IsNullOrEmpty(ParameterName) || string.IsNullOrEmpty(memberName))
				return false;

			string lastPart = ParameterName.Substring(ParameterName.LastIndexOf('.') + 1);
			return string.Equals(lastPart, memberName, StringComparison.OrdinalIgnoreCase);
		}
	}
}
