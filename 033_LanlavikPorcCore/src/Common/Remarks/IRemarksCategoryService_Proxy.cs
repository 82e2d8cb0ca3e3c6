/*
 * Forwards every IRemarksCategoryService operation to InnerInterface, which is supplied by
 * ServiceProxyBase, passing the arguments and returning the result unchanged. Every method has the
 * same shape: BeforeCall with the operation name, the call inside a try block, and AfterCall with
 * the same name in finally. A FaultException goes to OnFaultException and is rethrown without a
 * retry. Any other exception goes to OnExceptionCall, and the call is made a second time only when
 * that returns true; a second failure goes to OnExceptionSecondCall and is rethrown. The class
 * keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    #region partial
    public class IRemarksCategoryService_Proxy : ServiceProxyBase<IRemarksCategoryService>, IRemarksCategoryService
    {
        #region partial
        /// <summary>
        /// Hands all four arguments unchanged to ServiceProxyBase. The class adds no fields, so
        /// whatever InnerInterface refers to is set up by the base class.
        /// </summary>
        public IRemarksCategoryService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) :
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion partial

		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RemarksCategory>> LoadRemarksCategories(System.Guid farmId)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RemarksCategory>> LoadRemarksCategories(System.Guid farmId)
		{
			// BeforeCall sits before the try, so if it throws, none of the catch clauses run and
			// neither does the AfterCall in finally.
			BeforeCall("LoadRemarksCategories");
			try
			{
				return InnerInterface.LoadRemarksCategories(farmId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				// FaultException derives from System.Exception, so it must be caught ahead of the
				// general clause. As a result, a fault never reaches the retry branch, and the
				// bare throw keeps the original stack trace.
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				// OnExceptionCall alone decides what happens next. If it returns true, exactly one
				// more attempt is made with the same farmId; if false, e is rethrown unchanged.
				// There is no loop, so one proxy call reaches InnerInterface at most twice.
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadRemarksCategories(farmId);
					}
					catch(System.Exception ex)
					{
						// If the retry fails, the exception from the second attempt is passed to
						// OnExceptionSecondCall and rethrown, not e. This clause catches every
						// exception type, FaultException included, because the second call sits
						// outside the first try and is not covered by the earlier fault clause.
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				// Runs once per proxy call whatever the outcome: success on the first try, success
				// on the retry, or any rethrow. This keeps BeforeCall and AfterCall paired even
				// when InnerInterface was called twice.
				AfterCall("LoadRemarksCategories");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RemarksCategory>> LoadRemarksCategories(System.Guid farmId, RemarkConceptKind conceptKind, System.Nullable<RemarkSubConceptKind> subConceptKind)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RemarksCategory>> LoadRemarksCategories(System.Guid farmId, RemarkConceptKind conceptKind, System.Nullable<RemarkSubConceptKind> subConceptKind)
		{
			// Both LoadRemarksCategories overloads pass the same name to BeforeCall and AfterCall.
			// Anything keyed on that string therefore cannot tell this overload, with conceptKind
			// and the nullable subConceptKind, from the farmId-only one.
			BeforeCall("LoadRemarksCategories");
			try
			{
				return InnerInterface.LoadRemarksCategories(farmId, conceptKind, subConceptKind);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadRemarksCategories(farmId, conceptKind, subConceptKind);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadRemarksCategories");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RemarksCategory>> LoadBreedingEventRemarksCategories(System.Guid farmId)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RemarksCategory>> LoadBreedingEventRemarksCategories(System.Guid farmId)
		{
			BeforeCall("LoadBreedingEventRemarksCategories");
			try
			{
				return InnerInterface.LoadBreedingEventRemarksCategories(farmId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadBreedingEventRemarksCategories(farmId);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadBreedingEventRemarksCategories");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult<RemarksCategory> LoadRemarksCategory(RemarkConceptKind conceptKind, System.Guid id)
		public virtual Lanlavik.Data.BusinessResult<RemarksCategory> LoadRemarksCategory(RemarkConceptKind conceptKind, System.Guid id)
		{
			BeforeCall("LoadRemarksCategory");
			try
			{
				return InnerInterface.LoadRemarksCategory(conceptKind, id);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.LoadRemarksCategory(conceptKind, id);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadRemarksCategory");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult AddRemarksCategory(System.Guid farmId, RemarksCategory remarksCategory)
		public virtual Lanlavik.Data.BusinessResult AddRemarksCategory(System.Guid farmId, RemarksCategory remarksCategory)
		{
			BeforeCall("AddRemarksCategory");
			try
			{
				return InnerInterface.AddRemarksCategory(farmId, remarksCategory);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.AddRemarksCategory(farmId, remarksCategory);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("AddRemarksCategory");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult UpdateRemarksCategory(System.Guid farmId, RemarksCategory remarksCategory)
		public virtual Lanlavik.Data.BusinessResult UpdateRemarksCategory(System.Guid farmId, RemarksCategory remarksCategory)
		{
			BeforeCall("UpdateRemarksCategory");
			try
			{
				return InnerInterface.UpdateRemarksCategory(farmId, remarksCategory);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						return InnerInterface.UpdateRemarksCategory(farmId, remarksCategory);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("UpdateRemarksCategory");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult DeleteRemarksCategories(System.Guid farmId, RemarkConceptKind conceptKind, System.Nullable<RemarkSubConceptKind> subConceptKind, System.Collections.Generic.List<System.Guid> remarksCategoryIds, out System.Collections.Generic.List<System.Guid> notDeletedIds)
		public virtual Lanlavik.Data.BusinessResult DeleteRemarksCategories(System.Guid farmId, RemarkConceptKind conceptKind, System.Nullable<RemarkSubConceptKind> subConceptKind, System.Collections.Generic.List<System.Guid> remarksCategoryIds, out System.Collections.Generic.List<System.Guid> notDeletedIds)
		{
			BeforeCall("DeleteRemarksCategories");
			try
			{
				// notDeletedIds is assigned only by the inner call. Its value reaches the caller
				// only when a call returns normally, because every failing path in this method
				// ends in a throw.
				return InnerInterface.DeleteRemarksCategories(farmId, conceptKind, subConceptKind, remarksCategoryIds, out notDeletedIds);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						// The retry passes the same remarksCategoryIds list reference, along with
						// the same farmId, conceptKind and subConceptKind as the first attempt.
						return InnerInterface.DeleteRemarksCategories(farmId, conceptKind, subConceptKind, remarksCategoryIds, out notDeletedIds);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("DeleteRemarksCategories");
			}
		}
		#endregion
		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RepositoryRemarksCategory>> LoadRepositoryRemarksCategories(System.Guid repositoryId)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<RepositoryRemarksCategory>> LoadRepositoryRemarksCategories(System.Guid repositoryId)
		{
			BeforeCall("LoadRepositoryRemarksCategories");
			try
			{
				return InnerInterface.LoadRepositoryRemarksCategories(repositoryId);
			}
			catch (System.ServiceModel.FaultException e)
			{
				OnFaultException(e);
				throw;
			}
			catch (System.Exception e)
			{
				if (OnExceptionCall(e))
				{
					try
					{
						// The single retry, like the first attempt, uses only repositoryId; no
						// farm argument is involved in this load.
						return InnerInterface.LoadRepositoryRemarksCategories(repositoryId);
					}
					catch(System.Exception ex)
					{
						OnExceptionSecondCall(ex);
                        throw;
                    }
				}
				else
					throw;
			}
			finally
			{
				AfterCall("LoadRepositoryRemarksCategories");
			}
		}
		#endregion
    }
    #endregion partial
}
