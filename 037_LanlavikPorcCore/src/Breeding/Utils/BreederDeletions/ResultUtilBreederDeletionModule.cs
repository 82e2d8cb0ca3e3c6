/*
 * Lists the breeders that match a deletion filter, loading them from the breeder deletion service
 * page by page, and deletes the rows the user selects after a chain of confirmation prompts.
 * OnInitialized builds a default filter and hooks the view manager's save and restore delegates.
 * Restoring a saved view rewrites that default filter from stored strings, pushes it back to the
 * filter module and runs the apply-filters command, which ends in Load. BreedersDelete stops at
 * the first prompt the user refuses, then calls DeleteBreeders, warns about any ids the service
 * returns, and always raises Close. FilterModified is flipped after each apply or clear, so
 * properties that depend on it are re-evaluated.
 */
namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletion;
    using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Views;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;

#pragma warning disable 1591

    /// <summary>
    /// List module whose entities are BreederDeletion records, shown as BreederDeletionView rows
    /// and filtered by a FilterBreederDeletion that is edited through
    /// FilterUtilBreederDeletionModule.
    /// </summary>
    public class ResultUtilBreederDeletionModule : POLogListModule<Breeding.Utils.BreederDeletions.BreederDeletion, ResultUtilBreederDeletion.BreederDeletionView, FilterBreederDeletion, ResultUtilBreederDeletion.FilterBreederDeletionView, FilterUtilBreederDeletionModule>
    {
        #region Properties

        /// <summary>
        /// Backs FilterModified. Only changes to this value matter, because IsBoarRightType depends
        /// on FilterModified.
        /// </summary>
        public static readonly ViewValueProperty<ResultUtilBreederDeletionModule, bool> FilterModifiedProperty = new ViewValueProperty<ResultUtilBreederDeletionModule, bool>("FilterModified");

        /// <summary>
        /// Created the first time the ViewManager getter runs and returned on every later call.
        /// </summary>
        private IViewManager _viewManager = null;

        /// <summary>
        /// Built once in OnInitialized. GetFilterFromView changes this same instance in place, and
        /// SetViewValues then hands it to the filter module again as the default.
        /// </summary>
        protected FilterBreederDeletion DefaultFilterEntity { get; set; }

        #endregion Properties

        #region Constructors

        public ResultUtilBreederDeletionModule()
            : base(POModuleOptions.LoadWithFilter)
        {
        }

        #endregion Constructors

        #region Methods

        public override void OnInitialized()
        {
            base.OnInitialized();

            // These delegates let the view manager write the current filter into a saved view and
            // read it back when a view is chosen.
            ViewManager.GetViewValues = GetViewValues;
            ViewManager.SetViewValues = SetViewValues;

            // Default filter: sows only, the current production unit (or the default value of its
            // type when none is selected), no output state, OutputSince of 24 and no utilization.
            this.DefaultFilterEntity = new FilterBreederDeletion()
            {
                // Filtre reproducteur par defaut
                IsSow = true,
                IsBoar = false,
                ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(),
                OutputState = OutputState.None,
                OutputSince = 24,
                Utilization = Lanlavik.Porc.Core.Breeding.Utilization.None
            };

            this.FilterModule.SetDefaultFilter(this.DefaultFilterEntity);
        }

        protected override void Load()
        {
            Wait.ShowWaitStatus();

            // Collects the rows from every page, so the list is replaced only once, after the
            // loop.
            List<Breeding.Utils.BreederDeletions.BreederDeletion> allResults = new List<Breeding.Utils.BreederDeletions.BreederDeletion>();

            PaginatedBusinessResult<Guid?, List<Breeding.Utils.BreederDeletions.BreederDeletion>> result = new PaginatedBusinessResult<Guid?, List<Breeding.Utils.BreederDeletions.BreederDeletion>>();
            // A null key asks the service for the first page. Each later call passes the NextKey
            // of the previous result.
            Guid? lastLoadedId = null;

            do
            {
                // Asks for up to 5000 rows per call, using today's date. For example, if 12,000
                // breeders match and the service returns a NextKey after the first two pages only,
                // the loop makes three calls that bring back 5000, 5000 and 2000 rows.
                result = ServiceProviderHelper<Breeding.Utils.BreederDeletions.IBreederDeletionService>.Instance.LoadBreederDeletion(this.FilterModule.CurrentEntity, 5000, lastLoadedId, DateTime.Today);

                // A successful page with no rows adds nothing. A failed call adds nothing and also
                // ends the loop at the while test.
                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    allResults.AddRange(result.Value);
                }

                lastLoadedId = result.NextKey;
            }
            while (result.IsSuccess && result.NextKey != null);

            // When any call fails, the rows gathered so far are dropped and the current list keeps
            // its previous content.
            if (result.IsSuccess)
            {
                // Rows are sorted by RegisterNo over all pages together, so the page order
                // returned by the service does not affect the display.
                this.CurrentEntities.LoadFrom(allResults.OrderBy(item => item.RegisterNo).ToList());
                if (this.CurrentEntities.Count > 0)
                {
                    // A first row is selected only when there is at least one row.
                    this.CurrentItems.MoveCurrentToFirst();
                }
            }
        }

        protected override void OnClearFilters()
        {
            Wait.ShowWaitStatus();
            // Empties the list locally without calling the service.
            this.CurrentEntities.LoadFrom(new List<Breeding.Utils.BreederDeletions.BreederDeletion>());
            this.FilterModule.UpdatePropertyChanged();

            // The value is flipped rather than set, so every clear counts as a change for
            // properties that depend on FilterModified.
            this.FilterModified = !this.FilterModified;
        }

        protected override void OnApplyFilters(FilterBreederDeletion filterEntity)
        {
            // The argument is only checked for null. Load reads FilterModule.CurrentEntity
            // instead.
            if (filterEntity == null)
            {
                throw new ArgumentNullException("filterEntity");
            }

            this.Load();
            // Flipped after Load, so IsBoarRightType is re-evaluated against the filter that was
            // just loaded.
            this.FilterModified = !this.FilterModified;
        }

        /// <summary>
        /// Survient à la fin de la suppression des reproducteurs
        /// </summary>
        public event EventHandler Close;

        private void OnClose()
        {
            // With no subscribers the event field is null, and no event is raised.
            if (this.Close != null)
            {
                this.Close(this, new EventArgs());
            }
        }

        /// <summary>
        /// Supression des reproducteurs séléctionnés
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        internal void BreedersDelete()
        {
            string message = string.Empty;
            bool cancelOperation = false;
            // Copies the selection once, so every prompt and the delete call work on the same
            // rows.
            List<BreederDeletionView> deletionListView = this.CurrentItems.SelectedItems.ToList();
            // With no selection, the method goes straight to OnClose without prompting or
            // deleting.
            if (!deletionListView.IsNullOrEmpty())
            {
                // First prompt: shown when at least one selected row has IsMultiProductionUnit
                // set. A null value counts as false.
                if (deletionListView.Where(item => item.IsMultiProductionUnit.GetValueOrDefault()).Count() > 0)
                {
                    message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsMultiProductionUnit");
                    if (DialogBox.ShowCancelingWarning(message) != System.Windows.MessageBoxResult.Yes)
                    {
                        // A refusal is passed to CheckBusinessError with the cancel error kind,
                        // and cancelOperation then skips every later prompt and the delete call.
                        this.CheckBusinessError(ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                        cancelOperation = true;
                    }
                }

                if (!cancelOperation)
                {
                    // Second prompt, reached only when the first prompt was not refused: shown
                    // when at least one selected row has tattooing.
                    if (deletionListView.Where(item => item.HaveTattooing.GetValueOrDefault()).Count() > 0)
                    {
                        message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteHaveTattooing");
                        if (DialogBox.ShowCancelingWarning(message) != System.Windows.MessageBoxResult.Yes)
                        {
                            this.CheckBusinessError(ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.AdditionalNo");
                            cancelOperation = true;
                        }
                    }
                }

                // The first selected row's Sex alone picks the branch. A selection that starts
                // with a boar takes the boar path for every row, including any sows that follow.
                if (!cancelOperation && deletionListView[0].Sex == Lanlavik.Porc.Core.Breeding.Sex.Boar)
                {
                    // Only boars with a LastCoveringDate are named. If there are none, the boar
                    // path asks nothing further and deletion goes ahead.
                    List<BreederDeletionView> boarUse = deletionListView.Where(item => item.LastCoveringDate.HasValue).ToList();
                    if (!boarUse.IsNullOrEmpty())
                    {
                        // Each animal is named by its AdditionalNo when that is not empty, and by
                        // its RegisterNo otherwise. One animal is named directly, two to five are
                        // listed on tab-prefixed lines, and six or more are given only as a count,
                        // for example "6".
                        if (boarUse.Count == 1)
                        {
                            message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmBoarDeleteIsUseOne", (!boarUse[0].AdditionalNo.IsNullOrEmpty()) ? boarUse[0].AdditionalNo : boarUse[0].RegisterNo);
                        }
                        else if (boarUse.Count <= 5)
                        {
                            string boardList = string.Empty;
                            foreach (BreederDeletionView boar in boarUse)
                            {
                                boardList += "\t" + ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsUseLimitedAnimal", (!boar.AdditionalNo.IsNullOrEmpty()) ? boar.AdditionalNo : boar.RegisterNo);
                            }
                            message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmBoarDeleteIsUseLimited", boardList);
                        }
                        else
                        {
                            message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmBoarDeleteIsUseMore", boarUse.Count);
                        }

                        if (DialogBox.ShowCancelingWarning(message) != System.Windows.MessageBoxResult.Yes)
                        {
                            this.CheckBusinessError(ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                            cancelOperation = true;
                        }
                    }
                }
                else if (!cancelOperation)
                {
                    // The path for sows (or for any other first Sex than Boar) always asks for
                    // confirmation. It uses every selected row with the same one, up-to-five and
                    // count thresholds as the boar path.
                    if (deletionListView.Count == 1)
                    {
                        message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsUseOne", (!deletionListView[0].AdditionalNo.IsNullOrEmpty()) ? deletionListView[0].AdditionalNo : deletionListView[0].RegisterNo);
                    }
                    else if (deletionListView.Count <= 5)
                    {
                        string breederList = string.Empty;
                        foreach (BreederDeletionView breeder in deletionListView)
                        {
                            breederList += "\t" + ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsUseLimitedAnimal", (!breeder.AdditionalNo.IsNullOrEmpty()) ? breeder.AdditionalNo : breeder.RegisterNo);
                        }
                        message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsUseLimited", breederList);
                    }
                    else
                    {
                        message = ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsUseMore", deletionListView.Count);
                    }

                    if (DialogBox.ShowCancelingWarning(message) != System.Windows.MessageBoxResult.Yes)
                    {
                        this.CheckBusinessError(ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                        cancelOperation = true;
                    }
                }

                // The wait status is shown even when the operation was cancelled.
                Wait.ShowWaitStatus();
                if (!cancelOperation)
                {
                    // FarmId.Value requires a farm in the navigation context. GenealogyDelete is
                    // passed with the selected breeder ids.
                    var brDelete = ServiceProviderHelper<Lanlavik.Porc.Core.Breeding.IBreederService>.Instance.DeleteBreeders(this.CurrentNavigationContext.FarmId.Value, deletionListView.Select(item => item.BreederId).ToList(), this.GenealogyDelete);
                    // A warning is shown only when the result passes CheckBusinessResult and the
                    // returned list of ids is not empty.
                    if (this.CheckBusinessResult(brDelete) && brDelete.Value.IsNotNullOrEmpty())
                    {
                        message = string.Empty;
                        if (brDelete.Value.Count == 1)
                        {
                            string deleteBreeder = string.Empty;
                            // Matches the single returned id against the selection. If no row
                            // matches, the message is built with an empty name.
                            var breaderView = deletionListView.FirstOrDefault(item => GuidHelper.IsEqual(item.BreederId, brDelete.Value[0]));
                            if (breaderView != null)
                            {
                                deleteBreeder = (!breaderView.AdditionalNo.IsNullOrEmpty()) ? breaderView.AdditionalNo : breaderView.RegisterNo;
                            }

                            message = ApplicationResources.Instance.GetString("Core.Breeding.Boars.InputBoarAIForm.NotDeletedOne", deleteBreeder);
                        }
                        else if (brDelete.Value.Count <= 5)
                        {
                            string boardList = string.Empty;
                            foreach (Guid breederId in brDelete.Value)
                            {
                                // Returned ids that match no selected row are left out of the
                                // list.
                                var breaderView = deletionListView.FirstOrDefault(item => GuidHelper.IsEqual(item.BreederId, breederId));
                                if (breaderView != null)
                                {
                                    boardList += "\t" + ApplicationResources.Instance.GetString("Core.Breeding.Boars.InputBoarAIForm.ConfirmDeleteIsUseLimitedAnimal", (!breaderView.AdditionalNo.IsNullOrEmpty()) ? breaderView.AdditionalNo : breaderView.RegisterNo);
                                }
                            }

                            // The listed names sit between two resource texts, and a line break
                            // follows the first text.
                            message = ApplicationResources.Instance.GetString("Core.Breeding.Boars.InputBoarAIForm.NotDeletedLimited1") + "\r\n" + boardList + ApplicationResources.Instance.GetString("Core.Breeding.Boars.InputBoarAIForm.NotDeletedLimited2");
                        }
                        else
                        {
                            // Six or more returned ids are reported as a count only.
                            message = ApplicationResources.Instance.GetString("Core.Breeding.Boars.InputBoarAIForm.NotDeletedMore", brDelete.Value.Count);
                        }

                        DialogBox.Warning(message);
                    }
                }
            }

            // Raised on every path, whether the selection was empty, a prompt was refused or the
            // delete ran.
            this.OnClose();
        }

        #endregion Methods

        #region View and filter tools

        public NavigationContext CurrentNavigationContext
        {
            // Read from the NavigationDataProvider instance on each access. Nothing is cached
            // here.
            get { return this.InstanceFor<NavigationDataProvider>().CurrentNavigationContext; }
        }

        public Lanlavik.Porc.Core.Breeding.Preferences.PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            // ProductionUnitId.Value requires a production unit in the navigation context.
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Indique que le filtre a été modifié
        /// </summary>
        public bool FilterModified
        {
            // Stored through FilterModifiedProperty, so it takes part in DependOn notifications.
            get { return this.GetValue(FilterModifiedProperty); }
            set { this.SetValue(FilterModifiedProperty, value); }
        }

        /// <summary>
        /// Retourne le droit applicatif selon que le filtre porte sur les verrats
        /// </summary>
        [DependOn("FilterModified")]
        public RightType IsBoarRightType
        {
            get
            {
                // Gives FullEdit when the current filter targets boars and None otherwise. A null
                // IsBoar counts as false.
                return (this.FilterModule.CurrentItem.IsBoar.GetValueOrDefault()) ? RightType.FullEdit : RightType.None;
            }
        }

        /// <summary>
        /// Indique que l'on peut supprimer la généalogie des descendants
        /// </summary>
        public static readonly ViewValueProperty<ResultUtilBreederDeletionModule, bool> GenealogyDeleteProperty = new ViewValueProperty<ResultUtilBreederDeletionModule, bool>("GenealogyDelete", true);

        /// <summary>
        /// Indique que l'on peut supprimer la généalogie
        /// </summary>
        public bool GenealogyDelete
        {
            // This value, true by default, is passed to DeleteBreeders in BreedersDelete.
            get { return this.GetValue(GenealogyDeleteProperty); }
            set { this.SetValue(GenealogyDeleteProperty, value); }
        }

        /// <summary>
        /// Nombre max du n° complémentaire
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public int AdditionalNoMaxLength
        {
            get
            {
                // Derived from the farm's identification kind, and re-evaluated when
                // BreedingPreferenceContextChanged is signalled.
                return POValuePropertyDescriptorHelper.GetAdditionalNoMaxLength(BreedingPreferenceContext.PreferenceInputFarm.IdentificationKind);
            }
        }

        public override FilterUtilBreederDeletionModule FilterModule
        {
            get
            {
                // Resolved through InstanceFor on each access.
                return this.InstanceFor<FilterUtilBreederDeletionModule>();
            }
        }

        /// <summary>
        /// Gère la liaison avec les vues :
        /// ajout de la gestion de la vue commune
        /// </summary>
        public override IViewManager ViewManager
        {
            get
            {
                // The manager is created on the first access and then reused, with saving, common
                // views and user views enabled.
                if (_viewManager == null)
                {
                    _viewManager = new ListViewManager(this)
                    {
                        AllowSave = true,
                        ManageCommonView = true,
                        ManageUserView = true,
                    };
                }

                return _viewManager;
            }
        }

        /// <summary>
        /// Fonction permettant de sauver les valeurs des filtres en vue de les enregistrer dans la vue utilisateur.
        /// </summary>
        private Dictionary<string, string> GetViewValues()
        {
            // Saves the filter entity currently being edited (UpdatingEntity), not
            // DefaultFilterEntity.
            return SendFilterToView(this.FilterModule.CurrentItem.UpdatingEntity);
        }

        private static Dictionary<string, string> SendFilterToView(FilterBreederDeletion filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The keys are the filter view property names, and the values are strings written with
            // the invariant culture, so GetFilterFromView can look them up by the same names.
            Dictionary<string, string> values = new Dictionary<string, string>();

            //Gerer l'animal
            values.Add(ResultUtilBreederDeletion.FilterBreederDeletionView.IsSowProperty.Name, filter.IsSow.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // IsSow and IsBoar are always written, as "True" or "False".
            values.Add(ResultUtilBreederDeletion.FilterBreederDeletionView.IsBoarProperty.Name, filter.IsBoar.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // OutputState is always written as its data value.
            values.Add(ResultUtilBreederDeletion.FilterBreederDeletionView.OutputStateProperty.Name, EnumHelper.GetDataValue<OutputState>(filter.OutputState));
            // OutputSince is written only when OutputState is Sorted. On restore it then keeps its
            // previous value.
            if (filter.OutputState == Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions.OutputState.Sorted)
            {
                values.Add(ResultUtilBreederDeletion.FilterBreederDeletionView.OutputSinceProperty.Name, filter.OutputSince.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // Utilization is written only for a boar filter, which matches the condition used when
            // it is read back.
            if (filter.IsBoar)
            {
                values.Add(ResultUtilBreederDeletion.FilterBreederDeletionView.UtilizationProperty.Name, EnumHelper.GetDataValue<Lanlavik.Porc.Core.Breeding.Utilization>(filter.Utilization));
            }

            return values;
        }

        /// <summary>
        /// Fonction permettant de recupérer les filtres et de recalculer le lot en fonction.
        /// </summary>
        private void SetViewValues(Dictionary<string, string> data)
        {
            // The order matters: the saved values go into DefaultFilterEntity first, the filter
            // module then takes it as its default and refreshes, and running ApplyFiltersCommand
            // last reloads the list through OnApplyFilters.
            this.GetFilterFromView(data);
            this.FilterModule.SetDefaultFilter(this.DefaultFilterEntity);
            this.FilterModule.UpdatePropertyChanged();
            this.FilterModule.ApplyFiltersCommand.Execute(null);
        }

        private void GetFilterFromView(Dictionary<string, string> data)
        {
            // Keys missing from the data leave the matching fields of DefaultFilterEntity
            // unchanged.
            if (data != null && DefaultFilterEntity != null)
            {
                if (data.ContainsKey(ResultUtilBreederDeletion.FilterBreederDeletionView.IsSowProperty.Name))
                {
                    // bool.Parse accepts only "True" or "False" (in any letter case, with
                    // surrounding spaces allowed) and throws FormatException for anything else.
                    DefaultFilterEntity.IsSow = bool.Parse(data[ResultUtilBreederDeletion.FilterBreederDeletionView.IsSowProperty.Name]);
                }

                if (data.ContainsKey(ResultUtilBreederDeletion.FilterBreederDeletionView.IsBoarProperty.Name))
                {
                    DefaultFilterEntity.IsBoar = bool.Parse(data[ResultUtilBreederDeletion.FilterBreederDeletionView.IsBoarProperty.Name]);
                    // Utilization is restored only for a boar filter. A missing key resets it to
                    // None. When IsBoar is false, Utilization is left as it was.
                    if (DefaultFilterEntity.IsBoar)
                    {
                        if (data.ContainsKey(ResultUtilBreederDeletion.FilterBreederDeletionView.UtilizationProperty.Name))
                        {
                            DefaultFilterEntity.Utilization = data[ResultUtilBreederDeletion.FilterBreederDeletionView.UtilizationProperty.Name].GetValueOfEnum<Lanlavik.Porc.Core.Breeding.Utilization>();
                        }
                        else
                        {
                            DefaultFilterEntity.Utilization = Lanlavik.Porc.Core.Breeding.Utilization.None;
                        }
                    }
                }

                if (data.ContainsKey(ResultUtilBreederDeletion.FilterBreederDeletionView.OutputStateProperty.Name))
                {
                    DefaultFilterEntity.OutputState = data[ResultUtilBreederDeletion.FilterBreederDeletionView.OutputStateProperty.Name].GetValueOfEnum<OutputState>();
                    // OutputSince is read only when the restored state is Sorted and the key is
                    // present.
                    if (DefaultFilterEntity.OutputState == OutputState.Sorted && data.ContainsKey(ResultUtilBreederDeletion.FilterBreederDeletionView.OutputSinceProperty.Name))
                    {
                        int outputSince = 24;
                        // The text is parsed as an integer with the current culture. Text that
                        // does not parse falls back to 24, the same value the default filter
                        // starts with.
                        if (int.TryParse(data[ResultUtilBreederDeletion.FilterBreederDeletionView.OutputSinceProperty.Name], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out outputSince))
                        {
                            DefaultFilterEntity.OutputSince = outputSince;
                        }
                        else
                        {
                            DefaultFilterEntity.OutputSince = 24;
                        }
                    }
                }
            }
        }

        #endregion View and filter tools
    }
}
#pragma warning restore 1591
