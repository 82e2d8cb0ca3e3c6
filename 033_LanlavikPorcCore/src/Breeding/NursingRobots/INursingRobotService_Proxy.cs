/*
 * Client-side proxy for INursingRobotService covering loading, adding, updating and deleting
 * nursing robots for a production unit. Each method forwards its arguments unchanged to
 * base.InnerInterface inside the same envelope: BeforeCall, the call, then AfterCall in a finally
 * block. A FaultException is reported to OnFaultException and rethrown without a retry. Any other
 * exception lets OnExceptionCall choose whether to repeat the call once, and a second failure goes
 * to OnExceptionSecondCall before propagating. The retry rule does not depend on whether the
 * method reads or writes, so add, update and delete are repeated in the same way as load whenever
 * OnExceptionCall returns true.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.NursingRobots
{
    using Lanlavik.Data;
    
    
    public class INursingRobotService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.NursingRobots.INursingRobotService>, Lanlavik.Porc.Core.Breeding.NursingRobots.INursingRobotService
    {
        
        /// <summary>
        /// Keeps no state; every argument is handed to the ServiceProxyBase constructor.
        /// </summary>
        public INursingRobotService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Takes only productionUnitId and returns the inner service's list result as received.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.NursingRobots.NursingRobot>> LoadNursingRobots(System.Guid productionUnitId)
        {
            this.BeforeCall("LoadNursingRobots");
            try
            {
                return base.InnerInterface.LoadNursingRobots(productionUnitId);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // A fault ends the call here after the hook, with no retry.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // On true, LoadNursingRobots is called once more with the same productionUnitId.
                // On false, the original exception is rethrown.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadNursingRobots(productionUnitId);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The second failure is the last; it is reported and rethrown.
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
                // Runs after success, after a rethrown fault, and after a failed retry alike.
                this.AfterCall("LoadNursingRobots");
            }
        }
        
        /// <summary>
        /// Returns the non-generic BusinessResult from the inner service. productionUnitId and the
        /// nursingRobot object are passed through.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddNursingRobot(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.NursingRobots.NursingRobot nursingRobot)
        {
            this.BeforeCall("AddNursingRobot");
            try
            {
                return base.InnerInterface.AddNursingRobot(productionUnitId, nursingRobot);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // If OnExceptionCall returns true, the add is sent again with the same
                // productionUnitId and nursingRobot instance.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.AddNursingRobot(productionUnitId, nursingRobot);
                    }
                    catch (System.Exception exRetry)
                    {
                        // Reported once; no third attempt is made.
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
                // Same literal as BeforeCall, so each add produces one before hook and one after
                // hook.
                this.AfterCall("AddNursingRobot");
            }
        }
        
        /// <summary>
        /// Same envelope as AddNursingRobot. The nursingRobot reference is the same object on both
        /// attempts.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateNursingRobot(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.NursingRobots.NursingRobot nursingRobot)
        {
            this.BeforeCall("UpdateNursingRobot");
            try
            {
                return base.InnerInterface.UpdateNursingRobot(productionUnitId, nursingRobot);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Only non-fault exceptions reach this choice. Returning true repeats the update
                // once.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.UpdateNursingRobot(productionUnitId, nursingRobot);
                    }
                    catch (System.Exception exRetry)
                    {
                        // A failed repeat is reported and then rethrown with its original stack
                        // trace.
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
                this.AfterCall("UpdateNursingRobot");
            }
        }
        
        /// <summary>
        /// Takes a list of ids and returns a BusinessResult carrying a list of Guid. The ids list
        /// is passed by reference, so a retry sends the same list object.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteNursingRobots(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> ids)
        {
            this.BeforeCall("DeleteNursingRobots");
            try
            {
                return base.InnerInterface.DeleteNursingRobots(productionUnitId, ids);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // true sends the delete request a second time with the same productionUnitId and
                // ids. false rethrows the first exception.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.DeleteNursingRobots(productionUnitId, ids);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The retry's exception, of any type, is reported here and propagates to
                        // the caller.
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
                // Closes the call under the same name given to BeforeCall.
                this.AfterCall("DeleteNursingRobots");
            }
        }
    }
}
