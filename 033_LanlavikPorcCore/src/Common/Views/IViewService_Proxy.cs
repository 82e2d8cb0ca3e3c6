/*
 * Forwards the IViewService operations to InnerInterface from ServiceProxyBase, using the shared
 * BeforeCall/AfterCall bracket with at most one retry. SaveView, SaveViewLastUsed and DeleteView
 * return void, so a successful retry simply leaves the catch block and the method ends normally
 * after AfterCall. LoadViews returns the BusinessResult of whichever attempt succeeded.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Common.Views
{
    #region partial
    public class IViewService_Proxy : ServiceProxyBase<IViewService>, IViewService
    {
        #region partial
        public IViewService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) :
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion partial

		#region public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<View>> LoadViews(int specificationId, System.Guid userId, System.Nullable<System.Guid> farmGroupId, System.Collections.Generic.List<ViewKind> viewKinds)
		public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<View>> LoadViews(int specificationId, System.Guid userId, System.Nullable<System.Guid> farmGroupId, System.Collections.Generic.List<ViewKind> viewKinds)
		{
			BeforeCall("LoadViews");
			try
			{
				// viewKinds is passed straight through as a list reference; a null or empty list
				// is not intercepted here.
				return InnerInterface.LoadViews(specificationId, userId, farmGroupId, viewKinds);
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
						return InnerInterface.LoadViews(specificationId, userId, farmGroupId, viewKinds);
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
				AfterCall("LoadViews");
			}
		}
		#endregion
		#region public virtual void SaveView(System.Nullable<System.Guid> userId, System.Nullable<System.Guid> farmGroupId, View view)
		public virtual void SaveView(System.Nullable<System.Guid> userId, System.Nullable<System.Guid> farmGroupId, View view)
		{
			BeforeCall("SaveView");
			try
			{
				// There is no return value, so success is signalled only by the absence of an
				// exception.
				InnerInterface.SaveView(userId, farmGroupId, view);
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
						// When this retry succeeds, control falls out of the catch, AfterCall
						// runs, and the method returns. The first exception e is discarded without
						// being rethrown.
						InnerInterface.SaveView(userId, farmGroupId, view);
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
				AfterCall("SaveView");
			}
		}
		#endregion
		#region public virtual void SaveViewLastUsed(System.Guid userId, string formId, System.Version formVersion, System.Guid viewId)
		public virtual void SaveViewLastUsed(System.Guid userId, string formId, System.Version formVersion, System.Guid viewId)
		{
			BeforeCall("SaveViewLastUsed");
			try
			{
				// formVersion is a System.Version reference and is forwarded as given, null
				// included.
				InnerInterface.SaveViewLastUsed(userId, formId, formVersion, viewId);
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
						InnerInterface.SaveViewLastUsed(userId, formId, formVersion, viewId);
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
				AfterCall("SaveViewLastUsed");
			}
		}
		#endregion
		#region public virtual void DeleteView(System.Guid viewId)
		public virtual void DeleteView(System.Guid viewId)
		{
			BeforeCall("DeleteView");
			try
			{
				InnerInterface.DeleteView(viewId);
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
						// Retrying sends the same viewId to DeleteView a second time.
						InnerInterface.DeleteView(viewId);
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
				AfterCall("DeleteView");
			}
		}
		#endregion
    }
    #endregion partial
}
