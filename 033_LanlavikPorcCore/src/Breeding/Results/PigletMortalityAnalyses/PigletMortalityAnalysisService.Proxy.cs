/*
 * Forwards the IPigletMortalityAnalysisService calls to InnerInterface from ServiceProxyBase: an
 * analysis load, a paginated animal list taking a nullable firstBreedingEventId and nbMax, and a
 * preference save. Each call is framed by BeforeCall and an AfterCall in finally, both carrying
 * the method name. The control flow has three exits. The call returns directly, or rethrows a
 * FaultException after OnFaultException. Otherwise it makes a second attempt allowed by
 * OnExceptionCall, and if that attempt fails, the failure passes through OnExceptionSecondCall and
 * is rethrown.
 */
using System;
using System.AddIn;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses
{
	/// <summary>
	/// Proxy du service IPigletMortalityAnalysisService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class IPigletMortalityAnalysisService_Proxy : ServiceProxyBase<IPigletMortalityAnalysisService>, IPigletMortalityAnalysisService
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
		public IPigletMortalityAnalysisService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadPigletMortalityAnalyses
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysis</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.PigletMortalityAnalysis></returns>
		public virtual BusinessResult<PigletMortalityAnalysis> LoadPigletMortalityAnalyses(System.Int32 specificationId, System.Guid farmGroupId, System.Guid farmId, FilterPigletMortalityAnalysis filter)
		{
			// The literal names the operation for the base class hooks and must stay identical to
			// the one given to AfterCall below.
			BeforeCall("LoadPigletMortalityAnalyses");
			
			try
			{
				// farmGroupId and farmId are forwarded in this order, and the proxy does not check
				// them against each other.
				return InnerInterface.LoadPigletMortalityAnalyses(specificationId, farmGroupId, farmId, filter);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// Non-fault failures land here. A true answer repeats the whole call once with the
				// same four arguments; there is no third attempt.
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						return InnerInterface.LoadPigletMortalityAnalyses(specificationId, farmGroupId, farmId, filter);
					}
					catch ( Exception ex1 ) 
					{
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
				AfterCall("LoadPigletMortalityAnalyses");
			}
		}

		/// <summary>
		/// Method LoadPigletMortalityAnalysisAnimals
		/// </summary>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.FilterPigletMortalityAnalysis</param>
		/// <param name="firstBreedingEventId">Type: System.Nullable<System.Guid></param>
		/// <param name="nbMax">Type: System.Int32</param>
		/// <returns>Type: Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.PigletMortalityAnalysisAnimal>></returns>
		public virtual PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<PigletMortalityAnalysisAnimal>> LoadPigletMortalityAnalysisAnimals(System.Guid farmGroupId, System.Guid farmId, FilterPigletMortalityAnalysis filter, System.Nullable<System.Guid> firstBreedingEventId, System.Int32 nbMax)
		{
			// The arguments mirror LoadPigletMortalityAnalyses without specificationId, adding
			// firstBreedingEventId and nbMax, and all are forwarded unchanged.
			BeforeCall("LoadPigletMortalityAnalysisAnimals");
			
			try
			{
				return InnerInterface.LoadPigletMortalityAnalysisAnimals(farmGroupId, farmId, filter, firstBreedingEventId, nbMax);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						// On the retry path, nbMax and firstBreedingEventId hold the same values
						// as in the failed call, so the retry is an exact repeat of that request.
						return InnerInterface.LoadPigletMortalityAnalysisAnimals(farmGroupId, farmId, filter, firstBreedingEventId, nbMax);
					}
					catch ( Exception ex1 ) 
					{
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
				AfterCall("LoadPigletMortalityAnalysisAnimals");
			}
		}

		/// <summary>
		/// Method SavePreferencePigletMortality
		/// </summary>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="preference">Type: Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.PreferencePigletMortality</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult</returns>
		public virtual BusinessResult SavePreferencePigletMortality(System.Guid farmGroupId, PreferencePigletMortality preference)
		{
			BeforeCall("SavePreferencePigletMortality");
			
			try
			{
				// The save result comes back as the inner service returns it. Only thrown
				// exceptions lead to a retry, so a failure carried inside the returned
				// BusinessResult is not retried.
				return InnerInterface.SavePreferencePigletMortality(farmGroupId, preference);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						return InnerInterface.SavePreferencePigletMortality(farmGroupId, preference);
					}
					catch ( Exception ex1 ) 
					{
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
				// Runs after either attempt, so a save that succeeds on its retry still produces a
				// single BeforeCall/AfterCall pair.
				AfterCall("SavePreferencePigletMortality");
			}
		}
		#endregion
	}
}
