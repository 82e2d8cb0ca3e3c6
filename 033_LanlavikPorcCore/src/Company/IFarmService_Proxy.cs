/*
 * Relays farm queries and changes through the InnerInterface channel that ServiceProxyBase
 * provides. Each method wraps the call between BeforeCall and AfterCall, which both receive the
 * method's name. AfterCall runs from a finally block, so it runs on success, on failure and after
 * a retry. A fault is passed to OnFaultException and rethrown at once. Any other exception lets
 * OnExceptionCall decide on a single repeat with the same arguments. If that repeat fails,
 * OnExceptionSecondCall is told, and the second exception propagates.
 */
namespace Lanlavik.Porc.Core.Company
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using Lanlavik.Porc.Core.Common;

    /// <summary>
    /// <see cref="IFarmService"/> proxy.
    /// </summary>
    public class IFarmService_Proxy : ServiceProxyBase<IFarmService>, IFarmService
    {
        #region Constructor
        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="wcfFileConfig">WCF config file path.</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">Service provider.</param>
        public IFarmService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }
        #endregion

        #region IFarmService Members
        /// <summary>
        /// Loads the farms.
        /// </summary>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<List<Farm>> LoadFarms(POContext poContext)
        {
            // The name given to BeforeCall matches the one given to AfterCall in finally, so both
            // hooks see the same call.
            this.BeforeCall("LoadFarms");
            // poContext is forwarded without being read or checked here, so a null value reaches
            // the channel as null.
            try { return this.InnerInterface.LoadFarms(poContext); }
            catch(FaultException oException)
            {
                // OnFaultException is given the fault before the rethrow; whatever it does, this
                // path still ends in the same exception unless the hook throws one of its own.
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // The retry sends the same poContext. If the repeat succeeds, the caller gets the
                // list from the second attempt and never sees the first exception.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadFarms(poContext); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadFarms");}
        }
        #endregion

        #region IFarmService Members

        /// <summary>
        /// Exists the other farm with thirds.
        /// </summary>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="farmId">The farm id.</param>
        public virtual BusinessResult<bool> ExistOtherFarmWithThirds(Guid? farmGroupId, Guid farmId)
        {
            // Example: calling ExistOtherFarmWithThirds(null, id) sends a null farmGroupId through
            // unchanged, because the proxy does not replace or check nullable values.
            this.BeforeCall("ExistOtherFarmWithThirds");
            // The BusinessResult<bool> comes back from the channel without being read or changed
            // here.
            try { return this.InnerInterface.ExistOtherFarmWithThirds(farmGroupId, farmId); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                // Faults are rethrown without a retry, so a fault result is seen exactly once.
                throw;
            }
            catch(Exception ex)
            {
                // A second attempt runs only when OnExceptionCall returns true, and it uses the
                // same farmGroupId and farmId.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.ExistOtherFarmWithThirds(farmGroupId, farmId); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("ExistOtherFarmWithThirds");}
        }
        #endregion

        #region IFarmService Members

        /// <summary>
        /// Loads the farms with thirds.
        /// </summary>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<List<Farm>> LoadFarmsWithThirds(POContext poContext)
        {
            this.BeforeCall("LoadFarmsWithThirds");
            // This method has the same frame as LoadFarms; only the operation name and the channel
            // method differ.
            try { return this.InnerInterface.LoadFarmsWithThirds(poContext); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // Any exception from the retry, fault or not, goes to OnExceptionSecondCall,
                // because this inner catch catches all exceptions.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadFarmsWithThirds(poContext); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadFarmsWithThirds");}
        }
        #endregion

        #region IFarmService Members

        /// <summary>
        /// Loads the farms site numbers.
        /// </summary>
        /// <param name="siteNumbers">The site numbers.</param>
        public virtual BusinessResult<List<Guid>> LoadFarmsSiteNumbers(List<string> siteNumbers)
        {
            // siteNumbers is a list of strings, and the result is a list of Guids; the proxy does
            // no mapping between the two.
            this.BeforeCall("LoadFarmsSiteNumbers");
            try { return this.InnerInterface.LoadFarmsSiteNumbers(siteNumbers); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // The same siteNumbers list is reused for the retry.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadFarmsSiteNumbers(siteNumbers); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadFarmsSiteNumbers");}
        }
        #endregion

        #region IFarmService Members

        /// <summary>
        /// Deletes the farms.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="deleteFarmGroup">if set to <c>true</c> [delete farm group].</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult<List<Guid>> DeleteFarms(List<Guid> ids, bool deleteFarmGroup)
        {
            // deleteFarmGroup travels with ids on both attempts, so a retried delete has the same
            // group-deletion setting.
            this.BeforeCall("DeleteFarms");
            try { return this.InnerInterface.DeleteFarms(ids, deleteFarmGroup); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // A retry repeats the whole delete; the proxy keeps no record of what the first
                // attempt finished.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.DeleteFarms(ids, deleteFarmGroup); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("DeleteFarms");}
        }
        #endregion

        #region IFarmService Members

        /// <summary>
        /// Adds the farm.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult AddFarm(Farm farm)
        {
            this.BeforeCall("AddFarm");
            // The farm object is handed straight to the channel; the proxy does not check it.
            try { return this.InnerInterface.AddFarm(farm); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // A retry submits the same farm object to AddFarm again.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.AddFarm(farm); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("AddFarm");}
        }
        #endregion

        #region IFarmService Members

        /// <summary>
        /// Updates the farm.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <returns>
        /// Business Result.
        /// </returns>
        public virtual BusinessResult UpdateFarm(Farm farm)
        {
            this.BeforeCall("UpdateFarm");
            // UpdateFarm returns the channel's non-generic BusinessResult unchanged.
            try { return this.InnerInterface.UpdateFarm(farm); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // AfterCall("UpdateFarm") in finally runs once here, whether this line returns,
                // rethrows the first exception or rethrows the second.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.UpdateFarm(farm); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("UpdateFarm");}
        }
        #endregion
    }
}
