namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>Implements the good work when invoking proxy about ISowSheetService.</summary>
    public class ISowSheetService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<ISowSheetService>, ISowSheetService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpointConfigurationName">The end point configuration name.</param>
        /// <param name="wcfFileConfig">The wcf config file name.</param>
        /// <param name="context">The context.</param>
        /// <param name="serviceProvider">The service provider.</param>
        public ISowSheetService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
            base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }
        
        /// <summary>
        /// Load Sow.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="farmId">The farm Id.</param>
        /// <param name="sowId">The sow id.</param>
        /// <returns>Sow.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> LoadSow(System.Guid farmId, System.Guid sowId)
        {
            // Every method of this class follows the same pattern: hooks around one call and at
            // most one retry.
            this.BeforeCall("LoadSow");
            try {
                // Both ids go to the service unchanged.
                return this.InnerInterface.LoadSow(farmId, sowId);
            } catch (System.ServiceModel.FaultException fault) {
                // A service fault is reported and rethrown, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // Other failures get one more attempt if the hook allows it.
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadSow(farmId, sowId);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        // After the retry fails the exception propagates; there is no third try.
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This always runs, pairing with the BeforeCall above.
                this.AfterCall("LoadSow");
            }
        }
        
        /// <summary>
        /// Load One Sow From PortFolio.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="portFolioProductionUnitIds">The portfolio production unit ids.</param>
        /// <param name="currentProductionUnitId">The current production unit id. The sow will be returned if portfolio production unit
        /// ids contains the current production (and the sow in the portfolio too).</param>
        /// <returns>Id of sow found, null if not found.</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Nullable<System.Guid>> LoadOneSowFromPortFolio(System.Collections.Generic.List<System.Guid> portFolioProductionUnitIds, System.Nullable<System.Guid> currentProductionUnitId)
        {
            // The documentation says a null result means no sow was found, so callers must check
            // for null before using it.
            this.BeforeCall("LoadOneSowFromPortFolio");
            try {
                // A null currentProductionUnitId is passed through to the service.
                return this.InnerInterface.LoadOneSowFromPortFolio(portFolioProductionUnitIds, currentProductionUnitId);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is rethrown after the hook, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // A non-fault failure is retried once, only when the hook agrees.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry sends the same portfolio list and current unit.
                        return this.InnerInterface.LoadOneSowFromPortFolio(portFolioProductionUnitIds, currentProductionUnitId);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // AfterCall runs on every path out.
                this.AfterCall("LoadOneSowFromPortFolio");
            }
        }
        
        /// <summary>
        /// Save Identity.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="sowId">The sow id.</param>
        /// <param name="farmIdentity">The farm identity.</param>
        /// <param name="productionUnitId">The production unit Id.</param>
        /// <param name="productionUnitIdentity">The production unit identity.</param>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm Id.</param>
        /// <returns>Sow saved.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> SaveIdentity(int specificationId, System.Guid farmId, System.Guid sowId, SowSheetFarmIdentity farmIdentity, SowSheetProductionUnitIdentity productionUnitIdentity)
        {
            // The hook name must match the AfterCall below.
            this.BeforeCall("SaveIdentity");
            try {
                // The argument order is specificationId, farmId, sowId, then the two identities,
                // which is not the order of the parameter documentation.
                return this.InnerInterface.SaveIdentity(specificationId, farmId, sowId, farmIdentity, productionUnitIdentity);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is reported and rethrown with no retry.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // This is a save; a non-fault failure may send it a second time if the hook
                // returns true.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry sends the same identities again, so a save that reached the
                        // service before the failure may be applied twice.
                        return this.InnerInterface.SaveIdentity(specificationId, farmId, sowId, farmIdentity, productionUnitIdentity);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs whether the save succeeded, faulted or failed twice.
                this.AfterCall("SaveIdentity");
            }
        }
        
        /// <summary>
        /// Save Parity.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="breedingEvents">The Breeding events.</param>
        /// <param name="parity">The parity.</param>
        /// <param name="productionUnitId">The production unit Id.</param>
        /// <param name="sowId">The sow id.</param>
        /// <param name="specificationId">The specification id.</param>
        /// <param name="farmId">The farm Id.</param>
        /// <returns>Sow saved.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> SaveParity(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Guid sowId, int parity, System.Collections.Generic.List<SowSheetBreedingEvent> breedingEvents)
        {
            // The hook names must match so BeforeCall and AfterCall stay paired.
            this.BeforeCall("SaveParity");
            try {
                // breedingEvents is handed over as the same list object; the proxy does not copy
                // or check it.
                return this.InnerInterface.SaveParity(specificationId, farmId, productionUnitId, sowId, parity, breedingEvents);
            } catch (System.ServiceModel.FaultException fault) {
                // Faults are reported and rethrown, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // A save is repeated once on a non-fault failure if the hook returns true.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The same parity and events are sent on the retry.
                        return this.InnerInterface.SaveParity(specificationId, farmId, productionUnitId, sowId, parity, breedingEvents);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // AfterCall runs on every exit.
                this.AfterCall("SaveParity");
            }
        }
        
        /// <summary>
        /// Delete Parity.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="farmId">The farm Id.</param>
        /// <param name="productionUnitId">The production unit Id.</param>
        /// <param name="sowId">The sow id.</param>
        /// <param name="parity">The parity.</param>
        /// <returns>Sow saved.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> DeleteParity(System.Guid farmId, System.Guid productionUnitId, System.Guid sowId, int parity)
        {
            // The hook names must match so the hooks stay paired.
            this.BeforeCall("DeleteParity");
            try {
                // The parity is chosen by number alone, together with the sow and unit ids.
                return this.InnerInterface.DeleteParity(farmId, productionUnitId, sowId, parity);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is rethrown after the hook; a delete is never repeated after a fault.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // After a non-fault failure the delete may be sent once more if the hook allows
                // it.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // If the first delete reached the service, the retry asks to delete the
                        // same parity again.
                        return this.InnerInterface.DeleteParity(farmId, productionUnitId, sowId, parity);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs on success and on failure alike.
                this.AfterCall("DeleteParity");
            }
        }
        
        /// <summary>
        /// Load Sow. Called by nomad when synchronizing from maestro (port folio is sufficient).
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="noMessage">true not to show message on no found, false otherwise.</param>
        /// <param name="portFolioProductionUnitIds">The portfolio production unit ids.</param>
        /// <param name="currentProductionUnitId">The current production unit id.</param>
        /// <param name="newProductionUnitId">The productionUnitId for the actual PU synchronizing.</param>
        /// <param name="farmId">The farm id.</param>
        /// <returns>Sow saved.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> LoadOneSow(System.Guid farmId, System.Collections.Generic.List<System.Guid> portFolioProductionUnitIds, System.Nullable<System.Guid> currentProductionUnitId, System.Guid newProductionUnitId, bool noMessage)
        {
            // The hook name is repeated in AfterCall to keep the pairing.
            this.BeforeCall("LoadOneSow");
            try {
                // noMessage is passed through; per the documentation, true suppresses the
                // not-found message.
                return this.InnerInterface.LoadOneSow(farmId, portFolioProductionUnitIds, currentProductionUnitId, newProductionUnitId, noMessage);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault goes to the hook and is rethrown, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // A non-fault failure is retried once when the hook agrees.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry uses the same farm, portfolio and unit ids and the same
                        // noMessage flag.
                        return this.InnerInterface.LoadOneSow(farmId, portFolioProductionUnitIds, currentProductionUnitId, newProductionUnitId, noMessage);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // AfterCall runs whichever way the call ends.
                this.AfterCall("LoadOneSow");
            }
        }
        
        /// <summary>
        /// Save breeder health treatments.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="productionUnitId">Production unit id.</param>
        /// <param name="sowId">Sow id.</param>
        /// <param name="addedTreatments">The list of added treatments.</param>
        /// <param name="updatedTreatments">The list of updated treatments.</param>
        /// <param name="deletedTreatmentIds">The list of deleted treatment ids.</param>
        /// <param name="farmId">Farm id.</param>
        /// <returns>Adult : sow saved.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> SaveBreederHealthTreatments(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Guid sowId, System.Collections.Generic.List<SowSheetBreederHealthTreatment> addedTreatments, System.Collections.Generic.List<SowSheetBreederHealthTreatment> updatedTreatments, System.Collections.Generic.List<System.Guid> deletedTreatmentIds)
        {
            // The hook name must match the AfterCall name.
            this.BeforeCall("SaveBreederHealthTreatments");
            try {
                // The added, updated and deleted lists are sent together in one call and not
                // checked here.
                return this.InnerInterface.SaveBreederHealthTreatments(specificationId, farmId, productionUnitId, sowId, addedTreatments, updatedTreatments, deletedTreatmentIds);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is reported and rethrown, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // On a non-fault failure the whole batch may be sent once more if the hook returns
                // true.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // A retry after a lost reply resends the added treatments, which may add
                        // them twice.
                        return this.InnerInterface.SaveBreederHealthTreatments(specificationId, farmId, productionUnitId, sowId, addedTreatments, updatedTreatments, deletedTreatmentIds);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs after every outcome.
                this.AfterCall("SaveBreederHealthTreatments");
            }
        }
        
        /// <summary>
        /// Save piglet health treatments.
        ///
        /// Exceptions:
        ///   System.ServiceModel.FaultException:
        ///     <list type="bullet"><item><description>ExceptionWithMessageTechnological</description></item>
        /// <item><description>ExceptionWithMessageFunctional</description></item>
        /// <item><description>ExceptionWithDataFunctional</description></item>
        /// <item><description>ExceptionWithReportFunctional</description></item>
        /// <item><description>ExceptionSessionExpired</description></item>
        /// <item><description>ExceptionUnknown</description></item></list>
        /// </summary>
        /// <param name="productionUnitId">Production unit id.</param>
        /// <param name="sowId">Sow id.</param>
        /// <param name="addedTreatments">The list of added treatments.</param>
        /// <param name="updatedTreatments">The list of updated treatments.</param>
        /// <param name="deletedTreatmentIds">The list of deleted treatment ids.</param>
        /// <param name="today">Present day.</param>
        /// <param name="farmId">Farm id.</param>
        /// <returns>Adult : sow saved.</returns>
        public virtual Lanlavik.Data.BusinessResult<SowSheet> SavePigletHealthTreatments(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Guid sowId, System.Collections.Generic.List<SowSheetPigletHealthTreatment> addedTreatments, System.Collections.Generic.List<SowSheetPigletHealthTreatment> updatedTreatments, System.Collections.Generic.List<System.Guid> deletedTreatmentIds, System.DateTime today)
        {
            // The hook name must match the AfterCall name.
            this.BeforeCall("SavePigletHealthTreatments");
            try {
                // This differs from the breeder variant by the extra today argument, passed on
                // unchanged.
                return this.InnerInterface.SavePigletHealthTreatments(specificationId, farmId, productionUnitId, sowId, addedTreatments, updatedTreatments, deletedTreatmentIds, today);
            } catch (System.ServiceModel.FaultException fault) {
                // A fault is rethrown after the hook, never retried.
                this.OnFaultException(fault);
                throw;
            } catch (System.Exception ex) {
                // On a non-fault failure the batch may be resent once if the hook agrees.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry sends the same lists and the same today value.
                        return this.InnerInterface.SavePigletHealthTreatments(specificationId, farmId, productionUnitId, sowId, addedTreatments, updatedTreatments, deletedTreatmentIds, today);
                    } catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // AfterCall runs once on every path out.
                this.AfterCall("SavePigletHealthTreatments");
            }
        }
    }
}
