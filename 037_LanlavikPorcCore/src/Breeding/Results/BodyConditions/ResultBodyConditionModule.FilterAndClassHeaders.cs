/*
 * Reads the filter settings the view posts as a string dictionary, writes them into
 * DefaultFilterEntity and the graph-selection properties, then completes and applies that filter
 * and loads the data. GetFilterFromView drives the flow: it parses and normalizes the values,
 * calls InitFilter to default the selection mode and the period dates, passes the filter to
 * FilterModule and finally calls LoadData with the same instance. Each graph key or kind parsed
 * from the view is checked against the configured remarks or performances and falls back to the
 * first configured entry when it matches none. The class header labels and per-class edit rights
 * are derived from the preference class that matches SummaryBodyConditionKind, and they declare a
 * dependency on that kind and on HeaderClassChanged.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    #region using

    using System;
    using Lanlavik.Porc.Common.Input;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows.Data;

    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Data.Resources;
    using System.ComponentModel;
    using System.Windows;
    using Lanlavik.Data.FormatState;

    #endregion using

    /// <summary>
    /// Résultats - Notes de l'état corporel.
    /// </summary>
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, UIBodyConditionAnalysisView>
    {

        #region event handler

        /// <summary>
        /// Gère la récupération des données du filtre depuis la vue.
        /// </summary>
        /// <param name="data">Données de la vue.</param>
        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // toutes les cases à cocher dans le filtre sont conservées 
            if (DefaultFilterEntity != null)
            {
                // Groupe de bande/antériorité sélectionné
                if (data.ContainsKey(BodyConditionFilterView.IsGroupSelectedProperty.Name))
                {
                    // Checkbox values arrive as strings, and only exactly "1" sets the flag; any
                    // other text, such as "0" or "", clears it. A missing key leaves the flag as
                    // it was.
                    DefaultFilterEntity.IsGroupSelected = data[BodyConditionFilterView.IsGroupSelectedProperty.Name].Equals("1");
                }

                // Bande sélectionnée
                if (data.ContainsKey(BodyConditionFilterView.IsBatchSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsBatchSelected = data[BodyConditionFilterView.IsBatchSelectedProperty.Name].Equals("1");
                }

                // Période sélectionnée
                if (data.ContainsKey(BodyConditionFilterView.IsPeriodSelectedProperty.Name))
                {
                    DefaultFilterEntity.IsPeriodSelected = data[BodyConditionFilterView.IsPeriodSelectedProperty.Name].Equals("1");
                }

                // The three modes are made exclusive by priority: group beats batch, and batch
                // beats period. For example, if the view sends group "1" and period "1", period is
                // cleared here. If none is set, nothing changes here and InitFilter chooses a
                // mode.
                if (DefaultFilterEntity.IsGroupSelected)
                {
                    DefaultFilterEntity.IsBatchSelected = false;
                    DefaultFilterEntity.IsPeriodSelected = false;

                    // Numéro de la bande/antériorité
                    DefaultFilterEntity.GroupNumber = 12;
                    // GroupNumber was just reset to 12, and only text that parses as an
                    // invariant-culture integer replaces it. A missing or non-numeric value
                    // therefore yields 12, not the previous number.
                    int number;
                    if (data.ContainsKey(BodyConditionFilterView.GroupNumberProperty.Name) && int.TryParse(data[BodyConditionFilterView.GroupNumberProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        DefaultFilterEntity.GroupNumber = number;
                    }

                    // Type du groupe
                    DefaultFilterEntity.GroupKind = BodyConditionFilterView.KindDefaultValue;
                    // GroupKind was just reset to the view's default kind, so a missing key gives
                    // that default rather than the earlier kind. A present value is converted by
                    // EnumHelper straight from the raw string.
                    if (data.ContainsKey(BodyConditionFilterView.GroupKindProperty.Name))
                    {
                        DefaultFilterEntity.GroupKind = EnumHelper.GetValueOfEnum<BodyConditionBatchKind>(data[BodyConditionFilterView.GroupKindProperty.Name]);
                    }
                }
                else if (DefaultFilterEntity.IsBatchSelected)
                {
                    // This branch runs only when the group flag is false, so batch wins over
                    // period here.
                    DefaultFilterEntity.IsGroupSelected = false;
                    DefaultFilterEntity.IsPeriodSelected = false;
                }
                else if (DefaultFilterEntity.IsPeriodSelected)
                {
                    // Period mode is reached only when neither group nor batch is set. When all
                    // three are false, this chain falls through and InitFilter chooses a mode.
                    DefaultFilterEntity.IsGroupSelected = false;
                    DefaultFilterEntity.IsBatchSelected = false;
                }

                // Opérateur de parité
                if (data.ContainsKey(BodyConditionFilterView.ParityOperatorProperty.Name))
                {
                    // If the key is present, a numeric value is mapped to a CompareOperator
                    // through EnumHelper. Non-numeric text leaves the previous operator unchanged.
                    int number;
                    if (int.TryParse(data[BodyConditionFilterView.ParityOperatorProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        DefaultFilterEntity.ParityOperator = EnumHelper.GetValueOfEnum<CompareOperator>(number);
                    }
                }
                else
                {
                    // A missing key clears the operator to null, unlike the parity fields below,
                    // which keep their previous values when absent.
                    DefaultFilterEntity.ParityOperator = null;
                }

                // Parité
                int i;
                // Parity and ParityMax are overwritten only when the key is present and parses as
                // an invariant integer. Otherwise the value already on DefaultFilterEntity is
                // kept.
                if (data.ContainsKey(BodyConditionFilterView.ParityProperty.Name) && int.TryParse(data[BodyConditionFilterView.ParityProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                {
                    DefaultFilterEntity.Parity = i;
                }

                // Parité maximale
                int parMax;
                if (data.ContainsKey(BodyConditionFilterView.ParityMaxProperty.Name) && int.TryParse(data[BodyConditionFilterView.ParityMaxProperty.Name], NumberStyles.Integer, CultureInfo.InvariantCulture, out parMax))
                {
                    DefaultFilterEntity.ParityMax = parMax;
                }

                // Elémenets sexclus de la recherche
                if (data.ContainsKey(BodyConditionFilterView.ExcludedToOutputProperty.Name))
                {
                    // The exclusion flag follows the same rule as the checkboxes: only "1" is
                    // true, and a missing key keeps the old value.
                    DefaultFilterEntity.ExcludedToOutput = data[BodyConditionFilterView.ExcludedToOutputProperty.Name].Equals("1");
                }
                // Graphe répartition
                DistributionGraphKey = new BodyConditionKey();
                // The key arrives as a code of at least two characters: the first character is
                // parsed as the kind and the second as the event. For example, "XY" gives kind
                // from "X" and event from "Y", and any further characters are ignored. A missing
                // or shorter value keeps the empty key created just above.
                if (data.ContainsKey(DistributionGraphKeyProperty.Name) && data[DistributionGraphKeyProperty.Name].Length >= 2)
                {
                    DistributionGraphKey = new BodyConditionKey
                    {
                        BodyConditionKind = EnumHelper.GetValueOfEnum<BodyConditionKind>(data[DistributionGraphKeyProperty.Name].Substring(0, 1)),
                        BodyConditionEvent = EnumHelper.GetValueOfEnum<BodyConditionEvent>(data[DistributionGraphKeyProperty.Name].Substring(1, 1))
                    };
                }
                // When remarks are configured and none matches both the kind and the event of the
                // parsed key, the key snaps to the first remark's pair. A null or empty remark
                // list leaves the parsed or empty key as it is.
                if (this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() && !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == DistributionGraphKey.BodyConditionKind && item.BodyConditionEvent == DistributionGraphKey.BodyConditionEvent))
                {
                    DistributionGraphKey = new BodyConditionKey
                    {
                        BodyConditionKind = this.PreferenceBodyConditionRemarks[0].BodyConditionKind,
                        BodyConditionEvent = this.PreferenceBodyConditionRemarks[0].BodyConditionEvent
                    };
                }

                // Graphe effets parité
                ByParityGraphKey = new BodyConditionKey();
                // The parity-effect graph key is parsed and validated exactly like the
                // distribution key, but independently of it, so the two graphs can show different
                // pairs.
                if (data.ContainsKey(ByParityGraphKeyProperty.Name) && data[ByParityGraphKeyProperty.Name].Length >= 2)
                {
                    ByParityGraphKey = new BodyConditionKey
                    {
                        BodyConditionKind = EnumHelper.GetValueOfEnum<BodyConditionKind>(data[ByParityGraphKeyProperty.Name].Substring(0, 1)),
                        BodyConditionEvent = EnumHelper.GetValueOfEnum<BodyConditionEvent>(data[ByParityGraphKeyProperty.Name].Substring(1, 1))
                    };
                }
                if (this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() && !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == ByParityGraphKey.BodyConditionKind && item.BodyConditionEvent == ByParityGraphKey.BodyConditionEvent))
                {
                    ByParityGraphKey = new BodyConditionKey
                    {
                        BodyConditionKind = this.PreferenceBodyConditionRemarks[0].BodyConditionKind,
                        BodyConditionEvent = this.PreferenceBodyConditionRemarks[0].BodyConditionEvent
                    };
                }

                // Graphe performances
                PerformanceGraphKey = new BodyConditionKey();
                // Unlike the other keys, the second part here is Substring(1), everything after
                // the first character, parsed as a criterion. For example, "X12" gives kind from
                // "X" and criterion from "12". Requiring a length of at least 2 keeps a
                // one-character value from reaching the parse.
                if (data.ContainsKey(PerformanceGraphKeyProperty.Name) && data[PerformanceGraphKeyProperty.Name].Length >= 2)
                {
                    PerformanceGraphKey = new BodyConditionKey
                    {
                        BodyConditionKind = EnumHelper.GetValueOfEnum<BodyConditionKind>(data[PerformanceGraphKeyProperty.Name].Substring(0, 1)),
                        BodyConditionCriterion = EnumHelper.GetValueOfEnum<BodyConditionCriterion>(data[PerformanceGraphKeyProperty.Name].Substring(1))
                    };
                }

                // The performance list is loaded on every call, and this key is validated against
                // that list rather than the remarks. Entries are compared with == on the whole
                // key, and a key matching none falls back to the first performance's key.
                var bodyConditionPerformances = InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).LoadBodyConditionPerformances();
                // Peut arriver (notamment en cas de mauvaise configuration) mais on fait en sorte que ça n'arrive pas.
                if (bodyConditionPerformances.IsNotNullOrEmpty() && !bodyConditionPerformances.Any(item => item.Key == PerformanceGraphKey))
                {
                    PerformanceGraphKey = bodyConditionPerformances[0].Key;
                }

                // Graphe évolution
                if (data.ContainsKey(EvolutionGraphKindProperty.Name))
                {
                    // The evolution kind changes only when the view sends it, so otherwise the
                    // current value is kept. It is then snapped to the first remark's kind if no
                    // remark has that kind.
                    EvolutionGraphKind = EnumHelper.GetValueOfEnum<BodyConditionKind>(data[EvolutionGraphKindProperty.Name]);
                }

                if (this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() && !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == EvolutionGraphKind))
                {
                    EvolutionGraphKind = this.PreferenceBodyConditionRemarks[0].BodyConditionKind;
                }

                // Type de la synthése/verification
                if (data.ContainsKey(SummaryBodyConditionKindProperty.Name))
                {
                    // The summary kind uses the same rule as the evolution kind: it is read when
                    // present, then forced to the first remark's kind if no remark has it. The
                    // header and rights properties below depend on this value.
                    SummaryBodyConditionKind = EnumHelper.GetValueOfEnum<BodyConditionKind>(data[SummaryBodyConditionKindProperty.Name]);
                }

                if (this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() && !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == SummaryBodyConditionKind))
                {
                    SummaryBodyConditionKind = this.PreferenceBodyConditionRemarks[0].BodyConditionKind;
                }
            }

            // When no default filter exists, the method stops here. This skips InitFilter, which
            // reads the filter's flags and production units, as well as the filter module and the
            // load.
            if (DefaultFilterEntity == null)
            {
                return;
            }

            // The order matters: InitFilter must choose the mode and dates before the filter is
            // handed to FilterModule and to LoadData. Its merged business result, covering the
            // batch schedule and last-information calls, goes to CheckBusinessResult.
            CheckBusinessResult(InitFilter(DefaultFilterEntity));

            FilterModule.SetDefaultFilter(DefaultFilterEntity);

            LoadData(DefaultFilterEntity);
        }

        // GST-39137 : La méthode factorisée de chargement du filtre
        private BusinessResult InitFilter(BodyConditionFilter filter)
        {
            // Collects the results of every service call made below, so the caller can inspect
            // them in one place. Failed calls do not stop the method.
            var businessResult = new BusinessResult();

            // When no mode is selected, the filter defaults to period mode with the parity
            // condition "greater or equal to 1".
            if (!filter.IsGroupSelected && !this.DefaultFilterEntity.IsBatchSelected && !this.DefaultFilterEntity.IsPeriodSelected)
            {
                filter.IsPeriodSelected = true;
                filter.ParityOperator = CompareOperator.GreaterOrEqual;
                filter.Parity = 1;
            }

            var batchesManagementMode = BatchesManagementMode.Undefined;
            // The management mode is looked up only when exactly one production unit is selected.
            // With zero or several units it stays Undefined, and it also stays Undefined when the
            // schedule call fails or returns null, though its messages are still merged.
            if (filter.ProductionUnitIds.Count == 1)
            {
                var businessResultBatchSchedule = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, filter.ProductionUnitIds[0]);
                businessResult.Merge(businessResultBatchSchedule);
                if (businessResultBatchSchedule.IsSuccess && businessResultBatchSchedule.Value != null)
                {
                    batchesManagementMode = businessResultBatchSchedule.Value.BatchesManagementMode;
                }
            }
            // Group or batch mode survives only if the management mode was resolved. For example,
            // with two production units and group selected, the mode stays Undefined, both
            // conditions hold, and the filter switches to period with group and batch cleared.
            // With one unit whose mode is defined and batch selected, the inner test is false and
            // batch is kept.
            if (!filter.IsGroupSelected || batchesManagementMode == BatchesManagementMode.Undefined)
            {
                if (!filter.IsBatchSelected || batchesManagementMode == BatchesManagementMode.Undefined)
                {
                    if (!filter.IsPeriodSelected)
                    {
                        filter.IsPeriodSelected = true;
                        filter.IsGroupSelected = false;
                        filter.IsBatchSelected = false;
                    }
                }
            }

            if (filter.IsPeriodSelected)
            {
                // In period mode the date range comes from the last body-condition information for
                // the current specification and all selected units, relative to today. On failure
                // or a null value, FirstDate and LastDate keep their earlier values.
                var businessResultDateTimeInterval = ServiceProviderHelper<IBodyConditionService>.Instance.LoadLastInformation(UserContext.Current.Specification.Id, filter.ProductionUnitIds, DateTime.Today);
                businessResult.Merge(businessResultDateTimeInterval);
                if (businessResultDateTimeInterval.IsSuccess && businessResultDateTimeInterval.Value != null)
                {
                    filter.FirstDate = businessResultDateTimeInterval.Value.StartDate;
                    filter.LastDate = businessResultDateTimeInterval.Value.EndDate;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Affectation des éléments du UI présent dans un format state à sauvegarder.
        /// </summary>
        /// <param name="formatState">Format state.</param>
        /// <returns>Format state modifié pour sauvegarde.</returns>
        private MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // Only a state whose exact runtime type is UIFormFormatState matches, because GetType
            // is compared; a subclass would not. Its display mode is forced to Chart before
            // saving, and the same instance is returned mutated.
            if (formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(UIFormFormatState)) is UIFormFormatState uiFormFormatState)
            {
                // Tous les tableaux intermédiaires doit montrer les graphes par défaut
                uiFormFormatState.CurrentDisplayDataMode = PODisplayDataModesAvailables.Chart.Id;
            }

            return formatState;
        }

        private void ViewManager_ChangedView(object sender, Lanlavik.Porc.Core.Common.Views.View view)
        {
            // A null view leaves the printer orientation as it was. Otherwise the report follows
            // the orientation of the newly shown view.
            if (view != null)
            {
                ReportManager.SetPrinterOrientation(view.PrinterOrientation);
            }
        }

        #endregion event handler

        /// <summary>
        /// Obtient ou définit la clé du graphe répartition.
        /// </summary>
        public BodyConditionKey DistributionGraphKey
        {
            get
            {
                // The value lives in the module's property store under
                // DistributionGraphKeyProperty, whose Name is also the dictionary key
                // GetFilterFromView reads from the view.
                return GetValue<BodyConditionKey>(DistributionGraphKeyProperty);
            }

            set
            {
                SetValue(DistributionGraphKeyProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la clé du graphe équivalence parité.
        /// </summary>
        public BodyConditionKey ByParityGraphKey
        {
            get
            {
                // Stored under ByParityGraphKeyProperty, whose Name is the key read from the
                // view's data.
                return GetValue<BodyConditionKey>(ByParityGraphKeyProperty);
            }

            set
            {
                SetValue(ByParityGraphKeyProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la clé du graphe performances.
        /// </summary>
        public BodyConditionKey PerformanceGraphKey
        {
            get
            {
                // Stored under PerformanceGraphKeyProperty. Its Name keys the kind-plus-criterion
                // code parsed in GetFilterFromView.
                return GetValue<BodyConditionKey>(PerformanceGraphKeyProperty);
            }

            set
            {
                SetValue(PerformanceGraphKeyProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le type de note d'état corporel du graphe évolution.
        /// </summary>
        public BodyConditionKind EvolutionGraphKind
        {
            get
            {
                // Stored under EvolutionGraphKindProperty, whose Name is the key of the kind
                // string read from the view.
                return GetValue<BodyConditionKind>(EvolutionGraphKindProperty);
            }

            set
            {
                SetValue(EvolutionGraphKindProperty, value);
            }
        }

        /// <summary>
        /// Obtient ou définit les notes d'état corporel.
        /// </summary>
        public BodyConditionAnalysis BodyConditionAnalysis { get; set; }

        /// <summary>
        /// Obtient ou définit le type de note d'état corporel du tableau.
        /// </summary>
        public BodyConditionKind SummaryBodyConditionKind
        {
            get
            {
                // Stored under SummaryBodyConditionKindProperty. The header, decimal and rights
                // properties below list this property as a dependency.
                return GetValue<BodyConditionKind>(SummaryBodyConditionKindProperty);
            }

            set
            {
                SetValue(SummaryBodyConditionKindProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether obtient ou définit chaîne de caractère indiquant si la liste des préférences de la vue a changé ou non.
        /// </summary>
        public bool HeaderClassChanged
        {
            get
            {
                // The class header and rights properties list this flag in DependOn alongside the
                // summary kind.
                return GetValue<bool>(HeaderClassChangedProperty);
            }

            set
            {
                SetValue(HeaderClassChangedProperty, value);
            }
        }

        #region UI_PreferenceBodyConditionClass

        /// <summary>
        /// Obtient la préférence des classes.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public PreferenceBodyConditionClass summaryPreferenceBodyConditionClass
        {
            get
            {
                // This getter never returns null: each path yields either the preference matching
                // the summary kind or a new empty PreferenceBodyConditionClass. That happens for
                // an unhandled kind or when the matching preference is null.
                var preferenceBodyConditionClass = new PreferenceBodyConditionClass();
                switch (SummaryBodyConditionKind)
                {
                    case BodyConditionKind.Backfat:
                        if (this.PreferenceBackfatThickness != null)
                        {
                            preferenceBodyConditionClass = this.PreferenceBackfatThickness;
                        }

                        break;
                    case BodyConditionKind.Muscle:
                        if (this.PreferenceMuscleThickness != null)
                        {
                            preferenceBodyConditionClass = this.PreferenceMuscleThickness;
                        }

                        break;
                    case BodyConditionKind.Weight:
                        if (this.PreferenceWeight != null)
                        {
                            preferenceBodyConditionClass = this.PreferenceWeight;
                        }

                        break;
                    case BodyConditionKind.Note:
                        if (this.PreferenceNote != null)
                        {
                            preferenceBodyConditionClass = this.PreferenceNote;
                        }

                        break;
                    default:
                        preferenceBodyConditionClass = new PreferenceBodyConditionClass();
                        break;
                }

                return preferenceBodyConditionClass;
            }
        }

        /// <summary>
        /// Obtient la pécision de la valeur
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public int decimalNumber
        {
            get
            {
                // The decimal count comes from BodyConditionRule for the summary kind, with null
                // as the second argument. A null result becomes 0 through GetValueOrDefault.
                return ((int?)BodyConditionRule.GetValueDecimal(SummaryBodyConditionKind, null, PreferenceBodyConditionRemarks, Remarks)).GetValueOrDefault();
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 01.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass01Header
        {
            get
            {
                // Each header is built from a two-digit class code, the current preference class
                // and the decimal count, all re-read on every get. The ten header getters differ
                // only in the code "01" to "10".
                return BodyConditionRule.GetLabelAbscisseClass("01", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 02.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass02Header
        {
            get
            {
                // Same as class 01 with code "02".
                return BodyConditionRule.GetLabelAbscisseClass("02", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 03.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass03Header
        {
            get
            {
                // Same as class 01 with code "03".
                return BodyConditionRule.GetLabelAbscisseClass("03", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 04.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass04Header
        {
            get
            {
                // Same as class 01 with code "04".
                return BodyConditionRule.GetLabelAbscisseClass("04", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 05.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass05Header
        {
            get
            {
                // Same as class 01 with code "05".
                return BodyConditionRule.GetLabelAbscisseClass("05", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 06.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass06Header
        {
            get
            {
                // Same as class 01 with code "06".
                return BodyConditionRule.GetLabelAbscisseClass("06", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 07.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass07Header
        {
            get
            {
                // Same as class 01 with code "07".
                return BodyConditionRule.GetLabelAbscisseClass("07", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 08.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass08Header
        {
            get
            {
                // Same as class 01 with code "08".
                return BodyConditionRule.GetLabelAbscisseClass("08", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 09.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass09Header
        {
            get
            {
                // Same as class 01 with code "09".
                return BodyConditionRule.GetLabelAbscisseClass("09", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient l'entête de la classe 10.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public string GroupClass10Header
        {
            get
            {
                // Same as class 01 with code "10".
                return BodyConditionRule.GetLabelAbscisseClass("10", this.summaryPreferenceBodyConditionClass, this.decimalNumber);
            }
        }

        /// <summary>
        /// Obtient le type de droit de la classe 03.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public RightType Classe03RightType
        {
            get
            {
                // Class 03 is editable only when MaxGroup2 is above zero, with null counted as
                // zero. For example, MaxGroup2 = null gives ReadOnly, while MaxGroup2 = 3.5 gives
                // Modify. Class N always checks the upper bound MaxGroup(N-1).
                if (this.summaryPreferenceBodyConditionClass != null && (this.summaryPreferenceBodyConditionClass.MaxGroup2 ?? decimal.Zero) > decimal.Zero)
                {
                    return RightType.Modify;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Obtient le type de droit de la classe 04.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public RightType Classe04RightType
        {
            get
            {
                // Class 04 follows the same rule using MaxGroup3: null or a value of zero or less
                // gives ReadOnly.
                if (this.summaryPreferenceBodyConditionClass != null && (this.summaryPreferenceBodyConditionClass.MaxGroup3 ?? decimal.Zero) > decimal.Zero)
                {
                    return RightType.Modify;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Obtient le type de droit de la classe 05.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public RightType Classe05RightType
        {
            get
            {
                // Class 05 follows the same rule using MaxGroup4.
                if (this.summaryPreferenceBodyConditionClass != null && (this.summaryPreferenceBodyConditionClass.MaxGroup4 ?? decimal.Zero) > decimal.Zero)
                {
                    return RightType.Modify;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Obtient le type de droit de la classe 06.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public RightType Classe06RightType
        {
            get
            {
                // Class 06 follows the same rule using MaxGroup5.
                if (this.summaryPreferenceBodyConditionClass != null && (this.summaryPreferenceBodyConditionClass.MaxGroup5 ?? decimal.Zero) > decimal.Zero)
                {
                    return RightType.Modify;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Obtient le type de droit de la classe 07.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public RightType Classe07RightType
        {
            get
            {
                // Class 07 follows the same rule using MaxGroup6.
                if (this.summaryPreferenceBodyConditionClass != null && (this.summaryPreferenceBodyConditionClass.MaxGroup6 ?? decimal.Zero) > decimal.Zero)
                {
                    return RightType.Modify;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Obtient le type de droit de la classe 08.
        /// </summary>
        [DependOn(nameof(HeaderClassChanged))]
        [DependOn(nameof(SummaryBodyConditionKind))]
        public RightType Classe08RightType
        {
            get
            {
                // Class 08 follows the same rule using MaxGroup7, the highest bound checked here.
                if (this.summaryPreferenceBodyConditionClass != null && (this.summaryPreferenceBodyConditionClass.MaxGroup7 ?? decimal.Zero) > decimal.Zero)
                {
                    return RightType.Modify;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }
        #endregion
    }
}
