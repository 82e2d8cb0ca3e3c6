/*
 * Passes each farm group request from the caller straight to the service channel that
 * ServiceProxyBase exposes as InnerInterface, and returns the channel's result unchanged. Every
 * method has the same frame. BeforeCall and AfterCall are called with the method's name, once per
 * proxy call, even when a retry happens. A FaultException goes to OnFaultException and is rethrown
 * without a retry. Any other exception goes to OnExceptionCall, and a true result repeats the call
 * once with the same arguments.
 */
namespace Lanlavik.Porc.Core.Company
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;

    /// <summary>
    /// <see cref="IFarmGroupService"/> proxy.
    /// </summary>
    public class IFarmGroupService_Proxy : ServiceProxyBase<IFarmGroupService>, IFarmGroupService
    {
        #region Constructor
        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="wcfFileConfig">WCF config file path.</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">Service provider.</param>
        public IFarmGroupService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }
        #endregion

        #region IFarmGroupService Members
        /// <summary>
        /// Loads the farm groups.
        /// </summary>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<List<FarmGroup>> LoadFarmGroups()
        {
            // This call sits outside the try, so if BeforeCall itself throws, the finally block is
            // skipped and AfterCall never runs for this call.
            this.BeforeCall("LoadFarmGroups");
            // The BusinessResult from the channel is returned as it is, with nothing added or
            // checked by the proxy.
            try { return this.InnerInterface.LoadFarmGroups(); }
            catch(FaultException oException)
            {
                // This clause must stay above the general Exception clause because FaultException
                // derives from Exception. In the reverse order the compiler rejects it as
                // unreachable, and as it stands a fault never reaches the retry path.
                this.OnFaultException(oException);
                // A bare throw rethrows the same exception object and keeps its original stack
                // trace.
                throw;
            }
            catch(Exception ex)
            {
                // Example: the first call fails with a non-fault exception and OnExceptionCall
                // returns true. LoadFarmGroups then runs a second time. If that succeeds, its list
                // is returned. If it throws, OnExceptionSecondCall receives that second exception,
                // and it is the one that propagates. When OnExceptionCall returns false, the first
                // exception propagates unchanged.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadFarmGroups(); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadFarmGroups");}
        }
        #endregion

        #region IFarmGroupService Members

        /// <summary>
        /// Loads the farm group.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<FarmGroup> LoadFarmGroup(Guid id)
        {
            // This overload uses the same name, "LoadFarmGroup", as the overload keyed by a
            // string, so BeforeCall and AfterCall cannot tell the two apart from the name alone.
            this.BeforeCall("LoadFarmGroup");
            try { return this.InnerInterface.LoadFarmGroup(id); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // The retry passes the same id again; nothing is recomputed between the two
                // attempts.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadFarmGroup(id); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadFarmGroup");}
        }
        #endregion

        #region IFarmGroupService Members

        /// <summary>
        /// Loads the farm group.
        /// </summary>
        /// <param name="clientId">The client id.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<FarmGroup> LoadFarmGroup(string clientId)
        {
            // This is the string-keyed overload; apart from the argument type, its frame is the
            // same as the Guid overload above.
            this.BeforeCall("LoadFarmGroup");
            try { return this.InnerInterface.LoadFarmGroup(clientId); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // A failed retry calls OnExceptionSecondCall and not OnExceptionCall again, so
                // there are at most two attempts.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadFarmGroup(clientId); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadFarmGroup");}
        }
        #endregion

        #region IFarmGroupService Members

        /// <summary>
        /// Deletes the farm groups.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<List<Guid>> DeleteFarmGroups(List<Guid> ids)
        {
            this.BeforeCall("DeleteFarmGroups");
            // The same ids reference goes to the first attempt and to any retry.
            try { return this.InnerInterface.DeleteFarmGroups(ids); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // The retry sends the whole delete again with the same ids list; the proxy keeps
                // no record of how far the first attempt got.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.DeleteFarmGroups(ids); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("DeleteFarmGroups");}
        }
        #endregion

        #region IFarmGroupService Members

        /// <summary>
        /// Adds the farm group.
        /// </summary>
        /// <param name="farmGroup">The farm group.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult AddFarmGroup(FarmGroup farmGroup)
        {
            this.BeforeCall("AddFarmGroup");
            // The non-generic BusinessResult from the channel is returned directly.
            try { return this.InnerInterface.AddFarmGroup(farmGroup); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // When OnExceptionCall allows a retry, the same farmGroup object is submitted to
                // AddFarmGroup a second time.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.AddFarmGroup(farmGroup); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("AddFarmGroup");}
        }
        #endregion

        #region IFarmGroupService Members

        /// <summary>
        /// Updates the farm group.
        /// </summary>
        /// <param name="farmGroup">The farm group.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult UpdateFarmGroup(FarmGroup farmGroup)
        {
            this.BeforeCall("UpdateFarmGroup");
            // The update goes through the channel in one call; the proxy does not check farmGroup
            // before sending it.
            try { return this.InnerInterface.UpdateFarmGroup(farmGroup); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // The retry resends the same farmGroup instance, so any change made to it between
                // the attempts would also be sent.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.UpdateFarmGroup(farmGroup); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("UpdateFarmGroup");}
        }
        #endregion
    }
}
