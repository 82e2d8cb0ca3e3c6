/*
 * Client-side proxies, one per service interface, each built on ServiceProxyBase, which supplies
 * InnerInterface and the call hooks. Every method forwards its arguments unchanged to
 * InnerInterface inside one wrapper. BeforeCall comes first with the operation name, and AfterCall
 * runs in a finally block, so the two hooks bracket each call whether it returns or throws. A
 * FaultException goes to OnFaultException and is rethrown with no retry. Any other exception goes
 * to OnExceptionCall, whose true result allows one repeat with the same arguments; if that repeat
 * fails, OnExceptionSecondCall sees it before it is rethrown. Warning 1591 (missing XML comment on
 * a public member) is disabled here and restored at the end of the file.
 */
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Common.ImportDatabases {
    /// <summary>
    /// Implémentation du proxy pour le service <see cref="IImportDatabaseServiceStreaming" /> contacté via WCF/IWS
    /// </summary>
    public partial class IImportDatabaseServiceStreaming_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.ImportDatabases.IImportDatabaseServiceStreaming>, Lanlavik.Porc.Core.Common.ImportDatabases.IImportDatabaseServiceStreaming {
        
        /// <summary>
        /// The constructor passes all four arguments to ServiceProxyBase untouched and has no logic
        /// of its own. Which endpoint and configuration file are used, and how the context and
        /// service provider are held, is decided in the base class.
        /// </summary>
        public IImportDatabaseServiceStreaming_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Crée le fichier contenant les informations pour l'import de données dans le referentiel
        /// </summary>
        public virtual Lanlavik.Porc.Core.Common.ImportDatabases.ImportDatabaseRepositoryStreamingResponse CreateRepositoryFile(Lanlavik.Porc.Core.Common.ImportDatabases.ImportDatabaseRepositoryParameter parameter) {
            // The string given to BeforeCall and AfterCall is the method's own name, and every
            // proxy here keeps the two literals identical. A rename of the method should update
            // both so the hooks keep seeing one operation name.
            this.BeforeCall("CreateRepositoryFile");
            try {
                // On success the inner result is returned as is, and the finally block still runs
                // AfterCall before control reaches the caller.
                return this.InnerInterface.CreateRepositoryFile(parameter);
            }
            catch (System.ServiceModel.FaultException ex) {
                // This clause must stay before the general Exception clause, because C# rejects a
                // catch for a derived type placed after its base type. Typed FaultException<T>
                // faults derive from FaultException, so they land here too. The bare throw
                // rethrows the same exception object with its stack trace, and no second attempt
                // is ever made for a fault.
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                // The boolean from OnExceptionCall alone decides whether a retry happens, and
                // there is at most one. Example: the first call throws a TimeoutException, which
                // is not a fault. If OnExceptionCall returns true and the repeat succeeds, the
                // caller gets the second result and AfterCall runs once. If OnExceptionCall itself
                // throws, that exception escapes instead, and AfterCall still runs.
                if (this.OnExceptionCall(ex)) {
                    try {
                        // The retry reuses the same parameter reference that the first attempt
                        // received. It sits inside the outer catch, so no FaultException filter
                        // applies to it.
                        return this.InnerInterface.CreateRepositoryFile(parameter);
                    }
                    catch (System.Exception ex2) {
                        // Every failure of the second attempt lands here, a FaultException
                        // included. So a fault on the retry reaches OnExceptionSecondCall rather
                        // than OnFaultException, and the caller then sees the second exception,
                        // not the first.
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    // When no retry is allowed, the original exception from the first call
                    // propagates unchanged.
                    throw;
                }
            }
            finally {
                // This finally wraps both attempts, so AfterCall runs exactly once per proxy call,
                // whether through a first success, a retry success, a fault or a rethrow.
                this.AfterCall("CreateRepositoryFile");
            }
        }
        
        /// <summary>
        /// Importe les données issues d'un fichier dans une table du référentiel
        /// </summary>
        public virtual Lanlavik.Porc.Core.Common.ImportDatabases.ImportDatabaseResponse ImportTable(Lanlavik.Porc.Core.Common.ImportDatabases.ImportDatabaseStreamParameter parameter) {
            // The operation name must match the one given to AfterCall in the finally block below.
            this.BeforeCall("ImportTable");
            try {
                return this.InnerInterface.ImportTable(parameter);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.ImportTable(parameter);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("ImportTable");
            }
        }
    }
}


namespace Lanlavik.Porc.Core.Common.Images {
    /// <summary>
    /// Implémentation du proxy pour le service <see cref="IImageServiceStreaming" /> contacté via WCF/IWS
    /// </summary>
    public partial class IImageServiceStreaming_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.Images.IImageServiceStreaming>, Lanlavik.Porc.Core.Common.Images.IImageServiceStreaming {
        
        /// <summary>
        /// Like every proxy constructor here, it only forwards endpoint name, configuration file,
        /// client context and service provider to the base class.
        /// </summary>
        public IImageServiceStreaming_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Ajoute une image
        /// </summary>
        public virtual Lanlavik.ServiceModel.Streaming.ResponseBase AddImage(Lanlavik.Porc.Core.Common.Images.ImageStreamParameter image) {
            // AddImage follows the same bracket, with the image parameter as its single argument.
            // The hooks are called with "AddImage" before and after, even if both attempts throw.
            this.BeforeCall("AddImage");
            try {
                return this.InnerInterface.AddImage(image);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        // A second AddImage is sent only when OnExceptionCall approved it; a
                        // non-fault failure on the first attempt is the sole path here.
                        return this.InnerInterface.AddImage(image);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                // This runs after any of the return or throw paths above, so code in AfterCall
                // cannot observe which path was taken from this method alone.
                this.AfterCall("AddImage");
            }
        }
        
        /// <summary>
        /// Met à jour une image
        /// </summary>
        public virtual Lanlavik.ServiceModel.Streaming.ResponseBase UpdateImage(Lanlavik.Porc.Core.Common.Images.ImageStreamParameter image) {
            // The method is virtual, like each proxy method, so a subclass can replace this
            // wrapping for one operation without touching the others.
            this.BeforeCall("UpdateImage");
            try {
                return this.InnerInterface.UpdateImage(image);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.UpdateImage(image);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("UpdateImage");
            }
        }
        
        /// <summary>
        /// Supprime une image
        /// </summary>
        public virtual Lanlavik.ServiceModel.Streaming.ResponseBase DeleteImage(Lanlavik.Porc.Core.Common.Images.ImageParameter image) {
            // Unlike AddImage and UpdateImage, DeleteImage takes an ImageParameter rather than an
            // ImageStreamParameter, but the retry and hook sequence is identical.
            this.BeforeCall("DeleteImage");
            try {
                return this.InnerInterface.DeleteImage(image);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.DeleteImage(image);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("DeleteImage");
            }
        }
        
        /// <summary>
        /// Charge une image
        /// </summary>
        public virtual Lanlavik.Porc.Core.Common.Images.ImageStreamResponse LoadImage(Lanlavik.Porc.Core.Common.Images.ImageParameter image) {
            // LoadImage returns the ImageStreamResponse produced by the inner interface; the proxy
            // neither reads nor wraps it.
            this.BeforeCall("LoadImage");
            try {
                return this.InnerInterface.LoadImage(image);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadImage(image);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadImage");
            }
        }
    }
}


namespace Lanlavik.Porc.Core.Common.ExportDatas {
    /// <summary>
    /// Implémentation du proxy pour le service <see cref="IExportDataServiceStreaming" /> contacté via WCF/IWS
    /// </summary>
    public partial class IExportDataServiceStreaming_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.ExportDatas.IExportDataServiceStreaming>, Lanlavik.Porc.Core.Common.ExportDatas.IExportDataServiceStreaming {
        
        /// <summary>
        /// This class's only operation is LoadData, and its constructor adds nothing to the base.
        /// </summary>
        public IExportDataServiceStreaming_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Charge les données
        /// </summary>
        public virtual Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadResponse LoadData(Lanlavik.Porc.Core.Common.ExportDatas.ExportDataLoadParameter parameter) {
            // LoadData goes through BeforeCall, at most two forwarded calls and then AfterCall, in
            // that order, with "LoadData" as the name.
            this.BeforeCall("LoadData");
            try {
                return this.InnerInterface.LoadData(parameter);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadData(parameter);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadData");
            }
        }
    }
    
    /// <summary>
    /// Implémentation du proxy pour le service <see cref="IExportDataService" /> contacté via WCF/IWS
    /// </summary>
    public partial class IExportDataService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.ExportDatas.IExportDataService>, Lanlavik.Porc.Core.Common.ExportDatas.IExportDataService {
        
        /// <summary>
        /// The constructor's signature matches the streaming proxy above, so both can be built from
        /// the same four values.
        /// </summary>
        public IExportDataService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Sélectionner les données des exports référentiels pour un référentiel donnée
        /// </summary>
        /// <param name="repositoryIds">Identifiants du/des référentiels</param>
        /// <returns>Liste des exports</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.ExportDatas.RepositoryExportData>> LoadRepositoryExportDatas(System.Collections.Generic.List<System.Guid> repositoryIds) {
            // The same list instance is passed on both attempts, so anything the first attempt did
            // to it is what the retry receives.
            this.BeforeCall("LoadRepositoryExportDatas");
            try {
                return this.InnerInterface.LoadRepositoryExportDatas(repositoryIds);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadRepositoryExportDatas(repositoryIds);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadRepositoryExportDatas");
            }
        }
        
        /// <summary>
        /// Met à jour l'historique de L'export donnée
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult UpdateLastExportDataHistory(Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey exportKey, System.Collections.Generic.List<System.Guid> conceptIds, System.DateTime lastExportDate, System.Nullable<System.DateTime> startPeriodDate, System.Nullable<System.DateTime> endPeriodDate) {
            // All five arguments are forwarded in the same order on the first and second attempts.
            // The nullable period bounds are passed through as they are, null included, with no
            // check in the proxy.
            this.BeforeCall("UpdateLastExportDataHistory");
            try {
                return this.InnerInterface.UpdateLastExportDataHistory(exportKey, conceptIds, lastExportDate, startPeriodDate, endPeriodDate);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.UpdateLastExportDataHistory(exportKey, conceptIds, lastExportDate, startPeriodDate, endPeriodDate);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("UpdateLastExportDataHistory");
            }
        }
        
        /// <summary>
        /// Supprimer les données d'un export
        /// </summary>
        /// <param name="exportId">Identifiant de l'export</param>
        public virtual Lanlavik.Data.BusinessResult DeleteData(System.Guid exportId) {
            // DeleteData is wrapped like the other operations; the proxy itself makes no check on
            // the identifier, an empty Guid included.
            this.BeforeCall("DeleteData");
            try {
                return this.InnerInterface.DeleteData(exportId);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.DeleteData(exportId);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("DeleteData");
            }
        }
        
        /// <summary>
        /// Sélectionner l'erreur lors de la génération d'un export référentiel
        /// </summary>
        /// <param name="exportId">Identifiant de l'export</param>
        /// <returns>Erreur</returns>
        public virtual Lanlavik.Data.BusinessResult<string> LoadErrorData(System.Guid exportId) {
            // The BusinessResult<string> comes straight from the inner call, so any error text it
            // carries is whatever the service produced.
            this.BeforeCall("LoadErrorData");
            try {
                return this.InnerInterface.LoadErrorData(exportId);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadErrorData(exportId);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadErrorData");
            }
        }
    }
}


