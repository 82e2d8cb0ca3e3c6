
/*
 * Proxy for the gilt work-sheet service, exposing a single paginated load that is passed to the
 * base class's InnerInterface. The call is wrapped by BeforeCall and AfterCall, and a non-fault
 * exception may be retried once when OnExceptionCall returns true.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
	public class IWorkSheetGiltService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetGiltService>, IWorkSheetGiltService 
	{
		public IWorkSheetGiltService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// Unlike the breeding work-sheet proxies, this load takes no specificationId, farmId or
		/// today. Only the unit, the nullable firstBreederId and nbRecord are forwarded.
		/// </summary>
		public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetGilt>> LoadWorkSheetGiltPaginated( System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord )
		{
			base.BeforeCall("LoadWorkSheetGiltPaginated");
			try
			{
				return base.InnerInterface.LoadWorkSheetGiltPaginated( productionUnitId, firstBreederId, nbRecord );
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
						return base.InnerInterface.LoadWorkSheetGiltPaginated( productionUnitId, firstBreederId, nbRecord );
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
				base.AfterCall("LoadWorkSheetGiltPaginated");
			}
		}
	}
}
