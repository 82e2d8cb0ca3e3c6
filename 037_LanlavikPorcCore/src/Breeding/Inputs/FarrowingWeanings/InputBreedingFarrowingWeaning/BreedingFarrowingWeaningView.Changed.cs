/*
 * Property-change handlers for the farrowing and weaning input view, keeping the piglet counts
 * consistent and filling in derived values. Each handler reads the new value from e.CurrentValue,
 * reads the other counts from e.EntityView, and writes derived properties back to it. The
 * production unit's input preferences decide which count is entered and which one is computed. The
 * female liveborn, male liveborn, total born and stillborn handlers act only on the
 * UpdatingEntityPropertyChanged trigger, while the other handlers act on any trigger. A weaning
 * date change also looks up the default batch and recomputes the piglets' age.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
    public partial class BreedingFarrowingWeaningView : EntityViewBase<BreedingFarrowingWeaning>
    {
        private static void LivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            int? LivebornNumber = e.CurrentValue;
            if (LivebornNumber != null)
            {
                // When neither male nor female liveborn is an input field, female is derived from
                // the known male count, the same as when male is the input field. For example,
                // liveborn 12 and male 5 give female 7.
                if (!e.EntityView.PreferenceInputProductionUnit.IsInputMaleLiveborn && !e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn && e.EntityView.MaleLivebornNumber != null)
                {
                    e.EntityView.FemaleLivebornNumber = e.CurrentValue.Value - e.EntityView.MaleLivebornNumber.Value;
                }
                else if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLiveborn && e.EntityView.MaleLivebornNumber != null)
                {
                    e.EntityView.FemaleLivebornNumber = e.CurrentValue.Value - e.EntityView.MaleLivebornNumber.Value;
                }
                else if (e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn && e.EntityView.FemaleLivebornNumber != null)
                {
                    e.EntityView.MaleLivebornNumber = e.CurrentValue.Value - e.EntityView.FemaleLivebornNumber.Value;
                }

                // Total born takes priority over stillborn. For example, total 14 and liveborn 12
                // give stillborn 2. Otherwise stillborn 2 plus liveborn 12 gives total 14. If
                // neither field is an input or has a value, both are left unchanged.
                if (e.EntityView.PreferenceInputProductionUnit.IsInputTotalBorn && e.EntityView.TotalBornNumber != null)
                {
                    e.EntityView.StillbornNumber = e.EntityView.TotalBornNumber - e.CurrentValue;
                }
                else if (e.EntityView.PreferenceInputProductionUnit.IsInputStillborn && e.EntityView.StillbornNumber != null)
                {
                    e.EntityView.TotalBornNumber = e.EntityView.StillbornNumber + e.CurrentValue;
                }

                // not for the update, in this case we have no dialog newly waning
                if (e.EntityView.IsAdded || e.EntityView.IsAdding)
                {
                    #region BusinessRule related to field Adopted,Removed,Dead
                    // set the weanby field if it is found in the business rules
                    if (e.EntityView.PreferenceInputProductionUnit.AdoptedRemovedDeadInputMode == AdoptedRemovedDeadInputMode.ByLiveBorn)
                    {
                        // Dead, adopted and removed counts that are still empty are treated as 0
                        // in the balance. The two trailing arguments are passed as 0.
                        int livebornNumber = e.CurrentValue.Value;
                        int deadNumber = e.EntityView.DeadNumber ?? 0;
                        int adoptedNumber = e.EntityView.AdoptedNumber ?? 0;
                        int RemovedNumber = e.EntityView.RemovedNumber ?? 0;
                        int weanbyNumberResult = BreedingWeaningRule.CalculateBalanceStandardWeaning(livebornNumber, deadNumber, adoptedNumber, RemovedNumber, 0, 0);
                        // A negative balance is not written, so WeanedByNumber keeps its previous
                        // value.
                        if (weanbyNumberResult >= 0)
                            e.EntityView.WeanedByNumber = weanbyNumberResult;
                    }
                    #endregion
                }
            }
        }

        private static void FemaleLivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            // Only an edit of the entity property recomputes the male count.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UpdatingEntityPropertyChanged)
            {
                if (e.EntityView.PreferenceInputProductionUnit.IsInputFemaleLiveborn)
                {
                    // If the record had a female count to begin with and the field is now cleared,
                    // the count is set back to 0 rather than left empty.
                    int? InitialFemaleLivebornNumber = e.EntityView.InitialFemaleLivebornNumber;
                    if (InitialFemaleLivebornNumber != null)
                    {
                        InitialFemaleLivebornNumber = e.CurrentValue;
                        if (InitialFemaleLivebornNumber == null)
                            e.EntityView.FemaleLivebornNumber = 0;
                    }
                }
                int? FemaleLivebornNumber = e.EntityView.FemaleLivebornNumber;
                // Male is liveborn minus female. For example, liveborn 12 and female 7 give male
                // 5. If either value is missing, male is cleared.
                if (FemaleLivebornNumber != null && e.EntityView.LivebornNumber != null)
                    e.EntityView.MaleLivebornNumber = e.EntityView.LivebornNumber - e.EntityView.FemaleLivebornNumber;
                else
                    e.EntityView.MaleLivebornNumber = null;
            }
        }

        private static void MaleLivebornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UpdatingEntityPropertyChanged)
            {
                // The preference is nullable here, and an unset preference counts as false.
                if (e.EntityView.PreferenceInputProductionUnit.IsInputMaleLivebornValue.GetValueOrDefault())
                {
                    int? InitialMaleLivebornNumber = e.EntityView.InitialMaleLivebornNumber;
                    if (InitialMaleLivebornNumber != null)
                    {
                        InitialMaleLivebornNumber = e.CurrentValue;
                        if (InitialMaleLivebornNumber == null)
                            e.EntityView.MaleLivebornNumber = 0;
                    }
                }
                int? MaleLivebornNumber = e.EntityView.MaleLivebornNumber;
                // Mirrors the female handler: female is liveborn minus male. For example, liveborn
                // 12 and male 5 give female 7, and a missing value clears female.
                if (MaleLivebornNumber != null && e.EntityView.LivebornNumber != null)
                    e.EntityView.FemaleLivebornNumber = e.EntityView.LivebornNumber - e.EntityView.MaleLivebornNumber;
                else
                    e.EntityView.FemaleLivebornNumber = null;
            }
        }

        private static void TotalBornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UpdatingEntityPropertyChanged)
            {
                // Stillborn is total minus liveborn. For example, total 14 and liveborn 12 give 2.
                // If either value is missing, stillborn becomes 0, not null.
                if (e.CurrentValue != null && e.EntityView.LivebornNumber != null)
                    e.EntityView.StillbornNumber = e.CurrentValue.Value - e.EntityView.LivebornNumber.Value;
                else
                    e.EntityView.StillbornNumber = 0;
            }
        }
        private static void StillbornNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UpdatingEntityPropertyChanged)
            {
                // Total is stillborn plus liveborn. For example, 2 and 12 give 14. If either value
                // is missing, total becomes 0, not null.
                if (e.CurrentValue != null && e.EntityView.LivebornNumber != null)
                    e.EntityView.TotalBornNumber = e.CurrentValue.Value + e.EntityView.LivebornNumber.Value;
                else
                    e.EntityView.TotalBornNumber = 0;
            }
        }

        private static void KeptNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            // if the initial is not null, an emptied Kept field is reset to 0
            if (e.EntityView.PreferenceInputProductionUnit.IsInputKept)
            {
                if (e.EntityView.InitialKeptNumber != null)
                {
                    if (e.CurrentValue == null)
                        e.EntityView.KeptNumber = 0;
                }
            }
        }

        private static void MummifiedNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, int?> e)
        {
            // As with the kept count, the reset to 0 applies only when the record had an initial
            // mummified value, so a record without one can keep the field empty.
            if (e.EntityView.PreferenceInputProductionUnit.IsInputMummified)
            {
                if (e.EntityView.InitialMummifiedNumber != null)
                {
                    if (e.CurrentValue == null)
                        e.EntityView.MummifiedNumber = 0;
                }
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one is an instance method and sets its own
        /// WeaningLocalizationId. A cleared farrowing localization leaves the weaning localization
        /// as it was.
        /// </summary>
        private void FarrowingLocalizationIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, System.Guid?> e)
        {
            // the farrowing localization is copied to the weaning localization
            if (e.CurrentValue != null)
                WeaningLocalizationId = e.CurrentValue;
        }
        private static void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingFarrowingWeaning, BreedingFarrowingWeaningView, System.DateTime?> e)
        {
            if (e.CurrentValue != null)
            {
                Lanlavik.Porc.Core.Breeding.BreedingEvent breedingEventCovering = null;
                // A covering event is looked up only when a sow is set, and it feeds the batch
                // lookup below.
                if (e.EntityView.Sow != null)
                    breedingEventCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(e.EntityView.UpdatingEntity, e.EntityView.Sow);
                // The covering date is passed only when covering dates are not recalculated from
                // the farrowing date, while the covering's batch is passed whenever a covering was
                // found. ProductionUnitId.Value throws InvalidOperationException if the navigation
                // context has no production unit.
                BusinessResult<System.Guid?> result = Lanlavik.Porc.Core.Breeding.Batches.BatchHelper.GetDefaultBatch(e.EntityView.Module, Lanlavik.Porc.Core.UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, breedingEventCovering != null && !e.EntityView.PreferenceInputProductionUnit.IsCoveringDateRecalculateFromFarrowingDate ? breedingEventCovering.EventDate : null, e.EntityView.FarrowingDate, e.CurrentValue, Lanlavik.Porc.Core.Breeding.BreedingEventKind.FarrowingWeaning, Lanlavik.Porc.Core.Breeding.BreedingEventNature.Weaning, e.EntityView.BatchId, breedingEventCovering != null ? breedingEventCovering.BatchId : null, Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode, Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value), ((Lanlavik.Progiciel.Data.Licence.InstalledLicenceBase)ClientContext.Current.InstalledLicence).Country);
                // The batch changes only on success, but the result goes to CheckBusinessResult
                // whichever way the lookup ended.
                if (result.IsSuccess)
                    e.EntityView.BatchId = result.Value;
                e.EntityView.CheckBusinessResult(result);
                // Age is counted in whole days, because TimeSpan.Days drops any partial day. For
                // example, weaning 28 days and 6 hours after farrowing gives 28. If there is no
                // farrowing date, the age is left unchanged.
                if (e.EntityView.FarrowingDate != null)
                    e.EntityView.PigletsAge = (e.CurrentValue.Value - e.EntityView.FarrowingDate.Value).Days;
            }
            else
                e.EntityView.PigletsAge = null;
        }
    }
}
