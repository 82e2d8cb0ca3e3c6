/*
 * Forwards each operation of the career-init service contract to the service, wrapping every call
 * in the same bracketing and error handling. Each method passes its own name to BeforeCall, hands
 * its arguments unchanged to InnerInterface from the ServiceProxyBase base class, and passes the
 * same name to AfterCall when the call ends. A FaultException goes to OnFaultException and is
 * rethrown with no repeat. For any other exception, OnExceptionCall decides whether the call is
 * sent once more, and a failure of that repeat goes to OnExceptionSecondCall before being
 * rethrown.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit
{
    /// <summary>
    /// Implements ICareerInitService and IServiceBase, so it can be used wherever the interface is
    /// expected; every member is virtual, so a subclass can replace one operation and keep the
    /// rest.
    /// </summary>
    public class ICareerInitService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ICareerInitService> , ICareerInitService, Lanlavik.ServiceModel.IServiceBase
    {

        /// <summary>
        /// Passes the endpoint configuration name, the WCF configuration file, the client context
        /// and the service provider straight to the base class; this class declares no fields, so
        /// whatever these values configure lives there.
        /// </summary>
        public ICareerInitService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        ///  Charger la saisie de type SM_Carrieres_SL_Animal
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<AnimalCareerInitLoaded> LoadAnimalCareerInits(System.Int32 specificationId, Lanlavik.Porc.Core.Common.POContext poContext, System.Guid userId)
        {
            // BeforeCall sits outside the try block: if it throws, the finally below is never
            // entered and AfterCall is not called for this operation.
            BeforeCall("LoadAnimalCareerInits");

            try
            {
                // First attempt; on success the BusinessResult is returned as is, and the finally
                // block still runs AfterCall before control leaves.
                return InnerInterface.LoadAnimalCareerInits(specificationId, poContext, userId);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // FaultException is caught ahead of the general handler, so faults returned by the
                // service are never retried; the bare throw rethrows the original exception with
                // its stack trace.
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                // For every other exception, a true answer from OnExceptionCall sends the same
                // call once more with the same arguments; false rethrows the first exception
                // unchanged.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        // The single retry: there is no loop, so at most two calls reach
                        // InnerInterface per invocation.
                        return InnerInterface.LoadAnimalCareerInits(specificationId, poContext, userId);
                    }
                    catch (System.Exception ex)
                    {
                        // Any failure of the retry, a FaultException included, is reported here
                        // rather than to OnFaultException, and is then rethrown.
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // Runs on success, after a rethrow and after the retry path, so every call that
                // got past BeforeCall is matched by one AfterCall with the same name.
                AfterCall("LoadAnimalCareerInits");
            }
        }

        /// <summary>
        ///  Mettre à jour l'entrée dans la table SM_Carrieres_SL_Animal
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateAnimalCareerInit(System.Int32 specificationId, Lanlavik.Porc.Core.Common.POContext poContext, AnimalCareerInit animalCareerInit)
        {
            // Same wrapper as LoadAnimalCareerInits, applied to one AnimalCareerInit for the given
            // specification and context.
            BeforeCall("UpdateAnimalCareerInit");

            try
            {
                return InnerInterface.UpdateAnimalCareerInit(specificationId, poContext, animalCareerInit);
            }
            catch (System.ServiceModel.FaultException e)
            {
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        // A retry resubmits the same AnimalCareerInit object; the proxy does not
                        // check what the first attempt did before sending it again.
                        return InnerInterface.UpdateAnimalCareerInit(specificationId, poContext, animalCareerInit);
                    }
                    catch (System.Exception ex)
                    {
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("UpdateAnimalCareerInit");
            }
        }

        /// <summary>
        ///  Ajouter l'entrée dans la table SM_Carrieres_SL_Animal
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddAnimalCareerInit(System.Int32 specificationId, Lanlavik.Porc.Core.Common.POContext poContext, AnimalCareerInit animalCareerInit)
        {
            BeforeCall("AddAnimalCareerInit");

            try
            {
                return InnerInterface.AddAnimalCareerInit(specificationId, poContext, animalCareerInit);
            }
            catch (System.ServiceModel.FaultException e)
            {
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.AddAnimalCareerInit(specificationId, poContext, animalCareerInit);
                    }
                    catch (System.Exception ex)
                    {
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("AddAnimalCareerInit");
            }
        }

        /// <summary>
        ///  Supprimer les entrées dans la table SM_Carrieres_SL_Animal
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteAnimalCareerInits(System.Collections.Generic.List<System.Guid> ids)
        {
            // Takes only a list of Guids, with no specification or context, and returns a
            // BusinessResult carrying a list of Guids from the service.
            BeforeCall("DeleteAnimalCareerInits");

            try
            {
                return InnerInterface.DeleteAnimalCareerInits(ids);
            }
            catch (System.ServiceModel.FaultException e)
            {
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.DeleteAnimalCareerInits(ids);
                    }
                    catch (System.Exception ex)
                    {
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("DeleteAnimalCareerInits");
            }
        }

        /// <summary>
        ///  RG Intégration
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> IntegrateAnimalCareerInits(System.Int32 specificationId, Lanlavik.Porc.Core.Common.POContext poContext, System.Collections.Generic.List<System.Guid> animalCareerInitIds)
        {
            // Forwards the specification, the context and the Guids of the entries to integrate,
            // and returns the service's list of Guids.
            BeforeCall("IntegrateAnimalCareerInits");

            try
            {
                return InnerInterface.IntegrateAnimalCareerInits(specificationId, poContext, animalCareerInitIds);
            }
            catch (System.ServiceModel.FaultException e)
            {
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.IntegrateAnimalCareerInits(specificationId, poContext, animalCareerInitIds);
                    }
                    catch (System.Exception ex)
                    {
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                AfterCall("IntegrateAnimalCareerInits");
            }
        }

        /// <summary>
        /// Unlike the other methods here, this one is keyed by production unit and user rather than
        /// by specification, and it saves a DefaultValueAnimalCareerInit.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult SaveDefaultValues(System.Guid productionUnitId, System.Guid userId, DefaultValueAnimalCareerInit defaultValue)
        {
            BeforeCall("SaveDefaultValues");

            try
            {
                return InnerInterface.SaveDefaultValues(productionUnitId, userId, defaultValue);
            }
            catch (System.ServiceModel.FaultException e)
            {
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                if (OnExceptionCall(e))
                {
                    try
                    {
                        return InnerInterface.SaveDefaultValues(productionUnitId, userId, defaultValue);
                    }
                    catch (System.Exception ex)
                    {
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // The name given to AfterCall matches the one given to BeforeCall, which keeps the
                // two hooks paired for each operation.
                AfterCall("SaveDefaultValues");
            }
        }
    }

}
