/*
 * Holds two client proxies, one for hosted user operations and one for portfolio operations. Each
 * forwards calls to the InnerInterface of ServiceProxyBase and returns the resulting
 * BusinessResult untouched. Each method brackets its call with BeforeCall and AfterCall, both
 * given the operation name; AfterCall sits in a finally block so it runs however the call ends. A
 * FaultException is handed to OnFaultException and rethrown with no retry. For any other
 * exception, OnExceptionCall decides whether one second call with the same arguments is made; if
 * that one fails too, OnExceptionSecondCall sees its exception before it is rethrown.
 */
namespace Lanlavik.Porc.Core.Administration
{
    
    
    /// <summary>
    /// Classe représentant le proxy du service 'IHostedUserService'.
    /// </summary>
    public class IHostedUserService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IHostedUserService>, IHostedUserService
    {
        
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint.</param>
        /// <param name="wcfFileConfig">Fichier de configuration.</param>
        /// <param name="context">Contexte d'appel.</param>
        /// <param name="serviceProvider">Fournisseur du service.</param>
        public IHostedUserService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Opération 'LoadHostedUsers'.
        /// </summary>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<HostedUser>> LoadHostedUsers()
        {
            // Called before the try block, so an exception from BeforeCall leaves the method
            // without reaching InnerInterface and without running AfterCall.
            this.BeforeCall("LoadHostedUsers");
            try
            {
                // Takes no arguments, so a repeat below sends exactly the same request.
                return base.InnerInterface.LoadHostedUsers();
            }
            catch (System.ServiceModel.FaultException ex1)
            {
                // FaultException derives from Exception, so this clause has to come first to take
                // faults; placed second, the code would not compile.
                this.OnFaultException(ex1);
                // A bare throw rethrows the fault unchanged after reporting it; AfterCall runs on
                // the way out.
                throw;
            }
            catch (System.Exception ex2)
            {
                // Only a true result from OnExceptionCall leads to the single repeat; false sends
                // the original exception on unchanged.
                if (this.OnExceptionCall(ex2))
                {
                    try
                    {
                        // If this succeeds, the caller gets the list as if the first attempt had
                        // worked, and the first exception is never surfaced.
                        return base.InnerInterface.LoadHostedUsers();
                    }
                    catch (System.Exception ex3)
                    {
                        // Any exception from the repeat, fault or not, ends up here, because
                        // exceptions raised inside a catch block bypass the sibling catch clauses.
                        this.OnExceptionSecondCall(ex3);
                        throw;
                    }
                }
                else
                {
                    // OnExceptionCall has declined a repeat here, so the first exception goes on
                    // unchanged.
                    throw;
                }
            }
            finally
            {
                // Executes once per call of this method, whatever the path, including after the
                // repeat.
                this.AfterCall("LoadHostedUsers");
            }
        }
        
        /// <summary>
        /// Opération 'LoadHostedUser'.
        /// </summary>
        /// <param name="userId">identifiant de l'utilisateur</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<HostedUser> LoadHostedUser(System.Guid userId)
        {
            this.BeforeCall("LoadHostedUser");
            try
            {
                // userId is forwarded as is; looking it up is left entirely to InnerInterface.
                return base.InnerInterface.LoadHostedUser(userId);
            }
            catch (System.ServiceModel.FaultException ex4)
            {
                // OnFaultException is given only the exception; the operation name was already
                // supplied to BeforeCall.
                this.OnFaultException(ex4);
                throw;
            }
            catch (System.Exception ex5)
            {
                if (this.OnExceptionCall(ex5))
                {
                    try
                    {
                        return base.InnerInterface.LoadHostedUser(userId);
                    }
                    catch (System.Exception ex6)
                    {
                        // If OnExceptionSecondCall itself throws, its exception replaces the one
                        // from the repeat.
                        this.OnExceptionSecondCall(ex6);
                        throw;
                    }
                }
                else
                {
                    // A bare throw keeps the stack trace of the failure that was passed to
                    // OnExceptionCall.
                    throw;
                }
            }
            finally
            {
                this.AfterCall("LoadHostedUser");
            }
        }
        
