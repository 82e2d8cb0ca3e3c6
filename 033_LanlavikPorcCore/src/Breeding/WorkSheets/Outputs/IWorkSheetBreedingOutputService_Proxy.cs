
/*
 * Proxy for the breeding output work-sheet service, forwarding its one paginated load to the base
 * class's InnerInterface. BeforeCall and AfterCall bracket the call. Faults are rethrown without a
 * retry, while other exceptions get at most one retry if OnExceptionCall allows it.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
	public class IWorkSheetBreedingOutputService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingOutputService>, IWorkSheetBreedingOutputService 
	{
		public IWorkSheetBreedingOutputService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// nbRecord is an int? here, unlike the int in the other work-sheet proxies. A null value
		/// is forwarded to InnerInterface without any default being applied. No farmId is taken.
		/// </summary>
		public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingOutput>> LoadWorksheetBreedingOutputPaginated( System.Int32 specificationId, System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, System.Nullable<System.Int32> nbRecord, System.DateTime today )
		{
			base.BeforeCall("LoadWorksheetBreedingOutputPaginated");
			try
			{
				return base.InnerInterface.LoadWorksheetBreedingOutputPaginated( specificationId, productionUnitId, firstBreederId, nbRecord, today );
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
						return base.InnerInterface.LoadWorksheetBreedingOutputPaginated( specificationId, productionUnitId, firstBreederId, nbRecord, today );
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
				base.AfterCall("LoadWorksheetBreedingOutputPaginated");
			}
		}
	}
}
