/*
 * Implements the batch service contract on the client side by forwarding each call, with its
 * arguments unchanged, to the InnerInterface supplied by ServiceProxyBase, and returning its
 * result as is. Every method follows the same sequence: BeforeCall with the method name, then the
 * forwarded call, then AfterCall in a finally block, so AfterCall runs whether the call returns or
 * throws. A FaultException goes to OnFaultException and is rethrown without a retry. Any other
 * exception goes to OnExceptionCall, and a true answer from it triggers exactly one repeat of the
 * same call.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Every method is virtual, so a subclass can override one operation while the rest keep this
	/// forwarding and retry behaviour.
	/// </summary>
	public class IBatchService_Proxy : ServiceProxyBase<IBatchService>, IBatchService
	{
		/// <summary>
		/// All four constructor arguments go straight to ServiceProxyBase, and this class declares
		/// no fields of its own, so InnerInterface and the hook methods come from the base.
		/// </summary>
		public IBatchService_Proxy(String endpointConfigurationName, String wcfFileConfig, ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }

		public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Batches.BatchSchedule> LoadBatchSchedule(Int32 specificationId, Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Batches.BatchPart batchPart)
		{
			// The same string literal is passed to AfterCall in the finally block, so a rename
			// must change both literals to keep the pair matched.
			BeforeCall("LoadBatchSchedule");
			try
			{
				return InnerInterface.LoadBatchSchedule(specificationId, productionUnitId, batchPart);
			}
			catch (FaultException e)
			{
				// The FaultException clause must stay above the general Exception clause, because
				// C# rejects the reverse order. This ordering is also what keeps faults out of the
				// retry path.
				OnFaultException(e);
				// A bare throw rethrows the original exception with its stack trace intact.
				throw;
			}
			catch(Exception e)
			{
				// When OnExceptionCall returns false, the first exception is rethrown unchanged.
				// When it returns true, the call is made a second time with the same arguments.
				if (OnExceptionCall(e)) 
				{
					// A failure on this second attempt, even a FaultException, is passed to
					// OnExceptionSecondCall rather than OnFaultException, and no third attempt is
					// made.
					try { return InnerInterface.LoadBatchSchedule(specificationId, productionUnitId, batchPart); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						// This rethrows the second exception, so on this path the caller sees e2
						// and not the first exception e.
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("LoadBatchSchedule"); }
		}

		/// <summary>
		/// This method follows the same pattern as LoadBatchSchedule and returns the non-generic
		/// BusinessResult from the inner call untouched.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult DeleteBatchSchedule(Guid productionUnitId)
		{
			BeforeCall("DeleteBatchSchedule");
			try
			{
				return InnerInterface.DeleteBatchSchedule(productionUnitId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.DeleteBatchSchedule(productionUnitId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("DeleteBatchSchedule"); }
		}

		/// <summary>
		/// All five arguments are passed through in declaration order. A retry resends the same
		/// batchSchedule reference and the same enum and integer values.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult SaveBatchSchedule(Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Batches.BatchSchedule batchSchedule, Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode batchesManagementMode, Int32 coveringFarrowingAverageValue, Int32 averageAgeInTheWeaning)
		{
			BeforeCall("SaveBatchSchedule");
			try
			{
				return InnerInterface.SaveBatchSchedule(productionUnitId, batchSchedule, batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.SaveBatchSchedule(productionUnitId, batchSchedule, batchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("SaveBatchSchedule"); }
		}

		/// <summary>
		/// The Boolean result arrives wrapped in the BusinessResult and is not unwrapped or checked
		/// here.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<Boolean> IsUsedBatchSchedule(Guid productionUnitId)
		{
			BeforeCall("IsUsedBatchSchedule");
			try
			{
				return InnerInterface.IsUsedBatchSchedule(productionUnitId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.IsUsedBatchSchedule(productionUnitId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("IsUsedBatchSchedule"); }
		}

		/// <summary>
		/// The list inside the returned BusinessResult is the one the inner call produced, and this
		/// method does not copy or filter it.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<List<Lanlavik.Porc.Core.Breeding.Batches.BatchSow>> LoadBatchSow(Guid productionUnitId, Guid batchId)
		{
			BeforeCall("LoadBatchSow");
			try
			{
				return InnerInterface.LoadBatchSow(productionUnitId, batchId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.LoadBatchSow(productionUnitId, batchId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("LoadBatchSow"); }
		}

		public virtual Lanlavik.Data.BusinessResult<List<Lanlavik.Porc.Core.Breeding.Batches.BatchBreeder>> LoadBatchBreeders(Guid productionUnitId, Guid batchId)
		{
			BeforeCall("LoadBatchBreeders");
			try
			{
				return InnerInterface.LoadBatchBreeders(productionUnitId, batchId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.LoadBatchBreeders(productionUnitId, batchId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("LoadBatchBreeders"); }
		}

		/// <summary>
		/// The breedingEventIds list is forwarded by reference, and a retry passes that same list
		/// instance a second time.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult UpdateBatchBreedingEvent(Guid productionUnitId, Guid batchIdSource, Guid batchIdTarget, List<Guid> breedingEventIds)
		{
			BeforeCall("UpdateBatchBreedingEvent");
			try
			{
				return InnerInterface.UpdateBatchBreedingEvent(productionUnitId, batchIdSource, batchIdTarget, breedingEventIds);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.UpdateBatchBreedingEvent(productionUnitId, batchIdSource, batchIdTarget, breedingEventIds); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("UpdateBatchBreedingEvent"); }
		}

		/// <summary>
		/// The argument order here puts specificationId first and productionUnitId second, the same
		/// order as LoadBatchSchedule and the reverse of most other methods in this class.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult ReallocateAllEvents(Int32 specificationId, Guid productionUnitId)
		{
			BeforeCall("ReallocateAllEvents");
			try
			{
				return InnerInterface.ReallocateAllEvents(specificationId, productionUnitId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.ReallocateAllEvents(specificationId, productionUnitId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("ReallocateAllEvents"); }
		}

		/// <summary>
		/// A null DateTime inside the result is returned to the caller as is, since the proxy does
		/// no post-processing.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<Nullable<DateTime>> GetFirstDateOfEventKind(Guid productionUnitId, Lanlavik.Porc.Core.Breeding.BreedingEventKind kind)
		{
			BeforeCall("GetFirstDateOfEventKind");
			try
			{
				return InnerInterface.GetFirstDateOfEventKind(productionUnitId, kind);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.GetFirstDateOfEventKind(productionUnitId, kind); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("GetFirstDateOfEventKind"); }
		}

		/// <summary>
		/// The nullable byte intervals are forwarded as given, null included, and this proxy
		/// validates none of its arguments.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<Boolean> CheckEventDateChanged(Guid productionUnitId, Nullable<Byte> regularInterval, Nullable<Byte> irregularInterval, Guid batchId, DateTime newEventDate)
		{
			BeforeCall("CheckEventDateChanged");
			try
			{
				return InnerInterface.CheckEventDateChanged(productionUnitId, regularInterval, irregularInterval, batchId, newEventDate);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.CheckEventDateChanged(productionUnitId, regularInterval, irregularInterval, batchId, newEventDate); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("CheckEventDateChanged"); }
		}

		/// <summary>
		/// The returned list of Guid values is passed back without any change.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<List<Guid>> LoadLastBatchesUsed(Guid productionUnitId)
		{
			BeforeCall("LoadLastBatchesUsed");
			try
			{
				return InnerInterface.LoadLastBatchesUsed(productionUnitId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.LoadLastBatchesUsed(productionUnitId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("LoadLastBatchesUsed"); }
		}

		/// <summary>
		/// The dictionary keyed by Guid comes back inside the BusinessResult exactly as the inner
		/// call returned it.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<Dictionary<Guid, Lanlavik.Porc.Core.Breeding.Batches.BatchStatistics>> LoadBatchStatistics(Guid productionUnitId)
		{
			BeforeCall("LoadBatchStatistics");
			try
			{
				return InnerInterface.LoadBatchStatistics(productionUnitId);
			}
			catch (FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch(Exception e)
			{
				if (OnExceptionCall(e)) 
				{
					try { return InnerInterface.LoadBatchStatistics(productionUnitId); }
					catch(Exception e2)
					{
						OnExceptionSecondCall(e2);
						throw;
					}
				}
				else
					throw;
			}
			finally { AfterCall("LoadBatchStatistics"); }
		}
	}
}
