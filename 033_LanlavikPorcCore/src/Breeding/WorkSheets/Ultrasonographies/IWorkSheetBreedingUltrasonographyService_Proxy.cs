
/*
 * Proxy for the ultrasonography work-sheet service, with one paginated load that goes to the base
 * class's InnerInterface inside BeforeCall and AfterCall. Faults go to OnFaultException and are
 * rethrown. Other exceptions get one retry when OnExceptionCall returns true, and a failed retry
 * is passed to OnExceptionSecondCall.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
	public class IWorkSheetBreedingUltrasonographyService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IWorkSheetBreedingUltrasonographyService>, IWorkSheetBreedingUltrasonographyService 
	{
		public IWorkSheetBreedingUltrasonographyService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// Takes the same six arguments, in the same order, as the farrowing and heat-return loads.
		/// All six, including a null firstBreederId, are forwarded unchanged on both the first call
		/// and any retry.
		/// </summary>
		public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, System.Collections.Generic.List<WorkSheetBreedingUltrasonography>> LoadWorkSheetBreedingUltrasonographyPaginated( System.Int32 specificationId, System.Guid farmId, System.Guid productionUnitId, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today )
		{
			base.BeforeCall("LoadWorkSheetBreedingUltrasonographyPaginated");
			try
			{
				return base.InnerInterface.LoadWorkSheetBreedingUltrasonographyPaginated( specificationId, farmId, productionUnitId, firstBreederId, nbRecord, today );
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
						return base.InnerInterface.LoadWorkSheetBreedingUltrasonographyPaginated( specificationId, farmId, productionUnitId, firstBreederId, nbRecord, today );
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
				base.AfterCall("LoadWorkSheetBreedingUltrasonographyPaginated");
			}
		}
	}
}
