using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using System.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Batches.InputComputeWeaningAge;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Module de saisie des données de l'IC.
    /// </summary>
    public partial class InputComputeWeaningAgeModule : POInputItemModule<UIComputeWeaningAge, UIComputeWeaningAgeView>
    {
        /// <summary>
        /// planning (notamment avec les bandes) de la mise bas
        /// </summary>
        public BatchSchedule BatchSchedule { get; set; }

        /// <summary>
        /// la préférence average value
        /// </summary>
        public PreferenceAverageValue PreferenceAverageValue
        {
            get
            {
                // Read on every access for the current production unit, which must have a value or
                // .Value throws.
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// le constructeur
        /// </summary>
        public InputComputeWeaningAgeModule()
            : base(POModuleOptions.EnableNavigation)
        {
            // Subscribed before moving to the first item so the handler creates the entity on that
            // first move.
            this.Manager.FirstExecuted += this.Manager_FirstExecuted;
            this.Manager.MoveCurrentToFirst();

            // les events                                                             
            UIComputeWeaningAgeView.BatchIdProperty.Changed += this.BatchIdProperty_Changed;

            // maj age du sevrage
            UIComputeWeaningAgeView.LastCoveringDateProperty.Changing += this.LastCoveringDateProperty_Changing;
            UIComputeWeaningAgeView.LastCoveringDateProperty.Changed += this.LastCoveringDateProperty_Changed;

            // les initializes
            LookupBatchModule.LookupEvents[UIComputeWeaningAgeView.BatchIdProperty].Initialize += this.BatchLookup_Initialize;
        }

        /// <summary>
        /// initialisation du lookup des bandes
        /// </summary>
        /// <param name="sender">l'expéditeur</param>
        /// <param name="e">les arguments</param>
        private void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchParams> e)
        {
            e.Params.IsBatchDateShow = true;
            e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;
            // on affiche les bandes du planning par date décroissante
            if (e.CurrentTrigger == InitializeTrigger.BeforeLookup)
            {
                // Only the schedule's own batches are offered, newest first; this needs
                // BatchSchedule set before the lookup opens.
                e.Params.Batches = this.BatchSchedule.Batches.OrderByDescending(item => item.EventDate).ToList();
            }
        }

        /// <summary>
        /// GUI pour le premier executed
        /// </summary>
        /// <param name="sender">l'expéditeur</param>
        /// <param name="e">les arguments</param>
        private void Manager_FirstExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            // Starts each session from an empty entity rather than a loaded one.
            this.CurrentEntity = new UIComputeWeaningAge();
        }

        /// <summary>
        /// lors du changement de la bande
        /// </summary>
        /// <param name="sender">l'expéditeur</param>
        /// <param name="e">les arguments</param>
        private void BatchIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIComputeWeaningAge, UIComputeWeaningAgeView, Guid> e)
        {
            if (this.BatchSchedule != null)
            {
                // Stale ids not present in the schedule leave WeaningDate and RegularBatch
                // untouched.
                Batch batchSchedule = this.BatchSchedule.Batches.FirstOrDefault(item => item.Id.IsEqual(e.CurrentValue));
                if (batchSchedule != null)
                {
                    e.EntityView.WeaningDate = batchSchedule.EventDate;
                    // A batch whose group number equals the schedule's irregular group number is
                    // flagged irregular; RegularBatch stays unset when the batch is not found,
                    // which skips the age computation.
                    e.EntityView.RegularBatch = batchSchedule.GroupNo != (int?)this.BatchSchedule.IrregularGroupNo;
                }
            }

            // pour reforcer le contrôle, si précédemment l'utilisateur à cliqué sur le lookup Dernière MBF
            // et que la bande n'était pas encore saisie, alors elle avait le statut to fill dans le contrôle
            // elle ne passera donc pas dans le contrôle de la date invalide
            e.EntityView.LastCoveringDate = null;
        }

        /// <summary>
        /// vérification que la date n'est pas bonne
        /// </summary>
        /// <param name="sender">l'expéditeur</param>
        /// <param name="e">les arguments</param>
        private void LastCoveringDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIComputeWeaningAge, UIComputeWeaningAgeView, DateTime?> e)
        {
            if (!e.EntityView.BatchId.IsNullOrEmpty())
            {
                if (e.ProposedValue.HasValue)
                {
                    int covFarrowintAverageValue = this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
                    int averageAgeInTheWeaning = this.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                    // Accepted window runs from weaning minus (farrowing average + weaning age
                    // average) to weaning minus the farrowing average; with weaning on day 200,
                    // 115 and 28, that is day 57 to day 85. A missing average counts as 0.
                    // WeaningDate must already be set by a batch change.
                    var minLastCovDate = e.EntityView.WeaningDate.Value.AddDays(-covFarrowintAverageValue - averageAgeInTheWeaning);
                    var maxLastCovDate = e.EntityView.WeaningDate.Value.AddDays(-covFarrowintAverageValue);
                    // The check only reports a business error; it does not reject the proposed
                    // date.
                    if (e.ProposedValue.IsLessThan(minLastCovDate) || e.ProposedValue.IsGreaterThan(maxLastCovDate))
                    {
                        e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchScheduleLastCoveringDateInvalid, "Core.Breeding.Batches.InputComputeWeaningAgeForm.BatchScheduleLastCovreingDateInvalid", minLastCovDate.ToString("d", System.Globalization.CultureInfo.CurrentCulture), maxLastCovDate.ToString("d", System.Globalization.CultureInfo.CurrentCulture));
                    }
                }
            }
        }

        /// <summary>
        /// calcul de l'age du sevrage ou de la dernière MBF
        /// </summary>
        /// <param name="sender">l'expéditeur</param>
        /// <param name="e">les arguments</param>
        private void LastCoveringDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIComputeWeaningAge, UIComputeWeaningAgeView, DateTime?> e)
        {
            if (!e.EntityView.BatchId.IsNullOrEmpty())
            {
                if (e.EntityView.LastCoveringDate.HasValue)
                {
                    // calcul de l'age du sevrage
                    if (e.EntityView.RegularBatch.HasValue)
                    {
                        // Age = days from last service to weaning minus the service-to-farrowing
                        // average; e.g. 140 days with an average of 115 gives 25. The byte cast
                        // wraps a negative or over-255 result rather than failing, e.g. -3 becomes
                        // 253.
                        e.EntityView.WeaningAge = (byte)(((TimeSpan)(e.EntityView.WeaningDate.Value - e.EntityView.LastCoveringDate.Value)).Days - this.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                        if (!e.EntityView.RegularBatch.Value)
                        {
                            // la bande est irregulière, on est dans le cas A de la spec, on corrige donc le calcul
                            if (this.BatchSchedule.IrregularInterval < this.BatchSchedule.RegularInterval)
                            {
                                // Irregular batches shorter than the regular interval lose the gap
                                // in weeks: intervals 2 and 3 take 7 days off, so 25 becomes 18.
                                // Intervals equal or longer leave the age unchanged.
                                e.EntityView.WeaningAge = (byte)(e.EntityView.WeaningAge + ((this.BatchSchedule.IrregularInterval - this.BatchSchedule.RegularInterval) * 7));
                            }
                        }
                    }
                }
            }
        }
    }
}
