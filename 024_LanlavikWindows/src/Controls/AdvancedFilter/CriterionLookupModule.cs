/*
 * Lists the Criterion values that the parameter entity allows, so the enum lookup shows only
 * those.
 */
namespace Lanlavik.Windows.Controls.AdvancedFilter
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data.AdvancedFilter;
	using Lanlavik.Windows.Lookups;

	internal class CriterionLookupModule : EnumLookupModule<CriterionLookupModule, Criterion, CriterionLookupParams>
	{
		protected override IEnumerable<Criterion> LoadValues()
		{
			List<Criterion> values = new List<Criterion>();
			if (Params != null && Params.Entity.AllowedCriteria != Criterion.None)
			{
				foreach(Criterion value in Enum.GetValues(typeof(Criterion)))
				{
					// Keeps a value when all its bits lie within AllowedCriteria. With A|B
					// allowed, A and A|B pass but C does not.
					if ((value & Params.Entity.AllowedCriteria) == value)
					{
						values.Add(value);
					}
				}
			}
			return values;
		}
	}
}
