using System.Collections.Generic;
using Lanlavik.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Preferences
{
	/// <summary>
	/// The lookup module for the values used by the preference "Form Automatic Launch".
	/// </summary>
	public class LookupFormAutomaticLaunchModule : EnumLookupModule<LookupFormAutomaticLaunchModule, FormAutomaticLaunch>
	{
		#region Methods
		/// <summary>Load the data usable by the lookup</summary>
		/// <returns>A list of <see cref="FormAutomaticLaunch"/> that can be used by the logged user.</returns>
		protected override IEnumerable<FormAutomaticLaunch> LoadValues()
		{
			// Cockpit is always offered; other values are added only when the user's rights allow
			// them.
			List<FormAutomaticLaunch> availableValues = new List<FormAutomaticLaunch>
			{
				FormAutomaticLaunch.Cockpit
			};

			// Only full access adds the collective period results choice; read-only or hidden
			// rights leave it out.
			if (FunctionManager.Instance.GetFunction("Ribbon_RM_Analysis_CollectivePeriodResults").RightType == RightType.AccessAllowed)
			{
				availableValues.Add(FormAutomaticLaunch.CollectivePeriodResults);
			}

			return availableValues;
		}
		#endregion
	}
}
