/*
 * Tells the partnership parameter handling which static parameter type to use, and gives a user
 * parameter type only at production-unit level, returning null for every other level.
 */
using System;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Partnerships;

namespace Lanlavik.Porc.Core.Specific.TopigsInternational
{
	public class TopigsInternationalRule : IPartnershipParameterImplementation
	{
		#region Methods

		#region (Inherits from IPartnershipParameterImplementation)
		public Type GetPartnershipStaticParameterType()
		{
			return typeof(TopigsInternationalPartnershipStaticParameter);
		}

		public Type GetPartnershipUserParameterType(PartnershipLevel userParameterLevel)
		{
			if (userParameterLevel == PartnershipLevel.ProductionUnit)
			{
				return typeof(TopigsInternationalPartnershipUserParameter);
			}
			else
			{
				return null;
			}
		}
		#endregion

		#endregion
	}
}
