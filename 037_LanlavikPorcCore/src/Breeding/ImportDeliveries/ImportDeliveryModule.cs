using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding.ImportDeliveries.Readers;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.DataExchange;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using System.Windows;
using Lanlavik.IO;
using Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Data.Query.Internal;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// Classe gérant le module d'import des entrées de reproducteurs.
    /// </summary>
    public class ImportDeliveryModule
        : POImportModule<ImportDeliveryWizard, ImportDeliveryWizardView>
    {
        #region Public static members

        /// <summary>
        /// Description du composant.
        /// </summary>
        public static readonly ObjectDescription<ImportDeliveryModule> Description = new ObjectDescription<ImportDeliveryModule>(ObjectScope.Module);

        /// <summary>
        /// Description du droit de navigation du module.
        /// </summary>
        public static readonly ViewValueProperty<ImportDeliveryModule, RightType> NavigationRightTypeProperty = new ViewValueProperty<ImportDeliveryModule, RightType>(
                  "NavigationRightType");

        #endregion Public static members

        #region Private classes

        private class DeliveryBreederDataForAsyncTask
        {
            #region Public properties
            /// <summary>
            /// Production sélectionnée
            /// </summary>
            public Guid ProductionUnitId { get; set; }
            /// <summary>
            /// Exploitation sélectionnée
            /// </summary>
            public Guid FarmId { get; set; }
            /// <summary>
            /// Identifiant de l'éditeur
            /// </summary>
            public int? ReportEditorId { get; set; }
            /// <summary>
            /// Reproducteurs à importer
            /// </summary>
            public List<ImportDeliveryBreeder> Breeders { get; set; }
            #endregion
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Droit de navigation dans la société.
        /// </summary>
        public RightType NavigationRightType
        {
            get
            {
                return GetValue(NavigationRightTypeProperty);
            }
            set
            {
                SetValue(NavigationRightTypeProperty, value);
            }
        }

        /// <summary>
        /// Contexte de navigation en cours.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        private NavigationManager _navigationManager = null;

        /// <summary>
        /// Gestionnaire de navigations.
        /// </summary>
        public NavigationManager NavigationManager
        {
            get { return _navigationManager; }
            private set { _navigationManager = value; }
        }

        #endregion Public properties

        #region Private methods

        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            // The new production unit is written to the shared navigation context before being
            // saved globally, so other screens follow the same unit.
            CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;

            // On enregistre le contexte de navigation en cours
            this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(CurrentNavigationContext);

            // When a file is already chosen, it is identified again because the editor
            // identification depends on the production unit.
            if (!(string.IsNullOrEmpty(this.CurrentItem.File.FileName)))
            {
                // Si le fichier est déjà chargé, on met à jour le contexte du Wizard
                FileNameChanged(this.CurrentItem.File.FileName, this.CurrentItem.File);
            }
        }

        private ImportDeliveryFile _lastFile { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructeur de la classe ImportDeliveryModule.
        /// </summary>
        public ImportDeliveryModule()
        {
            ImportDeliveryFileView.ImportDeliveryFileViewInstance.Initialized += ImportDeliveryFileViewInstance_Initialized;
            ImportDeliveryFileView.FileNameProperty.Changing += FileNameProperty_Changing;

            Manager.FirstExecuted += Manager_FirstExecuted;
        }
        #endregion constructor

        #region Override
        /// <summary>
        /// Méthode appelée lorsque le composant est initialisé.
        /// </summary>
        public override void OnInitialized()
        {
            // Appel de la classe de base
            base.OnInitialized();

            NavigationManager = new NavigationManager();
            NavigationManager.ProductionUnitId = CurrentNavigationContext.ProductionUnitId;
            // Switching production unit is allowed only when the user has more than one breeding
            // production unit.
            NavigationManager.NavigationRightType = CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Write : RightType.Read;

            NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;

            // On déplace le pointeur sur le 1er entité
            Manager.MoveCurrentToFirst();
        }

        #endregion

        #region private
        /// <summary>
        /// Evènement sur l'initialisation du FileView
        /// </summary>
        void ImportDeliveryFileViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ImportDeliveryFile, ImportDeliveryFileView> e)
        {
            if (!e.EntityView.FileName.IsEmpty())
            {
                FileNameChanged(e.EntityView.FileName, e.EntityView);
            }
        }

        /// <summary>
        /// Evènement au premier chargement du wizard
        /// </summary>
        void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // An empty file is set first, so the re-import check still has something to compare
            // with when loading the last import fails or nothing was imported before.
            _lastFile = new ImportDeliveryFile();

            // Chargement du dernier fichier d'import exploitation
            BusinessResult<ImportDeliveryFile> loadFileResult = ServiceProviderHelper<IImportDeliveryService>.Instance.LoadImportDeliveryFile(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());

            if (loadFileResult.IsSuccess)
            {
                _lastFile = loadFileResult.Value;
            }

            CurrentEntity = new ImportDeliveryWizard()
            {
                File = new ImportDeliveryFile() { FileName = _lastFile.FileName, FileDate = _lastFile.FileDate, FileSize = _lastFile.FileSize },
                Setting = new ImportDeliverySetting(),
                DeliveryBreeders = new List<ImportDeliveryBreeder>(),
                Report = new ImportDeliveryReport(),
                Progress = new ImportDeliveryProgress(),
            };
        }

        /// <summary>
        /// Méthode permettant de se déplacer sur l'étape suivante en fonction de l'étape courante.
        /// </summary>
        /// <param name="currentStep">Etape courante.</param>
        protected override void GoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null)
            {
                GoToStep(ImportStep.FileStep);
                return;
            }

            // si c'est l'étape de sélection, on déplace sur l'étape de progression
            if (currentStep.Id == ImportStep.FileStep)
            {
                GoToStep(ImportStep.ProgressionStep);
                return;
            }

            // Si c'est l'étape de progression, on déplace sur l'étape du rapport
            if (currentStep.Id == ImportStep.ProgressionStep)
            {
                GoToStep(ImportStep.ReportStep);

                #region Désalloue les ressources

                // The reader is used only for reading. It is released once importing is done,
                // before the report is shown.
                this.CurrentItem.File.Reader.Dispose();

                #endregion
            }
        }

        /// <summary>
        /// Méthode appelée lorsque le wizard est annulé.
        /// </summary>
        /// <param name="e">Les paramètres de l'évènement.</param>
        protected override void OnCancel(WizardFinishEventArgs e)
        {
            // On cancel the reader may never have been set, for example when no valid file was
            // chosen, so it is checked for null first.
            if (CurrentItem.File.Reader != null)
            {
                CurrentItem.File.Reader.Dispose();
            }
            base.OnCancel(e);
        }

        /// <summary>
        /// Méthode permettant de valider si l'étape courante est valide (dans cas où les opérations se font dans l'étape).
        /// </summary>
        /// <param name="currentStep">Etape courante.</param>
        protected override bool CanGoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null) throw new ArgumentNullException("currentStep");

            var canGoNext = true;
            BusinessResult result = new BusinessResult();

            // si c'est l'étape de sélection, on teste les données puis on change d'étape
            if (currentStep.Id == ImportStep.FileStep)
            {
                // Validation du formulaire
                canGoNext = this.CurrentItem.File.IsFileValid;

                if (canGoNext && result.IsSuccess)
                {
                    // cas du même fichier: on avertit l'utilisateur qu'il risque de doublonner les données
                    if (_lastFile.FileName == this.CurrentItem.File.UpdatingEntity.FileName
                        && _lastFile.FileSize == this.CurrentItem.File.UpdatingEntity.FileSize
                        && _lastFile.FileDate.Date.CompareTo(this.CurrentItem.File.UpdatingEntity.FileDate.Date) == 0
                        && _lastFile.FileDate.Hour == this.CurrentItem.File.UpdatingEntity.FileDate.Hour
                        && _lastFile.FileDate.Minute == this.CurrentItem.File.UpdatingEntity.FileDate.Minute
                        && _lastFile.FileDate.Second == this.CurrentItem.File.UpdatingEntity.FileDate.Second)
                    {

                        // Declining the confirmation blocks the step without adding an error, so
                        // nothing is read or reported.
                        canGoNext = DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.ImportDeliveries.ImportDeliveryForm.ConfirmReimport")) == MessageBoxResult.OK;
                    }
                    #region Lecture des données

                    if (canGoNext)
                    {
                        // Chargement des données pour l'exploitation
                        result.Merge(ReadData());

                        // A readable file that yields no breeders is refused here. This stops the
                        // wizard from reaching the progress step with nothing to import.
                        if (result.IsSuccess && CurrentItem.DeliveryBreeders.Count == 0)
                        {
                            result.AddError(BusinessErrorKindsCore.ImportDelivery.ImportNoDeliveryBreeders,
                                    "Core.Breeding.ImportDeliveries.Errors.ImportNoDeliveryBreeders");
                        }
                        // Business errors from reading block moving to the progress step. Breeders
                        // refused by the local rules do not block it; they stay in the list with
                        // their error kind.
                        canGoNext = result.IsSuccess;
                    }

                    #endregion
                }
            }

            CheckBusinessResult(result);
            return canGoNext;
        }

        /// <summary>
        /// Evènement sur le changement de chemin de fichier
        /// </summary>
        private void FileNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImportDeliveryFile, ImportDeliveryFileView, string> e)
        {
            FileNameChanged(e.ProposedValue, e.EntityView);
        }

        /// <summary>
        /// Méthode appelée quand le nom de fichier à importer a changé
        /// </summary>
        private void FileNameChanged(string fileName, ImportDeliveryFileView view)
        {
            var result = new BusinessResult();

            // The file is marked invalid up front. Every path that fails, or that finds no
            // readable file, leaves it invalid. It is set valid again only after format and editor
            // identification.
            view.IsFileValid = false;

            if(fileName.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryFileMandatory,
                    "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryFileMandatory");
            }

            Stream fileStream = null;

            // A path that does not exist adds no error. The stream stays null, so the file
            // silently stays invalid.
            if (result.IsSuccess && File.Exists(fileName))
            {

                // Récupération du fichier s'il est zipé ou non
                BusinessResult<Stream> fileResult = GetFileStream(fileName);
                result.Merge(fileResult);

                if (result.IsSuccess)
                {
                    fileStream = fileResult.Value;
                }
            }


            if (result.IsSuccess && fileStream != null)
            {
                view.UpdatingEntity.FileDate = (File.GetLastWriteTime(fileName));
                // The size is the length of the stream read. For a zip this is the size of the
                // unzipped entry, not of the archive. That size is what the re-import check
                // compares.
                view.UpdatingEntity.FileSize = fileStream.Length;

                // Identification du type de fichier
                BusinessResult<DataExchangeFormatIdentifyResult> format = InstanceFor<DataExchangeDataProvider>(DataExchangeDataProvider.Description).IdentifyDataExchangeFormat(
                    fileStream, ClientContext.Current.InstalledLicence.Country, DataExchangeKind.DataImport);

                result.Merge(format);

                if (result.IsSuccess && format.Value != null)
                {
                    // The reader is kept on the view and used later by ReadData. It is disposed
                    // when the wizard moves to the report step or is cancelled.
                    view.Reader = format.Value.Reader as IImportDeliveryReader;
                    view.FormatVersion = format.Value.Format.Version.ToString(2);

                    BusinessResult<DataExchangeRepositoryEditorIdentifyResult> repositoryEditor = InstanceFor<DataExchangeDataProvider>(DataExchangeDataProvider.Description).IdentifyRepositoryEditor(
                        ClientContext.Current.InstalledLicence.Country,
                        format.Value.Format,
                        format.Value.Reader,
                        UserContext.Current.Specification,
                        null,
                        CurrentNavigationContext.FarmGroupId,
                        CurrentNavigationContext.FarmId,
                        CurrentNavigationContext.ProductionUnitId
                        );
                    result.Merge(repositoryEditor);

                    if (result.IsSuccess && repositoryEditor.Value != null)
                    {
                        this.CurrentItem.Setting.BeginEdit();

                        this.CurrentItem.Setting.RepositoryEditorRightType = RightTypeHelper.VisibilityToRightType(repositoryEditor.Value.NeedUserValidation);

                        this.CurrentItem.Setting.RepositoryEditorIds = repositoryEditor.Value.RepositoryEditorIds;

                        // With one identified editor it is chosen directly. With several, the
                        // user's own setting is preferred when it is in the list, otherwise the
                        // first is taken. With an empty list no editor is set.
                        if (repositoryEditor.Value.RepositoryEditorIds.Count == 1)
                        {
                            this.CurrentItem.Setting.RepositoryEditorId = repositoryEditor.Value.RepositoryEditorIds[0];
                        }
                        else if (repositoryEditor.Value.RepositoryEditorIds.Count > 1)
                        {
                            // S'il y a plusieurs id dans la liste, on vérifie si le paramètre utilisateur est compatible avec la liste
                            if (repositoryEditor.Value.RepositoryEditorIds.Contains(UserContext.Current.Specification.RepositoryEditorId))
                            {
                                // L'id en paramétrage utilisateur est sélectionné par défaut
                                this.CurrentItem.Setting.RepositoryEditorId = UserContext.Current.Specification.RepositoryEditorId;
                            }
                            else
                            {
                                // Sinon on prend le 1er id de la liste
                                this.CurrentItem.Setting.RepositoryEditorId = repositoryEditor.Value.RepositoryEditorIds[0];
                            }
                        }
                    }
                }
                view.IsFileValid = result.IsSuccess;
            }
            CheckBusinessResult(result);
        }

        /// <summary>
        /// Retourne le stream associé au path passé en entrée, en tenant compte si c'est un fichier zipé ou pas.
        /// </summary>
        /// <param name="fileName">Nom du nom à importer</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type MemoryStream ne peut être libérée car elle est renvoyée en retour de la méthode")]
        private static BusinessResult<Stream> GetFileStream(string fileName)
        {
            BusinessResult<Stream> getFileRes = new BusinessResult<Stream>();

            // A memory stream is created first for the zip case; the plain-file branch replaces it
            // with a file stream. Either way the stream is returned to the caller and not disposed
            // here.
            getFileRes.Value = new MemoryStream();

            // Récupération du fichier s'il est zipé ou non 
            string ext = Path.GetExtension(fileName).ToUpperInvariant();

            if (Constants.ZipFileExtensions.Contains(ext))
            {
                // on recherche le fichier zipé
                using (IFileSetReader setReader = FileSetHelper.CreateFileSetReader(fileName))
                {
                    // A zip must hold exactly one file. An empty archive or one with several
                    // entries is refused.
                    if (setReader.Files.Count != 1)
                    {
                        getFileRes.AddError(BusinessErrorKindsCore.ImportDelivery.ImportZipContentInvalid,
                            "Core.Breeding.ImportDeliveries.Errors.ImportZipContentInvalid");
                    }

                    if (getFileRes.IsSuccess)
                    {
                        setReader.GetFileStream(setReader.Files[0], getFileRes.Value);
                        // The stream is rewound after copying so that format identification reads
                        // from the start.
                        getFileRes.Value.Seek(0, SeekOrigin.Begin);
                    }
                }
            }
            else
            {
                // Sinon le fichier n'est pas zipé
                getFileRes.Value = File.Open(fileName, FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
            }

            return getFileRes;
        }

        /// <summary>
        /// Méthode récupérant les données d'importation dans le fichier d'import reproducteur.
        /// </summary>
        private BusinessResult ReadData()
        {
            Wait.ShowWaitStatus();

            // The previous list is cleared first so that re-reading after a change of file or
            // production unit does not stack breeders from an earlier read.
            CurrentItem.DeliveryBreeders.Clear();

            BusinessResult<List<ImportDeliveryBreeder>> result = new BusinessResult<List<ImportDeliveryBreeder>>();

            BusinessResult<ProductionUnit> prodUnit =
                InstanceFor<FarmDataProvider>(FarmDataProvider.Description)
                    .LoadProductionUnit(CurrentNavigationContext.POContext, CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());

            string number = string.Empty;
            // If the production unit cannot be loaded, the site number passed to the reader is
            // empty rather than the read failing.
            if (prodUnit.IsSuccess && prodUnit.Value != null)
            {
                number = prodUnit.Value.SiteNumber;
            }

            result = CurrentItem.File.Reader.ReadImportDeliveryBreeders(CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), CurrentItem.Setting.UpdatingEntity, number, ClientContext.Current.InstalledLicence.Country);

            // Liste des pays avec les départements
            BusinessResult<List<Lanlavik.Progiciel.Data.PostalAddress.Country>> countries = InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);

            result.Merge(countries);

            if (result.IsSuccess)
            {
                // All breeders are normalized before any is checked. This order matters: the
                // checks run on normalized values.
                foreach (ImportDeliveryBreeder breeder in result.Value)
                {
                    // Normalisation
                    ImportDeliveryRule.Normalize(
                        breeder,
                        POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country),
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm);
                }

                // vérification des données
                foreach (ImportDeliveryBreeder breeder in result.Value)
                {
                    ImportDeliveryRule.CheckImportDelivery(
                        breeder,
                        UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm,
                        countries.Value,
                        DateTime.Today);

                    CurrentItem.DeliveryBreeders.AddEntityWithoutMove(breeder);
                }

                // Breeders are added without moving the current item, and the view is refreshed
                // once at the end rather than after each add.
                CurrentItem.DeliveryBreeders.Refresh();
            }
            return result;
        }

        #region Async task management
        /// <summary>
        /// Méthode appelée lors de la progression de la tâche asynchrone.
        /// </summary>
        /// <param name="e">Les informations de progression.</param>
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            // On ouvre l'objet d'état de la progression en écriture
            CurrentItem.Progress.BeginEdit();

            // On met à jour les informations de progression
            CurrentItem.Progress.PercentValue = e.ProgressPercentage;

            #region Recherche du libellé

            if (e.UserState != null && e.UserState is ProgressReportData)
            {
                var data = e.UserState as ProgressReportData;
                if (data != null)
                {
                    CurrentItem.Progress.Label = ApplicationResources.Instance.GetString(data.ResourceId, data.Parameters);
                }
            }

            #endregion
        }

        /// <summary>
        /// Retourne la méthode de traitement de la tâche asynchrone.
        /// </summary>
        protected override DoWorkEventHandler ExecuteTask
        {
            get
            {
                return new DoWorkEventHandler(ExecuteImportTask);
            }
        }
        /// <summary>
        /// Retourne les données nécessaires pour le traitement asynchrone.
        /// </summary>
        /// <returns>Les informations pour l'import.</returns>
        protected override object GetDataForTask()
        {
            return new DeliveryBreederDataForAsyncTask()
            {
                ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                FarmId = CurrentNavigationContext.FarmId.GetValueOrDefault(),
                ReportEditorId = CurrentItem.Setting.RepositoryEditorId,
                Breeders = CurrentItem.DeliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.NoError).Select(item => item.Entity).ToList()
            };
        }


        /// <summary>
        /// Methode exécuté dans un thread secondaire pour importer les données.
        /// </summary>
        private void ExecuteImportTask(object sender, DoWorkEventArgs e)
        {
            // The sender and argument are cast with 'as' and then used directly. This relies on
            // the base class running this task on a BackgroundWorker with the object built by
            // GetDataForTask.
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            DeliveryBreederDataForAsyncTask param = e.Argument as DeliveryBreederDataForAsyncTask;

            BusinessResult<ImportDeliveryReport> result = new BusinessResult<ImportDeliveryReport>() { Value = new ImportDeliveryReport() };

            // Breeders go to the import service in batches of 400. The count is always the number
            // of batches plus one: 400 breeders gives 2 batches, the second empty, and an empty
            // list gives 1 empty batch. So the service is called at least once even when nothing
            // is importable.
            int nbTrtOper = 400;
            int nbOper = param.Breeders.Count / nbTrtOper + 1;
            #region Traitement des truies
            for (int i = 0; i < nbOper; i++)
            {
                // Cancellation is checked only between batches. A batch already sent runs to the
                // end, and breeders imported before the cancel stay imported.
                if (worker.CancellationPending)
                {
                    result.Value.IsCanceled = true;
                    break;
                }
                // Le pourcentage est calculé de manière linéaire par rapport au nombre d'opérations à effectuer.
                int percent = i * (100 / nbOper);

                worker.ReportProgress(
                    percent, 
                    new ProgressReportData()
                    {
                        ResourceId = "Core.Breeding.ImportDeliveries.ImportDeliveryForm.Report",
                        Parameters = new object[] { Math.Min(i * nbTrtOper, param.Breeders.Count), param.Breeders.Count }
                    });

                List<ImportDeliveryBreeder> breedersTrt = new List<ImportDeliveryBreeder>();
                // The upper bound is clamped to the list size, so the last, partial batch stops at
                // the final breeder. The extra batch that starts at the total gets an empty list.
                for (int y = i * nbTrtOper; y < Math.Min((i + 1) * nbTrtOper, param.Breeders.Count); y++)
                {
                    breedersTrt.Add(param.Breeders[y]);
                }
                // Import des truies
                BusinessResult<ImportDeliveryReport> resReport = ServiceProviderHelper<IImportDeliveryService>.Instance.ImportDeliveryBreeder(
                        UserContext.Current.Specification.Id,
                        param.FarmId,
                        param.ReportEditorId,
                        breedersTrt,
                        DateTime.Today);

                result.Merge(resReport);

                // Per-batch lists are appended to the accumulated report. Merge handles only the
                // business errors, not these lists.
                result.Value.ImportedBreeders.AddRange(resReport.Value.ImportedBreeders);
                // Ajout des Mixte controlleur
                if (i == 0)
                {
                    // Breeders refused locally during validation are never sent to the service.
                    // They are added to the report only once, on the first batch, so they are not
                    // repeated for each batch.
                    result.Value.RefusedBreedersAdditionalNo.AddRange(CurrentItem.DeliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.RefusedBreederAdditionalNo).Select(item => item.Entity));
                }
                result.Value.RefusedBreedersAdditionalNo.AddRange(resReport.Value.RefusedBreedersAdditionalNo);
                // Ajout des mixte sexe
                if (i == 0)
                {
                    // Breeders refused locally for mixed sex are added once, on the first batch,
                    // for the same reason. The service's own sex refusals are not merged here.
                    result.Value.RefusedBreedersSex.AddRange(CurrentItem.DeliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.MixedSex).Select(item => item.Entity));
                }
                result.Value.RefusedBreedersExist.AddRange(resReport.Value.RefusedBreedersExist);
                result.Value.RefusedBreedersOthers.AddRange(resReport.Value.RefusedBreedersOthers);
            }
            #endregion

            // Sauvegarde du fichier lu
            if (!result.Value.IsCanceled)
            {
                ServiceProviderHelper<IImportDeliveryService>.Instance.SaveImportDeliveryFile(
                    param.ProductionUnitId,
                    CurrentItem.File.UpdatingEntity);
            }

            e.Result = result;
        }

        /// <summary>
        /// Methode exécuté à la fin de la tâche asynchrone
        /// </summary>
        /// <param name="e">Les informations de fin de tâche.</param>
        protected override void OnEndTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            // on a le résultat de l'import des données
            BusinessResult<ImportDeliveryReport> result = e.Result as BusinessResult<ImportDeliveryReport>;
            // The report is set without opening an edit on the wizard, so showing the result does
            // not mark the wizard as modified.
            CurrentItem.SetValueWithoutEdit(ImportDeliveryWizardView.ReportProperty, result.Value);
        }
        #endregion
        #endregion
    }
}