        /// <summary>
        /// Opération 'LoadHostedUserByUserDirectoryId'.
        /// </summary>
        /// <param name="userDirectoryId">identifiant de l'utilisateur de l'annuaire</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<HostedUser> LoadHostedUserByUserDirectoryId(System.Guid userDirectoryId)
        {
            this.BeforeCall("LoadHostedUserByUserDirectoryId");
            try
            {
                // Same shape as LoadHostedUser but keyed by userDirectoryId; the proxy does not
                // translate one identifier into the other.
                return base.InnerInterface.LoadHostedUserByUserDirectoryId(userDirectoryId);
            }
            catch (System.ServiceModel.FaultException ex7)
            {
                this.OnFaultException(ex7);
                throw;
            }
            catch (System.Exception ex8)
            {
                // Example: the first call throws a non-fault exception and OnExceptionCall returns
                // true, then the repeat throws again; OnExceptionSecondCall receives the second
                // exception, the caller gets it, and AfterCall still runs.
                if (this.OnExceptionCall(ex8))
                {
                    try
                    {
                        return base.InnerInterface.LoadHostedUserByUserDirectoryId(userDirectoryId);
                    }
                    catch (System.Exception ex9)
                    {
                        this.OnExceptionSecondCall(ex9);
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
                // Pairs with the BeforeCall above through the shared literal naming this
                // operation.
                this.AfterCall("LoadHostedUserByUserDirectoryId");
            }
        }
        
        /// <summary>
        /// Opération 'AddHostedUser'.
        /// </summary>
        /// <param name="user">utilisateur à ajouter</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Guid> AddHostedUser(HostedUser user)
        {
            this.BeforeCall("AddHostedUser");
            try
            {
                // The result carries a Guid produced by InnerInterface; the proxy neither reads
                // nor checks it.
                return base.InnerInterface.AddHostedUser(user);
            }
            catch (System.ServiceModel.FaultException ex10)
            {
                this.OnFaultException(ex10);
                throw;
            }
            catch (System.Exception ex11)
            {
                if (this.OnExceptionCall(ex11))
                {
                    try
                    {
                        // The same user instance goes out again; the proxy builds no new copy
                        // between the two attempts.
                        return base.InnerInterface.AddHostedUser(user);
                    }
                    catch (System.Exception ex12)
                    {
                        this.OnExceptionSecondCall(ex12);
                        // After the repeat fails, no third AddHostedUser is attempted.
                        throw;
                    }
                }
                else
                {
                    // With no repeat, AddHostedUser reaches InnerInterface exactly once for this
                    // method call.
                    throw;
                }
            }
            finally
            {
                this.AfterCall("AddHostedUser");
            }
        }
        
        /// <summary>
        /// Opération 'UpdateHostedUser'.
        /// </summary>
        /// <param name="user">utilisateur à mettre à jour</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult UpdateHostedUser(HostedUser user)
        {
            this.BeforeCall("UpdateHostedUser");
            try
            {
                // Returns a BusinessResult with no typed payload, unlike AddHostedUser, which
                // returns one holding a Guid.
                return base.InnerInterface.UpdateHostedUser(user);
            }
            catch (System.ServiceModel.FaultException ex13)
            {
                this.OnFaultException(ex13);
                throw;
            }
            catch (System.Exception ex14)
            {
                // The decision to repeat an update rests with OnExceptionCall, which receives the
                // exception but not the operation name or the arguments.
                if (this.OnExceptionCall(ex14))
                {
                    try
                    {
                        return base.InnerInterface.UpdateHostedUser(user);
                    }
                    catch (System.Exception ex15)
                    {
                        this.OnExceptionSecondCall(ex15);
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
                // Also runs when OnExceptionCall or OnExceptionSecondCall themselves throw, since
                // both are called inside the try statement guarded by this finally.
                this.AfterCall("UpdateHostedUser");
            }
        }
        
        /// <summary>
        /// Opération 'DeleteHostedUsers'.
        /// </summary>
        /// <param name="ids">identifiant des utilisateurs à supprimer</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteHostedUsers(System.Collections.Generic.List<System.Guid> ids)
        {
            this.BeforeCall("DeleteHostedUsers");
            try
            {
                // ids is passed on without a null or empty check; the list of Guids in the
                // returned BusinessResult comes from InnerInterface as is.
                return base.InnerInterface.DeleteHostedUsers(ids);
            }
            catch (System.ServiceModel.FaultException ex16)
            {
                this.OnFaultException(ex16);
                throw;
            }
            catch (System.Exception ex17)
            {
                if (this.OnExceptionCall(ex17))
                {
                    try
                    {
                        // The repeat sends the same ids list instance as the first attempt.
                        return base.InnerInterface.DeleteHostedUsers(ids);
                    }
                    catch (System.Exception ex18)
                    {
                        this.OnExceptionSecondCall(ex18);
                        // The caller sees the repeat's exception, not the one that triggered the
                        // repeat.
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
                this.AfterCall("DeleteHostedUsers");
            }
        }
        
        /// <summary>
        /// Opération 'ExistHostedUserByUserDirectoryId'.
        /// </summary>
        /// <param name="userDirectoryId">identifiant de l'utilisateur dans l'annuaire</param>
        /// <returns>présence avec succès et sans succès</returns>
        public virtual Lanlavik.Data.BusinessResult<bool> ExistHostedUserByUserDirectoryId(System.Guid userDirectoryId)
        {
            this.BeforeCall("ExistHostedUserByUserDirectoryId");
            try
            {
                // The answer travels as a BusinessResult of bool; the proxy turns no failure into
                // false, so an error surfaces as an exception rather than a negative answer.
                return base.InnerInterface.ExistHostedUserByUserDirectoryId(userDirectoryId);
            }
            catch (System.ServiceModel.FaultException ex19)
            {
                this.OnFaultException(ex19);
                throw;
            }
            catch (System.Exception ex20)
            {
                // Only non-fault exceptions get here; a true answer from OnExceptionCall gives one
                // more existence check with the same userDirectoryId.
                if (this.OnExceptionCall(ex20))
                {
                    try
                    {
                        return base.InnerInterface.ExistHostedUserByUserDirectoryId(userDirectoryId);
                    }
                    catch (System.Exception ex21)
                    {
                        this.OnExceptionSecondCall(ex21);
                        throw;
                    }
                }
                else
                {
                    // Rethrows the first failure when no repeat is wanted.
                    throw;
                }
            }
            finally
            {
                this.AfterCall("ExistHostedUserByUserDirectoryId");
            }
        }
        
        /// <summary>
        /// Opération 'DeleteHostedUsersByUserDirectoryId'.
        /// </summary>
        /// <param name="userDirectoryids">identifiants des utilisateurs renseignés dans l'annuaire</param>
        /// <returns>réussite avec succès et sans succès</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteHostedUsersByUserDirectoryId(System.Collections.Generic.List<System.Guid> userDirectoryids)
        {
            this.BeforeCall("DeleteHostedUsersByUserDirectoryId");
            try
            {
                // Takes directory identifiers rather than the ids used by DeleteHostedUsers; both
                // return a list of Guids from InnerInterface unchanged.
                return base.InnerInterface.DeleteHostedUsersByUserDirectoryId(userDirectoryids);
            }
            catch (System.ServiceModel.FaultException ex22)
            {
                this.OnFaultException(ex22);
                throw;
            }
            catch (System.Exception ex23)
            {
                if (this.OnExceptionCall(ex23))
                {
                    try
                    {
                        // Sends the identical list once more when OnExceptionCall judged the first
                        // failure repeatable.
                        return base.InnerInterface.DeleteHostedUsersByUserDirectoryId(userDirectoryids);
                    }
                    catch (System.Exception ex24)
                    {
                        this.OnExceptionSecondCall(ex24);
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
                // Like every other operation here, this AfterCall pairs with the BeforeCall given
                // the same literal.
                this.AfterCall("DeleteHostedUsersByUserDirectoryId");
            }
        }
    }
    
    /// <summary>
    /// Classe représentant le proxy du service 'IPortFolioService'.
    /// </summary>
    public class IPortFolioService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IPortFolioService>, IPortFolioService
    {
        
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint.</param>
        /// <param name="wcfFileConfig">Fichier de configuration.</param>
        /// <param name="context">Contexte d'appel.</param>
        /// <param name="serviceProvider">Fournisseur du service.</param>
        public IPortFolioService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Opération 'LoadPortFolio'.
        /// </summary>
        /// <param name="userId">user freeider d'un clic</param>
        /// <param name="profileId">profil user freeider d'un clic</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<PortFolio> LoadPortFolio(System.Guid userId, System.Guid profileId)
        {
            // BeforeCall runs once per method call even when a repeat follows; it is not called
            // again before the second attempt.
            this.BeforeCall("LoadPortFolio");
            try
            {
                // userId and profileId are forwarded in this order; both are Guids, so swapping
                // them would still compile.
                return base.InnerInterface.LoadPortFolio(userId, profileId);
            }
            catch (System.ServiceModel.FaultException ex25)
            {
                this.OnFaultException(ex25);
                throw;
            }
            catch (System.Exception ex26)
            {
                if (this.OnExceptionCall(ex26))
                {
                    try
                    {
                        return base.InnerInterface.LoadPortFolio(userId, profileId);
                    }
                    catch (System.Exception ex27)
                    {
                        this.OnExceptionSecondCall(ex27);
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
                // AfterCall likewise runs once, after the repeat if there was one.
                this.AfterCall("LoadPortFolio");
            }
        }
        
        /// <summary>
        /// Opération 'LoadPortFolios'.
        /// </summary>
        /// <param name="poContext">contexte applicatif</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<PortFolio>> LoadPortFolios(Lanlavik.Porc.Core.Common.POContext poContext)
        {
            this.BeforeCall("LoadPortFolios");
            try
            {
                // poContext is passed through as received; the proxy does not check it for null.
                return base.InnerInterface.LoadPortFolios(poContext);
            }
            catch (System.ServiceModel.FaultException ex28)
            {
                this.OnFaultException(ex28);
                throw;
            }
            catch (System.Exception ex29)
            {
                // Example: a FaultException on the first call never reaches this clause, so
                // OnExceptionCall is not asked and LoadPortFolios is sent only once.
                if (this.OnExceptionCall(ex29))
                {
                    try
                    {
                        // The same poContext object goes with the repeat.
                        return base.InnerInterface.LoadPortFolios(poContext);
                    }
                    catch (System.Exception ex30)
                    {
                        this.OnExceptionSecondCall(ex30);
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
                this.AfterCall("LoadPortFolios");
            }
        }
        
        /// <summary>
        /// Opération 'LoadAllAvailableProductionUnitIds'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> LoadAllAvailableProductionUnitIds(System.Nullable<System.Guid> farmGroupId)
        {
            this.BeforeCall("LoadAllAvailableProductionUnitIds");
            try
            {
                // farmGroupId is nullable; a null value is forwarded to InnerInterface unchanged,
                // and the proxy applies no default.
                return base.InnerInterface.LoadAllAvailableProductionUnitIds(farmGroupId);
            }
            catch (System.ServiceModel.FaultException ex31)
            {
                this.OnFaultException(ex31);
                throw;
            }
            catch (System.Exception ex32)
            {
                if (this.OnExceptionCall(ex32))
                {
                    try
                    {
                        // The repeat reuses the same nullable value, null included.
                        return base.InnerInterface.LoadAllAvailableProductionUnitIds(farmGroupId);
                    }
                    catch (System.Exception ex33)
                    {
                        this.OnExceptionSecondCall(ex33);
                        // Once OnExceptionSecondCall returns, the repeat's exception continues to
                        // the caller.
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
                this.AfterCall("LoadAllAvailableProductionUnitIds");
            }
        }
        
        /// <summary>
        /// Opération 'UpdatePortFolio'.
        /// </summary>
        /// <param name="portFolio">portfeuille client</param>
        /// <returns>mise à jour portfeuille client</returns>
        public virtual Lanlavik.Data.BusinessResult UpdatePortFolio(PortFolio portFolio)
        {
            this.BeforeCall("UpdatePortFolio");
            try
            {
                // The portFolio instance goes out unchanged; the returned BusinessResult has no
                // typed payload.
                return base.InnerInterface.UpdatePortFolio(portFolio);
            }
            catch (System.ServiceModel.FaultException ex34)
            {
                // Reported without retry, so the portfolio update is attempted only once when the
                // failure is a FaultException.
                this.OnFaultException(ex34);
                throw;
            }
            catch (System.Exception ex35)
            {
                if (this.OnExceptionCall(ex35))
                {
                    try
                    {
                        return base.InnerInterface.UpdatePortFolio(portFolio);
                    }
                    catch (System.Exception ex36)
                    {
                        // Receives the repeat's exception; the one from the first attempt was
                        // handed only to OnExceptionCall and is not rethrown.
                        this.OnExceptionSecondCall(ex36);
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
                this.AfterCall("UpdatePortFolio");
            }
        }
        
        /// <summary>
        /// Opération 'DeleteProductionUnitsPortFolios'.
        /// </summary>
        /// <param name="productionUnitIds">liste des identifiants des unité de production</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult DeleteProductionUnitsPortFolios(System.Collections.Generic.List<System.Guid> productionUnitIds)
        {
            this.BeforeCall("DeleteProductionUnitsPortFolios");
            try
            {
                // The list of production unit ids is the only argument; no portfolio or user
                // identifier is sent.
                return base.InnerInterface.DeleteProductionUnitsPortFolios(productionUnitIds);
            }
            catch (System.ServiceModel.FaultException ex37)
            {
                this.OnFaultException(ex37);
                throw;
            }
            catch (System.Exception ex38)
            {
                // When OnExceptionCall returns true, the same list is sent once more; there is no
                // further attempt if that also fails.
                if (this.OnExceptionCall(ex38))
                {
                    try
                    {
                        return base.InnerInterface.DeleteProductionUnitsPortFolios(productionUnitIds);
                    }
                    catch (System.Exception ex39)
                    {
                        this.OnExceptionSecondCall(ex39);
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
                // Runs after the return value or the rethrown exception has been settled, before
                // either reaches the caller.
                this.AfterCall("DeleteProductionUnitsPortFolios");
            }
        }
    }
}
