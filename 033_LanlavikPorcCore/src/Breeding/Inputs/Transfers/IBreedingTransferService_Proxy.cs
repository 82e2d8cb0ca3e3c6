/*
 * Forwards each transfer-service operation to the InnerInterface provided by ServiceProxyBase, and
 * wraps every call in the same sequence of hooks. Each method first calls BeforeCall with its
 * operation name and then calls the inner interface with its arguments unchanged. A FaultException
 * goes to OnFaultException and is rethrown with no retry. Any other exception goes to
 * OnExceptionCall, and a true result allows exactly one second attempt; if that attempt fails, the
 * failure goes to OnExceptionSecondCall and is rethrown. AfterCall, with the same name, runs in a
 * finally block, so it follows every return or throw once BeforeCall has completed.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
    /// <summary>
    /// Représente la classe proxy du service des transferts
    /// </summary>
    public class IBreedingTransferService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IBreedingTransferService>, IBreedingTransferService
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="IBreedingTransferService_Proxy"/> 
        /// </summary>
        public IBreedingTransferService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider)  
            : base (endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        #region IBreedingTransferService Members

        /// <summary>
        /// Retourne les transferts réalisés
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="filter">Filtre de recherche</param>
        /// <returns>Les transferts réalisés</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingTransferLoaded> LoadBreedingTransfers(System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.Filters.FilterPeriod filter)
        {
            // BeforeCall sits outside the try block, so if it throws, neither the inner call nor
            // AfterCall runs. The name string is the only thing the hooks receive to tell which
            // operation is in progress.
            this.BeforeCall("LoadBreedingTransfers");
            try
            {
                // The proxy returns the BusinessResult as it receives it, without inspecting it,
                // and passes productionUnitId and filter through untouched.
                return  base.InnerInterface.LoadBreedingTransfers(productionUnitId, filter);
            }
            catch (System.ServiceModel.FaultException fex)
            {
                // This catch must stay ahead of the general Exception catch. FaultException
                // derives from Exception, so if it came later, service faults would fall into the
                // retry path. Faults are only reported here and are never retried.
                OnFaultException(fex);
                throw;
            }
            catch (System.Exception ex)
            {
                // OnExceptionCall decides whether one retry is made. A false result falls through
                // to rethrow the first exception.
                if (OnExceptionCall(ex))
                {
                    try
                    {
                        // The retry repeats the identical call. If it succeeds, the method returns
                        // from inside the catch block, and the finally block still calls AfterCall
                        // only once.
                        return  base.InnerInterface.LoadBreedingTransfers(productionUnitId, filter);
                    }
                    catch (System.Exception ex2)
                    {
                        // Only the second exception is reported here, because the first one has
                        // already gone to OnExceptionCall. A FaultException raised by the retry
                        // also lands here and does not reach OnFaultException.
                        OnExceptionSecondCall(ex2);
                        throw;
                    }
                }

                // This line is reached when OnExceptionCall returns false. A bare throw rethrows
                // the original exception with its stack trace intact.
                throw;
            }
            finally
            {
                // AfterCall runs after a success, after a successful retry or before any rethrow,
                // so each completed BeforeCall is paired with exactly one AfterCall.
                this.AfterCall("LoadBreedingTransfers");
            }
        }

        /// <summary>
        /// Retourne les reproducteurs pour le transfert
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="text">Texte de la saisie utilisateur</param>
        /// <param name="nb">Nb d'élt à récupérer</param>
        /// <returns>Les reproducteurs pour le transfert</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<TransferBreeder>> LoadTransferBreeders(int specificationId, System.Guid productionUnitId, string text, int nb)
        {
            // Both LoadTransferBreeders overloads pass the same operation name, so the hooks
            // cannot tell the text-search overload from the overload that looks breeders up by
            // identifier.
            this.BeforeCall("LoadTransferBreeders");
            try
            {
                // The proxy does not check nb or text, so a zero or negative count, an empty
                // string or null reaches the inner interface as given.
                return  base.InnerInterface.LoadTransferBreeders(specificationId, productionUnitId, text, nb);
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
                        // When the retry is allowed, it resends the same four arguments. A call
                        // never gets more than this one extra attempt.
                        return  base.InnerInterface.LoadTransferBreeders(specificationId, productionUnitId, text, nb);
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
                this.AfterCall("LoadTransferBreeders");
            }
        }

        /// <summary>
        /// Retourne les reproducteurs pour le transfert
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="breederIds">Identifiants des reproducteurs</param>
        /// <returns>Les reproducteurs pour le transfert</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<TransferBreeder>> LoadTransferBreeders(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> breederIds)
        {
            // This overload shares the name "LoadTransferBreeders" with the overload that takes
            // text and a count.
            this.BeforeCall("LoadTransferBreeders");
            try
            {
                // The same List instance is handed on, and the proxy does not check it for null or
                // emptiness.
                return  base.InnerInterface.LoadTransferBreeders(productionUnitId, breederIds);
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
                        // The retry passes that same list instance again.
                        return  base.InnerInterface.LoadTransferBreeders(productionUnitId, breederIds);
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
                this.AfterCall("LoadTransferBreeders");
            }
        }

        /// <summary>
        /// Retourne les truies pour le transfert
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="filter">Les paramétres de filtre</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Les truies pour le transfert</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<TransferBreeder>> LoadTransferSows(System.Guid farmId, System.Guid productionUnitId, Lanlavik.Porc.Core.Breeding.SowFilter filter, System.DateTime today)
        {
            // The caller supplies today, and the proxy does not read the clock, so a retry uses
            // the same date as the first attempt.
            this.BeforeCall("LoadTransferSows");
            try
            {
                // farmId, productionUnitId, filter and today are forwarded in their declared
                // order.
                return  base.InnerInterface.LoadTransferSows(farmId, productionUnitId, filter, today);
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
                        return  base.InnerInterface.LoadTransferSows(farmId, productionUnitId, filter, today);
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
                this.AfterCall("LoadTransferSows");
            }
        }

        /// <summary>
        /// Enregistre les transferts
        /// </summary>
        /// <param name="specificationId">Identifiant de la specification</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="addedEntities">Les transferts ajoutés</param>
        /// <param name="updatedEntities">Les transferts modifiés</param>
        /// <param name="deletedEntities">Les transferts supprimés</param>
        /// <returns>Le résultat de l'enregistrement des transferts</returns>
        public virtual Lanlavik.Data.BusinessResult<BreedingTransferSaved> SaveBreedingTransfers(int specificationId, System.Guid productionUnitId, System.Collections.Generic.List<BreedingTransfer> addedEntities, System.Collections.Generic.List<BreedingTransfer> updatedEntities, System.Collections.Generic.List<BreedingTransfer> deletedEntities)
        {
            // Saves go through the same retry path as loads. When OnExceptionCall returns true,
            // the inner save is called a second time with the same added, updated and deleted
            // lists.
            this.BeforeCall("SaveBreedingTransfers");
            try
            {
                // The three lists are passed as separate arguments. The proxy does not merge them
                // or check them for overlap, null or emptiness.
                return  base.InnerInterface.SaveBreedingTransfers(specificationId, productionUnitId, addedEntities, updatedEntities, deletedEntities);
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
                        return  base.InnerInterface.SaveBreedingTransfers(specificationId, productionUnitId, addedEntities, updatedEntities, deletedEntities);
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
                this.AfterCall("SaveBreedingTransfers");
            }
        }

        /// <summary>
        /// Retourne les valeurs par défaut du filtre de l'opération en série
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <returns>Les valeurs par défaut</returns>
        public virtual Lanlavik.Data.BusinessResult<DefaultValueBreedingTransfer> LoadDefaultValues(System.Guid productionUnitId, System.Guid userId)
        {
            // This method loads the values that SaveDefaultValue stores, keyed by productionUnitId
            // and userId. The proxy imposes no order between the two calls.
            this.BeforeCall("LoadDefaultValues");
            try
            {
                // The returned DefaultValueBreedingTransfer is the same type that SaveDefaultValue
                // accepts.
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
        /// Enregistre les valeurs par défaut du filtre de l'opération en série
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut de l'opération en série</param>
        /// <returns>Le résultat d'exécution des traitements</returns>
        public virtual Lanlavik.Data.BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueBreedingTransfer defaultValue)
        {
            // Unlike the other methods, this one returns the non-generic BusinessResult, which is
            // passed back as received.
            this.BeforeCall("SaveDefaultValue");
            try
            {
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
                // The name given here matches the one given to BeforeCall, so the hooks can pair
                // the two.
                this.AfterCall("SaveDefaultValue");
            }
        }

        #endregion
    }
}
