using System;
using System.AddIn;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
	/// <summary>
	/// Proxy du service ILocalizationFollowUpService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class ILocalizationFollowUpService_Proxy : ServiceProxyBase<ILocalizationFollowUpService>, ILocalizationFollowUpService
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
		public ILocalizationFollowUpService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadLocalizationFollowUp
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="productionUnitId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUp</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.LocalizationFollowUpLoaded></returns>
		public virtual BusinessResult<LocalizationFollowUpLoaded> LoadLocalizationFollowUp(System.Int32 specificationId, System.Guid productionUnitId, FilterLocalizationFollowUp filter, System.DateTime today)
		{
			// BeforeCall and AfterCall both use "LoadLocalizationFollowUp"; keep them in step.
			BeforeCall("LoadLocalizationFollowUp");
			
			try
			{
				// This call covers one production unit. today is passed explicitly rather than
				// read on the server.
				return InnerInterface.LoadLocalizationFollowUp(specificationId, productionUnitId, filter, today);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				// A service fault is reported and rethrown, never retried.
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// A non-fault exception is retried once if OnExceptionCall allows it.
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						// This is the single retry, with the same arguments.
						return InnerInterface.LoadLocalizationFollowUp(specificationId, productionUnitId, filter, today);
					}
					catch ( Exception ex1 ) 
					{
						// The retry's failure is reported and then thrown to the caller.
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
				AfterCall("LoadLocalizationFollowUp");
			}
		}

		/// <summary>
		/// Method LoadDefaultValue
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="productionUnitId">Type: System.Guid</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUp></returns>
		public virtual BusinessResult<FilterLocalizationFollowUp> LoadDefaultValue(System.Int32 specificationId, System.Guid productionUnitId, System.DateTime today)
		{
			// This shares its logged name with the period-result LoadDefaultValue. Any hooks keyed
			// on the name cannot tell the two apart.
			BeforeCall("LoadDefaultValue");
			
			try
			{
				// This returns the default filter for this unit and date.
				return InnerInterface.LoadDefaultValue(specificationId, productionUnitId, today);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				// A fault is rethrown after OnFaultException.
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// OnExceptionCall gates the single retry.
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						// This is the retry, with the same arguments.
						return InnerInterface.LoadDefaultValue(specificationId, productionUnitId, today);
					}
					catch ( Exception ex1 ) 
					{
						// A failure on the retry is reported and rethrown.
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
				AfterCall("LoadDefaultValue");
			}
		}
		#endregion
	}
}
