/*
 * Client-side proxies for three service contracts: sow localization changes, boar management and
 * boar AI export. Each class implements its interface by forwarding every method to
 * InnerInterface, which it inherits from ServiceProxyBase, and each constructor only hands its
 * four arguments to that base. Every method follows the same path. It calls BeforeCall with the
 * operation name, then makes the call. A FaultException goes to OnFaultException and is rethrown.
 * Any other exception is offered to OnExceptionCall, which may allow exactly one retry, and a
 * failure of that retry goes to OnExceptionSecondCall. AfterCall then runs in the finally block.
 * The methods are virtual, so a subclass can override single operations and keep the rest.
 */
namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations {
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    /// <summary>
    /// Service proxy.
    /// </summary>
    public class IChangeLocalizationService_Proxy : ServiceProxyBase<IChangeLocalizationService>, IChangeLocalizationService {
        
        /// <summary>
        /// Initializes a new instance of the IChangeLocalizationService_Proxy class.
        /// </summary>
        public IChangeLocalizationService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// See <see cref="IChangeLocalizationService.UpdateSowsLocalization"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateSowsLocalization(System.Guid productionUnitId, System.Collections.Generic.List<ChangeLocalization> localizationSows) {
            // BeforeCall sits outside the try, so if it throws, neither the catch handlers nor the
            // AfterCall in the finally run. Only calls that got past this hook are paired with an
            // AfterCall.
            this.BeforeCall("UpdateSowsLocalization");
            try {
                    // This is the first attempt. Its result is returned directly and the catch
                    // blocks are skipped, but the finally still runs AfterCall before control goes
                    // back to the caller.
                    return this.InnerInterface.UpdateSowsLocalization(productionUnitId, localizationSows);
            }
            catch (System.ServiceModel.FaultException exception) {
                // Catch clauses are tested in order, so a FaultException stops here and never
                // reaches the System.Exception handler below. A fault from the service is
                // therefore reported to OnFaultException and is never retried.
                this.OnFaultException(exception);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so the caller sees the fault unchanged after the hook has run.
                throw;
            }
            catch (System.Exception exception) {
                // Every non-fault exception lands here. The boolean from OnExceptionCall alone
                // decides what happens next: true allows one more attempt, false rethrows the
                // first exception.
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retry passes the same productionUnitId and the same list reference
                        // again. There is no loop, so at most two calls reach InnerInterface for
                        // one proxy call.
                        return this.InnerInterface.UpdateSowsLocalization(productionUnitId, localizationSows);
                    }
                    catch (System.Exception secondException) {
                        // Any exception from the retry comes here, including a FaultException,
                        // because this handler catches System.Exception. So a fault on the second
                        // attempt goes to OnExceptionSecondCall, not OnFaultException, and it
                        // replaces the first exception as the one the caller receives.
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    // When OnExceptionCall returns false, no retry happens and the first exception
                    // is rethrown as it was.
                    throw;
                }
            }
            finally {
                // The finally runs on every exit that got past BeforeCall: a return from the first
                // try, a return from the retry, or any rethrow. This keeps BeforeCall and
                // AfterCall paired for each operation.
                this.AfterCall("UpdateSowsLocalization");
            }
        }
        
        /// <summary>
        /// See <see cref="IChangeLocalizationService.LoadSows"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ChangeLocalizationSow>> LoadSows(System.Guid productionUnitId, string text, int nb) {
            // Both LoadSows overloads pass the same string "LoadSows" to BeforeCall and AfterCall.
            // Those hooks cannot tell the text search from the id lookup by this name.
            this.BeforeCall("LoadSows");
            try {
                    // text and nb go to the service exactly as given. The proxy does no checks, so
                    // a null or empty text and any nb, including zero or a negative number, are
                    // left to the service to handle.
                    return this.InnerInterface.LoadSows(productionUnitId, text, nb);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                // The same single-retry rule applies here: a non-fault exception is retried only
                // when OnExceptionCall returns true.
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retried search uses the same text and nb, so on success it asks the
                        // service the same question as the first attempt.
                        return this.InnerInterface.LoadSows(productionUnitId, text, nb);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadSows");
            }
        }
        
        /// <summary>
        /// See <see cref="IChangeLocalizationService.LoadSows"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<ChangeLocalizationSow>> LoadSows(System.Guid productionUnitId, System.Collections.Generic.List<System.Guid> ids) {
            // This overload selects sows by a list of ids instead of a text search, yet it reports
            // the same operation name as the overload above.
            this.BeforeCall("LoadSows");
            try {
                    // The ids list is forwarded untouched. A null or empty list reaches the
                    // service as it is, and the proxy adds no special case for either.
                    return this.InnerInterface.LoadSows(productionUnitId, ids);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.LoadSows(productionUnitId, ids);
                    }
                    catch (System.Exception secondException) {
                        // If the second lookup also fails, OnExceptionSecondCall sees only that
                        // second exception, and the first one is lost to the caller.
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadSows");
            }
        }
    }
}
namespace Lanlavik.Porc.Core.Breeding.Boars {
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    /// <summary>
    /// Service proxy.
    /// </summary>
    public class IBoarService_Proxy : ServiceProxyBase<IBoarService>, IBoarService {
        
