/*
 * Builds the result screen of a breeding output worksheet. It lists WorkSheetBreedingOutput rows
 * for the production unit held in the current navigation context, loaded page by page from a
 * service, enriched with expected batch names and dates, and sorted by register number. Column
 * visibility comes from read-only RightType properties computed from breeding and health
 * preferences and from the installed licence. Static handlers attached once for the type validate
 * the filter, seed the batch lookup and react to production-unit changes, each routing to the
 * result module that owns the raising filter module. The module also persists two filter settings
 * through a string dictionary and fills named fields of the printed report.
 */
namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.Administration;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Reports;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Breeding.WorkSheets;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Health;
    using Lanlavik.Porc.Core.Health.Preferences;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Reporting.Data;
    using Lanlavik.Reporting.Data.Behaviors.Request;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Rights;
    using BreedingModule = Lanlavik.Porc.Core.Common.Modules.POFilterBreedingNavigationModule<Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.FilterWorkSheetBreedingOutput, Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView, Lanlavik.Porc.Core.Company.Navigations.NavigationManager>;
    using DataContracts = Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs;
    using Farm = Lanlavik.Porc.Core.Company.Farm;
    using ProductionUnit = Lanlavik.Porc.Core.Company.ProductionUnit;
    
    /// <summary>
    /// Class ResultWorkSheetBreedingOutputModule.
    /// </summary>
    public class ResultWorkSheetBreedingOutputModule : POWorkSheetModule<WorkSheetBreedingOutput, DataContracts.ResultWorkSheetBreedingOutput.WorkSheetBreedingOutputView, FilterWorkSheetBreedingOutput, DataContracts.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView, FilterWorkSheetBreedingOutputModule>
    {
        #region property
        
        /// <summary>
        /// Property PreferenceInputProductionUnit.
        /// Préférence sur l'élevage du sélectionné pour le filtre.
        /// </summary>
        public Lanlavik.Porc.Core.Breeding.Preferences.PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // Each read builds a new BreedingPreferenceContext and fetches the preference
                // again, so nothing is cached between reads. Reading ProductionUnitId.Value
                // requires a production unit in the navigation context; a null id makes the
                // nullable Value access throw InvalidOperationException.
                return new Core.Breeding.Preferences.BreedingPreferenceContext().GetPreferenceInputProductionUnit(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Property PreferenceHealthProductionUnit.
        /// </summary>
        public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
        {
            get
            {
                // Looks up the health preference of the current production unit. Like the input
                // preference above, it is fetched again on every read.
                PreferenceHealthProductionUnit preferenceHealthProductionUnit = new PreferenceHealthContext().GetPreferenceHealthProductionUnit(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
                if (preferenceHealthProductionUnit != null)
                {
                    return preferenceHealthProductionUnit;
                }

                // Falls back to a fresh default instance when no preference is stored, so callers
                // such as ChineWithdrawalPeriodColumnRightType can read its flags without a null
                // check.
                return new PreferenceHealthProductionUnit();
            }
        }

        /// <summary>
        /// Property BatchColumnRightType.
        /// Gérer l'affichage de la colonne des lots.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType BatchColumnRightType
        {
            get
            {
                // The || short-circuits, so the batch-management preference is only fetched when
                // the unit id is neither null nor empty. For example, an empty unit id or a unit
                // whose mode is NoManagement gives None and hides the batch column. Any other mode
                // gives Read.
                if (Lanlavik.GuidHelper.IsNullOrEmpty(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value) || BreedingPreferenceContext.GetPreferenceBatchesManagement(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode == BatchesManagementMode.NoManagement)
                {
                    return Lanlavik.Rights.RightType.None;
                }
                else
                {
                    return Lanlavik.Rights.RightType.Read;
                }
            }
        }

        /// <summary>
        /// Property AdditionalNoColumnRightType.
        /// Permet de récupérer la visibilité du numéro additionnel.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType AdditionalNoColumnRightType
        {
            get
            {
                // Unlike the neighbouring columns, this one reads the farm-level preference
                // through BreedingPreferenceContext.PreferenceInputFarm rather than the
                // production-unit preference.
                if (BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    return Lanlavik.Rights.RightType.Read;
                }
                else
                {
                    return Lanlavik.Rights.RightType.None;
                } 
            }
        }

        /// <summary>
        /// Property SowsGroupColumnRightType.
        /// Permet de récupérer la visibilité de l'entrée du groupe de femelle en cas de commande via saisie manuel.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType SowsGroupColumnRightType
        {
            get
            {
                // Each mention of PreferenceInputProductionUnit reloads the preference, so this
                // expression may fetch it twice. A null preference or an unset IsInputSowGroup
                // flag both give None.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputSowGroup ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Property LocalizationColumnRightType.
        /// Permet de récupérer la visibilité de la localisation en cas de commande via saisie manuel.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType LocalizationColumnRightType
        {
            get
            {
                // IsInputLocalizationRightType below tests the same IsInputLocalization flag, so
                // the two properties always return the same value.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLocalization ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Property BreedColumnRightType.
        /// Permet de récupérer la visibilité de la race en cas de commande via saisie manuel.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType BreedColumnRightType
        {            
            get
            {
                // Read only when a preference exists and IsInputBreed is set; otherwise the breed
                // column is hidden with None.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputBreed ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.None;
            }            
        }

        /// <summary>
        /// Property IsInputDepartureInformationRightType.
        /// Permet de récupérer la visibilité des informations de départ en cas de commande via saisie manuel.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType IsInputDepartureInformationRightType
        {
            get
            {
                // Same pattern on IsInputDepartureInformation: Read when the flag is set, None
                // when it is unset or no preference is found.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputDepartureInformation ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Property IsInputBreederWeightRightType.
        /// Permet de récupérer la visibilité du peseur en cas de commande via saisie manuel.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType IsInputBreederWeightRightType
        {
            get
            {
                // Same pattern on IsInputBreederWeight.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputBreederWeight ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Property IsInputLocalizationRightType.
        /// Permet de récupérer la visibilité de la localisation quand la production est en List Box.
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType IsInputLocalizationRightType
        {
            get
            {
                // Duplicates LocalizationColumnRightType's test on IsInputLocalization; a change
                // to one should be mirrored in the other so the two bindings stay consistent.
                return this.PreferenceInputProductionUnit != null && this.PreferenceInputProductionUnit.IsInputLocalization ? Lanlavik.Rights.RightType.Read : Lanlavik.Rights.RightType.None;
            }
        }

        /// <summary>
        /// Property WithdrawalPeriodColumnRightType.
        /// Permet de récupérer la visibilité de Date période d'attente.
        /// </summary>
        public Lanlavik.Rights.RightType WithdrawalPeriodColumnRightType
        {
            get
            {               
                // Depends only on whether the installed licence includes the
                // HealthTreatmentMonitoring module. No preference is read here, and unlike the
                // other columns the property carries no DependOn attributes.
                if (!LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.HealthTreatmentMonitoring)) 
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Read;
                }
            }
        }

        /// <summary>
        /// Property ChineWithdrawalPeriodColumnRightType.
        /// Permet de récupérer la visibilité de Date fin du délai d'attente (Viande Chine).
        /// </summary>
        [Lanlavik.Data.DependOn("BreedingPreferenceContextChanged")]
        [Lanlavik.Data.DependOn("ApplyFilterChanged")]
        public Lanlavik.Rights.RightType ChineWithdrawalPeriodColumnRightType
        {
            get
            {
                // Both conditions must hold for Read. For example, a licence with
                // HealthTreatmentMonitoring but IsInputChineWithdrawalPeriod unset gives None. A
                // missing health preference falls back to a default instance and never causes a
                // null dereference here.
                if (!LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.HealthTreatmentMonitoring) || !this.PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod)
                {
                    return RightType.None;
                }
                else
                {
                    return RightType.Read;
                }
            }
        }
        #endregion

        /// <summary>
        /// Description de la propriété ShowSowCareerSheetPreview.
        /// </summary>
        public static readonly ViewCommandProperty<ResultWorkSheetBreedingOutputModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultWorkSheetBreedingOutputModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        /// <summary>
        /// Get or set the current Filter.
        /// </summary>
        public override FilterWorkSheetBreedingOutputModule FilterModule
        {
            // Resolved through InstanceFor on every access rather than being stored in a field.
            get { return this.InstanceFor<FilterWorkSheetBreedingOutputModule>(); }
        }

        /// <summary>
        /// Static constructor. Initialize property descriptions.
        /// </summary>
        static ResultWorkSheetBreedingOutputModule()
        {
            // Annulation de la saisie du tableau de gestation sur l'axe au retour sur l'écran
            DataContracts.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.FilterWorkSheetBreedingOutputViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingOutput, DataContracts.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView>>(FilterWorkSheetBreedingOutputViewInstance_Validating);

            // La recherche des lots utilisante uniquement les lots de sortie de la gestation.
            // The lookup and unit change handlers are attached once for the type and run on the
            // result module that owns the filter module raising them.
            LookupWorkSheetBatchModule.LookupEvents[DataContracts.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.BatchIdsProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.WorkSheets.WorkSheetBatchParams>>(OnLookupWorkSheetBatch_Initialize);
            // Static constructors run once per type, so each handler here is attached a single
            // time and shared by every instance. That is why all three handlers are static and
            // must find the owning instance themselves from the event arguments or the sender.
            BreedingModule.ProductionUnitChangedProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<FilterWorkSheetBreedingOutput>, Lanlavik.Porc.Core.Common.Modules.POFilterBreedingNavigationModule<FilterWorkSheetBreedingOutput, Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView, Lanlavik.Porc.Core.Company.Navigations.NavigationManager>, bool>>(OnProductionUnitChangedProperty_Changed);
        }

        /// <summary>
        /// Vrai une fois OnInitialized terminé : un changement d'unité pendant l'initialisation de base n'est pas traité.
        /// </summary>
        private bool _handlesProductionUnitChanged;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ResultWorkSheetBreedingOutputModule()
            : this(new[] { UIModuleBaseOptions.NotNotifyEditing })
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="options">Options du UIModule</param>
        public ResultWorkSheetBreedingOutputModule(UIModuleOption[] options)
            : base(options)
        {
            // ShowData starts true; it is set to false when the production unit changes and back
            // to true when filters are cleared.
            this.ShowData = true;
            // Rows are filtered in memory with WorkSheetBreedingOutputRule.Filtered against the
            // current filter entity.
            this.FilterPredicate = WorkSheetBreedingOutputRule.Filtered;
        }


        #region API


        /// <summary>
        /// Initialize the module.
        /// </summary>
        public override void OnInitialized()
        {
            // Requires a selected production unit, since Value throws when the id is null. The
            // default filter targets that unit, includes animals to cull and starts from today's
            // date.
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;
            this.DefaultFilterEntity = new FilterWorkSheetBreedingOutput()
            {
                ProductionUnitId = productionUnitId,
                ToCull = true,
                DateFrom = DateTime.Today,
            };

            // DefaultFilterEntity is assigned before the base initialisation runs, so the base
            // already sees the unit-specific default.
            base.OnInitialized();

            // Handled only after base initialisation, so a production-unit switch made while the
            // screen is open reloads it through ProductionUnitChangedProperty_Changed.
            this._handlesProductionUnitChanged = true;
        }

        /// <summary>
        /// Convert filter to simple dictionary.
        /// </summary>
        /// <param name="filter">Filter to convert to dictionary.</param>
        /// <returns>Result of conversion.</returns>
        protected override Dictionary<string, string> SendFilterToView(FilterWorkSheetBreedingOutput filter)
        {
            // A null filter is rejected up front rather than failing later inside the dictionary
            // initializer.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Only FreeLineNumber and ToCull are persisted, keyed by the view property names.
            // InvariantCulture keeps the text parseable by GetFilterFromView whatever the user
            // culture. For example, ToCull true becomes "True" and FreeLineNumber 12 becomes "12".
            return new Dictionary<string, string>
            {
                // Chargement des numéros de ligne gratuit dans l'écran
                { Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.FreeLineNumberProperty.Name, Convert.ToString(filter.FreeLineNumber, CultureInfo.InvariantCulture) },
                      
                // Chargement de la case à cocher "Animaux en réforme concernés"
                { Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.ToCullProperty.Name, Convert.ToString(filter.ToCull, CultureInfo.InvariantCulture) },
            };
        }

        /// <summary>
        /// Convert dictionary to filter.
        /// </summary>
        /// <param name="data">Dictionary to convert to filter.</param>
        protected override void GetFilterFromView(Dictionary<string, string> data)
        {
            // Nothing happens when the dictionary or DefaultFilterEntity is null. Missing keys and
            // unparsable values are skipped, so the corresponding defaults stay as set in
            // OnInitialized.
            if (data != null && this.DefaultFilterEntity != null)
            {
                bool toCull;
                // bool.TryParse ignores case, so the "True" or "False" written by SendFilterToView
                // parses back; a value such as "yes" fails and ToCull keeps its default.
                if (data.ContainsKey(Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.ToCullProperty.Name) && bool.TryParse(data[Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.ToCullProperty.Name], out toCull))
                {
                    this.DefaultFilterEntity.ToCull = toCull;
                }

                int lineNumber;
                // Parsed with NumberStyles.Integer and InvariantCulture, matching the invariant
                // formatting on the way out. For example, "12" gives 12, while "1,200" fails and
                // FreeLineNumber is left unchanged.
                if (data.ContainsKey(Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.FreeLineNumberProperty.Name) && int.TryParse(data[Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView.FreeLineNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out lineNumber))
                {
                    this.DefaultFilterEntity.FreeLineNumber = lineNumber;
                }
            }
        }

        #endregion        

        /// <summary>
        /// Load
        /// </summary>
        /// <returns>Data list of filtered entities.</returns>
        protected override BusinessResult<IList<WorkSheetBreedingOutput>> Load()
        {
            // Gauge 
            Wait.ShowWaitStatus();

            // The base result is kept for its messages and status, but its list is replaced by an
            // empty one, so a failed load never exposes base rows.
            var result = base.Load();
            result.Value = new List<WorkSheetBreedingOutput>();

            // On récupère les data
            var data = new BusinessResult<List<WorkSheetBreedingOutput>>();
            // The worksheet rows come from the unit in the navigation context, not from the filter
            // entity; the filter only narrows them afterwards through FilterPredicate.
            data = LoadWorkSheetBreedingOutput(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
            // Merging folds the worksheet load status and messages into the base result, so
            // failure of either makes result.IsSuccess false.
            result.Merge(data);

            if (result.IsSuccess)
            {
                // Only on overall success does the loaded list replace the empty one. On failure
                // the screen receives an empty list together with the merged messages.
                result.Value = data.Value;
            }

            return result;
        }

        /// <summary>
        /// LoadWorkSheetBreedingOutput
        /// </summary>
        /// <param name="productionUnitId">productionUnitId</param>
        /// <returns>Liste des sorties triée par numéro de registre</returns>
        private BusinessResult<List<WorkSheetBreedingOutput>> LoadWorkSheetBreedingOutput(Guid productionUnitId)
        {
            // Objets
            var results = new List<WorkSheetBreedingOutput>();
            // Accumulates the status of every page so that any failed page fails the whole load.
            var resultBusiness = new BusinessResult<List<WorkSheetBreedingOutput>>();
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>> paginatedResult = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingOutput>>();

            // A null key asks the service for the first page; each following call passes the
            // NextKey returned by the previous page.
            Guid? nextKey = null;

            do
            {
                // Debut du du chargement
                paginatedResult = ServiceProviderHelper<IWorkSheetBreedingOutputService>.Instance.LoadWorksheetBreedingOutputPaginated(UserContext.Current.Specification.Id, productionUnitId, nextKey, 1500, DateTime.Today);
                resultBusiness.Merge(paginatedResult);

                // Rows and the next key are taken only from a successful, non-empty page.
                if (resultBusiness.IsSuccess && !EnumerableHelper.IsNullOrEmpty(paginatedResult.Value))
                {
                    results.AddRange(paginatedResult.Value);

                    nextKey = paginatedResult.NextKey;
                }

                if (!resultBusiness.IsSuccess)
                {
                    // Stops paging at the first failure, whatever NextKey the failed page carried.
                    break;
                }
            }
            while (paginatedResult.NextKey.HasValue);

            // Si on a pas réussi à charger les données, on retourne
            if (!resultBusiness.IsSuccess)
            {
                // On failure the rows gathered from earlier pages are dropped, so a partial list
                // is never returned.
                results.Clear();
            }
            else
            {
                // Past this point the outgoing status starts from the last page's result, and the
                // batch schedule load is then merged into it.
                resultBusiness = paginatedResult;
                var businessResultBatchSchedule = this.InstanceFor<BatchDataProvider>().LoadBatchSchedule(UserContext.Current.Specification.Id, productionUnitId);
                // If the batch schedule fails, the expected-batch enrichment below is skipped, yet
                // the rows are still returned, sorted, with the failure merged in.
                resultBusiness.Merge(businessResultBatchSchedule);

                // Si tout s'est bien passé aprés avoir récupéré toutes les data
                if (resultBusiness.IsSuccess)
                {
                    // Récupération de la préférence de la production sur les moyennes prévisionnelles de l'élevage.
                    Lanlavik.Porc.Core.Breeding.Preferences.PreferenceAverageValue preference = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(productionUnitId);

                    // Enrichment loads the batch of every row one call at a time, so the number of
                    // calls grows with the number of rows that carry a batch.
                    foreach (WorkSheetBreedingOutput item in results)
                    {
                        // Mise à jour du lot prévu et de sa date
                        item.ExpectedBatchId = item.LastEventBatchId;
                        // Rows with no last-event batch keep a null ExpectedBatchId and get no
                        // name or date.
                        if (!GuidHelper.IsNullOrEmpty(item.ExpectedBatchId))
                        {
                            var result = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, productionUnitId, item.ExpectedBatchId.Value);
                            if (result.IsSuccess && result.Value != null)
                            {
                                item.ExpectedBatchName = result.Value.Name;
                                // The date is derived by BatchRule.GetCoveringDate for the Weaning
                                // event kind from the batch EventDate and the two averages. A
                                // failed or empty batch load leaves both the name and the date
                                // unset for that row.
                                item.ExpectedBatchDate = Lanlavik.Porc.Core.Breeding.Batches.BatchRule.GetCoveringDate(Lanlavik.Porc.Core.Breeding.BreedingEventKind.Weaning, preference.CoveringFarrowingAverageValue.GetValueOrDefault(), preference.AverageAgeInTheWeaning.GetValueOrDefault(), result.Value.EventDate);
                            }
                        }
                    }
                }
            }

            // Ordonner la liste par N° de registre
            resultBusiness.Value = results.OrderBy(item => item.RegisterNo).ToList();

            // The register-number ordering is applied on both paths, so a failed load returns an
            // empty but still sorted list.
            return resultBusiness;
        }

        /// <summary>
        /// Transmet le changement au module de résultat auquel appartient le module de filtre qui le lève.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Arguments de l'événement</param>
        private static void OnProductionUnitChangedProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<FilterWorkSheetBreedingOutput>, Lanlavik.Porc.Core.Common.Modules.POFilterBreedingNavigationModule<FilterWorkSheetBreedingOutput, Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView, Lanlavik.Porc.Core.Company.Navigations.NavigationManager>, bool> e)
        {
            // The event is raised on the filter module; its owner is the result module that initialized it.
            var module = e.EntityView.ModuleOwner as ResultWorkSheetBreedingOutputModule;
            // The flag ignores a unit change raised before OnInitialized completes, and the cast
            // ignores filter modules owned by any other type of module.
            if (module != null && module._handlesProductionUnitChanged)
            {
                // Forwards to the instance method, which turns data display off and asks the
                // manager to reload.
                module.ProductionUnitChangedProperty_Changed(sender, e);
            }
        }

        /// <summary>
        /// ProductionUnitChangedProperty_Changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Arguments de l'événement</param>
        private void ProductionUnitChangedProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Windows.Data.ItemOfEntity<FilterWorkSheetBreedingOutput>, Lanlavik.Porc.Core.Common.Modules.POFilterBreedingNavigationModule<FilterWorkSheetBreedingOutput, Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView, Lanlavik.Porc.Core.Company.Navigations.NavigationManager>, bool> e)
        {
            // Désactivation du filtre pour qu'il ne charge pas les données
            this.ShowData = false;

            // Rechargement des données
            this.Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// OnClearFilters.
        /// </summary>
        protected override void OnClearFilters()
        {
            // Turns data display back on, undoing the false value set when the production unit
            // changes.
            this.ShowData = true;            
        }

        /// <summary>
        /// Event FilterWorkSheetBreedingOutputViewInstance_Validating.
        /// </summary>
        /// <param name="sender">sender parameter.</param>
        /// <param name="e">EntityInstancePropertyValidatingEventArgs parameter.</param>
        private static void FilterWorkSheetBreedingOutputViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterWorkSheetBreedingOutput, DataContracts.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView> e)
        {
            // Checks the filter entity being edited against today's date and reports the business
            // result on the view, which carries any errors back to the user.
            e.EntityView.CheckBusinessResult(WorkSheetBreedingOutputRule.Check(e.EntityView.UpdatingEntity, DateTime.Today));
        }

        /// <summary>
        /// Transmet l'ouverture du lookup des lots au module de résultat du filtre d'où il est ouvert.
        /// </summary>
        /// <param name="sender">sender parameter.</param>
        /// <param name="e">InitializeLookupModuleEventArgs parameter.</param>
        private static void OnLookupWorkSheetBatch_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.WorkSheets.WorkSheetBatchParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender; the view's module
            // is the filter module, whose owner is the result module.
            var view = sender as DataContracts.ResultWorkSheetBreedingOutput.FilterWorkSheetBreedingOutputView;
            // Each step uses as and a null check, so a sender that is not this filter view, or a
            // view whose module or owner has another type, ends the chain silently.
            var filterModule = view == null ? null : view.Module as FilterWorkSheetBreedingOutputModule;
            var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingOutputModule;
            if (module != null)
            {
                // Hands the lookup to the owning result module, whose loaded rows supply the
                // batches offered.
                module.LookupWorkSheetBatch_Initialize(sender, e);
            }
        }

        /// <summary>
        /// LookupWorkSheetBatch_Initialize.
        /// </summary>
        /// <param name="sender">sender parameter.</param>
        /// <param name="e">InitializeLookupModuleEventArgs parameter.</param>
        private void LookupWorkSheetBatch_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Breeding.WorkSheets.WorkSheetBatchParams> e) 
        {
            // Récupération des lots utilisés sur les sorties de la gestation
            if (!EnumerableHelper.IsNullOrEmpty(this.CurrentEntities))
            {
                // With no loaded rows the lookup parameters are left untouched.
                List<IWorkSheetBatch> workSheetBatches = new List<IWorkSheetBatch>();

                // Only the batches of rows that pass the current filter entity are offered, as
                // chosen by WorkSheetBreedingOutputFiltered.
                workSheetBatches.AddRange(WorkSheetBreedingOutputRule.WorkSheetBreedingOutputFiltered(this.CurrentEntities, this.FilterModule.CurrentItem.UpdatingEntity));
                // WorkSheetRule.InitLookupWorkSheetBatch turns those rows into the list the lookup
                // displays.
                e.Params.WorkSheetBatches = Lanlavik.Porc.Core.Breeding.WorkSheets.WorkSheetRule.InitLookupWorkSheetBatch(workSheetBatches).ToList();
                // The lookup is scoped to the unit chosen in the filter rather than to the
                // navigation context.
                e.Params.ProductionUnitId = this.FilterModule.CurrentItem.ProductionUnitId;
            }
        }

        /// <summary>
        /// Exposes the command registered by ShowSowCareerSheetPreviewCommandProperty; its handler
        /// is ShowSowCareerSheetPreviewCommandProperty_Execute.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }


        /// <summary>
        /// Does nothing unless the sow life-history card function grants Write and a current row
        /// exists. The preview is then built for that row's single SowId.
        /// </summary>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreedingOutputModule> e)
        {
            // Droit d'accès à l'édition
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Write)
            {
                if (!EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) && e.EntityView.CurrentItems.CurrentItem != null)
                {
                    // The preview call's business result is reported on the view, so any failure
                    // is shown to the user instead of being thrown.
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.ReportLifeHistorySowCard, new List<Guid>() { e.EntityView.CurrentItems.CurrentItem.SowId }, null, true, false, null));
                }
            }
        }

        /// <summary>
        /// Fills the report's named fields one by one; any field whose name matches none of the
        /// cases keeps its existing value.
        /// </summary>
        protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            POContext context = this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;
            // The separator comes from application resources and is shared by the batch, sow-group
            // and localization lists in UF_DETAIL_LINE2.
            string separator = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            foreach (Lanlavik.Reporting.Data.Behaviors.Request.FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        {
                            // Without a farm in the navigation POContext, UF_FARMNAME is left
                            // untouched.
                            if (context.FarmId != null)
                            {
                                BusinessResult<Farm> farmResult = this.InstanceFor<FarmDataProvider>().LoadFarm(context, context.FarmId.Value);
                                // A failed or empty farm load falls back to the farm id formatted
                                // with "D", the hyphenated 36-character form.
                                string farmName = (farmResult.IsSuccess && farmResult.Value != null) ? farmResult.Value.Name : context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);

                                string productionUnitSiteNumber = string.Empty;
                                // When the filter names a unit, its site number is combined with
                                // the farm name by ReportRule.GetFarmNameAndSiteNumber; otherwise
                                // the farm name is used alone.
                                if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.FilterModule.CurrentEntity.ProductionUnitId))
                                {
                                    BusinessResult<ProductionUnit> productionUnitResult = this.InstanceFor<FarmDataProvider>().LoadProductionUnit(context, this.FilterModule.CurrentEntity.ProductionUnitId);
                                    // Same fallback as the farm: a failed unit load shows the unit
                                    // id in "D" form instead of the site number.
                                    productionUnitSiteNumber = (productionUnitResult.IsSuccess && productionUnitResult.Value != null) ? productionUnitResult.Value.SiteNumber : this.FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);

                                    fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, productionUnitSiteNumber);
                                }
                                else
                                {
                                    fieldData.Value = farmName;
                                }
                            }

                            break;
                        }

                    case "UF_TITLE":
                        {
                            // The title resource is formatted with the current view's name and
                            // upper-cased using the current culture.
                            fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Common.ReportTitle", ViewManager.CurrentView.Name).ToUpper(CultureInfo.CurrentCulture);
                            break;
                        }

                    case "UF_SHOWTITLE":
                        {
                            // Stored as the integer 1, not as text, presumably so the title is
                            // shown.
                            fieldData.Value = 1;
                            break;
                        }
                    case "UF_DETAIL_LINE1":
                        {
                            // With a DateFrom, the period text shows it as a short date in the
                            // current culture; otherwise the field is cleared.
                            if (this.FilterModule.CurrentEntity.DateFrom != null)
                            {
                                fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodAt", this.FilterModule.CurrentEntity.DateFrom.Value.ToString("d", CultureInfo.CurrentCulture));
                            }
                            else
                            {
                                fieldData.Value = string.Empty;
                            }

                            break;
                        }

                    case "UF_DETAIL_LINE2":
                        {
                            // UF_DETAIL_LINE2 is built by appending to whatever value the field
                            // already holds, starting with the to-cull text when ToCull is set.
                            if (this.FilterModule.CurrentEntity.ToCull)
                            {
                                fieldData.Value = fieldData.Value + Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutputForm.ReportToCull");
                            }

                            if (this.FilterModule.CurrentEntity.BatchIds.Any())
                            {
                                string filterBetweenBatch = string.Empty;

                                // Batches whose load fails are left out of the list.
                                foreach (Guid id in this.FilterModule.CurrentEntity.BatchIds)
                                {
                                    var resultBatch = this.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, this.FilterModule.CurrentEntity.ProductionUnitId, id);

                                    if (resultBatch.IsSuccess)
                                    {
                                        filterBetweenBatch += separator + resultBatch.Value.Name;
                                    }
                                }

                                if (!string.IsNullOrEmpty(filterBetweenBatch))
                                {
                                    // Each name was prefixed with the separator, so the leading
                                    // one is removed. For example, with ", " as separator, batches
                                    // A and B give ", A, B" and then "A, B".
                                    filterBetweenBatch = filterBetweenBatch.Substring(separator.Length);
                                }
                                
                                // The first-element resource is used when nothing has been written
                                // yet, and the next-element resource otherwise, so later groups
                                // are joined to earlier ones.
                                string keyBatch = string.IsNullOrEmpty((string)fieldData.Value) == true ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                fieldData.Value = fieldData.Value + Lanlavik.ApplicationResources.Instance.GetString(keyBatch, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutputForm.Batch"), filterBetweenBatch);
                            }

                            if (!EnumerableHelper.IsEmpty(this.FilterModule.CurrentEntity.SowsGroupIds))
                            {
                                string filterBetweenSowsGroup = string.Empty;

                                // A sow group that fails to load is shown by its id in "D" form,
                                // so every id adds text.
                                foreach (Guid id in this.FilterModule.CurrentEntity.SowsGroupIds)
                                {
                                    var resultGroup = this.InstanceFor<SowsGroupDataProvider>().LoadSowsGroup(this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), id);

                                    filterBetweenSowsGroup += separator + ((resultGroup.IsSuccess && resultGroup.Value != null) ? resultGroup.Value.Code : id.ToString("D", CultureInfo.CurrentCulture));
                                }

                                string keySowGroup = string.IsNullOrEmpty((string)fieldData.Value) == true ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                // The list is never empty at this point, so cutting off the
                                // leading separator with Substring cannot run past the end of the
                                // string.
                                fieldData.Value = fieldData.Value + Lanlavik.ApplicationResources.Instance.GetString(keySowGroup, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Outputs.FilterWorkSheetBreedingOutputControl.Group"), filterBetweenSowsGroup.Substring(separator.Length));
                            }

                            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(this.FilterModule.CurrentEntity.LocalizationIds))
                            {
                                string localizationNames = string.Empty;

                                // Localization names are joined by the data provider using the
                                // same separator, and any error is reported through
                                // CheckBusinessResult.
                                BusinessResult<string> resultLocalization = this.InstanceFor<LocalizationDataProvider>().KeysToText(this.FilterModule.CurrentEntity.LocalizationIds, separator);
                                this.CheckBusinessResult(resultLocalization);
                                if (resultLocalization.IsSuccess)
                                {
                                    localizationNames = resultLocalization.Value;
                                }

                                string keyLocalization = string.IsNullOrEmpty((string)fieldData.Value) == true ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
                                // On failure the localization label is still appended, with an
                                // empty list of names.
                                fieldData.Value = fieldData.Value + Lanlavik.ApplicationResources.Instance.GetString(keyLocalization, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Outputs.FilterWorkSheetBreedingOutputControl.Localization"), localizationNames);
                            }

                            break;
                        }

                    case "UF_APPNAME":
                        {
                            // The footer combines the application name resource with
                            // Application.Current.Millesime.
                            fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", Lanlavik.ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Application.Current.Millesime);
                            break;
                        }
                }
            }
        }
    }
}
