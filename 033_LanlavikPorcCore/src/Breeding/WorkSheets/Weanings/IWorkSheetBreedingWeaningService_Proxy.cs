
/*
 * Proxy for the weaning work-sheet service, forwarding a single paginated load to the base class's
 * InnerInterface between BeforeCall and AfterCall. A fault is reported and rethrown. Any other
 * exception may trigger one retry through OnExceptionCall, and a failed retry goes to
 * OnExceptionSecondCall.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
	public class IWorkSheetBreedingWeaningService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingWeaningService>, IWorkSheetBreedingWeaningService 
	{
		public IWorkSheetBreedingWeaningService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// No farmId is taken or forwarded here. The five arguments reach InnerInterface unchanged
		/// on the first call and on any retry.
		/// </summary>
		public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingWeaning>> LoadWorkSheetBreedingWeaningPaginated( System.Int32 specificationId, System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today )
		{
			base.BeforeCall("LoadWorkSheetBreedingWeaningPaginated");
			try
			{
				return base.InnerInterface.LoadWorkSheetBreedingWeaningPaginated( specificationId, productionUnitId, firstBreederId, nbRecord, today );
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
						return base.InnerInterface.LoadWorkSheetBreedingWeaningPaginated( specificationId, productionUnitId, firstBreederId, nbRecord, today );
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
				base.AfterCall("LoadWorkSheetBreedingWeaningPaginated");
			}
		}
	}
}
