/*
 * Client proxy for the farrowing-weaning service contract, in which each public method wraps one
 * service operation in the same call sequence. It passes the operation name to BeforeCall,
 * forwards its arguments untouched to InnerInterface, and passes the same name to AfterCall in a
 * finally block. Service faults go through OnFaultException and are rethrown at once. Other
 * exceptions go to OnExceptionCall, whose answer decides whether one more attempt is made, and a
 * second failure is sent to OnExceptionSecondCall and rethrown.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Implements IBreedingFarrowingWeaningService and IServiceBase, so it can stand in wherever
    /// that interface is used; the members are virtual, so each operation can be overridden on its
    /// own.
    /// </summary>
    public class IBreedingFarrowingWeaningService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingFarrowingWeaningService> , IBreedingFarrowingWeaningService, Lanlavik.ServiceModel.IServiceBase
    {

        /// <summary>
        /// Hands all four configuration arguments to the base constructor without checking them.
        /// </summary>
        public IBreedingFarrowingWeaningService_Proxy(System.String endpointConfigurationName, System.String wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public virtual Lanlavik.Data.BusinessResult<BreedingFarrowingWeaningLoaded> LoadFarrowingWeanings(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Filters.FilterPeriod filter)
        {
            // Called before the try, so an exception thrown by BeforeCall skips both the retry
            // handling and AfterCall.
            BeforeCall("LoadFarrowingWeanings");

            try
            {
                // Forwards the production unit and the FilterPeriod; the loaded result is returned
                // as received.
                return InnerInterface.LoadFarrowingWeanings(productionUnitId, filter);
            }
            catch (System.ServiceModel.FaultException e)
            {
                OnFaultException(e);
                throw;
            }
            catch (System.Exception e)
            {
                // OnExceptionCall is only reached for non-fault exceptions, because the
                // FaultException handler above catches faults first.
                if (OnExceptionCall(e))
                {
                    try
                    {
                        // Repeats the call once with the same arguments; no further attempt
                        // follows, whatever the outcome.
                        return InnerInterface.LoadFarrowingWeanings(productionUnitId, filter);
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
                // Reached on every exit path after BeforeCall, including both rethrows.
                AfterCall("LoadFarrowingWeanings");
            }
        }

        /// <summary>
        ///  Enregistre les farrowingWeanings. Une telle méthode est nécessaire pour les imports Excel
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<BreedingFarrowingWeaningSaved> SaveFarrowingWeanings(System.Int32 specificationId, System.Guid farmId, System.Guid productionUnitId, System.Collections.Generic.List<BreedingFarrowingWeaning> addedFarrowingWeanings, System.Collections.Generic.List<BreedingFarrowingWeaning> updatedFarrowingWeanings, System.Collections.Generic.Dictionary<System.Guid, System.Guid> deletedFarrowingWeaningIds)
        {
            // The three collections are forwarded in one call: added and updated entries as lists,
            // and deleted ones as a Dictionary of Guid to Guid, unlike the plain Guid list that
            // SaveFarrowings takes for deletions.
            BeforeCall("SaveFarrowingWeanings");

            try
            {
                return InnerInterface.SaveFarrowingWeanings(specificationId, farmId, productionUnitId, addedFarrowingWeanings, updatedFarrowingWeanings, deletedFarrowingWeaningIds);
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
                        // A retry resubmits all three collections together; the proxy does not
                        // split or filter them between attempts.
                        return InnerInterface.SaveFarrowingWeanings(specificationId, farmId, productionUnitId, addedFarrowingWeanings, updatedFarrowingWeanings, deletedFarrowingWeaningIds);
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
                AfterCall("SaveFarrowingWeanings");
            }
        }

        /// <summary>
        /// contrôle typeHealthSheet  :  Récupère les animaux ayant pour typeHealthSheet = 'S' et "alphanum" / "label" commençant par le filtre text
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FarrowingWeaningSow>> LoadSows(System.Guid productionUnitId, System.String text, System.Int32 nb)
        {
            // Both LoadSows overloads pass the same string, "LoadSows", to BeforeCall and
            // AfterCall, so the name the hooks receive does not say which overload ran.
            BeforeCall("LoadSows");

            try
            {
                // Forwards the search text and nb as given; neither is checked here for null,
                // empty or range.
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

        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<FarrowingWeaningSow>> LoadSows(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> sowIds)
        {
            BeforeCall("LoadSows");

            try
            {
                // The id-based overload forwards the Guid list unchanged, whether it is empty or
                // not.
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

        public virtual Lanlavik.Data.BusinessResult<BreedingFarrowingWeaningDefaultValueLoaded> LoadDefaultValues(System.Guid productionUnitId, System.Guid userId)
        {
            // Loads defaults for a production unit and user pair; SaveDefaultValue below takes the
            // same pair.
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

        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueBreedingFarrowingWeaning defaultValue)
        {
            BeforeCall("SaveDefaultValue");

            try
            {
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
                        // On retry, the same DefaultValueBreedingFarrowingWeaning instance is sent
                        // again.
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
                // Closes the pairing that BeforeCall opened for SaveDefaultValue.
                AfterCall("SaveDefaultValue");
            }
        }
    }

}
