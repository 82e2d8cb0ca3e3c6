/*
 * Relays the three ILivestockInventoryService operations, the inventory load, the paginated animal
 * list and the preference save, to InnerInterface from ServiceProxyBase. Every method has one
 * shape: BeforeCall with the operation name, the inner call, and AfterCall in finally, so the
 * bracketing calls run once per public call whatever the outcome. A FaultException is handed to
 * OnFaultException and rethrown. Other exceptions are offered to OnExceptionCall; a true answer
 * triggers one repeat of the call, and a second failure goes to OnExceptionSecondCall before
 * propagating.
 */
using System;
using System.AddIn;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	/// <summary>
	/// Proxy du service ILivestockInventoryService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class ILivestockInventoryService_Proxy : ServiceProxyBase<ILivestockInventoryService>, ILivestockInventoryService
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
		public ILivestockInventoryService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadLivestockInventory
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.FilterLivestockInventory</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.LivestockInventoryLoaded></returns>
		public virtual BusinessResult<LivestockInventoryLoaded> LoadLivestockInventory(System.Int32 specificationId, System.Guid farmGroupId, FilterLivestockInventory filter, System.DateTime today)
		{
			// BeforeCall is outside the try, so an exception from BeforeCall itself skips both the
			// inner call and the AfterCall in finally.
			BeforeCall("LoadLivestockInventory");
			
			try
			{
				// specificationId, farmGroupId, filter and today pass straight through; the proxy
				// adds nothing of its own to the request.
				return InnerInterface.LoadLivestockInventory(specificationId, farmGroupId, filter, today);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// OnExceptionCall is the only place that chooses between a retry (true) and
				// rethrowing the first exception untouched (false).
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						return InnerInterface.LoadLivestockInventory(specificationId, farmGroupId, filter, today);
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
				AfterCall("LoadLivestockInventory");
			}
		}

		/// <summary>
		/// Method LoadLivestockInventoryAnimals
		/// </summary>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.FilterLivestockInventory</param>
		/// <param name="firstBreederId">Type: System.Nullable<System.Guid></param>
		/// <param name="nbMax">Type: System.Int32</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.AnimalLivestockInventory>></returns>
		public virtual PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<AnimalLivestockInventory>> LoadLivestockInventoryAnimals(System.Guid farmGroupId, FilterLivestockInventory filter, System.Nullable<System.Guid> firstBreederId, System.Int32 nbMax, System.DateTime today)
		{
			BeforeCall("LoadLivestockInventoryAnimals");
			
			try
			{
				// nbMax and firstBreederId go through as given, and the paginated result object
				// comes back from the inner service without change.
				return InnerInterface.LoadLivestockInventoryAnimals(farmGroupId, filter, firstBreederId, nbMax, today);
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
						return InnerInterface.LoadLivestockInventoryAnimals(farmGroupId, filter, firstBreederId, nbMax, today);
					}
					catch ( Exception ex1 ) 
					{
						// Reports the exception from the retry, not the first one. The first
						// exception is seen only by OnExceptionCall.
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
				AfterCall("LoadLivestockInventoryAnimals");
			}
		}

		/// <summary>
		/// Method SaveLivestockInventoryPreference
		/// </summary>
		/// <param name="farmGroupId">Type: System.Guid</param>
		/// <param name="preference">Type: Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.PreferenceLivestockInventory</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult</returns>
		public virtual BusinessResult SaveLivestockInventoryPreference(System.Guid farmGroupId, PreferenceLivestockInventory preference)
		{
			BeforeCall("SaveLivestockInventoryPreference");
			
			try
			{
				// Same guard as the loads. If a retry happens, the same preference object
				// reference is sent on both attempts.
				return InnerInterface.SaveLivestockInventoryPreference(farmGroupId, preference);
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
						return InnerInterface.SaveLivestockInventoryPreference(farmGroupId, preference);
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
				// Paired with the BeforeCall above through the same literal, which must be kept
				// equal to the method name.
				AfterCall("SaveLivestockInventoryPreference");
			}
		}
		#endregion
	}
}
