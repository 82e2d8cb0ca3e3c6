/*
 * Forwards the IImportDeliveryService operations to the base class's InnerInterface and brackets
 * each one with BeforeCall and AfterCall under the method's name. A FaultException is passed to
 * OnFaultException and rethrown. Any other exception is retried once with identical arguments when
 * OnExceptionCall returns true, and a failing retry goes to OnExceptionSecondCall before its
 * exception propagates. AfterCall sits in a finally block, so it runs exactly once per proxy call.
 */
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// Adds no state; the three operations share only what ServiceProxyBase holds.
    /// </summary>
    public class IImportDeliveryService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IImportDeliveryService>, IImportDeliveryService, Lanlavik.ServiceModel.IServiceBase
    {
        public IImportDeliveryService_Proxy(
                     string endpointConfigurationName,
                     string wcfFileConfig,
                     Lanlavik.ServiceModel.ClientContextBase context,
                     Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }

        public virtual Lanlavik.Data.BusinessResult<ImportDeliveryReport> ImportDeliveryBreeder(
                     int specificationId,
                     System.Guid farmId,
                     System.Nullable<int> reportEditorId,
                     System.Collections.Generic.List<ImportDeliveryBreeder> deliveryBreeders,
                     System.DateTime today)
        {
            this.BeforeCall("ImportDeliveryBreeder");
            try
            {
                // specificationId, reportEditorId (possibly null), the breeder list and today are
                // forwarded untouched. The proxy does not read the clock, so the date is whatever
                // the caller passes.
                return this.InnerInterface.ImportDeliveryBreeder(specificationId, farmId, reportEditorId, deliveryBreeders, today);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // When OnExceptionCall returns true, the same list instance and date are sent
                // again in the retry, and the retry's result is what the caller receives.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.ImportDeliveryBreeder(specificationId, farmId, reportEditorId, deliveryBreeders, today);
                    }
                    catch (System.Exception exc)
                    {
                        // A retry that throws, whether with a fault or not, is reported only here,
                        // and its exception, not the first one, reaches the caller.
                        this.OnExceptionSecondCall(exc);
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
                this.AfterCall("ImportDeliveryBreeder");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<ImportDeliveryFile> LoadImportDeliveryFile(
                     System.Guid productionUnitId)
        {
            this.BeforeCall("LoadImportDeliveryFile");
            try
            {
                // Returns InnerInterface's BusinessResult as is; the proxy does not inspect it for
                // errors.
                return this.InnerInterface.LoadImportDeliveryFile(productionUnitId);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadImportDeliveryFile(productionUnitId);
                    }
                    catch (System.Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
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
                this.AfterCall("LoadImportDeliveryFile");
            }
        }

        public virtual void SaveImportDeliveryFile(
                     System.Guid productionUnitId,
                     ImportDeliveryFile importDeliveryFile)
        {
            this.BeforeCall("SaveImportDeliveryFile");
            try
            {
                this.InnerInterface.SaveImportDeliveryFile(productionUnitId, importDeliveryFile);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // The return ends the method after a successful retry, and AfterCall still
                        // runs in the finally block.
                        this.InnerInterface.SaveImportDeliveryFile(productionUnitId, importDeliveryFile);
                        return;
                    }
                    catch (System.Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    // OnExceptionCall returned false, so the original exception propagates with
                    // its stack trace intact.
                    throw;
                }
            }
            finally
            {
                this.AfterCall("SaveImportDeliveryFile");
            }
        }
    }
}
