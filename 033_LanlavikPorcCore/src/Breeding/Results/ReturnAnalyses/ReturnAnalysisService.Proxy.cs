/*
 * Routes the IReturnAnalysisService operations, a paginated detail load, a result load and a save
 * of three preferences, to InnerInterface supplied by ServiceProxyBase. Every method wraps the
 * call in the same sequence: BeforeCall, the forwarded call inside try, and AfterCall in finally,
 * with the method's name as the shared literal. A FaultException is passed to OnFaultException and
 * rethrown without a retry. Any other exception is retried once only if OnExceptionCall approves,
 * and a second failure is reported to OnExceptionSecondCall before it propagates.
 */
using System;
using System.AddIn;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
	/// <summary>
	/// Proxy du service IReturnAnalysisService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class IReturnAnalysisService_Proxy : ServiceProxyBase<IReturnAnalysisService>, IReturnAnalysisService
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
		public IReturnAnalysisService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadCoveringAnalysisDetail
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.FilterReturnAnalysis</param>
		/// <param name="firstBreederId">Type: System.Nullable<System.Guid></param>
		/// <param name="nbRecord">Type: System.Int32</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ReturnAnalysisLoaded></returns>
		public virtual PaginatedBusinessResult<System.Nullable<System.Guid>,ReturnAnalysisLoaded> LoadCoveringAnalysisDetail(System.Int32 specificationId, System.Guid farmId, FilterReturnAnalysis filter, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today)
		{
			// Runs once per public call, before the try. If it throws, neither the inner call nor
			// AfterCall happens.
			BeforeCall("LoadCoveringAnalysisDetail");
			
			try
			{
				// The PaginatedBusinessResult is returned as is. Its second type argument here is
				// a single ReturnAnalysisLoaded rather than a List as in the live stock list
				// proxy.
				return InnerInterface.LoadCoveringAnalysisDetail(specificationId, farmId, filter, firstBreederId, nbRecord, today);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// Example: for a non-fault exception, OnExceptionCall returning false rethrows
				// that exception at once, while returning true leads to the single retry below.
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						return InnerInterface.LoadCoveringAnalysisDetail(specificationId, farmId, filter, firstBreederId, nbRecord, today);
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
				AfterCall("LoadCoveringAnalysisDetail");
			}
		}

		/// <summary>
		/// Method LoadCoveringAnalysisResult
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.FilterReturnAnalysis</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ReturnAnalysisLoaded></returns>
		public virtual BusinessResult<ReturnAnalysisLoaded> LoadCoveringAnalysisResult(System.Int32 specificationId, System.Guid farmGroupId, System.Guid farmId, FilterReturnAnalysis filter, System.DateTime today)
		{
			BeforeCall("LoadCoveringAnalysisResult");
			
			try
			{
				// Both farmGroupId and farmId are forwarded, unlike LoadCoveringAnalysisDetail,
				// which takes only farmId.
				return InnerInterface.LoadCoveringAnalysisResult(specificationId, farmGroupId, farmId, filter, today);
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
						return InnerInterface.LoadCoveringAnalysisResult(specificationId, farmGroupId, farmId, filter, today);
					}
					catch ( Exception ex1 ) 
					{
						// Sees only the retry's exception, and the throw that follows propagates
						// that one, so the first failure is known only to OnExceptionCall.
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
				AfterCall("LoadCoveringAnalysisResult");
			}
		}

		/// <summary>
		/// Method SavePreferences
		/// </summary>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="preferenceParity">Type: Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.PreferenceReturnAnalysis</param>
		/// <param name="preferenceIntervalCoveringOnCovering">Type: Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.PreferenceReturnAnalysis</param>
		/// <param name="preferenceIntervalWeaningFirstCovering">Type: Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.PreferenceReturnAnalysis</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult</returns>
		public virtual BusinessResult SavePreferences(System.Guid farmGroupId, PreferenceReturnAnalysis preferenceParity, PreferenceReturnAnalysis preferenceIntervalCoveringOnCovering, PreferenceReturnAnalysis preferenceIntervalWeaningFirstCovering)
		{
			BeforeCall("SavePreferences");
			
			try
			{
				// The three PreferenceReturnAnalysis arguments share one type, so only their
				// position tells them apart; swapping two of them still compiles.
				return InnerInterface.SavePreferences(farmGroupId, preferenceParity, preferenceIntervalCoveringOnCovering, preferenceIntervalWeaningFirstCovering);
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
						return InnerInterface.SavePreferences(farmGroupId, preferenceParity, preferenceIntervalCoveringOnCovering, preferenceIntervalWeaningFirstCovering);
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
				// Executes on every exit from the try, keeping AfterCall paired with the single
				// BeforeCall even when the save was attempted twice.
				AfterCall("SavePreferences");
			}
		}
		#endregion
	}
}
