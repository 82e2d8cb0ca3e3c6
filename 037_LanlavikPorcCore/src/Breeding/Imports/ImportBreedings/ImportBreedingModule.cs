/*
 * Drives a four-step wizard that imports breeding data from a file or an archive into the
 * database, one farm at a time. On first run it prefills the file last imported for the current
 * farm group and farm. Choosing a file opens its streams, identifies the exchange format and
 * reader, and picks a repository editor; the streams are kept in a field and later handed to the
 * background task. The file step reads the production units and matches them to the user's
 * portfolio, and the data step checks the selection. For each farm the task then transforms the
 * data, empties the target units and bulk-inserts table after table, and the last step shows and
 * prints a report.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using System.Windows;
    using System.Windows.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.IO;
    using Lanlavik.Porc.Common.Administration;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding;
    using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.DataExchange;
    using Lanlavik.Porc.Core.Common.ImportDatabases;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Genetic.Lists;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Resources;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Rights;
    
    /// <summary>
    /// Module d'import des données d'élevage
    /// </summary>
    public class ImportBreedingModule : POImportModule<ImportBreedingWizard, ImportBreedingWizardView>
    {
        /// <summary>
        /// <see cref="ObjectDescription"/> associée à <see cref="ImportBreedingModule"/>
        /// </summary>
        public static readonly ObjectDescription<ImportBreedingModule> Description =
            new ObjectDescription<ImportBreedingModule>(ObjectScope.Process);

        /// <summary>
        /// Description de <see cref="ProgressIsIndeterminateProperty"/>
        /// </summary>
        public static readonly ViewValueProperty<ImportBreedingModule, bool> ProgressIsIndeterminateProperty 
             = new ViewValueProperty<ImportBreedingModule, bool>("ProgressIsIndeterminate");

        /// <summary>
        /// Gets le contexte de navigation de l'Application en cours
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            // Resolved through the NavigationDataProvider on every access, so each read gives the
            // navigation context as it is at that moment. The farm group, farm, production unit
            // and POContext used throughout the module all come from here.
            get { return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
        }

        /// <summary>
        /// Le fichier précédement traité
        /// </summary>
        private ImportBreedingFile _lastFile { get; set; } 

        /// <summary>
        /// Les flux du fichier utilisé
        /// </summary>
        private Dictionary<string, Stream> _streams { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether la progression est indeterminée
        /// </summary>
        public bool ProgressIsIndeterminate
        {
            get
            {
                return this.GetValue(ProgressIsIndeterminateProperty);
            }

            set
            {
                this.SetValue(ProgressIsIndeterminateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets le rapport.
        /// </summary>
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportBreedingModule"/> class.
        /// </summary>
        public ImportBreedingModule()
        {
            // FileNameProperty is reached through the view type, so the handler is attached to the
            // shared property description. It receives the proposed name before it is committed,
            // so a file is opened and identified as soon as it is picked.
            ImportBreedingFileView.FileNameProperty.Changing += this.FileNameProperty_Changing;
            // FirstExecuted builds CurrentEntity, which the step, file and report methods then
            // read through CurrentItem.
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);
            // The report manager is fetched once and keeps these delegates for the module's
            // lifetime. NeedUniqueFieldsData fills the report's header and footer fields when the
            // report asks for them.
            this.ReportManager = this.InstanceFor<ReportManager>(ReportManager.Description);
            this.ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
            // All four print and export commands share one predicate, so they are enabled
            // together, and only when the report's error list shows at least one row.
            this.ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.PrintWithSettingsCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.ExportToPdfCommandCanExecute = this.OnReportCommandCanExecute;
        }

        /// <summary>
        /// Appelé lors de l'initialisation du module
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            this.Manager.MoveCurrentToFirst();
        }

        /// <summary>
        /// Lors de l'exécution de la méthode première
        /// </summary>
        /// <param name="sender">Manager</param>
        /// <param name="e">Paramètres</param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Starts with an empty-named placeholder, so the re-import comparison in
            // CanGoToNextStep always has an object to compare against, even when no earlier import
            // is stored or the load fails.
            _lastFile = new ImportBreedingFile { FileName = string.Empty };
            // Looks up the file recorded by the last completed import for this farm group and
            // farm. ExecuteImportTask stores that record only after a run that succeeded and was
            // not cancelled.
            BusinessResult<ImportBreedingFile> lastFile = ServiceProviderHelper<IImportBreedingService>.Instance.LoadImportBreedingFile(
                this.CurrentNavigationContext.FarmGroupId,
                this.CurrentNavigationContext.FarmId);
            if (lastFile.IsSuccess)
            {
                _lastFile = lastFile.Value;
            }

            // The new wizard entity gets a copy of the remembered name, date and size, not the
            // loaded object itself. It also gets an empty unit list, report and progress object
            // for the later steps to fill. A null stored name becomes empty so that the string
            // checks here and in OnCanNextExecuted work.
            this.CurrentEntity = new ImportBreedingWizard
            {
                File = new ImportBreedingFile
                {
                    FileName = _lastFile.FileName ?? string.Empty,
                    FileDate = _lastFile.FileDate,
                    FileSize = _lastFile.FileSize
                },
                ProductionUnits = new List<ImportBreedingProductionUnitSelect>(),
                Report = new ImportBreedingReport(),
                Progress = new ImportBreedingProgress()
            };

            // A prefilled name is opened and identified at once, the same way as a name the user
            // types. If that file no longer exists, FileNameChanged leaves IsFileValid false and
            // the file step will not let the user continue.
            if (!this.CurrentItem.File.FileName.IsNullOrEmpty())
            {
                this.FileNameChanged(this.CurrentItem.File.FileName, this.CurrentItem.File);
            }
        }

        /// <summary>
        /// Passage à l'étape suivante
        /// </summary>
        /// <param name="currentStep">Etape courante</param>
        protected override void GoToNextStep(WizardStep currentStep)
        {
            // Steps advance in a fixed chain: none, then file, data, progression and report. The
            // report step is the last, so a call made from it does nothing.
            if (currentStep == null)
            {
                this.GoToStep(ImportStep.FileStep);
            }
            else if (currentStep.Id == ImportStep.FileStep)
            {
                this.GoToStep(ImportStep.DataStep);
            }
            else if (currentStep.Id == ImportStep.DataStep)
            {
                this.GoToStep(ImportStep.ProgressionStep);
            }
            else if (currentStep.Id == ImportStep.ProgressionStep)
            {
                this.GoToStep(ImportStep.ReportStep);
                // By the time the report step is reached, the background import has finished with
                // the reader, so the reader is disposed here.
                this.CurrentItem.File.Reader.Dispose();
            }
        }

        /// <summary>
        /// Lors de l'annulation du module
        /// </summary>
        /// <param name="e">Paramètres</param>
        protected override void OnCancel(WizardFinishEventArgs e)
        {
            // The reader exists only once a file has been identified, so a cancel on the file step
            // before that point must skip the dispose.
            if (this.CurrentItem.File.Reader != null)
            {
                this.CurrentItem.File.Reader.Dispose();
            }

            base.OnCancel(e);
        }

        /// <summary>
        /// Si l'étape courante permet de continuer
        /// </summary>
        /// <param name="currentStep">Etape courante</param>
        /// <returns>Vrai: Etape courante OK, Faux: Etape courante invalide</returns>
        protected override bool CanGoToNextStep(WizardStep currentStep)
        {
            // The step decides which checks run, so a null step is rejected rather than treated as
            // valid.
            if (currentStep == null)
            {
                throw new ArgumentNullException("currentStep");
            }

            // canContinue gathers the outcome of all checks on the current step. result gathers
            // their errors, so both steps report them through a single CheckBusinessResult call at
            // the end.
            bool canContinue = true;
            BusinessResult result = new BusinessResult();
            if (currentStep.Id == ImportStep.FileStep)
            {
                // IsFileValid was set by FileNameChanged after format identification. A file that
                // was missing, could not be opened or failed identification stops the step here,
                // before any reading.
                canContinue = this.CurrentItem.File.IsFileValid;

                if (canContinue && result.IsSuccess)
                {
                    // Vérification de la présence du même fichier qu'à l'import précédent
                    if (string.Equals(_lastFile.FileName, this.CurrentItem.File.UpdatingEntity.FileName, StringComparison.CurrentCulture) &&
                        _lastFile.FileSize == this.CurrentItem.File.UpdatingEntity.FileSize &&
                        _lastFile.FileDate.Date.CompareTo(this.CurrentItem.File.UpdatingEntity.FileDate.Date) == 0 &&
                        _lastFile.FileDate.Hour == this.CurrentItem.File.UpdatingEntity.FileDate.Hour &&
                        _lastFile.FileDate.Minute == this.CurrentItem.File.UpdatingEntity.FileDate.Minute &&
                        _lastFile.FileDate.Second == this.CurrentItem.File.UpdatingEntity.FileDate.Second)
                    {
                        // The file matches the last imported one when the name (case-sensitive),
                        // the size and the write time down to the second all agree. Milliseconds
                        // are ignored, so 10:15:30.2 and 10:15:30.9 count as equal. The user must
                        // confirm the re-import with OK, or the wizard stays on the file step.
                        canContinue = DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ConfirmReimport")) == MessageBoxResult.OK;
                    }

                    // Reading runs only after the file is accepted, which includes a confirmed
                    // re-import.
                    if (canContinue)
                    {
                        // Lecture du fichier
                        result.Merge(this.ReadData(GetFileStream(this.CurrentItem.File.UpdatingEntity.FileName).Value, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country)));
                        // ReadData works on a fresh set of streams opened from the file name, not
                        // on the ones held in _streams. The licence's country code decides how
                        // units are matched. A file that yields no listed unit is still an error,
                        // because the data step would have nothing to show.
                        if (result.IsSuccess && this.CurrentItem.ProductionUnits.Count == 0)
                        {
                            result.AddError(BusinessErrorKindsCore.ImportBreeding.ImportNoProductionUnits, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ImportNoProductionUnits");
                        }

                        // An error from reading or from the empty-list check keeps the wizard on
                        // the file step.
                        canContinue = result.IsSuccess;
                    }

                    if (canContinue)
                    {
                        // Contrôle du RepositoryId
                        if (this.CurrentItem.File.RepositoryEditorId.GetValueOrDefault(0) == 0)
                        {
                            // GetValueOrDefault(0) treats a missing editor and an id of 0 alike.
                            // The error is tied to the RepositoryEditorId property, so it can be
                            // shown against that field.
                            result.AddError<int?>(() => this.CurrentItem.File.RepositoryEditorId, BusinessErrorKindsCore.ImportBreeding.RepositoryIdMandatory, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.RepositoryIdMandatory");
                            canContinue = false;
                        }
                    }
                }
            }
            else if (currentStep.Id == ImportStep.DataStep)
            {
                // Verification des ProductionUnitId uniques
                List<Guid> productionUnitId = new List<Guid>();
                // Each selected row must target a distinct, chosen unit. Rows left unselected are
                // not checked.
                foreach (ImportBreedingProductionUnitSelectView view in this.CurrentItem.ProductionUnits.SelectedItems)
                {
                    // A row with no unit chosen is flagged on its ProductionUnitId field.
                    if (GuidHelper.IsNullOrEmpty(view.ProductionUnitId))
                    {
                        result.AddError<Guid?>(() => view.ProductionUnitId, BusinessErrorKindsCore.ImportBreeding.ProductionUnitIdMandatory, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ProductionUnitIdMandatory");
                        canContinue = false;
                    }
                    else if (productionUnitId.Any(item => item.Equals(view.ProductionUnit.ProductionUnitId)))
                    {
                        // A row pointing at a unit already taken by an earlier row is flagged.
                        // With rows A and B both set to unit P, only B gets the error.
                        result.AddError<ImportBreedingTargetProductionUnit>(() => view.ProductionUnit, BusinessErrorKindsCore.ImportBreeding.ProductionUnitIdInvalid, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ProductionUnitIdInvalid");
                        canContinue = false;
                    }

                    // Every row's target id is recorded, whether the row was flagged or not, so
                    // the farm completeness check below sees all selected units.
                    productionUnitId.Add(view.ProductionUnit.ProductionUnitId);
                }

                // Verification que les atelier appartiennent au tiers
                List<Guid> farmId = this.CurrentItem.ProductionUnits.SelectedItems.Where(item => item.FarmId.HasValue).Select(item => item.FarmId.Value).Distinct().ToList();
                // Names of farms that fail the completeness test are appended as ",Name". The
                // leading comma is cut off when the message is built, so ",Farm A,Farm B" becomes
                // "Farm A,Farm B".
                string farmNameInvalid = string.Empty;
                // The completeness test runs only if every row passed the checks above and at
                // least one selected row carries a farm. Rows with no FarmId take no part in it.
                if (canContinue && farmId.IsNotNullOrEmpty())
                {
                    foreach (Guid f in farmId)
                    {
                        // Each distinct farm is loaded once. A load failure is merged into result,
                        // and that farm is not checked.
                        BusinessResult<Farm> farmResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(CurrentNavigationContext.POContext, f);
                        result.Merge(farmResult);
                        if (farmResult.IsSuccess && farmResult.Value != null)
                        {
                            // A farm with a single unit passes without checks. For a farm with
                            // several units, every one of them must be among the selected targets.
                            // With units P1 and P2 and only P1 selected, the farm is rejected. The
                            // import task later deletes breeders for a whole farm, not for single
                            // units.
                            if (farmResult.Value.ProductionUnits.Count > 1)
                            {
                                foreach (ProductionUnit pu in farmResult.Value.ProductionUnits)
                                {
                                    if (!productionUnitId.Any(item => item.Equals(pu.Id)))
                                    {
                                        canContinue = false;
                                        break;
                                    }
                                }
                            }

                            if (!canContinue)
                            {
                                farmNameInvalid += "," + farmResult.Value.Name;
                            }
                        }
                    }
                }

                // One combined error names all rejected farms.
                if (!farmNameInvalid.IsNullOrEmpty())
                {
                    result.AddError(BusinessErrorKindsCore.ImportBreeding.ProductionUnitIdInvalid, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ProductionUnitIdInvalid2", farmNameInvalid.Substring(1));
                    canContinue = false;
                }

                if (canContinue)
                {
                    // Passing every check still needs a final OK from the user. Declining raises
                    // Close, so the module is closed instead of moving on to the import.
                    canContinue = DialogBox.Confirm("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ProductionUnitIdOK") == MessageBoxResult.OK;

                    if (!canContinue)
                    {
                        this.Close(this, new EventArgs());
                    }
                }
            }

            // The errors of either step are handed over in one call, whether or not the step may
            // be left.
            this.CheckBusinessResult(result);
            return canContinue;
        }

        /// <summary>
        /// Gere la possibilité de continuer l'exécution des étapes
        /// </summary>
        /// <param name="stepId">Identifiant de l'étape</param>
        /// <returns>Booléen</returns>
        protected override bool OnCanNextExecuted(WizardStepId stepId)
        {
            if (stepId == ImportStep.FileStep)
            {
                // Next is enabled on the file step only once a name is entered and a repository
                // editor is chosen. An editor id of 0 counts as none, as in CanGoToNextStep.
                return this.CurrentItem.File.FileName.IsNotNullOrEmpty() && this.CurrentItem.File.RepositoryEditorId.GetValueOrDefault(0) != 0;
            }

            if (stepId == ImportStep.DataStep)
            {
                // On the data step at least one unit must be selected. The other steps fall back
                // to the base rules.
                return this.CurrentItem.ProductionUnits.SelectedItems.Count > 0;
            }

            return base.OnCanNextExecuted(stepId);
        }

        /// <summary>
        /// Le changement du nom du fichier
        /// </summary>
        /// <param name="sender">Par rapport à la description de la propriété</param>
        /// <param name="e">Paramètre</param>
        private void FileNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ImportBreedingFile, ImportBreedingFileView, string> e)
        {
            // Uses the proposed value, so the file is examined before the new name is committed.
            // The entity view that raised the change receives the results.
            this.FileNameChanged(e.ProposedValue, e.EntityView);
        }

        /// <summary>
        /// Le changement du nom et et identification du format du fichier
        /// </summary>
        /// <param name="fileName">Nom du fichier</param>
        /// <param name="view">Le view entity</param>
        private void FileNameChanged(string fileName, ImportBreedingFileView view)
        {
            BusinessResult result = new BusinessResult();
            
            // Validity is cleared first, so any early exit, such as a missing file or an error,
            // leaves the file marked invalid.
            view.IsFileValid = false;

            BusinessResult<Dictionary<string, Stream>> res = new BusinessResult<Dictionary<string, Stream>>();
            // A name that does not point at an existing file is not opened at all.
            if (result.IsSuccess && File.Exists(fileName))
            {
                res = GetFileStream(fileName);
                result.Merge(res);
            }

            // The block runs only when opening produced at least one stream and reported no error.
            // If an archive fails partway, the entries read before the failure are present but
            // result carries the error, so the block is skipped.
            if (result.IsSuccess && res.Value.IsNotNullOrEmpty())
            {
                // The opened streams are kept for the background import, which receives this same
                // dictionary through GetDataForTask.
                _streams = res.Value;

                // Récuperation de la date de dernier écriture et de la taille du fichier et identification du format
                view.UpdatingEntity.FileDate = File.GetLastWriteTime(fileName);
                // The size is reset and then summed over all streams, so for an archive it is the
                // total of its entries as copied into memory. Entries of 1200 and 800 bytes give
                // 2000. This size and the write time are what the re-import check compares.
                view.UpdatingEntity.FileSize = 0;
                foreach (string s in res.Value.Keys)
                {
                    view.UpdatingEntity.FileSize += res.Value[s].Length;

                    // Each stream is identified separately against the licence country as a text
                    // import. When several streams are identified, a later one replaces the reader
                    // and format version set by an earlier one.
                    BusinessResult<DataExchangeFormatIdentifyResult> identifyResult = this.InstanceFor<DataExchangeDataProvider>(DataExchangeDataProvider.Description).IdentifyDataExchangeFormat(res.Value[s], ClientContext.Current.InstalledLicence.Country, DataExchangeKind.TextImport);
                    result.Merge(identifyResult);
                    if (result.IsSuccess && identifyResult.Value != null)
                    {
                        view.Reader = identifyResult.Value.Reader as IImportBreedingReader;
                        // ToString(2) keeps only the major and minor parts of the version, so
                        // 3.1.4 becomes 3.1.
                        view.FormatVersion = identifyResult.Value.Format.Version.ToString(2);

                        // id du modele
                        BusinessResult<DataExchangeRepositoryEditorIdentifyResult> reportResult = this.InstanceFor<DataExchangeDataProvider>(DataExchangeDataProvider.Description).IdentifyRepositoryEditor(ClientContext.Current.InstalledLicence.Country, identifyResult.Value.Format, identifyResult.Value.Reader, UserContext.Current.Specification, null, this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmId, null);
                        // The repository editors are looked up from the country, the identified
                        // format and reader, the user's specification and the current farm group
                        // and farm.
                        result.Merge(reportResult);
                        if (result.IsSuccess && reportResult.Value != null)
                        {
                            // BeginEdit opens an edit on the file view before the editor fields
                            // are set.
                            this.CurrentItem.File.BeginEdit();
                            // Whether the user must validate the editor is turned into a right
                            // type for the editor field.
                            this.CurrentItem.File.RepositoryEditorRightType = RightTypeHelper.VisibilityToRightType(reportResult.Value.NeedUserValidation);
                            this.CurrentItem.File.RepositoryEditorIds = reportResult.Value.RepositoryEditorIds;
                            // A single candidate editor is taken as is. With several, the user
                            // specification's editor is preferred when it is among them, and
                            // otherwise the first one is used. With none, RepositoryEditorId keeps
                            // its previous value.
                            if (reportResult.Value.RepositoryEditorIds.Count == 1)
                            {
                                this.CurrentItem.File.RepositoryEditorId = reportResult.Value.RepositoryEditorIds[0];
                            }
                            else if (reportResult.Value.RepositoryEditorIds.Count > 1)
                            {
                                if (reportResult.Value.RepositoryEditorIds.Contains(UserContext.Current.Specification.RepositoryEditorId))
                                {
                                    this.CurrentItem.File.RepositoryEditorId = UserContext.Current.Specification.RepositoryEditorId;
                                }
                                else
                                {
                                    this.CurrentItem.File.RepositoryEditorId = reportResult.Value.RepositoryEditorIds[0];
                                }
                            }
                        }
                    }
                }

                // The file is valid only when opening, identification and the editor lookup
                // reported no error for any stream.
                view.IsFileValid = result.IsSuccess;
            }

            this.CheckBusinessResult(result);
        }

        /// <summary>
        /// Récupère les flux du fichier
        /// </summary>
        /// <param name="fileName">Chemin du fichier</param>
        /// <returns>Le flux du fichier</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type MemoryStream ne peut être libérée car elle est renvoyée en retour de la méthode")]
        private static BusinessResult<Dictionary<string, Stream>> GetFileStream(string fileName)
        {
            // Streams are returned keyed by entry name for an archive, or by the full path for a
            // plain file. The caller receives them open and owns them.
            BusinessResult<Dictionary<string, Stream>> res = new BusinessResult<Dictionary<string, Stream>> { Value = new Dictionary<string, Stream>() };

            // The extension is upper-cased before the lookup in Constants.ZipFileExtensions, so
            // its case does not matter.
            if (Constants.ZipFileExtensions.Contains(Path.GetExtension(fileName).ToUpperInvariant()))
            {
                // The archive reader is released once all entries are copied. The in-memory copies
                // outlive it.
                using (IFileSetReader reader = FileSetHelper.CreateFileSetReader(fileName))
                {
                    foreach (string file in reader.Files)
                    {
                        // Each entry is copied into its own MemoryStream, so it stays readable
                        // after the archive is closed.
                        Stream file2 = new MemoryStream();
                        try
                        {
                            reader.GetFileStream(file, file2);

                            res.Value.Add(file, file2);

                            // Copying leaves the position at the end, so each stream is rewound to
                            // 0 for the readers that consume it.
                            res.Value[file].Seek(0, SeekOrigin.Begin);
                        }
                        catch
                        {
                            // A failure on any entry adds one error and stops the reading of
                            // further entries. Entries already copied stay in the dictionary.
                            res.AddError(BusinessErrorKindsCore.ImportBreeding.ImportZipContentInvalid, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ImportZipContentInvalid");
                            break;
                        }
                    }
                }
            }
            else
            {
                // A plain file is opened read-only with FileShare.ReadWrite, so it can be opened
                // even while another process holds it open for writing.
                res.Value.Add(fileName, File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            }

            return res;
        }

        /// <summary>
        /// Lecture des données
        /// </summary>
        /// <param name="streams">Les flux des fichiers</param>
        /// <param name="countryCode">Le pays</param>
        private BusinessResult ReadData(Dictionary<string, Stream> streams, CountryCode countryCode)
        {
            BusinessResult result = new BusinessResult();

            // Shows the wait status for the reading and matching that follow.
            Wait.ShowWaitStatus();

            // The list is emptied first, so reading the same file or another file again does not
            // stack units.
            this.CurrentItem.ProductionUnits.Clear();

            ////on récupère la liste des unités de production
            BusinessResult<List<ImportBreedingProductionUnitSelect>> productionUnitResult = new BusinessResult<List<ImportBreedingProductionUnitSelect>>();
            result.Merge(productionUnitResult);
            // The reader returns the production units found in the file. These are the candidate
            // rows of the data step.
            productionUnitResult = this.CurrentItem.File.Reader.ReadImportBreedingProductionUnits(streams, countryCode);
            result.Merge(productionUnitResult);

            ////recherche les unités de productions correspondant
            if (productionUnitResult.IsSuccess && productionUnitResult.Value.IsNotNullOrEmpty())
            {
                // The units from the file are matched against the production units of the current
                // user's portfolio, as returned by LoadProductionUnitsOfPortFolioWithoutAMP.
                // Matching runs only if that load succeeds and returns units.
                BusinessResult<List<ProductionUnit>> productionUnits = this.InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadProductionUnitsOfPortFolioWithoutAMP(this.CurrentNavigationContext.POContext, UserContext.Current.Id, UserContext.Current.Profile.Id);
                result.Merge(productionUnits);

                BusinessResult<PreferenceInputFarm> pi = new BusinessResult<PreferenceInputFarm>();

                if (productionUnits.IsSuccess && productionUnits.Value.IsNotNullOrEmpty())
                {
                    foreach (ImportBreedingProductionUnitSelect importProductionUnit in productionUnitResult.Value)
                    {
                        List<ProductionUnit> pus = new List<ProductionUnit>();
                        // Matching is by site number. For France the file's country and site code
                        // are joined before the comparison, so SourceCountry "AA" with
                        // SourceSiteCode "123" matches SiteNumber "AA123". For other countries the
                        // site code alone is compared.
                        if (countryCode == CountryCode.France)
                        {
                            pus = productionUnits.Value.Where(item => POStringHelper.AreEqual(item.SiteNumber, importProductionUnit.SourceCountry + importProductionUnit.SourceSiteCode)).ToList();
                        }
                        else
                        {
                            pus = productionUnits.Value.Where(item => POStringHelper.AreEqual(item.SiteNumber, importProductionUnit.SourceSiteCode)).ToList();
                        }

                        // Outcome per file unit: in France, no match drops the unit. In other
                        // countries, no match keeps it without a target for the user to set. One
                        // match sets the unit and the farm. Several matches keep it without a
                        // target, so the user can choose.
                        if (pus.IsNullOrEmpty() && countryCode == CountryCode.France)
                        {
                            importProductionUnit.IsValid = false;
                        }
                        else if (pus.IsNullOrEmpty() && countryCode != CountryCode.France)
                        {
                            importProductionUnit.IsValid = true;
                        }
                        else if (pus.Count == 1)
                        {
                            importProductionUnit.ProductionUnitId = pus[0].Id;
                            importProductionUnit.FarmId = pus[0].FarmId;
                            importProductionUnit.IsValid = true;

                            // Identification sur boucle ?
                            pi = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceInputFarm(Porc.Core.UserContext.Current.Specification.Id, importProductionUnit.FarmId.Value);
                            // With a single match the farm is known, so the identification kind is
                            // taken from that farm's input preference for the user specification.
                            // If no preference is stored, the unit keeps the kind set by the
                            // reader.
                            result.Merge(pi);
                            if (pi.IsSuccess && pi.Value != null)
                            {
                                importProductionUnit.IdentificationKind = pi.Value.IdentificationKind;
                            }
                        }
                        else if (pus.Count > 1)
                        {
                            importProductionUnit.IsValid = true;
                        }
                    }
                }

                // Only valid units reach the list, and they are added without moving the current
                // row. After Refresh, each row starts selected exactly when a target unit was
                // found, so ambiguous or unmatched rows wait for the user.
                this.CurrentItem.ProductionUnits.AddRangeEntityWithoutMove(productionUnitResult.Value.Where(item => item.IsValid));
                this.CurrentItem.ProductionUnits.Refresh();
                foreach (ImportBreedingProductionUnitSelectView view in this.CurrentItem.ProductionUnits)
                {
                    view.IsSelected = !GuidHelper.IsNullOrEmpty(view.ProductionUnitId);
                }
            }
            

            return result;
        }

        /// <summary>
        /// Lors de la notification de progression de la tâche
        /// </summary>
        /// <param name="e">Paramètres</param>
        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Progress arrives from the ReportProgress calls in ExecuteImportTask. The percent is
            // always applied; the label and the indeterminate mode come from the
            // ProgressReportData payload.
            this.CurrentItem.Progress.BeginEdit();
            this.CurrentItem.Progress.PercentValue = e.ProgressPercentage;

            //// Progress Report
            if (e.UserState != null && e.UserState is ProgressReportData)
            {
                ProgressReportData report = e.UserState as ProgressReportData;
                // Parameters is the {current, total} pair built in ExecuteImportTask. With a
                // single farm the only report already says 100, so the bar is shown as
                // indeterminate instead.
                this.ProgressIsIndeterminate = (int)((object[])report.Parameters)[1] == 1;

                //// On génère le label
                if (report != null)
                {
                    // The label resource is formatted with the same pair, for example 2 and 5 for
                    // the second of five farms.
                    this.CurrentItem.Progress.Label = ApplicationResources.Instance.GetString(report.ResourceId, (object[])report.Parameters);
                }
            }
        }

        /// <summary>
        /// Tache à exécuter pour chaque élevage
        /// </summary>
        protected override DoWorkEventHandler ExecuteTask
        {
            // The base class runs this handler as the background task. Its argument is the object
            // returned by GetDataForTask.
            get { return this.ExecuteImportTask; }
        }

        /// <summary>
        /// Retourne le paramètre de la tache asynchrone
        /// </summary>
        /// <returns>Retourne le paramètre de la tache asynchrone</returns>
        protected override object GetDataForTask()
        {
            // Most values the task needs are gathered here, before it starts, so the background
            // work reads them from this snapshot.
            BusinessResult<PreferenceSpecification> preferenceSpecificationResult = this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();

            // ReportEditorId takes RepositoryEditorId.Value, which the file step requires to be
            // set. Only selected rows whose IsValid is true are passed, as their entities. Streams
            // is the same dictionary that was opened when the file was chosen.
            BreedingProductionUnitDataForAsyncTask data = new BreedingProductionUnitDataForAsyncTask
            {
                DomainId = ClientContext.Current.DomainId,
                ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId,
                FarmId = this.CurrentNavigationContext.FarmId,
                FarmGroupId = this.CurrentNavigationContext.FarmGroupId,
                SpecificationId = Porc.Core.UserContext.Current.Specification.Id,
                Country = ClientContext.Current.InstalledLicence.Country,
                Language = ClientContext.Current.InstalledLicence.Language,
                Reader = this.CurrentItem.File.Reader,
                ReportEditorId = this.CurrentItem.File.RepositoryEditorId.Value,
                ProductionUnits = this.CurrentItem.ProductionUnits.SelectedItems.Where(item => item.IsValid.GetValueOrDefault()).Select(item => item.Entity).ToList(),
                Streams = this._streams,
                PreferenceLimit = BreedingPreferenceContext.DefaultContext.PreferenceLimit,
                HaveGeneticModule = LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.Genetic)
            };

            // The specification preference is optional. When it cannot be loaded, the task
            // receives null and passes that to the reader.
            if (preferenceSpecificationResult.IsSuccess && preferenceSpecificationResult.Value != null)
            {
                data.PreferenceSpecification = preferenceSpecificationResult.Value;
            }

            return data;
        }

        /// <summary>
        /// L'action de la tâche asynchrone
        /// </summary>
        /// <param name="sender">Emetteur de la tâche</param>
        /// <param name="e">Paramètres de la tâche : <see cref="BreedingProductionUnitDataForAsyncTask"/></param>
        private void ExecuteImportTask(object sender, DoWorkEventArgs e)
        {
            // Runs on the background worker. For each farm of the selected units it reads,
            // transforms, clears and re-inserts data, reporting progress and checking for
            // cancellation between stages.
            BackgroundWorker worker = sender as BackgroundWorker;
            BreedingProductionUnitDataForAsyncTask data = e.Argument as BreedingProductionUnitDataForAsyncTask;

            // Refused starts at the number of units to import, and each farm that completes moves
            // its units from refused to imported. With 5 units and a finished 2-unit farm,
            // imported is 2 and refused is 3. Units of farms that fail, are cancelled or have no
            // farm stay refused.
            ImportBreedingReport report = new ImportBreedingReport
            {
                ProductionUnitImported = 0,
                ProductionUnitRefused = data.ProductionUnits.Count,
                ReportDate = DateTime.Now,
                IsCanceled = false,
                Errors = new List<ImportBreedingError>()
            };

            // One result is shared across all farms. After the first error every stage check below
            // fails, so the remaining farms only report progress and do nothing else.
            BusinessResult<ImportBreedingReport> result = new BusinessResult<ImportBreedingReport> { Value = report };

            // Units are grouped by distinct farm. Units with no FarmId never get a pass.
            List<Guid> farmId = data.ProductionUnits.Where(item => !GuidHelper.IsNullOrEmpty(item.FarmId)).Select(item => item.FarmId.Value).Distinct().ToList();
            int i = 0;
            foreach (Guid farmIdItem in farmId)
            {
                // Progress is the share of farms started, as an integer percent: with 3 farms the
                // reports are 33, 66 and 100. The pair {i, total} feeds the label and the
                // indeterminate flag in OnProgressChanged.
                worker.ReportProgress(++i * 100 / farmId.Count, new ProgressReportData { ResourceId = "Core.Breeding.Imports.ImportBreedings.ImportBreedingReportControl.ProgressReport", Parameters = new object[] { i, farmId.Count } });

                List<ImportBreedingProductionUnitSelect> productionUnits = new List<ImportBreedingProductionUnitSelect>();
                if (result.IsSuccess)
                {
                    // Only this farm's units are handled in this pass.
                    productionUnits = data.ProductionUnits.Where(item => item.FarmId.Equals(farmIdItem)).ToList();

                    if (worker.CancellationPending)
                    {
                        // Cancellation is checked after each stage. A cancelled farm is marked in
                        // the report and the loop moves on. The next farm meets the same check at
                        // once, so all remaining farms are marked as well.
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Formatage des données
                BusinessResult<ImportBreedingReadData> forFormatTables = new BusinessResult<ImportBreedingReadData>();
                if (result.IsSuccess)
                {
                    // From the streams, the reader builds all tables for these units: breeders,
                    // events, codes, transfers and more, plus its own list of report errors. It
                    // also receives today's date, the preferences and whether the genetic module
                    // is licensed.
                    forFormatTables = data.Reader.ReadImportBreedingBreeder(data.Streams, productionUnits, POCountryHelper.GetCountryCode(data.Country), System.DateTime.Today, data.PreferenceSpecification, data.PreferenceLimit, data.HaveGeneticModule);
                    result.Merge(forFormatTables);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Code électronique mère ?
                if (result.IsSuccess && (forFormatTables.Value.Males.IsNotNullOrEmpty() || forFormatTables.Value.Females.IsNotNullOrEmpty()))
                {
                    // The rule passes run in a fixed order on the shared tables, each only when
                    // its input tables have entries. The order is renumbering, entry update, event
                    // nature, rank and litter number, paternity, genealogy, then boar AI birth
                    // date. Each pass works on the tables already updated by the earlier ones.
                    ImportBreedingRule.RenumberingAnimalsReformed(forFormatTables.Value.Males, forFormatTables.Value.Females, forFormatTables.Value.AdditionalNos, forFormatTables.Value.ProductionUnitBreeders, forFormatTables.Value.BreederPresenceRanges);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Mise à jour des entrées
                if (result.IsSuccess && forFormatTables.Value.Tattooings.IsNotNullOrEmpty())
                {
                    ImportBreedingRule.EntrySourceUpdate(forFormatTables.Value.Tattooings.Values.ToList(), forFormatTables.Value.BreederPresenceRanges, forFormatTables.Value.Events);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Calcul de la nature des évènements de saillie et de mise bas
                if (result.IsSuccess && forFormatTables.Value.Events.IsNotNullOrEmpty())
                {
                    // Empty remark and piglet mortality lists are passed, so this pass runs with
                    // no remark or mortality values.
                    ImportBreedingRule.EventNatureCalculating(forFormatTables.Value.Events, forFormatTables.Value.Transfers, new List<ImportBreedingEventRemarkValue>(), new List<ImportBreedingEventPigletMortalityValue>(), forFormatTables.Value.Tattooings);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Mise à jour des rang et N° portée
                if (result.IsSuccess && forFormatTables.Value.Events.IsNotNullOrEmpty())
                {
                    ImportBreedingRule.RangeRankControl(forFormatTables.Value.Events, new List<ImportBreedingEventRemarkValue>(), new List<ImportBreedingEventPigletMortalityValue>(), data.PreferenceLimit, forFormatTables.Value.Tattooings);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Mise à jour et contôle de la paternité
                if (result.IsSuccess && forFormatTables.Value.Events.IsNotNullOrEmpty())
                {
                    ImportBreedingRule.ControlAndUpdatePaternity(forFormatTables.Value.Events, forFormatTables.Value.Tattooings.Values.ToList(), forFormatTables.Value.Males, forFormatTables.Value.Females, forFormatTables.Value.CrossBreeds);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Mise à jour de la généalogie
                if (result.IsSuccess && (forFormatTables.Value.Males.IsNotNullOrEmpty() || forFormatTables.Value.Females.IsNotNullOrEmpty() || forFormatTables.Value.Tattooings.IsNotNullOrEmpty()))
                {
                    // The rebuilt genealogy replaces the table's Genealogies only when the call
                    // succeeds with a value. FormatAndInsertData inserts it as the Genealogy
                    // table.
                    BusinessResult<Dictionary<ImportBreedingGenealogyIndex, ImportBreedingGenealogy>> updateGenealogy = ImportBreedingRule.UpdateGenealogy(forFormatTables.Value.Tattooings.Values.ToList(), forFormatTables.Value.Females, forFormatTables.Value.Males);
                    result.Merge(updateGenealogy);
                    if (updateGenealogy.IsSuccess && updateGenealogy.Value != null)
                    {
                        forFormatTables.Value.Genealogies = updateGenealogy.Value;
                    }

                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Mise à jour de la date de naissance et durée avant réparation des verrats AIA
                if (result.IsSuccess && forFormatTables.Value.Males.IsNotNullOrEmpty() && productionUnits.IsNotNullOrEmpty())
                {
                    // Without a limit preference, the minimum age for a boar's first covering is
                    // null.
                    int? boarFirstCoveringAgeMinMale = data.PreferenceLimit == null ? (int?)null : data.PreferenceLimit.BoarFirstCoveringAgeMin;
                    ImportBreedingRule.UpdateBoarAIBirthDate(forFormatTables.Value.Males, productionUnits, null, boarFirstCoveringAgeMinMale);
                    if (worker.CancellationPending)
                    {
                        CancellationPending(farmIdItem, productionUnits, result.Value);
                        continue;
                    }
                }

                // Vidage des PU
                if (result.IsSuccess)
                {
                    // The selected units are emptied and the farm's breeders deleted before
                    // anything is inserted, so the insert replaces the units' data rather than
                    // adding to it. Every unit here must have a ProductionUnitId.
                    result.Merge(ServiceProviderHelper<IImportDatabaseService>.Instance.EmptyProductionUnits(data.DomainId, productionUnits.Select(item => item.ProductionUnitId.Value).ToList(), new List<Guid>()));
                    result.Merge(ServiceProviderHelper<IBreederService>.Instance.DeleteBreedersFarms(data.DomainId, new List<Guid> { farmIdItem }));
                }

                // On recupere l'ID du référentiel Element
                Guid? elementRepositoryId = null;
                BusinessResult<Repository> elementRepository = new BusinessResult<Repository>();
                List<string> elements;
                if (result.IsSuccess)
                {
                    // The Element repository of the chosen editor supplies the repository for
                    // breed codes. If it is not found, breeds are imported with a null repository
                    // id.
                    elementRepository = ServiceProviderHelper<IRepositoryService>.Instance.LoadRepository(RepositoryKind.Element, data.ReportEditorId, this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmId, null);
                    result.Merge(elementRepository);

                    if (result.IsSuccess && elementRepository.Value != null)
                    {
                        elementRepositoryId = elementRepository.Value.Id;
                    }
                }

                // Raçe
                if (result.IsSuccess)
                {
                    // Only codes indexed for this farm are imported, and the returned map gives
                    // candidate ids for each imported code. After the farm's breeds are reloaded,
                    // each code's matching breed id is written back into the Breeds table, with
                    // Guid.Empty when none matches. FmtBreeder, FmtBreedingCovering and
                    // FmtBreedingFarrowing then use these ids.
                    elements = forFormatTables.Value.Breeds.Keys.Where(item => item.FarmId.Equals(farmIdItem)).Select(item => item.Code).ToList();
                    BusinessResult<Dictionary<string, List<Guid>>> importElements = ServiceProviderHelper<IBreedService>.Instance.ImportBreeds(farmIdItem, elementRepositoryId, elements, data.Language, data.Country, true);
                    result.Merge(importElements);

                    if (importElements.IsSuccess && importElements.Value.IsNotNullOrEmpty())
                    {
                        BusinessResult<List<Breed>> importedItems = ServiceProviderHelper<IBreedService>.Instance.LoadBreeds(farmIdItem, BreedPart.Code);
                        result.Merge(importedItems);

                        if (importedItems.IsSuccess && importedItems.Value.IsNotNullOrEmpty())
                        {
                            foreach (string key in importElements.Value.Keys)
                            {
                                ImportBreedingFarmCodeIndex index = new ImportBreedingFarmCodeIndex
                                {
                                    FarmId = farmIdItem,
                                    Code = key
                                };

                                if (forFormatTables.Value.Breeds.ContainsKey(index))
                                {
                                    forFormatTables.Value.Breeds[index].Id = BreedRule.GetCorrespondingBreed(key, null, importElements.Value[key], importedItems.Value).GetValueOrDefault();
                                }
                            }
                        }
                    }
                }

                // Code de croisement
                if (result.IsSuccess && forFormatTables.Value.CrossBreeds.IsNotNullOrEmpty())
                {
                    // Crossbreed codes are imported while elementRepositoryId still holds the
                    // Element repository, because it is only replaced by the Action lookup below.
                    result.Merge(ServiceProviderHelper<IImportBreedingService>.Instance.ImportCrossBreeds(data.SpecificationId, farmIdItem, elementRepositoryId, forFormatTables.Value.CrossBreeds.Values.ToList()));
                }

                // Type de saillie
                if (result.IsSuccess)
                {
                    // Covering types use the Action repository. If that lookup returns no
                    // repository, elementRepositoryId keeps the Element repository id from above.
                    elementRepository = ServiceProviderHelper<IRepositoryService>.Instance.LoadRepository(RepositoryKind.Action, data.ReportEditorId, this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmId, null);
                    result.Merge(elementRepository);

                    if (result.IsSuccess && elementRepository.Value != null)
                    {
                        elementRepositoryId = elementRepository.Value.Id;
                    }

                    // Ids are resolved the same way as for breeds and written back into
                    // CoveringTypes, which FmtBreedingCovering uses.
                    elements = forFormatTables.Value.CoveringTypes.Keys.Where(item => item.FarmId.Equals(farmIdItem)).Select(item => item.Code).ToList();
                    BusinessResult<Dictionary<string, List<Guid>>> importElements = ServiceProviderHelper<ICoveringTypeService>.Instance.ImportCoveringTypes(farmIdItem, elementRepositoryId, elements, data.Language, data.Country, true);
                    result.Merge(importElements);

                    if (importElements.IsSuccess && importElements.Value.IsNotNullOrEmpty())
                    {
                        BusinessResult<List<CoveringType>> importedItems = ServiceProviderHelper<ICoveringTypeService>.Instance.LoadCoveringTypes(farmIdItem, CoveringTypePart.Code);
                        result.Merge(importedItems);

                        foreach (string key in importElements.Value.Keys)
                        {
                            ImportBreedingFarmCodeIndex index = new ImportBreedingFarmCodeIndex
                            {
                                FarmId = farmIdItem,
                                Code = key
                            };

                            if (forFormatTables.Value.CoveringTypes.ContainsKey(index))
                            {
                                forFormatTables.Value.CoveringTypes[index].Id = CoveringTypeRule.GetCorrespondingCoveringType(key, null, importElements.Value[key], importedItems.Value).GetValueOrDefault();
                            }
                        }
                    }
                }

                // Familles de causes de réforme
                if (result.IsSuccess)
                {
                    // Culling causes use the Reform repository of the chosen editor.
                    elementRepository = ServiceProviderHelper<IRepositoryService>.Instance.LoadRepository(RepositoryKind.Reform, data.ReportEditorId, this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmId, null);
                    result.Merge(elementRepository);

                    if (result.IsSuccess && elementRepository.Value != null)
                    {
                        elementRepositoryId = elementRepository.Value.Id;
                    }

                    // The default culling code of the Reform repository, when one exists, is
                    // applied to causes and events before the codes are imported. Without one,
                    // the causes are imported without a repository.
                    if (elementRepository.Value != null)
                    {
                        ImportBreedingRule.UpdatingCullingCause(elementRepository.Value.DefaultCode, forFormatTables.Value.CullingCauses, forFormatTables.Value.Events);
                    }
                    else
                    {
                        elementRepositoryId = null;
                    }

                    // Resolved ids go back into CullingCauses, which FmtBreedingOutput uses for
                    // output events.
                    elements = forFormatTables.Value.CullingCauses.Keys.Where(item => item.FarmId.Equals(farmIdItem)).Select(item => item.Code).ToList();
                    // As with the other kinds, this import result is merged into result, so its
                    // errors are reported.
                    BusinessResult<Dictionary<string, List<Guid>>> importElements = ServiceProviderHelper<ICullingCauseService>.Instance.ImportCullingCauses(farmIdItem, elementRepositoryId, elements, data.Language, data.Country, true);
                    result.Merge(importElements);
                    if (importElements.IsSuccess && importElements.Value.IsNotNullOrEmpty())
                    {
                        BusinessResult<List<CullingCause>> importedItems = ServiceProviderHelper<ICullingCauseService>.Instance.LoadCullingCauses(farmIdItem, CullingCausePart.Code);
                        result.Merge(importedItems);

                        foreach (string key in importElements.Value.Keys)
                        {
                            ImportBreedingFarmCodeIndex index = new ImportBreedingFarmCodeIndex
                            {
                                FarmId = farmIdItem,
                                Code = key
                            };

                            if (forFormatTables.Value.CullingCauses.ContainsKey(index))
                            {
                                forFormatTables.Value.CullingCauses[index].Id = CullingCauseRule.GetCorrespondingCullingCause(key, null, importElements.Value[key], importedItems.Value).GetValueOrDefault();
                            }
                        }
                    }
                }

                // Formate et insert tous les tables en base
                if (result.IsSuccess)
                {
                    // Insertion runs only after all code ids are resolved, because several
                    // formatted tables refer to them.
                    result.Merge(FormatAndInsertData(data.DomainId, farmIdItem, forFormatTables.Value));
                }

                // Réallocation de tous les évènements pour les PU ayant des données importées qui entraine une relance du moteur Batch
                if (result.IsSuccess && productionUnits.IsNotNullOrEmpty())
                {
                    foreach (ImportBreedingProductionUnitSelect pu in productionUnits)
                    {
                        // ReallocateAllEvents is called once for each unit of this farm.
                        ServiceProviderHelper<IBatchService>.Instance.ReallocateAllEvents(data.SpecificationId, pu.ProductionUnitId.Value);
                    }
                }

                // mettre à jour les cartes sows invalides pour l'élevage
                if (result.IsSuccess)
                {
                    // Sow career checks run for the whole farm once its data is in place.
                    result.Merge(ServiceProviderHelper<ICareerIntegrityService>.Instance.CheckInvalidateCareerSow(new List<Guid> { farmIdItem }, UserContext.Current.Specification.Id));
                }

                // Reporting
                if (result.IsSuccess)
                {
                    // The farm's units are counted as imported and taken off the refused count.
                    // The reader's errors for this farm are added to the report.
                    result.Value.ProductionUnitImported += data.ProductionUnits.Where(item => item.FarmId.Equals(farmIdItem)).Count();
                    result.Value.ProductionUnitRefused -= data.ProductionUnits.Where(item => item.FarmId.Equals(farmIdItem)).Count();
                    result.Value.Errors.AddRange(forFormatTables.Value.Errors);
                }
            }

            if (result.IsSuccess && !result.Value.IsCanceled)
            {
                // The file is remembered only after a run that succeeded and was not cancelled.
                // FirstExecuted prefills it next time, and the file step then asks before
                // importing it again.
                ServiceProviderHelper<IImportBreedingService>.Instance.SaveImportBreedingFile(data.FarmGroupId, data.FarmId, this.CurrentItem.File.UpdatingEntity);
            }

            // The result carries the report even when the run failed. OnEndTask reads it from
            // e.Result.
            e.Result = result;
        }

        /// <summary>
        /// Mise à jour du rapport en cas d'annulation
        /// </summary>
        /// <param name="farmId">Le tiers</param>
        /// <param name="productionUnits">La liste des PU du tiers</param>
        /// <param name="value">Le rapport</param>
        private static void CancellationPending(Guid farmId, List<ImportBreedingProductionUnitSelect> productionUnits, ImportBreedingReport value)
        {
            // Each unit of the cancelled farm gets one entry that is not marked as an error; a
            // unit with no id is logged under Guid.Empty. The counts are not changed, so these
            // units stay refused.
            foreach (ImportBreedingProductionUnitSelect productionUnit in productionUnits)
            {
                ImportBreedingError error = new ImportBreedingError
                {
                    FarmId = farmId,
                    ProductionUnitId = productionUnit.ProductionUnitId.GetValueOrDefault(),
                    Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.Cancel"),
                    IsError = false
                };
                value.Errors.Add(error);
            }

            // IsCanceled keeps the file from being remembered at the end of the task.
            value.IsCanceled = true;
        }

        #region insertion des données

        /// <summary>
        /// Formatage les données pour insérer en base
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="farmId">Identifiant du tiers</param>
        /// <param name="import">Données à insérer</param>
        private static BusinessResult FormatAndInsertData(int domainId, Guid farmId, ImportBreedingReadData import)
        {
            // Tables are inserted in a fixed order, one ImportData call each. Each block runs only
            // while result is a success, so assigning the new result keeps the first failure and
            // skips all later tables. Breeders come first, then genealogy, unit membership, boar
            // AI and all events, then the tables for each event kind.
            BusinessResult result = new BusinessResult();

            // Identifiant éleveur
            if (result.IsSuccess)
            {
                // Breeders are written only if there are males or females. The breed table lets
                // each breeder be linked to its resolved breed id.
                if (import.Males.IsNotNullOrEmpty() || import.Females.IsNotNullOrEmpty())
                {
                    result = ImportData("Breeder", ImportBreedingRule.FmtBreeder(domainId, farmId, import.Males.Values.ToList(), import.Females.Values.ToList(), import.Breeds));
                }
            }

            // Généalogie sur 5 générations non enregistrés
            if (result.IsSuccess && import.Genealogies.IsNotNullOrEmpty())
            {
                result = ImportData("Genealogy", ImportBreedingRule.FmtGenealogy(domainId, import.Genealogies.Values.ToList()));
            }

            // Appartenance élevage
            if (result.IsSuccess)
            {
                if (import.Males.IsNotNullOrEmpty() || import.Females.IsNotNullOrEmpty())
                {
                    // Unit membership is built from the entry events together with
                    // ProductionUnitBreeders.
                    List<ImportBreedingEvent> eventLocalization = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Entry).ToList();
                    result = ImportData("ProductionUnitBreeder", ImportBreedingRule.FmtProductionUnitBreeder(domainId, eventLocalization, import.ProductionUnitBreeders));
                }
            }

            // Verrat AIA
            if (result.IsSuccess)
            {
                // Only males flagged BoarAI go to the BoarAI table.
                if (import.Males.Values.Where(item => item.BoarAI).IsNotNullOrEmpty())
                {
                    result = ImportData("BoarAI", ImportBreedingRule.FmtBoarAI(domainId, import.Males.Values.Where(item => item.BoarAI).ToList()));
                }
            }

            // Evènements
            if (result.IsSuccess)
            {
                // Multiple table
                if (import.Events.Count > 100000)
                {
                    // Above 100,000 events, events are sent in slices of 100,000. With 250,000
                    // events the passes send 0–99,999, then 100,000–199,999, then 200,000–249,999,
                    // and the last slice is not full, which ends the loop. With exactly 200,000
                    // events a third pass finds no event and the loop ends after it.
                    int cpt = 0;
                    int indice = 1;
                    List<ImportBreedingEvent> eventBreeding = new List<ImportBreedingEvent>();
                    do
                    {
                        eventBreeding = new List<ImportBreedingEvent>();
                        cpt = 0;
                        foreach (ImportBreedingEvent eventItem in import.Events.Values)
                        {
                            // When the scan reaches the end of the current slice, the scan stops,
                            // and indice moves on after each pass. The next pass then restarts
                            // from the first event and skips everything already sent.
                            if (cpt < 100000 * indice)
                            {
                                if (cpt >= (100000 * (indice - 1)))
                                {
                                    eventBreeding.Add(eventItem);
                                }
                            }
                            else
                            {
                                break;
                            }

                            cpt++;
                        }

                        indice++;

                        // The result of each slice is merged, so a failure in any slice reaches
                        // the checks that follow.
                        result.Merge(ImportData("BreedingEvent", ImportBreedingRule.FmtBreedingEvent(domainId, eventBreeding)));
                    }
                    while (eventBreeding.Count == 100000);
                }
                else
                {
                    // At or below 100,000 events, all of them go in one call.
                    result = ImportData("BreedingEvent", ImportBreedingRule.FmtBreedingEvent(domainId, import.Events.Values.ToList()));
                }
            }

            // Entrées & sorties
            // Entrées 
            if (result.IsSuccess)
            {
                // Each of the following tables takes the events of one kind, so the same event
                // appears both in the general BreedingEvent table and in one detail table.
                List<ImportBreedingEvent> eventEntry = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Entry).ToList();
                result = ImportData("BreedingEntry", ImportBreedingRule.FmtBreedingEntry(domainId, eventEntry));
            }

            // Saillie
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventCovering = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Covering).ToList();
                result = ImportData("BreedingCovering", ImportBreedingRule.FmtBreedingCovering(domainId, farmId, eventCovering, import.CoveringTypes, import.Breeds));
            }

            // Retour en chaleur de saillie improductive
            if (result.IsSuccess)
            {
                // Non-productive coverings also get a row in BreedingCoveringBeforeEntry, built
                // with the unit membership and the full event table.
                List<ImportBreedingEvent> eventCovering = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Covering && item.EventNature == BreedingEventNature.NonProductiveCovering).ToList();
                result = ImportData("BreedingCoveringBeforeEntry", ImportBreedingRule.FmtBreedingCoveringBeforeEntry(domainId, eventCovering, import.ProductionUnitBreeders, import.Events));
            }

            // Verrat utilisé dans une event saillie (manuel ou AIA)
            if (result.IsSuccess)
            {
                // Only coverings whose IdNoBoar1 is set are written to BreedingCoveringBoar.
                List<ImportBreedingEvent> eventCovering = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Covering && !GuidHelper.IsNullOrEmpty(item.IdNoBoar1)).ToList();
                result = ImportData("BreedingCoveringBoar", ImportBreedingRule.FmtBreedingCoveringBoar(domainId, eventCovering));
            }

            // Echographie
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventUltrasonography = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Ultrasonography).ToList();
                result = ImportData("BreedingUltrasonography", ImportBreedingRule.FmtBreedingUltrasonography(domainId, eventUltrasonography));
            }

            // Mise bas
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventFarrowing = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Farrowing).ToList();
                result = ImportData("BreedingFarrowing", ImportBreedingRule.FmtBreedingFarrowing(domainId, eventFarrowing, import.Breeds));
            }

            // Avortement
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventAbortion = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Abortion).ToList();
                result = ImportData("BreedingAbortion", ImportBreedingRule.FmtBreedingAbortion(domainId, eventAbortion));
            }

            // Sevrage
            // Sevrage normal 
            if (result.IsSuccess)
            {
                // Weanings are split by nature: adoptive weanings go to their own table and all
                // others go to BreedingWeaning.
                List<ImportBreedingEvent> eventWeaning = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Weaning && item.EventNature != BreedingEventNature.AdoptiveWeaning).ToList();
                result = ImportData("BreedingWeaning", ImportBreedingRule.FmtBreedingWeaning(domainId, eventWeaning));
            }

            // Sevrage adoption
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventAdoptiveWeaning = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Weaning && item.EventNature == BreedingEventNature.AdoptiveWeaning).ToList();
                result = ImportData("BreedingAdoptiveWeaning", ImportBreedingRule.FmtBreedingAdoptiveWeaning(domainId, eventAdoptiveWeaning));
            }

            // Sortie
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventOutput = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Output).ToList();
                // Output events use the culling cause ids resolved in ExecuteImportTask.
                result = ImportData("BreedingOutput", ImportBreedingRule.FmtBreedingOutput(domainId, eventOutput, import.CullingCauses));
            }

            // Mouvements entre élevages
            if (result.IsSuccess)
            {
                result = ImportData("BreedingTransfer", ImportBreedingRule.FmtBreedingTransfer(domainId, import.Transfers));
            }

            // Infos tables d'animaux supp
            // table robot d'allaitement pour la TRUIETTE
            if (result.IsSuccess)
            {
                // Duplicate nursing robot entries are dropped with Distinct before formatting.
                result = ImportData("NursingRobot", ImportBreedingRule.FmtNursingRobot(domainId, import.NursingRobots.Values.Distinct().ToList()));
            }

            // table sevrage artif
            if (result.IsSuccess)
            {
                result = ImportData("ArtificialWeaning", ImportBreedingRule.FmtArtificialWeaning(domainId, import.ArtificialWeanings.Values.ToList()));
            }

            // table marquage
            if (result.IsSuccess)
            {
                List<ImportBreedingEvent> eventFarrowingList = import.Events.Values.Where(item => item.EventKind == BreedingEventKind.Farrowing).ToList();
                // Tattooings are formatted together with the farrowing events.
                result = ImportData("Tattooing", ImportBreedingRule.FmtTattooing(domainId, eventFarrowingList, import.Tattooings.Values.ToList()));
            }

            return result;
        }

        /// <summary>
        /// Insérer les données
        /// </summary>
        /// <param name="table">Table à insérer</param>
        /// <param name="data">Données à insérer</param>
        private static BusinessResult ImportData(string table, string data)
        {
            BusinessResult result = new BusinessResult();

            // An empty formatted string means there is nothing to insert, so the table is skipped
            // and a success is returned.
            if (data.IsNotNullOrEmpty())
            {
                // The text is sent as UTF-8 through the streaming import service, into the PO
                // schema and the table named by the first argument. The stream is disposed once
                // the call returns, and the service's result is merged into the returned one.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(data)))
                {
                    ImportDatabaseStreamParameter parameter = new ImportDatabaseStreamParameter();
                    parameter.InStream = stream;
                    parameter.Schema = "PO";
                    parameter.TableName = table;
                    ImportDatabaseResponse response = ServiceProviderHelper<IImportDatabaseServiceStreaming>.Instance.ImportTable(parameter);
                    result.Merge(response.Br);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Tache à la fin de l'exécution
        /// </summary>
        /// <param name="e">Paramètre de fin de tâche</param>
        protected override void OnEndTask(RunWorkerCompletedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The report comes back from ExecuteImportTask. It is set without opening an edit, so
            // the report step shows it directly.
            BusinessResult<ImportBreedingReport> result = e.Result as BusinessResult<ImportBreedingReport>;

            this.CurrentItem.SetValueWithoutEdit(ImportBreedingWizardView.ReportProperty, result.Value);

            // Without a current farm, the import can span several farms, so errors are grouped by
            // farm. With more than one selected unit they are also grouped by unit. Sorting is
            // always by unit label, then by message.
            if (!this.CurrentNavigationContext.FarmId.HasValue)
            {
                this.CurrentItem.Report.Errors.GroupDescriptions.Add(new PropertyGroupDescription("FarmLabel"));
            }

            if (this.CurrentItem.ProductionUnits.SelectedItems.Count > 1)
            {
                this.CurrentItem.Report.Errors.GroupDescriptions.Add(new PropertyGroupDescription("ProductionUnitLabel"));
            }

            this.CurrentItem.Report.Errors.SortDescriptions.Add(new SortDescription("ProductionUnitLabel", ListSortDirection.Ascending));
            this.CurrentItem.Report.Errors.SortDescriptions.Add(new SortDescription("Label", ListSortDirection.Ascending));

            // After an import into the current farm, its code and lookup caches are loaded again,
            // since breeds, covering types and culling causes were just rewritten. The crossbreeds
            // of the current unit are reloaded when there is one.
            if (this.CurrentNavigationContext.FarmId.HasValue)
            {
                if (this.CurrentNavigationContext.FarmId.HasValue)
                {
                    this.InstanceFor<BreedDataProvider>(BreedDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<PigletMortalityDataProvider>(PigletMortalityDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<BoarAILookupDataProvider>(BoarAILookupDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(new ThirdParam { FarmId = CurrentNavigationContext.FarmId.Value });
                    this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                    this.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).PreloadAsync(this.CurrentNavigationContext.FarmId.Value);
                }

                if (this.CurrentNavigationContext.ProductionUnitId.HasValue)
                {
                    this.InstanceFor<CrossBreedDataProvider>(CrossBreedDataProvider.Description).LoadCrossBreeds(this.CurrentNavigationContext.ProductionUnitId.Value, true);
                }
            }
        }

        /// <summary>
        /// Gets or sets la méthode de gestion permettant de déterminer de savoir si les commandes Print, PrintPreview et PrintWithSettings sont exécutables
        /// </summary>
        /// <returns>Exécutable ou non</returns>
        private bool OnReportCommandCanExecute()
        {
            // Printing and export need a report whose error list shows at least one row after
            // filtering.
            return this.CurrentItem.Report.Errors != null && this.CurrentItem.Report.Errors.FilteredCount > 0;
        }

        /// <summary>
        /// Méthode de gestion de l'évènement
        /// </summary>
        /// <param name="e">arguments de l'évènement</param>
        protected void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The report asks for its header and footer values by field name. Fields not handled
            // below are left unchanged.
            POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach (FieldData item in e.FieldsData)
            {
                switch (item.Field.Name)
                {
                    case "UF_FARMNAME":
                        // The name comes from the current farm when there is one, else from the
                        // farm group, else from the user's domain. If the loaded farm is null, its
                        // id is written in "D" format, as 32 hex digits in hyphenated groups. A
                        // failed load leaves the switch, and the field stays as it was.
                        if (poContext.FarmId.HasValue)
                        {
                            BusinessResult<Farm> business = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
                            if (!business.IsSuccess)
                            {
                                break;
                            }

                            string farmName = (business.Value != null) ? business.Value.Name : poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
                            item.Value = farmName;
                        }
                        else if (poContext.FarmGroupId.HasValue)
                        {
                            BusinessResult<FarmGroup> business = this.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(poContext.FarmGroupId.Value);
                            // Unlike the farm case, the group load goes through
                            // CheckBusinessResult, and a false return from it skips the field.
                            if (!this.CheckBusinessResult(business))
                            {
                                break;
                            }

                            string farmGroupName = (business.IsSuccess && business.Value != null) ? business.Value.Name : poContext.FarmGroupId.Value.ToString("D", CultureInfo.CurrentCulture);
                            item.Value = farmGroupName;
                        }
                        else
                        {
                            item.Value = ClientContext.Current.AuthenticatedUser.Domain.Name;
                        }

                        break;
                    case "UF_TITLE":
                        // The title is upper-cased with the current culture.
                        item.Value = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ReportTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        item.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        // The three detail lines are the summary labels of the current report.
                        item.Value = this.CurrentItem.Report.ResultLabel;
                        break;
                    case "UF_DETAIL_LINE2":
                        item.Value = this.CurrentItem.Report.ImportedResultLabel;
                        break;
                    case "UF_DETAIL_LINE3":
                        item.Value = this.CurrentItem.Report.RefusedResultLabel;
                        break;
                    case "UF_APPNAME":
                        // The footer combines the application name with the running application's
                        // Millesime.
                        item.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }

        /// <summary>
        /// Se produit à la fermeture du module
        /// </summary>
        public event EventHandler Close;

        #region BreedingProductionUnitDataForAsyncTask

        /// <summary>
        /// Représente les données nécessaires à la tâche effectuée de manière asynchrone
        /// </summary>
        private class BreedingProductionUnitDataForAsyncTask
        {
            /// <summary>
            /// Gets or sets DomainId
            /// </summary>
            public int DomainId { get; set; }

            /// <summary>
            /// Gets or sets FarmGroupId
            /// </summary>
            public Guid? FarmGroupId { get; set; }

            /// <summary>
            /// Gets or sets FarmId
            /// </summary>
            public Guid? FarmId { get; set; }

            /// <summary>
            /// Gets or sets ProductionUnitId
            /// </summary>
            public Guid? ProductionUnitId { get; set; }

            /// <summary>
            /// Gets or sets SpecificationId
            /// </summary>
            public int SpecificationId { get; set; }

            /// <summary>
            /// Gets or sets Country
            /// </summary>
            public string Country { get; set; }

            /// <summary>
            /// Gets or sets Language
            /// </summary>
            public string Language { get; set; }

            /// <summary>
            /// Gets or sets Reader
            /// </summary>
            public IImportBreedingReader Reader { get; set; }

            /// <summary>
            /// Gets or sets ReportEditorId
            /// </summary>
            public int ReportEditorId { get; set; }

            /// <summary>
            /// Gets or sets productionUnit
            /// </summary>
            public List<ImportBreedingProductionUnitSelect> ProductionUnits { get; set; }

            /// <summary>
            /// Gets or sets streams
            /// </summary>
            public Dictionary<string, Stream> Streams { get; set; }

            /// <summary>
            /// Gets or set preferenceLimit
            /// </summary>
            public PreferenceLimit PreferenceLimit { get; set; }

            /// <summary>
            /// Gets or set preferenceSpecification
            /// </summary>
            public PreferenceSpecification PreferenceSpecification { get; set; }

            /// <summary>
            /// Gets or set haveGeneticModule
            /// </summary>
            public bool HaveGeneticModule { get; set; }
        }
        #endregion
    }
}
