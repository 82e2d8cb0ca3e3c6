/*
 * Preloads farrowing/weaning rows for sows picked in a modal lookup. Each command handler first
 * saves pending edits and then calls ShowListSows with a PreloadKind. ShowListSows sets the lookup
 * helper's kind id, attaches that kind's Initialize or Close handlers, shows the dialog and loads
 * the chosen sows. It builds one BreedingFarrowingWeaning per eligible sow, filled with defaults
 * and localizations, and adds the rows to CurrentItems while PreLoadState is held. Sows that
 * cannot take a farrowing go into a single error whose wording depends on how many there are.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Controls;
using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Modules;

using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;


namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings {
    #region InputBreedingFarrowingWeaningModule

    /// <summary>
    /// Module de saisie de la page d'une portée
    /// </summary>
    public partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, BreedingFarrowingWeaningView> {

        #region Enum

        /// <summary>
        /// Selects which lookup ShowListSows opens and which handlers it attaches. The switch there
        /// has no case for `none`, so passing it throws NotSupportedException.
        /// </summary>
        private enum PreloadKind {
            none,
            SowsToFarrow,
            SowsBatch,
            OtherSelection,
            SowInputDelay
        }

        #endregion

        /// <summary>
        /// The lookup opens only when the save succeeds. SowsBatch attaches no lookup handlers, so
        /// that lookup starts from its own parameter values.
        /// </summary>
        private static void SowsBatchCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e) {
            if (e.EntityView.Manager.SaveExecutedDefault(sender)) {
                ShowListSows(e.EntityView, PreloadKind.SowsBatch);
            }
        }

        #region OtherSelectionCommand

        public ViewCommand OtherSelectionCommand {
            get { return GetValue(OtherSelectionCommandProperty); }
        }

        /// <summary>
        /// Same save-then-open pattern. OtherSelectionLookup_Initialize then restricts this lookup
        /// to the current production unit.
        /// </summary>
        private static void OtherSelectionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e) {
            if (e.EntityView.Manager.SaveExecutedDefault(sender)) {
                ShowListSows(e.EntityView, PreloadKind.OtherSelection);
            }
        }

        #endregion

        #region SowInputDelayCommand

        public ViewCommand SowInputDelayCommand {
            get { return GetValue(SowInputDelayCommandProperty); }
        }

        private static void SowInputDelayCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBreedingFarrowingWeaningModule> e) {
            // The wait status is shown before the save here, so it is already displayed while
            // saving and again while rows are built.
            Wait.ShowWaitStatus();
            if (e.EntityView.Manager.SaveExecutedDefault(sender)) {
                ShowListSows(e.EntityView, PreloadKind.SowInputDelay);
            }
        }

        #endregion

        private static void ShowListSows(InputBreedingFarrowingWeaningModule module, PreloadKind preloadKind) {
            #region Préchargement des truies

            // Handlers below are attached through LookupEvents indexed by this helper, so they
            // belong to this one dialog opening.
            LookupHelper helper = LookupHelper.CreateHelper(module);

            switch (preloadKind) {
                case PreloadKind.SowsToFarrow:
                    helper.KindId = "SowsToFarrowModalLookup";
                    // Initialize seeds the lookup parameters from module defaults, and Close
                    // copies the entered interval back so the next opening reuses it.
                    LookupSowsToFarrowModule.LookupEvents[helper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowToFarrowParams>>(module.SowsToFarrowLookup_Initialize);
                    LookupSowsToFarrowModule.LookupEvents[helper].Close += new EventHandler<CloseLookupModuleEventArgs<SowToFarrowParams>>(module.InputBreedingFarrowingWeaningModule_Close);
                    break;
                case PreloadKind.SowsBatch:
                    helper.KindId = "SowsBatchModalLookup";
                    break;
                case PreloadKind.OtherSelection:
                    helper.KindId = "SowOtherSelectionLookup";
                    LookupSowsOtherSelectionModule.LookupEvents[helper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<Core.Breeding.SowFilter>>(module.OtherSelectionLookup_Initialize);
                    break;
                case PreloadKind.SowInputDelay:
                    helper.KindId = "SowInputDelayModalLookup";
                    // A static handler is enough because it only sets a constant kind.
                    LookupSowInputDelayModule.LookupEvents[helper].Initialize += new EventHandler<InitializeLookupModuleEventArgs<SowInputDelayParams>>(SowInputDelayLookup_Initialize);
                    break;
                default:
                    // Reached for `none` or for any kind without a case above.
                    throw new NotSupportedException();
            }

            // Selection is single only when the breeding tattooing preference flag is set and the
            // Strategy licence is installed. For example, with the flag set but the licence
            // missing, the second operand is true and multi-selection is on.
            helper.IsMultiSelection = !module.PreferenceInputProductionUnit.InputFormTattooings.HasFlag(PreferenceInputFormTattooingKind.Breeding)
                || !LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.Strategy);

            // Cancelling or confirming an empty selection ends the method with no rows added and
            // no message.
            if (helper.ShowDialog() == DialogResult.OK
                && helper.SelectedKeys.Count > 0) {

                Wait.ShowWaitStatus();
                BusinessResult br = new BusinessResult();

                List<BreedingFarrowingWeaning> breedingFarrowingWeaningsToAdd = new List<BreedingFarrowingWeaning>();
                BreedingFarrowingWeaning breedingFarrowingWeaning = new BreedingFarrowingWeaning();
                List<FarrowingWeaningSow> sowsNotAvailable = new List<FarrowingWeaningSow>();

                FarrowingWeaningSowDataProvider farrowingWeaningSowDataProvider = module.InstanceFor<FarrowingWeaningSowDataProvider>(FarrowingWeaningSowDataProvider.Description);
                // The cast through object needs SelectedKeys to be a List<Guid> at run time; any
                // other type throws InvalidCastException.
                var brSows = farrowingWeaningSowDataProvider.LoadSows(module.CurrentNavigationContext.ProductionUnitId.Value, (List<Guid>)(object)helper.SelectedKeys);
                br.Merge(brSows);

                // If loading fails, no rows are built, but br still reaches CheckBusinessResult at
                // the end so the load error is shown.
                if (br.IsSuccess) {
                    // Repérage du tri actif
                    SortDescription currentUserSort = module.CurrentItems.SortDescriptions.FirstOrDefault(item => item.PropertyName.Equals("RegisterNoForSort", StringComparison.InvariantCultureIgnoreCase));

                    // currentUserSort is default(SortDescription) when no RegisterNoForSort sort
                    // is active. Its PropertyName is then null, which sends every row down the
                    // plain Add branch.
                    foreach (FarrowingWeaningSow sow in brSows.Value) {
                        // Eligibility is judged from the sow's events and its presence in the
                        // current production unit. Rejected sows are only collected for the
                        // message below and get no row.
                        if (!BreedingFarrowingRule.CanAddFarrowing(sow.Events, sow.Presences.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, module.CurrentNavigationContext.ProductionUnitId.Value)))) {
                            sowsNotAvailable.Add(sow);
                            continue;
                        }

                        var presence = BreederRule.GetPresence(module.CurrentNavigationContext.ProductionUnitId.Value, sow.Presences);
                        // Parity comes from the last parity event when one exists, otherwise from
                        // the entry parity of the presence in this production unit.
                        var eventLastParity = BreedingFarrowingRule.GetLastEventLastParity(sow.Events);

                        // Fresh ids give each new row distinct farrowing and weaning identifiers
                        // before anything is saved.
                        breedingFarrowingWeaning = new BreedingFarrowingWeaning() {
                            FarrowingId = Guid.NewGuid(),
                            WeaningId = Guid.NewGuid(),
                            SowId = sow.Id,
                            Parity = eventLastParity == null ? presence.EntryParity : eventLastParity.Parity.Value,
                            ToCull = sow.ToCull,
                            SowsGroupIds = sow.SowsGroupIds
                        };
                        // The row is completed in sequence: module input defaults first, then
                        // farrowing numbers from the production unit preference, then remark
                        // values.
                        module.CopyDefaultValue(breedingFarrowingWeaning);
                        BreedingFarrowingWeaningRule.InitializeFarrowingNumbers(breedingFarrowingWeaning, module.PreferenceInputProductionUnit);
                        module.InitializeRemarkValues(breedingFarrowingWeaning);

                        // INGETAG-7551, on initialise la localisation de chaque portée avec la localisation de la truie si elle est compatible
                        // - en local si la localisation par défaut est vide
                        if (GuidHelper.IsNullOrEmpty(module.InputDefaultValue.FarrowingLocalizationId) && sow != null && !GuidHelper.IsNullOrEmpty(sow.LocalizationId)) {
                            BusinessResult<Localization> brLocalization = module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(sow.LocalizationId.Value);
                            if (module.CheckBusinessResult(brLocalization)) {
                                // RG : Il est nécessaire de proposer la dernière localisation connue de la truie, parmi les types proposés en mise bas
                                if (LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Farrowing, brLocalization.Value.SubStageType)) {
                                    breedingFarrowingWeaning.FarrowingLocalizationId = sow.LocalizationId;
                                }
                            }
                        }
                        // Same rule for the weaning localization, judged against the weaning event
                        // with its own load, so a row can get one localization and not the other.
                        if (GuidHelper.IsNullOrEmpty(module.InputDefaultValue.WeaningLocalizationId) && sow != null && !GuidHelper.IsNullOrEmpty(sow.LocalizationId)) {
                            BusinessResult<Localization> brLocalization = module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(sow.LocalizationId.Value);
                            if (module.CheckBusinessResult(brLocalization)) {
                                // RG : Il est nécessaire de proposer la dernière localisation connue de la truie, parmi les types proposés en sevrage
                                if (LocalizationRule.IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind.Weaning, brLocalization.Value.SubStageType)) {
                                    breedingFarrowingWeaning.WeaningLocalizationId = sow.LocalizationId;
                                }
                            }
                        }

                        // Sow check violations are attached to the SowId property and merged into
                        // br. The row is still added, and the violations appear in the final
                        // CheckBusinessResult.
                        br.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingFarrowingWeaning.SowId, BreedingFarrowingWeaningRule.CheckSow(sow)));

                        // Keeps the new rows in the user's register-number order. The loop looks
                        // for the first existing row that sorts after the new sow when ascending,
                        // or before it when descending, and defaults to the end. For example, with
                        // ascending keys "A10" and "A30" and a new "A20", index 0 is passed over
                        // and index 1 matches, so "A20" goes between them.
                        if (!string.IsNullOrEmpty(currentUserSort.PropertyName)) {
                            Int32 insertIndex = breedingFarrowingWeaningsToAdd.Count;
                            for (Int32 i = 0; i < breedingFarrowingWeaningsToAdd.Count; i++) {
                                // Each comparison loads the sow of an already built row to get its
                                // register number, since the rows hold only SowId.
                                string registerNoToInsert = BreederRule.RegisterNoForSort(module.InstanceFor<FarrowingSowDataProvider>(FarrowingSowDataProvider.Description).LoadSow(module.CurrentNavigationContext.ProductionUnitId.Value, breedingFarrowingWeaningsToAdd[i].SowId).RegisterNo);
                                string registerNo = BreederRule.RegisterNoForSort(sow.RegisterNo);
                                if ((currentUserSort.Direction == ListSortDirection.Ascending && string.Compare(registerNoToInsert, registerNo, StringComparison.CurrentCultureIgnoreCase) > 0) ||
                                    currentUserSort.Direction == ListSortDirection.Descending && string.Compare(registerNoToInsert, registerNo, StringComparison.CurrentCultureIgnoreCase) < 0) {
                                    insertIndex = i;
                                    break;
                                }
                            }
                            breedingFarrowingWeaningsToAdd.Insert(insertIndex, breedingFarrowingWeaning);

                        } else {
                            // Without that sort, rows keep the order in which the sows were
                            // loaded.
                            breedingFarrowingWeaningsToAdd.Add(breedingFarrowingWeaning);
                        }
                    }
                }

                // BindingList : On bloque l'affichage et la validation lors de l'ajout multiple
                if (breedingFarrowingWeaningsToAdd.Any()) {
                    // PreLoadState holds list display and validation during the range add. The
                    // finally block removes the state even if the add throws, so the module is not
                    // left blocked.
                    module.States.Include(PreLoadState);
                    try {
                        module.CurrentItems.AddRangeEntityWithoutMove(breedingFarrowingWeaningsToAdd);
                    }
                    finally {
                        module.States.Exclude(PreLoadState);
                    }
                }

                // affiche le message d'erreur des truies non traitées à l'ajout
                if (!sowsNotAvailable.IsNullOrEmpty()) {
                    // Message choice by count: one sow names its register number; two to five list
                    // each on a tab-indented dash line; more than five give only the count.
                    if (sowsNotAvailable.Count == 1) {
                        br.AddError(BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing1", sowsNotAvailable[0].RegisterNo);
                    }
                    else if (sowsNotAvailable.Count > 1 && sowsNotAvailable.Count <= 5) {
                        string registerNos = string.Empty;
                        foreach (var sow in sowsNotAvailable) {
                            registerNos += "\t- " + sow.RegisterNo + "\r\n";
                        }
                        br.AddError(BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing2", registerNos);
                    }
                    else if (sowsNotAvailable.Count > 5) {
                        br.AddError(BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing3", sowsNotAvailable.Count);
                    }
                }

                // Shows in one pass everything gathered in br: load failures, sow check violations
                // and unavailable sows.
                module.CheckBusinessResult(br);
            }
            #endregion
        }

        /// <summary>
        /// Stores the minimum covering-farrowing interval chosen in the lookup, which
        /// SowsToFarrowLookup_Initialize reads on the next opening.
        /// </summary>
        private void InputBreedingFarrowingWeaningModule_Close(object sender, CloseLookupModuleEventArgs<SowToFarrowParams> e) {
            this.SowToFarrowParamsDefaultValue.CoveringFarrowingIntervalMin = e.Params.CoveringFarrowingIntervalMin;
        }

        /// <summary>
        /// Each opening clears the batch, group and localization filters. The interval comes from
        /// the remembered value, or from the preference limit when none is stored. DateFrom is the
        /// default farrowing date, or today when none is set.
        /// </summary>
        private void SowsToFarrowLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowToFarrowParams> e) {
            e.Params.BatchId = null;
            e.Params.SowsGroupIds.Clear();
            e.Params.LocalizationIds.Clear();
            e.Params.CoveringFarrowingIntervalMin = SowToFarrowParamsDefaultValue.CoveringFarrowingIntervalMin != null ? (Int32)SowToFarrowParamsDefaultValue.CoveringFarrowingIntervalMin : BreedingPreferenceContext.PreferenceLimit.CoveringFarrowingIntervalMin;
            e.Params.DateFrom = InputDefaultValue.FarrowingDate != null ? InputDefaultValue.FarrowingDate : DateTime.Today;
        }

        /// <summary>
        /// Reading Value on the nullable production unit id throws InvalidOperationException if no
        /// production unit is in the navigation context.
        /// </summary>
        private void OtherSelectionLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Core.Breeding.SowFilter> e) {
            // Initialisation de l'id unité de production
            e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
        }

        /// <summary>
        /// Registered as a static handler in ShowListSows because it uses no module state.
        /// </summary>
        private static void SowInputDelayLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowInputDelayParams> e) {
            // Initialisation du genre
            e.Params.Kind = InputDelayKind.Breeding;
        }
    }

    #endregion
}