namespace Lanlavik.Porc.Core.Common.DataExchange {
    /// <summary>
    /// Implémentation du proxy pour le service <see cref="IDataExchangeService" /> contacté via WCF/IWS
    /// </summary>
    public partial class IDataExchangeService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.DataExchange.IDataExchangeService>, Lanlavik.Porc.Core.Common.DataExchange.IDataExchangeService {
        
        /// <summary>
        /// There is one parameterless operation in this class, and the constructor only defers to
        /// the base.
        /// </summary>
        public IDataExchangeService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Chercher les formats d’échange disponibles
        /// </summary>
        /// <returns>Liste des formats d'échanges</returns>
        public virtual Lanlavik.Data.BusinessResult<System.Collections.Generic.List<Lanlavik.Porc.Core.Common.DataExchange.DataExchangeFormat>> LoadDataExchangeFormats() {
            // With no arguments, a retry of LoadDataExchangeFormats repeats exactly the same
            // request.
            this.BeforeCall("LoadDataExchangeFormats");
            try {
                return this.InnerInterface.LoadDataExchangeFormats();
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadDataExchangeFormats();
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadDataExchangeFormats");
            }
        }
    }
}


namespace Lanlavik.Porc.Core.Common.Cockpits {
    /// <summary>
    /// Implémentation du proxy pour le service <see cref="ICockpitService" /> contacté via WCF/IWS
    /// </summary>
    public partial class ICockpitService_Proxy : Lanlavik.ServiceModel.Runtime.Proxies.ServiceProxyBase<Lanlavik.Porc.Core.Common.Cockpits.ICockpitService>, Lanlavik.Porc.Core.Common.Cockpits.ICockpitService {
        
