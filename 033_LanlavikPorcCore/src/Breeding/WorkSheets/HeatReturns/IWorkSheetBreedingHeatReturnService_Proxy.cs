
/*
 * Proxy for the heat-return work-sheet service, with one paginated load forwarded to the base
 * class's InnerInterface between BeforeCall and AfterCall. Faults are reported and rethrown. Other
 * exceptions get one retry when OnExceptionCall returns true, and a failed retry goes to
 * OnExceptionSecondCall.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.HeatReturns
{
	public class IWorkSheetBreedingHeatReturnService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingHeatReturnService>, IWorkSheetBreedingHeatReturnService 
	{
		public IWorkSheetBreedingHeatReturnService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// A retry reuses all six arguments, including the same today value, so both attempts ask
		/// for the same page.
		/// </summary>
		public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingHeatReturn>> LoadWorkSheetBreedingHeatReturnPaginated( System.Int32 specificationId, System.Guid farmId, System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today )
		{
			base.BeforeCall("LoadWorkSheetBreedingHeatReturnPaginated");
			try
			{
				return base.InnerInterface.LoadWorkSheetBreedingHeatReturnPaginated( specificationId, farmId, productionUnitId, firstBreederId, nbRecord, today );
			}
			catch(System.ServiceModel.FaultException ex)
			{
				base.OnFaultException(ex);
				throw;
			}
			catch(System.Exception ex)
			{
				if (base.OnExceptionCall(ex))
				{
					try
					{
						return base.InnerInterface.LoadWorkSheetBreedingHeatReturnPaginated( specificationId, farmId, productionUnitId, firstBreederId, nbRecord, today );
					}
					catch (System.Exception ex2)
					{
						base.OnExceptionSecondCall( ex2 );
						throw;
					}
				}
				else
				{
					throw;
				}
			}
			finally
			{
				base.AfterCall("LoadWorkSheetBreedingHeatReturnPaginated");
			}
		}
	}
}
