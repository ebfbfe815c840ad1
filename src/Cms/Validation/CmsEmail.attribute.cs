/*
 * Concrete, once-per-member attribute form of CmsEmailValidationAttribute; all email checking
 * comes from that base class.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QuaraNo.Cms.Validation
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.Field, AllowMultiple = false)]
	public class CmsEmailAttribute : CmsEmailValidationAttribute
	{
		public CmsEmailAttribute()
		{
		}
	}
}
