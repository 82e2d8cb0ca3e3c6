/*
 * Client-side proxy for ICoveringTypeService. Each load, add, update, delete and import method is
 * forwarded to the base's inner service. The calls share the private retry helper, which wraps
 * every call in the base's BeforeCall and AfterCall hooks. Faults are rethrown after
 * OnFaultException, while other exceptions get one more attempt when the base allows it.
 */
namespace Lanlavik.Porc.Core.Breeding.Lists
{
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    #region ICoveringTypeService_Proxy

    public class ICoveringTypeService_Proxy : ServiceProxyBase<ICoveringTypeService>, ICoveringTypeService, IServiceBase
    {
        /// <summary>
        /// All four arguments go unchanged to the base, and the proxy adds no fields.
        /// </summary>
        public ICoveringTypeService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual BusinessResult<List<CoveringType>> LoadCoveringTypes(Guid farmId, CoveringTypePart part)
        {
            // The operation name passed here is the one the base hooks receive. The lambda keeps
            // farmId and part, so a second attempt sends them again.
            return CallWithRetry("LoadCoveringTypes", service => service.LoadCoveringTypes(farmId, part));
        }

        public virtual BusinessResult<CoveringType> LoadCoveringType(Guid id)
        {
            return CallWithRetry("LoadCoveringType", service => service.LoadCoveringType(id));
        }

        public virtual BusinessResult AddCoveringType(Guid farmId, CoveringType coveringType)
        {
            return CallWithRetry("AddCoveringType", service => service.AddCoveringType(farmId, coveringType));
        }

        public virtual BusinessResult AddCoveringTypes(Guid farmId, List<CoveringType> coveringTypes)
        {
            return CallWithRetry("AddCoveringTypes", service => service.AddCoveringTypes(farmId, coveringTypes));
        }

        public virtual BusinessResult UpdateCoveringType(Guid farmId, CoveringType coveringType)
        {
            return CallWithRetry("UpdateCoveringType", service => service.UpdateCoveringType(farmId, coveringType));
        }

        public virtual BusinessResult<List<Guid>> DeleteCoveringTypes(List<Guid> coveringTypeIds)
        {
            return CallWithRetry("DeleteCoveringTypes", service => service.DeleteCoveringTypes(coveringTypeIds));
        }

        public virtual BusinessResult<List<RepositoryCoveringType>> LoadRepositoryCoveringTypes(Guid repositoryId)
        {
            return CallWithRetry("LoadRepositoryCoveringTypes", service => service.LoadRepositoryCoveringTypes(repositoryId));
        }

        public virtual BusinessResult<Dictionary<string, List<Guid>>> ImportCoveringTypes(Guid farmId, Guid? repositoryId, IEnumerable<string> coveringTypeCodes, string language, string country, bool isToCreate)
        {
            return CallWithRetry("ImportCoveringTypes", service => service.ImportCoveringTypes(farmId, repositoryId, coveringTypeCodes, language, country, isToCreate));
        }

        private TResult CallWithRetry<TResult>(string operationName, Func<ICoveringTypeService, TResult> call)
        {
            // BeforeCall is outside the try, so if it throws, neither the call nor AfterCall runs.
            base.BeforeCall(operationName);
            try
            {
                return call(base.InnerInterface);
            }
            catch (FaultException fault)
            {
                base.OnFaultException(fault);
                throw;
            }
            catch (Exception exception)
            {
                // The base's answer alone decides whether the same call is made a second time.
                // When it returns false, the first exception is rethrown with its stack preserved
                // by the bare throw.
                if (base.OnExceptionCall(exception))
                {
                    try
                    {
                        // The second attempt calls InnerInterface again, so it picks up whatever
                        // instance the base exposes at that moment.
                        return call(base.InnerInterface);
                    }
                    catch (Exception retryException)
                    {
                        base.OnExceptionSecondCall(retryException);
                        // The second failure replaces the first exception, which is not rethrown.
                        throw;
                    }
                }
                throw;
            }
            finally
            {
                // This is in finally, so it also runs when either attempt throws.
                base.AfterCall(operationName);
            }
        }
    }

    #endregion ICoveringTypeService_Proxy
}
