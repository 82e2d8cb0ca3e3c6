namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{
    #region Using directives.
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ServiceModel;
    using System.Windows.Controls;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Query;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Boars.Imports.Readers;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.DataExchange;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.Data.PostalAddress;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;
    using Lanlavik.Reporting;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    #endregion

    /// <summary>
    /// Defines the boar AI import module.
    /// </summary>
    public class ImportBoarAIModule : POImportModule<ImportBoarAI, ImportBoarAIView>
    {
        #region Description
        /// <summary>
        /// Description of the current object.
        /// </summary>
        public static readonly ObjectDescription<ImportBoarAIModule> Description = new ObjectDescription<ImportBoarAIModule>(ObjectScope.Instance);
        #endregion

        #region Command properties
        /// <summary>
        /// Command applying the boars filters.
        /// </summary>
        public static readonly ViewCommandProperty<ImportBoarAIModule> ApplyFiltersCommandProperty = new ViewCommandProperty<ImportBoarAIModule>("ApplyFiltersCommand", new EventHandler<ViewCommandExecutedEventArgs<ImportBoarAIModule>>(ApplyFiltersCommandProperty_Execute));

        /// <summary>
        /// Command clearing the boars filters.
        /// </summary>
        public static readonly ViewCommandProperty<ImportBoarAIModule> ClearFiltersCommandProperty = new ViewCommandProperty<ImportBoarAIModule>("ClearFiltersCommand", new EventHandler<ViewCommandExecutedEventArgs<ImportBoarAIModule>>(ClearFiltersCommandProperty_Execute));
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportBoarAIModule" /> class.
        /// </summary>
        public ImportBoarAIModule()
            : base()
        {
            // Subscribe to changing and changed events of FileName.
            ImportBoarAIFileView.FileNameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ImportBoarAIFile, ImportBoarAIFileView, string>>(FileNameProperty_Changing);
            ImportBoarAIFileView.FileNameProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ImportBoarAIFile, ImportBoarAIFileView, string>>(FileNameProperty_Changed);
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);
            this.Manager.MoveCurrentToFirst();
        }
        #endregion

        #region Public properties
        #region CurrentNavigationContext

        /// <summary>
        /// Gets the CurrentNavigationContext.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Gets the command applying the boars filters.
        /// </summary>
        public ViewCommand ApplyFiltersCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(ApplyFiltersCommandProperty);
            }
        }

        /// <summary>
        /// Gets the command clearing the boars filters.
        /// </summary>
        public ViewCommand ClearFiltersCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(ClearFiltersCommandProperty);
            }
        }
        #endregion
        #endregion

        #region Methods
        #region Initiliaze
        /// <summary>
        /// Initilizes the module.
        /// </summary>
        public void Initialize()
        {
            if (this.CurrentItem != null)
            {
                ////en fonction des paramétrage de la pref utilisateur et des lookup des centres IA
                BusinessResult<ImportBoarAIDefaultValue> result = ServiceProviderHelper<IBoarService>.Instance.LoadImportDefaultValue(CurrentNavigationContext.FarmId.Value);
                // The saved file name of this farm is reused only if it still exists on disk and
                // passes the format checks; otherwise the file step starts empty.
                if (this.CheckBusinessResult(result) && result.Value != null && !string.IsNullOrWhiteSpace(result.Value.FileName) && File.Exists(result.Value.FileName))
                {
                    this.CurrentItem.File.BeginEdit();
                    if (this.CheckFile(result.Value.FileName, this.CurrentItem.File).IsSuccess)
                    {
                        this.CurrentItem.File.FileName = result.Value.FileName;
                    }
                }
            }
        }
        #endregion

        #region Override Methods
        #region  Manager executed
        /// <summary>
        /// Set the current entity when the first executed is called.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.ExecutedEventArgs"/> instance containing the event data.</param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Affects a new entity with default values.
            this.CurrentEntity = new ImportBoarAI()
            {
                File = new ImportBoarAIFile(),
                Setting = new ImportBoarAISetting(),
                Boars = new List<ImportBoarAIData>(),
                Report = new ImportBoarAIReport(),
                Progress = new ImportBoarAIProgress(),
                BoarsFilter = new ImportBoarAIFilter() { AvailableAt = DateTime.Today },
            };
        }
        #endregion

        #region FileName changed
        /// <summary>
        /// FileName changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{FileView, FileDescription, String}"/> instance containing the event data.</param>
        private void FileNameProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImportBoarAIFile, ImportBoarAIFileView, string> e)
        {
            // Enregistre le path du fichier nouvellement sélectionné.
            if (!String.IsNullOrWhiteSpace(e.CurrentValue))
            {
                // Each non-blank selected file is saved as this farm's default, so the next import
                // of the same farm starts with it.
                ImportBoarAIDefaultValue value = new ImportBoarAIDefaultValue();
                value.FileName = e.CurrentValue;
                ServiceProviderHelper<IBoarService>.Instance.SaveImportDefaultValue(CurrentNavigationContext.FarmId.Value, value);
            }
        }
        #endregion

        #region FileName changing
        /// <summary>
        /// Check if isnot empty filename.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs{FileView, FileDescription, String}"/> instance containing the event data.</param>
        private void FileNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImportBoarAIFile, ImportBoarAIFileView, string> e)
        {
            BusinessResult result = new BusinessResult();

            // The file is marked invalid before any check, so a rejected or blank name never
            // leaves a previous file's valid state in place.
            e.EntityView.IsFileValid = false;

            if (String.IsNullOrWhiteSpace(e.ProposedValue))
            {
                result.AddError(BusinessErrorKindsCore.BoarAI.ImportFileMandatory, "Core.Breeding.Boars.Errors.ImportFileMandatory");
            }

            // The format is only checked once the name is known to be non-blank.
            if (result.IsSuccess)
            {
                result.Merge(CheckFile(e.ProposedValue, e.EntityView));
            }

            this.CheckBusinessResult(result);
        }

        /// <summary>
        /// Check selected file.
        /// </summary>
        /// <param name="fileName">string of file name.</param>
        /// <param name="view">view file.</param>
        /// <returns>Business result.</returns>
        private BusinessResult CheckFile(string fileName, ImportBoarAIFileView view)
        {
            BusinessResult result = new BusinessResult();
            Stream stream = null;

            // A name pointing to no existing file yields a successful result with no stream, so
            // IsFileValid stays false without any error being reported.
            if (result.IsSuccess && File.Exists(fileName))
            {
                BusinessResult<Stream> getFileStreamResult = GetFileStream(fileName);
                result.Merge(getFileStreamResult);
                if (result.IsSuccess)
                {
                    stream = getFileStreamResult.Value;
                }
            }

            // Format file validation.
            if (result.IsSuccess && stream != null)
            {
                BusinessResult<DataExchangeFormatIdentifyResult> identifyFormatResult = this.InstanceFor<DataExchangeDataProvider>(
                    DataExchangeDataProvider.Description).IdentifyDataExchangeFormat(
                    stream,
                    ClientContext.Current.InstalledLicence.Country,
                    DataExchangeKind.Import);
                result.Merge(identifyFormatResult);
                if (result.IsSuccess && identifyFormatResult.Value != null)
                {
                    // The identified reader is kept on the view; it is used later by ReadData and
                    // disposed when leaving the data step or on cancel.
                    view.Reader = identifyFormatResult.Value.Reader as IBoarAIReader;
                    // Keeps only major and minor parts of the format version, e.g. 2.1.
                    view.FormatVersion = identifyFormatResult.Value.Format.Version.ToString(2);
                    BusinessResult<DataExchangeRepositoryEditorIdentifyResult> editorIdentifyResult = this.InstanceFor<DataExchangeDataProvider>(
                            DataExchangeDataProvider.Description).IdentifyRepositoryEditor(
                            ClientContext.Current.InstalledLicence.Country,
                            identifyFormatResult.Value.Format,
                            identifyFormatResult.Value.Reader,
                            UserContext.Current.Specification);
                    result.Merge(editorIdentifyResult);
                    if (result.IsSuccess && editorIdentifyResult.Value != null)
                    {
                        this.CurrentItem.Setting.BeginEdit();
                        this.CurrentItem.Setting.RepositoryEditorRightType = RightTypeHelper.VisibilityToRightType(editorIdentifyResult.Value.NeedUserValidation);
                        this.CurrentItem.Setting.RepositoryEditorIds = editorIdentifyResult.Value.RepositoryEditorIds;
                        // With a single repository editor it is chosen directly; with several, the
                        // user's own editor is preferred when listed, otherwise the first one;
                        // with none, the editor id is left unchanged.
                        if (editorIdentifyResult.Value.RepositoryEditorIds.Count == 1)
                        {
                            this.CurrentItem.Setting.RepositoryEditorId = editorIdentifyResult.Value.RepositoryEditorIds[0];
                        }
                        else if (editorIdentifyResult.Value.RepositoryEditorIds.Count > 1)
                        {
                            if (editorIdentifyResult.Value.RepositoryEditorIds.Contains(UserContext.Current.Specification.RepositoryEditorId))
                            {
                                this.CurrentItem.Setting.RepositoryEditorId = UserContext.Current.Specification.RepositoryEditorId;
                            }
                            else
                            {
                                this.CurrentItem.Setting.RepositoryEditorId = editorIdentifyResult.Value.RepositoryEditorIds[0];
                            }
                        }
                    }
                }

                view.IsFileValid = result.IsSuccess;
            }

            return result;
        }

        /// <summary>
        /// Check the selected file and return the file stream.
        /// </summary>
        /// <param name="fileName">Path of the file name to check.</param>
        /// <returns>Return business result and MemoryStream of the file data.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type MemoryStream ne peut être libérée car elle est renvoyée en retour de la méthode")]
        private static BusinessResult<Stream> GetFileStream(string fileName)
        {
            BusinessResult<Stream> result = new BusinessResult<Stream>();

            // A memory stream is created up front because a zip entry is extracted into it; for
            // plain files it is replaced by a read-only file stream.
            result.Value = new MemoryStream();
            // Controle d'un fichier zip
            string ext = Path.GetExtension(fileName).ToUpperInvariant();
            // The extension is upper-cased so the check against the zip extension list ignores
            // case.
            if (Constants.ZipFileExtensions.Contains(ext))
            {
                using (Lanlavik.IO.IFileSetReader reader = Lanlavik.IO.FileSetHelper.CreateFileSetReader(fileName))
                {
                    // Le fichier zip doit contenir un et un seul fichier
                    if (reader.Files.Count != 1)
                    {
                        result.AddError(BusinessErrorKindsCore.BoarAI.ImportZipContentInvalid, "Core.Breeding.Boars.Errors.ImportZipContentInvalid");
                    }

                    // On peut extraire le fichier interne pour le lire
                    if (result.IsSuccess)
                    {
                        reader.GetFileStream(reader.Files[0], result.Value);
                        // Rewinds after extraction so format identification reads from the start
                        // of the content.
                        result.Value.Seek(0, SeekOrigin.Begin);
                    }
                }
            }
            else
            {
                // FileShare.ReadWrite allows opening a file another program still has open for
                // writing.
                result.Value = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }

            return result;
        }
        #endregion

        #region ReadData
        /// <summary>
        /// Read import boar AI file.
        /// </summary>
        /// <returns>Business result of the reading.</returns>
        private BusinessResult ReadData()
        {
            // Affiche le cadenas avec animation
            Wait.ShowWaitStatus();

            // Clearing first keeps boars from an earlier read from piling up when the file step is
            // validated again.
            this.CurrentItem.Boars.Clear();

            BusinessResult<List<ImportBoarAIData>> result = new BusinessResult<List<ImportBoarAIData>>();
            result = this.CurrentItem.File.Reader.ReadBoarAIs(this.CurrentItem.Setting.UpdatingEntity);

            BusinessResult<List<Country>> getCounitriesResult = this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);
            result.Merge(getCounitriesResult);
            if (result.IsSuccess)
            {
                foreach (ImportBoarAIData boar in result.Value)
                {
                    // Boars are normalized with the licence country code and the farm's
                    // identification kind before being checked, so the check sees normalized
                    // values.
                    BoarAIRule.Normalize(boar, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country), UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm.IdentificationKind);
                }

                // Boars failing the import rule are dropped silently and never offered for
                // selection.
                this.CurrentItem.Boars.AddRangeEntityWithoutMove(result.Value.Where(boar => BoarAIRule.CheckImportBoarAI(boar).IsSuccess));
                this.CurrentItem.Boars.Refresh();
            }

            return result;
        }
        #endregion

        #region Wizard
        /// <summary>
        /// Gives a value indicating whether it is possible to navigate to the next step.
        /// </summary>
        /// <param name="currentStep">Step currently displayed.</param>
        /// <returns>True, if it is possible, otherwise false.</returns>
        protected override bool CanGoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null)
            {
                throw new ArgumentNullException("currentStep");
            }

            bool canGo = true;
            BusinessResult result = new BusinessResult();

            if (currentStep.Id == ImportStep.FileStep)
            {
                // Leaving the file step needs a file that passed CheckFile; the file is then read
                // here, and the step is refused on read errors or when no boar survives the
                // checks.
                canGo = this.CurrentItem.File.IsFileValid;
                if (canGo)
                {
                    // Read data in import file.
                    result.Merge(this.ReadData());

                    // Add error if no boar in file.
                    if (result.IsSuccess && this.CurrentItem.Boars.Count == 0)
                    {
                        result.AddError(BusinessErrorKindsCore.BoarAI.ImportNoBoars, "Core.Breeding.Boars.Errors.ImportNoBoars");
                    }

                    // Go to next step only if no error found.
                    canGo = result.IsSuccess;
                }
            }

            CheckBusinessResult(result);

            return canGo;
        }

        /// <summary>
        /// Called when if the "Next" command can be executed.
        /// </summary>
        /// <param name="stepId">Indentifier of the step currently displayed.</param>
        /// <returns>True if the command can be executed, otherwise fasle.</returns>
        protected override bool OnCanNextExecuted(WizardStepId stepId)
        {
            if (stepId == ImportStep.DataStep)
            {
                // Next stays disabled on the data step until at least one boar is selected, so the
                // import never runs on an empty selection.
                return this.CurrentItem.Boars.SelectedItems.Count > 0;
            }

            return base.OnCanNextExecuted(stepId);
        }

        /// <summary>
        /// Go to next step.
        /// </summary>
        /// <param name="currentStep">Step currently displayed.</param>
        protected override void GoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null)
            {
                throw new ArgumentNullException("currentStep");
            }

            if (currentStep.Id == ImportStep.FileStep)
            {
                // From the file step the wizard jumps directly to the data step instead of the
                // default next step.
                this.GoToStep(ImportStep.DataStep);
            }
            else
            {
                base.GoToNextStep(currentStep);
            }

            if (currentStep.Id == ImportStep.DataStep)
            {
                // The reader is released once the data step is left, since the file content has
                // already been read into the boar list; going back to the file step requires
                // choosing the file again to get a new reader.
                this.CurrentItem.File.Reader.Dispose();
            }
        }

        /// <summary>
        /// Overridden. Raises the <see cref="Lanlavik.Windows.Data.FinishableViewBase{ItemOfEntity}.Cancel"/> event.
        /// </summary>
        /// <param name="e">A <see cref="Lanlavik.Data.WizardFinishEventArgs"/> that contains the event data.</param>
        protected override void OnCancel(WizardFinishEventArgs e)
        {
            // The reader is only created after a file passed format identification, so it can
            // still be null when the wizard is canceled from the file step.
            if (this.CurrentItem.File.Reader != null)
            {
                this.CurrentItem.File.Reader.Dispose();
            }

            base.OnCancel(e);
        }
        #endregion

        #region TaskExecution
        /// <summary>
        /// Overridden. Called from OnProgressChanged to inform the view of the progression.
        /// </summary>
        /// <param name="e">Information about progress status.</param>
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            this.CurrentItem.Progress.BeginEdit();
            this.CurrentItem.Progress.PercentValue = e.ProgressPercentage;

            if (e.UserState != null && e.UserState is ProgressReportData)
            {
                ProgressReportData progress = e.UserState as ProgressReportData;
                if (progress != null)
                {
                    this.CurrentItem.Progress.Label = ApplicationResources.Instance.GetString(progress.ResourceId, (object[])progress.Parameters);
                }
            }
        }

        /// <summary>
        /// Event that will be raised to execute the task.
        /// </summary>
        protected override DoWorkEventHandler ExecuteTask
        {
            get { return ExecuteImportTask; }
        }

        /// <summary>
        /// Gets argument of data for asynchronous Task.
        /// </summary>
        /// <returns>
        /// A data of import.
        /// </returns>
        protected override object GetDataForTask()
        {
            NavigationContext navigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

            // A primary farm group is sent as a null group id; any other kind requires FarmGroupId
            // to have a value, or .Value throws.
            BoarDataForAsyncTask boarData = new BoarDataForAsyncTask
            {
                FarmGroupId = navigationContext.FarmGroupKind == FarmGroupType.Primary ? (Guid?)null : navigationContext.FarmGroupId.Value,
                FarmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value,
                Setting = this.CurrentItem.Setting.UpdatingEntity,
                Boars = this.CurrentItem.Boars.SelectedItems.Select(item => item.Entity).ToList(),
            };

            return boarData;
        }

        /// <summary>
        /// Executes asynchronous task of import .
        /// </summary>
        /// <param name="sender">Calling BackGroundWorker.</param>
        /// <param name="e">Data for Excution.</param>
        private void ExecuteImportTask(object sender, DoWorkEventArgs e)
        {
            ////récupère les datas de l'UI thread pour la passer dans le thread du background
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            // The argument is the object built by GetDataForTask on the UI thread; the worker
            // reads only this copy and the user context, not the view items.
            BoarDataForAsyncTask data = e.Argument as BoarDataForAsyncTask;
            BusinessResult<ImportBoarAIReport> result = new BusinessResult<ImportBoarAIReport>();

            result.Value = new ImportBoarAIReport();

            int maxBoars = 500;
            // Batches hold at most 500 boars; the count is integer division plus one, so 1200
            // boars give 3 batches (500, 500, 200) and an exact multiple such as 1000 gives 3
            // loops where the last one sends an empty list to the service.
            int loopCount = (data.Boars.Count / maxBoars) + 1;
            for (int initialId = 0; initialId < loopCount; initialId++)
            {
                // Cancellation is checked only between batches, so a batch already sent to the
                // service always completes and its boars stay imported; the report is then flagged
                // as canceled.
                if (backgroundWorker.CancellationPending)
                {
                    result.Value.IsCanceled = true;
                    break;
                }
                else
                {
                    // The percentage step is truncated before multiplying: with 3 batches each
                    // step is (int)33.33 = 33, so progress reads 0, 33, 66 and never reaches 100
                    // inside this loop; the label shows how many boars were already sent, capped
                    // at the total.
                    backgroundWorker.ReportProgress(initialId * (int)(100.0 / loopCount), new ProgressReportData() { ResourceId = "Core.Breeding.Boars.Imports.ImportBoarAIProgessionControl.ProgressReport", Parameters = new object[] { Lanlavik.Math.Min(initialId * maxBoars, data.Boars.Count), data.Boars.Count } });

                    List<ImportBoarAIData> boars = new List<ImportBoarAIData>();
                    // Copies the slice [initialId * 500, min((initialId + 1) * 500, total)) so the
                    // last batch stops at the end of the list instead of overrunning it.
                    for (int i = initialId * maxBoars; i < Lanlavik.Math.Min((initialId + 1) * maxBoars, data.Boars.Count); i++)
                    {
                        boars.Add(data.Boars[i]);
                    }

                    ////Service d'appel
                    BusinessResult<ImportBoarAIReport> resultService = ServiceProviderHelper<IBoarService>.Instance.ImportBoarsAI(UserContext.Current.Specification.Id, data.FarmGroupId, data.FarmId, data.Setting, boars, DateTime.Today);
                    // Errors of every batch are accumulated in one result, and the loop goes on
                    // after a failed batch; only successful batches add their imported and refused
                    // boars to the report.
                    result.Merge(resultService);
                    if (resultService.IsSuccess)
                    {
                        result.Value.ImportedBoars.AddRange(resultService.Value.ImportedBoars);
                        result.Value.RefusedBoars.AddRange(resultService.Value.RefusedBoars);
                    }
                }
            }

            e.Result = result;
        }

        /// <summary>
        /// Called when execution of task is performed.
        /// </summary>
        /// <param name="e">Information about completed status.</param>
        protected override void OnEndTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            BusinessResult<ImportBoarAIReport> result = e.Result as BusinessResult<ImportBoarAIReport>;
            // Errors from all batches are shown before the report is filled.
            this.CheckBusinessResult(result);

            // Set the report.
            this.CurrentItem.Report.SetValues(result.Value, true);

            // Reset boar breed list cache.
            this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).Clear();

            // Reset third cache.
            this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).ClearCache();

            // Reset boar IA center/farm cache.
            this.InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
        }
        #endregion
        #endregion
        #endregion

        #region Commands execution
        /// <summary>
        /// Applies the boars filters.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The command event data.</param>
        private static void ApplyFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImportBoarAIModule> e)
        {
            // The filter is committed and the list refreshed only when the filter is valid for the
            // current culture; otherwise the pending edit stays open.
            if (e.EntityView.CurrentItem.BoarsFilter.Validate(CultureInfo.CurrentCulture))
            {
                e.EntityView.CurrentItem.BoarsFilter.EndEdit();
                e.EntityView.CurrentItem.Boars.Refresh();
            }
        }

        /// <summary>
        /// Resets the boars filters to their default values.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The command event data.</param>
        private static void ClearFiltersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImportBoarAIModule> e)
        {
            e.EntityView.CurrentItem.BoarsFilter.BeginEdit();
            // Clearing restores the same defaults as a new entity: availability at today and every
            // other criterion empty.
            e.EntityView.CurrentItem.BoarsFilter.AvailableAt = DateTime.Today;
            e.EntityView.CurrentItem.BoarsFilter.BreedCode = null;
            e.EntityView.CurrentItem.BoarsFilter.CenterAICode = null;
            e.EntityView.CurrentItem.BoarsFilter.FarmAISiteNumber = null;
            e.EntityView.CurrentItem.BoarsFilter.BornSince = null;
            e.EntityView.CurrentItem.BoarsFilter.InProductionSince = null;
            e.EntityView.CurrentItem.BoarsFilter.EndEdit();
            e.EntityView.CurrentItem.Boars.Refresh();
        }
        #endregion

        /// <summary>
        /// Boar dto to transmit data for AsyncTask.
        /// </summary>
        private class BoarDataForAsyncTask
        {
            #region Public Properties

            /// <summary>
            /// Gets or sets  FarmGroupld
            /// </summary>
            public Guid? FarmGroupId { get; set; }

            /// <summary>
            /// Gets or sets FarmId.
            /// </summary>
            public Guid FarmId { get; set; }

            /// <summary>
            /// Gets or sets setting of import.
            /// </summary>
            public ImportBoarAISetting Setting { get; set; }

            /// <summary>
            /// Gets or sets Boars.
            /// </summary>
            public List<ImportBoarAIData> Boars { get; set; }
            #endregion
        }
    }
}
