/*
 * Exposes two health analysis loads, one for breeders and one for piglets, through the shared
 * proxy sequence. Both methods take a FilterHealthAnalysis and return a BusinessResult of
 * HealthAnalysisLoaded, differing only in the inner method called and the name passed to the
 * hooks. In each call, a FaultException is reported and rethrown, and any other exception may be
 * retried once if OnExceptionCall returns true. AfterCall is guaranteed by finally.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Adds no fields, so the two methods share only the state held by
    /// ServiceProxyBase&lt;IHealthAnalysisService&gt;.
    /// </summary>
    public class IHealthAnalysisService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IHealthAnalysisService>, Lanlavik.Porc.Core.Health.Results.HealthAnalyses.IHealthAnalysisService
    {
        #region Constructors
        public IHealthAnalysisService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        #endregion

        #region IHealthAnalysisService Members
        /// <summary>
        /// The same filter object is sent on both attempts; the proxy neither copies nor validates
        /// it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Health.Results.HealthAnalyses.HealthAnalysisLoaded> LoadBreederHealthAnalysis(Lanlavik.Porc.Core.Health.Results.HealthAnalyses.FilterHealthAnalysis filter)
        {
            this.BeforeCall("LoadBreederHealthAnalysis");
            try
            {
                return  this.InnerInterface.LoadBreederHealthAnalysis(filter);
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
                        return  this.InnerInterface.LoadBreederHealthAnalysis(filter);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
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
                this.AfterCall("LoadBreederHealthAnalysis");
            }
        }
        
        /// <summary>
        /// Identical in shape to LoadBreederHealthAnalysis. Only the inner method and the hook name
        /// differ, so a copy-paste edit must change both name literals together.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Health.Results.HealthAnalyses.HealthAnalysisLoaded> LoadPigletHealthAnalysis(Lanlavik.Porc.Core.Health.Results.HealthAnalyses.FilterHealthAnalysis filter)
        {
            this.BeforeCall("LoadPigletHealthAnalysis");
            try
            {
                return  this.InnerInterface.LoadPigletHealthAnalysis(filter);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // When this returns true, the retry's result replaces the failed first call and is
                // returned as if nothing had failed; the caller cannot tell a retry took place.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return  this.InnerInterface.LoadPigletHealthAnalysis(filter);
                    }
                    catch (System.Exception ex2)
                    {
                        this.OnExceptionSecondCall(ex2);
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
                // Pairs with the BeforeCall at the top of the method and runs on every exit path.
                this.AfterCall("LoadPigletHealthAnalysis");
            }
        }
        #endregion
    }
}