        /// <summary>
        /// Initializes a new instance of the IBoarService_Proxy class.
        /// </summary>
        public IBoarService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadBoarsAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<BoarAILoaded> LoadBoarsAI(System.Guid userId, System.Guid farmId, System.DateTime today) {
            // The two LoadBoarsAI overloads also share one operation name for BeforeCall and
            // AfterCall, even though they return different result types.
            this.BeforeCall("LoadBoarsAI");
            try {
                    // today comes from the caller and is not read from a clock here. Both the
                    // first attempt and any retry therefore send the same date.
                    return this.InnerInterface.LoadBoarsAI(userId, farmId, today);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retry reuses userId, farmId and today exactly, so both attempts
                        // describe the same request.
                        return this.InnerInterface.LoadBoarsAI(userId, farmId, today);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadBoarsAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadBoarsAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<BoarAI>> LoadBoarsAI(System.Guid userId, System.Guid farmId, BoarAIFilter filter, System.DateTime today) {
            // The filtered overload returns a list of BoarAI rather than a BoarAILoaded result,
            // but it follows the same hook and retry sequence.
            this.BeforeCall("LoadBoarsAI");
            try {
                    // filter is a reference passed as is. A null filter is not replaced with a
                    // default here, so how it is handled is up to the service.
                    return this.InnerInterface.LoadBoarsAI(userId, farmId, filter, today);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.LoadBoarsAI(userId, farmId, filter, today);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadBoarsAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.AddBoarAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult AddBoarAI(int specificationId, System.Guid farmId, BoarAI boar, System.DateTime today) {
            // AddBoarAI is a write, and it goes through the same retry path as the reads. Whether
            // a failed add may be sent again depends only on OnExceptionCall.
            this.BeforeCall("AddBoarAI");
            try {
                    return this.InnerInterface.AddBoarAI(specificationId, farmId, boar, today);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retry sends the same boar object a second time. The proxy has no way
                        // to know whether the first attempt took effect on the service before the
                        // exception.
                        return this.InnerInterface.AddBoarAI(specificationId, farmId, boar, today);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("AddBoarAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.UpdateBoarAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateBoarAI(int specificationId, System.Guid farmId, BoarAI boar, System.DateTime today) {
            this.BeforeCall("UpdateBoarAI");
            try {
                    // The update forwards specificationId, farmId, boar and today in the same
                    // order as AddBoarAI, and it returns a plain BusinessResult with no payload.
                    return this.InnerInterface.UpdateBoarAI(specificationId, farmId, boar, today);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // Like the add, a retried update resends the same boar. The only guard
                        // against a second write is the decision made by OnExceptionCall.
                        return this.InnerInterface.UpdateBoarAI(specificationId, farmId, boar, today);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("UpdateBoarAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.DeleteBoarsAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<System.Guid>> DeleteBoarsAI(System.Guid farmId, System.Collections.Generic.List<System.Guid> breederIds) {
            this.BeforeCall("DeleteBoarsAI");
            try {
                    // The service returns a list of Guids wrapped in a BusinessResult, and the
                    // proxy hands it back without inspecting it.
                    return this.InnerInterface.DeleteBoarsAI(farmId, breederIds);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retry asks for the same breederIds to be deleted again, using the
                        // same list reference that went to the first attempt.
                        return this.InnerInterface.DeleteBoarsAI(farmId, breederIds);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("DeleteBoarsAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.SearchBoar"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<BoarSearch>> SearchBoar(System.Guid farmId, string additionalNo) {
            this.BeforeCall("SearchBoar");
            try {
                    // additionalNo is passed through without trimming or validation, so an empty
                    // or null value reaches the service unchanged.
                    return this.InnerInterface.SearchBoar(farmId, additionalNo);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.SearchBoar(farmId, additionalNo);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("SearchBoar");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadBoars"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<BoarLookup>> LoadBoars(int specificationId, System.Guid farmId, System.Guid productionUnitId, System.Nullable<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin> boarOrigin, System.DateTime coveringDate, string text, int nb, 
                    System.DateTime today) {
            // This LoadBoars overload takes eight arguments. It shares the name "LoadBoars" with
            // the four-argument overload further down, so hook logging cannot tell them apart.
            this.BeforeCall("LoadBoars");
            try {
                    // boarOrigin is a nullable enum, and null is forwarded as null. The proxy does
                    // not choose a default origin.
                    return this.InnerInterface.LoadBoars(specificationId, farmId, productionUnitId, boarOrigin, coveringDate, text, nb, today);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retry repeats every one of the eight arguments, including
                        // coveringDate and today, so the second attempt matches the first exactly.
                        return this.InnerInterface.LoadBoars(specificationId, farmId, productionUnitId, boarOrigin, coveringDate, text, nb, today);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadBoars");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.ImportBoarsAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Boars.Imports.ImportBoarAIReport> ImportBoarsAI(int specificationId, System.Nullable<System.Guid> farmGroupId, System.Guid farmId, Lanlavik.Porc.Core.Breeding.Boars.Imports.ImportBoarAISetting setting, 
                    System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Boars.Imports.ImportBoarAIData> boars, System.DateTime today) {
            // ImportBoarsAI sends a whole batch in one call: a setting object plus the list of
            // boars. Like every other method, it still allows at most one retry.
            this.BeforeCall("ImportBoarsAI");
            try {
                    // farmGroupId is nullable and is forwarded even when it has no value. Only
                    // farmId is required by the signature.
                    return this.InnerInterface.ImportBoarsAI(specificationId, farmGroupId, farmId, setting, boars, today);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // A retry resubmits the entire boars list. The proxy cannot see which rows
                        // the first attempt may already have processed.
                        return this.InnerInterface.ImportBoarsAI(specificationId, farmGroupId, farmId, setting, boars, today);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("ImportBoarsAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadBoars"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Breeding.Boars.Results.BoarResult>> LoadBoars(System.Guid farmId, System.Collections.Generic.List<System.Guid> productionUnitIds, string text, int nb) {
            // This overload filters by a list of production units instead of one unit, and it
            // returns BoarResult items rather than BoarLookup.
            this.BeforeCall("LoadBoars");
            try {
                    // productionUnitIds, text and nb pass straight through. Null or empty values
                    // are left to the service to interpret.
                    return this.InnerInterface.LoadBoars(farmId, productionUnitIds, text, nb);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.LoadBoars(farmId, productionUnitIds, text, nb);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadBoars");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.AnyBoarAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> AnyBoarAI(System.Guid farmId) {
            this.BeforeCall("AnyBoarAI");
            try {
                    // AnyBoarAI takes only a farm id, and the bool inside the BusinessResult comes
                    // entirely from the service.
                    return this.InnerInterface.AnyBoarAI(farmId);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.AnyBoarAI(farmId);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("AnyBoarAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.ExistBoarAI"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> ExistBoarAI(System.Guid farmId, string text) {
            this.BeforeCall("ExistBoarAI");
            try {
                    // ExistBoarAI checks by farm and text only, while ExistBoarFarm below also
                    // needs a productionUnitId. Apart from that, the two follow identical call
                    // paths.
                    return this.InnerInterface.ExistBoarAI(farmId, text);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.ExistBoarAI(farmId, text);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("ExistBoarAI");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.ExistBoarFarm"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<bool> ExistBoarFarm(System.Guid farmId, System.Guid productionUnitId, string text) {
            this.BeforeCall("ExistBoarFarm");
            try {
                    // text is forwarded unchanged, so any comparison rules such as case or
                    // whitespace belong to the service, not to this proxy.
                    return this.InnerInterface.ExistBoarFarm(farmId, productionUnitId, text);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.ExistBoarFarm(farmId, productionUnitId, text);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("ExistBoarFarm");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.SaveImportDefaultValue"/>.
        /// </summary>
        public virtual void SaveImportDefaultValue(System.Guid farmId, Lanlavik.Porc.Core.Breeding.Boars.Imports.ImportBoarAIDefaultValue defaultValue) {
            // SaveImportDefaultValue returns nothing. A successful first call simply leaves the
            // try, and the finally runs AfterCall.
            this.BeforeCall("SaveImportDefaultValue");
            try {
                this.InnerInterface.SaveImportDefaultValue(farmId, defaultValue);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // After a successful retry, this void method falls out of the catch block
                        // and returns normally once AfterCall has run. The first exception is not
                        // rethrown in that case.
                        this.InnerInterface.SaveImportDefaultValue(farmId, defaultValue);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("SaveImportDefaultValue");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadImportDefaultValue"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Breeding.Boars.Imports.ImportBoarAIDefaultValue> LoadImportDefaultValue(System.Guid farmId) {
            this.BeforeCall("LoadImportDefaultValue");
            try {
                    // LoadImportDefaultValue is the read counterpart of SaveImportDefaultValue and
                    // uses the same ImportBoarAIDefaultValue type, keyed by farmId.
                    return this.InnerInterface.LoadImportDefaultValue(farmId);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.LoadImportDefaultValue(farmId);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadImportDefaultValue");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadBoarsAILookup"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<BoarAILookup>> LoadBoarsAILookup(System.Guid farmId) {
            this.BeforeCall("LoadBoarsAILookup");
            try {
                    // The AI lookup is keyed by farm, while LoadBoarsFarmLookup below is keyed by
                    // production unit. Callers must pass the matching id.
                    return this.InnerInterface.LoadBoarsAILookup(farmId);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.LoadBoarsAILookup(farmId);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadBoarsAILookup");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.LoadBoarsFarmLookup"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<BoarFarmLookup>> LoadBoarsFarmLookup(System.Guid productionUnitId) {
            this.BeforeCall("LoadBoarsFarmLookup");
            try {
                    // productionUnitId is the only argument and is forwarded as is. The lookup
                    // list comes back inside the BusinessResult without changes.
                    return this.InnerInterface.LoadBoarsFarmLookup(productionUnitId);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        return this.InnerInterface.LoadBoarsFarmLookup(productionUnitId);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadBoarsFarmLookup");
            }
        }
        
        /// <summary>
        /// See <see cref="IBoarService.CreateResources"/>.
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<BoarResources> CreateResources(int specificationId, System.Nullable<System.Guid> farmGroupId, System.Guid farmId, BoarSearch searchboar) {
            this.BeforeCall("CreateResources");
            try {
                    // CreateResources forwards the BoarSearch it receives together with the
                    // optional farmGroupId. A null searchboar is not checked here.
                    return this.InnerInterface.CreateResources(specificationId, farmGroupId, farmId, searchboar);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // The retry sends the same searchboar and ids, so both attempts ask for
                        // resources for the same boar.
                        return this.InnerInterface.CreateResources(specificationId, farmGroupId, farmId, searchboar);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("CreateResources");
            }
        }
    }
}
namespace Lanlavik.Porc.Core.Breeding.Boars.Exports {
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Runtime.Proxies;
    using System;
    
    
    /// <summary>
    /// Service proxy.
    /// </summary>
    public class IExportBoarAIService_Proxy : ServiceProxyBase<IExportBoarAIService>, IExportBoarAIService {
        
        /// <summary>
        /// Initializes a new instance of the IExportBoarAIService_Proxy class.
        /// </summary>
        public IExportBoarAIService_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// See <see cref="IExportBoarAIService.ExportDataTask"/>.
        /// </summary>
        public virtual void ExportDataTask(System.Guid taskId, System.Guid taskQueueId) {
            // ExportDataTask returns nothing, so callers only learn of failure through the
            // rethrown exceptions, never through a result object.
            this.BeforeCall("ExportDataTask");
            try {
                // taskId and taskQueueId are passed on as they are. The proxy does not check
                // either Guid before calling the service.
                this.InnerInterface.ExportDataTask(taskId, taskQueueId);
            }
            catch (System.ServiceModel.FaultException exception) {
                this.OnFaultException(exception);
                throw;
            }
            catch (System.Exception exception) {
                if (this.OnExceptionCall(exception)) {
                    try {
                        // A retried export runs the same taskId and taskQueueId again. If the
                        // first attempt progressed before failing, the proxy cannot detect it.
                        this.InnerInterface.ExportDataTask(taskId, taskQueueId);
                    }
                    catch (System.Exception secondException) {
                        this.OnExceptionSecondCall(secondException);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // As in every other method, AfterCall runs for this export whether it succeeded,
                // was retried or threw.
                this.AfterCall("ExportDataTask");
            }
        }
    }
}
