/*
 * Relays every ultrasonography-service operation to the InnerInterface held by ServiceProxyBase,
 * without changing arguments or results. Each method reports its operation name to BeforeCall and
 * then makes the inner call. A FaultException is passed to OnFaultException and rethrown without a
 * retry. Any other exception lets OnExceptionCall choose a single retry; a failure of that retry
 * goes to OnExceptionSecondCall, and if no retry is chosen, the first exception is rethrown.
 * AfterCall, placed in finally, closes every call that got past BeforeCall. The methods share only
 * the base class and its inner interface, and they need no particular calling order.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    /// <summary>
    /// Représente la classe proxy du service des échographies
    /// </summary>
    public class IBreedingUltrasonographyService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingUltrasonographyService>, IBreedingUltrasonographyService
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="IBreedingUltrasonographyService_Proxy"/> 
        /// </summary>
        public IBreedingUltrasonographyService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  
            : base (endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #region IBreedingUltrasonographyService Members

        /// <summary>
        /// Retourne les échographies réalisées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="filter">Filtre de recherche</param>
        /// <returns>Les échographies réalisées</returns>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.BreedingUltrasonographyLoaded> LoadBreedingUltrasonographiesLoaded(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Filters.FilterPeriod filter)
        {
            // The hook name includes the "Loaded" suffix exactly as the method name does.
            this.BeforeCall("LoadBreedingUltrasonographiesLoaded");
            try
            {
                // The filter period and productionUnitId reach the inner interface unchanged.
                return  base.InnerInterface.LoadBreedingUltrasonographiesLoaded(productionUnitId, filter);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                // Service faults stop here and are rethrown after reporting. This catch comes
                // before the general one because FaultException is itself an Exception.
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                // Only non-fault exceptions reach this test. A false answer leads to the rethrow
                // of the original exception below the if block.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // A successful retry returns from inside the catch block, and finally
                        // still runs AfterCall once.
                        return  base.InnerInterface.LoadBreedingUltrasonographiesLoaded(productionUnitId, filter);
                    }
                    catch (System.Exception ex2)
                    {
                        // An exception from the retry, even a FaultException, is reported here and
                        // does not go to OnFaultException.
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                // This call runs on success, after a successful retry and before every rethrow.
                this.AfterCall("LoadBreedingUltrasonographiesLoaded");
            }
        }

        /// <summary>
        /// Retourne les truies pour l'échographie
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="text">Texte de la saisie utilisateur</param>
        /// <param name="nb">Nb d'élt à récupérer</param>
        /// <returns>Les truies</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.UltrasonographySow>> LoadSows(System.Guid productionUnitId, string text, int nb)
        {
            // Both LoadSows overloads pass the identical string "LoadSows", so the hooks see the
            // text search and the identifier lookup as one operation.
            this.BeforeCall("LoadSows");
            try
            {
                // The proxy does not validate text or nb, so empty, null, zero or negative values
                // are forwarded as given.
                return  base.InnerInterface.LoadSows(productionUnitId, text, nb);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry sends the same text and nb a second time.
                        return  base.InnerInterface.LoadSows(productionUnitId, text, nb);
                    }
                    catch (System.Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                this.AfterCall("LoadSows");
            }
        }

        /// <summary>
        /// Retourne les truies pour l'échographie
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="breederIds">Identifiants des truies</param>
        /// <returns>Les truies</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.UltrasonographySow>> LoadSows(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> breederIds)
        {
            // This overload reports the same operation name as the text-search LoadSows overload
            // above it.
            this.BeforeCall("LoadSows");
            try
            {
                // The breederIds list is forwarded as the same instance, and the proxy does not
                // check it for null or emptiness.
                return  base.InnerInterface.LoadSows(productionUnitId, breederIds);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry reuses that list instance.
                        return  base.InnerInterface.LoadSows(productionUnitId, breederIds);
                    }
                    catch (System.Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                this.AfterCall("LoadSows");
            }
        }

        /// <summary>
        /// Enregistre les échographies
        /// </summary>
        /// <param name="specificationId">Identifiant de la specification</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="addedEntities">Les échographies ajoutées</param>
        /// <param name="updatedEntities">Les échographies modifiées</param>
        /// <param name="deletedEntities">Les échographies supprimées</param>
        /// <returns>Le résultat de l'enregistrement des échographies</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingUltrasonographySaved> Save(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Collections.Generic.List<BreedingUltrasonography> addedEntities, System.Collections.Generic.List<BreedingUltrasonography> updatedEntities, System.Collections.Generic.List<BreedingUltrasonography> deletedEntities)
        {
            // The hook name is just "Save", matching the method name.
            this.BeforeCall("Save");
            try
            {
                // The six arguments are forwarded in their declared order, with farmId placed
                // between specificationId and productionUnitId. The three lists are not checked
                // for overlap or emptiness.
                return  base.InnerInterface.Save(specificationId, farmId, productionUnitId, addedEntities, updatedEntities, deletedEntities);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // If OnExceptionCall allows it, the retry calls the inner Save a second
                        // time with the same three lists.
                        return  base.InnerInterface.Save(specificationId, farmId, productionUnitId, addedEntities, updatedEntities, deletedEntities);
                    }
                    catch (System.Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                this.AfterCall("Save");
            }
        }

        /// <summary>
        /// Enregistre les valeurs par défaut du filtre de l'opération en série
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut de l'opération en série</param>
        /// <returns>Le résultat d'exécution des traitements</returns>
        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueBreedingUltrasonography defaultValue)
        {
            // The saved type is DefaultValueBreedingUltrasonography, while LoadDefaultValues
            // returns BreedingUltrasonographyDefaultValueLoaded. The proxy converts neither one.
            this.BeforeCall("SaveDefaultValue");
            try
            {
                // The proxy passes back the non-generic result as received.
                return  base.InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return  base.InnerInterface.SaveDefaultValue(productionUnitId, userId, defaultValue);
                    }
                    catch (System.Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                this.AfterCall("SaveDefaultValue");
            }
        }

        /// <summary>
        /// Retourne les valeurs par défaut du filtre de l'opération en série
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Les valeurs par défaut</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingUltrasonographyDefaultValueLoaded> LoadDefaultValues(System.Guid productionUnitId, System.Guid userId)
        {
            // This method takes the same productionUnitId and userId pair that SaveDefaultValue
            // uses. Nothing in the proxy requires that a save come first.
            this.BeforeCall("LoadDefaultValues");
            try
            {
                // The loaded default values come back without any change.
                return  base.InnerInterface.LoadDefaultValues(productionUnitId, userId);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        return  base.InnerInterface.LoadDefaultValues(productionUnitId, userId);
                    }
                    catch (System.Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                this.AfterCall("LoadDefaultValues");
            }
        }

        /// <summary>
        /// Renvoie les truies nécessitant une échographie
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="filter">Paramètres de filtre</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Les truies nécessitant une échographie</returns>
        public virtual Lanlavik.Data.BusinessResult<UltrasonographySowFilter> LoadSowsWhichNeedUltrasonography(System.Guid userId, System.Guid productionUnitId, UltrasonographySowParams filter, System.DateTime today)
        {
            // The parameter order is userId first and then productionUnitId, the reverse of the
            // default-value methods. Both are Guid, so swapped arguments at a call site would
            // still compile.
            this.BeforeCall("LoadSowsWhichNeedUltrasonography");
            try
            {
                // The caller supplies today, so the first attempt and any retry use the same date.
                return  base.InnerInterface.LoadSowsWhichNeedUltrasonography(userId, productionUnitId, filter, today);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry repeats the call with the same filter object and date.
                        return  base.InnerInterface.LoadSowsWhichNeedUltrasonography(userId, productionUnitId, filter, today);
                    }
                    catch (System.Exception ex2)
                    {
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                throw;
            }
            finally
            {
                // AfterCall receives the same name that BeforeCall did, which closes the pair for
                // this operation.
                this.AfterCall("LoadSowsWhichNeedUltrasonography");
            }
        }

        #endregion
    }
}
