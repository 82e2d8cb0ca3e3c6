
/*
 * Proxy for the farrowing work-sheet service, with one paginated load that is forwarded to the
 * base class's InnerInterface between BeforeCall and AfterCall. Faults are reported through
 * OnFaultException and rethrown. Other exceptions get one retry if OnExceptionCall returns true,
 * and a failed retry goes to OnExceptionSecondCall.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Farrowings
{
	public class IWorkSheetBreedingFarrowingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingFarrowingService>, IWorkSheetBreedingFarrowingService 
	{
		public IWorkSheetBreedingFarrowingService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// firstBreederId may be null and is forwarded as is, as are nbRecord and today. The Guid?
		/// part of the paginated result comes unchanged from InnerInterface.
		/// </summary>
		public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingFarrowing>> LoadWorkSheetBreedingFarrowingPaginated( System.Int32 specificationId, System.Guid farmId, System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today )
		{
			base.BeforeCall("LoadWorkSheetBreedingFarrowingPaginated");
			try
			{
				return base.InnerInterface.LoadWorkSheetBreedingFarrowingPaginated( specificationId, farmId, productionUnitId, firstBreederId, nbRecord, today );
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
						return base.InnerInterface.LoadWorkSheetBreedingFarrowingPaginated( specificationId, farmId, productionUnitId, firstBreederId, nbRecord, today );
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
				base.AfterCall("LoadWorkSheetBreedingFarrowingPaginated");
			}
		}
	}
}
