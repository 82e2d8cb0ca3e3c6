/*
 * Forwards sow fertility analysis loads to the inner service, both as a single result and as a
 * paged list of coverings. Both methods wrap the inner call the same way: BeforeCall, one attempt,
 * a FaultException rethrown after OnFaultException, and at most one retry for other exceptions
 * when OnExceptionCall allows it. AfterCall then runs in a finally block.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    public class IFertilityAnalysisService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IFertilityAnalysisService>, IFertilityAnalysisService
    {
        /// <summary>
        /// The constructor passes all four arguments to ServiceProxyBase and keeps nothing itself.
        /// </summary>
        public IFertilityAnalysisService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Uses farmId and the caller's today value; both are passed again unchanged if a retry
        /// happens.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<SowFertilityAnalysisLoaded> LoadSowFertilityAnalysis(int specificationId, System.Guid farmId, FilterSowFertilityAnalysis filter, System.DateTime today)
        {
            this.BeforeCall("LoadSowFertilityAnalysis");
            try
            {
                return base.InnerInterface.LoadSowFertilityAnalysis(specificationId, farmId, filter, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadSowFertilityAnalysis(specificationId, farmId, filter, today);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadSowFertilityAnalysis");
            }
        }

        /// <summary>
        /// Paged variant: nbMax and lastSowId go through as they are, and lastSowId has the same
        /// Guid? type as the result's first type argument.
        /// </summary>
        public virtual Lanlavik.Data.PaginatedBusinessResult<System.Nullable<System.Guid>, SowFertilityAnalysisLoaded> LoadSowFertilityAnalysisCoverings(int specificationId, System.Guid farmId, FilterSowFertilityAnalysis filter, System.DateTime today, int nbMax, System.Nullable<System.Guid> lastSowId)
        {
            this.BeforeCall("LoadSowFertilityAnalysisCoverings");
            try
            {
                return base.InnerInterface.LoadSowFertilityAnalysisCoverings(specificationId, farmId, filter, today, nbMax, lastSowId);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                base.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // A false result here rethrows the first exception without a second call.
                if (base.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadSowFertilityAnalysisCoverings(specificationId, farmId, filter, today, nbMax, lastSowId);
                    }
                    catch (System.Exception ex2)
                    {
                        base.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                this.AfterCall("LoadSowFertilityAnalysisCoverings");
            }
        }
    }
}
