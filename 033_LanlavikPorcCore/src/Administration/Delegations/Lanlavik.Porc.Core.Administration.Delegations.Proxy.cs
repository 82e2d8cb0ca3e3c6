/*
 * Forwards each delegation operation of IDelegationService to the InnerInterface supplied by
 * ServiceProxyBase and returns its BusinessResult unchanged. Every method follows one sequence:
 * BeforeCall with the operation name, the inner call, then AfterCall with the same name in a
 * finally block. A FaultException goes to OnFaultException and is rethrown without a second
 * attempt. Any other exception goes to OnExceptionCall, and only when that returns true is the
 * call repeated once with the same arguments; a failure of that repeat goes to
 * OnExceptionSecondCall. The constructor hands its four arguments straight to the base class.
 */
namespace Lanlavik.Porc.Core.Administration.Delegations
{
    
    
    /// <summary>
    /// Classe représentant le proxy du service 'IDelegationService'.
    /// </summary>
    public class IDelegationService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<IDelegationService>, IDelegationService
    {
        
        /// <summary>
        /// Constructeur de la classe.
        /// </summary>
        /// <param name="endpointConfigurationName">Nom de la configuration de l'endpoint.</param>
        /// <param name="wcfFileConfig">Fichier de configuration.</param>
        /// <param name="context">Contexte d'appel.</param>
        /// <param name="serviceProvider">Fournisseur du service.</param>
        public IDelegationService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Opération 'LoadDelegation'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<Delegation> LoadDelegation(System.Guid farmGroupId)
        {
            // BeforeCall sits outside the try, so if it throws, neither the inner call nor
            // AfterCall runs for this operation.
            this.BeforeCall("LoadDelegation");
            try
            {
                // On success the BusinessResult comes straight from InnerInterface; the proxy
                // neither inspects nor wraps it, so whatever status it carries reaches the caller
                // as a return value.
                return base.InnerInterface.LoadDelegation(farmGroupId);
            }
            catch (System.ServiceModel.FaultException ex40)
            {
                // This clause must stay ahead of the System.Exception one, because C# rejects a
                // specific catch placed after a general one; a FaultException here is reported but
                // never retried.
                this.OnFaultException(ex40);
                // A bare throw keeps the original stack trace; the finally block still runs
                // AfterCall before the exception leaves the method.
                throw;
            }
            catch (System.Exception ex41)
            {
                // OnExceptionCall's return value alone decides the retry. Example: a non-fault
                // exception with OnExceptionCall returning true leads to a second LoadDelegation
                // with the same farmGroupId; if that returns, its result is what the caller gets
                // and the first exception is dropped.
                if (this.OnExceptionCall(ex41))
                {
                    try
                    {
                        // Exceptions thrown here are not seen by the outer catch clauses of the
                        // same try, so even a FaultException from the repeat goes to
                        // OnExceptionSecondCall, not OnFaultException.
                        return base.InnerInterface.LoadDelegation(farmGroupId);
                    }
                    catch (System.Exception ex42)
                    {
                        // After a failed repeat the caller receives the second exception; the
                        // first one was passed only to OnExceptionCall.
                        this.OnExceptionSecondCall(ex42);
                        throw;
                    }
                }
                else
                {
                    // When OnExceptionCall returns false, the first exception is rethrown as is
                    // and InnerInterface is called only once.
                    throw;
                }
            }
            finally
            {
                // Runs on every exit path: success on the first or second attempt, or any rethrown
                // exception. It gets the same literal as BeforeCall, pairing the two calls for
                // this operation.
                this.AfterCall("LoadDelegation");
            }
        }
        
