/*
 * Forwards each IBreederService operation to the InnerInterface supplied by ServiceProxyBase,
 * wrapping every call in the same guard sequence. BeforeCall runs first with the operation name,
 * then the call is made. A FaultException goes to OnFaultException and is rethrown. Any other
 * exception goes to OnExceptionCall, and a true answer triggers exactly one retry with the same
 * arguments. If the retry also throws, OnExceptionSecondCall sees that second exception before it
 * is rethrown, and AfterCall with the same name runs in finally on every path out of the try.
 */
namespace Lanlavik.Porc.Core.Breeding
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    
    
    /// <summary>
    /// Implements IBreederService by delegation only and declares no fields, so anything shared
    /// between calls, such as the inner channel, context and hooks, lives in ServiceProxyBase.
    /// Every operation is virtual, so a subclass can override one call and keep the rest.
    /// </summary>
    public class IBreederService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreederService>, IBreederService
    {
        
        /// <summary>
        /// Hands all four values to ServiceProxyBase unchanged; no check happens here, so any
        /// validation of the endpoint name or config file path is left to the base class.
        /// </summary>
        public IBreederService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Forwards farmId, additionalNo and nb untouched: a null additionalNo or a zero or
        /// negative nb reaches the service as given, since no argument is checked before the call.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FatherBreeder>> LoadFathers(System.Guid farmId, string additionalNo, int nb)
        {
            // BeforeCall sits outside the try, so if it throws, none of the handlers run and
            // AfterCall is skipped for this call.
            this.BeforeCall("LoadFathers");
            try
            {
                // First attempt; on success the BusinessResult is returned straight away, and the
                // finally block still runs AfterCall before control reaches the caller.
                return this.InnerInterface.LoadFathers(farmId, additionalNo, nb);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // FaultException is caught ahead of System.Exception because it derives from it,
                // and C# requires the narrower clause first. As a result, a fault from the first
                // attempt is reported to OnFaultException and is never retried.
                this.OnFaultException(e);
                // A bare throw rethrows the same fault object with its original stack trace
                // instead of starting a new trace here.
                throw;
            }
            catch (System.Exception e)
            {
                // OnExceptionCall decides whether to retry: true leads to one more attempt, false
                // rethrows the first exception. For example, if the first call times out,
                // OnExceptionCall returns true and the retry succeeds, the caller gets the second
                // result and never sees the timeout.
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        // The retry uses the same three arguments, so at most two calls are made
                        // per invocation, with no loop or delay between them.
                        return this.InnerInterface.LoadFathers(farmId, additionalNo, nb);
                    }
                    catch (System.Exception e2)
                    {
                        // This catch takes any exception from the retry, a FaultException
                        // included, so a fault on the second attempt reaches OnExceptionSecondCall
                        // rather than OnFaultException.
                        this.OnExceptionSecondCall(e2);
                        // What propagates is the retry's exception e2; the first exception e only
                        // went to OnExceptionCall and is not attached to what the caller receives.
                        throw;
                    }
                }
                else
                {
                    // When OnExceptionCall returns false, the first exception propagates
                    // unchanged, and the finally block still calls AfterCall as it leaves.
                    throw;
                }
            }
            finally
            {
                // Runs on every exit from the try, whether a success on either attempt or a
                // rethrow, so BeforeCall and AfterCall stay paired whenever BeforeCall itself
                // returned normally.
                this.AfterCall("LoadFathers");
            }
        }
        
        /// <summary>
        /// Same shape as LoadFathers but with MotherBreeder results; the arguments and the retry
        /// behave identically.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<MotherBreeder>> LoadMothers(System.Guid farmId, string additionalNo, int nb)
        {
            // The name literal passed here must match the one given to AfterCall below; renaming
            // the operation means changing both strings together.
            this.BeforeCall("LoadMothers");
            try
            {
                return this.InnerInterface.LoadMothers(farmId, additionalNo, nb);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadMothers(farmId, additionalNo, nb);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadMothers");
            }
        }
        
        /// <summary>
        /// Takes no count argument, only farmId and additionalNo, and forwards both as given on the
        /// first attempt and on any retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Inputs.Entries.BreederPresentResult> CheckPresentFarmOrBoarAI(System.Guid farmId, string additionalNo)
        {
            this.BeforeCall("CheckPresentFarmOrBoarAI");
            try
            {
                return this.InnerInterface.CheckPresentFarmOrBoarAI(farmId, additionalNo);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.CheckPresentFarmOrBoarAI(farmId, additionalNo);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("CheckPresentFarmOrBoarAI");
            }
        }
        
        /// <summary>
        /// Returns the non-generic BusinessResult exactly as the inner call produced it. A failure
        /// reported inside that result is not an exception, so it triggers neither OnFaultException
        /// nor a retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SetToCull(System.Collections.Generic.List<System.Guid> breederIds, bool isToCull)
        {
            this.BeforeCall("SetToCull");
            try
            {
                return this.InnerInterface.SetToCull(breederIds, isToCull);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        // The retry passes the same breederIds list object and isToCull flag
                        // again. Nothing here checks whether the first attempt already took
                        // effect, so OnExceptionCall alone decides whether a second send happens.
                        return this.InnerInterface.SetToCull(breederIds, isToCull);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("SetToCull");
            }
        }
        
        /// <summary>
        /// Has no parameters, so the retry is an exact repeat of the first call, and the int count
        /// comes back wrapped in BusinessResult&lt;int&gt; without inspection.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<int> GetVolumeSowsNumber()
        {
            this.BeforeCall("GetVolumeSowsNumber");
            try
            {
                return this.InnerInterface.GetVolumeSowsNumber();
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.GetVolumeSowsNumber();
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("GetVolumeSowsNumber");
            }
        }
        
        /// <summary>
        /// Forwards productionUnitId, breederId and registerNo in that order, and returns the
        /// RegisterNoUse result unchanged from whichever attempt succeeded.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<RegisterNoUse> ExistRegisterNo(System.Guid productionUnitId, System.Guid breederId, string registerNo)
        {
            this.BeforeCall("ExistRegisterNo");
            try
            {
                return this.InnerInterface.ExistRegisterNo(productionUnitId, breederId, registerNo);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.ExistRegisterNo(productionUnitId, breederId, registerNo);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("ExistRegisterNo");
            }
        }
        
        /// <summary>
        /// The Sex value is forwarded as is, including any value outside the enum's declared
        /// members, since nothing here checks it.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Breeder>> LoadBreeders(System.Guid farmId, Sex sex)
        {
            this.BeforeCall("LoadBreeders");
            try
            {
                return this.InnerInterface.LoadBreeders(farmId, sex);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadBreeders(farmId, sex);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadBreeders");
            }
        }
        
        /// <summary>
        /// Looks up by productionUnitId and registerNo; an empty or null registerNo is not rejected
        /// here and goes to the service on each attempt.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Breeder> LoadBreederRegisterNo(System.Guid productionUnitId, string registerNo)
        {
            this.BeforeCall("LoadBreederRegisterNo");
            try
            {
                return this.InnerInterface.LoadBreederRegisterNo(productionUnitId, registerNo);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadBreederRegisterNo(productionUnitId, registerNo);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadBreederRegisterNo");
            }
        }
        
        public virtual Lanlavik.Data.BusinessResult<Breeder> LoadBreeder(System.Guid farmId, string additionalNo)
        {
            this.BeforeCall("LoadBreeder");
            try
            {
                return this.InnerInterface.LoadBreeder(farmId, additionalNo);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadBreeder(farmId, additionalNo);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadBreeder");
            }
        }
        
        /// <summary>
        /// productionUnitId and breederId are both Guid, so swapped arguments would still compile;
        /// the order passed to the inner call below must stay the same as the parameter order.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<ProductionUnitBreeder> LoadProductionUnitBreeder(System.Guid productionUnitId, System.Guid breederId)
        {
            this.BeforeCall("LoadProductionUnitBreeder");
            try
            {
                return this.InnerInterface.LoadProductionUnitBreeder(productionUnitId, breederId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.LoadProductionUnitBreeder(productionUnitId, breederId);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("LoadProductionUnitBreeder");
            }
        }
        
        /// <summary>
        /// Returns the service's list of Guids unchanged; farmId, breederIds and genealogyDelete
        /// hold the same values on the first call and on any retry.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteBreeders(System.Guid farmId, System.Collections.Generic.List<System.Guid> breederIds, bool genealogyDelete)
        {
            this.BeforeCall("DeleteBreeders");
            try
            {
                return this.InnerInterface.DeleteBreeders(farmId, breederIds, genealogyDelete);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        // This retry resends the delete request with the same list object whenever
                        // OnExceptionCall returns true, regardless of how far the first attempt
                        // got.
                        return this.InnerInterface.DeleteBreeders(farmId, breederIds, genealogyDelete);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("DeleteBreeders");
            }
        }
        
        /// <summary>
        /// Takes an int domainId and a list of farm Guids but returns only the non-generic
        /// BusinessResult, so the outcome of the bulk removal must be read from that result.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult DeleteBreedersFarms(int domainId, System.Collections.Generic.List<System.Guid> farmIds)
        {
            this.BeforeCall("DeleteBreedersFarms");
            try
            {
                return this.InnerInterface.DeleteBreedersFarms(domainId, farmIds);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.DeleteBreedersFarms(domainId, farmIds);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("DeleteBreedersFarms");
            }
        }
        
        /// <summary>
        /// Forwards breederIds and returns a list of Guids; the proxy does not compare the returned
        /// list with the input.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> AreParent(System.Collections.Generic.List<System.Guid> breederIds)
        {
            this.BeforeCall("AreParent");
            try
            {
                return this.InnerInterface.AreParent(breederIds);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.AreParent(breederIds);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("AreParent");
            }
        }
        
        /// <summary>
        /// Takes a single Guid parameter; the caller receives the plain BusinessResult from
        /// whichever attempt succeeds.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SetFreeSowsLocalization(System.Guid localizationId)
        {
            this.BeforeCall("SetFreeSowsLocalization");
            try
            {
                return this.InnerInterface.SetFreeSowsLocalization(localizationId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                this.OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (this.OnExceptionCall(e))
                {
                    try
                    {
                        return this.InnerInterface.SetFreeSowsLocalization(localizationId);
                    }
                    catch (System.Exception e2)
                    {
                        this.OnExceptionSecondCall(e2);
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
                this.AfterCall("SetFreeSowsLocalization");
            }
        }
    }
}
