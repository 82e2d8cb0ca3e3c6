/*
 * Client-side proxy for IReportSowCardDataPoolServiceStreaming that forwards two paginated sow
 * card requests to base.InnerInterface. Unlike the other proxies, these methods return
 * ReportSowCardDataPoolResponseData directly rather than a BusinessResult. The call pattern is the
 * same: BeforeCall first, faults reported and rethrown without a retry, one optional retry for
 * other exceptions decided by OnExceptionCall, and AfterCall in a finally block.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    
    
    public class IReportSowCardDataPoolServiceStreaming_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool.IReportSowCardDataPoolServiceStreaming>, Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool.IReportSowCardDataPoolServiceStreaming
    {
        
        /// <summary>
        /// Four arguments in, all passed to the base constructor; the class itself has no fields.
        /// </summary>
        public IReportSowCardDataPoolServiceStreaming_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// The requestData object goes to the inner call as it is, and the same instance is sent
        /// again if a retry happens.
        /// </summary>
        public virtual Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool.ReportSowCardDataPoolResponseData LoadFarrowingBarnSowCardsPaginated(Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool.ReportSowCardDataPoolRequestData requestData)
        {
            this.BeforeCall("LoadFarrowingBarnSowCardsPaginated");
            try
            {
                return base.InnerInterface.LoadFarrowingBarnSowCardsPaginated(requestData);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // A FaultException is handled before the general catch, as the compiler requires
                // for a subtype of Exception. It is not retried.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall decides between one repeat with the same requestData and
                // rethrowing the first exception.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadFarrowingBarnSowCardsPaginated(requestData);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The repeated call's failure is final: reported, then rethrown with a
                        // bare throw.
                        this.OnExceptionSecondCall(exRetry);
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
                // AfterCall runs once for this name on every path, including after an exception.
                this.AfterCall("LoadFarrowingBarnSowCardsPaginated");
            }
        }
        
        /// <summary>
        /// Same pattern as LoadFarrowingBarnSowCardsPaginated, calling
        /// LoadLifeHistorySowCardsPaginated with the same request and response types.
        /// </summary>
        public virtual Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool.ReportSowCardDataPoolResponseData LoadLifeHistorySowCardsPaginated(Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool.ReportSowCardDataPoolRequestData requestData)
        {
            this.BeforeCall("LoadLifeHistorySowCardsPaginated");
            try
            {
                return base.InnerInterface.LoadLifeHistorySowCardsPaginated(requestData);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Only exceptions other than FaultException can lead to the single retry.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLifeHistorySowCardsPaginated(requestData);
                    }
                    catch (System.Exception exRetry)
                    {
                        // Any exception from the retry, including a fault, is handled here rather
                        // than by OnFaultException.
                        this.OnExceptionSecondCall(exRetry);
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
                // The literal must stay the same as the BeforeCall name above.
                this.AfterCall("LoadLifeHistorySowCardsPaginated");
            }
        }
    }
}
