/*
 * Forwards each IDatabaseService operation to the inner channel from ServiceProxyBase and wraps
 * every call the same way. BeforeCall receives the operation name first, then the call runs, and
 * AfterCall runs in a finally block. A FaultException is passed to OnFaultException and rethrown
 * without a retry. Any other exception is offered to OnExceptionCall, and the call is repeated
 * once with the same arguments only when that returns true. If the second attempt fails,
 * OnExceptionSecondCall receives its exception and that exception propagates.
 */
namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Classe représentant le proxy du service 'IDatabaseService'.
    /// </summary>
    public class IDatabaseService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IDatabaseService>, IDatabaseService
    {
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public IDatabaseService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Opération 'IsDatabaseNeedsUpdate'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> IsDatabaseNeedsUpdate()
        {
            // BeforeCall runs before the try block, so if it throws, neither the catch handlers
            // nor AfterCall run for this call.
            this.BeforeCall("IsDatabaseNeedsUpdate");
            try
            {
                // On success the inner result is returned unchanged, and the finally block still
                // runs AfterCall before control leaves.
                return base.InnerInterface.IsDatabaseNeedsUpdate();
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // This clause must come before the general Exception clause, because C# rejects a
                // catch that an earlier clause already covers. A service fault therefore never
                // takes the retry path, and the bare throw keeps its original stack trace.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall decides whether to retry. True sends the same request once more,
                // and false rethrows the first exception. Example: a transport error, then true,
                // then a successful second call returns the second result as if nothing had
                // failed.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        // An exception here, including a FaultException, is not caught by the
                        // outer clauses of the same try. It lands only in the inner catch below.
                        return base.InnerInterface.IsDatabaseNeedsUpdate();
                    }
                    catch (System.Exception ex2)
                    {
                        // The retry's error propagates, not the first one. The first error was
                        // only seen by OnExceptionCall.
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
                // AfterCall runs exactly once per call, whether the first attempt succeeded, the
                // retry succeeded or both failed.
                this.AfterCall("IsDatabaseNeedsUpdate");
            }
        }

        /// <summary>
        /// Opération 'UpdateDatabase'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateDatabase()
        {
            this.BeforeCall("UpdateDatabase");
            try
            {
                return base.InnerInterface.UpdateDatabase();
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
                        return base.InnerInterface.UpdateDatabase();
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
                this.AfterCall("UpdateDatabase");
            }
        }

        /// <summary>
        /// Opération 'MoveDataBasesToNewInstance'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult MoveDataBasesToNewInstance(Lanlavik.Data.ApplicationDescription applicationInfo, string[] oldInstances, string newInstance)
        {
            this.BeforeCall("MoveDataBasesToNewInstance");
            try
            {
                return base.InnerInterface.MoveDataBasesToNewInstance(applicationInfo, oldInstances, newInstance);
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
                        return base.InnerInterface.MoveDataBasesToNewInstance(applicationInfo, oldInstances, newInstance);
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
                this.AfterCall("MoveDataBasesToNewInstance");
            }
        }

        /// <summary>
        /// Opération 'UpdateDatabaseTask'.
        /// </summary>
        public virtual void UpdateDatabaseTask(System.Guid taskId, System.Guid taskQueueId)
        {
            this.BeforeCall("UpdateDatabaseTask");
            try
            {
                base.InnerInterface.UpdateDatabaseTask(taskId, taskQueueId);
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
                        // This operation returns nothing, so a successful retry falls through to
                        // the finally block and the method ends normally.
                        base.InnerInterface.UpdateDatabaseTask(taskId, taskQueueId);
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
                this.AfterCall("UpdateDatabaseTask");
            }
        }
    }
}
