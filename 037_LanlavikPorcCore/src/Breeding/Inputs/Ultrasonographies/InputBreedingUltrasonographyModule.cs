using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonography;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using System.Windows;
using DialogResult = Lanlavik.Windows.DialogResult;
using System.ComponentModel;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Filters;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    /// <summary>
    /// Saisie des Echographies
    /// </summary>
    public class InputBreedingUltrasonographyModule : POInputListModule<BreedingUltrasonography, BreedingUltrasonographyView, NavigationManagers.CoveringNavigationManager>
    {
        #region ShowSowCareerSheetPreviewCommand

        /// <summary>
        /// Identifie la propriété <see cref="ShowSowCareerSheetPreviewCommand" />.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingUltrasonographyModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<InputBreedingUltrasonographyModule>(
           "ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);


        /// <summary>
        /// Récupère l'objet commande permettant d'afficher la fiche carrière d'une truie.
        /// </summary>
        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); }
        }

        /// <summary>
        /// Affiche la fiche carrière des truies sélectionnées.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="PropertyDescription.ViewCommandPropertyEventArgs{TModule}" /> contenant les données de l'événement.</param>
        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingUltrasonographyModule> e)
        {
            // Only sows attached to selected rows are sent to the career sheet preview; when none
            // of the selected rows has a sow, nothing is shown.
            if (EnumerableHelper.IsNullOrEmpty(e.EntityView.CurrentItems) == false)
            {
                var selectedItems = e.EntityView.CurrentItems.SelectedItems.Where(item => item.Sow != null);

                if (selectedItems.Any())
                {
                    e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.Print_SowCareerSheet, selectedItems.Select(item => item.Sow.Id).ToList()));
                }
            } 
        }

        #endregion

        #region FilterModule

        /// <summary>
        /// Récupère le module de filtre.
        /// </summary>
        public FilterPeriodModule FilterModule
        {
            get
            {
                return InstanceFor(FilterPeriodModule.Description);
            }
        }

        /// <summary>
        /// Gestion de l'evenement applique le filtre
        /// </summary>
        /// <param name="sender">objet qui lance l'evenement</param>
        /// <param name="e">Les EventArgs</param>
        private void FilterModule_ApplyFilters(object sender, EventArgs e)
        {
            // Pending edits must be saved or discarded through the manager first; the reload only
            // runs when that step returns true, so unsaved rows are never lost by a filter change.
            if (Manager.SaveExecutedDefault(this) == true)
            {
                Manager.LoadExecutedDefault(this);
            }
        }

        /// <summary>
        /// Gestion de l'evenement efface le filtre
        /// </summary>
        /// <param name="sender">objet qui lance l'evenement</param>
        /// <param name="e">Les EventArgs</param>
        private void FilterModule_ClearFilters(object sender, EventArgs e)
        {
            // The grid is emptied rather than reloaded once the filters are cleared, and again
            // only after pending edits have been handled.
            if (Manager.SaveExecutedDefault(this) == true)
            {
                var lo = new List<BreedingUltrasonography>();
                CurrentEntities.LoadFrom(lo);
            }
        }

        #endregion
        #region ValeurParDefaut

        /// <summary>
        /// Identifie l'état d'ouverture de la fenêtre des valeurs par défaut.
        /// </summary>
        private static readonly State _isOpenDefaultValueForm = new State("IsOpenDefaultValueForm");

        ///<summary>
        /// Récupère ou définit les valeurs par défaut de la saisie Ultrasonographie
        /// </summary>
        /// <value>
        /// Valeurs par défaut
        /// </value>
        public DefaultValueBreedingUltrasonography InputDefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Récupère la commande d'ouverture de la fenêtre des valeurs par défaut
        /// </summary>
        /// <value>
        /// commande d'ouverture
        /// </value>
        public ViewCommand DefaultValueCommand
        {
            get { return GetValue(DefaultValueCommandProperty); }
        }

        /// <summary>
        /// Identifie la propriété <see cref="DefaultValueCommand" />.
        /// </summary>
        /// <returns>La propriété <see cref="DefaultValueCommand" />.</returns>
        public static readonly ViewCommandProperty<InputBreedingUltrasonographyModule> DefaultValueCommandProperty = new ViewCommandProperty<InputBreedingUltrasonographyModule>("DefaultValueCommand", DefaultValueCommandProperty_Execute);
      

        /// <summary>
        /// Exécute la commande d'ouverture de la fenêtre des valeurs par défaut
        /// </summary>
        /// <param name="sender">La source de l'évènement</param>
        /// <param name="e">Une instance de <see cref="PropertyDescription.ViewCommandPropertyEventArgs" /> contenant les données de l'événement.</param>
        private static void DefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingUltrasonographyModule> e)
        {
            // The default value form only opens once pending edits are settled, because closing it
            // cancels executed defaults and may add a new row.
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                e.EntityView.CheckBusinessResult(OpenDefaultValue(e.EntityView));
            }
        }

        /// <summary>
        /// Recopie les valeurs par defaut dans la saisie case controle
        /// </summary>
        /// <param name="breedingUltrasonography">L'échographie à initialiser</param>
        private void CopyDefaultValue(BreedingUltrasonography breedingUltrasonography)
        {
            // Each default is copied only when it is set, so an unset default leaves the value
            // already on the entity untouched.
            if (InputDefaultValue.UltrasonographyDate != null)
            {
                breedingUltrasonography.UltrasonographyDate = InputDefaultValue.UltrasonographyDate;
            }

            if (InputDefaultValue.UltrasonographyResult != null)
            {
                breedingUltrasonography.UltrasonographyResult = InputDefaultValue.UltrasonographyResult.Value;
            }

            if (InputDefaultValue.OperatorThirdId != null)
            {
                breedingUltrasonography.OperatorThirdId = InputDefaultValue.OperatorThirdId;
            }

            // Group ids are appended, not replaced; a caller that has already filled groups keeps
            // them alongside the defaults.
            if (InputDefaultValue.SowsGroupIds.Any())
            {
                breedingUltrasonography.SowsGroupIds.AddRange(InputDefaultValue.SowsGroupIds);
            }

            if (InputDefaultValue.LocalizationId != null)
            {
                breedingUltrasonography.LocalizationId = InputDefaultValue.LocalizationId;
            }
        }
        #endregion

        #region Theme

        /// <summary>
        /// Récupère ou définit la valeur indiquant si le préférentiel paramétrage change.
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }

        /// <summary>
        /// Identifie la propriété <see cref="BreedingPreferenceContextChanged" />.
        /// </summary>
        public static readonly ViewValueProperty<InputBreedingUltrasonographyModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<InputBreedingUltrasonographyModule, bool>("BreedingPreferenceContextChanged");

        static private UIContextValueProperty<ListOfEntities<BreedingUltrasonography>, InputBreedingUltrasonographyModule, BreedingPreferenceContext> _breedingPreferenceContextProperty =
            new UIContextValueProperty<ListOfEntities<BreedingUltrasonography>, InputBreedingUltrasonographyModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        static InputBreedingUltrasonographyModule()
        {
            _breedingPreferenceContextProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingUltrasonography>, InputBreedingUltrasonographyModule, BreedingPreferenceContext>>(BreedingPreferenceContextProperty_Changed);
        }

        /// <summary>
        /// Récupère ou définit le préférentiel paramétrage de l'élevage.
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get
            {
                return GetValue(_breedingPreferenceContextProperty);
            }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);

                // Flipping the flag on every row and on the module is a change signal, not a
                // stored state; its value has no meaning, only the fact that it changed, which
                // refreshes everything marked DependOn this property.
                foreach (var breedingUltrasonographyView in CurrentItems)
                {
                    breedingUltrasonographyView.BreedingPreferenceContextChanged = !breedingUltrasonographyView.BreedingPreferenceContextChanged;
                }

                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        /// <summary>
        /// S'execute lorsque <see cref="BreedingPreferenceContextProperty" /> a changé.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="UpdatablePropertyChangedEventArgs{TParams, TModule, TValue}" /> contenant les données de l'événement.</param>
        private static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<BreedingUltrasonography>, InputBreedingUltrasonographyModule, BreedingPreferenceContext> e)
        {
            // Copie du contexte du preferentiel metier dans toutes les vues           
            e.EntityView.BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;
        }

        #endregion

        #region PreLoadState

        /// <summary>
        /// Identifie l'état <see cref="PreLoadState" />.
        /// </summary>
        public static readonly State PreLoadState = new State("PreLoad");

        #endregion

        #region SowsWhichNeedUltrasonographyCommand

        /// <summary>
        /// Identifie la propriété <see cref="SowsWhichNeedUltrasonographyCommand" />.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingUltrasonographyModule> SowsWhichNeedUltrasonographyCommandProperty = new ViewCommandProperty<InputBreedingUltrasonographyModule>(
           "SowsWhichNeedUltrasonographyCommand", SowsWhichNeedUltrasonographyCommandProperty_Execute);


        /// <summary>
        /// Récupère l'objet commande Truies requérant une échographoe.
        /// </summary>
        public ViewCommand SowsWhichNeedUltrasonographyCommand
        {
            get { return GetValue(SowsWhichNeedUltrasonographyCommandProperty); }
        }

        /// <summary>
        /// Exécute la commande Truies requérant une échographie.
        /// </summary>
        /// <param name="sender">La source de l'évènement</param>
        /// <param name="e">Une instance de <see cref="PropertyDescription.ViewCommandPropertyEventArgs" /> contenant les données de l'événement.</param>
        private static void SowsWhichNeedUltrasonographyCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingUltrasonographyModule> e)
        {
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                ShowListSows(e.EntityView, PreloadKind.SowsWhichNeedUltrasonography);
            }
        }

         #region LookupHelper (UltrasonographySow) SowsWhichNeedUltrasonography
        
        /// <summary>
        /// Appelé lorsque l'aide contextuelle "Truies requérant une échographie" est sur le point d'être initialisée.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="InitializeLookupModuleEventArgs{UltrasonographySowParams}"/> contenant les données de l'événement.</param>
        private void LookupSowsWhichNeedUltrasonography_Initialize(object sender, InitializeLookupModuleEventArgs<UltrasonographySowParams> e)
        {
            // Batch and groups are reset on every opening so the lookup never reuses a previous
            // batch filter; the other criteria come from the parameters kept when the lookup was
            // last closed.
            e.Params.BatchId = null;
            e.Params.SowsGroupIds.Clear();
            // When a criterion was never saved, it falls back to true for the boolean filters and
            // to the preference limits for the covering to scan interval.
            e.Params.HasNoUltrasonography = ultrasonographySowParamsDefaultValue.HasNoUltrasonography.HasValue? ultrasonographySowParamsDefaultValue.HasNoUltrasonography.Value : true;
            e.Params.IsUltrasonographyDoubtFul = ultrasonographySowParamsDefaultValue.IsUltrasonographyDoubtFul.HasValue ? ultrasonographySowParamsDefaultValue.IsUltrasonographyDoubtFul.Value : true;
            e.Params.CoveringUltrasonographyMin = ultrasonographySowParamsDefaultValue.CoveringUltrasonographyMin.HasValue ? ultrasonographySowParamsDefaultValue.CoveringUltrasonographyMin.Value : UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin;
            e.Params.CoveringUltrasonographyMax = ultrasonographySowParamsDefaultValue.CoveringUltrasonographyMax.HasValue ? ultrasonographySowParamsDefaultValue.CoveringUltrasonographyMax.Value : UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax;
            // The search starts at the default scan date when one is set, otherwise at today.
            e.Params.DateFrom = InputDefaultValue.UltrasonographyDate != null ? InputDefaultValue.UltrasonographyDate : DateTime.Today;
        }

        private UltrasonographySowParams ultrasonographySowParamsDefaultValue = new UltrasonographySowParams ();

        private void InputBreedingUltrasonographyModule_Close(object sender, CloseLookupModuleEventArgs<UltrasonographySowParams> e)
        {
            // The parameters used on closing are kept so the next opening of the lookup, and the
            // next default values load, start from them.
            ultrasonographySowParamsDefaultValue = e.Params;
        }


        #endregion


        #endregion

        #region SowsBatchCommand

        /// <summary>
        /// Identifie la propriété <see cref="SowsBatchCommand" />.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingUltrasonographyModule> SowsBatchCommandProperty = new ViewCommandProperty<InputBreedingUltrasonographyModule>(
           "SowsBatchCommand", SowsBatchCommandProperty_Execute);


        /// <summary>
        /// Récupère l'objet commande Truies par lot.
        /// </summary>
        public ViewCommand SowsBatchCommand
        {
            get { return GetValue(SowsBatchCommandProperty); }
        }

        /// <summary>
        /// Exécute la commande Truies par lot.
        /// </summary>
        /// <param name="sender">La source de l'évènement</param>
        /// <param name="e">Une instance de <see cref="PropertyDescription.ViewCommandPropertyEventArgs" /> contenant les données de l'événement.</param>
        private static void SowsBatchCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingUltrasonographyModule> e)
        {
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {                              
                ShowListSows(e.EntityView, PreloadKind.SowsBatch);
            }
        }

        #endregion

        #region OtherSelectionCommand

        /// <summary>
        /// Identifie la propriété <see cref="OtherSelectionCommand" />.
        /// </summary>
        public static readonly ViewCommandProperty<InputBreedingUltrasonographyModule> OtherSelectionCommandProperty = new ViewCommandProperty<InputBreedingUltrasonographyModule>(
           "OtherSelectionCommand", OtherSelectionCommandProperty_Execute);


        /// <summary>
        /// Récupère l'objet commande Autre sélection de truies.
        /// </summary>
        public ViewCommand OtherSelectionCommand
        {
            get { return GetValue(OtherSelectionCommandProperty); }
        }

        /// <summary>
        /// Exécute la commande Autre sélection de truies.
        /// </summary>
        /// <param name="sender">La source de l'évènement</param>
        /// <param name="e">Une instance de <see cref="PropertyDescription.ViewCommandPropertyEventArgs" /> contenant les données de l'événement.</param>
        private static void OtherSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingUltrasonographyModule> e)
        {
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                ShowListSows(e.EntityView, PreloadKind.OtherSelection);
            }
        }
        

        #endregion      

        #region Méthodes

        /// <summary>
        /// Affiche la liste des truies éligibles selon le critère choisi
        /// </summary>
        /// <param name="module">la liste des truies éligibles selon le filtre choisi</param>
        /// <param name="preloadKind">Critere pour filtrer les truies à afficher</param>
        private static void ShowListSows(InputBreedingUltrasonographyModule module, PreloadKind preloadKind)
        {
            // The lookup kind decides which modal list opens; the other selection lookup also gets
            // an initializer that restricts it to the current production unit.
            LookupHelper lookupHelper = LookupHelper.CreateHelper(module);

            // Initialiser les propriétés de l'aide contextuelle
            switch (preloadKind)
            {
                case PreloadKind.SowsWhichNeedUltrasonography:
                    lookupHelper.KindId = "SowsWhichNeedUltrasonographyModalLookup";
                    break;
                case PreloadKind.SowsBatch:
                    lookupHelper.KindId = "SowsBatchModalLookup";
                    break;
                case PreloadKind.OtherSelection:
                    lookupHelper.KindId = "SowOtherSelectionLookup";
                    LookupSowsOtherSelectionModule.LookupEvents[lookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowFilter>>(module.LookupOtherSelection_Initialize);
                    break;
            }

            lookupHelper.IsMultiSelection = true;

            // Only the "sows which need a scan" lookup is wired to the saved parameters, through
            // both its initialize and close events.
            if (preloadKind == PreloadKind.SowsWhichNeedUltrasonography)
            {
                LookupSowsWhichNeedUltrasonographyModule.LookupEvents[lookupHelper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<UltrasonographySowParams>>(module.LookupSowsWhichNeedUltrasonography_Initialize);
                LookupSowsWhichNeedUltrasonographyModule.LookupEvents[lookupHelper].Close += new EventHandler<CloseLookupModuleEventArgs<UltrasonographySowParams>>(module.InputBreedingUltrasonographyModule_Close);
            }

            // Montrer l'aide contextuelle
            if (DialogResult.OK == lookupHelper.ShowDialog() && lookupHelper.SelectedKeys.Count > 0)
            {
                // The rest runs only when the user confirms with at least one sow selected; a
                // cancel or an empty selection adds nothing.
                Wait.ShowWaitStatus();

                BusinessResult businessResult = new BusinessResult();
                // Results are aggregated so all errors and warnings of the preload appear
                // together; EndAggregateBusinessResult at the end closes this scope.
                module.BeginAggregateBusinessResult();

                //Charge le preferentiel libre pour le remises à zero
                var brRemarkLoad = module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding_Ultrasonography, RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography);

                List<BreedingUltrasonography> ultrasonographiesAdd = new List<BreedingUltrasonography>();               
                
                BreedingUltrasonography breA;

                // The selected keys are breeder ids; they are loaded in one call for the current
                // production unit.
                List<Guid> listBreIdsSel = (List<Guid>)lookupHelper.SelectedKeys;
                var brSowLoad = module.InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSows(module.CurrentNavigationContext.ProductionUnitId.Value, listBreIdsSel);

                if (module.CheckBusinessResult(brSowLoad))
                {
                    int nbSowNoNeed = 0;
                    // The current sort on RegisterNoForSort, if any, is used below to insert new
                    // rows in the same order as the grid.
                    var grid = module.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName == "RegisterNoForSort");
                    string nolastSow = string.Empty;
                    // The message header is built up front; each rejected sow adds a tabbed line
                    // to it.
                    string listSow = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.Errors.LastEventKindUltrasonographySowTransfer1") + "\r\n";

                    foreach (var breederId in listBreIdsSel)
                    {
                        breA = new BreedingUltrasonography
                        {
                            Id = Guid.NewGuid(),
                            BreederId = breederId,
                            RemarkValues = new RemarkValues { ConceptKind = RemarkConceptKind.Breeding_Ultrasonography, SubConceptKind = RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography },
                        };

                        // Each scan row gets a fresh id and an empty remark set of the scan
                        // concept before the sow is looked up in the loaded list.
                        var sowLoad = brSowLoad.Value.Find(entity => GuidHelper.IsEqual(entity.Id, breederId));

                        //Pour les autres selection, on verifie les regles de gestion
                        if (preloadKind != PreloadKind.SowsWhichNeedUltrasonography)
                        {
                            if (sowLoad.OutputDate != null)
                            {
                                listSow += "\t- " + sowLoad.RegisterNo + "\r\n";
                                nolastSow = sowLoad.RegisterNo;
                                nbSowNoNeed++;
                                continue;
                            }
                            else if (!BreedingUltrasonographyRule.CheckLastEventLastParity(sowLoad.LastEventLastParityKind).IsSuccess)
                            {
                                listSow += "\t- " + sowLoad.RegisterNo + "\r\n";
                                nolastSow = sowLoad.RegisterNo;
                                nbSowNoNeed++;
                                continue;
                            }
                        }


                        // Defaults are applied before the sow data, so the previous event, parity
                        // and remarks set next always come from the sow.
                        module.CopyDefaultValue(breA);

                        breA.PreviousEventDate = sowLoad.LastEventDate;
                        breA.PreviousEventKind = sowLoad.LastEventKind;
                        breA.Parity = sowLoad.LastEventLastParityParity;

                        RemarkValuesView.CompleteRemarkValues(breA.RemarkValues, brRemarkLoad.Value);

                        /// <remarks>
                        /// On reprend le groupe de la truie si le groupe n'est pas paramétré dans le défaut de valeurs
                        /// </remarks>
                        if ((module.InputDefaultValue.SowsGroupIds.Any() == false) && sowLoad != null && sowLoad.SowsGroupIds.Any())
                        {
                            foreach (var sowsGroupId in sowLoad.SowsGroupIds)
                            {
                                breA.SowsGroupIds.Add(sowsGroupId);
                            }
                        }

                        #region Choix du parc

                        /// <remarks>
                        /// On reprend le parc de la truie si le parc n'est pas paramétré dans le défaut de valeurs
                        /// </remarks>
                        if (GuidHelper.IsNullOrEmpty(module.InputDefaultValue.LocalizationId) && sowLoad != null && GuidHelper.IsNullOrEmpty(sowLoad.LocalizationId) == false)
                        {
                            var brP = module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(sowLoad.LocalizationId.Value);
                            if (module.CheckBusinessResult(brP))
                            {
                                if (LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Ultrasonography, brP.Value.SubStageType))
                                {
                                    breA.LocalizationId = sowLoad.LocalizationId;
                                }
                            }   
                     

                        }


                        #endregion

                        #region "Tri des elements ajoutés selon le RegisterNo"

                        // When the grid has no register number sort, the property name is empty
                        // and rows keep the selection order.
                        if (!string.IsNullOrEmpty(grid.PropertyName))
                        {
                            // This is an insertion sort into the list being built: the new row
                            // goes before the first row that compares after it in the grid
                            // direction, otherwise at the end. For example, with ascending order
                            // and rows 12, 30, a sow 20 goes at index 1.
                            var indexI = ultrasonographiesAdd.Count;
                            for (var iCount = 0; iCount < ultrasonographiesAdd.Count; iCount++)
                            {

                                //Recuperer les informations de la truie stockée à l'indice du tableau
                                var sowLoadI = module.InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSow(module.CurrentNavigationContext.ProductionUnitId.Value, ultrasonographiesAdd[iCount].BreederId);

                                //Comparer le RegisterNo des deux truies
                                var registerNoI = BreederRule.RegisterNoForSort(sowLoadI.RegisterNo);
                                var registerNoSow = BreederRule.RegisterNoForSort(sowLoad.RegisterNo);
                                if (grid.Direction == ListSortDirection.Ascending && string.Compare(registerNoI, registerNoSow, StringComparison.CurrentCultureIgnoreCase) > 0 ||
                                    grid.Direction == ListSortDirection.Descending && string.Compare(registerNoI, registerNoSow, StringComparison.CurrentCultureIgnoreCase) < 0)
                                {
                                    indexI = iCount;
                                    break;
                                }
                            }

                            ultrasonographiesAdd.Insert(indexI, breA);
                        }
                        else
                        {
                            ultrasonographiesAdd.Add(breA);
                        }
                        #endregion
                    }

                    // One rejected sow gives a message with its number, two to five give the full
                    // list, and more than five give only the count, so the message stays short.
                    if (preloadKind != PreloadKind.SowsWhichNeedUltrasonography)
                    {
                        if (nbSowNoNeed == 1)
                        {
                            businessResult.AddError(BusinessErrorKindsCore.LastEventKindUltrasonographySow, "Core.Breeding.Inputs.Ultrasonographies.Errors.LastEventKindUltrasonographySowTransfer",
                               nolastSow);
                        }
                        if (nbSowNoNeed > 1 && nbSowNoNeed <= 5)
                        {
                            businessResult.AddError(BusinessErrorKindsCore.LastEventKindUltrasonographySow, listSow + ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.Errors.LastEventKindUltrasonographySowTransfer2"));
                        }
                        if (nbSowNoNeed > 5)
                        {
                            businessResult.AddError(BusinessErrorKindsCore.LastEventKindUltrasonographySow, "Core.Breeding.Inputs.Ultrasonographies.Errors.LastEventKindUltrasonographySowTransfer3",
                               nbSowNoNeed);
                        }
                    }

                }                

                if (ultrasonographiesAdd.Any() == true)
                {

                    // PreLoadState turns off the per-row validation while the rows are added in
                    // bulk; the finally block always lifts it, even when the add throws.
                    module.States.Include(PreLoadState);
                    try
                    {
                        // Ajout des nouvelles Ultrasonographies sans déplacement du pointeur courant
                        module.CurrentItems.AddRangeEntityWithoutMove(ultrasonographiesAdd);

                        // Every added or adding row of the grid, not only the new ones, gets a
                        // warning when its sow's last parity already has a scan.
                        foreach (BreedingUltrasonographyView ultrasonography in module.CurrentItems)
                        {
                            UltrasonographySow addsow = brSowLoad.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, ultrasonography.BreederId));

                            if (addsow != null && (ultrasonography.IsAdded || ultrasonography.IsAdding))
                            {
                                if (BreedingUltrasonographyRule.CheckIsUltrasonographyAllreadyInput(ultrasonography.Id, addsow.LastEventLastParityId, addsow.LastEventLastParityKind, addsow.LastEventLastParityNature).HasViolations(BusinessViolationLevel.Warning))
                                {
                                    businessResult.AddWarning(() => ultrasonography.BreederId, BusinessErrorKindsCore.UltrasonographyInputWarning,
                                        "Core.Breeding.Inputs.Ultrasonographies.Errors.IsUltrasonographyAllreadyInput", EnumHelper.GetResourceString(addsow.LastEventLastParityNature));
                                }
                            }
                        }
                    }
                    finally
                    {
                        module.States.Exclude(PreLoadState);
                    }
                }

                // Errors and warnings collected during the preload are shown once, before the
                // aggregate scope is closed.
                module.CheckBusinessResult(businessResult);
                module.EndAggregateBusinessResult();

            }
        }

        #region LookupHelper (OtherSelection)

        /// <summary>
        /// Appelé lorsque l'aide contextuelle "Autre sélection" est sur le point d'être initialisée.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="InitializeLookupModuleEventArgs{SowFilter}"/> contenant les données de l'événement.</param>
        private void LookupOtherSelection_Initialize(object sender, InitializeLookupModuleEventArgs<SowFilter> e)
        {
            // Filtrage sur les truies de l'unité de production courante            
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
        }

        #endregion       

        #region ThirdLookupHelper      
        /// <summary>
        /// Appelé lorsque l'aide contextuelle est sur le point d'être initialisée.
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="InitializeLookupModuleEventArgs{ThirdParam}"/> contenant les données de l'événement.</param>
        private void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Filtrage sur les opérateurs de l'élevage courante
            e.Params.FarmId = this.CurrentNavigationContext.FarmId.Value;
            // The operator lookup lists only visible technicians and operators of the current
            // farm.
            e.Params.ThirdTypes = new List<ThirdType>() { ThirdType.Technician, ThirdType.Operator };
            e.Params.OnlyVisible = true;
            e.Params.ShowSiteNumber = false;
            e.Params.ShowFirstName = true;
        }

        /// <summary>
        /// S'execute apres la creation d'un tiers (depuis l'aide contextuelle)
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="UINotifierAddedEventArgs{TEntity}" /> contenant les données de l'événement.</param>
        private void Addthird_Notified(object sender, UINotifierAddedEventArgs<Third> e)
        {
            // A third created while the default value form is open is ignored so it does not
            // overwrite the operator on the current grid row.
            if (!this.States.IsActive(_isOpenDefaultValueForm) && this.CurrentItems.CurrentItem != null)
            {
                // Only technicians and operators can be scan operators; other kinds of third are
                // not assigned.
                if (e.Value.ThirdType == ThirdType.Technician || e.Value.ThirdType == ThirdType.Operator)
                {
                    // Positionne les transitions d'états
                    this.CurrentItems.CurrentItem.BeginEdit();

                    // Positionne la valeur en traitement
                    this.CurrentItems.CurrentItem.OperatorThirdId = e.Value.Id;
                }
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// Evènement navigation "Elevage" changée.
        /// Effectue le rechargement des config par defaut
        /// </summary>
        protected override void OnNavigationContextChanged()
        {
            // Remettre à manuel le filtre
            FilterModule.ClearFiltersCommand.Execute(null);

            // Defaults are reset first so that when loading fails, or returns nothing, the module
            // works with empty defaults instead of those of the previous farm.
            InputDefaultValue = new DefaultValueBreedingUltrasonography();
            var br = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
            if (CheckBusinessResult(br) && br.Value != null)
            {
                InputDefaultValue = br.Value.DefaultValueBreedingUltrasonography;
                ultrasonographySowParamsDefaultValue = br.Value.UltrasonographySowParams;
            }
        }
        #endregion

        /// <summary>
        /// instancie une nouvelle instance de la classe <see cref="InputBreedingUltrasonographyModule" />.
        /// </summary>
        public InputBreedingUltrasonographyModule()
            : base(POModuleOptions.EnableNavigation)
        {
            
        }

        #region OnInitialized

        /// <summary>
        /// Gère l'initialisation du module.
        /// </summary>
        public override void OnInitialized()
        {
            // The context has to be set before the events are wired and before any columns read
            // the preference-based properties.
            BreedingPreferenceContext = UIContextBase<BreedingPreferenceContext>.DefaultContext;

            BreedingUltrasonographyView.BreedingUltrasonographyViewInstance.SetDefaultValues += BreedingUltrasonographyViewInstance_SetDefaultValues;           

            BreedingUltrasonographyView.BreedingUltrasonographyViewInstance.Validating += BreedingUltrasonographyViewInstance_Validating;

            LookupThirdModule.LookupEvents[BreedingUltrasonographyView.OperatorThirdIdProperty].Initialize += ThirdLookup_Initialize;

            FilterModule.ClearFilters += FilterModule_ClearFilters;
            FilterModule.ApplyFilters += FilterModule_ApplyFilters;

            //Avant la sauvegarde d'une entity
            BreedingUltrasonographyView.BreedingUltrasonographyViewInstance.PreviewEdit += BreedingUltrasonographyViewInstance_PreviewEdit;

            BreedingUltrasonographyView.BreederIdProperty.Changing += BreederIdProperty_Changing;
            BreedingUltrasonographyView.BreederIdProperty.Changed += BreederIdProperty_Changed;
            BreedingUltrasonographyView.LocalizationIdProperty.Changing += LocalizationIdProperty_Changing;

            //initialisation du defaut de valeurs
            InputDefaultValue = new DefaultValueBreedingUltrasonography();

            // The defaults are loaded for the user and production unit; the default value form
            // only opens automatically when they load.
            var brDefaultAttent = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.LoadDefaultValues(CurrentNavigationContext.ProductionUnitId.Value, CurrentNavigationContext.POContext.UserId);
            if (CheckBusinessResult(brDefaultAttent) && brDefaultAttent.Value != null)
            {
                InputDefaultValue = brDefaultAttent.Value.DefaultValueBreedingUltrasonography;
                ultrasonographySowParamsDefaultValue = brDefaultAttent.Value.UltrasonographySowParams;

                CheckBusinessResult(OpenDefaultValue(this));
            }

            // Notification de l'ajout d'un tiers
            this.InstanceFor(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += Addthird_Notified;

            // Notification de l'ajout d'un commentaire (depuis l'aide contexuelle)
            this.InstanceFor(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += AddRemark_Notified;

            // The totals are grouped by scan result; the footer summary reads the "Result" totals
            // per nature.
            CurrentItems.DataTotal.InitTree(new string[] { "UltrasonographyResult" });
            CurrentItems.DataTotal.AddSum("Result", "UltrasonographyTotal");
            CurrentItems.DataTotal.AddSum("TotalNbElement", "UltrasonographyTotal");


            base.OnInitialized();
        }

        /// <summary>
        /// Ouvre la fenêtre des Valeurs par défaut et enregistre les values
        /// </summary>
        /// <param name="inputBreedingUltrasonographyModule"></param>
        /// <returns></returns>
        private static BusinessResult OpenDefaultValue(InputBreedingUltrasonographyModule inputBreedingUltrasonographyModule)
        {
            var businessResult = new BusinessResult();
            var dialogResult = DialogResult.Cancel;
            using (var defaultFormBreedingUltrasonography = new InputDefaultValueBreedingUltrasonographyForm(inputBreedingUltrasonographyModule))
            {
                // The open-form state is set for the whole dialog and always cleared in finally;
                // the third and remark notifiers check it so they do not write to grid rows.
                inputBreedingUltrasonographyModule.States.Include(_isOpenDefaultValueForm);
                try
                {
                    dialogResult = defaultFormBreedingUltrasonography.ShowDialog(DialogHostButton.OK | DialogHostButton.Cancel);
                }
                finally
                {
                    inputBreedingUltrasonographyModule.States.Exclude(_isOpenDefaultValueForm);
                }
            }

            // The defaults are only saved on OK; on cancel the values edited in the form are not
            // persisted.
            if (dialogResult == DialogResult.OK)
            {
                businessResult.Merge(ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.SaveDefaultValue(inputBreedingUltrasonographyModule.CurrentNavigationContext.ProductionUnitId.Value,
                                                                                                                      inputBreedingUltrasonographyModule.CurrentNavigationContext.POContext.UserId,
                                                                                                                      inputBreedingUltrasonographyModule.InputDefaultValue)
                );
            }

            // Executed defaults are always cancelled after the dialog, and an empty grid gets a
            // new row so input can start right away.
            inputBreedingUltrasonographyModule.Manager.CancelExecutedDefault(inputBreedingUltrasonographyModule);
            if (inputBreedingUltrasonographyModule.CurrentItems.Count == 0)
            {
                inputBreedingUltrasonographyModule.CurrentItems.AddDispatched();
            }
            return businessResult;
        }

        /// <summary>
        /// S'execute apres la creation d'une remarque depuis l'aide contextuelle
        /// </summary>
        /// <param name="sender">La source de l'événement.</param>
        /// <param name="e">Une instance de <see cref="UINotifierAddedEventArgs{TEntity}" /> contenant les données de l'événement.</param>
        private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
        {
            // A remark created from the lookup goes into the current remark line of the current
            // row, but only when the event comes from a property and the default form is closed.
            if ((!this.States.IsActive(_isOpenDefaultValueForm)) && (e.PropertyCaller != null && this.CurrentItems.CurrentItem != null))
            {
                this.CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.BeginEdit();
                this.CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.RemarkId = e.Value.Id;
                this.CurrentItems.CurrentItem.RemarkValues.Values.CurrentItem.ValueKind = e.Value.Kind;
            }
        }

        /// <summary>
        /// Exécute les traitements nécessaires après le chargement des données.
        /// </summary>
        protected override void AfterLoad()
        {
            base.AfterLoad();
            // Totals are rebuilt after every load so the footer matches the rows just loaded.
            CurrentItems.DataTotal.InitTotals(CurrentItems);
        }        

        #region SetDefaultValues

        /// <summary>
        /// Evenement "Appliquer les valeurs par défaut" executé
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">UIEventArgs</param>
        private void BreedingUltrasonographyViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingUltrasonography, BreedingUltrasonographyView> e)
        {
            // New rows get their id here, then the defaults, then a fresh remark set completed
            // with the free-entry preferences.
            e.NewEntity.Id = Guid.NewGuid();
            CopyDefaultValue(e.NewEntity);

            // Ajout du préférentiel de saisie libre

            e.NewEntity.RemarkValues = new RemarkValues { ConceptKind = RemarkConceptKind.Breeding_Ultrasonography, SubConceptKind = RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography };

            var brValuesP = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding_Ultrasonography, RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography);
            if (CheckBusinessResult(brValuesP))
            {
                RemarkValuesView.CompleteRemarkValues(e.NewEntity.RemarkValues, brValuesP.Value);
            }

        }

        #endregion

        /// <summary>
        /// Charger les echographes
        /// </summary>
        /// <returns>La liste des echographies liées au filtre de PERIODE</returns>
        protected override BusinessResult<IList<BreedingUltrasonography>> Load()
        {
            //loader les mouvements
            Wait.ShowWaitStatus();

            BusinessResult<IList<BreedingUltrasonography>> businessResult = new BusinessResult<IList<BreedingUltrasonography>>();

            //si date du et au et lot non remplis alors on ne charge rien
            if (FilterModule.CurrentItem.DateFrom != null || FilterModule.CurrentItem.DateTo != null || GuidHelper.IsNullOrEmpty(FilterModule.CurrentItem.BatchId) == false)
            {
                //charger les ultrasonographies
                var brBreedingUltraLoad = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.LoadBreedingUltrasonographiesLoaded(CurrentNavigationContext.ProductionUnitId.Value, FilterModule.CurrentEntity);

                businessResult.Merge(brBreedingUltraLoad);
                if (businessResult.IsSuccess)
                {
                    businessResult.Value = brBreedingUltraLoad.Value.BreedingUltrasonographies;

                    // The sows that came with the scans are put in the cache so the rows and later
                    // checks find them without another call.
                    foreach (var us in brBreedingUltraLoad.Value.UltrasonographySows)
                    {
                        InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, us);
                    }
                }

                //Modifier le chargement de la liste des commentaires on charge une seul fois
                var brRemarkLoad = InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding_Ultrasonography, RemarkSubConceptKind.Breeding_Ultrasonography_Ultrasonography);

                businessResult.Merge(brRemarkLoad);
                // Remarks are completed only when both loads succeeded, since Value is only filled
                // on success.
                if (businessResult.IsSuccess)
                {
                    foreach (var breedingUltrasonography in businessResult.Value)
                    {
                        RemarkValuesView.CompleteRemarkValues(breedingUltrasonography.RemarkValues, brRemarkLoad.Value);
                    }
                }

            }
            else
            {
                businessResult.Value = new List<BreedingUltrasonography>();
            }

            return businessResult;
        }

        #region Check

        /// <summary>
        /// S'execute sur l'evenement "Validating" des entityView Ultrasonographie
        /// </summary>
        /// <param name="sender">objet qui lance l'evenement</param>
        /// <param name="e">Les EventArgs</param>
        private void BreedingUltrasonographyViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingUltrasonography, BreedingUltrasonographyView> e)
        {
            BusinessResult businessResult = new BusinessResult();

            // During a bulk preload the checks are skipped; the save later runs the same rule on
            // every added and updated entity.
            if (businessResult.IsSuccess && States.IsActive(PreLoadState) == false)
            {
                //Ajout ou modification d'une échographie
                businessResult.Merge(BreedingUltrasonographyRule.CheckBreedingUltrasonography(e.EntityView.UpdatingEntity, e.EntityView.Sow,
                                // Valeurs MIN et MAX
                                UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin,
                                UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax,
                                e.EntityView.IsAdding || e.EntityView.IsAdded));
                                    

            }
            e.EntityView.CheckBusinessResult(businessResult);
        }

        /// <summary>
        /// S'execute avant l'edition d'une echographie existante
        /// </summary>
        /// <param name="sender">objet qui lance l'evenement</param>
        /// <param name="e">Les EventArgs</param>
        private void BreedingUltrasonographyViewInstance_PreviewEdit(object sender, EntityInstancePropertyBaseEventArgs<BreedingUltrasonography, BreedingUltrasonographyView> e)
        {
            BusinessResult businessResult = new BusinessResult();

            // An existing scan cannot be edited while its sow is already used by another scan
            // being added in the grid; the edit is stopped with a message.
            if (!e.EntityView.IsAdding && !e.EntityView.IsAdded)
            {
                // La truie est-elle deja utilisee par une echographie en cours d'ajout
                if (CurrentItems.Any(entityView =>
                    (entityView.IsAdded || entityView.IsAdding) &&
                        GuidHelper.IsEqual(e.EntityView.Id, entityView.Id) == false &&
                        GuidHelper.IsEqual(e.EntityView.BreederId, entityView.BreederId)))
                {
                    businessResult.AddError(BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederAllreadyUsed");
                }

                if (!businessResult.IsSuccess)
                {
                    DialogBox.ShowInformation(businessResult.GetAllViolationMessages());
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region BreederId and LocalizationId

        /// <summary>
        /// Identifie l'état de changement de la truie.
        /// </summary>
        private static readonly State _changeRegisterNo = new State("ChangeRegisterNo");

        /// <summary>
        /// Evenement "Avant le changement de l'identifiant truie"
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">les parametres</param>
        private void BreederIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingUltrasonography, BreedingUltrasonographyView, Guid> e)
        {
            BusinessResult businessResult = new BusinessResult();

            // An empty proposed sow is always allowed; otherwise the sow must not already be on
            // another added or modified row.
            if (GuidHelper.IsNullOrEmpty(e.ProposedValue) == false)
            {
                var frr = CurrentItems.Where(entityView =>
                    (((entityView.IsAdding || entityView.IsAdded) || entityView.IsModifying || entityView.IsModified) &&

                        GuidHelper.IsEqual(e.EntityView.Id, entityView.Id) == false &&

                        GuidHelper.IsEqual(e.ProposedValue, entityView.BreederId)));

                if (frr.Any())
                {
                    businessResult.AddError(() => e.EntityView.BreederId, BusinessErrorKindsCore.BreederAllreadyUsed, "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederAllreadyUsed");
                    e.EntityView.CheckBusinessResult(businessResult);

                }
            }
        }

        /// <summary>
        /// Changement du Breeder
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">les parametres</param>
        private void BreederIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingUltrasonography, BreedingUltrasonographyView, Guid> e)
        {
            //Enregistre le groupe de la truie si le groupe n'est pas paramétré dans le défaut de valeurs
            e.EntityView.SowsGroupIds.Clear();
            if (InputDefaultValue.SowsGroupIds.Any() == true)
            {
                foreach (var sowsGroupId in InputDefaultValue.SowsGroupIds)
                {
                    e.EntityView.SowsGroupIds.Add(sowsGroupId);
                }
            }
            else
            {
                if (e.EntityView.Sow != null && e.EntityView.Sow.SowsGroupIds.Any())
                {
                    foreach (var sowGroupId in e.EntityView.Sow.SowsGroupIds)
                    {
                        e.EntityView.SowsGroupIds.Add(sowGroupId);
                    }
                }
            }


            // ChangeRegisterNo turns off the pen occupancy check while the pen is set here, so a
            // sow change never asks for confirmation about its own pen.
            States.Include(_changeRegisterNo);

            //Enregistre l'emplacement de la truie si le parc n'est pas paramétré dans le défaut de valeurs
            e.EntityView.LocalizationId = null;
            // The default pen wins; otherwise the sow's pen is used only when its sub-stage
            // accepts a scan event, else the pen stays empty.
            if (GuidHelper.IsNullOrEmpty(InputDefaultValue.LocalizationId) == false)
            {
                //Recupération des infformations de la localisation du défaut de valeurs
                e.EntityView.LocalizationId = InputDefaultValue.LocalizationId;
            }
            else if (e.EntityView.Sow != null && GuidHelper.IsNullOrEmpty(e.EntityView.Sow.LocalizationId) == false)
            {

                var brP = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.EntityView.Sow.LocalizationId.Value);

                if (e.EntityView.CheckBusinessResult(brP))
                {
                    if (LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Ultrasonography, brP.Value.SubStageType))
                    {
                        e.EntityView.LocalizationId = e.EntityView.Sow.LocalizationId;
                    }
                }
            }

            States.Exclude(_changeRegisterNo);

        }

        #region Controle Emplacement a changé
        /// <summary>
        /// S'execute avant changement de localisation
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">les parametres</param>
        private void LocalizationIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingUltrasonography, BreedingUltrasonographyView, Guid?> e)
        {
            // The occupancy check only runs for a pen chosen by the user and only for pens with a
            // single place.
            if (States.IsActive(_changeRegisterNo) == false)
            {
                //Controle de model sur le changement d'emplacement

                if (e.ProposedValue.HasValue)
                {
                    BusinessResult businessResult = new BusinessResult();
                    string registerNolocal = string.Empty;
                    bool isUsed = false;
                    BusinessResult<List<ProductionUnitBreeder>> brGetBreeders = new BusinessResult<List<ProductionUnitBreeder>>();

                    // On recupere l'emplacement selectionné.
                    var brGetLocal = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(e.ProposedValue.Value);
                    businessResult.Merge(brGetLocal);

                    if (brGetLocal != null && brGetLocal.IsSuccess)
                    {
                        if (brGetLocal.Value.PlaceNumber == 1)
                        {
                            brGetBreeders = ServiceProviderHelper<ILocalizationService>.Instance.GetLocalizationUniquePlace(e.ProposedValue.Value);
                            businessResult.Merge(brGetBreeders);

                            if (businessResult.IsSuccess)
                            {

                                // Other edited rows of the grid that already use this pen are
                                // found, so the user is warned about unsaved use as well as stored
                                // use.
                                var entityModify = CurrentItems.Where(item =>
                                    (item.IsReadOnly == false &&
                                        GuidHelper.IsNullOrEmpty(item.LocalizationId) == false
                                            && GuidHelper.IsEqual(item.LocalizationId, e.ProposedValue.Value) &&
                                                (item.IsAdding || item.IsAdded || item.IsModified || item.IsModifying)

                                    )).ToList();

                                if (EnumerableHelper.IsNullOrEmpty(entityModify) == false)
                                {
                                    registerNolocal = entityModify[0].Sow.RegisterNo;
                                }

                                // The pen counts as taken when a stored sow other than this row's
                                // sow is in it, or when more than one sow is.
                                if (brGetBreeders.IsSuccess && EnumerableHelper.IsNullOrEmpty(brGetBreeders.Value) == false &&
                                    (brGetBreeders.Value.Exists(item => !GuidHelper.IsEqual(item.Id, e.EntityView.BreederId))
                                        || brGetBreeders.Value.Count > 1))
                                {
                                    isUsed = true;
                                    if (StringHelper.IsNullOrEmpty(registerNolocal))
                                    {
                                        registerNolocal = brGetBreeders.Value[0].RegisterNo;
                                    }

                                }

                                if (!StringHelper.IsNullOrEmpty(registerNolocal))
                                {
                                    // On confirmation the pen is removed from the other edited
                                    // rows without putting them in edit, and stored sows are moved
                                    // out of the pen when it was taken.
                                    if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Common.Localizations.Messages.ConfirmLocalizationOccupied", LocalizationFullPathCode(e.ProposedValue.Value), registerNolocal)) == MessageBoxResult.OK)
                                    {
                                        if (entityModify != null && entityModify.Any())
                                        {
                                            //PB entity modifiée pas de rechargement
                                            foreach (var mo in entityModify)
                                            {
                                                mo.SetValueWithoutEdit(BreedingUltrasonographyView.LocalizationIdProperty, null);
                                            }
                                        }

                                        if (isUsed)
                                        {
                                            var brSetFreeSowsLocalization = ServiceProviderHelper<IBreederService>.Instance.SetFreeSowsLocalization(e.ProposedValue.Value);
                                            businessResult.Merge(brSetFreeSowsLocalization);
                                        }

                                    }
                                    else
                                    {
                                        // Refusing leaves an error on the change, which blocks the
                                        // new pen.
                                        e.BusinessResult.AddError(BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", registerNolocal);
                                    }
                                }

                            }



                            e.EntityView.CheckBusinessResult(businessResult);


                        }
                    }



                }
            }

        }


        /// <summary>
        /// Retourne le libelle du chemin complet de la localisation donnée.
        /// </summary>
        /// <param name="localizationId">identifiant de la localisation.</param>
        /// <returns>Le libelle du chemin complet de l'emplacement.</returns>
        private string LocalizationFullPathCode(Guid localizationId)
        {
            var brOutput = InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(localizationId);
            this.CheckBusinessResult(brOutput);

            // Null is returned when the path cannot be loaded; the error has already been shown.
            if (brOutput.IsSuccess == false)
            {
                return null;
            }

            return brOutput.Value;
        }

        #endregion

        #endregion     

        #endregion

        #endregion

        #region Save

        /// <summary>
        /// Exécute l'action de sauvegarde.
        /// </summary>
        /// <param name="addedEntities">Le jeu des entités ajoutées.</param>
        /// <param name="updatedEntities">Le jeu des entités modifiées.</param>
        /// <param name="deletedEntities">Le jeu des entités supprimées.</param>
        /// <returns>Le résultat de l'action.</returns>
        protected override BusinessResult<IList<BreedingUltrasonography>> Save(IList<BreedingUltrasonography> addedEntities, IList<BreedingUltrasonography> updatedEntities, IList<BreedingUltrasonography> deletedEntities)
        {

            var businessResult = new BusinessResult<IList<BreedingUltrasonography>>();

            //Recuperation du register No de la truie 

            List<Guid> breIds = addedEntities.Where(addedentity => GuidHelper.IsNullOrEmpty(addedentity.BreederId) == false).Select(addedentity => addedentity.BreederId)
            .Union(updatedEntities.Where(updatedEntity => GuidHelper.IsNullOrEmpty(updatedEntity.BreederId) == false).Select(updatedEntity => updatedEntity.BreederId))
            .Distinct()
            .ToList();

            if (breIds.Count > 0)
            {
                var brProddLoad = InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSows(CurrentNavigationContext.ProductionUnitId.Value, breIds);
                businessResult.Merge(brProddLoad);

                if (businessResult.IsSuccess)
                {                  
                    //controle sur les entity
                    businessResult.Merge(CheckBreedingUltrasonographies(addedEntities, brProddLoad.Value, true));
                    businessResult.Merge(CheckBreedingUltrasonographies(updatedEntities, brProddLoad.Value, false));

                }


            }

            #region Sauvegarde

            var brSave = new BusinessResult<BreedingUltrasonographySaved>();
            brSave.Value = new BreedingUltrasonographySaved();

            // Nothing is sent to the service when a check failed.
            if (businessResult.IsSuccess)
            {
                //Sauvegarde
                brSave = ServiceProviderHelper<IBreedingUltrasonographyService>.Instance.Save(UserContext.Current.Specification.Id,
                                                                                                      CurrentNavigationContext.FarmId.Value,
                                                                                                      CurrentNavigationContext.ProductionUnitId.Value,
                                                                                                      addedEntities.ToList(),
                                                                                                      updatedEntities.ToList(),
                                                                                                      deletedEntities.ToList());

                businessResult.Merge(brSave);
                // The service may refuse to delete some scans; they are returned so the base class
                // can show the "not deleted" messages.
                if (businessResult.IsSuccess && brSave.Value != null && brSave.Value.NotDeletedIds.Any())
                {
                    businessResult.Value = DeletedEntities.Where(entity => brSave.Value.NotDeletedIds.Contains(entity.Id)).ToList();
                }
            }

            if (businessResult.IsSuccess)
            {
                // The sows returned by the save refresh the cache so later checks see the new last
                // events.
                foreach (var us in brSave.Value.UltrasonographySows)
                {
                    InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).AddToCache(CurrentNavigationContext.ProductionUnitId.Value, us);
                }
            }
            #endregion

            #region Refish Datas
            //Gerer le Refresh des données UltrasonographySow PB on peut pas les mettre à jour
            foreach (var breView in CurrentItems)
            {
                breView.Refresh();
            }
            #endregion

            return businessResult;
        }

        /// <summary>
        /// check les objets métiers ou entity
        /// </summary>
        private BusinessResult CheckBreedingUltrasonographies(IList<BreedingUltrasonography> ultrasonographies, List<UltrasonographySow> sows, bool isAdded)
        {
            BusinessResult businessResult = new BusinessResult();
            UltrasonographySow sowUs = new UltrasonographySow();
            foreach (BreedingUltrasonography entity in ultrasonographies)
            {
                // A new empty sow stands in for rows without a sow id, so such rows are still
                // checked by the rule; only an id that matches no loaded sow gives the unknown sow
                // error.
                sowUs = new UltrasonographySow();
                if (GuidHelper.IsNullOrEmpty(entity.BreederId) == false)
                {
                    sowUs = sows.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, entity.BreederId));
                }
                if (sowUs != null)
                {
                    //Controle regles de gestion pour l'ultrasonographie
                    businessResult.Merge(BreedingUltrasonographyRule.CheckBreedingUltrasonography(entity, sowUs,
                                                    //Valeurs MIN et MAX
                                                    UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMin,
                                                    UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.CoveringUltrasonIntervalMax, isAdded));
                }
                else
                {
                    businessResult.AddError(() => entity.BreederId, BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederUnknown", entity.UltrasonographyDate);
                }
            }
            return businessResult;
        }

        #endregion

        #region EntityToText

        /// <summary>
        /// Retourne la représentation textuelle de l'entité spécifié.
        /// </summary>
        /// <param name="entity">Une entité.</param>
        /// <returns>La représentation textuelle de l'entité.</returns>
        protected override string EntityToText(BreedingUltrasonography entity)
        {
            if (entity == null) { throw new ArgumentNullException("entity"); }

            // When the sow cannot be found the text is empty; the date is read with Value, so the
            // entity must have a scan date.
            var getSow = InstanceFor<UltrasonographySowDataProvider>(UltrasonographySowDataProvider.Description).LoadSow(entity.BreederId);

            if (getSow != null)
            {
                return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm.UltrasonographyNotDeleted", getSow.RegisterNo, entity.UltrasonographyDate.Value);
            }
            else { return string.Empty; }
        }

        #endregion

        #region GetNotDeleteMessageResourceId

        /// <summary>
        /// Indique le message voulu pour un enregistrement.
        /// </summary>
        protected override string GetNotDeleteOneMessageResourceId { get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm.UltrasonographyNotDeletedOne"); } }

        /// <summary>
        /// Indique le message voulu pour deux enregistrements.
        /// </summary>
        protected override string GetNotDeleteLimited1MessageResourceId { get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm.UltrasonographiesNotDeletedLimited1"); } }

        /// <summary>
        /// Indique le message voulu pour deux enregistrements.
        /// </summary>
        protected override string GetNotDeleteLimited2MessageResourceId { get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm.UltrasonographiesNotDeletedLimited2"); } }

        /// <summary>
        /// Indique le message voulu pour plusieurs enregistrements.
        /// </summary>
        protected override string GetNotDeleteMoreMessageResourceId { get { return ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm.UltrasonographyNotDeletedMore"); } }

        #endregion

        #region ColumnsConfiguration

        #region PreferenceLivestockUnit

        /// <summary>
        /// Récupère le préférentiel unité d'élevage.
        /// Est definit à partir du preferenciel BreedingPreferenceContext
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                return BreedingPreferenceContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); ;
            }
        }

        #endregion

        #region PreferenceBatchesManagement

        /// <summary>
        /// Récupère le parametre preferentiel Gestion lot
        /// Est definit à partir du preferenciel BreedingPreferenceContext
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                return BreedingPreferenceContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value); ;
            }
        }

        /// <summary>
        /// Récupère le type des droits de la colonnes BatchId.
        /// Hors mode manuel l'édition de BatchId est autorisée
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsVisibleAndReadWriteBatchIdRightType
        {
            get
            {
                // Outside the manual batch mode the batch column is shown and can be edited; in
                // manual mode it is hidden.
                if (this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Manual)
                {
                    return RightType.ReadWrite;

                }
                return RightType.Hidden;

            }
        }

        /// <summary>
        /// Récupère le type des droits de la colonnes BatchId.
        /// Hors mode manuel BatchId est en lecture seule
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType IsVisibleBatchIdRightType
        {
            get
            {
                if (this.PreferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Manual)
                {
                    return RightType.ReadOnly;

                }
                return RightType.Hidden;

            }
        }

        #endregion

        #region FooterSummaryNoSows

        /// <summary>
        /// Récupère le résumé en pied de page du module.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.Result")]
        public string FooterSummaryNoSows
        {
            get
            {
                var reportSummary = string.Empty;
                if (EnumerableHelper.IsNullOrEmpty(CurrentItems) == false && CurrentItems.HasDataTotal)
                {
                    // Doubtful results are counted under the Control nature.
                    var NbNegative = CurrentItems.DataTotal.GetTotal("Result", BreedingEventNature.Negative).GetValueOrDefault();
                    var NbPositive = CurrentItems.DataTotal.GetTotal("Result", BreedingEventNature.Positive).GetValueOrDefault();
                    var NbDoubtful = CurrentItems.DataTotal.GetTotal("Result", BreedingEventNature.Control).GetValueOrDefault();

                    reportSummary = ApplicationResources.Instance.GetString("Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm.FooterSummaryNoSows", NbNegative, NbPositive, NbDoubtful);
                }

                return reportSummary;
            }
        }

        #endregion

        #region LocalizationIdRightType

        /// <summary>
        /// Récupère le type de droit pour la colonne LocalizationId
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LocalizationRightType
        {
            get
            {
                // New rows follow the preference only; stored rows also show the column when they
                // already have a pen, so a saved value is never hidden.
                if (CurrentItems.CurrentItem == null || CurrentItems.CurrentItem.IsAdded || CurrentItems.CurrentItem.IsAdding)
                {
                    return PreferenceInputProductionUnit.IsInputLocalization.VisibilityToRightType();
                }
                else
                {
                    return (PreferenceInputProductionUnit.IsInputLocalization
                        || CurrentItems.CurrentItem.LocalizationId != null).VisibilityToRightType();
                }
            }
        }

        #endregion

        #region EventOperatorLocalizationRightType

        /// <summary>
        /// Récupère le type de droit pour la colonne EventOperatorLocalizationRightType
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType EventOperatorLocalizationRightType
        {
            get
            {
                if (CurrentItems.CurrentItem == null || CurrentItems.CurrentItem.IsAdded || CurrentItems.CurrentItem.IsAdding)
                {
                    return (PreferenceInputProductionUnit.IsInputEventOperator || PreferenceInputProductionUnit.IsInputLocalization).VisibilityToRightType();
                }
                else
                {
                    return (PreferenceInputProductionUnit.IsInputEventOperator || PreferenceInputProductionUnit.IsInputLocalization
                        || CurrentItems.CurrentItem.LocalizationId != null).VisibilityToRightType();
                }
            }
        }

        #endregion

        #endregion


        /// <summary>
        /// Retourne les types de préchargement des truies
        /// </summary>
        public enum PreloadKind
        {
            /// <summary>
            /// Aucun
            /// </summary>
            none,
            /// <summary>
            /// Truies qui ont besoin d'une échographie
            /// </summary>
            SowsWhichNeedUltrasonography,
            /// <summary>
            /// Truies par lot
            /// </summary>
            SowsBatch,
            /// <summary>
            /// Filtre sur les truies présentes, avec cloîture, réforme
            /// </summary>
            OtherSelection
        }
    }
   


   
}
