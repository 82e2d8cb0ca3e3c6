#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Holds no fields of its own; all connection and hook state lives in ServiceProxyBase, which
    /// is built from the constructor arguments.
    /// </summary>
    public class IExportBreedingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IExportBreedingService>, IExportBreedingService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Passes the endpoint configuration name, configuration file, client context and service
        /// provider straight to the base constructor and does nothing else.
        /// </summary>
        public IExportBreedingService_Proxy(
                     string endpointConfigurationName,
                     string wcfFileConfig,
                     Lanlavik.ServiceModel.ClientContextBase context,
                     Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ExportBreedingProductionUnit>> LoadProductionUnits(
                     System.Guid userId,
                     System.Guid userProfileId,
                     System.Nullable<System.Guid> farmGroupId,
                     System.Nullable<System.Guid> farmId,
                     Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey repositoryExportKey)
        {
            // This literal must match the one given to AfterCall below. BeforeCall runs outside
            // the try, so if it throws, neither the forwarded call nor AfterCall happens.
            this.BeforeCall("LoadProductionUnits");
            try
            {
                // The nullable farm group and farm ids are forwarded as they are, null included,
                // with no check in the proxy.
                return this.InnerInterface.LoadProductionUnits(userId, userProfileId, farmGroupId, farmId, repositoryExportKey);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // The FaultException clause must come before the general Exception clause because
                // FaultException derives from Exception, and C# rejects a more specific catch
                // placed after a general one.
                this.OnFaultException(ex);
                // A bare throw rethrows the same fault with its original stack trace, and faults
                // are never retried.
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall decides whether to retry: true repeats the call once, and false
                // rethrows the first exception. For example, if the connection drops on the first
                // try and the second try succeeds, the caller gets the second result, with one
                // BeforeCall/AfterCall pair in total.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadProductionUnits(userId, userProfileId, farmGroupId, farmId, repositoryExportKey);
                    }
                    catch (System.Exception exc)
                    {
                        // Any failure of the retry, a FaultException included, is reported here
                        // rather than through OnFaultException, and the retry's exception replaces
                        // the first one.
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
                // Runs after the return value has been produced or the exception has been chosen,
                // covering both the first try and the retry.
                this.AfterCall("LoadProductionUnits");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.Dictionary<System.Guid, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataHistory>> LoadLastExportDates(
                     Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey repositoryExportKey,
                     System.Collections.Generic.List<System.Guid> productionUnitIds)
        {
            this.BeforeCall("LoadLastExportDates");
            try
            {
                // The productionUnitIds list is forwarded without any check for null or empty.
                return this.InnerInterface.LoadLastExportDates(repositoryExportKey, productionUnitIds);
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
                        return this.InnerInterface.LoadLastExportDates(repositoryExportKey, productionUnitIds);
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
                this.AfterCall("LoadLastExportDates");
            }
        }

        public virtual void ExportDataTask(
                     System.Guid taskId,
                     System.Guid taskQueueId)
        {
            this.BeforeCall("ExportDataTask");
            try
            {
                this.InnerInterface.ExportDataTask(taskId, taskQueueId);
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
                        // The explicit return leaves the catch block after a successful retry, and
                        // the finally block still calls AfterCall.
                        this.InnerInterface.ExportDataTask(taskId, taskQueueId);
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
                    throw;
                }
            }
            finally
            {
                this.AfterCall("ExportDataTask");
            }
        }
    }
    /// <summary>
    /// Uses the same pattern for the streaming contract, with its own base class instance and
    /// therefore its own InnerInterface.
    /// </summary>
    public class IExportBreedingServiceStreaming_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IExportBreedingServiceStreaming>, IExportBreedingServiceStreaming, Lanlavik.ServiceModel.IServiceBase
    {
        public IExportBreedingServiceStreaming_Proxy(
                     string endpointConfigurationName,
                     string wcfFileConfig,
                     Lanlavik.ServiceModel.ClientContextBase context,
                     Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }

        public virtual Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadResponse LoadData(
                     ExportBreedingLoadStreamingParameter parameter)
        {
            this.BeforeCall("LoadData");
            try
            {
                return this.InnerInterface.LoadData(parameter);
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
                        return this.InnerInterface.LoadData(parameter);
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
                this.AfterCall("LoadData");
            }
        }
    }
}
