/*
 * Exposes the IArtificialWeaningService operations on artificial weanings and their default values
 * through a proxy that forwards each call unchanged to the base class's InnerInterface. Each
 * method calls BeforeCall with its own name before the try and AfterCall with the same name in the
 * finally block, so the pair runs once per proxy call however the call ends. A FaultException is
 * reported to OnFaultException and rethrown without a retry. For any other exception,
 * OnExceptionCall chooses between one retry with the same arguments and an immediate rethrow; a
 * failed retry goes to OnExceptionSecondCall, and its exception is the one thrown.
 */
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// All seven methods share only the base class state built from the constructor's four
    /// arguments.
    /// </summary>
    public class IArtificialWeaningService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IArtificialWeaningService>, IArtificialWeaningService, Lanlavik.ServiceModel.IServiceBase
    {
        /// <summary>
        /// Forwards its arguments to ServiceProxyBase unchanged; no other setup happens here.
        /// </summary>
        public IArtificialWeaningService_Proxy(
                     string endpointConfigurationName,
                     string wcfFileConfig,
                     Lanlavik.ServiceModel.ClientContextBase context,
                     Lanlavik.ServiceModel.ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        { }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ArtificialWeaning>> LoadArtificialWeanings(
                     System.Guid productionUnitId,
                     FilterPeriodArtificialWeaning filter)
        {
            this.BeforeCall("LoadArtificialWeanings");
            try
            {
                // The filter object goes through untouched; the proxy applies no period logic of
                // its own.
                return this.InnerInterface.LoadArtificialWeanings(productionUnitId, filter);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex)
            {
                // For example, a non-fault exception with OnExceptionCall returning true means
                // InnerInterface.LoadArtificialWeanings runs twice with the same productionUnitId
                // and filter, and the caller sees only the second outcome.
                if (this.OnExceptionCall(ex))
                {
                    try
                    {
                        return this.InnerInterface.LoadArtificialWeanings(productionUnitId, filter);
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
                this.AfterCall("LoadArtificialWeanings");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> LoadArtificialWeaningBatches(
                     System.Guid productionUnitId)
        {
            this.BeforeCall("LoadArtificialWeaningBatches");
            try
            {
                // The list of Guids in the result comes back exactly as InnerInterface returns it.
                return this.InnerInterface.LoadArtificialWeaningBatches(productionUnitId);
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
                        return this.InnerInterface.LoadArtificialWeaningBatches(productionUnitId);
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
                this.AfterCall("LoadArtificialWeaningBatches");
            }
        }

        public virtual Lanlavik.Data.BusinessResult AddArtificialWeaning(
                     int specificationId,
                     System.Guid farmId,
                     System.Guid productionUnitId,
                     ArtificialWeaning artificialWeaning)
        {
            // BeforeCall runs outside the try, so an exception from it skips both the forwarded
            // call and AfterCall.
            this.BeforeCall("AddArtificialWeaning");
            try
            {
                // The specification, farm and production unit ids are handed on together with the
                // ArtificialWeaning object, in the same order they arrive.
                return this.InnerInterface.AddArtificialWeaning(specificationId, farmId, productionUnitId, artificialWeaning);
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
                        // On a retry the same ArtificialWeaning instance is sent a second time,
                        // and the proxy keeps no record of the first attempt.
                        return this.InnerInterface.AddArtificialWeaning(specificationId, farmId, productionUnitId, artificialWeaning);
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
                this.AfterCall("AddArtificialWeaning");
            }
        }

        public virtual Lanlavik.Data.BusinessResult UpdateArtificialWeaning(
                     int specificationId,
                     System.Guid farmId,
                     System.Guid productionUnitId,
                     ArtificialWeaning artificialWeaning)
        {
            // Update mirrors Add in its parameters and its retry rule; only the InnerInterface
            // method and the hook label differ.
            this.BeforeCall("UpdateArtificialWeaning");
            try
            {
                return this.InnerInterface.UpdateArtificialWeaning(specificationId, farmId, productionUnitId, artificialWeaning);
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
                        return this.InnerInterface.UpdateArtificialWeaning(specificationId, farmId, productionUnitId, artificialWeaning);
                    }
                    catch (System.Exception exc)
                    {
                        // A retry failure, whether a fault or not, is reported here and rethrown;
                        // OnFaultException is not called for it.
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
                this.AfterCall("UpdateArtificialWeaning");
            }
        }

        public virtual Lanlavik.Data.BusinessResult DeleteArtificialWeanings(
                     System.Collections.Generic.List<System.Guid> artificialWeaningIds)
        {
            this.BeforeCall("DeleteArtificialWeanings");
            try
            {
                // The id list is forwarded without a null or empty check, and the BusinessResult
                // from InnerInterface is returned as is.
                return this.InnerInterface.DeleteArtificialWeanings(artificialWeaningIds);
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
                        // The retry sends the same list instance again.
                        return this.InnerInterface.DeleteArtificialWeanings(artificialWeaningIds);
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
                // Runs whether the delete returned, was retried or threw.
                this.AfterCall("DeleteArtificialWeanings");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<DefaultValueArtificialWeaning> LoadDefaultValues(
                     System.Guid farmId,
                     System.Guid productionUnitId,
                     System.Guid userId)
        {
            this.BeforeCall("LoadDefaultValues");
            try
            {
                // The three ids go through in the same order they arrive.
                return this.InnerInterface.LoadDefaultValues(farmId, productionUnitId, userId);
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
                        return this.InnerInterface.LoadDefaultValues(farmId, productionUnitId, userId);
                    }
                    catch (System.Exception exc)
                    {
                        this.OnExceptionSecondCall(exc);
                        throw;
                    }
                }
                else
                {
                    // OnExceptionCall returned false, so the first exception propagates with its
                    // original stack trace.
                    throw;
                }
            }
            finally
            {
                this.AfterCall("LoadDefaultValues");
            }
        }

        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(
                     System.Guid productionUnitId,
                     System.Guid userId,
                     DefaultValueArtificialWeaning defaultValue)
        {
            this.BeforeCall("SaveDefaultValue");
            try
            {
                // The defaultValue object is passed to InnerInterface without checks, together
                // with the production unit and user ids.
                return this.InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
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
                        // A successful retry's result is returned from inside the catch block, and
                        // the finally block then runs AfterCall.
                        return this.InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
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
                // Uses the same label as BeforeCall above, so both literals must change together
                // if the method is renamed.
                this.AfterCall("SaveDefaultValue");
            }
        }
    }
}
