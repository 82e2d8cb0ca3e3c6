/*
 * Forwards the sow list and boar list requests of ILiveStockListService to InnerInterface, which
 * ServiceProxyBase supplies. Each call is wrapped in the same guard sequence. Each method calls
 * BeforeCall with its own name, passes its arguments through unchanged, and calls AfterCall from a
 * finally block, so that pair brackets every outcome. A FaultException goes to OnFaultException
 * and is rethrown without a retry. Any other exception lets OnExceptionCall decide whether the
 * call is made one more time.
 */
using System;
using System.AddIn;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
	/// <summary>
	/// Proxy du service ILiveStockListService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class ILiveStockListService_Proxy : ServiceProxyBase<ILiveStockListService>, ILiveStockListService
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
		public ILiveStockListService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadLiveStockListSowsPaginated
		/// </summary>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.FilterLiveStockListSow</param>
		/// <param name="firstBreederId">Type: System.Nullable<System.Guid></param>
		/// <param name="nbRecord">Type: System.Int32</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.LiveStockListSow>></returns>
		public virtual PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<LiveStockListSow>> LoadLiveStockListSowsPaginated(System.Guid farmId, FilterLiveStockListSow filter, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today)
		{
			// The literal here and the one in AfterCall must be kept equal to the method name by
			// hand, since nothing ties them to the member. BeforeCall sits outside the try, so if
			// it throws, AfterCall is not called either.
			BeforeCall("LoadLiveStockListSowsPaginated");
			
			try
			{
				// The result is returned exactly as the inner service produced it. firstBreederId
				// has the same nullable Guid type as the result's first type argument and is
				// forwarded untouched, like nbRecord.
				return InnerInterface.LoadLiveStockListSowsPaginated(farmId, filter, firstBreederId, nbRecord, today);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				OnFaultException(fex);
				
				// A bare throw keeps the original stack trace. Faults are never retried because
				// this clause catches them first, and C# requires this order since FaultException
				// derives from Exception.
				throw;
			}
			catch (Exception ex)
			{
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						// This is the second and last attempt, with identical arguments. For
						// example, a first TimeoutException for which OnExceptionCall returns true
						// leads here. If this call also throws, that second exception is the one
						// that propagates.
						return InnerInterface.LoadLiveStockListSowsPaginated(farmId, filter, firstBreederId, nbRecord, today);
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
				// Runs after a success, a rethrown fault, a refused retry or a failed retry alike,
				// so AfterCall is reached once per call even when the inner service was called
				// twice.
				AfterCall("LoadLiveStockListSowsPaginated");
			}
		}

		/// <summary>
		/// Method LoadLiveStockListBoarsPaginated
		/// </summary>
		/// <param name="farmId">Type: System.Guid</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.FilterLiveStockListBoar</param>
		/// <param name="firstBreederId">Type: System.Nullable<System.Guid></param>
		/// <param name="nbRecord">Type: System.Int32</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.LiveStockListBoar>></returns>
		public virtual PaginatedBusinessResult<System.Nullable<System.Guid>,System.Collections.Generic.List<LiveStockListBoar>> LoadLiveStockListBoarsPaginated(System.Guid farmId, FilterLiveStockListBoar filter, System.Nullable<System.Guid> firstBreederId, System.Int32 nbRecord, System.DateTime today)
		{
			// Same guard sequence as the sow list; only the filter type and the element type of
			// the returned list differ.
			BeforeCall("LoadLiveStockListBoarsPaginated");
			
			try
			{
				return InnerInterface.LoadLiveStockListBoarsPaginated(farmId, filter, firstBreederId, nbRecord, today);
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
						return InnerInterface.LoadLiveStockListBoarsPaginated(farmId, filter, firstBreederId, nbRecord, today);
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
				AfterCall("LoadLiveStockListBoarsPaginated");
			}
		}
		#endregion
	}
}