        /// <summary>
        /// This proxy also wraps a single operation, and its construction matches every other proxy
        /// in the file.
        /// </summary>
        public ICockpitService_Proxy(string endpointConfigurationName, string wcfFileConfig, Lanlavik.ServiceModel.ClientContextBase context, Lanlavik.ServiceModel.ServiceProvider serviceProvider) : 
                base(endpointConfigurationName, wcfFileConfig, context, serviceProvider) {
        }
        
        /// <summary>
        /// Charge le cockpit de la spécification donnée
        /// </summary>
        public virtual Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Common.Cockpits.Cockpit> LoadCockpit(int specificationId, Lanlavik.Porc.Core.Common.POContext context, Lanlavik.Porc.Core.Common.Cockpits.CockpitPeriod period, Lanlavik.Porc.Core.Breeding.Results.BreedingCalculationKind calculationKind, System.DateTime today) {
            // Its five arguments, including the value passed as today, are captured once and sent
            // unchanged on a retry. A repeated call therefore uses the same date as the first
            // attempt, not a fresh one.
            this.BeforeCall("LoadCockpit");
            try {
                return this.InnerInterface.LoadCockpit(specificationId, context, period, calculationKind, today);
            }
            catch (System.ServiceModel.FaultException ex) {
                this.OnFaultException(ex);
                throw;
            }
            catch (System.Exception ex) {
                if (this.OnExceptionCall(ex)) {
                    try {
                        return this.InnerInterface.LoadCockpit(specificationId, context, period, calculationKind, today);
                    }
                    catch (System.Exception ex2) {
                        this.OnExceptionSecondCall(ex2);
                        throw;
                    }
                }
                else {
                    throw;
                }
            }
            finally {
                this.AfterCall("LoadCockpit");
            }
        }
    }
}

#pragma warning restore 1591