        /// <summary>
        /// Opération 'UpdateDelegation'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <param name="delegation">délégation</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult UpdateDelegation(System.Guid farmGroupId, Delegation delegation)
        {
            this.BeforeCall("UpdateDelegation");
            try
            {
                // The delegation object is forwarded as given, together with farmGroupId, with no
                // null check in the proxy.
                return base.InnerInterface.UpdateDelegation(farmGroupId, delegation);
            }
            catch (System.ServiceModel.FaultException ex43)
            {
                this.OnFaultException(ex43);
                throw;
            }
            catch (System.Exception ex44)
            {
                if (this.OnExceptionCall(ex44))
                {
                    try
                    {
                        // The repeat sends the same farmGroupId and delegation instance as the
                        // first attempt; nothing is reset or rebuilt between the two.
                        return base.InnerInterface.UpdateDelegation(farmGroupId, delegation);
                    }
                    catch (System.Exception ex45)
                    {
                        this.OnExceptionSecondCall(ex45);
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
                this.AfterCall("UpdateDelegation");
            }
        }
        
        /// <summary>
        /// Opération 'UpdateDelegationItems'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <param name="productionUnitIds">identifiant des unités de production des lignes de délégations</param>
        /// <param name="active">indique si les lignes de délégation sont actives</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult UpdateDelegationItems(System.Guid farmGroupId, System.Collections.Generic.List<System.Guid> productionUnitIds, bool active)
        {
            this.BeforeCall("UpdateDelegationItems");
            try
            {
                // productionUnitIds and active go through unchanged; the proxy does no null or
                // empty check on the list, so such cases are left to InnerInterface.
                return base.InnerInterface.UpdateDelegationItems(farmGroupId, productionUnitIds, active);
            }
            catch (System.ServiceModel.FaultException ex46)
            {
                this.OnFaultException(ex46);
                throw;
            }
            catch (System.Exception ex47)
            {
                // As in every method here, a repeat happens at most once: the nested try has no
                // further retry.
                if (this.OnExceptionCall(ex47))
                {
                    try
                    {
                        return base.InnerInterface.UpdateDelegationItems(farmGroupId, productionUnitIds, active);
                    }
                    catch (System.Exception ex48)
                    {
                        this.OnExceptionSecondCall(ex48);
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
                this.AfterCall("UpdateDelegationItems");
            }
        }
        
        /// <summary>
        /// Opération 'AddDelegation'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult AddDelegation(System.Guid farmGroupId)
        {
            this.BeforeCall("AddDelegation");
            try
            {
                // Only farmGroupId is sent, and the returned BusinessResult has no typed payload.
                return base.InnerInterface.AddDelegation(farmGroupId);
            }
            catch (System.ServiceModel.FaultException ex49)
            {
                this.OnFaultException(ex49);
                throw;
            }
            catch (System.Exception ex50)
            {
                // Example: if the first AddDelegation fails with a non-fault exception and
                // OnExceptionCall returns false, the caller gets that exception and AddDelegation
                // is not sent again.
                if (this.OnExceptionCall(ex50))
                {
                    try
                    {
                        return base.InnerInterface.AddDelegation(farmGroupId);
                    }
                    catch (System.Exception ex51)
                    {
                        this.OnExceptionSecondCall(ex51);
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
                this.AfterCall("AddDelegation");
            }
        }
        
        /// <summary>
        /// Opération 'AddDelegationItem'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult AddDelegationItem(System.Guid farmGroupId, System.Guid productionUnitId)
        {
            this.BeforeCall("AddDelegationItem");
            try
            {
                return base.InnerInterface.AddDelegationItem(farmGroupId, productionUnitId);
            }
            catch (System.ServiceModel.FaultException ex52)
            {
                // Reported through the same OnFaultException hook as every other operation; only
                // the exception is passed to it, not the operation name.
                this.OnFaultException(ex52);
                throw;
            }
            catch (System.Exception ex53)
            {
                if (this.OnExceptionCall(ex53))
                {
                    try
                    {
                        return base.InnerInterface.AddDelegationItem(farmGroupId, productionUnitId);
                    }
                    catch (System.Exception ex54)
                    {
                        this.OnExceptionSecondCall(ex54);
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
                this.AfterCall("AddDelegationItem");
            }
        }
        
        /// <summary>
        /// Opération 'DeleteDelegation'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult DeleteDelegation(System.Guid farmGroupId)
        {
            // BeforeCall receives the operation name as a string literal, so renaming the method
            // does not change what BeforeCall and AfterCall are given.
            this.BeforeCall("DeleteDelegation");
            try
            {
                return base.InnerInterface.DeleteDelegation(farmGroupId);
            }
            catch (System.ServiceModel.FaultException ex55)
            {
                this.OnFaultException(ex55);
                throw;
            }
            catch (System.Exception ex56)
            {
                if (this.OnExceptionCall(ex56))
                {
                    try
                    {
                        return base.InnerInterface.DeleteDelegation(farmGroupId);
                    }
                    catch (System.Exception ex57)
                    {
                        this.OnExceptionSecondCall(ex57);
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
                this.AfterCall("DeleteDelegation");
            }
        }
        
        /// <summary>
        /// Opération 'DeleteDelegationItems'.
        /// </summary>
        /// <param name="productionUnitIds">identifiants des lignes de délégation à supprimer</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult DeleteDelegationItems(System.Collections.Generic.List<System.Guid> productionUnitIds)
        {
            this.BeforeCall("DeleteDelegationItems");
            try
            {
                // Unlike the other delegation operations, no farmGroupId is sent; only the list of
                // production unit ids reaches InnerInterface.
                return base.InnerInterface.DeleteDelegationItems(productionUnitIds);
            }
            catch (System.ServiceModel.FaultException ex58)
            {
                this.OnFaultException(ex58);
                throw;
            }
            catch (System.Exception ex59)
            {
                if (this.OnExceptionCall(ex59))
                {
                    try
                    {
                        return base.InnerInterface.DeleteDelegationItems(productionUnitIds);
                    }
                    catch (System.Exception ex60)
                    {
                        this.OnExceptionSecondCall(ex60);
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
                this.AfterCall("DeleteDelegationItems");
            }
        }
        
        /// <summary>
        /// Opération 'LoadPortFolioDelegation'.
        /// </summary>
        /// <param name="farmGroupId">identifiant du groupe de ferme</param>
        /// <returns>résultat métier</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<DelegationItem>> LoadPortFolioDelegation(System.Nullable<System.Guid> farmGroupId)
        {
            this.BeforeCall("LoadPortFolioDelegation");
            try
            {
                // farmGroupId is nullable here and is passed on as is, null included; the proxy
                // adds no default.
                return base.InnerInterface.LoadPortFolioDelegation(farmGroupId);
            }
            catch (System.ServiceModel.FaultException ex61)
            {
                this.OnFaultException(ex61);
                throw;
            }
            catch (System.Exception ex62)
            {
                if (this.OnExceptionCall(ex62))
                {
                    try
                    {
                        return base.InnerInterface.LoadPortFolioDelegation(farmGroupId);
                    }
                    catch (System.Exception ex63)
                    {
                        this.OnExceptionSecondCall(ex63);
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
                // Runs after the return value has been computed but before it reaches the caller.
                this.AfterCall("LoadPortFolioDelegation");
            }
        }
    }
}
