/*
 * Limits the user lookup on this production-unit parameters view to the current farm group. The
 * static constructor attaches a handler to the Initialize event of the lookup keyed by
 * UserIdsProperty, and that handler sets FarmGroupId on the lookup's POUserParams.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
	using System; using System.Linq;

	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Lookups;

	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Administration;

	using System.Windows; 
	using Lanlavik.Porc.Core.Company; 
	
	/// <summary>
	/// Override of CollectivePeriodResultProductionUnitParamsView, you can complete or modify it
	/// </summary>
	public partial class CollectivePeriodResultProductionUnitParamsView : Lanlavik.Windows.Data.EntityViewBase<CollectivePeriodResultProductionUnitParams>
	{
		/// <summary>
		/// Runs once, before the type is first used, so the handler is attached a single time.
		/// </summary>
		static CollectivePeriodResultProductionUnitParamsView()
		{
			// Only the lookup keyed by UserIdsProperty receives this filter.
			Lanlavik.Windows.Lookups.Internal.UILookupModuleBase<LookupPOUserModule, POUser, Lanlavik.Windows.Data.EntityViewBase<POUser>, Guid, POUserParams, Lanlavik.Windows.Data.EntityViewBase<POUserParams>>.LookupEvents[CollectivePeriodResultProductionUnitParamsView.UserIdsProperty].Initialize += new System.EventHandler<InitializeLookupModuleEventArgs<POUserParams>>(CollectivePeriodResultProductionUnitParamsView_Initialize);
		}

		/// <summary>
		/// UserContext.Current is read on each initialization, so the filter uses the current farm
		/// group at that moment rather than at type load.
		/// </summary>
		static void CollectivePeriodResultProductionUnitParamsView_Initialize(object sender, InitializeLookupModuleEventArgs<POUserParams> e)
		{
			// Initialize POUserParams to filter to users in current farm group only
			e.Params.FarmGroupId = UserContext.Current.UserFarmGroupId;
		}
	}
}
