/*
 * Wraps every operation of the farrowing service contract for client use. Each method runs the
 * base-class sequence: BeforeCall with the operation name, the forwarded call on InnerInterface,
 * and AfterCall with that name from a finally block. The proxy never alters or inspects the call;
 * only a failure changes the flow. A FaultException goes to OnFaultException and is rethrown. Any
 * other exception gets exactly one repeat if OnExceptionCall returns true, and a failure of that
 * repeat goes to OnExceptionSecondCall before being rethrown.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    /// <summary>
    /// Implements IBreedingFarrowingService and IServiceBase; all operations are virtual, and the
    /// class keeps no state of its own.
    /// </summary>
    public class IBreedingFarrowingService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingFarrowingService> , IBreedingFarrowingService, Lanlavik.ServiceModel.IServiceBase
    {

        /// <summary>
        /// The four arguments go unchanged to the base constructor; this class adds nothing to
        /// setup.
        /// </summary>
        public IBreedingFarrowingService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        /// <summary>
        ///  RG41 : sows to farrow
        /// </summary>
        // RG49 : Informations complémentaires au calcul des truies à mettre bas 
        // RG55 : Prise en compte du nombre de mises bas maximale par jour
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<SowToFarrow>> LoadSowsToFarrow(System.Guid userId, System.Guid productionUnitId, SowToFarrowParams filter, System.DateTime today)
        {
            // The operation name given here is what the base-class hooks receive, and it is the
            // same string passed to AfterCall below.
            BeforeCall("LoadSowsToFarrow");

            try
            {
                // Forwards the user, the production unit, the SowToFarrowParams filter and the
                // caller-supplied date; the proxy does not read the clock itself, so today is
                // whatever the caller passes.
                return InnerInterface.LoadSowsToFarrow(userId, productionUnitId, filter, today);
            }
            catch (System.ServiceModel.FaultException e)
            {
                // Faults from the service are reported and rethrown without a second attempt.
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                // Only non-fault exceptions get here, and the boolean from OnExceptionCall is the
                // whole retry decision this method makes.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        // Second and last attempt, with identical arguments, including the same
                        // today value.
                        return InnerInterface.LoadSowsToFarrow(userId, productionUnitId, filter, today);
                    }
                    catch (System.Exception ex)
                    {
                        // The failure of the retry is rethrown after it is reported, so the caller
                        // receives this exception and not the first one, which only
                        // OnExceptionCall saw.
                        OnExceptionSecondCall(ex);
                        throw;
                    }
                }
                else
                    throw;
            }
            finally
            {
                // Runs whether the method returned or threw.
                AfterCall("LoadSowsToFarrow");
            }
        }

        /// <summary>
        ///  Chargement des valeurs par défaut du formulaire
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<BreedingFarrowingDefaultValueLoaded> LoadDefaultValues(System.Guid productionUnitId, System.Guid userId)
        {
            // Same wrapper, keyed by production unit and user, returning the form's default values
            // as a BusinessResult.
            BeforeCall("LoadDefaultValues");

            try
            {
                return InnerInterface.LoadDefaultValues(productionUnitId, userId);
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
                        return InnerInterface.LoadDefaultValues(productionUnitId, userId);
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
                AfterCall("LoadDefaultValues");
            }
        }

        /// <summary>
        /// Récupère les animaux ayant pour typeHealthSheet = 'S' et idMother non renseigné et "alphanum" / "label" commençant par le filtre text
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FarrowingSow>> LoadSows(System.Guid productionUnitId, System.String text, System.Int32 nb)
        {
            // The text-search LoadSows; like its Guid-list overload, it passes the plain name
            // "LoadSows" to the hooks.
            BeforeCall("LoadSows");

            try
            {
                // Text and nb are passed through; any limiting by nb or matching on text is left
                // to the service.
                return InnerInterface.LoadSows(productionUnitId, text, nb);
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
                        return InnerInterface.LoadSows(productionUnitId, text, nb);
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
                AfterCall("LoadSows");
            }
        }

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FarrowingSow>> LoadSows(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> sowIds)
        {
            BeforeCall("LoadSows");

            try
            {
                // Forwards the list of sow Guids unchanged; an empty or null list is not checked
                // here.
                return InnerInterface.LoadSows(productionUnitId, sowIds);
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
                        return InnerInterface.LoadSows(productionUnitId, sowIds);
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
                AfterCall("LoadSows");
            }
        }

        /// <summary>
        ///  Récupère les mises bas
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<BreedingFarrowingLoaded> LoadFarrowings(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Filters.FilterPeriod filter)
        {
            BeforeCall("LoadFarrowings");

            try
            {
                // Forwards the FilterPeriod for the production unit, the same parameters that
                // LoadFarrowingWeanings takes in the farrowing-weaning proxy.
                return InnerInterface.LoadFarrowings(productionUnitId, filter);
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
                        return InnerInterface.LoadFarrowings(productionUnitId, filter);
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
                AfterCall("LoadFarrowings");
            }
        }

        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueBreedingFarrowing defaultValue)
        {
            BeforeCall("SaveDefaultValue");

            try
            {
                // Saves a DefaultValueBreedingFarrowing for the production unit and user, the same
                // pair that LoadDefaultValues above is keyed by.
                return InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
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
                        return InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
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
                AfterCall("SaveDefaultValue");
            }
        }

        /// <summary>
        ///  Enregistre les farrowings. Une telle méthode est nécessaire pour les imports Excel
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<BreedingFarrowingSaved> SaveFarrowings(System.Int32 specificationId, System.Guid farmId, System.Guid productionUnitId, System.Collections.Generic.List<BreedingFarrowing> addedFarrowings, System.Collections.Generic.List<BreedingFarrowing> updatedFarrowings, System.Collections.Generic.List<System.Guid> deletedFarrowingIds)
        {
            // Deleted farrowings arrive as a plain list of Guids, while added and updated ones are
            // full BreedingFarrowing objects; all three go to the service in one call.
            BeforeCall("SaveFarrowings");

            try
            {
                return InnerInterface.SaveFarrowings(specificationId, farmId, productionUnitId, addedFarrowings, updatedFarrowings, deletedFarrowingIds);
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
                        // A retry sends the same three lists again in one call.
                        return InnerInterface.SaveFarrowings(specificationId, farmId, productionUnitId, addedFarrowings, updatedFarrowings, deletedFarrowingIds);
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
                // AfterCall with the matching name closes the sequence for SaveFarrowings on every
                // exit.
                AfterCall("SaveFarrowings");
            }
        }
    }

}
