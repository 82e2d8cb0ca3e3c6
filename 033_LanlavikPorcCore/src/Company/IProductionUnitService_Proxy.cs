/*
 * Sends each production unit operation to the InnerInterface channel that ServiceProxyBase
 * provides, so callers see the same contract with hooks added around each call. BeforeCall and
 * AfterCall frame every method under its own name, and AfterCall runs in finally. FaultException
 * is reported through OnFaultException and rethrown with no retry. Other exceptions go to
 * OnExceptionCall, whose true result repeats the call once. If that second attempt fails,
 * OnExceptionSecondCall is told and the second exception propagates.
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
    /// <see cref="IProductionUnitService"/> proxy.
    /// </summary>
    public class IProductionUnitService_Proxy : ServiceProxyBase<IProductionUnitService>, IProductionUnitService
    {
        #region Constructor
        /// <summary>
        /// Constructor with parameters.
        /// </summary>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="wcfFileConfig">WCF config file path.</param>
        /// <param name="context">Context</param>
        /// <param name="serviceProvider">Service provider.</param>
        public IProductionUnitService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) { }
        #endregion

        #region IProductionUnitService Members

        /// <summary>
        /// Loads the ProductionUnits.
        /// </summary>
        /// <param name="farmId">The farm id.</param>
        public virtual BusinessResult<List<ProductionUnit>> LoadProductionUnits(Guid farmId)
        {
            this.BeforeCall("LoadProductionUnits");
            // farmId is forwarded as is; Guid.Empty is not treated differently here.
            try { return this.InnerInterface.LoadProductionUnits(farmId); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                // Rethrowing with a bare throw keeps the fault's detail type and stack for the
                // caller.
                throw;
            }
            catch(Exception ex)
            {
                // Example: with OnExceptionCall returning true, a timeout on the first call
                // followed by success on the second returns the second list to the caller.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadProductionUnits(farmId); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadProductionUnits");}
        }
        #endregion

        #region IProductionUnitService Members

        /// <summary>
        /// Deletes the ProductionUnits without referencial integrity.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="ids">The ids.</param>
        public virtual BusinessResult<List<Guid>> DeleteProductionUnits(int specificationId, List<Guid> ids)
        {
            // specificationId and ids are both forwarded unchanged; the proxy does not check them
            // against each other.
            this.BeforeCall("DeleteProductionUnits");
            try { return this.InnerInterface.DeleteProductionUnits(specificationId, ids); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // A retried delete sends the same specificationId and ids again.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.DeleteProductionUnits(specificationId, ids); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("DeleteProductionUnits");}
        }
        #endregion

        #region IProductionUnitService Members

        /// <summary>
        /// Adds the ProductionUnit.
        /// </summary>
        /// <param name="productionUnit">The production unit.</param>
        public virtual BusinessResult AddProductionUnit(ProductionUnit productionUnit)
        {
            this.BeforeCall("AddProductionUnit");
            // The returned BusinessResult is the channel's own object.
            try { return this.InnerInterface.AddProductionUnit(productionUnit); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // When a retry is allowed, the same productionUnit instance is added a second
                // time.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.AddProductionUnit(productionUnit); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("AddProductionUnit");}
        }
        #endregion

        #region IProductionUnitService Members

        /// <summary>
        /// Updates the ProductionUnit.
        /// </summary>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="productionUnit">The production unit.</param>
        public virtual BusinessResult UpdateProductionUnit(int specificationId, ProductionUnit productionUnit)
        {
            this.BeforeCall("UpdateProductionUnit");
            // The argument order, specificationId then productionUnit, matches the channel
            // method's parameter order.
            try { return this.InnerInterface.UpdateProductionUnit(specificationId, productionUnit); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                throw;
            }
            catch(Exception ex)
            {
                // The second attempt is the last one; no third call is made whatever
                // OnExceptionSecondCall does, unless that hook makes one itself.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.UpdateProductionUnit(specificationId, productionUnit); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("UpdateProductionUnit");}
        }
        #endregion

        #region IProductionUnitService Members

        /// <summary>
        /// Loads the last event dates.
        /// </summary>
        /// <param name="ProductionUnitIds">The Production unit ids.</param>
        public virtual BusinessResult<Dictionary<Guid, ProductionUnitLastEventDates>> LoadLastEventDates(List<Guid> ProductionUnitIds)
        {
            this.BeforeCall("LoadLastEventDates");
            // The dictionary comes back from the channel, keyed by Guid, as the signature
            // declares; the proxy does not filter or reshape it.
            try { return this.InnerInterface.LoadLastEventDates(ProductionUnitIds); }
            catch(FaultException oException)
            {
                this.OnFaultException(oException);
                // No retry follows a fault, so the caller receives the fault from the first and
                // only attempt.
                throw;
            }
            catch(Exception ex)
            {
                // The retry reuses the same ProductionUnitIds list; if it also fails, that second
                // exception reaches the caller after OnExceptionSecondCall.
                if(this.OnExceptionCall(ex)) { try { return this.InnerInterface.LoadLastEventDates(ProductionUnitIds); }catch(Exception exx){ this.OnExceptionSecondCall(exx);throw;} }else{throw;}
            }
            finally {this.AfterCall("LoadLastEventDates");}
        }
        #endregion
    }
}
