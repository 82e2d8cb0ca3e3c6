/*
 * Forwards the IPOTaskService queue operations to the inner service channel through the same
 * guarded sequence as IDatabaseService_Proxy. These operations add a task with its serialized
 * parameters, change a queued task's status, cancel a task and check for a scheduled task. Each
 * call is bracketed by BeforeCall and AfterCall and gets at most one extra attempt on a non-fault
 * exception, as decided by OnExceptionCall.
 */
namespace Lanlavik.Porc.Common.Tasks
{
    /// <summary>
    /// Classe représentant le proxy du service 'IPOTaskService'.
    /// </summary>
    public class IPOTaskService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IPOTaskService>, IPOTaskService
    {
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        public IPOTaskService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        /// Opération 'AddTaskInQueue'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Guid> AddTaskInQueue(Lanlavik.Data.Task.AddTaskInQueueParameters task, string parameters)
        {
            // The same literal operation name is given to BeforeCall and AfterCall. If the
            // operation is renamed, both strings need changing together.
            this.BeforeCall("AddTaskInQueue");
            try
            {
                // The queue task Guid comes back inside a BusinessResult that the proxy does not
                // inspect. A business failure reported in the result is therefore returned
                // normally rather than thrown.
                return base.InnerInterface.AddTaskInQueue(task, parameters);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Faults are never retried, so a fault from the service reaches the caller after
                // exactly one attempt.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // When OnExceptionCall returns true, AddTaskInQueue is sent a second time with the
                // same task and the same serialized parameters string. Nothing here checks whether
                // the first attempt already reached the service.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.AddTaskInQueue(task, parameters);
                    }
                    catch (System.Exception ex2)
                    {
                        // Only the retry's exception is reported here and rethrown.
                        // OnFaultException is not called for it, even when it is a FaultException.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else
                {
                    // When no retry is wanted, the first exception is rethrown with its original
                    // stack trace.
                    throw;
                }
            }
            finally
            {
                // AfterCall runs once for every outcome, including an exception thrown by the
                // retry.
                this.AfterCall("AddTaskInQueue");
            }
        }

        /// <summary>
        /// Opération 'UpdateQueueTaskStatus'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateQueueTaskStatus(System.Guid queueTaskId, Lanlavik.Data.Task.QueueTaskStatus taskStatus)
        {
            this.BeforeCall("UpdateQueueTaskStatus");
            try
            {
                // The result carries no payload; the caller reads from it whether the status
                // change succeeded.
                return base.InnerInterface.UpdateQueueTaskStatus(queueTaskId, taskStatus);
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
                        return base.InnerInterface.UpdateQueueTaskStatus(queueTaskId, taskStatus);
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
                this.AfterCall("UpdateQueueTaskStatus");
            }
        }

        /// <summary>
        /// Opération 'CancelTask'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult CancelTask(System.Guid taskId, System.Guid taskQueueId)
        {
            this.BeforeCall("CancelTask");
            try
            {
                // Both the task identifier and its queue entry identifier are passed through
                // unchanged and in the same order.
                return base.InnerInterface.CancelTask(taskId, taskQueueId);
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
                        return base.InnerInterface.CancelTask(taskId, taskQueueId);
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
                this.AfterCall("CancelTask");
            }
        }

        /// <summary>
        /// Opération 'ExistSheduledTask'.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> ExistSheduledTask(System.Guid taskId, System.Guid scheduledTaskId)
        {
            this.BeforeCall("ExistSheduledTask");
            try
            {
                // The bool inside the result answers whether the task is scheduled. A thrown
                // exception means no answer was obtained; it is never turned into false here.
                return base.InnerInterface.ExistSheduledTask(taskId, scheduledTaskId);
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
                        return base.InnerInterface.ExistSheduledTask(taskId, scheduledTaskId);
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
                this.AfterCall("ExistSheduledTask");
            }
        }
    }
}
