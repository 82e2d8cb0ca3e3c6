/*
 * Client-side proxy that implements the sows-group service interface by forwarding every call to
 * the base class's InnerInterface with the same arguments and returning its result unchanged. Each
 * method brackets the forwarded call with BeforeCall and AfterCall, passing its own method name as
 * a string. A FaultException goes to OnFaultException and is rethrown without a retry. Any other
 * exception goes to OnExceptionCall, whose boolean answer decides whether the call is made once
 * more. No state is kept here beyond what the base class holds.
 */
namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
	public class ISowsGroupService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ISowsGroupService>, ISowsGroupService 
	{
		/// <summary>
		/// All four arguments go straight to ServiceProxyBase, and the proxy adds no setup of its
		/// own, so the endpoint and InnerInterface come entirely from the base.
		/// </summary>
		public ISowsGroupService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
		{}
	
		/// <summary>
		/// Every method in this class follows the same steps: BeforeCall, one forwarded call, at
		/// most one more forwarded call on failure, then AfterCall. Example: the first call throws
		/// a non-fault exception and OnExceptionCall returns true, so a second call is made. If
		/// that call succeeds, its result is returned and the caller never sees the first
		/// exception.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowsGroup>> LoadSowsGroups( System.Guid productionUnitId, System.Nullable<SowsGroupType> sowsGroupType )
		{
			// BeforeCall sits outside the try, so if it throws, the finally block does not run and
			// AfterCall is skipped for this call.
			base.BeforeCall("LoadSowsGroups");
			try
			{
				return base.InnerInterface.LoadSowsGroups( productionUnitId, sowsGroupType );
			}
			catch(System.ServiceModel.FaultException ex)
			{
				// FaultException has to be caught before System.Exception because it derives from
				// it. This branch is what keeps service faults off the retry path.
				base.OnFaultException(ex);
				throw;
			}
			catch(System.Exception ex)
			{
				// A true result requests a retry. A false result rethrows the first exception as
				// is, with its stack trace kept by the bare throw.
				if (base.OnExceptionCall(ex))
				{
					try
					{
						// The retry is a single attempt with the same arguments and there is no
						// loop, so at most two calls reach InnerInterface per invocation.
						return base.InnerInterface.LoadSowsGroups( productionUnitId, sowsGroupType );
					}
					catch (System.Exception ex2)
					{
						// A failure on the retry, of any type including FaultException, goes to
						// OnExceptionSecondCall rather than OnFaultException. The caller receives
						// ex2, not the first exception.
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
				// Runs after success, fault, rethrow or retry alike, so each BeforeCall that
				// returned normally is paired with exactly one AfterCall under the same name.
				base.AfterCall("LoadSowsGroups");
			}
		}

		/// <summary>
		/// Same forward-and-retry wrapper, here for the call that takes a single sowsGroupId.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<SowsGroup> LoadSowsGroup( System.Guid sowsGroupId )
		{
			base.BeforeCall("LoadSowsGroup");
			try
			{
				return base.InnerInterface.LoadSowsGroup( sowsGroupId );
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
						return base.InnerInterface.LoadSowsGroup( sowsGroupId );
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
				base.AfterCall("LoadSowsGroup");
			}
		}

		/// <summary>
		/// criteria and searchDate are passed through untouched, including null values. Any check
		/// on them happens behind InnerInterface.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> LoadSowsOfCriteria( System.Guid productionUnitId, System.String criteria, System.Nullable<System.DateTime> searchDate )
		{
			base.BeforeCall("LoadSowsOfCriteria");
			try
			{
				return base.InnerInterface.LoadSowsOfCriteria( productionUnitId, criteria, searchDate );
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
						return base.InnerInterface.LoadSowsOfCriteria( productionUnitId, criteria, searchDate );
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
				base.AfterCall("LoadSowsOfCriteria");
			}
		}

		/// <summary>
		/// When OnExceptionCall allows a retry, the same sowsGroup instance is sent a second time.
		/// Whether the first attempt already took effect is not checked here.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult AddSowsGroup( SowsGroup sowsGroup )
		{
			base.BeforeCall("AddSowsGroup");
			try
			{
				return base.InnerInterface.AddSowsGroup( sowsGroup );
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
						return base.InnerInterface.AddSowsGroup( sowsGroup );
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
				base.AfterCall("AddSowsGroup");
			}
		}

		public virtual Lanlavik.Data.BusinessResult UpdateSowsGroup( SowsGroup sowsGroup )
		{
			base.BeforeCall("UpdateSowsGroup");
			try
			{
				return base.InnerInterface.UpdateSowsGroup( sowsGroup );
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
						return base.InnerInterface.UpdateSowsGroup( sowsGroup );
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
				base.AfterCall("UpdateSowsGroup");
			}
		}

		/// <summary>
		/// The ids list is forwarded as given, so an empty or null list reaches the inner call
		/// unchanged. The returned list of Guids comes straight from InnerInterface.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteSowsGroups( System.Collections.Generic.List<System.Guid> ids )
		{
			base.BeforeCall("DeleteSowsGroups");
			try
			{
				return base.InnerInterface.DeleteSowsGroups( ids );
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
						return base.InnerInterface.DeleteSowsGroups( ids );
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
				base.AfterCall("DeleteSowsGroups");
			}
		}

		/// <summary>
		/// This overload and the two below all report under the name "LoadBreeders", so BeforeCall
		/// and AfterCall cannot tell which one ran.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowsGroupBreeder>> LoadBreeders( System.Guid productionUnitId, SowsGroupBreederParams param, System.String text, System.Int32 nb )
		{
			base.BeforeCall("LoadBreeders");
			try
			{
				return base.InnerInterface.LoadBreeders( productionUnitId, param, text, nb );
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
						return base.InnerInterface.LoadBreeders( productionUnitId, param, text, nb );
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
				base.AfterCall("LoadBreeders");
			}
		}

		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowsGroupBreeder>> LoadBreeders( System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> ids )
		{
			base.BeforeCall("LoadBreeders");
			try
			{
				return base.InnerInterface.LoadBreeders( productionUnitId, ids );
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
						return base.InnerInterface.LoadBreeders( productionUnitId, ids );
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
				base.AfterCall("LoadBreeders");
			}
		}

		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowsGroupBreeder>> LoadBreeders( System.Guid farmId, System.Guid productionUnitId, SowFilter filter, System.DateTime today )
		{
			base.BeforeCall("LoadBreeders");
			try
			{
				return base.InnerInterface.LoadBreeders( farmId, productionUnitId, filter, today );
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
						return base.InnerInterface.LoadBreeders( farmId, productionUnitId, filter, today );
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
				base.AfterCall("LoadBreeders");
			}
		}

		public virtual Lanlavik.Data.BusinessResult<SowsGroupBreeder> LoadBreeder( System.Guid productionUnitId, System.String registerNo )
		{
			base.BeforeCall("LoadBreeder");
			try
			{
				return base.InnerInterface.LoadBreeder( productionUnitId, registerNo );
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
						return base.InnerInterface.LoadBreeder( productionUnitId, registerNo );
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
				base.AfterCall("LoadBreeder");
			}
		}

		/// <summary>
		/// The addSows flag is passed through without being read here. As with AddSowsGroup, a
		/// permitted retry resends the whole sowsGroupSows list.
		/// </summary>
		public virtual Lanlavik.Data.BusinessResult AddSowsOfSowsGroup( System.Guid productionUnitId, System.Guid sowsGroupId, System.Collections.Generic.List<SowsGroupSow> sowsGroupSows, System.Boolean addSows )
		{
			base.BeforeCall("AddSowsOfSowsGroup");
			try
			{
				return base.InnerInterface.AddSowsOfSowsGroup( productionUnitId, sowsGroupId, sowsGroupSows, addSows );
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
						return base.InnerInterface.AddSowsOfSowsGroup( productionUnitId, sowsGroupId, sowsGroupSows, addSows );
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
				base.AfterCall("AddSowsOfSowsGroup");
			}
		}
	}
}
