/*
 * Sets up the entry screen for a first batch schedule, whose form fields depend on the batch
 * format. On construction it subscribes to the view's validation and group-number change events,
 * then adds one item pre-filled with a first date taken from the batch service and group 1.
 * Validation reads the format of the assigned BatchSchedule, so that property must be set before
 * the item is validated or a group number is changed.
 */
using System;

using Lanlavik.Data;
using Lanlavik.Data.MetaData;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Batches.InputInitBatchSchedule;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// One input module whose single current item is created in the constructor rather than by the
    /// user.
    /// </summary>
    public class InputInitBatchScheduleModule : POInputItemModule<UIInitBatchSchedule, UIInitBatchScheduleView>
    {
        #region Properties

        /// <summary>
        /// Supplies the batch format and the group count that every check below relies on; if it is
        /// left null, the checks that read it fail.
        /// </summary>
        public BatchSchedule BatchSchedule { get; set; }

        #region Use base code
        /// <summary>
        /// True when the schedule's batch format includes a covering count; the same test decides
        /// whether validation requires that count.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public bool IsUsedNumberOfCovering { get { return BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.NumberOfCovering); } }

        [NotifyPropertyChangedOptions(false)]
        public bool IsUsedNumberOfFarrowing { get { return BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing); } }

        [NotifyPropertyChangedOptions(false)]
        public bool IsUsedNumberOfWeaning { get { return BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning); } }

        [NotifyPropertyChangedOptions(false)]
        public bool IsUsedFigure999 { get { return BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.Figure999); } }

        /// <summary>
        /// Same test as the other IsUsed properties, applied to the two-digit figure field.
        /// </summary>
        [NotifyPropertyChangedOptions(false)]
        public bool IsUsedFigure99 { get { return BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.Figure99); } }

        [NotifyPropertyChangedOptions(false)]
        public bool IsUsedLetter { get { return BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.Letter); } }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Navigation is enabled, and the handlers are attached before the item is added, so the
        /// initial values go through the same view.
        /// </summary>
        public InputInitBatchScheduleModule()
            : base(new UIModuleOption[] { POModuleOptions.EnableNavigation })
        {
            // Both subscriptions are made on static members of the view, one per module instance.
            UIInitBatchScheduleView.UIInitBatchScheduleViewInstance.Validating += UIInitBatchScheduleViewInstance_Validating;
            UIInitBatchScheduleView.GroupNoProperty.Changing += GroupNoProperty_Changing;

            // Création du lot
            Guid productionUnitId = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
            // The production unit comes from the current navigation context and must have a value,
            // or reading .Value throws.
            PreferenceBatchesManagement preferences = BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(productionUnitId);
            // The batches-management mode in the unit's preferences is converted to an event kind,
            // and the service returns the earliest date of that kind for the unit.
            var datas = ServiceProviderHelper<IBatchService>.Instance.GetFirstDateOfEventKind(productionUnitId, BatchRule.ConvertBatchesManagementMode(preferences.BatchesManagementMode));
            // If the call reports a business problem, the date is cleared so the form opens with
            // no first date instead of a wrong one.
            if (!this.CheckBusinessResult(datas)) datas.Value = null;
            // Add creates the current item, which SetValues then fills.
            Manager.Add();
            // Group 1 is the lowest number the range checks accept, so the default is valid for
            // any schedule with at least one group.
            CurrentItem.SetValues(new UIInitBatchSchedule() { FirstDate = datas.Value, GroupNo = 1 }, true);
        }

        #endregion

        #region Events

        /// <summary>
        /// Checks a group number as it is typed. With GroupNumber 4, a proposed 0 or 5 raises the
        /// error and 3 passes. A null proposal passes, because comparisons with null are false;
        /// Validating handles that case.
        /// </summary>
        private void GroupNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView, byte?> e)
        {
            // Vérification de la cohérence de numéro de groupe
            if (e.ProposedValue < 1 || e.ProposedValue > BatchSchedule.GroupNumber) e.EntityView.CheckBusinessError(BusinessErrorKindsCore.BatchGroupNoInvalid, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchGroupNoInvalid", BatchSchedule.GroupNumber);
        }

        /// <summary>
        /// Reports each missing or invalid field separately, so the user sees every error at once
        /// rather than only the first.
        /// </summary>
        private void UIInitBatchScheduleViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIInitBatchSchedule, UIInitBatchScheduleView> e)
        {
            // Vérification de la date de start
            if (e.EntityView.FirstDate == null) e.EntityView.CheckBusinessError(() => e.EntityView.FirstDate, BusinessErrorKindsCore.BatchEventDateMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchEventDateMandatory");

            // Vérification du numéro de groupe
            if (!e.EntityView.GroupNo.HasValue || e.EntityView.GroupNo == 0) e.EntityView.CheckBusinessError(() => e.EntityView.GroupNo, BusinessErrorKindsCore.BatchGroupNoMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchGroupNoMandatory");
            // A GroupNo of 0 fails both this check and the mandatory one above, while null fails
            // only the mandatory one.
            if (e.EntityView.GroupNo < 1 || e.EntityView.GroupNo > BatchSchedule.GroupNumber) e.EntityView.CheckBusinessError(() => e.EntityView.GroupNo, BusinessErrorKindsCore.BatchGroupNoInvalid, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchGroupNoInvalid", BatchSchedule.GroupNumber);

            // Vérification des champs du lot
            if (BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.NumberOfCovering))
                if (e.EntityView.NumberOfCovering == null || e.EntityView.NumberOfCovering.Value == 0) e.EntityView.CheckBusinessError(() => e.EntityView.NumberOfCovering, BusinessErrorKindsCore.BatchNumberOfCoveringMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchNumberOfCoveringMandatory");
            // Count fields count as missing when they are null or zero.
            if (BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.NumberOfFarrowing))
                if (e.EntityView.NumberOfFarrowing == null || e.EntityView.NumberOfFarrowing.Value == 0) e.EntityView.CheckBusinessError(() => e.EntityView.NumberOfFarrowing, BusinessErrorKindsCore.BatchNumberOfFarrrowingMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchNumberOfFarrrowingMandatory");
            if (BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.NumberOfWeaning))
                if (e.EntityView.NumberOfWeaning == null || e.EntityView.NumberOfWeaning.Value == 0) e.EntityView.CheckBusinessError(() => e.EntityView.NumberOfWeaning, BusinessErrorKindsCore.BatchNumberOfWeaningMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchNumberOfWeaningMandatory");
            // The two figure fields only need a value, so zero is accepted.
            if (BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.Figure999))
                if (!e.EntityView.Figure999.HasValue) e.EntityView.CheckBusinessError(() => e.EntityView.Figure999, BusinessErrorKindsCore.BatchFigure999Mandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchFigure999Mandatory");
            if (BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.Figure99))
                if (e.EntityView.Figure99 == null) e.EntityView.CheckBusinessError(() => e.EntityView.Figure99, BusinessErrorKindsCore.BatchFigure99Mandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchFigure99Mandatory");
            // The letter must be a non-empty string.
            if (BatchRule.IsUseBatchFormatField(this.BatchSchedule.BatchFormat, BatchFormatField.Letter))
                if (string.IsNullOrEmpty(e.EntityView.Letter)) e.EntityView.CheckBusinessError(() => e.EntityView.Letter, BusinessErrorKindsCore.BatchLetterMandatory, "Core.Breeding.Batches.InputInitBatchScheduleForm.BatchLetterMandatory");
        }

        #endregion
    }
}
