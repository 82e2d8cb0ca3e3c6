/*
 * Runs a file-based genealogy import wizard. The user picks a file, which is checked and its
 * exchange format identified. The records are then read, normalized and filtered on the client,
 * sent to a streaming import service by a background task, and the service response is turned into
 * a report. The chosen file name is saved per farm whenever it changes, and Initialize reloads it
 * if the file still exists and passes CheckFile. State is shared through the wizard's CurrentItem
 * (File, Setting, Progress, Report) and the _genealogies list, which ReadData fills at the file
 * step and GetDataForTask hands to ExecuteImportTask. The steps run File, Progression, Report, and
 * the file reader is disposed when leaving Progression or on cancel.
 */
namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Excel = Microsoft.Office.Interop.Excel;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Query.Internal;
    using Lanlavik.IO;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Administration;
    using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.DataExchange;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.TreatmentReports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.Data.PostalAddress;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.PostalAddress;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Treatment;
    using Lanlavik.Progiciel.Windows.Controls.Treatment;
    using Lanlavik.Runtime.InteropServices;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Rights;
    using System.Runtime.Serialization;
    using System.Text;
    using ImportGenealogyIncidentsKinds = Lanlavik.Porc.Core.BusinessErrorKindsCore.ImportGenealogy;
    #endregion

    /// <summary>
    /// Wizard module over ImportGenealogyWizard that overrides the step, cancel, progress and task
    /// hooks of POImportModule and adds two view commands.
    /// </summary>
    public class ImportGenealogyModule : POImportModule<ImportGenealogyWizard, ImportGenealogyWizardView>
    {
        #region Constructor

        /// <summary>
        /// FileNameProperty is reached through the view type, so it is a shared static descriptor.
        /// Each module instance adds its own Changing and Changed handlers to it.
        /// </summary>
        public ImportGenealogyModule()
        {
            this._genealogies = new List<ImportGenealogyData>();

            ((ImportGenealogyFileView.FileNameProperty)).Changing += new EventHandler<UpdatablePropertyChangingEventArgs<ImportGenealogyFile, ImportGenealogyFileView, string>>(this.FileNameProperty_Changing);
            ((ImportGenealogyFileView.FileNameProperty)).Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ImportGenealogyFile, ImportGenealogyFileView, string>>(this.FileNameProperty_Changed);

            // The wizard entity is built in Manager_FirstExecuted rather than here, which is why
            // Initialize guards against CurrentItem being null.
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_FirstExecuted);
            this.Manager.MoveCurrentToFirst();
        }

        #endregion

        #region Description

        public static readonly ObjectDescription<ImportGenealogyModule> Description = new ObjectDescription<ImportGenealogyModule>(ObjectScope.Session);

        #endregion

        #region Properties

        /// <summary>
        /// Read from the NavigationDataProvider on every access. Callers take FarmId.Value from it,
        /// so the saved default file name can only be loaded or stored when the context holds a
        /// farm.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get { return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Holds the genealogies that passed Normalize and CheckImportGenealogy. ReadData replaces
        /// it on each call, and GetDataForTask passes this same list instance to the import task.
        /// </summary>
        private List<ImportGenealogyData> _genealogies;

        #endregion

        #region Methods

        #region OnInitialized
        /// <summary>
        /// Pre-fills the file step with the last file name saved for the current farm, if that file
        /// can still be used.
        /// </summary>
        public void Initialize()
        {
            if(this.CurrentItem != null)
            {
                var importDefaultValueResult = ServiceProviderHelper<IImportGenealogyService>.Instance.LoadImportDefaultValue(this.CurrentNavigationContext.FarmId.Value);

                // Every condition must hold: the service call succeeded, a default exists, its
                // name is not blank and the file is still on disk. Otherwise the file field stays
                // empty.
                if(this.CheckBusinessResult(importDefaultValueResult) && importDefaultValueResult.Value != null && !string.IsNullOrWhiteSpace(importDefaultValueResult.Value.FileName) && File.Exists(importDefaultValueResult.Value.FileName))
                {
                    // The file view is put in edit mode before CheckFile, because CheckFile writes
                    // Reader, FormatVersion and IsFileValid into this view.
                    this.CurrentItem.File.BeginEdit();

                    // The saved name is assigned only when CheckFile returns success, so a file
                    // that has become unreadable or unrecognized is not pre-selected.
                    if(this.CheckFile(importDefaultValueResult.Value.FileName,this.CurrentItem.File).IsSuccess)
                    {
                        this.CurrentItem.File.FileName = importDefaultValueResult.Value.FileName;
                    }
                }
            }
        }
        #endregion

        #region OnCustomInitialized
        /// <summary>
        /// Creates a fresh wizard entity with empty File, Setting, Report and Progress parts. The
        /// rest of the module dereferences these parts without null checks (except File.Reader).
        /// </summary>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            this.CurrentEntity = new ImportGenealogyWizard
                                   {
                                       File = new ImportGenealogyFile(),
                                       Setting = new ImportGenealogySetting(),
                                       Report = new ImportGenealogyReport(),
                                       Progress = new ImportGenealogyProgress()
                                   };
        }
        #endregion

        #region Events
        /// <summary>
        /// Saves each non-blank accepted file name as the farm's default for Initialize to reload.
        /// Clearing the field saves nothing, so the previous default is kept.
        /// </summary>
        private void FileNameProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImportGenealogyFile, ImportGenealogyFileView, string> e)
        {
            if (!string.IsNullOrWhiteSpace(((InputPropertyDescriptorEventArgs<ImportGenealogyFile, ImportGenealogyFileView, string>)e).CurrentValue))
            {
                var result = new ImportGenealogyDefaultValue();
                result.FileName = ((InputPropertyDescriptorEventArgs<ImportGenealogyFile, ImportGenealogyFileView, string>)e).CurrentValue;

                ServiceProviderHelper<IImportGenealogyService>.Instance.SaveImportDefaultValue(this.CurrentNavigationContext.FarmId.Value,result);
            }
        }

        /// <summary>
        /// Validates a proposed file name before it is applied and fills the file view from the
        /// file's content.
        /// </summary>
        private void FileNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImportGenealogyFile, ImportGenealogyFileView, string> e)
        {
            var result = new BusinessResult();

            ((InputPropertyDescriptorEventArgs<ImportGenealogyFile, ImportGenealogyFileView>)e).EntityView.IsFileValid = false;

            // A blank name produces FileMandatory, and CheckFile is then skipped because the
            // result is no longer successful.
            if (string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                result.AddError(ImportGenealogyIncidentsKinds.FileMandatory, "Core.Genetic.Imports.Genealogies.Errors.FileMandatory");
            }

            if (result.IsSuccess)
            {
                result.Merge(this.CheckFile(e.ProposedValue, ((InputPropertyDescriptorEventArgs<ImportGenealogyFile, ImportGenealogyFileView>)e).EntityView));
            }

            // The result goes to CheckBusinessResult; its boolean return is not used here.
            this.CheckBusinessResult(result);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Opens the file, identifies its exchange format, and stores the matching reader and
        /// version on the view. It then selects the repository editor in the wizard settings, and
        /// finally sets IsFileValid from the combined result.
        /// </summary>
        private BusinessResult CheckFile(string fileName, ImportGenealogyFileView view)
        {
            var result = new BusinessResult();

            Stream fileStream = null;

            // If the file does not exist, nothing else runs. The returned result is successful and
            // the view is left as the caller set it.
            if(result.IsSuccess && File.Exists(fileName))
            {
                var fileStreamResult = GetFileStream(fileName);
                result.Merge(fileStreamResult);
                if (result.IsSuccess)
                {
                    fileStream = fileStreamResult.Value;
                }
            }

            if(result.IsSuccess && fileStream != null)
            {
                // The format is identified from the stream content together with the installed
                // licence country, for the import direction.
                var identifyResult = this.InstanceFor<DataExchangeDataProvider>(DataExchangeDataProvider.Description).IdentifyDataExchangeFormat(fileStream, ClientContext.Current.InstalledLicence.Country, DataExchangeKind.Import);
                    result.Merge(identifyResult);
                    if (result.IsSuccess && identifyResult.Value != null)
                    {

                        // The reader is stored on the view with an "as" cast. ReadData later calls
                        // ReadGenealogies on it, and the step and cancel handlers dispose it.
                        view.Reader = identifyResult.Value.Reader as IGenealogyReader;
                        view.FormatVersion = identifyResult.Value.Format.Version.ToString(2);

                        // The candidate repository editors depend on the licence country, the
                        // identified format and reader, and the user's specification.
                        var repositoryEditorResult = this.InstanceFor<DataExchangeDataProvider>(DataExchangeDataProvider.Description).IdentifyRepositoryEditor(ClientContext.Current.InstalledLicence.Country, identifyResult.Value.Format, identifyResult.Value.Reader, UserContext.Current.Specification);
                        result.Merge(repositoryEditorResult);
                        if (result.IsSuccess && repositoryEditorResult.Value != null)
                        {
                            this.CurrentItem.Setting.BeginEdit();

                            this.CurrentItem.Setting.RepositoryEditorRightType = repositoryEditorResult.Value.NeedUserValidation.VisibilityToRightType();

                            this.CurrentItem.Setting.RepositoryEditorIds = repositoryEditorResult.Value.RepositoryEditorIds;

                            // With one id, that id is taken. With several, the user's own editor
                            // is taken if it is listed, otherwise the first one. For example, ids
                            // [4, 7] give 7 for a user on 7, and 4 for a user on 9. With none,
                            // RepositoryEditorId is left unchanged.
                            if (repositoryEditorResult.Value.RepositoryEditorIds.Count == 1)
                            {
                                this.CurrentItem.Setting.RepositoryEditorId = repositoryEditorResult.Value.RepositoryEditorIds[0];
                            }
                            else if (repositoryEditorResult.Value.RepositoryEditorIds.Count > 1)
                            {
                                if (repositoryEditorResult.Value.RepositoryEditorIds.Contains(UserContext.Current.Specification.RepositoryEditorId))
                                {
                                    this.CurrentItem.Setting.RepositoryEditorId = UserContext.Current.Specification.RepositoryEditorId;
                                }
                                else
                                {
                                    this.CurrentItem.Setting.RepositoryEditorId = repositoryEditorResult.Value.RepositoryEditorIds[0];
                                }
                            }
                        }
                    }

                    // Valid only when every merged step succeeded. An identification error, for
                    // instance, leaves it false.
                    view.IsFileValid = result.IsSuccess;
            }

            return result;
        }
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type MemoryStream ne peut être libérée car elle est renvoyée en retour de la méthode")]
        private static BusinessResult<Stream> GetFileStream(string fileName)
        {
            var result = new BusinessResult<Stream>();

            result.Value = new MemoryStream();

            // The extension is upper-cased, so "a.zip" and "a.Zip" both become ".ZIP" before the
            // lookup in Constants.ZipFileExtensions.
            string fileExt = Path.GetExtension(fileName).ToUpperInvariant();

            if (Constants.ZipFileExtensions.Contains(fileExt))
            {
                using (var fileSetReader = FileSetHelper.CreateFileSetReader(fileName))
                {
                    // The archive must hold exactly one file. An empty archive or one with several
                    // entries gives ImportZipContentInvalid, and the empty memory stream is
                    // returned alongside the error.
                    if (fileSetReader.Files.Count != 1)
                    {
                        result.AddError(ImportGenealogyIncidentsKinds.ImportZipContentInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportZipContentInvalid");
                    }

                    if (result.IsSuccess)
                    {
                        // The entry is copied into the memory stream, which is then rewound to
                        // position 0 so that format identification reads from the first byte.
                        fileSetReader.GetFileStream(fileSetReader.Files[0], result.Value);

                        result.Value.Seek(0, SeekOrigin.Begin);
                    }
                }
            }
            else
            {
                try
                {
                    // FileShare.ReadWrite lets the file open even while another process has it
                    // open for writing. An IOException is reported as FileInUsed.
                    result.Value = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (IOException)
                {
                    result.AddError(ImportGenealogyIncidentsKinds.FileInUsed, "Core.Genetic.Imports.Genealogies.Errors.FileInUsed");
                }
            }

            return result;
        }
        /// <summary>
        /// Reads all genealogies through the identified reader and keeps those that pass
        /// normalization and checking. It is called only from CanGoToNextStep at the file step.
        /// </summary>
        private BusinessResult ReadData()
        {
            Wait.ShowWaitStatus();

            // The list is replaced rather than appended to, so retrying the file step does not
            // duplicate records.
            this._genealogies = new List<ImportGenealogyData>();

            var result = new BusinessResult<List<ImportGenealogyData>>();

            // Reads with Setting.UpdatingEntity, the settings including any edits not yet
            // committed.
            result = this.CurrentItem.File.Reader.ReadGenealogies(this.CurrentItem.Setting.UpdatingEntity);

            // Errors from loading the countries are merged, so such a failure also blocks the file
            // step.
            var countriesResult = this.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries();
            result.Merge(countriesResult);

            if (result.IsSuccess)
            {
                foreach (var genealogy in result.Value)
                {
                    // Each record is normalized against the licence country code before it is
                    // checked.
                    ImportGenealogyRule.Normalize(genealogy, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country));

                    // Records failing CheckImportGenealogy are dropped without adding an error.
                    // For example, 10 records with 3 failing leave 7 in _genealogies and a
                    // successful result.
                    var resultCheck = ImportGenealogyRule.CheckImportGenealogy(genealogy);

                    if (resultCheck.IsSuccess)
                    {
                        this._genealogies.Add(genealogy);
                    }
                }
            }
            return result;
        }
        #endregion

        #region POImportModule<ImportGenealogyWizardView> Members

        /// <summary>
        /// Only the file step is gated. Every other step may always advance.
        /// </summary>
        protected override bool CanGoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null)
            {
                throw new ArgumentNullException("currentStep");
            }

            var canGoToNextStep = true;
            var result = new BusinessResult();

            if (currentStep.Id == ImportStep.FileStep)
            {
                // A file that failed CheckFile blocks the step without reading any data.
                canGoToNextStep = this.CurrentItem.File.IsFileValid;

                if (canGoToNextStep)
                {
                    result.Merge(this.ReadData());
                    // A successful read that kept no genealogy still blocks the step, with
                    // NoGenealogies.
                    if (result.IsSuccess && this._genealogies.IsNullOrEmpty())
                    {
                        result.AddError(ImportGenealogyIncidentsKinds.NoGenealogies, "Core.Genetic.Imports.Genealogies.Errors.NoGenealogies");
                    }

                    canGoToNextStep = result.IsSuccess;
                }
            }

            // The result is reported on every step. On steps other than the file step it is empty.
            this.CheckBusinessResult(result);

            return canGoToNextStep;
        }

        /// <summary>
        /// Advances in the order start, File, Progression, Report. Being on the Report step leads
        /// nowhere further.
        /// </summary>
        protected override void GoToNextStep(WizardStep currentStep)
        {
            if (currentStep == null)
            {
                this.GoToStep(ImportStep.FileStep);
            }
            else if (currentStep.Id == ImportStep.FileStep)
            {
                this.GoToStep(ImportStep.ProgressionStep);
            }
            else if (currentStep.Id == ImportStep.ProgressionStep)
            {
                this.GoToStep(ImportStep.ReportStep);
                // The reader is disposed only after moving on from Progression, because ReadData
                // needs it until the import data has been built.
                this.CurrentItem.File.Reader.Dispose();
            }
        }

        /// <summary>
        /// Cancel is refused while the import runs on the Progression step; other steps use the
        /// base rule.
        /// </summary>
        protected override bool OnCanCancelExecuted(WizardStepId stepId)
        {
            if (stepId == ImportStep.ProgressionStep)
            {
                return false;
            }

            return base.OnCanCancelExecuted(stepId);
        }

        protected override void OnCancel(WizardFinishEventArgs e)
        {
            // Reader is set only when a format was identified, hence the null check before
            // disposing it.
            if (this.CurrentItem.File.Reader != null)
            {
                this.CurrentItem.File.Reader.Dispose();
            }

            base.OnCancel(e);
        }

        /// <summary>
        /// Copies the task's progress percentage, and an optional text label, into the Progress
        /// part of the wizard.
        /// </summary>
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            this.CurrentItem.Progress.BeginEdit();

            this.CurrentItem.Progress.PercentValue = e.ProgressPercentage;

            if (e.UserState != null)
            {
                // UserState is cast directly to string. When it is null, the previous label stays
                // on screen.
                this.CurrentItem.Progress.Label = (string)e.UserState;
            }
        }

        #endregion

        #region Task

        /// <summary>
        /// Supplies ExecuteImportTask as the DoWork handler for the import task.
        /// </summary>
        protected override DoWorkEventHandler ExecuteTask
        {
            get { return this.ExecuteImportTask; }
        }

        /// <summary>
        /// Carries everything the import task needs in one object, so ExecuteImportTask works only
        /// from e.Argument without reading module state.
        /// </summary>
        class GenealogyDataForAsyncTask
        {
            public int SpecificationId { get; set; }
            public Guid? FarmGroupId { get; set; }
            public Guid FarmId { get; set; }
            public ImportGenealogySetting Setting { get; set; }
            public String UserName { get; set; }
            public String ComputerName { get; set; }
            public List<ImportGenealogyData> Genealogies { get; set; }
            public string TreatmentReportTitle { get; set; }
        }

        protected override object GetDataForTask()
        {
            var navigationContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

           // The farm group id is null for a Unit group, and otherwise FarmGroupId.Value. The farm
           // id uses Value, so a farm must be selected. Settings are taken from UpdatingEntity.
           var result = new GenealogyDataForAsyncTask
                            {
                                SpecificationId = UserContext.Current.Specification.Id,
                                FarmGroupId = (navigationContext.FarmGroupKind == FarmGroupType.Unit) ? (Guid?)null : navigationContext.FarmGroupId.Value,
                                FarmId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value,
                                Setting = this.CurrentItem.Setting.UpdatingEntity,
                                UserName = ClientContext.Current.AuthenticatedUser.Login,
                                ComputerName = Environment.MachineName,
                                TreatmentReportTitle = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.ImportReportTitle"),
                                Genealogies = this._genealogies
                            };

            return result;
        }
        /// <summary>
        /// Sends the prepared genealogies and settings to the streaming import service and puts the
        /// service response, wrapped in a BusinessResult, into e.Result for OnEndTask.
        /// </summary>
        void ExecuteImportTask(object sender, DoWorkEventArgs e)
        {
            var parameter = e.Argument as GenealogyDataForAsyncTask;
            var resultAsync = new BusinessResult<ImportGenealogyResponse>();
            resultAsync.Value = new ImportGenealogyResponse();

            // ecriture des parametres d import dans le flux stream
            ImportGenealogyStreamParameter streamParams = new ImportGenealogyStreamParameter();
            streamParams.SpecificationId = parameter.SpecificationId;
            streamParams.FarmGroupId = parameter.FarmGroupId;
            streamParams.FarmId = parameter.FarmId;
            streamParams.UserName = parameter.UserName;
            streamParams.ComputerName = parameter.ComputerName;
            streamParams.Setting = parameter.Setting;
            streamParams.TreatmentReportTitle = parameter.TreatmentReportTitle;
            // The genealogy list is serialized through SerializerHelper, encoded as UTF-8 and
            // wrapped in a memory stream that becomes the request body.
            streamParams.InStream = new MemoryStream(Encoding.UTF8.GetBytes(SerializerHelper.Serialize(typeof(List<ImportGenealogyData>), parameter.Genealogies)));

            var serviceResultStream = ServiceProviderHelper<IImportGenealogyStreamingService>.Instance.ImportGenealogies(streamParams);

            // Service errors are merged. On failure, Value remains the empty
            // ImportGenealogyResponse created above.
            resultAsync.Merge(serviceResultStream.Br);

            if (resultAsync.IsSuccess)
            {
                // The response stream is read to the end as text and deserialized back into an
                // ImportGenealogyResponse.
                StreamReader read = new StreamReader(serviceResultStream.Stream);
                string contenu = read.ReadToEnd();
                ImportGenealogyResponse resp = SerializerHelper.Deserialize(typeof(ImportGenealogyResponse), contenu) as ImportGenealogyResponse;
                resultAsync.Value = resp;
            }

            e.Result = resultAsync;
        }
        /// <summary>
        /// Builds the report step's summary from the task result: the imported and refused counts,
        /// the treatment report id, and refused breeders grouped by reason.
        /// </summary>
        protected override void OnEndTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            var result = e.Result as BusinessResult<ImportGenealogyResponse>;

            var importReport = new ImportGenealogyReport();

            // On failure the report is still set below, as a newly constructed
            // ImportGenealogyReport with no counts filled in.
            if (this.CheckBusinessResult(result))
            {
                importReport.ImportedGenealogiesCount = result.Value.ImportedGenealogies.Count;
                importReport.RefusedGenealogiesCount = result.Value.RefusedGenealogies.Count;
                importReport.TreatmentReportId = result.Value.TreatmentReportId;

                // Each refused key is counted once per distinct reason. For example, keys A:[X, X,
                // Y] and B:[X] give X with 2 breeders and Y with 1.
                foreach (string key in result.Value.RefusedGenealogies.Keys)
                {
                    foreach (var reason in result.Value.RefusedGenealogies[key].Distinct())
                    {
                        var reasonItem = importReport.RefusedGenealogies.FirstOrDefault(item => item.Reason == reason);

                        if (reasonItem != null)
                        {
                            reasonItem.BreedersCount += 1;
                        }
                        else
                        {
                            importReport.RefusedGenealogies.Add(
                                new ImportGenealogyReportRefused
                                    {
                                        Reason = reason,
                                        BreedersCount = 1
                                    });
                        }
                    }
                }
            }

            // SetValues replaces the wizard's Report part, which the report step and
            // ShowReportCommand read.
            this.CurrentItem.Report.SetValues(importReport, true);
        }
        #endregion

        #region ViewCommand
        #region EmptyExcelCommandProperty Property

        public static readonly ViewBase<ItemOfEntity<ImportGenealogyWizard>>.ViewCommandProperty<ImportGenealogyModule> EmptyExcelCommandProperty = new ViewBase<ItemOfEntity<ImportGenealogyWizard>>.ViewCommandProperty<ImportGenealogyModule>(@"EmptyExcelCommand", EmptyExcelCommandProperty_Execute);

        public ViewCommand EmptyExcelCommand
        {
            get { return this.GetValue(EmptyExcelCommandProperty); }
        }

        /// <summary>
        /// Opens a new spreadsheet in a visible Excel instance, with one header row that the user
        /// can fill in as an import template.
        /// </summary>
        static void EmptyExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImportGenealogyModule> e)
        {
            try
            {
                Excel.Application xlApp;

                // The COM class is created from a fixed class id and cast to Excel.Application. It
                // is made visible so the user works directly in the new workbook.
                Type objectType = Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                xlApp = (Excel.Application)Activator.CreateInstance(objectType);
                xlApp.Visible = true;

                Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(1);
                Excel.Worksheet xlWorkSheet = (Excel.Worksheet)xlWorkBook.Sheets[1];

                // Row 1 receives six column captions taken from the application resources, one per
                // column from 1 to 6.
                xlWorkSheet.Cells[1, 1].Value = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.EmptyExcelColumn1");
                xlWorkSheet.Cells[1, 2].Value = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.EmptyExcelColumn2");
                xlWorkSheet.Cells[1, 3].Value = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.EmptyExcelColumn3");
                xlWorkSheet.Cells[1, 4].Value = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.EmptyExcelColumn4");
                xlWorkSheet.Cells[1, 5].Value = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.EmptyExcelColumn5");
                xlWorkSheet.Cells[1, 6].Value = ApplicationResources.Instance.GetString(@"Core.Genetic.Imports.Genealogies.ImportGenealogyReportControl.EmptyExcelColumn6");

                // Column widths are fitted to the captions after all six are written.
                xlWorkSheet.Columns.AutoFit();
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region ShowReportCommandProperty
        public static readonly ViewBase<ItemOfEntity<ImportGenealogyWizard>>.ViewCommandProperty<ImportGenealogyModule> ShowReportCommandProperty = new ViewBase<ItemOfEntity<ImportGenealogyWizard>>.ViewCommandProperty<ImportGenealogyModule>(@"ShowReportCommand", ShowReportCommandProperty_Execute);
        public ViewCommand ShowReportCommand
        {
            get { return this.GetValue(ShowReportCommandProperty); }
        }
        /// <summary>
        /// Loads the treatment report produced by the last import and shows it in the treatment
        /// detail dialog.
        /// </summary>
        static void ShowReportCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ImportGenealogyModule> e)
        {
            Wait.ShowWaitStatus();

            TreatmentReportResponse report = null;

            // The report is identified by the current domain, the TreatmentReportId stored by
            // OnEndTask and the GeneticGenealogyImport treatment type.
            TreatmentReportParameters param = new TreatmentReportParameters
            {
                TreatmentReports = new List<TreatmentReport>
                                   {
                                       new TreatmentReport
                                       {
                                           DomainId = ClientContext.Current.DomainId, 
                                           Id = e.EntityView.CurrentItem.Report.TreatmentReportId,
                                           TreatmentType=new TreatmentType{Id = (Int16)POTreatmentType.GeneticGenealogyImport.GetNumericValue()}
                                       }
                                   }
            };

            // The response is read with DataContractSerializer only when its Br succeeded, and the
            // response is disposed by the using block right afterwards.
            using (var streamResponse = ServiceProviderHelper<ITreatmentReportService>.Instance.Load(param))
            {
                if (streamResponse.Br.IsSuccess)
                {
                    report = (TreatmentReportResponse)new DataContractSerializer(typeof(TreatmentReportResponse)).ReadObject(streamResponse.Stream);
                }
            }

            // Only the first returned report is shown. If loading failed or returned no report, no
            // dialog appears.
            if (report != null && !report.TreatmentReports.IsNullOrEmpty())
            {
                TreatmentDetailForm.ShowDialog(new TreatmentDetailParameters
                                               {
                                                   TreatmentReport = report.TreatmentReports[0]
                                               });
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
