/*
 * Passes the three IPeriodResultService requests, two result loads and a default filter load,
 * through to InnerInterface provided by ServiceProxyBase. Each method brackets its inner call
 * between BeforeCall and an AfterCall placed in finally, both given the method's name as a
 * literal. Fault exceptions are reported through OnFaultException and rethrown at once. Other
 * failures are retried a single time when OnExceptionCall returns true. The proxy keeps no state
 * of its own, since its field and property regions are empty.
 */
using System;
using System.AddIn;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	/// <summary>
	/// Proxy du service IPeriodResultService.
	/// Utilisé dans une architecture 3 tiers.
	/// </summary>
	public class IPeriodResultService_Proxy : ServiceProxyBase<IPeriodResultService>, IPeriodResultService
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
		public IPeriodResultService_Proxy( string endpointConfigurationName, 
			string wcfFileConfig, 
			ClientContextBase context, 
			ServiceProvider serviceProvider ) 
			: base( endpointConfigurationName, wcfFileConfig, context, serviceProvider )
		{
		}
		
		#endregion
		
		#region méthodes
		
		
		/// <summary>
		/// Method LoadG3TPeriodResults
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="filter">Type: Lanlavik.Porc.Core.Breeding.Results.PeriodResults.FilterPeriodResult</param>
		/// <param name="calculationKind">Type: Lanlavik.Porc.Core.Breeding.Results.BreedingCalculationKind</param>
		/// <param name="parityMax">Type: System.Nullable<System.Int32></param>
		/// <param name="userId">Type: System.Guid</param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<System.Int32,System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultCriterion>>></returns>
		public virtual BusinessResult<System.Collections.Generic.Dictionary<System.Int32,System.Collections.Generic.List<PeriodResultCriterion>>> LoadG3TPeriodResults(System.Int32 specificationId, FilterPeriodResult filter, Lanlavik.Porc.Core.Breeding.Results.BreedingCalculationKind calculationKind, System.Nullable<System.Int32> parityMax, System.Guid userId, System.DateTime today)
		{
			// Called before the try, so it runs once even for a call that ends up reaching the
			// inner service twice.
			BeforeCall("LoadG3TPeriodResults");
			
			try
			{
				// All six arguments, including the nullable parityMax, go through unchanged. A
				// null parityMax is forwarded as null, not replaced.
				return InnerInterface.LoadG3TPeriodResults(specificationId, filter, calculationKind, parityMax, userId, today);
			}
			catch (System.ServiceModel.FaultException fex)
			{
				// If OnFaultException returns normally, the same FaultException is rethrown; there
				// is no retry path for faults.
				OnFaultException(fex);
				
				throw;
			}
			catch (Exception ex)
			{
				// Worked case: if the first call fails with a connection error and OnExceptionCall
				// returns true, a second call is made. If it returns false, the first error is
				// rethrown with its stack trace intact.
				if ( OnExceptionCall( ex ) )
				{
					try
					{
						return InnerInterface.LoadG3TPeriodResults(specificationId, filter, calculationKind, parityMax, userId, today);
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
				AfterCall("LoadG3TPeriodResults");
			}
		}

		/// <summary>
		/// Method LoadG3TPeriodResultSemiElaborated
		/// </summary>
		/// <param name="specificationId">Type: System.Int32</param>
		/// <param name="filterColumn">Type: Lanlavik.Porc.Core.Breeding.Results.PeriodResults.FilterPeriodResultColumn</param>
		/// <param name="calculationKind">Type: Lanlavik.Porc.Core.Breeding.Results.BreedingCalculationKind</param>
		/// <param name="parityMax">Type: System.Nullable<System.Int32></param>
		/// <param name="today">Type: System.DateTime</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultSemiElaboratedCriterion>></returns>
		public virtual BusinessResult<System.Collections.Generic.List<PeriodResultSemiElaboratedCriterion>> LoadG3TPeriodResultSemiElaborated(System.Int32 specificationId, FilterPeriodResultColumn filterColumn, Lanlavik.Porc.Core.Breeding.Results.BreedingCalculationKind calculationKind, System.Nullable<System.Int32> parityMax, System.DateTime today)
		{
			BeforeCall("LoadG3TPeriodResultSemiElaborated");
			
			try
			{
				// filterColumn takes the place of the full filter used by LoadG3TPeriodResults.
				// The proxy inspects neither and forwards them as received.
				return InnerInterface.LoadG3TPeriodResultSemiElaborated(specificationId, filterColumn, calculationKind, parityMax, today);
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
						return InnerInterface.LoadG3TPeriodResultSemiElaborated(specificationId, filterColumn, calculationKind, parityMax, today);
					}
					catch ( Exception ex1 ) 
					{
						// Receives ex1 from the retry. Once it returns, throw rethrows ex1, so a
						// caller never sees the first exception after a retry was attempted.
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
				AfterCall("LoadG3TPeriodResultSemiElaborated");
			}
		}

		/// <summary>
		/// Method LoadDefaultValue
		/// </summary>
		/// <param name="productionUnitIds">Type: System.Collections.Generic.List<System.Guid></param>
		/// <param name="userId">Type: System.Guid</param>
		/// <returns>Type: Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.FilterPeriodResult></returns>
		public virtual BusinessResult<FilterPeriodResult> LoadDefaultValue(System.Collections.Generic.List<System.Guid> productionUnitIds, System.Guid userId)
		{
			BeforeCall("LoadDefaultValue");
			
			try
			{
				// The productionUnitIds list reference is forwarded as is, so a null or empty list
				// reaches the inner service unchanged.
				return InnerInterface.LoadDefaultValue(productionUnitIds, userId);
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
						return InnerInterface.LoadDefaultValue(productionUnitIds, userId);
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
				// The finally block makes this run on success and on every rethrow path, keeping
				// BeforeCall and AfterCall balanced.
				AfterCall("LoadDefaultValue");
			}
		}
		#endregion
	}
}
