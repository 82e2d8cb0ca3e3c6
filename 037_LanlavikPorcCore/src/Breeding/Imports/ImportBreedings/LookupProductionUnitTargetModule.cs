/*
 * Supplies the production unit lookup used to pick a target for a breeding import. It lists the
 * portfolio's production units for the current user and profile, narrows them by the site code in
 * the lookup parameters, and converts between a production unit ID key and a lookup entity
 * carrying unit and farm details. Every load resolves its providers and the current navigation
 * context through the module at call time. Each method gathers provider results into one
 * BusinessResult and passes it to CheckBusinessResult once, after all loads, before returning.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Company;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Porc.Core.Common.Modules;
	using Lanlavik.Windows.Data;
	using Porc.Core.Administration;

	/// <summary>
	/// Interaction logic for Module "LookupProductionUnitTargetModule"
	/// </summary>
	public class LookupProductionUnitTargetModule : POCustomLookupModule<LookupProductionUnitTargetModule, ImportBreedingTargetProductionUnit, Guid, ImportBreedingTargetProductionUnitParams>
	{
		#region Load Methods

		/// <summary>
		/// Keys to entity.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>TLookupEntity.</returns>
		protected override ImportBreedingTargetProductionUnit KeyToEntity(Guid key)
		{
			// Collects the outcome of both loads so that failures from either are checked together
			// at the end.
			var businessResult = new BusinessResult();
			var resultEntity = new ImportBreedingTargetProductionUnit();
			//// Load Production Unit...
			var resultPorductionUnit = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, key);
			businessResult.Merge(resultPorductionUnit);
			// The farm load is skipped when the production unit load fails or yields nothing,
			// because the unit's FarmId is needed for that lookup.
			if (resultPorductionUnit.IsSuccess && resultPorductionUnit.Value != null)
			{
				//// Load Farm...
				var resultFarm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, resultPorductionUnit.Value.FarmId);
				businessResult.Merge(resultFarm);
				// A missing farm discards the production unit data too: the entity is filled only
				// when both loads return a value, otherwise the default one created above is
				// returned.
				if (resultFarm.IsSuccess && resultFarm.Value != null)
				{
					//// Fill entity with production unit ID, farm ID and site number
					resultEntity = new ImportBreedingTargetProductionUnit()
				   {
					   ProductionUnitId = resultPorductionUnit.Value.Id,
					   SiteNumber = resultPorductionUnit.Value.SiteNumber,
					   Name = resultPorductionUnit.Value.Name,
					   FarmId = resultPorductionUnit.Value.FarmId,
					   FarmName = resultFarm.Value.Name
				   };
				}
			}

			this.CheckBusinessResult(businessResult);
			return resultEntity;
		}

		/// <summary>
		/// Loads the entities.
		/// </summary>
		/// <returns>IEnumerable&lt;TLookupEntity&gt;.</returns>
		protected override IEnumerable<ImportBreedingTargetProductionUnit> LoadEntities()
		{
			var businessResult = new BusinessResult();
			var lstEntities = new List<ImportBreedingTargetProductionUnit>();
			//// Load Production Unit...
			var result = this.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolioWithoutAMP(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
			businessResult.Merge(result);

			// At this point the merged result reflects only the portfolio load; a null or empty
			// list skips the loop and yields an empty list.
			if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value))
			{

				foreach (var prodUnit in result.Value)
				{
					//// Load Farm...
					var resultFarm = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, prodUnit.FarmId);
					// The farm is loaded for every unit before the site filter, so units filtered
					// out still cost a lookup and their farm failures still reach the final check;
					// a farm failure does not drop the unit, it only leaves FarmName empty.
					businessResult.Merge(resultFarm);
					// Unless both a country code and a site code are given, no filtering applies
					// and every unit in the portfolio is listed.
					if (this.Params.Entity.CountryCode.IsNullOrEmpty() || this.Params.Entity.SiteCode.IsNullOrEmpty())
					{
						lstEntities.Add(new ImportBreedingTargetProductionUnit()
						{
							ProductionUnitId = prodUnit.Id,
							SiteNumber = prodUnit.SiteNumber,
							Name = prodUnit.Name,
							FarmId = prodUnit.FarmId,
							FarmName = resultFarm.IsSuccess && resultFarm.Value != null ? resultFarm.Value.Name : string.Empty
						});
					}
					else
					{
						// A unit matches when its site number equals the country code followed by
						// the site code, or the site code alone, ignoring case in the current
						// culture; for example, country code FR and site code 123 match FR123,
						// fr123 and 123, but not FR0123.
						if (prodUnit.SiteNumber.Equals(this.Params.Entity.CountryCode + this.Params.Entity.SiteCode, System.StringComparison.CurrentCultureIgnoreCase) || prodUnit.SiteNumber.Equals(this.Params.Entity.SiteCode, System.StringComparison.CurrentCultureIgnoreCase))
						{
							lstEntities.Add(new ImportBreedingTargetProductionUnit()
							{
								ProductionUnitId = prodUnit.Id,
								SiteNumber = prodUnit.SiteNumber,
								Name = prodUnit.Name,
								FarmId = prodUnit.FarmId,
								FarmName = resultFarm.IsSuccess && resultFarm.Value != null ? resultFarm.Value.Name : string.Empty
							});
						}
					}
				}
			}

			this.CheckBusinessResult(businessResult);
			return lstEntities;
		}

		/// <summary>
		/// Entities to key.
		/// </summary>
		/// <param name="entity">The entity.</param>
		/// <returns>TKey.</returns>
		protected override Guid EntityToKey(ImportBreedingTargetProductionUnit entity)
		{
			if (entity == null)
				throw new ArgumentNullException("entity");
			// The key is the production unit ID, the same value KeyToEntity takes to rebuild the
			// entity.
			return entity.ProductionUnitId;
		}

		/// <summary>
		/// Views to text.
		/// </summary>
		/// <param name="view">The view.</param>
		/// <returns>System.String</returns>
		protected override string ViewToText(EntityViewBase<ImportBreedingTargetProductionUnit> view)
		{
			if (view == null)
				throw new ArgumentNullException("view");
			// The lookup displays the site number, not the unit or farm name.
			return view.Entity.SiteNumber;
		}
		#endregion // Load Methods
	}
}
