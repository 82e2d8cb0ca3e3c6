/*
 * Drives a data-entry screen that edits one batch schedule: the user picks a group number, builds
 * a batch-name format of up to five slots and fills in the values that format needs. Slots 1, 3
 * and 5 hold fields, and slots 2 and 4 hold separators. The constructor attaches handlers to the
 * view's format properties, to group number changes, to whole-entity validation and to the
 * manager's first execution. Each format change clears the later slots as needed and recomputes
 * BatchSchedule.BatchFormat. The IsUsed properties and the validation handler read that packed
 * format to decide which values are required. BatchSchedule must be assigned before any handler or
 * property runs, since each one dereferences it without a null check.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Module de modification de planning lots
    /// </summary>
    public class InputUpdateBatchScheduleModule : POInputItemModule<UIUpdateBatchSchedule, UIUpdateBatchScheduleView>
    {



        /// <summary>
        /// Lot en cours de modification
        /// </summary>
        public BatchSchedule BatchSchedule { get; set; }


        /// <summary>
        /// Présence d'un champ de formatage des lots de type nombre de saillies
        /// </summary>
        [DependOn("CurrentItem.BatchFormat1")]
        [DependOn("CurrentItem.BatchFormat3")]
        [DependOn("CurrentItem.BatchFormat5")]
        public bool IsUsedNumberOfCovering
        {
            get
            {
                // Tests the packed BatchSchedule.BatchFormat rather than the five view slots, so
                // it reflects the view only after a change handler has recomputed the format.
                return BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.NumberOfCovering);
            }
        }
        /// <summary>
        /// Présence d'un champ de formatage des lots de nombre de mise-bas
        /// </summary>
        [DependOn("CurrentItem.BatchFormat1")]
        [DependOn("CurrentItem.BatchFormat3")]
        [DependOn("CurrentItem.BatchFormat5")]
        public bool IsUsedNumberOfFarrowing
        {
            get
            {
                // Same lookup as IsUsedNumberOfCovering, for the farrowing count; validation runs
                // the identical test before requiring NumberOfFarrowing.
                return BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing);
            }
        }
        /// <summary>
        /// Présence d'un champ de formatage des lots de nombre de sevrage
        /// </summary>
        [DependOn("CurrentItem.BatchFormat1")]
        [DependOn("CurrentItem.BatchFormat3")]
        [DependOn("CurrentItem.BatchFormat5")]
        public bool IsUsedNumberOfWeaning
        {
            get
            {
                // Same lookup for the weaning count; validation uses the same test to require
                // NumberOfWeaning.
                return BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning);
            }
        }
        /// <summary>
        /// Présence d'un champ de formatage des lots de type Chiffre 999
        /// </summary>
        [DependOn("CurrentItem.BatchFormat1")]
        [DependOn("CurrentItem.BatchFormat3")]
        [DependOn("CurrentItem.BatchFormat5")]
        public bool IsUsedFigure999
        {
            get
            {
                // Same lookup for the three-digit figure, which validation then requires to have
                // any value, zero included.
                return BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.Figure999);
            }
        }
        /// <summary>
        /// Présence d'un champ de formatage des lots de type Chiffre 99
        /// </summary>
        [DependOn("CurrentItem.BatchFormat1")]
        [DependOn("CurrentItem.BatchFormat3")]
        [DependOn("CurrentItem.BatchFormat5")]
        public bool IsUsedFigure99
        {
            get
            {
                // Same lookup for the two-digit figure; its validation rule matches Figure999's.
                return BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.Figure99);
            }
        }
        /// <summary>
        /// Présence d'un champ de formatage des lots de type lettre
        /// </summary>
        [DependOn("CurrentItem.BatchFormat1")]
        [DependOn("CurrentItem.BatchFormat3")]
        [DependOn("CurrentItem.BatchFormat5")]
        public bool IsUsedLetter
        {
            get
            {
                // Same lookup for the letter field, which validation requires to be non-empty.
                return BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.Letter);
            }
        }


        /// <summary>
        /// .ctor
        /// </summary>
        public InputUpdateBatchScheduleModule()
            : base(POModuleOptions.EnableNavigation)
        {
            // The three field slots share one handler and the two separator slots share another,
            // so the clearing rules live in just those two methods.
            UIUpdateBatchScheduleView.BatchFormat1Property.Changed += BatchFormatFieldProperty_Changed;
            UIUpdateBatchScheduleView.BatchFormat2Property.Changed += BatchFormatSeparatorProperty_Changed;
            UIUpdateBatchScheduleView.BatchFormat3Property.Changed += BatchFormatFieldProperty_Changed;
            UIUpdateBatchScheduleView.BatchFormat4Property.Changed += BatchFormatSeparatorProperty_Changed;
            UIUpdateBatchScheduleView.BatchFormat5Property.Changed += BatchFormatFieldProperty_Changed;
            // Whole-entity validation repeats the group range check and adds the mandatory checks
            // that depend on the current format.
            UIUpdateBatchScheduleView.UIUpdateBatchScheduleViewInstance.Validating += UIUpdateBatchScheduleViewInstance_Validating;
            // Changing sees the proposed value before it is stored, so an out-of-range group
            // number is flagged as soon as it is entered.
            UIUpdateBatchScheduleView.GroupNoProperty.Changing += GroupNoProperty_Changing;
            // Attached before MoveCurrentToFirst, so the handler is already in place if that call
            // raises FirstExecuted.
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.MoveCurrentToFirst();
        }



        /// <summary>
        /// Evènement de changement du champs groupe
        /// </summary>
        private void GroupNoProperty_Changing(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<UIUpdateBatchSchedule, UIUpdateBatchScheduleView, Byte?> e)
        {
            // ProposedValue is a byte?, and lifted comparisons with null are false, so a null
            // proposal passes here and is caught later by the mandatory check. With GroupNumber 4,
            // proposing 0 or 5 raises the error, and 1 to 4 pass.
            if ( e.ProposedValue < 1
                || e.ProposedValue > BatchSchedule.GroupNumber)
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchGroupNoInvalid, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchGroupNoInvalid", BatchSchedule.GroupNumber);
            }
        }

        /// <summary>
        /// Evènement de première exécution
        /// </summary>
        /// <param name="sender">Emetteur</param>
        /// <param name="e">Arguments de l'évènement</param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Starts the screen on a new, empty entity rather than on an existing one.
            CurrentEntity = new UIUpdateBatchSchedule();
        }

        /// <summary>
        /// Evènement de changement d'un champ du format
        /// </summary>
        private void BatchFormatFieldProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIUpdateBatchSchedule, UIUpdateBatchScheduleView, BatchFormatField> e)
        {
            // Only emptying a field slot starts the cascade. Picking a real field leaves the later
            // slots untouched.
            if (e.CurrentValue == BatchFormatField.None || e.CurrentValue == BatchFormatField.Separator)
            {
                // Each line reads the slot assigned just before it, so the order matters. An empty
                // slot 1 forces slot 2 to None, which forces slot 3 to None, and so on through
                // slot 5. For example, with slots 1–5 filled and slot 3 set to None, slots 1 and 2
                // stay, and slots 4 and 5 are cleared.
                e.EntityView.BatchFormat2 = e.EntityView.BatchFormat1 == BatchFormatField.None || e.EntityView.BatchFormat1 == BatchFormatField.Separator ? BatchFormatSeparator.None : e.EntityView.BatchFormat2;
                e.EntityView.BatchFormat3 = e.EntityView.BatchFormat2 == BatchFormatSeparator.None ? BatchFormatField.None : e.EntityView.BatchFormat3;
                e.EntityView.BatchFormat4 = e.EntityView.BatchFormat3 == BatchFormatField.None ? BatchFormatSeparator.None : e.EntityView.BatchFormat4;
                e.EntityView.BatchFormat5 = e.EntityView.BatchFormat4 == BatchFormatSeparator.None ? BatchFormatField.None : e.EntityView.BatchFormat5;

            }

            // Recomputed after every change, cascaded or not, so the packed format matches the
            // five slots the user sees.
            BatchSchedule.BatchFormat = BatchRule.CalculateBatchFormat(e.EntityView.BatchFormat1, e.EntityView.BatchFormat2, e.EntityView.BatchFormat3, e.EntityView.BatchFormat4, e.EntityView.BatchFormat5);
        }

        /// <summary>
        /// Evènement de changement d'un séparateur du format
        /// </summary>
        private void BatchFormatSeparatorProperty_Changed(object sender, Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<UIUpdateBatchSchedule, UIUpdateBatchScheduleView, BatchFormatSeparator> e)
        {
            // Clearing a separator drops every slot after it. Choosing a separator leaves the
            // later slots as they are.
            if (e.CurrentValue == BatchFormatSeparator.None)
            {
                // Slot 2 is rechecked first because the handler fires for both separators. If slot
                // 4 was cleared and slot 2 is still set, slot 3 survives and only slot 5 is
                // emptied.
                e.EntityView.BatchFormat3 = e.EntityView.BatchFormat2 == BatchFormatSeparator.None ? BatchFormatField.None : e.EntityView.BatchFormat3;
                e.EntityView.BatchFormat4 = e.EntityView.BatchFormat3 == BatchFormatField.None ? BatchFormatSeparator.None : e.EntityView.BatchFormat4;
                e.EntityView.BatchFormat5 = e.EntityView.BatchFormat4 == BatchFormatSeparator.None ? BatchFormatField.None : e.EntityView.BatchFormat5;
            }

            // Same recomputation as in the field handler, keeping the IsUsed properties and
            // validation in step.
            BatchSchedule.BatchFormat = BatchRule.CalculateBatchFormat(e.EntityView.BatchFormat1, e.EntityView.BatchFormat2, e.EntityView.BatchFormat3, e.EntityView.BatchFormat4, e.EntityView.BatchFormat5);
        }


        #region Methods

        /// <summary>
        /// Evènement de validation de la saisie
        /// </summary>
        private void UIUpdateBatchScheduleViewInstance_Validating(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<UIUpdateBatchSchedule, UIUpdateBatchScheduleView> e)
        {

            // GetValueOrDefault maps null to 0, so an empty group and a zero group both raise the
            // mandatory error.
            if (e.EntityView.GroupNo.GetValueOrDefault() == 0)
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchGroupNoMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchGroupNoMandatory");
            }
            // A null GroupNo makes both lifted comparisons false, so it raises only the mandatory
            // error, while 0 raises both errors. With GroupNumber 3, a GroupNo of 4 raises only
            // the invalid error.
            if (e.EntityView.GroupNo < 1
                || e.EntityView.GroupNo > BatchSchedule.GroupNumber)
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchGroupNoInvalid, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchGroupNoInvalid", BatchSchedule.GroupNumber);
            }

            // On vérifie la composition des informations du format lot
            if (e.EntityView.BatchFormat1 == BatchFormatField.None)
            {
                // Only slot 1 is required, so a format made of a single field is accepted.
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFormatMandatory, @"\Core.Breeding.Batches.InputBatchScheduleForm.BatchFormatMandatory");
            }

            // On oblige l'utilisateur à saisir les informations nécessaires
            if (BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.NumberOfCovering))
            {
                // Counts use GetValueOrDefault() == 0, so null and zero are both rejected as
                // missing.
                if (e.EntityView.NumberOfCovering.GetValueOrDefault() == 0)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchNumberOfCoveringMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchNumberOfCoveringMandatory");
                }
            }
            // Required only while the current packed format contains the farrowing field.
            if (BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing))
            {
                if (e.EntityView.NumberOfFarrowing.GetValueOrDefault() == 0)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchNumberOfFarrrowingMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchNumberOfFarrrowingMandatory");
                }
            }
            // Required only while the current packed format contains the weaning field.
            if (BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning))
            {
                if (e.EntityView.NumberOfWeaning.GetValueOrDefault() == 0)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchNumberOfWeaningMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchNumberOfWeaningMandatory");
                }
            }
            if (BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.Figure999))
            {
                // Unlike the counts, figures are checked with HasValue, so zero is accepted and
                // only null is rejected.
                if (!e.EntityView.Figure999.HasValue)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFigure999Mandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchFigure999Mandatory");
                }
            }
            if (BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.Figure99))
            {
                // Same rule as Figure999: zero passes and only an empty value fails.
                if (!e.EntityView.Figure99.HasValue)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchFigure99Mandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchFigure99Mandatory");
                }
            }
            if (BatchRule.IsUseBatchFormatField(BatchSchedule.BatchFormat, BatchFormatField.Letter))
            {
                // IsNullOrEmpty rejects null and "", but a whitespace-only letter passes this
                // check.
                if (String.IsNullOrEmpty(e.EntityView.Letter))
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchLetterMandatory, "Core.Breeding.Batches.InputUpdateBatchScheduleForm.BatchLetterMandatory");
                }
            }
        }

        #endregion
    }
}
