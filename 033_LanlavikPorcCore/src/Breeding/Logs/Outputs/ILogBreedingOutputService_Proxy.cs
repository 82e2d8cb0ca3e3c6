/*
 * Client-side proxy for ILogBreedingOutputService with two load methods and one void save method.
 * Each one calls BeforeCall, forwards to base.InnerInterface, and ends with AfterCall in a finally
 * block. A FaultException goes to OnFaultException and is rethrown without a retry. Other
 * exceptions are retried once when OnExceptionCall returns true, and a failing retry is reported
 * to OnExceptionSecondCall. SaveDefaultValue cannot return from inside its try, so it nests the
 * handlers in an inner try inside the try/finally; the behaviour is the same as the load methods.
 */
using System;
using Lanlavik.ServiceModel.Runtime.Proxies;
using Lanlavik.ServiceModel.Runtime;
using Lanlavik.ServiceModel;


namespace  Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    using Lanlavik.Data;
    
    
    public class ILogBreedingOutputService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Breeding.Logs.Outputs.ILogBreedingOutputService>, Lanlavik.Porc.Core.Breeding.Logs.Outputs.ILogBreedingOutputService
    {
        
        /// <summary>
        /// Stores nothing locally. The base class receives all four constructor arguments as given.
        /// </summary>
        public ILogBreedingOutputService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Unlike the other load methods here, this one also passes a userId. All three arguments
        /// go to InnerInterface unchanged on both attempts.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Logs.Outputs.LogBreedingOutputLoaded> LoadLogBreedingOutputLoaded(System.Guid productionUnitId, System.Guid userId, System.DateTime today)
        {
            this.BeforeCall("LoadLogBreedingOutputLoaded");
            try
            {
                // The result is returned directly, and AfterCall still runs on the way out.
                return base.InnerInterface.LoadLogBreedingOutputLoaded(productionUnitId, userId, today);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                // Handled before the general catch, because FaultException is a subtype of
                // Exception. Faults skip the retry path entirely.
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // true means one repeat of the same call with the same productionUnitId, userId
                // and today. false rethrows the first failure.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingOutputLoaded(productionUnitId, userId, today);
                    }
                    catch (System.Exception exRetry)
                    {
                        // The second attempt is final. Its exception is reported here and rethrown
                        // with a bare throw, which keeps the stack trace.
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
                this.AfterCall("LoadLogBreedingOutputLoaded");
            }
        }
        
        /// <summary>
        /// Same one-retry wrapper. The filter object is shared by both attempts because it is
        /// passed by reference.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Logs.Outputs.LogBreedingOutput>> LoadLogBreedingOutputs(Lanlavik.Porc.Core.Breeding.Logs.Outputs.FilterLogBreedingOutput filter)
        {
            this.BeforeCall("LoadLogBreedingOutputs");
            try
            {
                return base.InnerInterface.LoadLogBreedingOutputs(filter);
            }
            catch (System.ServiceModel.FaultException faultException)
            {
                this.OnFaultException(faultException);
                throw;
            }
            catch (System.Exception ex)
            {
                // Only non-fault exceptions reach this decision.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return base.InnerInterface.LoadLogBreedingOutputs(filter);
                    }
                    catch (System.Exception exRetry)
                    {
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
                // Uses the same literal as BeforeCall so the before and after hooks see matching
                // names.
                this.AfterCall("LoadLogBreedingOutputs");
            }
        }
        
        /// <summary>
        /// Returns nothing, so success is simply the absence of an exception. The inner call and
        /// its retry run for their effect alone.
        /// </summary>
        public virtual void SaveDefaultValue(System.Guid userId, Lanlavik.Porc.Core.Breeding.Logs.Outputs.LogBreedingOuputChartType chartType)
        {
            this.BeforeCall("SaveDefaultValue");
            try
            {
                // This inner try holds the catch handlers, and the outer try exists only for the
                // finally. Together they give the same order of hooks as the load methods.
                try
                {
                    base.InnerInterface.SaveDefaultValue(userId, chartType);
                }
                catch (System.ServiceModel.FaultException faultException)
                {
                    // The fault is reported and rethrown, and the outer finally then runs
                    // AfterCall.
                    this.OnFaultException(faultException);
                    throw;
                }
                catch (System.Exception ex)
                {
                    // If this returns true, SaveDefaultValue is sent a second time with the same
                    // userId and chartType.
                    if (this.OnExceptionCall(ex))
                    {
                        try
                        {
                            base.InnerInterface.SaveDefaultValue(userId, chartType);
                        }
                        catch (System.Exception exRetry)
                        {
                            // A failure of the repeated save is reported once and then leaves the
                            // method.
                            this.OnExceptionSecondCall(exRetry);
                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            finally
            {
                // Runs whether the save succeeded on the first attempt, on the retry, or not at
                // all.
                this.AfterCall("SaveDefaultValue");
            }
        }
    }
}
