using System;
using System.AddIn;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
	/// <summary>
	/// Proxy du service ISowsCareerPerformanceService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class ISowsCareerPerformanceService_Proxy : ServiceProxyBase<ISowsCareerPerformanceService>, ISowsCareerPerformanceService
	{
		#region champs
		
		#endregion
		
		#region propriétés
		
		#endregion
		
		#region constructeurs
		
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="endpointConfigurationName">Nom du point d'accès au service</param>
		/// <param name="wcfFileConfig">Chemin du fichier de configuration WCF à utiliser</param>
		/// <param name="context">Le context client</param>
		/// <param name="serviceProvider">Fournisseur de services</param>
		public ISowsCareerPerformanceService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadSowsCareerPerformances
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="sowFilterResult">Type: Lanlavik.Porc.Core.Breeding.Results.SowFilterResult</param>
		/// <param name="firstBreederId">Type: System.Nullable<System.Guid></param>
		/// <param name="nbRecord">Type: System.Int32</param>
		/// <returns>Type: Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.SowsCareerPerformance></returns>
		public virtual PaginatedBusinessResult<System.Nullable<System.Guid>,SowsCareerPerformance> LoadSowsCareerPerformances(System.Int32 specificationId, System.Guid farmId, Lanlavik.Porc.Core.Breeding.Results.SowFilterResult sowFilterResult, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord)
		{
			// BeforeCall runs outside the try, so if it throws, neither the forwarded call nor
			// AfterCall runs for this operation.
			BeforeCall("LoadSowsCareerPerformances");
			
			try
			{
				// This is the first attempt. The paginated result is keyed by a nullable Guid, and
				// firstBreederId is passed through unchanged, so the caller controls where the
				// page starts.
				return InnerInterface.LoadSowsCareerPerformances(specificationId, farmId, sowFilterResult, firstBreederId, nbRecord);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				// A FaultException is passed to OnFaultException and then rethrown. It is never
				// retried, because the service answered with a fault rather than failing to reach
				// it.
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// For any other exception, OnExceptionCall decides whether to try once more.
				// Returning false rethrows the original exception with its stack intact.
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						// There is only one retry, made with the same arguments. A failure here is
						// not retried again.
						return InnerInterface.LoadSowsCareerPerformances(specificationId, farmId, sowFilterResult, firstBreederId, nbRecord);
					}
					catch ( Exception ex1 ) 
					{
						// The second failure goes to OnExceptionSecondCall and is then rethrown.
						// The first exception, ex, is not rethrown at that point.
						OnExceptionSecondCall( ex1 );
					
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
				// AfterCall runs on every path that BeforeCall reached: success, fault, retry, or
				// rethrow. It uses the same operation name, so the two calls pair up.
				AfterCall("LoadSowsCareerPerformances");
			}
		}
		#endregion
	}
}
