/*
 * Builds a screen that lists the career performance of sows and lets the user work on the selected
 * rows. Rows are loaded from a service page by page, according to the sow filter held by a
 * companion filter module. Each sow's career criteria are then derived and rounded, and its
 * remarks are attached. The loaded set is cached in _sowsCareerPerformance and narrowed in memory
 * by the user's performance filters. Every reload runs ApplyAllFilters, then
 * LoadSowsCareerPerformance, then ApplyPerformanceFilter, and shows the result by moving the
 * manager to a new UISowsCareerPerformance item. OnInitialized wires the handlers for culling,
 * group assignment, career sheet preview, XML filter exchange with other views and report header
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Xml;
using Lanlavik.ComponentModel;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Expressions;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Results.Controls;
using Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformance;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.AdvancedFilter;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Results;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Windows;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Results.SowCareerPerformances
{
    /// <summary>
    /// Module de résultat des performances de carrière des truies
    /// </summary>
    public class ResultSowsCareerPerformanceModule : POItemModule<UISowsCareerPerformance, UISowsCareerPerformanceView>
    {
        #region Fields

        /// <summary>
        /// Dictionary keys used by both SendDataToView and GetDataFromView. The serialized sow
        /// filter is stored under this key and the performance filter list under the next one, so
        /// both sides of the exchange must use the same strings.
        /// </summary>
        private const string SOWSFILTERRESULT = "SowFilterResult";
        private const string PERFORMANCEFILTER = "PerformanceFilter";

        /// <summary>
        /// Lazily built map from each public decimal or decimal? property of
        /// SowCareerResultCriterion to the career criterion with the same property name. That
        /// criterion's Format decides how many decimals the property is rounded to. The map is
        /// built once and reused for every loaded sow.
        /// </summary>
        private Dictionary<PropertyInfo, ResultCriterion> _careerCriterionPropertiesToFormat;
        /// <summary>
        /// Full set of rows from the last load, before performance filters are applied.
        /// ApplyPerformanceFilter reads from it, and the filtered-collection handler looks up
        /// semi-elaborated criteria in it. It is replaced by an empty instance when the sow filter
        /// is cleared.
        /// </summary>
        private SowsCareerPerformance _sowsCareerPerformance;
        /// <summary>
        /// Filter field descriptions cached on first access of FilterFields; null means they have
        /// not been built yet.
        /// </summary>
        private List<FilterField> _filterFields;
        /// <summary>
        /// Current performance filter conditions, possibly nested in groups. The list starts empty,
        /// is replaced when another view sends filters, and is cleared in place by the clear
        /// command. The dialog, the caption and the label all read this field.
        /// </summary>
        private List<FilterElement> _performanceFilters = new List<FilterElement>();

        #endregion Fields

        static ResultSowsCareerPerformanceModule()
        {
            // Static field initializers run before the static constructor body, so
            // _breedingPreferenceContextProperty, declared further down, already exists when its
            // Changed event is subscribed here. The handler is static and shared by every instance
            // of the module.
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
        }

        #region SaveToExcelCommand functionalities

        /// <summary>
        /// Command behind the Excel export. Execution is handed to the form proxy singleton.
        /// Availability comes from the virtual OnSaveToExcelCanExecute, which
        /// RefreshReportingContextualRibbon re-queries after each load or filter change.
        /// </summary>
        public static readonly ViewCommandProperty<ResultSowsCareerPerformanceModule> SaveToExcelCommandProperty = new ViewCommandProperty<ResultSowsCareerPerformanceModule>("SaveToExcelCommand", SaveToExcelCommandProperty_Execute, SaveToExcelCommandProperty_CanExecute);

        public ViewCommand SaveToExcelCommand
        {
            get { return GetValue(SaveToExcelCommandProperty); }
        }

        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }

        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // Nothing from e.EntityView is passed here; the export is carried out entirely by the
            // form proxy singleton.
            UIFormProxy<ResultSowsCareerPerformanceFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>
        /// Renvoi la valeur de vérification si le bouton SaveToExcelCommandProperty est executable.
        /// </summary>
        /// <returns>True  -> Si le vue possède les performances de carrière des truies.</returns>
        public virtual bool OnSaveToExcelCanExecute()
        {
            // Enabled only when a current item exists and at least one row survives grid
            // filtering. If a performance filter rejects every sow, FilteredCount is 0 and the
            // export is disabled.
            return CurrentItem != null && CurrentItem.SowCareerPerformances.FilteredCount > 0;
        }

        #endregion SaveToExcelCommand functionalities

        #region BreedingPreferenceContext functionalities

        /// <summary>
        /// Context-scoped value holding the breeding preferences. It is private and reached through
        /// the BreedingPreferenceContext property, so every assignment also flips
        /// BreedingPreferenceContextChanged.
        /// </summary>
        private static UIContextValueProperty<ItemOfEntity<UISowsCareerPerformance>, ResultSowsCareerPerformanceModule, BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<ItemOfEntity<UISowsCareerPerformance>, ResultSowsCareerPerformanceModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Flag whose value carries no meaning; it is only flipped. Each flip is what the rights
        /// marked DependOn("BreedingPreferenceContextChanged") and the instance handler registered
        /// in OnInitialized react to.
        /// </summary>
        public static readonly ViewValueProperty<ResultSowsCareerPerformanceModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<ResultSowsCareerPerformanceModule, bool>("BreedingPreferenceContextChanged");

        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                // The flip comes after the store, so dependents read the new context. Assigning
                // the same context again still flips the flag, so the refresh handler runs again.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UISowsCareerPerformance>, ResultSowsCareerPerformanceModule, BreedingPreferenceContext> e)
        {
            // When the stored context changes, it is replaced by the default context through the
            // property setter. The setter in turn flips BreedingPreferenceContextChanged for that
            // module instance.
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        #endregion BreedingPreferenceContext functionalities 

        #region PreferenceInput functionalities

        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UISowsCareerPerformance>, ResultSowsCareerPerformanceModule, bool> e)
        {
            // Runs on each flip of BreedingPreferenceContextChanged. The entity view reloads, and
            // the group assignment command is re-evaluated because its right depends on production
            // unit preferences.
            Wait.ShowWaitStatus();
            e.EntityView.Refresh();
            SowsGroupAssignToCommand.Refresh();
        }

        public PreferenceInputProductionUnit PreferenceInput
        {
            // Returns the preferences of the first production unit in the current sow filter only.
            // ProductionUnitIds must hold at least one id; the rights getters below check this
            // before reaching this property.
            get { return BreedingPreferenceContext.GetPreferenceInputProductionUnit(FilterModule.CurrentEntity.ProductionUnitIds[0]); }
        }

        #endregion PreferenceInput functionalities

        #region FilterChanged functionalities

        /// <summary>
        /// Another meaningless toggle. It is flipped after every load, clear or incoming filter, so
        /// the rights that depend on ProductionUnitIds are recomputed.
        /// </summary>
        public static readonly ViewValueProperty<ResultSowsCareerPerformanceModule, bool> FilterChangedProperty = new ViewValueProperty<ResultSowsCareerPerformanceModule, bool>("FilterChanged");

        public bool FilterChanged
        {
            get { return GetValue(FilterChangedProperty); }
            set { SetValue(FilterChangedProperty, value); }
        }

        #endregion FilterChanged functionalities

        #region Rights functionalities

        /// <summary>
        /// The rights getters below share one rule. With no production unit in the filter, the
        /// column or command stays available. With one, it is hidden (RightType.None) when that
        /// unit's preferences say the matching data is not entered. Example: ids {U1} where U1 has
        /// IsInputSowGroup false gives None; an empty id list gives Action without reading
        /// PreferenceInput.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType SowsGroupAssignToRightType
        {
            get
            {
                // The && short-circuit keeps PreferenceInput, which indexes ProductionUnitIds[0],
                // from running on an empty or null list.
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputSowGroup)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        /// <summary>
        /// Unlike the others, this right reads the farm-wide preference rather than a production
        /// unit's. It therefore depends only on the preference context and not on FilterChanged.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoVisibilityRightType
        {
            get
            {
                if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
                {
                    return RightType.None;
                }
                return RightType.Read;
            }
        }

        /// <summary>
        /// When allowed, this right returns Read, like AdditionalNoVisibilityRightType; the
        /// remaining visibility rights grant Action.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType BreedVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputBreed)
                {
                    return RightType.None;
                }
                return RightType.Read;
            }
        }

        /// <summary>
        /// The birth farm right and every right after it follow the same pattern, each reading its
        /// own IsInput flag of the first production unit.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType BirthThirdIdsVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputStockFarmOfBirth)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType OriginThirdIdsVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputStockFarmOfOrigin)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType MummifiedVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputMummified)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType LiveBornWeightVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputLivebornWeight)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType FemaleLivebornVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputFemaleLiveborn)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType MaleLivebornVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputMaleLiveborn)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType KeptVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputKept)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("FilterChanged")]
        public RightType GenealogyVisibilityRightType
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(FilterModule.CurrentEntity.ProductionUnitIds) && !PreferenceInput.IsInputGenealogy)
                {
                    return RightType.None;
                }
                return RightType.Action;
            }
        }

        #endregion Rights functionalities

        #region Toolbar functionalities

        public SowFilterResultModule FilterModule
        {
            // Companion module holding the sow filter. It is resolved through InstanceFor on every
            // access rather than stored. Its CurrentEntity supplies the production units, parity
            // and other criteria used throughout this module.
            get { return InstanceFor<SowFilterResultModule>(SowFilterResultModule.Description); }
        }

        #region DataExchange interface

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            // A refresh reloads with the filter module's UpdatingEntity, whereas the command
            // handlers below reload with CurrentItem.Entity.
            this.ApplyAllFilters(FilterModule.CurrentItem.UpdatingEntity);
        }

        private Dictionary<string, string> SendDataToView()
        {
            // Builds the outgoing payload for the view exchange: the sow filter and the
            // performance filters, each as DataContract XML under its key constant. The receiving
            // side is GetDataFromView.
            Dictionary<string, string> datasView = new Dictionary<string, string>();
            datasView.Add(SOWSFILTERRESULT, SerializeViewDataToXML(this.FilterModule.CurrentEntity));
            datasView.Add(PERFORMANCEFILTER, SerializeViewDataToXML(this._performanceFilters));
            return datasView;
        }

        private void GetDataFromView(Dictionary<string, string> data)
        {
            // Retour depuis liste télécodifiée (fonction filtrer)
            // Ou retour depuis l’interrogation des mâles (Fonction PerformanceMâles)
            SowFilterResult filterSowsResult = new SowFilterResult();
            // When the key is missing, the blank SowFilterResult stays in place. Its Parity and
            // OperatorParity are then null, so the defaults below apply.
            if (data.ContainsKey(SOWSFILTERRESULT))
            {
                // Utiliser la méthode DeserializeXmlViewData<T>
                filterSowsResult = DeserializeXmlViewData<SowFilterResult>(data[SOWSFILTERRESULT]);
            }

            // Si c’est l’interrogation des mâles on initialise le filtre de la manière suivante :
            SowFilterResult sowFilterResult = new SowFilterResult();
            // Only the parity bounds and the parity operator come from the received filter.
            // Presence, display options and the production unit are always set here, whatever was
            // sent.
            sowFilterResult.Presence = SowFilterPresence.Present;
            sowFilterResult.ShowProductionUnitSingle = true;
            sowFilterResult.ShowProductionUnitExtended = false;
            sowFilterResult.ShowEntryDate = true;
            sowFilterResult.ShowRegisterNo = true;
            sowFilterResult.ShowParent = false;
            // pour le site courant
            sowFilterResult.ProductionUnitIds.Add(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            // parité normalement supérieur à 1
            sowFilterResult.Parity = !filterSowsResult.Parity.HasValue ? 1 : filterSowsResult.Parity;
            sowFilterResult.ParityMax = filterSowsResult.ParityMax;
            // Tracing the defaults: nothing received gives Parity 1 with GreaterThanOrEqual, i.e.
            // parity ≥ 1. Receiving Parity 3, ParityMax 5 and no operator gives parity ≥ 3 with a
            // maximum of 5. The navigation context must have a ProductionUnitId, because .Value is
            // read above.
            sowFilterResult.OperatorParity = filterSowsResult.OperatorParity.HasValue ? filterSowsResult.OperatorParity : CompareOperator.GreaterThanOrEqual;

            // The filter is handed to the filter module. The load below is then run with this same
            // object, not with anything read back from the filter module.
            this.FilterModule.SetDefaultFilter(sowFilterResult);

            // Les critères des performances pour le site courant
            if (data.ContainsKey(PERFORMANCEFILTER))
            {
                // Replaces the whole list, then notifies the caption and the literal description,
                // which both read _performanceFilters. If the key is absent, the previous
                // performance filters are kept and applied again.
                this._performanceFilters = DeserializeXmlViewData<List<FilterElement>>(data[PERFORMANCEFILTER]);
                RaisePropertyChanged("PerformanceFilterCommandName");
                RaisePropertyChanged("PerformanceFilterLabel");
            }
            // Flipped before the load so rights tied to production units follow the new
            // ProductionUnitIds; ApplyAllFilters flips it once more after loading.
            FilterChanged = !FilterChanged;
            this.ApplyAllFilters(sowFilterResult);
        }

        private static string SerializeViewDataToXML(object data)
        {
            // The serializer is built for the runtime type of data, so a List<FilterElement> and a
            // SowFilterResult each get their own contract. data must not be null, since GetType is
            // called on it.
            DataContractSerializer serializer = new DataContractSerializer(data.GetType());
            StringBuilder sb = new StringBuilder();
            // An XmlWriter writing into a StringBuilder produces UTF-16 text. This is why
            // DeserializeXmlViewData turns the string back into bytes with Encoding.Unicode.
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                serializer.WriteObject(writer, data);
                writer.Flush();
            }

            return sb.ToString();
        }

        private static T DeserializeXmlViewData<T>(string rawData)
        {
            // T must match the serialized type, e.g. SowFilterResult for the SOWSFILTERRESULT
            // entry. A different root element makes ReadObject throw a SerializationException.
            DataContractSerializer serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream reader = new MemoryStream(Encoding.Unicode.GetBytes(rawData)))
            {
                return (T)serializer.ReadObject(reader);
            }
        }

        #endregion DataExchange interface 

        #region FilterSowsResults functionalities

        #region FilterSowsResults event

        /// <summary>
        /// Raises the FilterSowsResults ApplyFilters command.
        /// </summary>
        private void FilterModule_ApplyFilters(object sender, ApplyFiltersEventArgs<SowFilterResult> e)
        {
            // The load uses the entity carried by the event args, not FilterModule.CurrentEntity.
            this.ApplyAllFilters(e.FilterEntity);
        }

        /// <summary>
        /// Raises the FilterSowsResults ClearFilters command.
        /// </summary>
        private void FilterModule_ClearFilters(object sender, ClearFiltersEventArgs<SowFilterResult> e)
        {
            // Clearing discards the cached rows without calling the service and shows an empty
            // item. After the refreshes below, commands that need selected rows are disabled.
            this._sowsCareerPerformance = new SowsCareerPerformance();

            base.Manager.MoveCurrentTo(new UISowsCareerPerformance());

            this.SowsToCullCommand.Refresh();
            this.SowsGroupAssignToCommand.Refresh();
            this.ShowSowCareerSheetPreviewCommand.Refresh();
            FilterChanged = !FilterChanged;
            RefreshReportingContextualRibbon();

        }

        private void FilterModule_ModifyingFilters(object sender, EventArgs e)
        {
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// The order of steps is fixed. The load must fill the cache before ApplyPerformanceFilter
        /// reads it. The command refreshes, the FilterChanged flip and the ribbon refresh come last
        /// so they see the new current item.
        /// </summary>
        protected void ApplyAllFilters(SowFilterResult filterEntity)
        {
            Wait.ShowWaitStatus();
            LoadSowsCareerPerformance(filterEntity);
            ApplyPerformanceFilter();
            this.SowsToCullCommand.Refresh();
            this.SowsGroupAssignToCommand.Refresh();
            this.ShowSowCareerSheetPreviewCommand.Refresh();
            // This flip makes the rights re-evaluate for the ProductionUnitIds of filterEntity.
            FilterChanged = !FilterChanged;
            RefreshReportingContextualRibbon();

        }

        #endregion FilterSowsResults event

        #region CareerCriterionPropertiesToFormat functionalities

        private void InitializeCareerCriterionPropertiesToFormat()
        {
            // Built on first use only. Later calls find the dictionary and return at once, so the
            // criterion list is loaded here once per module instance.
            if (this._careerCriterionPropertiesToFormat == null)
            {
                // Only public instance properties are considered; static or non-public ones are
                // never rounded.
                PropertyInfo[] properties = typeof(SowCareerResultCriterion).GetProperties(BindingFlags.Instance | BindingFlags.Public);

                // Load criterions keys usable
                this._careerCriterionPropertiesToFormat = new Dictionary<PropertyInfo, ResultCriterion>(properties.Length);
                List<ResultCriterion> criterions = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterions(ResultKind.BreedingCareer);

                foreach (PropertyInfo property in properties)
                {
                    // Only Numeric properties
                    if (property.PropertyType == typeof(decimal) || property.PropertyType == typeof(decimal?))
                    {
                        // Matching is by name, ignoring case under the invariant culture, and the
                        // first criterion wins if several share a PropertyName. For example, a
                        // property named Total pairs with a criterion whose PropertyName is total.
                        // Decimal properties with no matching criterion are left out and never
                        // rounded.
                        ResultCriterion resultCriterion = criterions.FirstOrDefault(item => item.PropertyName.Equals(property.Name, StringComparison.InvariantCultureIgnoreCase));
                        if (resultCriterion != null)
                        {
                            this._careerCriterionPropertiesToFormat.Add(property, resultCriterion);
                        }
                    }
                }
            }
        }

        private void FormatCareerCriterion(SowCareerResultCriterion careerCriterion)
        {
            this.InitializeCareerCriterionPropertiesToFormat();

            // Rounds the criterion object in place. Each mapped property is read, rounded by its
            // criterion's Format and written back, so the grid and the performance predicate see
            // the rounded numbers.
            foreach (PropertyInfo property in this._careerCriterionPropertiesToFormat.Keys)
            {
                // GetValue returns a boxed decimal, or null for an empty decimal?; both are
                // accepted by the cast to decimal? in FormatValue.
                decimal? value = FormatValue(property.GetValue(careerCriterion), this._careerCriterionPropertiesToFormat[property].Format);
                // A non-nullable decimal always has a value, so a non-null rounded value is
                // written back. Null is written only to decimal? properties that were already
                // null.
                property.SetValue(careerCriterion, value);
            }


        }

        /// <summary>
        /// Formats a result using format.
        /// </summary>
        /// <param name="value"> </param>
        /// <param name="format">Format to use.</param>
        /// <returns>Formated result.</returns>
        private static decimal? FormatValue(object value, string format)
        {
            // Casting object to decimal? accepts a boxed decimal or null; any other boxed type
            // would throw InvalidCastException. Only decimal properties are mapped, so only those
            // two cases reach here.
            var result = (decimal?)value;
            if (result.HasValue)
            {
                // The number of decimals is the count of characters after the first dot. Example:
                // Format "0.00" has the dot at index 1 and length 4, so 4 - 1 - 1 = 2 decimals and
                // 12.3456 becomes 12.35. Format "0" has no dot, so 12.3456 becomes 12.
                var indexOf = format.IndexOf('.');
                // A dot at index 0, as in ".0", fails indexOf > 0 and also rounds to a whole
                // number.
                if(indexOf > 0)
                    return Math.Round(Math.RoundKind.HalfAwayFromZero, result.Value, format.Length - indexOf - 1);
                else
                    return Math.Round(Math.RoundKind.HalfAwayFromZero, result.Value, 0);
            }

            // A null input stays null rather than becoming zero.
            return null;
        }

        #endregion CareerCriterionPropertiesToFormat functionalities


        #region PerformanceFilter functionalities

        /// <summary>
        /// Applique le filtre des performances sur _sowsCareerPerformance
        /// </summary>
        private void ApplyPerformanceFilter()
        {
            // A fresh UI item is built on each call instead of filtering the current one. Rows
            // rejected earlier therefore come back when the performance filters are loosened.
            UISowsCareerPerformance sowsCareerPerformances = new UISowsCareerPerformance();

            // With no cached data, the empty item is still made current, which clears the grid.
            if (this._sowsCareerPerformance != null)
            {
                if (!EnumerableHelper.IsNullOrEmpty(this._performanceFilters))
                {
                    // The predicate is built once per call from the filter tree and the
                    // FilterFields paths. It is tested against each sow's CareerCriterion, which
                    // LoadSowsCareerPerformance has already calculated and rounded.
                    Predicate<SowCareerResultCriterion> filterPredicate = ExpressionManager.GetPredicate<SowCareerResultCriterion>(ExpressionHelper.BuildExpression(this._performanceFilters, this.FilterFields));
                    foreach (SowCareerPerformance sowCareerPerformance in this._sowsCareerPerformance.SowCareerPerformances)
                    {
                        // A sow passes only if the whole expression holds on its rounded values,
                        // so comparisons use the precision the user sees.
                        if (filterPredicate(sowCareerPerformance.CareerCriterion))
                        {
                            sowsCareerPerformances.SowCareerPerformances.Add(sowCareerPerformance);
                        }
                    }
                }
                else
                {
                    sowsCareerPerformances.SowCareerPerformances.AddRange(this._sowsCareerPerformance.SowCareerPerformances);
                }
            }

            // Making the new item current replaces the displayed rows; the previous item is
            // dropped.
            base.Manager.MoveCurrentTo(sowsCareerPerformances);
        }

        /// <summary>
        /// Load all data from _sowsCareerPerformance.
        /// </summary>
        private void LoadSowsCareerPerformance(SowFilterResult filter)
        {
            // The cache is replaced before the first request. A failed load therefore leaves only
            // the pages received before the failure.
            _sowsCareerPerformance = new SowsCareerPerformance();
            PaginatedBusinessResult<Guid?, SowsCareerPerformance> result = new PaginatedBusinessResult<Guid?, SowsCareerPerformance>();
            // Number of rows requested per service call. If the service fills each page, 4500 sows
            // arrive in pages of 2000, 2000 and 500, the last carrying no NextKey.
            const int bufferLength = 2000;

            // Null asks for the first page; each later call passes the NextKey returned by the
            // previous one.
            Guid? nextKey = null;
            // The key advances after every page. The loop ends on the first
            // failure or when the result has no NextKey.
            do
            {
                // Today is set once and then kept, so every page is computed for the same
                // reference date. A date already set by the caller is never overwritten.
                filter.Today = filter.Today ?? DateTime.Today;
                // Request
                result = ServiceProviderHelper<ISowsCareerPerformanceService>.Instance.LoadSowsCareerPerformances(UserContext.Current.Specification.Id, NavigationDataProvider.GlobalNavigationContext.FarmId.Value, filter, nextKey, bufferLength);

                // Get data
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value.SowCareerPerformances))
                {
                    // Failed or empty pages add nothing, but a successful empty page that still
                    // has a NextKey moves the loop on.
                    _sowsCareerPerformance.SowCareerPerformances.AddRange(result.Value.SowCareerPerformances);
                    _sowsCareerPerformance.SemiElaboratedCriteria.AddRange(result.Value.SemiElaboratedCriteria);
                }
                nextKey = result.NextKey;
            } while (result.IsSuccess && result.NextKey.HasValue);

            // Derivation runs only if the last call succeeded. After a failure, the partly filled
            // cache keeps rows without CareerCriterion values, and the error goes to
            // CheckBusinessResult.
            if (result.IsSuccess && this._sowsCareerPerformance != null)
            {
                // Initialize CareerCriterionProperties
                this.InitializeCareerCriterionPropertiesToFormat();
                
                // The performance career criterion has to be calculated. This is in SowCareerResultSemiElaboratedCriterion. we need to convert it to SowCareerResultCriterion.
                Dictionary<SowCareerResultCriterionKey, SowCareerResultCriterion> careerCriteria = SowCareerCriterionRule.CalculationCareerResults(this._sowsCareerPerformance.SemiElaboratedCriteria);

                foreach (SowCareerPerformance sowCareerPerformance in this._sowsCareerPerformance.SowCareerPerformances)
                {
                    // Each sow's career-wide entry is the one whose key has Parity 0. The
                    // dictionary indexer throws KeyNotFoundException if the calculation produced
                    // no such key for a loaded SowId.
                    sowCareerPerformance.CareerCriterion = careerCriteria[new SowCareerResultCriterionKey { BreederId = sowCareerPerformance.SowId, Parity = 0 }];
                    // Rounding happens once here, before performance filtering and display.
                    FormatCareerCriterion(sowCareerPerformance.CareerCriterion);
                }
            }

            // Remarks are read in one call for all reproducer breeders and then matched into each
            // sow's SowRemarkValues, rather than loaded per sow.
            if (result.IsSuccess && this._sowsCareerPerformance != null)
            {
                // Getting Sow Remarks
                BusinessResult<List<PreviewedRemarkValue>> remarkValuesBusinessResult = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder, RemarkSubConceptKind.Reproducer);

                // The remark result is merged into the load result, so the single
                // CheckBusinessResult call at the end covers both.
                result.Merge(remarkValuesBusinessResult);

                // If loading remarks fails, the rows are kept, just without completed remark
                // values.
                if (remarkValuesBusinessResult.IsSuccess)
                {
                    foreach (SowCareerPerformance sowCareerPerformance in _sowsCareerPerformance.SowCareerPerformances)
                    {
                        RemarkValuesView.CompleteRemarkValues(sowCareerPerformance.SowRemarkValues, remarkValuesBusinessResult.Value);
                    }
                }
            }

            this.CheckBusinessResult(result);
        }

        #endregion

        #region PerformanceFilter command

        #region Properties

        /// <summary>
        /// Opens the advanced filter dialog over _performanceFilters. No CanExecute handler is
        /// given for this command.
        /// </summary>
        public static readonly ViewCommandProperty<ResultSowsCareerPerformanceModule> PerformanceFilterCommandProperty = new ViewCommandProperty<ResultSowsCareerPerformanceModule>("PerformanceFilterCommand", PerformanceFilterCommandProperty_Execute);

        public ViewCommand PerformanceFilterCommand
        {
            get { return GetValue(PerformanceFilterCommandProperty); }
        }
        [DependOnUICulture]
        public string PerformanceFilterCommandName
        {
            get
            {
                // The caption uses one resource when there are no conditions, and another taking
                // the count from FilterCount otherwise, e.g. 3 leaf conditions inside groups show
                // 3. It is recomputed on UI culture change and when the notifications in
                // PerformanceFilterChanged or GetDataFromView are raised.
                string name = string.Empty;
                if (EnumerableHelper.IsNullOrEmpty(this._performanceFilters))
                {
                    name = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.FilterPerformanceCommandNameEmpty");
                }
                else
                {
                    name = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.FilterPerformanceCommandNameNotEmpty", FilterCount(this._performanceFilters));
                }
                return name;
            }
        }
        [DependOnUICulture]
        public string PerformanceFilterLabel
        {
            get
            {
                // Text form of the conditions. The adapter builds it from the same FilterFields
                // used by the dialog and the predicate, so labels follow the criterion names.
                return InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(this._performanceFilters, this.FilterFields);
            }
        }

        /// <summary>
        /// Count the number of filter in the filters property.
        /// </summary>
        /// <param name="filters">Filters description list.</param>
        /// <returns>Number of filters.</returns>
        private int FilterCount(List<FilterElement> filters)
        {
            // Counts leaf conditions recursively through groups. Example: [A, group{B, group{C}},
            // D] gives 4. An element carrying both a condition and a group counts once, as a
            // condition; one carrying neither counts 0.
            int filterNumbers = 0;
            foreach (FilterElement item in filters)
            {
                if (item.Filter != null)
                {
                    filterNumbers++;
                }
                else if (item.Group != null)
                {
                    filterNumbers += FilterCount(item.Group.Filters);
                }
            }

            return filterNumbers;
        }


        public List<FilterField> FilterFields
        {
            get
            {
                // Built on first access and cached for the life of the module. The preferences
                // read at that moment decide which criteria appear; later changes of
                // BreedingPreferenceContext do not rebuild the list.
                if (this._filterFields == null)
                {
                    this._filterFields = new List<FilterField>();
                    List<ResultCriterion> criterions = InstanceFor<ResultCriterionDataProvider>(ResultCriterionDataProvider.Description).LoadCriterions(ResultKind.BreedingCareer);

                    // A null or empty criterion list leaves an empty but non-null field list. The
                    // null check above then never rebuilds it.
                    if (!EnumerableHelper.IsNullOrEmpty(criterions))
                    {
                        foreach (ResultCriterion criterion in criterions)
                        {
                            // A criterion appears only if it is flagged ShowInFilter. For the
                            // three born and kept counts, at least one production unit of the
                            // context must also enter that data.
                            if (criterion.ShowInFilter && ShowInFilterPreferenceInput(criterion.Id, this.BreedingPreferenceContext.PreferenceInputProductionUnits))
                            {
                                FilterField filterField = new FilterField();
                                filterField.FieldType = FieldType.Numeric;
                                // Every performance field is numeric and offers the same six
                                // comparison operators.
                                filterField.AllowedCriteria = Criterion.EqualTo | Criterion.NotEqualTo | Criterion.GreaterThan | Criterion.GreaterThanOrEqualTo | Criterion.LessThan | Criterion.LessThanOrEqualTo;
                                filterField.Chapter = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.FilterPerformanceCriterionChapterName");
                                // Id is the Result value as text, while Path is the property name
                                // on SowCareerResultCriterion that the predicate reads.
                                filterField.Id = criterion.Id.ToString();
                                filterField.IsComboField = true;
                                // criterion.Name is used as a resource key, so the label takes the
                                // UI culture at build time.
                                filterField.Label = ApplicationResources.Instance.GetString(criterion.Name);
                                filterField.LookupKind = null;
                                filterField.Path = criterion.PropertyName;
                                this._filterFields.Add(filterField);
                            }
                        }
                    }
                }

                return this._filterFields;
            }
        }

        private static bool ShowInFilterPreferenceInput(Result criterion, List<PreferenceInputProductionUnit> preferenceInputs)
        {
            // Every criterion other than the three listed is shown. For those three, Any over an
            // empty preference list yields false and hides them. Example: with two units where
            // only one has IsInputKept, CareerKeptNumber is shown.
            bool result = true;
            if (criterion == Result.CareerFemaleLiveBornNumber)
            {
                result = preferenceInputs.Any(item => item.IsInputFemaleLiveborn);
            }
            else if (criterion == Result.CareerMaleLiveBornNumber)
            {
                result = preferenceInputs.Any(item => item.IsInputMaleLiveborn);
            }
            else if (criterion == Result.CareerKeptNumber)
            {
                result = preferenceInputs.Any(item => item.IsInputKept);
            }

            return result;
        }

        #endregion Properties

        #region Execution

        private static void PerformanceFilterCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // The static handler reaches instance data through e.EntityView, and the using block
            // disposes the form once the dialog closes.
            using (AdvancedFilterForm form = new AdvancedFilterForm(e.EntityView))
            {
                // The module's own list is passed in, and nothing is assigned back after OK.
                // PerformanceFilterChanged works from _performanceFilters as it stands once the
                // dialog closes.
                DialogResult result = form.ShowDialog(e.EntityView._performanceFilters, e.EntityView.FilterFields, true, ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.FilterPerformanceFormTile"));

                if (result == DialogResult.OK)
                {
                    // Any result other than OK leaves the data as it is, without reloading.
                    e.EntityView.PerformanceFilterChanged();
                }
            }
        }

        /// <summary>
        /// Performance filter changed.
        /// </summary>
        private void PerformanceFilterChanged()
        {
            Wait.ShowWaitStatus();

            // The caption and label are notified first, so they reflect the new conditions
            // whichever data path follows.
            RaisePropertyChanged("PerformanceFilterCommandName");
            RaisePropertyChanged("PerformanceFilterLabel");

            // Applying Sow filters if needed
            if (this.FilterModule.CurrentItem.IsModifying || this._sowsCareerPerformance == null)
            {
                // A full sow filter run is made when the sow filter has pending edits or nothing
                // is cached. Otherwise the cached rows are filtered again in memory without
                // calling the service.
                this.FilterModule.ApplyFiltersCommand.Execute(null);
            }
            else
            {
                // Applying Performance filters
                this.ApplyPerformanceFilter();
            }

            // Commands are refreshed because the row set, and with it the selection, may have
            // changed. The in-memory path does not flip FilterChanged.
            this.SowsToCullCommand.Refresh();
            this.SowsGroupAssignToCommand.Refresh();
            this.ShowSowCareerSheetPreviewCommand.Refresh();
            RefreshReportingContextualRibbon();
        }

        #endregion Execution

        #endregion PerformanceFilter command

        #region ClearPerformanceFilter command

        #region Properties

        public static readonly ViewCommandProperty<ResultSowsCareerPerformanceModule> ClearPerformanceFilterCommandProperty = new ViewCommandProperty<ResultSowsCareerPerformanceModule>("ClearPerformanceFilterCommand", ClearPerformanceFilterCommandProperty_Execute);

        public ViewCommand ClearPerformanceFilterCommand
        {
            get { return GetValue(ClearPerformanceFilterCommandProperty); }
        }

        #endregion Properties
        #region Execution

        private static void ClearPerformanceFilterCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // The list is cleared in place rather than replaced, so every holder of the reference
            // sees it empty. The shared PerformanceFilterChanged path then shows all cached rows
            // again.
            e.EntityView._performanceFilters.Clear();
            e.EntityView.PerformanceFilterChanged();
        }

        #endregion Execution

        #endregion ClearPerformanceFilter command

        #endregion FilterSowsResults functionalities

        #region SowsToCull command

        #region Properties

        public static readonly ViewCommandProperty<ResultSowsCareerPerformanceModule> SowsToCullCommandProperty = new ViewCommandProperty<ResultSowsCareerPerformanceModule>("SowsToCullCommand", SowsToCullCommandProperty_Execute, SowsToCullCommandProperty_CanExecute);

        public ViewCommand SowsToCullCommand
        {
            get { return GetValue(SowsToCullCommandProperty); }
        }

        #endregion Properties

        #region Execution

        private static void SowsToCullCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // Culling needs a current item with at least one selected row.
            // IsSelectedProperty_Changed refreshes this after each selection change.
            e.CanExecute = e.EntityView.CurrentItem != null
                            && e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Any();
        }

        private static void SowsToCullCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // The selection is checked again here; with nothing selected, Execute does nothing.
            if (e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Any())
            {
                string confirmMessage = "";
                // A single selection names the sow by its register number; several give the count
                // instead, e.g. 5 selected uses the plural message with 5.
                if (e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Count == 1)
                {
                    confirmMessage = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.SowToCullConfirmMessage", e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems[0].RegisterNo);
                }
                else
                {
                    confirmMessage = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.SowsToCullConfirmMessage", e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Count);

                }
                // Only an OK answer proceeds; any other answer leaves the sows unchanged.
                if (DialogBox.Confirm(confirmMessage) == MessageBoxResult.OK)
                {
                    // Distinct keeps a sow that appears in several selected rows from being sent
                    // more than once.
                    List<Guid> sowIds = e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Cast<SowCareerPerformanceView>().Select(sowCareerPerformanceView => sowCareerPerformanceView.SowId).Distinct().ToList();

                    // The second argument true marks the listed sows to cull.
                    BusinessResult result = ServiceProviderHelper<IBreederService>.Instance.SetToCull(sowIds, true);
                    e.EntityView.CheckBusinessResult(result);
                    // A failed call is reported by CheckBusinessResult and the grid is not
                    // reloaded. On success, a full reload through the service shows the new cull
                    // state.
                    if (result.IsSuccess)
                    {
                        e.EntityView.ApplyAllFilters(e.EntityView.FilterModule.CurrentItem.Entity);
                    }
                }
            }
        }

        #endregion Execution


        #endregion SowsToCull command

        #region SowsGroupAssignTo command

        #region Properties

        public static readonly ViewCommandProperty<ResultSowsCareerPerformanceModule> SowsGroupAssignToCommandProperty = new ViewCommandProperty<ResultSowsCareerPerformanceModule>("SowsGroupAssignToCommand", SowsGroupAssignToCommandProperty_Execute, SowsGroupAssignToCommandProperty_CanExecute);

        public ViewCommand SowsGroupAssignToCommand
        {
            get { return GetValue(SowsGroupAssignToCommandProperty); }
        }
        #endregion Properties
        #region Execution

        private static void SowsGroupAssignToCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // Enabled under the same selection rule as culling.
            e.CanExecute = e.EntityView.CurrentItem != null
                            && e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Any();
        }

        private static void SowsGroupAssignToCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // Seulement si des onglets sont selectionnés
            if (e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Any())
            {
                // Ouvrir la fenêtre de conformation en passant la liste des SowId des onglets sélectionnés
                SowsGroupSowParameter pSowsGroupSow = new SowsGroupSowParameter
                {
                    Context = e.EntityView,
                    SowIds = e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Select(item => item.SowId).ToList(),
                    ProductionUnitId = e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems[0].ProductionUnitId
                };
                // The modal dialog receives every selected SowId, not deduplicated, and the
                // production unit of the first selected row only; the module itself is passed as
                // Context. The grid is reloaded only when the dialog returns OK.
                DialogResult result = UIFormProxy<InputSowsGroupAssignToFormProxy>.Instance.ShowDialog(false, pSowsGroupSow);
                if (result == DialogResult.OK)
                {
                    // On recharge les données du grid
                    e.EntityView.ApplyAllFilters(e.EntityView.FilterModule.CurrentItem.Entity);
                }
            }
            else
            {
                // Reached when Execute runs with no row selected.
                DialogBox.Warning("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.NoSowToAssign");
            }
        }

        #endregion Execution

        #endregion SowsGroupAssignTo command

        #region ShowSowCareerSheetPreview command

        #region Properties

        public static readonly ViewCommandProperty<ResultSowsCareerPerformanceModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultSowsCareerPerformanceModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);

        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        #endregion Properties

        #region Execution

        /// <summary>
        /// This command has no CanExecute handler. All conditions are checked inside Execute, and
        /// it does nothing when one of them fails.
        /// </summary>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultSowsCareerPerformanceModule> e)
        {
            // Requires the Action right on the life history sow card ribbon function, a current
            // item, a non-empty row collection and at least one selected row.
            if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == RightType.Action
                    && e.EntityView.CurrentItem != null
                    && !EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItem.SowCareerPerformances)
                    && e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Any())
            {
                // One preview covers the ids of all selected sows. The remaining arguments are
                // literals, and a failure is reported through CheckBusinessResult.
                e.EntityView.CheckBusinessResult(
                    BreedingReportManager.ShowPreview(
                        ReportFunctionalityId.LifeHistorySowCard,
                        e.EntityView.CurrentItem.SowCareerPerformances.SelectedItems.Select(item => item.SowId).ToList(),
                        null, true, false, null
                    )
                );
            }
        }

        #endregion Execution

        #endregion ShowSowCareerSheetPreview command

        #endregion Toolbar functionalities

        #region Events

        private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowCareerPerformance, EntityViewBase<SowCareerPerformance>, bool> e)
        {
            // Subscribed to a static property in OnInitialized, so this runs on a selection change
            // of any SowCareerPerformance view. It only refreshes the three selection-based
            // commands.
            this.SowsToCullCommand.Refresh();
            this.SowsGroupAssignToCommand.Refresh();
            this.ShowSowCareerSheetPreviewCommand.Refresh();
        }

        /// <summary>
        /// Updated average career criterion.
        /// </summary>
        private void SowCareerPerformances_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Recomputes the average row from the rows visible after grid filtering. It uses the
            // raw semi-elaborated criteria from the cache rather than the rounded per-sow values.
            List<SowCareerResultSemiElaboratedCriterion> careerCriteria = new List<SowCareerResultSemiElaboratedCriterion>();

            foreach (SowCareerPerformanceView view in CurrentItem.SowCareerPerformances.GetFilteredCollection())
            {
                // First throws InvalidOperationException if a visible sow has no semi-elaborated
                // entry in the cache, so every visible row must come from the last load.
                careerCriteria.Add(this._sowsCareerPerformance.SemiElaboratedCriteria.First(item => item.BreederId.IsEqual(view.SowId)));
            }
            // With no visible rows, an empty list is passed to the average calculation.
            SowCareerResultCriterion value = SowCareerCriterionRule.CalculationAverageCareerCriterion(careerCriteria);

            // Stores the average on the current view; the ribbon is refreshed afterwards because
            // report availability depends on FilteredCount.
            CurrentItem.SetValueWithoutEdit(UISowsCareerPerformanceView.AverageCareerCriterionProperty, value);
            RefreshReportingContextualRibbon();
        }

        /// <summary>
        /// UISowsCareerPerformanceViewInstance Initialized handling
        /// </summary>
        private void UISowsCareerPerformanceViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<UISowsCareerPerformance, UISowsCareerPerformanceView> e)
        {
            // Attaches the average handler to the row collection of each view instance that
            // initializes.
            e.EntityView.SowCareerPerformances.FilteredCollectionChanged += SowCareerPerformances_FilteredCollectionChanged;
        }

        #endregion Events

        #region OnInitialized

        /// <summary>
        /// Initie le module.
        /// </summary>
        public override void OnInitialized()
        {
            // Subscribed before any current item is created below, so the first view instance
            // already receives the collection handler.
            UISowsCareerPerformanceView.UISowsCareerPerformanceViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<UISowsCareerPerformance, UISowsCareerPerformanceView>>
                (UISowsCareerPerformanceViewInstance_Initialized);

            // On évite le rafraichissement automatique de la vue
            base.Manager.MoveCurrentTo(new UISowsCareerPerformance());

            // Initialisation du module parent
            base.OnInitialized();

            // Si l’utilisateur utilise le bouton rafraichir, on conserve le filtre sauvegardé plutôt que de lancer le filtre par défaut.
            this.Manager.RefreshExecuted += this.Manager_RefreshExecuted;

            // Data Exchange interface
            ViewManager.GetViewValues = SendDataToView;
            // The view manager uses these two delegates for the exchange. SendDataToView builds
            // the outgoing dictionary, and GetDataFromView applies an incoming one.
            ViewManager.SetViewValues = GetDataFromView;

            // A static property event, subscribed once per module instance on the shared property.
            EntityViewBase<SowCareerPerformance>.IsSelectedProperty.Changed += this.IsSelectedProperty_Changed;


            // BreedingPreferenceContext
            BreedingPreferenceContextChangedProperty.Changed += this.BreedingPreferenceContextChangedProperty_Changed;

            // FilterSowsResults
            this.FilterModule.ApplyFilters += this.FilterModule_ApplyFilters;
            // ApplyFilters and ClearFilters both rebuild the displayed item. ModifyingFilters only
            // refreshes the export and report commands, which are disabled while the sow filter is
            // being modified.
            this.FilterModule.ClearFilters += this.FilterModule_ClearFilters;
            this.FilterModule.ModifyingFilters += this.FilterModule_ModifyingFilters;
            #region ReportingFunctionalities

            // The report manager is resolved once here. RefreshReportingContextualRibbon checks it
            // for null because it can be called before this assignment.
            this.ReportManager = InstanceFor<ReportManager>(ReportManager.Description);

            // The four print and export commands share OnReportCommandCanExecute, so they enable
            // and disable together.
            ReportManager.NeedUniqueFieldsData = this.NeedUniqueFieldsData;
            ReportManager.GeneratingColumnDescription = this.GeneratingColumnDescription;
            ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
            ReportManager.PrintWithSettingsCommandCanExecute = this.OnReportCommandCanExecute;
            ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
            ReportManager.ExportToPdfCommandCanExecute = this.OnReportCommandCanExecute;


            #endregion


        }

        #endregion OnInitialized

        #region Reporting functionalities

        /// <summary>
        /// The manager of the reporting process
        /// </summary>
        public ReportManager ReportManager { get; set; }

        private bool OnReportCommandCanExecute()
        {
            // All report commands are off while the sow filter is being edited, or when no current
            // item or visible row exists.
            return !FilterModule.CurrentItem.IsModifying && CurrentItem != null && CurrentItem.SowCareerPerformances.FilteredCount > 0;
        }

        /// <summary>
        /// Always refreshes the Excel command; the report ribbon is refreshed only when a report
        /// manager exists.
        /// </summary>
        private void RefreshReportingContextualRibbon()
        {
            SaveToExcelCommand.Refresh();
            if (ReportManager != null)
            {
                ReportManager.RefreshReportingContextualRibbon();
            }
        }

        /// <summary>
        /// Fills the unique fields of the report.
        /// </summary>
        protected void NeedUniqueFieldsData(NeedFieldsDataEventArgs e)
        {
            // Report fields are handled by name; names not listed in the switch keep their values.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The context and separator are read once and shared by the farm name and filter
            // detail helpers.
            POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            string separator = ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterSeparatorBetweenValues");

            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        // Without a farm id, UF_FARMNAME keeps whatever value it already had.
                        if (context.FarmId.HasValue)
                        {
                            fieldData.Value = GetFarmNameAndSiteNumber(context);
                        }
                        break;
                    case "UF_TITLE":
                        fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.ReportFormTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        {
                            // If the filter names a sow by register number, that number is shown;
                            // otherwise the presence choice is shown, e.g. Present. The count is
                            // the number of visible rows.
                            string sows = string.IsNullOrEmpty(FilterModule.CurrentEntity.RegisterNo)
                                ? EnumHelper.GetResourceString(FilterModule.CurrentEntity.Presence)
                                : FilterModule.CurrentEntity.RegisterNo;
                            fieldData.Value = ApplicationResources.Instance.GetString("Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.ReportSowsNumber", CurrentItem.SowCareerPerformances.FilteredCount, sows);
                        }
                        break;
                    case "UF_DETAIL_LINE2":
                        fieldData.Value = GetFilterDetail(context, separator);
                        break;
                    case "UF_APPNAME":
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the farm name followed by the site number of the filtered production unit.
        /// </summary>
        private string GetFarmNameAndSiteNumber(POContext context)
        {
            // Falls back to the farm id written as a hyphenated GUID when the farm cannot be
            // loaded.
            BusinessResult<Farm> farmResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, context.FarmId.Value);
            string farmName = !farmResult.IsSuccess || farmResult.Value == null
                ? context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture)
                : farmResult.Value.Name;

            // FirstOrDefault yields Guid.Empty when the filter has no production unit; in that
            // case only the farm name is returned.
            Guid productionUnitId = FilterModule.CurrentEntity.ProductionUnitIds.FirstOrDefault();
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                return farmName;
            }

            BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, productionUnitId);
            // The same fallback applies to the site number: the unit's id in "D" format.
            string siteNumber = !productionUnitResult.IsSuccess || productionUnitResult.Value == null
                ? productionUnitId.ToString("D", CultureInfo.CurrentCulture)
                : productionUnitResult.Value.SiteNumber;

            return ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
        }

        /// <summary>
        /// Builds the description of the sow filter for the report.
        /// </summary>
        private string GetFilterDetail(POContext context, string separator)
        {
            // Builds one running text. Each criterion present appends a phrase, using the
            // first-element resource while detail is still empty and the next-element resource
            // afterwards.
            SowFilterResult filter = FilterModule.CurrentEntity;
            string detail = string.Empty;
            string key;

            if (filter.OperatorParity.HasValue && filter.Parity.HasValue)
            {
                key = GetFilterListElementKey(detail);
                // Example: GreaterThanOrEqual with Parity 2 and ParityMax 4 gives the operator's
                // text, "2", the localized "and", then "4".
                string parity = EnumHelper.GetResourceString(filter.OperatorParity) + " " + filter.Parity.ToString();
                if (filter.ParityMax.HasValue)
                {
                    parity = parity + " " + ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.And") + " " + filter.ParityMax.ToString();
                }
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.ReportFilterParity"), parity);
            }

            if (filter.EventKind.HasValue)
            {
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.Event"), EnumHelper.GetResourceString(filter.EventKind));
                detail += " ";
                // The event date range follows after a space and is empty when neither bound is
                // set.
                detail += GetDateRangeLabel(filter.EventDateMin, filter.EventDateMax);
            }

            // Entry dates appear when either bound is set, using the open-ended forms of
            // GetDateRangeLabel.
            if (filter.EntryDateMin.HasValue || filter.EntryDateMax.HasValue)
            {
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.FilterEntry"), GetDateRangeLabel(filter.EntryDateMin, filter.EntryDateMax));
            }

            if (filter.BatchId.HasValue)
            {
                string batch = string.Empty;
                // The batch is loaded for the first production unit of the filter. If loading
                // fails the name stays empty, but the batch phrase is still written.
                BusinessResult<Batch> batchResult = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, filter.ProductionUnitIds[0], filter.BatchId.Value);
                if (batchResult.IsSuccess)
                {
                    batch += batchResult.Value.Name;
                }
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.Batch"), batch);
            }

            if (filter.ToCull.HasValue)
            {
                // The boolean is shown through the YesNo resource strings.
                string toCull = EnumHelper.GetResourceString(filter.ToCull.Value ? YesNo.Yes : YesNo.No);
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.ToCull"), toCull);
            }

            if (filter.OperatorGroup.HasValue && !EnumerableHelper.IsEmpty(filter.SowsGroupIds))
            {
                string groups = string.Empty;
                foreach (Guid sowsGroupId in filter.SowsGroupIds)
                {
                    // Groups are loaded for the navigation context's production unit, or
                    // Guid.Empty when it has none; a group that cannot be loaded is shown by its
                    // id.
                    BusinessResult<SowsGroup> sowsGroupResult = InstanceFor<SowsGroupDataProvider>(SowsGroupDataProvider.Description).LoadSowsGroup(context.ProductionUnitId.GetValueOrDefault(), sowsGroupId);
                    // Each name is prefixed with the separator, and the leading one is cut off
                    // afterwards. Example: separator ", " and groups A and B give ", A, B", then
                    // "A, B".
                    groups = string.Concat(groups, separator, sowsGroupResult.IsSuccess && sowsGroupResult.Value != null ? sowsGroupResult.Value.Name : sowsGroupId.ToString("D", CultureInfo.CurrentCulture));
                }
                if (!string.IsNullOrEmpty(groups))
                {
                    // The operator text goes in front of the group names.
                    groups = string.Concat(EnumHelper.GetResourceString(filter.OperatorGroup), " ", groups.Substring(separator.Length));
                }
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.Group"), groups);
            }

            if (!EnumerableHelper.IsEmpty(filter.LocalizationIds))
            {
                string localizations = string.Empty;
                foreach (Guid localizationId in filter.LocalizationIds)
                {
                    // Localizations are shown by their full path code, or by their id when that
                    // lookup fails.
                    BusinessResult<string> localizationResult = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId, null);
                    localizations = string.Concat(localizations, separator, localizationResult.IsSuccess && localizationResult.Value != null ? localizationResult.Value : localizationId.ToString("D", CultureInfo.CurrentCulture));
                }
                if (!string.IsNullOrEmpty(localizations))
                {
                    localizations = localizations.Substring(separator.Length);
                }
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.localization"), localizations);
            }

            if (!EnumerableHelper.IsEmpty(filter.BreedIds))
            {
                string breeds = string.Empty;
                foreach (Guid breedId in filter.BreedIds)
                {
                    BusinessResult<Breed> breedResult = InstanceFor<BreedDataProvider>(BreedDataProvider.Description).LoadBreed(breedId);
                    breeds = string.Concat(breeds, separator, breedResult.IsSuccess && breedResult.Value != null ? breedResult.Value.Code : breedId.ToString("D", CultureInfo.CurrentCulture));
                }
                key = GetFilterListElementKey(detail);
                // The loop has run at least once here, so Substring removes exactly the leading
                // separator; breeds are shown by code.
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.Breed"), breeds.Substring(separator.Length));
            }

            if (!EnumerableHelper.IsEmpty(filter.BirthThirdIds))
            {
                string birthThirds = string.Empty;
                foreach (Guid thirdId in filter.BirthThirdIds)
                {
                    // Birth farms are third parties loaded for the current farm and shown by name,
                    // falling back to the id.
                    BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(context.FarmId.Value, thirdId);
                    birthThirds = string.Concat(birthThirds, separator, thirdResult.IsSuccess && thirdResult.Value != null ? thirdResult.Value.Name : thirdId.ToString("D", CultureInfo.CurrentCulture));
                }
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.BirthThird"), birthThirds.Substring(separator.Length));
            }

            if (!EnumerableHelper.IsEmpty(filter.OriginThirdIds))
            {
                string originThirds = string.Empty;
                foreach (Guid thirdId in filter.OriginThirdIds)
                {
                    // Origin farms are handled like birth farms, with the same separator trimming
                    // below.
                    BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(context.FarmId.Value, thirdId);
                    originThirds = string.Concat(originThirds, separator, thirdResult.IsSuccess && thirdResult.Value != null ? thirdResult.Value.Name : thirdId.ToString("D", CultureInfo.CurrentCulture));
                }
                key = GetFilterListElementKey(detail);
                detail += ApplicationResources.Instance.GetString(key, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.OriginThird"), originThirds.Substring(separator.Length));
            }

            // Empty when no criterion is set.
            return detail;
        }

        /// <summary>
        /// Gets the resource key of a filter list element depending on whether it is the first one.
        /// </summary>
        private static string GetFilterListElementKey(string detail)
        {
            // Only whether the text so far is empty decides the key, so the first appended phrase
            // gets the first-element form.
            return string.IsNullOrEmpty(detail) ? "Core.Breeding.Logs.Common.FilterListFirstElement" : "Core.Breeding.Logs.Common.FilterListNextElement";
        }

        /// <summary>
        /// Gets the label of a date range.
        /// </summary>
        private static string GetDateRangeLabel(DateTime? dateMin, DateTime? dateMax)
        {
            // Four cases: both bounds give "from … to", only the minimum gives "from", only the
            // maximum gives "to", and neither gives an empty string. Dates use the current
            // culture's short date pattern "d".
            if (dateMin.HasValue)
            {
                if (dateMax.HasValue)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFromTo", dateMin.Value.ToString("d", CultureInfo.CurrentCulture), dateMax.Value.ToString("d", CultureInfo.CurrentCulture));
                }
                return ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterFrom", dateMin.Value.ToString("d", CultureInfo.CurrentCulture));
            }

            if (dateMax.HasValue)
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Logs.Common.FilterTo", dateMax.Value.ToString("d", CultureInfo.CurrentCulture));
            }

            return string.Empty;
        }

        private void GeneratingColumnDescription(GeneratingColumnDescriptionEventArgs e)
        {
            // Exact type comparison: only columns whose type is exactly
            // ExtendedDataGridDynamicColumn are passed to the remark helper, and subclasses are
            // not.
            if (e.DataGridColumn.GetType() == typeof(ExtendedDataGridDynamicColumn))
            {
                RemarkColumnHelper.GeneratingColumnDescription(e);
            }
        }

        #endregion Reporting functionalities
    }
}
