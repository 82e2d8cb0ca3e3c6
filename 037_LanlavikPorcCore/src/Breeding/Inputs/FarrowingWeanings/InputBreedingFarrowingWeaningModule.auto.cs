/*
 * Decides, for the farrowing and weaning input list, which columns and buttons are shown and how
 * much access they give, and derives totals and averages over the listed rows. Most access
 * properties turn the production unit's input preferences into a RightType. For a row that is
 * already saved, several of them also keep a column visible when that row already holds a value,
 * so existing data stays visible after a preference is switched off. InitDataTotal registers named
 * sums on CurrentItems.DataTotal, and the average properties read those sums back by the same
 * keys, so it must run before any average is read. Two private helpers resolve a localization's
 * full path code and a default weaned total weight.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Totalization;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Rights;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// module InputBreedingFarrowingWeaning
    /// module de saisie des mises bas/sevrages
    /// </summary>
    public  partial class InputBreedingFarrowingWeaningModule : POInputListModule<BreedingFarrowingWeaning, BreedingFarrowingWeaningView>
    {
        #region  proprietes

        /// <summary>
        /// Droit d'accès sur la liste des batchs des mises bas
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType FarrowingBatchRightType
        {
            get
            {
                // The farrowing batch column is visible in two batch modes: OneOnly and
                // OneForFarrowingAndSeveral. In OneOnly mode the batch is therefore entered on the
                // farrowing side and not on the weaning side.
                return RightTypeHelper.VisibilityToRightType(
                    this.PreferenceBatchesManagement.BatchesManagementMode
                    == BatchesManagementMode.OneOnly
                    || this.PreferenceBatchesManagement.BatchesManagementMode
                       == BatchesManagementMode.OneForFarrowingAndSeveral);
            }
        }

        /// <summary>
        /// Droit d'accès sur la liste des batchs des sevrages
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType WeaningBatchRightType
        {
            get
            {
                // Only OneForWeaningAndSeveral shows the weaning batch column, so no batch mode
                // shows both batch columns at once.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceBatchesManagement.BatchesManagementMode
                        == BatchesManagementMode.OneForWeaningAndSeveral);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de l'opérateur
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType OperatorRightType
        {
            get
            {
                // Depends only on the production unit preference, not on the current row, so it
                // carries no CurrentPosition dependency.
                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputEventOperator);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de lot des truies
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsGroupRightType
        {
            get
            {
                // Like the operator column, this comes straight from a single preference flag and
                // is the same for every row.
                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputSowGroup);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de nombre de mort nés
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType StillbornNumberRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputStillborn);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne du nombre total né
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType TotalBornNumberRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputTotalBorn);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne du nombre de vif mâle (préférence)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceMaleLivebornNumberRightType
        {
            get
            {
                // Gives the bare preference value, with no rule for the current row. A new row
                // relies on this value alone.
                return RightTypeHelper.VisibilityToRightType(
                    this.PreferenceInputProductionUnit.IsInputMaleLiveborn);
            }
        }
        /// <summary>
        /// Droit d'accès sur la colonne du nombre de vif mâle
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType MaleLivebornNumberRightType
        {
            get
            {
                // Rule shared by the row-aware access properties: with no current row, or on a row
                // being added or just added, only the preference decides. A new row has no earlier
                // value that needs to stay visible.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputMaleLiveborn);
                }

                // For a saved row the column also shows when the row was recorded with a male
                // liveborn count, but only if female liveborn input is off. Example: preference
                // off, InitialMaleLivebornNumber = 5, female input off gives visible. The same row
                // with female input on gives hidden.
                return
                    RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputMaleLiveborn
                                                          || (
                                                                 this.CurrentItems.CurrentItem
                                                                     .InitialMaleLivebornNumber.HasValue
                                                                 && !this.PreferenceInputProductionUnit
                                                                         .IsInputFemaleLiveborn));
            }
        }
        /// <summary>
        /// Droit d'accès sur la colonne du nombre de vif femelle (préférence)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceFemaleLivebornNumberRightType
        {
            get
            {
                // Gives the bare female liveborn preference. Unlike the male column, there is no
                // row-aware variant here.
                return RightTypeHelper.VisibilityToRightType(
                    this.PreferenceInputProductionUnit.IsInputFemaleLiveborn);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de nombre de gardé (préférence)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceKeptNumberRightType
        {
            get
            {
                return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputKept);
            }
        }
        /// <summary>
        /// Droit d'accès sur la colonne de nombre de gardé
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType KeptNumberRightType
        {
            get
            {
                // With no current row, or on a new row, the kept column follows the IsInputKept
                // preference alone.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputKept);
                }

                // For a saved row, an initial kept number keeps the column visible even with the
                // preference off. Example: IsInputKept false, InitialKeptNumber = 3 gives visible,
                // InitialKeptNumber null gives hidden.
                return
                    RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputKept
                                                          || (
                                                                 this.CurrentItems.CurrentItem
                                                                     .InitialKeptNumber.HasValue));
            }
        }
        /// <summary>
        /// Droit d'accès sur la colonne de nombre de momifié (préférence)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceMummifiedNumberRightType
        {
            get
            {
                // Preference-only version of the mummified column rule, independent of the current
                // row.
                return RightTypeHelper.VisibilityToRightType(
                    this.PreferenceInputProductionUnit.IsInputMummified);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de nombre de momifié
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType MummifiedNumberRightType
        {
            get
            {
                // New or absent rows use the mummified preference alone.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputMummified);
                }

                // A saved row with an initial mummified count keeps the column visible after the
                // preference is turned off.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputMummified
                        || this.CurrentItems.CurrentItem.InitialMummifiedNumber.HasValue);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne du poids de vif (préférence)
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType PreferenceLivebornWeightRightType
        {
            get
            {
                // Preference-only version of the liveborn weight rule.
                return RightTypeHelper.VisibilityToRightType(
                    this.PreferenceInputProductionUnit.IsInputLivebornWeight);
            }
        }
        /// <summary>
        /// Droit d'accès sur la colonne du poids de vif
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType LivebornWeightRightType
        {
            get
            {
                // The same new-row rule applies to the liveborn weight column.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputLivebornWeight);
                }

                // For a saved row, an initial liveborn total weight keeps the weight column
                // visible whatever the preference says.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputLivebornWeight
                        || this.CurrentItems.CurrentItem.InitialLivebornTotalWeight.HasValue);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne du dernier événement de mise bas (visible en ajout uniquement)
        /// </summary>
        [DependOn("CurrentItems.CurrentItem.IsAdding")]
        [DependOn("CurrentItems.CurrentItem.IsAdded")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType FarrowingLastEventRightType
        {
            get
            {
                // Unlike the other columns, no preference is involved: visible only while the
                // current row is being added or was just added, and hidden when there is no
                // current row.
                return
                    RightTypeHelper.VisibilityToRightType((this.CurrentItems.CurrentItem != null)
                                                          && (this.CurrentItems.CurrentItem.IsAdding
                                                              || this.CurrentItems.CurrentItem.IsAdded));
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne du nombre de porcelets morts mis bas
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType PigletsMortalitiesRightType
        {
            get
            {
                // A null IsInputDeadPiglets counts as false. The column still appears when the
                // current row already carries piglet mortality values, so recorded deaths stay
                // visible with the preference off.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false)
                        || (this.CurrentItems.CurrentItem != null
                            && !this.CurrentItems.CurrentItem.PigletMortalityValues.IsNullOrEmpty()));
            }
        }

        /// <summary>
        /// Droit d'accès sur les boutons des porcelets morts
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public ButtonKinds PigletsMortalitiesButtonKinds
        {
            get
            {
                // The buttons allow modification only when dead piglet input is enabled. Otherwise
                // they fall back to Consultation, including when the preference is null.
                if (this.PreferenceInputProductionUnit.IsInputDeadPiglets.GetValueOrDefault(false))
                {
                    return ButtonKinds.Modification;
                }

                // Pairs with PigletsMortalitiesRightType: a row with existing mortality values can
                // show its buttons with the preference off, in this consultation kind.
                return ButtonKinds.Consultation;
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne des truies à mettre bas
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType SowsToFarrowRightType
        {
            get
            {
                // The sows-to-farrow column follows the covering event input preference and does
                // not depend on the current row.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputCoveringEvent);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de la localisation de mise bas
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType FarrowingLocalizationRightType
        {
            get
            {
                // New or absent rows use the localization preference alone.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputLocalization);
                }

                // For a saved row, a stored farrowing localization id keeps the column visible.
                // Weaning localization does not count here; it has its own property.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputLocalization
                        || this.CurrentItems.CurrentItem.FarrowingLocalizationId.HasValue);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne de la localisation de sevrage
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType WeaningLocalizationRightType
        {
            get
            {
                // The same new-row rule applies, driven by the shared IsInputLocalization
                // preference.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.IsInputLocalization);
                }

                // Only the weaning localization id of the saved row can override a disabled
                // preference here.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputLocalization
                        || this.CurrentItems.CurrentItem.WeaningLocalizationId.HasValue);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne opérateur/localisation de mise bas
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType EventFarrowingOperatorLocalizationRightType
        {
            get
            {
                // The combined operator/localization column shows as soon as either of the two
                // preferences is on.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputEventOperator
                        || this.PreferenceInputProductionUnit.IsInputLocalization);
                }

                // For a saved row, only a stored farrowing localization id forces the column
                // visible. An operator value on the row plays no part.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputEventOperator
                        || this.PreferenceInputProductionUnit.IsInputLocalization
                        || this.CurrentItems.CurrentItem.FarrowingLocalizationId.HasValue);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne opérateur/localisation de sevrage
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType EventWeaningOperatorLocalizationRightType
        {
            get
            {
                // Mirrors the farrowing combined column, with the same two preferences on new
                // rows.
                if (this.CurrentItems.CurrentItem == null
                    || this.CurrentItems.CurrentItem.IsAdded
                    || this.CurrentItems.CurrentItem.IsAdding)
                {
                    return RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputEventOperator
                        || this.PreferenceInputProductionUnit.IsInputLocalization);
                }

                // For a saved row, a stored weaning localization id is what keeps this combined
                // column visible with both preferences off.
                return
                    RightTypeHelper.VisibilityToRightType(
                        this.PreferenceInputProductionUnit.IsInputEventOperator
                        || this.PreferenceInputProductionUnit.IsInputLocalization
                        || this.CurrentItems.CurrentItem.WeaningLocalizationId.HasValue);
            }
        }

        /// <summary>
        /// Droit d'accès sur la colonne des tatouages
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("ProductionUnitChanged")]
        public RightType TattooingRightType
        {
            get
            {
                // Combines the right granted on the tattooing input function with the Farrowing
                // flag of the tattooing preference and keeps the more restrictive of the two. A
                // user with full function rights still loses the column when the flag is missing,
                // and the flag cannot widen a lower function right.
                return RightTypeHelper.GetMoreRestritive(
                    FunctionManager.Instance.GetFunction("Ribbon_Re_Genetic_InputTattooingFarrowing").RightType,
                    RightTypeHelper.VisibilityToRightType(this.PreferenceInputProductionUnit.InputFormTattooings
                        .HasFlag(PreferenceInputFormTattooingKind.Farrowing)));
            }
        }
        #endregion

        #region  Methodes

        /// <summary>
        /// Retourne le nom complet d'une localisation
        /// </summary>
        /// <param name="localizationId">identifiant de la localisation</param>
        /// <returns>Le nom complet de la localisation</returns>
        private string LocalizationFullPathCode(Guid localizationId)
        {
            // Asks the localization data provider for the full path code of the given id. The
            // result carries a success flag rather than a bare string.
            var result = this.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description)
                             .GetFullPathCode(localizationId);
            // CheckBusinessResult is called before the success test, so a failed lookup is handed
            // to it before the method quietly returns null.
            this.CheckBusinessResult(result);
            if (!result.IsSuccess)
            {
                // Callers get null on failure and must treat it as "no path" rather than an empty
                // code.
                return null;
            }
            return result.Value;
        }

        /// <summary>
        /// Returns a total weaned weight. When a weaned count is given and the default input values
        /// define a weaned average weight, the total is count × average, replacing the weight
        /// passed in. Otherwise the passed weight is returned unchanged. Example: 10 weaned with a
        /// 6.5 default average gives 65. A null count returns weanedTotalWeight as is.
        /// </summary>
        private decimal? CalculateWeanedTotalWeight(int? weanedByNumber, decimal? weanedTotalWeight)
        {
            if (weanedByNumber.HasValue && InputDefaultValue != null)
            {
                // A missing InputDefaultValue or a null default average skips the computation.
                // This is what keeps a weight the user typed when no default exists.
                decimal? weanedAverageWeight = InputDefaultValue.WeanedAverageWeight;
                if (weanedAverageWeight.HasValue)
                {
                    decimal averageWeight = InputDefaultValue.WeanedAverageWeight.Value;
                    return weanedByNumber * averageWeight;
                }
            }

            return weanedTotalWeight;
        }

        /// <summary>
        /// Initialisation des TotalSum dans la liste des totaux
        /// A faire impérativement dans le constructeur
        /// </summary>
        private void InitDataTotal()
        {
            // Each sum is registered under a key and the name of the view property it totals. The
            // average properties below read "LivebornTotalWeightSum" and "WeanedTotalWeightSum"
            // back by key, so renaming a key breaks them and makes them return 0 or fail.
            this.CurrentItems.DataTotal.AddSum("LivebornNumberSum", BreedingFarrowingWeaningView.LivebornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("TotalBornNumberSum", BreedingFarrowingWeaningView.TotalBornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("StillbornNumberSum", BreedingFarrowingWeaningView.StillbornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("MummifiedNumberSum", BreedingFarrowingWeaningView.MummifiedNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("MaleLivebornNumberSum", BreedingFarrowingWeaningView.MaleLivebornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("FemaleLivebornNumberSum", BreedingFarrowingWeaningView.FemaleLivebornNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("AdoptedNumberSum", BreedingFarrowingWeaningView.AdoptedNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("RemovedNumberSum", BreedingFarrowingWeaningView.RemovedNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("DeadNumberSum", BreedingFarrowingWeaningView.DeadNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("KeptNumberSum", BreedingFarrowingWeaningView.KeptNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("LivebornTotalWeightSum", BreedingFarrowingWeaningView.LivebornTotalWeightProperty.Name);
            // The tattooing and total piglets age sums use literal property names instead of the
            // view's property descriptors, so they must match the row property names exactly.
            this.CurrentItems.DataTotal.AddSum("TattooingNumberSum", "TattooingNumber");
            this.CurrentItems.DataTotal.AddSum("WeanedByNumberSum", BreedingFarrowingWeaningView.WeanedByNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("WeanedOfNumberSum", BreedingFarrowingWeaningView.WeanedOfNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("PartialWeanedByNumberSum", BreedingFarrowingWeaningView.PartialWeanedByNumberProperty.Name);
            this.CurrentItems.DataTotal.AddSum("WeanedTotalWeightSum", BreedingFarrowingWeaningView.WeanedTotalWeightProperty.Name);
            this.CurrentItems.DataTotal.AddSum("TotalPigletsAgeSum", "TotalPigletsAge");
        }

        /// <summary>
        /// Moyenne du poids de vif moyen à la mise-bas des données.
        /// Effectué sur le nombre d'éléments ayant poids de vif défini.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.LivebornTotalWeightSum")]
        [DependOn("CurrentItems.Count")]
        public decimal LivebornTotalWeightAverage
        { 
            get
            {
                // Averages the liveborn total weight per row, counting only rows that have a
                // weight. Returns 0 when the list is null or empty, has no totals, or no row has a
                // weight, which also avoids a division by zero.
                var result = 0m;
                if (!this.CurrentItems.IsNullOrEmpty() && this.CurrentItems.HasDataTotal)
                {
                    if (this.CurrentItems.Where(item => item.LivebornTotalWeight.HasValue).Count() > 0)
                    {
                        // Divides the registered weight sum by the number of weighted rows.
                        // Example: rows weighing 30, none and 40, with a registered sum of 70,
                        // give 70 / 2 = 35.
                        result = this.CurrentItems.DataTotal.GetTotal("LivebornTotalWeightSum").GetValueOrDefault() /
                                 this.CurrentItems.Where(item => item.LivebornTotalWeight.HasValue).Count();
                    }
                }
                return result;
            }

        }

        /// <summary>
        /// Moyenne du poids de vif moyen à la mise-bas des données.
        /// Effectué sur le nombre de porcelets nés vifs.
        /// </summary>
        [DependOn("CurrentItems.DataTotal.LivebornTotalWeightSum")]
        [DependOn("CurrentItems.DataTotal.LivebornNumberSum")]
        public decimal LivebornAverageWeightAverage
        {
            get
            {
                // Gives a per-piglet weight rather than a per-row one. The weight sum is divided
                // by the liveborn numbers of the rows that have a weight, so rows without a weight
                // add no piglets to the divisor.
                if (this.CurrentItems != null && this.CurrentItems.HasDataTotal)
                {
                    // Example: rows (30 kg, 12 liveborn), (40 kg, 14 liveborn) and (no weight, 10
                    // liveborn) give 26 piglets. With a registered sum of 70 the result is 70 / 26
                    // ≈ 2.69.
                    var sum = this.CurrentItems.Where(item => item.LivebornTotalWeight.HasValue).Sum(item => item.LivebornNumber);
                    // A zero or missing piglet sum returns 0 instead of dividing. An empty list
                    // lands here too, because only null is ruled out above.
                    if (sum.GetValueOrDefault() > 0)
                    {
                        // A missing registered total is read as 0, so the result is 0 rather than
                        // null.
                        return (this.CurrentItems.DataTotal.GetTotal("LivebornTotalWeightSum") ??
                                0m) / sum.Value;
                    }
                    return 0m;
                }
                return 0m;
            }
        }

        /// <summary>
        /// Moyenne du poids de vif total (Pour les sevrées uniquement)
        /// </summary>
        [DependOn("CurrentItems.DataTotal.WeanedTotalWeightSum")]
        [DependOn("CurrentItems.Count")]
        public decimal WeanedTotalWeightAverage
        {
            get
            {
                // Same pattern as LivebornTotalWeightAverage, applied to weaned weight: the result
                // is 0 for a null or empty list, no totals, or no row with a weaned weight.
                if (this.CurrentItems != null && this.CurrentItems.Count > 0 && this.CurrentItems.HasDataTotal)
                {
                    if (this.CurrentItems.Any(item => item.WeanedTotalWeight.HasValue))
                    {
                        // The weaned weight sum is divided by the number of rows with a weaned
                        // weight. Example: weights 60, none and 72, with a sum of 132, give 132 /
                        // 2 = 66.
                        return ((this.CurrentItems.DataTotal.GetTotal("WeanedTotalWeightSum") ?? 0)/
                                this.CurrentItems.Where(item => item.WeanedTotalWeight.HasValue).ToList().Count);
                    }
                    return 0;
                }
                return 0;
            }
        }
        #endregion

    }
}
