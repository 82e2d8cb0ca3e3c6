using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Administration
{
	/// <summary>
	/// Service PortFolioService.
	/// </summary>
	public class PortFolioService : ServiceBase, IPortFolioService
	{
		/// <summary>
		/// Load PortFolio.
		/// </summary>
		/// <param name="userId">User Id</param>
		/// <param name="profileId">Profile Id</param>
		/// <returns>Business Result include: PortFolio</returns>
		public BusinessResult<PortFolio> LoadPortFolio(Guid userId, Guid profileId)
		{
			// The domain always comes from the current service context, never from the caller.
			// This applies to every operation in this service.
			return PortFolioDal.LoadPortFolio(ServiceContext.Current.DomainId, userId, profileId);
		}

		/// <summary>
		/// Load All Available ProductionUnits.
		/// </summary>
		/// <param name="farmGroupId">Farm Group Id</param>
		/// <returns>Business Result include: List of ProductionUnitId</returns>
		public BusinessResult<List<Guid>> LoadAllAvailableProductionUnitIds(Guid? farmGroupId)
		{
			// A null farm group selects the domain-wide list, which includes delegated units and
			// skips cooperative farm groups.
			return PortFolioDal.LoadAllAvailableProductionUnitIds(ServiceContext.Current.DomainId, farmGroupId);
		}
		
		/// <summary>
		/// Load All PortFolios.
		/// </summary>
		/// <param name="poContext">PO Context</param>
		/// <returns>Business Result include: List of PortFolio</returns>
		public BusinessResult<List<PortFolio>> LoadPortFolios(POContext poContext)
		{
			return PortFolioDal.LoadPortFolios(ServiceContext.Current.DomainId, poContext);
		}

		/// <summary>
		/// Update PortFolio.
		/// </summary>
		/// <param name="portFolio">PortFolio</param>
		/// <returns>Business Result</returns>
		public BusinessResult UpdatePortFolio(PortFolio portFolio)
		{
			return PortFolioDal.UpdatePortFolio(ServiceContext.Current.DomainId, portFolio);
		}

		/// <summary>
		/// Delete ProductionUnit PortFolios.
		/// </summary>
		/// <param name="productionUnitIds">productionUnitId</param>
		/// <returns>Business Result</returns>
		public BusinessResult DeleteProductionUnitsPortFolios(List<Guid> productionUnitIds)
		{
			// This removes the given units from every portfolio in the caller's domain.
			return PortFolioDal.DeleteProductionUnitsPortFolios(ServiceContext.Current.DomainId, productionUnitIds);
		}
	}
}
