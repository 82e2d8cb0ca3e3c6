/*
 * Lets the user edit the breeding input limits of the current specification as a grid of rows.
 * Load fetches one PreferenceLimit from the preference service, keeps it in _preferenceLimit and
 * unfolds it into UIPreferenceLimit rows. Each row has up to four value slots (minimum and maximum
 * blocking, minimum and maximum warning), and each slot is tied to a Preference id. Edits are
 * checked one row at a time through the shared view's Validating event. Save re-checks every row
 * and the weaning/lactation pair, then writes the rows back into the same PreferenceLimit by
 * reflection on those ids, sends it to the service and publishes it through the breeding
 * preference context. Which slots are editable follows which ids the current row carries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceLimit;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription;
using POP = Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Grid module over UIPreferenceLimit rows. The rows are not independent records: they are a
    /// flattened view of the single _preferenceLimit object, built from it by
    /// LoadListFromPreferenceLimit and folded back into it by SetListToPreferenceLimit.
    /// </summary>
    public class InputPreferenceLimitModule : POInputListModule<UIPreferenceLimit, UIPreferenceLimitView>
    {
        /// <summary>
        /// Hidden from property browsing because it is a module-wide right rather than an editable
        /// field of the module.
        /// </summary>
        [Browsable(false)]
        public static RightType InputPreferenceLimitRightType
        {
            get
            {
                // Administrators get Write, every other user gets Read; it depends only on the
                // current user, not on any row.
                return UserContext.Current.IsAdmin ? RightType.Write : RightType.Read;
            }
        }

        /// <summary>
        /// The base initialization must run first, so the collection view used below is available.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // The handler is attached to a single shared view instance, not to one created per
            // row, so every row edited through that view is checked by CheckPreferenceLimitValues.
            UIPreferenceLimitView.UIPreferenceLimitViewInstance.Validating += UIPreferenceLimitViewInstance_Validating;
            // Rows are grouped by Kind (Intervals, Numbers, Ages, Weights) because SortNumber
            // restarts at 10 in each kind and is only meaningful inside its group.
            CurrentItems.GroupDescriptions.Add(new PropertyGroupDescription("Kind"));
            CurrentItems.SortDescriptions.Add(new SortDescription("Kind", ListSortDirection.Ascending));
            // The secondary sort gives the order inside a group. For example, within Intervals the
            // rows come in the order 10, 20, …, 60, 65, 70: the 65 row is placed between the 60
            // and 70 rows.
            CurrentItems.SortDescriptions.Add(new SortDescription("SortNumber", ListSortDirection.Ascending));
        }

        /// <summary>
        ///Charge les listes de préférences.
        /// </summary>
        /// <returns>Le résultat de l'opération.</returns>
        protected override BusinessResult<IList<UIPreferenceLimit>> Load()
        {
            // Résultat métier
            BusinessResult<IList<UIPreferenceLimit>> result = new BusinessResult<IList<UIPreferenceLimit>>();
            // Limits are loaded per specification, so switching UserContext.Current.Specification
            // changes which PreferenceLimit is edited.
            BusinessResult<PreferenceLimit> loadResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceBreedingLimit(UserContext.Current.Specification.Id);
            result.Merge(loadResult);
            // The rows are only rebuilt when the service succeeded and returned an object. When
            // Value is null or the call failed, _preferenceLimit keeps its previous instance
            // (initially an empty new PreferenceLimit), and result.Value is left unassigned.
            if (result.IsSuccess && loadResult.Value != null)
            {
                // This field must be set before LoadListFromPreferenceLimit, which reads every row
                // value from it. It is also the object that Save later mutates and sends back.
                _preferenceLimit = loadResult.Value;
                result.Value = LoadListFromPreferenceLimit();
            }
            // Errors from the service call reach the caller through the Merge above, even when no
            // rows were built.
            return result;
        }

        /// <summary>
        /// Validation des entités.
        /// </summary>
        /// <param name="sender">Objet qui envoit l'évènement.</param>
        /// <param name="e">Informations de l'évènement de modification d'agrégat métier.</param>
        private void UIPreferenceLimitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIPreferenceLimit, UIPreferenceLimitView> e)
        {
            // This is the live check while editing: only the ordering and inclusion rules for the
            // row being updated run here. The mandatory-field and cross-row checks run only in
            // Save.
            e.EntityView.CheckBusinessResult(CheckPreferenceLimitValues(e.EntityView.UpdatingEntity));
        }

        /// <summary>
        /// Sauvegarde la collection des entités,
        /// </summary>
        /// <param name="addedEntities">collection des entités à ajouter.</param>
        /// <param name="updatedEntities">collection des entités à modifier.</param>
        /// <param name="deletedEntities">collection des entités à supprimer.</param>
        /// <returns>Le résultat de l'opération.</returns>
        protected override BusinessResult<IList<UIPreferenceLimit>> Save(IList<UIPreferenceLimit> addedEntities, IList<UIPreferenceLimit> updatedEntities, IList<UIPreferenceLimit> deletedEntities)
        {
            // Résultat métier
            BusinessResult<IList<UIPreferenceLimit>> result = new BusinessResult<IList<UIPreferenceLimit>>();
            // This placeholder is overwritten by each check below. Every intermediate result is
            // merged into result, so one failing row makes the whole save fail.
            BusinessResult saveResult = new BusinessResult();

            // Vérifications métier
            foreach (UIPreferenceLimit uiPreferenceLimit in CurrentEntities)
            {
                // Checking runs over every row currently displayed, not only the changed ones,
                // because rows that were not touched can still be invalid in relation to the
                // values that were edited.
                saveResult = CheckPreferenceLimitValues(uiPreferenceLimit);
                result.Merge(saveResult);

                // The mandatory check reloads the preference definitions once per row; see
                // CheckPreferenceMandatory.
                saveResult = CheckPreferenceMandatory(uiPreferenceLimit);
                result.Merge(saveResult);
            }

            // This cross-row rule needs the whole set of rows, so it runs once after the per-row
            // loop.
            result.Merge(CheckPreferenceLimitBetweenTwoValues());

            // Nothing is written into _preferenceLimit unless every check passed. A rejected save
            // therefore leaves the loaded object unchanged, and the rows still hold the user's
            // input for correction.
            if (result.IsSuccess)
            {
                // The row values must be copied into _preferenceLimit before the service call,
                // because the service receives that object rather than the rows.
                SetListToPreferenceLimit();
                
                // Appel du Service
                saveResult = ServiceProviderHelper<IPreferenceService>.Instance.UpdatePreferenceBreedingLimit(_preferenceLimit);
                // The context is only updated when the service reports success, so the rest of the
                // application never sees limits that were not stored.
                result.Merge(saveResult);
                if (result.IsSuccess)
                {
                    // A clone of the default context is given the saved limit and offered to
                    // TryChange. The value TryChange returns is not checked here, and result.Value
                    // is left unassigned on every path.
                    BreedingPreferenceContext context = BreedingPreferenceContext.DefaultContext.Clone();
                    context.PreferenceLimit = _preferenceLimit;
                    BreedingPreferenceContext.TryChange(context);
                }
            }
            // This result holds the violations of every row and rule, plus any error from the
            // service.
            return result;
        }

        /// <summary>
        /// Vérifier les valeurs des limites des préférences.
        /// </summary>
        /// <param name="uiPreferencelimit">UI element contenant la limite des préférences.</param>
        /// <returns>BR result.</returns>
        public static BusinessResult CheckPreferenceLimitValues(UIPreferenceLimit uiPreferencelimit)
        {
            // Violations are collected into one result without stopping, so the user sees every
            // problem in the row at once. tempResult only carries the output of CheckRule until it
            // is merged.
            var businessResult = new BusinessResult();
            var tempResult = new BusinessResult();

            // The min/max comparison only applies when both blocking bounds are present; a row
            // with a single bound skips it.
            if (uiPreferencelimit.MinBlockingValue != null && uiPreferencelimit.MaxBlockingValue != null)
            {
                tempResult = CheckRule.IsGreater(uiPreferencelimit.MinBlockingValue, uiPreferencelimit.MaxBlockingValue);
                // Whatever CheckRule.IsGreater reports is attached to MaxBlockingValue, so the
                // error shows on the maximum field even though the pair is at fault.
                businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => uiPreferencelimit.MaxBlockingValue, tempResult));
            }

            // The same pairing rule applies to the two warning bounds, with violations reported on
            // MaxWarningValue.
            if (uiPreferencelimit.MinWarningValue != null && uiPreferencelimit.MaxWarningValue != null)
            {
                tempResult = CheckRule.IsGreater(uiPreferencelimit.MinWarningValue, uiPreferencelimit.MaxWarningValue);
                businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => uiPreferencelimit.MaxWarningValue, tempResult));
            }

            //id 3.1.11.2 Vérif le warning min est compris dans les alertes
            if (uiPreferencelimit.MinWarningValue != null)
            {
                // The warning minimum must lie inside the blocking range, bounds included. With a
                // null blocking bound the lifted comparison is false, so that side is not checked.
                // Example: blocking 110 to 125 with a warning minimum of 105 fails here; 110 or
                // 115 passes.
                if (uiPreferencelimit.MinWarningValue != null && uiPreferencelimit.MinWarningValue < uiPreferencelimit.MinBlockingValue)
                {
                    businessResult.AddError(() => uiPreferencelimit.MinWarningValue, BusinessErrorKindsCore.PreferenceBreedingLimitError, "Core.Breeding.Preferences.Errors.WarningsIncludedinAlerts");
                }
                else if (uiPreferencelimit.MaxBlockingValue != null && uiPreferencelimit.MinWarningValue > uiPreferencelimit.MaxBlockingValue)
                {
                    // This is reached only when the lower test passed. With blocking 110 to 125, a
                    // warning minimum of 130 is flagged. At most one error is added per warning
                    // value because of the else.
                    businessResult.AddError(() => uiPreferencelimit.MinWarningValue, BusinessErrorKindsCore.PreferenceBreedingLimitError, "Core.Breeding.Preferences.Errors.WarningsIncludedinAlerts");
                }
            }

            //id 3.1.11.1 Vérif le warning max est compris dans les alertes
            if (uiPreferencelimit.MaxWarningValue != null)
            {
                // This applies the same inclusion rule to the warning maximum. With blocking 110
                // to 125, a warning maximum of 100 fails on the lower side.
                if (uiPreferencelimit.MaxWarningValue != null && uiPreferencelimit.MaxWarningValue < uiPreferencelimit.MinBlockingValue)
                {
                    businessResult.AddError(() => uiPreferencelimit.MaxWarningValue, BusinessErrorKindsCore.PreferenceBreedingLimitError, "Core.Breeding.Preferences.Errors.WarningsIncludedinAlerts");
                }
                else if (uiPreferencelimit.MaxBlockingValue != null && uiPreferencelimit.MaxWarningValue > uiPreferencelimit.MaxBlockingValue)
                {
                    // With blocking 110 to 125, a warning maximum of 126 fails here. A value equal
                    // to 125 is accepted.
                    businessResult.AddError(() => uiPreferencelimit.MaxWarningValue, BusinessErrorKindsCore.PreferenceBreedingLimitError, "Core.Breeding.Preferences.Errors.WarningsIncludedinAlerts");
                }
            }
            
            // The result is empty when the row has no conflicting values; rows with no values at
            // all always pass.
            return businessResult;
        }

        /// <summary>
        /// Vérifier les champs obligatoires dans les tables préférences.
        /// </summary>
        /// <param name="uiPreferenceLimit">UI element de la limite de la préférence considérée.</param>
        /// <returns>BR result.</returns>
        protected BusinessResult CheckPreferenceMandatory(UIPreferenceLimit uiPreferenceLimit)
        {
            // The mandatory flag comes from the preference definitions, not from this module, so a
            // slot becomes required only if its Preference id is marked Mandatory there.
            var businessResult = new BusinessResult();

            // The definitions are loaded on every call, that is once per row during Save.
            var result = InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceDefinitions();

            // When the definitions fail to load, none of the four checks runs and the empty result
            // is returned. The load error itself is not merged into it.
            if (result.IsSuccess)
            {
                //Min bloquante
                if (uiPreferenceLimit.PreferenceMinBlockingId != null)
                {
                    // A slot with no id is never editable (see the RightType properties below) and
                    // is skipped. When no definition matches the id, the slot is treated as
                    // optional.
                    var preferenceDefinition = result.Value.FirstOrDefault(definition => definition.PreferenceId == uiPreferenceLimit.PreferenceMinBlockingId);
                    // Mandatory is compared with true, so a definition whose flag is false, or
                    // null if the property is nullable, leaves the slot optional.
                    if (preferenceDefinition != null && preferenceDefinition.Mandatory == true)
                    {
                        // Only a missing value is rejected; zero counts as filled.
                        if (uiPreferenceLimit.MinBlockingValue == null)
                        {
                            businessResult.AddError(() => uiPreferenceLimit.MinBlockingValue, BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "Core.Common.Errors.MandatoryField");
                        }
                    }
                }

                //Max bloquante
                if (uiPreferenceLimit.PreferenceMaxBlockingId != null)
                {
                    // Same lookup for the maximum blocking slot; the error is reported on
                    // MaxBlockingValue.
                    var preferenceDefinition = result.Value.FirstOrDefault(definition => definition.PreferenceId == uiPreferenceLimit.PreferenceMaxBlockingId);
                    if (preferenceDefinition != null && preferenceDefinition.Mandatory == true)
                    {
                        if (uiPreferenceLimit.MaxBlockingValue == null)
                        {
                            businessResult.AddError(() => uiPreferenceLimit.MaxBlockingValue, BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "Core.Common.Errors.MandatoryField");
                        }
                    }
                }

                //Min informative
                if (uiPreferenceLimit.PreferenceMinWarningId != null)
                {
                    // Same lookup for the minimum warning slot; the error is reported on
                    // MinWarningValue.
                    var preferenceDefinition = result.Value.FirstOrDefault(definition => definition.PreferenceId == uiPreferenceLimit.PreferenceMinWarningId);
                    if (preferenceDefinition != null && preferenceDefinition.Mandatory == true)
                    {
                        if (uiPreferenceLimit.MinWarningValue == null)
                        {
                            businessResult.AddError(() => uiPreferenceLimit.MinWarningValue, BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "Core.Common.Errors.MandatoryField");
                        }
                    }
                }

                //Max informative
                if (uiPreferenceLimit.PreferenceMaxWarningId != null)
                {
                    // Same lookup for the maximum warning slot; the error is reported on
                    // MaxWarningValue.
                    var preferenceDefinition = result.Value.FirstOrDefault(definition => definition.PreferenceId == uiPreferenceLimit.PreferenceMaxWarningId);
                    if (preferenceDefinition != null && preferenceDefinition.Mandatory == true)
                    {
                        if (uiPreferenceLimit.MaxWarningValue == null)
                        {
                            businessResult.AddError(() => uiPreferenceLimit.MaxWarningValue, BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "Core.Common.Errors.MandatoryField");
                        }
                    }
                }
            }

            // The result may hold up to four mandatory errors, one per empty required slot.
            return businessResult;
        }

        /// <summary>
        /// Vérifier les valeurs des limites des préférences entre deux valeurs.
        /// </summary>
        /// <returns>BR result.</returns>
        protected BusinessResult CheckPreferenceLimitBetweenTwoValues()
        {
            var businessResult = new BusinessResult();
            var tempResult = new BusinessResult();
            // It stays null when no row carries the weaning age id, and then the rule below is
            // skipped.
            decimal? weaningPigletsAgeMax = null;
            
            //Récuperation de l'âge maximum de sevrage
            var uiPreferencesWeaningPigletsAgeMax = CurrentEntities.Cast<UIPreferenceLimit>().Where(item => item.PreferenceMaxBlockingId == POP.Preference.WeaningPigletsAgeMaxId);
            if (uiPreferencesWeaningPigletsAgeMax.Any())
            {
                // If several rows matched, only the first would count. LoadListFromPreferenceLimit
                // creates exactly one row with this id.
                weaningPigletsAgeMax = uiPreferencesWeaningPigletsAgeMax.First().MaxBlockingValue;
            }

            //Récuperation durée de lactation
            var uiPreferenceLactationDurationMax = new UIPreferenceLimit();
            // The lactation row is kept as a whole, not just its value, because the violation must
            // be attached to a property of that row. The new UIPreferenceLimit above is a
            // placeholder used when the row is missing.
            var uiPreferencesLactationDurationMax = CurrentEntities.Cast<UIPreferenceLimit>().Where(item => item.PreferenceMaxBlockingId == POP.Preference.LactationDurationMaxId);
            if (uiPreferencesLactationDurationMax.Any())
            {
                // From here on, MaxBlockingValue refers to the row being edited in the grid, so
                // the error shows on that row.
                uiPreferenceLactationDurationMax = uiPreferencesLactationDurationMax.First();
            }

            // The rule only runs when both maxima are filled in; an empty value on either side is
            // accepted here.
            if (weaningPigletsAgeMax != null && uiPreferenceLactationDurationMax.MaxBlockingValue != null)
            {
                // The weaning age maximum is passed first and the lactation duration maximum
                // second; PreferenceLimitRule decides whether the pair is acceptable.
                tempResult = PreferenceLimitRule.CheckWeaningPigletsAgeMaxGreaterOrEqualThanLactationDurationMax(weaningPigletsAgeMax, uiPreferenceLactationDurationMax.MaxBlockingValue);
                // Any violation is reported on the lactation duration row, not on the weaning row.
                businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => uiPreferenceLactationDurationMax.MaxBlockingValue, tempResult));
            }
            // The result is empty when either value is missing or the rule raised nothing.
            return businessResult;
        }


   
        /// <summary>
        /// Charge les préférences dans  la collection liée à la vue.
        /// </summary>
        /// <returns>Collection liée.</returns>
        protected List<UIPreferenceLimit> LoadListFromPreferenceLimit()
        {
            // The list is built fresh on each call from _preferenceLimit and has a fixed shape of
            // 29 rows: 10 Intervals, 8 Numbers, 5 Ages and 6 Weights. Each non-null id field
            // decides both whether that slot can be edited and where Save writes it back. On save,
            // the value goes to whichever PreferenceLimit property PreferenceAttribute maps to
            // that id, not to the field read in the same row.
            var entities = new List<UIPreferenceLimit>();

            // Gestion de la reproduction.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 10,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.EventCovering"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.CoveringIntervalMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.EventCoveringIntervalMax // Intervalle entre deux saillies, pour un même animal. Alerte s'il y a moins de X jours entre les saillies.
            });
            // This row has a warning maximum but no warning minimum, so MinWarningValue stays
            // unset and its slot is read-only.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 20,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.BetweenTwoCoverings"),
                PreferenceMinBlockingId = POP.Preference.BetweenTwoCoveringsIntervalMinId,
                PreferenceMaxBlockingId = POP.Preference.BetweenTwoCoveringsIntervalMaxId,
                PreferenceMaxWarningId = POP.Preference.BetweenTwoCoveringsIntervalMaxWarningId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.BetweenTwoCoveringsIntervalMin, // Intervalle entre deux saillies, pour un même animal. Alerte s'il y a moins de X jours entre les saillies.
                MaxBlockingValue = (decimal?)_preferenceLimit.BetweenTwoCoveringsIntervalMax,
                MaxWarningValue = (decimal?)_preferenceLimit.BetweenTwoCoveringsIntervalMaxWarning
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 30,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CoveringUltrason"),
                PreferenceMinBlockingId = POP.Preference.CoveringProgesteroneIntervalMinId,
                PreferenceMaxBlockingId = POP.Preference.CoveringProgesteroneIntervalMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.CoveringUltrasonIntervalMin, //Intervalle entre la saillie et l'échographie. Alerte s'il y a moins de X jours entre la saillie et l'échographie.
                MaxBlockingValue = (decimal?)_preferenceLimit.CoveringUltrasonIntervalMax
            });
            // This is the only Intervals row where all four slots are editable, so both inclusion
            // checks in CheckPreferenceLimitValues apply to it.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 40,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CoveringFarrowing"),
                PreferenceMinBlockingId = POP.Preference.CoveringFarrowingIntervalMinId,
                PreferenceMaxBlockingId = POP.Preference.CoveringFarrowingIntervalMaxId,
                PreferenceMinWarningId = POP.Preference.CoveringFarrowingIntervalMinWarningId,
                PreferenceMaxWarningId = POP.Preference.CoveringFarrowingIntervalMaxWarningId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.CoveringFarrowingIntervalMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.CoveringFarrowingIntervalMax,
                MinWarningValue = (decimal?)_preferenceLimit.CoveringFarrowingIntervalMinWarning,
                MaxWarningValue = (decimal?)_preferenceLimit.CoveringFarrowingIntervalMaxWarning
            });

            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 50,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CoveringAbortion"),
                PreferenceMinBlockingId = POP.Preference.CoveringAbortionIntervalMinId,
                PreferenceMaxBlockingId = POP.Preference.CoveringAbortionIntervalMaxId,                
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.CoveringAbortionIntervalMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.CoveringAbortionIntervalMax                
            });

            // Minimum-only row: the maximum id and value are null, so the maximum cell is
            // read-only and Save writes nothing for it.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 60,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CoveringAbortionNewParity"),
                PreferenceMinBlockingId = POP.Preference.CoveringAbortionNewParityIntervalMinId,
                PreferenceMaxBlockingId = null,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.CoveringAbortionNewParityIntervalMin,
                MaxBlockingValue = null
            });

            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 65,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CoveringAbortionAdoption"),
                PreferenceMinBlockingId = POP.Preference.CoveringAbortionForAdoptionIntervalMinId,
                PreferenceMaxBlockingId = null,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.CoveringAbortionForAdoptionIntervalMin,
                MaxBlockingValue = null
            });

            // This row mixes slots: a blocking minimum and a warning maximum. The warning maximum
            // is checked against the blocking minimum only, since the blocking maximum is null.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 70,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.BetweenTwoFarrowings"),
                PreferenceMinBlockingId = POP.Preference.BetweenTwoFarrowingsIntervalMinId,
                PreferenceMaxBlockingId = null,
                PreferenceMinWarningId = null,
                PreferenceMaxWarningId = POP.Preference.BetweenTwoFarrowingsIntervalMaxWarningId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.BetweenTwoFarrowingsIntervalMin,
                MaxBlockingValue = null,
                MinWarningValue = null,
                MaxWarningValue = (decimal?)_preferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning
            });

            // CheckPreferenceLimitBetweenTwoValues finds this row through its
            // LactationDurationMaxId and attaches the weaning/lactation violation to its
            // MaxBlockingValue.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 80,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.LactationDuration"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.LactationDurationMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.LactationDurationMax // Durée de lactation standard.
            });

            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 90,
                Kind = PreferenceLimitKind.Intervals,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.NumberOfDaysToSowConsideredPregnant"),
                PreferenceMinBlockingId = POP.Preference.NumberOfDaysToSowConsideredPregnantMinId,
                PreferenceMaxBlockingId = null,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.NumberOfDaysToSowConsideredPregnantMin,
                MaxBlockingValue = null
            });

            //Gestion des mise bas.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 10,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CyclesNumber"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.CyclesNumberMaxId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.CyclesMaxNumber // Nombre de cycles maximum.
            });
            // Numbers rows have no unit (Unit is null); each shown value is a count.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 20,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.NoCoveringsByParity"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.NbrMaxCoveringsByCycleId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.CoveringsByParityMaxNumber // Nombre de saillies maximum par cycle.
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 30,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.TotalBornAndMummifiedNumber"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.TotalBornAndMummifiedNbrMaxId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.TotalBornAndMummifiedNumberMax // Nombre de nés totaux maximum par portée.
            });
            // Warning-only row: only the warning maximum can be edited, and it is never limited by
            // a blocking range because both blocking values are null.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 40,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.LivebornNumber"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = null,
                PreferenceMinWarningId = null,
                PreferenceMaxWarningId = POP.Preference.LivebornNbrMaxWarningId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = null,
                MinWarningValue = null,
                MaxWarningValue = (decimal?)_preferenceLimit.LivebornNumberMaxWarning        
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 50,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.StillbornNumber"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = null,
                PreferenceMinWarningId = null,
                PreferenceMaxWarningId = POP.Preference.StillbornNbrMaxWarningId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = null,
                MinWarningValue = null,
                MaxWarningValue = (decimal?)_preferenceLimit.StillbornNumberMaxWarning      
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 60,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.AdoptedOrRemovedNumber"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.AdoptedOrRemovedNbrMaxId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.AdoptedOrRemovedNumberMax  
            });
            // The warning maximum of this row must not exceed the blocking maximum, according to
            // CheckPreferenceLimitValues.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 70,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.NoWeanedBy"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.WeanedByMaxNbrMaxId,
                PreferenceMinWarningId = null,
                PreferenceMaxWarningId = POP.Preference.WeanedByMaxNbrMaxWarningId,
                Unit = null,
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.WeanedByMaxNumber,
                MinWarningValue = null,
                MaxWarningValue = (decimal?)_preferenceLimit.WeanedByMaxNumberWarning        
            });

            // Both blocking bounds are set, so the min/max pairing check applies to this row.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 80,
                Kind = PreferenceLimitKind.Numbers,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.TotalTeatsNumber"),
                PreferenceMinBlockingId = POP.Preference.TattooingTeatsNumberMinId,
                PreferenceMaxBlockingId = POP.Preference.TattooingTeatsNumberMaxId,
                PreferenceMinWarningId = null,
                PreferenceMaxWarningId = null,
                Unit = null,
                MinBlockingValue = (decimal?)_preferenceLimit.TattooingTeatsNumberMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.TattooingTeatsNumberMax,
                MinWarningValue = null,
                MaxWarningValue = null
            });
            //Gestion des entrées en élevage.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 10,
                Kind = PreferenceLimitKind.Ages,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.BreederAnimalEntry"),
                PreferenceMinBlockingId = POP.Preference.BreederEntryAgeMinId,
                PreferenceMaxBlockingId = POP.Preference.BreederEntryAgeMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.BreederEntryAgeMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.BreederEntryAgeMax // Age de mise à la reproduction.
            });
            // Ages rows are expressed in days, using the same unit resource as the Intervals rows.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 20,
                Kind = PreferenceLimitKind.Ages,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.GiltFirstCovering"),
                PreferenceMinBlockingId = POP.Preference.GiltFirstCoveringAgeMinId,
                PreferenceMaxBlockingId = null,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.GiltFirstCoveringAgeMin,
                MaxBlockingValue = null
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 30,
                Kind = PreferenceLimitKind.Ages,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.BoarFirstCovering"),
                PreferenceMinBlockingId = POP.Preference.BoarFirstCoveringAgeMinId,
                PreferenceMaxBlockingId = null,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.BoarFirstCoveringAgeMin,
                MaxBlockingValue = null
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 40,
                Kind = PreferenceLimitKind.Ages,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.FirstFarrowing"),
                PreferenceMinBlockingId = POP.Preference.FirstFarrowingAgeMinId,
                PreferenceMaxBlockingId = POP.Preference.FirstFarrowingAgeMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = (decimal?)_preferenceLimit.FirstFarrowingAgeMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.FirstFarrowingAgeMax
            });
            // CheckPreferenceLimitBetweenTwoValues reads this row's MaxBlockingValue as the
            // maximum weaning age through its WeaningPigletsAgeMaxId.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 50,
                Kind = PreferenceLimitKind.Ages,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.WeaningPiglets"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.WeaningPigletsAgeMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForDay"),
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.WeaningPigletsAgeMax // Age maximum de sevrage.
            });

            //Gestion des entrées en élevage.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 10,
                Kind = PreferenceLimitKind.Weights,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.GiltEntry"),
                PreferenceMinBlockingId = POP.Preference.GiltEntryWeightMinId,
                PreferenceMaxBlockingId = POP.Preference.GiltEntryWeightMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForKilogram"),
                MinBlockingValue = (decimal?)_preferenceLimit.GiltEntryWeightMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.GiltEntryWeightMax
            });
            // Weights rows use the kilogram unit resource instead of the day resource.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 20,
                Kind = PreferenceLimitKind.Weights,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.BoarEntry"),
                PreferenceMinBlockingId = POP.Preference.BoarEntryWeightMinId,
                PreferenceMaxBlockingId = POP.Preference.BoarEntryWeightMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForKilogram"),
                MinBlockingValue = (decimal?)_preferenceLimit.BoarEntryWeightMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.BoarEntryWeightMax
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 30,
                Kind = PreferenceLimitKind.Weights,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CullSow"),
                PreferenceMinBlockingId = POP.Preference.CullSowWeightMinId,
                PreferenceMaxBlockingId = POP.Preference.CullSowWeightMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForKilogram"),
                MinBlockingValue = (decimal?)_preferenceLimit.CullSowWeightMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.CullSowWeightMax
            });
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 40,
                Kind = PreferenceLimitKind.Weights,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.CullBoar"),
                PreferenceMinBlockingId = POP.Preference.CullBoarWeightMinId,
                PreferenceMaxBlockingId = POP.Preference.CullBoarWeightMaxId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForKilogram"),
                MinBlockingValue = (decimal?)_preferenceLimit.CullBoarWeightMin,
                MaxBlockingValue = (decimal?)_preferenceLimit.CullBoarWeightMax
            });

            // The three values here are assigned without a cast, unlike the other rows. The
            // warning bounds must fall within the range up to the blocking maximum, and there is
            // no blocking minimum to check against.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 50,
                Kind = PreferenceLimitKind.Weights,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.BirthWeight"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.LivebornWeightMaxId,
                PreferenceMinWarningId = POP.Preference.LivebornWeightMinWarningId,
                PreferenceMaxWarningId = POP.Preference.LivebornWeightMaxWarningId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForKilogram"),
                MinBlockingValue = null,
                MaxBlockingValue = _preferenceLimit.LivebornWeightMax,
                MinWarningValue = _preferenceLimit.LivebornWeightMinWarning,
                MaxWarningValue = _preferenceLimit.LivebornWeightMaxWarning
            });
            
            // Same layout as the birth weight row: blocking maximum plus both warning bounds, with
            // the casts written out.
            entities.Add(new UIPreferenceLimit()
            {
                SortNumber = 60,
                Kind = PreferenceLimitKind.Weights,
                PreferenceName = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.WeanedWeight"),
                PreferenceMinBlockingId = null,
                PreferenceMaxBlockingId = POP.Preference.WeanedWeightMaxId,
                PreferenceMinWarningId = POP.Preference.WeanedWeightMinWarningId,
                PreferenceMaxWarningId = POP.Preference.WeanedWeightMaxWarningId,
                Unit = ApplicationResources.Instance.GetString("Core.Breeding.Preferences.InputPreferenceLimitForm.ShortExprForKilogram"),
                MinBlockingValue = null,
                MaxBlockingValue = (decimal?)_preferenceLimit.WeanedWeightMax,
                MinWarningValue = (decimal?)_preferenceLimit.WeanedWeightMinWarning,
                MaxWarningValue = (decimal?)_preferenceLimit.WeanedWeightMaxWarning
            });

            // The returned list becomes the collection bound to the grid; Load puts it in
            // result.Value.
            return entities;
        }

        /// <summary>
        /// Charge les préférences depuis la collection liée à la vue.
        /// </summary>
        protected void SetListToPreferenceLimit()
        {
            // Each slot with an id is written back, including null values, so clearing a cell
            // clears a nullable property. Slots without an id leave _preferenceLimit untouched.
            foreach (UIPreferenceLimit uiPreferenceLimit in CurrentEntities)
            {
                // Rows are processed in collection order and each id appears in one row, so no
                // property is written twice by different rows.
                if (uiPreferenceLimit.PreferenceMinBlockingId != null)
                {
                    SetPreferenceValue(_preferenceLimit, uiPreferenceLimit.PreferenceMinBlockingId.Value, uiPreferenceLimit.MinBlockingValue);
                }
                if (uiPreferenceLimit.PreferenceMaxBlockingId != null)
                {
                    SetPreferenceValue(_preferenceLimit, uiPreferenceLimit.PreferenceMaxBlockingId.Value, uiPreferenceLimit.MaxBlockingValue);
                }
                if (uiPreferenceLimit.PreferenceMinWarningId != null)
                {
                    SetPreferenceValue(_preferenceLimit, uiPreferenceLimit.PreferenceMinWarningId.Value, uiPreferenceLimit.MinWarningValue);
                }
                if (uiPreferenceLimit.PreferenceMaxWarningId != null)
                {
                    SetPreferenceValue(_preferenceLimit, uiPreferenceLimit.PreferenceMaxWarningId.Value, uiPreferenceLimit.MaxWarningValue);
                }
            }
        }

        /// <summary>
        /// Affecter la valeur à la préférence de type entier.
        /// </summary>        
        /// <param name="preferenceLimit">préférence de limites d'affichage.</param>
        /// <param name="preferenceId">Identifiant de la préférence.</param>
        /// <param name="value">Value de la valeur de la préférence.</param>
        protected static void SetPreferenceValue(PreferenceLimit preferenceLimit, Preference preferenceId, decimal? value)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            // The target property is found from the Preference id through PreferenceAttribute on
            // the concrete runtime type, so properties declared on a subclass of PreferenceLimit
            // can also be reached.
            var propertyInfo = PreferenceAttribute.GetPropertyInfo(preferenceId, preferenceLimit.GetType());
            // When no property carries the id, the value is silently dropped and no error is
            // reported.
            if (propertyInfo == null)
            {
                return;
            }

            // The conversion depends on the property type; a property of any other type is left
            // unchanged.
            if (propertyInfo.PropertyType == typeof(int))
            {
                // Converting decimal to int truncates toward zero, so 12.7 is stored as 12. A null
                // value makes .Value throw InvalidOperationException, and a value outside the int
                // range throws OverflowException.
                propertyInfo.SetValue(preferenceLimit, (int)(value.Value), null);
            }
            else if (propertyInfo.PropertyType == typeof(int?))
            {
                // This truncates the same way, but null stays null, so an empty cell clears the
                // property.
                propertyInfo.SetValue(preferenceLimit, (int?)value, null);
            }
            else if (propertyInfo.PropertyType == typeof(decimal))
            {
                // A null value throws InvalidOperationException here, since a non-nullable decimal
                // cannot hold it.
                propertyInfo.SetValue(preferenceLimit, value.Value, null);
            }
            else if (propertyInfo.PropertyType == typeof(decimal?))
            {
                // The nullable decimal is stored as it is, without conversion or rounding.
                propertyInfo.SetValue(preferenceLimit, value, null);
            }
        }

        #region Accès en lecture/écriture sur tel ou tel champ modifiable

        /// <summary>
        /// Gère le droit d'écriture du champ de la valeur interne
        /// de la valeur bloquante minimale.
        /// </summary>        
        public RightType MinBlockingValueRightType
        {
            get
            {
                // A slot is writable only when a row is selected and that row has a Preference id
                // for it. With no current row, or a null id such as the blocking minimum of the
                // lactation duration row, the slot is read-only.
                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.PreferenceMinBlockingId != null)
                {
                    return RightType.Write;
                }
                return RightType.Read;
            }
        }

        /// <summary>
        /// Gère le droit d'écriture du champ de la valeur interne
        /// de la valeur bloquante maximale.
        /// </summary>        
        public RightType MaxBlockingValueRightType
        {
            get
            {
                // The same rule for the blocking maximum: for example, minimum-only rows such as
                // gilt first covering age get Read here.
                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.PreferenceMaxBlockingId != null)
                {
                    return RightType.Write;
                }
                return RightType.Read;
            }
        }

        /// <summary>
        /// Gère le droit d'écriture du champ de la valeur interne
        /// de la valeur informative minimale.
        /// </summary>        
        public RightType MinWarningValueRightType
        {
            get
            {
                // The same rule for the warning minimum, which only a few rows define
                // (covering/farrowing interval, birth weight, weaned weight).
                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.PreferenceMinWarningId != null)
                {
                    return RightType.Write;
                }
                return RightType.Read;
            }
        }

        /// <summary>
        /// Gère le droit d'écriture du champ de la valeur interne
        /// de la valeur informative maximale.
        /// </summary>       
        public RightType MaxWarningValueRightType
        {
            get
            {
                // The same rule for the warning maximum; warning-only rows such as the liveborn
                // and stillborn counts get Write here and Read for every other slot.
                if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.PreferenceMaxWarningId != null)
                {
                    return RightType.Write;
                }
                return RightType.Read;
            }
        }


        #endregion


        /// <summary>
        /// This is the single PreferenceLimit shared by Load, the row mapping and Save. It starts
        /// empty, is replaced on a successful load, is mutated in place by
        /// SetListToPreferenceLimit, and is then sent to the service and placed in the context.
        /// </summary>
        PreferenceLimit _preferenceLimit = new PreferenceLimit();
    }
}
