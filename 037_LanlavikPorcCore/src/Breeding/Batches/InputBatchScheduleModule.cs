/*
 * Runs the screen where a production unit's batch schedule is loaded, edited and saved. Loading
 * happens in Manager_FirstExecuted and saving goes through the batch service in
 * Manager_SaveExecuted. The editing commands are static handlers that act on the module through
 * e.EntityView. Most of them validate the edited entity, read the unit's preferences (management
 * mode, covering-to-farrowing average, average weaning age), ask BatchRule for a new
 * BatchSchedule, copy it into CurrentItem with SetValues and refresh WeaningAgeRegularCommand.
 * Printing depends on the shared _isNotPrintingSchedule state: while it is active, the batches
 * preview filter accepts every row, and PrintScheduleCommand turns it off only for the time it
 * takes to build the preview.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches.InputUpdateBatchSchedule;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Module bound to a BatchSchedule entity and its BatchScheduleView. Commands, preference
    /// lookups, the print filter and the save/load handlers all work on CurrentItem and its
    /// UpdatingEntity.
    /// </summary>
    public class InputBatchScheduleModule : POInputItemModule<BatchSchedule, Porc.Core.Breeding.Batches.InputBatchSchedule.BatchScheduleView>
    {
        /// <summary>
        /// Gives the read-only right type when the navigation context holds more than one breeding
        /// production unit. Otherwise it gives the enum's default value.
        /// </summary>
        public Rights.RightType DirectAccessRightType
        {
            get
            {
                if (this.CurrentNavigationContext.HasManyBreedingProductionUnit)
                {
                    return RightTypeHelper.ReadOnlyToRightType(true);
                }
                else
                {
                    return default(Rights.RightType);
                }
            }
        }

        /// <summary>
        /// Goes back to the preference context on every read, keyed by the current production unit.
        /// ProductionUnitId must therefore have a value, or Nullable.Value throws.
        /// </summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(this.CurrentNavigationContext.ProductionUnitId.Value); }
        }

        /// <summary>
        /// Read fresh on each access in the same way, so code that reads it after a preferences
        /// dialog goes back to the context instead of a cached copy.
        /// </summary>
        public PreferenceAverageValue PreferenceAverageValue
        {
            get { return BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value); }
        }

        public ViewCommand InitBatchScheduleCommand
        {
            get { return this.GetValue(InitBatchScheduleCommandProperty); }
        }

        /// <summary>
        /// Registers the initialization command with both an execute and a can-execute handler.
        /// </summary>
        public static readonly ViewCommandProperty<InputBatchScheduleModule> InitBatchScheduleCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("InitBatchScheduleCommand", _InitBatchScheduleCommandProperty_Execute, _InitBatchScheduleCommandProperty_CanExecute);

        private static void _InitBatchScheduleCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputBatchScheduleModule> e)
        {
            // Enabled only while the edited schedule is not read-only.
            e.CanExecute = !e.EntityView.CurrentItem.IsReadOnly;
        }

        private static void _InitBatchScheduleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // The first batch format field is mandatory, so a NotUsed value raises a business
            // error on BatchFormat1 and nothing else runs.
            if (e.EntityView.CurrentItem.BatchFormat1 == BatchFormatField.NotUsed)
            {
                e.EntityView.CheckBusinessError<BatchFormatField>(() => e.EntityView.CurrentItem.BatchFormat1, BusinessErrorKindsCore.BatchFormatMandatory, "\\Core.Breeding.Batches.InputBatchScheduleForm.BatchFormatMandatory");
            }
            else
            {
                // The rest runs only when CheckBusinessResult accepts the result of the batch
                // parameter check.
                if (e.EntityView.CheckBusinessResult(BatchRule.CheckBatchParameter(e.EntityView.CurrentItem.UpdatingEntity)))
                {
                    PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);

                    // Kept nullable here; GetValueOrDefault later turns an unset preference into 0
                    // for the rule call.
                    int? coveringFarrowingAverageValueLocal = preferenceAverageValue.CoveringFarrowingAverageValue;
                    int? averageAgeInTheWeaningLocal = preferenceAverageValue.AverageAgeInTheWeaning;

                    // The modal form gets the edited entity and hands back the batch the user
                    // picked. A non-empty Id is required before the schedule is rebuilt.
                    Batch selectedBatch = UIFormProxy<InputInitBatchScheduleFormProxy>.Instance.ShowModal(e.EntityView.CurrentItem.UpdatingEntity) as Batch;
                    if (!selectedBatch.Id.IsNullOrEmpty())
                    {
                        // Builds a whole new schedule from the management mode, the two averages,
                        // the edited entity, the chosen batch, the licence country and today's
                        // date.
                        BatchSchedule batchSchedule = BatchRule.InitializationBatchSchedule(e.EntityView.PreferenceBatchesManagement.BatchesManagementMode
                            , coveringFarrowingAverageValueLocal.GetValueOrDefault()
                            , averageAgeInTheWeaningLocal.GetValueOrDefault()
                            , e.EntityView.CurrentItem.UpdatingEntity
                            , selectedBatch
                            , ClientContext.Current.InstalledLicence.Country
                            , DateTime.Today);

                        // Assigner la valeur au template d'origine des batchs
                        e.EntityView.CurrentItem.SetValues(batchSchedule, true);
                        // The F4 command's CanExecute depends on there being batches, so it is
                        // re-evaluated after the batch list has been replaced.
                        e.EntityView.WeaningAgeRegularCommand.Refresh();
                    }
                }
            }
        }

        public ViewCommand PreferenceAverageValueCommand
        {
            get { return this.GetValue(PreferenceAverageValueCommandProperty); }
        }

        public static readonly ViewCommandProperty<InputBatchScheduleModule> PreferenceAverageValueCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("PreferenceAverageValueCommand", _PreferenceAverageValueCommandProperty_Execute, _PreferenceAverageValueCommandProperty_CanExecute);

        private static void _PreferenceAverageValueCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputBatchScheduleModule> e)
        {
            e.CanExecute = !e.EntityView.CurrentItem.IsReadOnly;
        }

        private static void _PreferenceAverageValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // Old averages are taken before the dialog so a change can be detected afterwards.
            // Unset values compare as 0.
            int oldCoveringFarrowingAverageValue = e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
            int oldAverageAgeInTheWeaning = e.EntityView.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();

            // The dialog edits the average-value preferences. The comparison below reads them
            // again through the property, which goes back to the preference context.
            UIFormProxy<InputBatchShedulePreferenceAverageValueFormProxy>.Instance.ShowDialog(false, DialogHostButton.Ok | DialogHostButton.Cancel);

            if (oldCoveringFarrowingAverageValue != e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()
                || oldAverageAgeInTheWeaning != e.EntityView.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault())
            {
                // This adjustment only applies when a regular weaning age is set. Example: age 28,
                // new average weaning age 30, covering-farrowing average changed from 114 to 115.
                // Since 28 <= 30, the age becomes 28 - 114 + 115 = 29. An age of 31 would exceed
                // 30 and be cleared instead.
                if (e.EntityView.CurrentItem.WeaningAgeRegular != null)
                {
                    // Si WeaningAgeRegular dépasse la valeur de la préférence, il est vidé
                    // Sinon il se contente de modifier la valeur (règle de gestion)
                    e.EntityView.CurrentItem.BeginEdit();

                    // The upper bound is the new average weaning age, read after the dialog.
                    if (e.EntityView.CurrentItem.WeaningAgeRegular.GetValueOrDefault() > e.EntityView.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault())
                    {
                        e.EntityView.CurrentItem.WeaningAgeRegular = null;
                    }
                    else
                    {
                        // Shifts the age by the change in the covering-to-farrowing average and
                        // stores the result back as byte?.
                        e.EntityView.CurrentItem.WeaningAgeRegular = (byte?)(e.EntityView.CurrentItem.WeaningAgeRegular.GetValueOrDefault() - oldCoveringFarrowingAverageValue + e.EntityView.PreferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                    }
                }

                // Recalcule les dates de chaque lot si existe
                if (!e.EntityView.CurrentItem.Batches.IsEmpty)
                {
                    // Each batch view has its dates recomputed from its own EventDate, under the
                    // current management mode.
                    foreach (Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView batchView in e.EntityView.CurrentItem.Batches)
                    {
                        // BatchDateChangeState is switched on for the computation when it is not
                        // already active.
                        if (!batchView.StatesManager.IsActive(batchView.BatchDateChangeState))
                        {
                            batchView.StatesManager.Include(batchView.BatchDateChangeState);
                        }
                        // Needs EventDate to have a value. The management mode is converted by
                        // BatchRule before it is passed to the view.
                        batchView.BatchDateCompute(BatchRule.ConvertBatchesManagementMode(e.EntityView.PreferenceBatchesManagement.BatchesManagementMode), batchView.EventDate.Value);
                        // Excluded after every computation, even when the state was already active
                        // before the loop.
                        batchView.StatesManager.Exclude(batchView.BatchDateChangeState);
                    }
                }
            }
        }

        public ViewCommand AddWithNewParametersCommand
        {
            get { return this.GetValue(AddWithNewParametersCommandProperty); }
        }

        /// <summary>
        /// Registered with no can-execute handler, so the command is always enabled.
        /// </summary>
        public static readonly ViewCommandProperty<InputBatchScheduleModule> AddWithNewParametersCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("AddWithNewParametersCommand", _AddWithNewParametersCommandProperty_Execute);

        private static void _AddWithNewParametersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // Same parameter validation as initialization. A failed check leaves the schedule
            // untouched.
            if (e.EntityView.CheckBusinessResult(BatchRule.CheckBatchParameter(e.EntityView.CurrentItem.UpdatingEntity)))
            {
                // Le format de bande étant une propriété calculée, il faut le sauvegarder pour ne pas qu'il soit modifié
                // en fonction des sélect de la fenêtre modale effectuée.
                string batchFormat = e.EntityView.CurrentItem.UpdatingEntity.BatchFormat;

                // Passer au formulaire le mode de gestion pour calculer les dates de la première mise bas
                PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);

                // Averages are read before the modal form opens and passed to the update rule as 0
                // when unset.
                int? coveringFarrowingAverageValueLocal = preferenceAverageValue.CoveringFarrowingAverageValue;
                int? averageAgeInTheWeaningLocal = preferenceAverageValue.AverageAgeInTheWeaning;

                // The form receives the module itself. A null result is treated as a cancel and
                // leads to the format restore in the else branch.
                UIUpdateBatchSchedule updateBatchSchedule = UIFormProxy<InputUpdateBatchScheduleFormProxy>.Instance.ShowModal(e.EntityView) as UIUpdateBatchSchedule;
                if (updateBatchSchedule != null)
                {
                    //Mettre à jour BatchFormat
                    BatchSchedule batchScheduleLocal = e.EntityView.CurrentItem.UpdatingEntity.DeepCopy();
                    // The format is recomputed on a deep copy, so the edited entity changes only
                    // through SetValues further down.
                    batchScheduleLocal.BatchFormat = BatchRule.CalculateBatchFormat(updateBatchSchedule.BatchFormat1,
                        updateBatchSchedule.BatchFormat2, updateBatchSchedule.BatchFormat3,
                        updateBatchSchedule.BatchFormat4, updateBatchSchedule.BatchFormat5);
                    // The entity's batch list is indexed with the view collection's count, so both
                    // lists must have the same length and hold at least one batch.
                    Batch lastBatch = e.EntityView.CurrentItem.UpdatingEntity.Batches[e.EntityView.CurrentItem.Batches.Count - 1];
                    // The new batch gets a fresh Guid, so it can never match an existing batch's
                    // Id.
                    Batch newBatch = new Batch() { Id = Guid.NewGuid() };
                    // Group 1 takes the schedule's GroupNumber as the argument; any other group
                    // passes its own number minus one.
                    newBatch.Interval = BatchRule.CalculateInterval(e.EntityView.UpdatingEntity.CurrentItem, updateBatchSchedule.GroupNo == 1 ? batchScheduleLocal.GroupNumber.GetValueOrDefault() : updateBatchSchedule.GroupNo.GetValueOrDefault() - 1);

                    // With the same weekday, the date moves by Interval weeks. Otherwise it is
                    // first moved to the schedule's weekday. Example: schedule Thursday (4),
                    // picked Monday (1), interval 3: 4 - 1 + 21 = 24 days later, a Thursday.
                    // Picked Friday (5): -1 + 21 = 20 days.
                    newBatch.EventDate = ((batchScheduleLocal.DayOfWeek == updateBatchSchedule.EventDate.Value.DayOfWeek)
                                          ? updateBatchSchedule.EventDate.Value.AddDays(newBatch.Interval.GetValueOrDefault() * 7)
                                          : updateBatchSchedule.EventDate.Value.AddDays(((byte)batchScheduleLocal.DayOfWeek.GetValueOrDefault()) - ((byte)updateBatchSchedule.EventDate.Value.DayOfWeek) + (newBatch.Interval.GetValueOrDefault() * 7)));

                    // Unset counts from the form become 0 on the new batch.
                    newBatch.GroupNo = updateBatchSchedule.GroupNo.GetValueOrDefault();
                    newBatch.NumberOfCovering = updateBatchSchedule.NumberOfCovering.GetValueOrDefault();
                    newBatch.NumberOfFarrowing = updateBatchSchedule.NumberOfFarrowing.GetValueOrDefault();
                    newBatch.NumberOfWeaning = updateBatchSchedule.NumberOfWeaning.GetValueOrDefault();
                    newBatch.Figure99 = updateBatchSchedule.Figure99;
                    newBatch.Figure999 = updateBatchSchedule.Figure999;
                    newBatch.Letter = updateBatchSchedule.Letter;
                    // A group that directly follows the last batch's group keeps its sequence
                    // number; any other group starts the next sequence. Example: last batch group
                    // 3, sequence 2. New group 4 gets sequence 2; new group 1 gets sequence 3.
                    newBatch.SequenceNo = (newBatch.GroupNo == lastBatch.GroupNo + 1) ? lastBatch.SequenceNo : (lastBatch.SequenceNo + 1);

                    // Mettre à jour les lots dans BatchSchedule si la date de l'événement est supérieur à la dernière date déjà saisie
                    BatchSchedule batchSchedule =
                        BatchRule.UpdateBatchScheduleWithNewParameters(e.EntityView.PreferenceBatchesManagement.BatchesManagementMode, coveringFarrowingAverageValueLocal.GetValueOrDefault(), averageAgeInTheWeaningLocal.GetValueOrDefault(), batchScheduleLocal, newBatch, ClientContext.Current.InstalledLicence.Country);

                    // Assigner la valeur au template d'origine des batchs
                    e.EntityView.CurrentItem.SetValues(batchSchedule, true);
                    // Refreshed after SetValues for the same reason as in initialization: its
                    // CanExecute reads the batch list.
                    e.EntityView.WeaningAgeRegularCommand.Refresh();
                }
                else
                {
                    // Remettre le format de bande dans l'état d'origine
                    e.EntityView.CurrentItem.UpdatingEntity.BatchFormat = batchFormat;
                }
            }
        }

        /// <summary>
        /// The command is declared dependent on ProductionUnitChanged.
        /// </summary>
        [DependOn("ProductionUnitChanged")]
        public ViewCommand WeaningAgeRegularCommand
        {
            get { return this.GetValue(WeaningAgeRegularCommandProperty); }
        }

        /// <summary>
        /// Also bound to the F4 key.
        /// </summary>
        public static readonly ViewCommandProperty<InputBatchScheduleModule> WeaningAgeRegularCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("WeaningAgeRegularCommand", _WeaningAgeRegularCommandProperty_Execute, _WeaningAgeRegularCommandProperty_CanExecute
            , new ExtendedKeyGesture(Key.F4));

        private static void _WeaningAgeRegularCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputBatchScheduleModule> e)
        {
            // Enabled only when the schedule has at least one batch.
            e.CanExecute = !e.EntityView.CurrentItem.Batches.IsNullOrEmpty();
        }

        private static void _WeaningAgeRegularCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // The weaning-age form opens only when the batch parameter check passes.
            if (e.EntityView.CheckBusinessResult(BatchRule.CheckBatchParameter(e.EntityView.CurrentItem.UpdatingEntity)))
            {
                // The modal form computes a proposed regular weaning age from the edited entity.
                byte? weaningAgeRegularLocal = UIFormProxy<InputComputeWeaningAgeFormProxy>.Instance.ShowModal(e.EntityView.CurrentItem.UpdatingEntity);

                // Both null and 0 count as no answer and leave the current value as it is.
                if (weaningAgeRegularLocal.GetValueOrDefault(0) > 0)
                {
                    // BeginEdit de l'item a été mis avant car ensuite le parentBatchSchedule de ParentViews est gelé !
                    e.EntityView.CurrentItem.BeginEdit();

                    // Set after BeginEdit, so IsWeaningAgeOK, which depends on this property, is
                    // re-evaluated.
                    e.EntityView.CurrentItem.WeaningAgeRegular = weaningAgeRegularLocal;
                }
            }
        }

        public ViewCommand AddBatchesCommand
        {
            get { return this.GetValue(AddBatchesCommandProperty); }
        }

        /// <summary>
        /// Registered with no can-execute handler, so the command is always enabled.
        /// </summary>
        public static readonly ViewCommandProperty<InputBatchScheduleModule> AddBatchesCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("AddBatchesCommand", _AddBatchesCommandProperty_Execute);

        private static void _AddBatchesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // Validated with the whole-schedule check, not the parameter-only check the other
            // commands use.
            if (e.EntityView.CheckBusinessResult(BatchRule.CheckBatchSchedule(e.EntityView.CurrentItem.UpdatingEntity)))
            {
                //Passer au formulaire le mode de gestion pour calculer les dates de la première mise bas
                PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);
                // Null is passed for the new batch; only AddWithNewParameters supplies one.
                BatchSchedule batchSchedule = BatchRule.UpdateBatchSchedule(e.EntityView.PreferenceBatchesManagement.BatchesManagementMode, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), e.EntityView.CurrentItem.UpdatingEntity, null, ClientContext.Current.InstalledLicence.Country);

                // Assigner la valeur au template d'origine des batchs
                e.EntityView.CurrentItem.SetValues(batchSchedule, true);
                // Refreshed because the batch count may have gone from zero to one, which enables
                // the F4 command.
                e.EntityView.WeaningAgeRegularCommand.Refresh();

                //Positionner le curseur sur la dernière ligne
                e.EntityView.CurrentItem.Batches.MoveCurrentToLast();
            }
        }

        public ViewCommand DeleteBatchesCommand
        {
            get { return this.GetValue(DeleteBatchesCommandProperty); }
        }

        public static readonly ViewCommandProperty<InputBatchScheduleModule> DeleteBatchesCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("DeleteBatchesCommand", _DeleteBatchesCommandProperty_Execute);

        private static void _DeleteBatchesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            //Supprimer le dernier lot
            BatchSchedule batchSchedule = BatchRule.DeleteBatches(e.EntityView.CurrentItem.UpdatingEntity);

            // Assigner la valeur au template d'origine des batchs
            e.EntityView.CurrentItem.SetValues(batchSchedule, true);
            // Deleting can empty the list, and then the F4 command's CanExecute must turn false.
            e.EntityView.WeaningAgeRegularCommand.Refresh();

            //Positionner le curseur sur la dernière ligne
            e.EntityView.CurrentItem.Batches.MoveCurrentToLast();
        }

        public ViewCommand BatchDetailCommand
        {
            get { return this.GetValue(BatchDetailCommandProperty); }
        }

        public static readonly ViewCommandProperty<InputBatchScheduleModule> BatchDetailCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>("BatchDetailCommand", _BatchDetailCommandProperty_Execute);

        private static void _BatchDetailCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // The detail window opens only after the parameter check passes.
            if (e.EntityView.CheckBusinessResult(BatchRule.CheckBatchParameter(e.EntityView.CurrentItem.UpdatingEntity)))
            {
                // Ouvrir la fenêtre du détail de la programmation et fixer les données
                BatchDetailParameter batchDetailParameter = new BatchDetailParameter()
                {
                    WeaningDate = e.EntityView.CurrentItem.Batches.CurrentItem.WeaningDate.GetValueOrDefault(),
                };

                // Supplies the covering-to-farrowing average for the date calculation. Unset
                // becomes 0.
                PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);

                // Recomputes expected and allowed date ranges for every entity batch in place,
                // with the mode, group and interval settings of the current item.
                CalculateExpectedDate(e.EntityView.CurrentItem.BatchesManagementMode
                    , preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()
                    , e.EntityView.CurrentItem.GroupNumber.GetValueOrDefault()
                    , e.EntityView.CurrentItem.IrregularGroupNo
                    , e.EntityView.CurrentItem.RegularInterval.GetValueOrDefault()
                    , e.EntityView.CurrentItem.IrregularInterval
                    , e.EntityView.CurrentItem.WeaningAgeRegular.GetValueOrDefault()
                    , e.EntityView.PreferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault()
                    , e.EntityView.CurrentItem.UpdatingEntity.Batches);

                // Finds the entity batch that matches the selected row by Id, so the covering
                // range comes from the freshly computed values.
                Batch currentBatch = e.EntityView.CurrentItem.UpdatingEntity.Batches.FirstOrDefault(item => item.Id == e.EntityView.CurrentItem.Batches.CurrentItem.Id);
                // Unset range ends become DateTime's default value.
                batchDetailParameter.FirstCoveringDate = currentBatch.CoveringExpectedDateMin.GetValueOrDefault();
                batchDetailParameter.LastCoveringDate = currentBatch.CoveringExpectedDateMax.GetValueOrDefault();

                // Shows the detail dialog with the weaning date and the covering range.
                UIFormProxy<InputBatchDetailFormProxy>.Instance.ShowDialog(false, batchDetailParameter);
            }
        }

        /// <summary>
        /// Walks the batches in list order and writes six date ranges plus WeaningDate onto each
        /// Batch in place. In weaning mode, each batch's range calculation also receives the
        /// previous batch's event date.
        /// </summary>
        private static void CalculateExpectedDate(BatchesManagementMode batchesManagementMode, int coveringFarrowingAverageValue, byte groupNumber, int? irregularGroupNo, byte regularInterval, byte? irregularInterval, byte weaningAgeRegular, int averageAgeInTheWeaning, List<Batch> batches)
        {
            Batch previousBatch = null;
            DateTime? confMaxPreviousBatch = null;
            // Stays null throughout, so it passes 0 days to AddDays and null to the interval rule.
            byte? gap = null;
            DateTime? lastEventDateElement = null;

            for (int i = 0; i < batches.Count; i++)
            {
                previousBatch = batches[i];

                // On prévient que c'est le dernier élément
                if (batchesManagementMode == BatchesManagementMode.CoveringBatchSchedule || batchesManagementMode == BatchesManagementMode.FarrowingBatchSchedule)
                {
                    // In covering and farrowing modes, each batch is bounded by the next batch's
                    // event date; the last batch gets null. In weaning mode this stays null
                    // throughout.
                    confMaxPreviousBatch = (i + 1 < batches.Count) ? batches[i + 1].EventDate.AddDays(-gap.GetValueOrDefault()) : (DateTime?)null;
                }

                // The rule's result is read by position 0 to 5, so it must hold at least six
                // intervals.
                List<DateTimeInterval> dateTimeIntervals = BatchRule.CalculateBatchInterval(batchesManagementMode, previousBatch.EventDate, gap, coveringFarrowingAverageValue, (int)previousBatch.GroupNo, groupNumber, irregularGroupNo, regularInterval, irregularInterval, weaningAgeRegular, averageAgeInTheWeaning, lastEventDateElement, confMaxPreviousBatch);

                // Positions 0 and 1 are the covering expected and allowed ranges.
                previousBatch.CoveringExpectedDateMin = dateTimeIntervals[0].StartDate;
                previousBatch.CoveringExpectedDateMax = dateTimeIntervals[0].EndDate;
                previousBatch.CoveringAllowedDateMin = dateTimeIntervals[1].StartDate;
                previousBatch.CoveringAllowedDateMax = dateTimeIntervals[1].EndDate;

                // Positions 2 and 3 are the farrowing expected and allowed ranges.
                previousBatch.FarrowingExpectedDateMin = dateTimeIntervals[2].StartDate;
                previousBatch.FarrowingExpectedDateMax = dateTimeIntervals[2].EndDate;
                previousBatch.FarrowingAllowedDateMin = dateTimeIntervals[3].StartDate;
                previousBatch.FarrowingAllowedDateMax = dateTimeIntervals[3].EndDate;

                // Positions 4 and 5 are the weaning expected and allowed ranges.
                previousBatch.WeaningExpectedDateMin = dateTimeIntervals[4].StartDate;
                previousBatch.WeaningExpectedDateMax = dateTimeIntervals[4].EndDate;
                previousBatch.WeaningAllowedDateMin = dateTimeIntervals[5].StartDate;
                previousBatch.WeaningAllowedDateMax = dateTimeIntervals[5].EndDate;

                // Carries this batch's event date into the next iteration, so weaning mode can
                // chain each batch onto the one before.
                if (batchesManagementMode == BatchesManagementMode.WeaningBatchSchedule)
                {
                    lastEventDateElement = previousBatch.EventDate;
                }

                // Les dates réelles dépendent du mode de gestion
                switch (batchesManagementMode)
                {
                    case BatchesManagementMode.WeaningBatchSchedule:
                        //en gestion "Sevrage", le a date réelle de sevrage = date Prévue de sevrage pour chaque lot
                        previousBatch.WeaningDate = previousBatch.EventDate;
                        break;
                    case BatchesManagementMode.CoveringBatchSchedule:
                        //En gestion "Saillie", on doit tenir compte des autres informations
                        //Prévoir date de sevrage = date de mis-bas + agevente + intervalle entre les lots
                        previousBatch.WeaningDate = BatchRule.GetWeaningDate(BreedingEventKind.PiggyWeaning, coveringFarrowingAverageValue, averageAgeInTheWeaning, previousBatch.EventDate);
                        break;
                    case BatchesManagementMode.FarrowingBatchSchedule:
                        //En gestion "Mis bass", on doit tenir compte des autres informations
                        //Prévoir date de sevrage = date de mis-bas + agevente
                        previousBatch.WeaningDate = BatchRule.GetWeaningDate(BreedingEventKind.Farrowing, coveringFarrowingAverageValue, averageAgeInTheWeaning, previousBatch.EventDate);
                        break;
                }
            }
        }

        [Lanlavik.Data.MetaData.NotifyPropertyChangedOptions(false)]
        public bool VisibleIfManyPU
        {
            // Read live from the navigation context on every access.
            get { return this.CurrentNavigationContext.HasManyBreedingProductionUnit; }
        }

        [Lanlavik.Data.MetaData.NotifyPropertyChangedOptions(false)]
        public bool IsCoveringBatchSchedule
        {
            // The three mode flags read the preference on each access, so at most one of them is
            // true at a time.
            get { return this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.CoveringBatchSchedule; }
        }

        [Lanlavik.Data.MetaData.NotifyPropertyChangedOptions(false)]
        public bool IsFarrowingBatchSchedule
        {
            get { return this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.FarrowingBatchSchedule; }
        }

        [Lanlavik.Data.MetaData.NotifyPropertyChangedOptions(false)]
        public bool IsWeaningBatchSchedule
        {
            get { return this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.WeaningBatchSchedule; }
        }

        [DependOn("CurrentItem.WeaningAgeRegular")]
        public bool IsWeaningAgeOK
        {
            // True only when a regular weaning age is set and greater than zero.
            get { return (this.CurrentItem.WeaningAgeRegular != null && this.CurrentItem.WeaningAgeRegular.GetValueOrDefault() > 0); }
        }

        [DependOn("CurrentItem.Batches.Count")]
        public bool ExistBatch
        {
            // Re-evaluated when the batch count changes; true while at least one batch exists.
            get { return !EnumerableHelper.IsEmpty(this.CurrentItem.Batches); }
        }

        /// <summary>
        /// Builds the module with navigation enabled.
        /// </summary>
        public InputBatchScheduleModule()
            : base(POModuleOptions.EnableNavigation)
        {
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Handlers are attached before MoveCurrentToFirst, so any FirstExecuted raised by that
            // move reaches the loading handler.
            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;

            // Every saved layout passes through BeforeApplyFormatState before it is applied.
            ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;

            this.Manager.MoveCurrentToFirst();

            // Without this state, the printing filter would apply its date range as soon as rows
            // are shown.
            this.States.Include(_isNotPrintingSchedule);

            // Batch rows are filtered through this module's predicate each time the collection
            // previews its filter.
            Porc.Core.Breeding.Batches.InputBatchSchedule.BatchScheduleView.BatchesProperty.PreviewFilter += BatchesProperty_PreviewFilter;

            // The delegate is a protected settable property, so the predicate the preview handler
            // calls can be replaced.
            FilterPredicate = ((UIItem, Filter) =>
            {
                return SelectRowsForPrinting(UIItem, Filter);
            });

            this.ReportManager = InstanceFor<ReportManager>(ReportManager.Description);

            // Report fields are filled by NeedUniqueFieldsData when the report asks for them.
            this.ReportManager.NeedUniqueFieldsData = this.NeedUniqueFieldsData;
        }

        void BatchesProperty_PreviewFilter(object sender, PreviewFilterEventArgs<Porc.Core.Breeding.Batches.InputBatchSchedule.BatchView> e)
        {
            // May receive a null BatchSchedulePeriodFilter outside printing. The predicate returns
            // before it touches the filter.
            e.Accept = this.FilterPredicate(e.EntityView.UpdatingEntity, this.BatchSchedulePeriodFilter);
        }

        /// <summary>
        /// filtre à appliquer à Batch sur les dates.
        /// </summary>
        protected Func<Batch, BatchSchedulePeriodFilter, bool> FilterPredicate { get; set; }

        /// <summary>
        /// Si impression, filtre sur les mises-bas entre les dates données.
        /// </summary>
        private bool SelectRowsForPrinting(Batch entity, BatchSchedulePeriodFilter filter)
        {
            // Outside printing every row is shown.
            if (this.States.IsActive(_isNotPrintingSchedule))
            {
                return true;
            }

            if (entity != null)
            {
                // Inclusive range. An unset DateFrom or DateTo falls back to the Min or Max bound
                // set by the print command.
                return (entity.EventDate.IsGreaterThanOrEqualTo(filter.DateFrom.GetValueOrDefault(filter.DateFromMin)) &&
                        entity.EventDate.IsLessThanOrEqualTo(filter.DateTo.GetValueOrDefault(filter.DateToMax)));
            }

            // A row with no entity is kept.
            return true;
        }

        /// <summary>
        /// Forces the date column that matches the management mode to be visible in the batch grid,
        /// whatever the saved layout says. It returns the same format state object.
        /// </summary>
        protected Lanlavik.Data.FormatState.MainFormatState BeforeApplyFormatState(Lanlavik.Data.FormatState.MainFormatState formatState)
        {
            if (formatState == null)
            {
                throw new ArgumentNullException("formatState");
            }

            // When no xBatchGrid entry exists, the state is returned unchanged.
            ExtendedDataGridFormatState extendedDataGridFormatState = (ExtendedDataGridFormatState)formatState.FormatStates.Find(item => item.Name == "xBatchGrid");
            ExtendedDataGridColumnFormatState extendedDataGridColumnFormatState = null;

            if (extendedDataGridFormatState != null)
            {
                // A mode outside these three cases leaves every column as saved.
                switch (this.PreferenceBatchesManagement.BatchesManagementMode)
                {
                    case BatchesManagementMode.WeaningBatchSchedule:
                        extendedDataGridColumnFormatState = extendedDataGridFormatState.ColumnFormatStates.Find(item => item.Name == "xWeaningDate");
                        break;
                    case BatchesManagementMode.CoveringBatchSchedule:
                        extendedDataGridColumnFormatState = extendedDataGridFormatState.ColumnFormatStates.Find(item => item.Name == "xCoveringDate");
                        break;
                    case BatchesManagementMode.FarrowingBatchSchedule:
                        extendedDataGridColumnFormatState = extendedDataGridFormatState.ColumnFormatStates.Find(item => item.Name == "xFarrowingDate");
                        break;
                }

                if (extendedDataGridColumnFormatState != null)
                {
                    extendedDataGridColumnFormatState.IsVisible = true;
                }
            }

            return formatState;
        }
        private void Manager_SaveExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            // The wait status is shown before the preference read and the service call.
            Wait.ShowWaitStatus();
            PreferenceAverageValue preferenceAverageValue = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);

            int coveringFarrowingAverageValue = preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
            int averageAgeInTheWeaning = preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();

            // The service saves the entity together with the unit, the management mode and the two
            // averages (0 when unset).
            if (this.CheckBusinessResult(ServiceProviderHelper<IBatchService>.Instance.SaveBatchSchedule(this.CurrentNavigationContext.ProductionUnitId.Value, this.CurrentItem.UpdatingEntity, this.PreferenceBatchesManagement.BatchesManagementMode, coveringFarrowingAverageValue, averageAgeInTheWeaning)))
            {
                // The batch data cached for this unit is cleared only after a successful save.
                this.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).Clear(this.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault());
            }
        }

        private void Manager_AfterSaveExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            // Moves back to the first record after the save.
            this.Manager.MoveCurrentToFirst();

            // Tells other listeners that batches changed.
            this.InstanceFor<UINotifier<EventArgs>>(UINotifierDescriptions.BatchChangedNotifierDescription).Notify(new EventArgs());
        }

        private void Manager_FirstExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
        {
            // Loads the batch part of the schedule for the user's specification and the current
            // production unit.
            BusinessResult<BatchSchedule> batchScheduleResult = ServiceProviderHelper<IBatchService>.Instance.LoadBatchSchedule(UserContext.Current.Specification.Id, this.CurrentNavigationContext.ProductionUnitId.Value, BatchPart.Batch);

            if (this.CheckBusinessResult(batchScheduleResult))
            {
                //// add 0 per default on jour number, pcm 28268
                batchScheduleResult.Value.DayNumber = (!batchScheduleResult.Value.DayNumber.HasValue && (this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.CoveringBatchSchedule
                    || this.PreferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.FarrowingBatchSchedule))
                    ? (byte?)0
                    : batchScheduleResult.Value.DayNumber;

                this.CurrentEntity = batchScheduleResult.Value;

                // positionnner le curseur sur la dernière ligne pour afficher la dernière configuration de lots
                if (!this.CurrentItem.Batches.IsNullOrEmpty())
                {
                    // Selects the last batch row when any batches are loaded.
                    this.CurrentItem.Batches.MoveCurrentToLast();
                }
            }
            else
            {
                // A failed load leaves the module with no entity.
                this.CurrentEntity = null;
            }
        }

        #region Impression de la programmation
        public ReportManager ReportManager { get; set; }

        /// <summary>
        /// Fills report fields by name. Fields whose names are not listed here are left untouched.
        /// </summary>
        private void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach (var item in e.FieldsData)
            {
                switch (item.Field.Name)
                {
                    case "UF_FARMNAME":
                        Guid? currentFarmId = context.FarmId;
                        // The farm field stays unset when the context has no farm.
                        if (currentFarmId != null)
                        {
                            var farmResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, currentFarmId.Value);
                            // When the farm cannot be loaded, its Guid in "D" format is used in
                            // place of a name.
                            string farmNameTotal = (!farmResult.IsSuccess || farmResult.Value == null) ? currentFarmId.Value.ToString("D", CultureInfo.CurrentCulture) : farmResult.Value.Name;

                            var sitesNumber = new List<string>();

                            //numero de ferme de la station courante
                            var productionUnitResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(context, this.CurrentNavigationContext.ProductionUnitId.Value);
                            // The site number falls back to the unit's Guid in the same way.
                            sitesNumber.Add((!productionUnitResult.IsSuccess || productionUnitResult.Value == null) ? this.CurrentNavigationContext.ProductionUnitId.Value.ToString("D", CultureInfo.CurrentCulture) : productionUnitResult.Value.SiteNumber);

                            // Joins the farm name and site numbers with a comma separator.
                            item.Value = Lanlavik.Porc.Core.Common.Reports.ReportRule.GetFarmNameAndSiteNumbers(farmNameTotal, sitesNumber, ",");
                        }
                        break;

                    case "UF_TITLE":
                        item.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.BatchSchedule");
                        break;

                    case "UF_DETAIL_LINE1":
                        // Reads BatchSchedulePeriodFilter, so it needs a filter already set by the
                        // print command.
                        item.Value = this.BatchScheduleSubTitle;
                        break;

                    case "UF_SHOWTITLE":
                        {
                            item.Value = 1;
                            break;
                        }

                    case "UF_APPNAME":
                        {
                            // Footer text built from a resource format, the application name and
                            // the application's Millesime value.
                            item.Value = Lanlavik.ApplicationResources.Instance.GetString("Application.Main.ReportFooter", Lanlavik.ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                            break;
                        }
                }
            }
        }
        #endregion

        /// <summary>
        /// Null until the first print. Each print creates a new filter.
        /// </summary>
        public BatchSchedulePeriodFilter BatchSchedulePeriodFilter { get; set; }

        public ViewCommand PrintScheduleCommand
        {
            get { return this.GetValue(PrintScheduleCommandProperty); }
        }

        public static readonly ViewCommandProperty<InputBatchScheduleModule> PrintScheduleCommandProperty = new ViewCommandProperty<InputBatchScheduleModule>
            ("PrintScheduleCommand", _PrintScheduleCommandProperty_Execute);

        static void _PrintScheduleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputBatchScheduleModule> e)
        {
            // Pas d'impression possible si pas de saut de lignes
            if (e.EntityView.CurrentItem.Batches.Count <= 1)
            {
                return;
            }

            // Ouvrir la fenêtre pour choisir les dates à imprimer
            e.EntityView.BatchSchedulePeriodFilter = new BatchSchedulePeriodFilter();
            // The default range covers the first to last batch event dates. The same dates become
            // the Min/Max fallbacks used when a bound is left empty.
            e.EntityView.BatchSchedulePeriodFilter.BatchesManagementMode = e.EntityView.CurrentItem.BatchesManagementMode;
            e.EntityView.BatchSchedulePeriodFilter.DateFrom = e.EntityView.CurrentItem.Batches[0].UpdatingEntity.EventDate;
            e.EntityView.BatchSchedulePeriodFilter.DateTo = e.EntityView.CurrentItem.Batches[e.EntityView.CurrentItem.Batches.Count - 1].UpdatingEntity.EventDate;
            e.EntityView.BatchSchedulePeriodFilter.DateFromMin = e.EntityView.CurrentItem.Batches[0].UpdatingEntity.EventDate;
            e.EntityView.BatchSchedulePeriodFilter.DateToMax = e.EntityView.CurrentItem.Batches[e.EntityView.CurrentItem.Batches.Count - 1].UpdatingEntity.EventDate;

            // Nothing is printed unless the dialog returns Ok.
            if (UIFormProxy<InputBatchScheduleFilterPeriodFormProxy>.Instance.ShowModal(e.EntityView.BatchSchedulePeriodFilter, e.EntityView.BatchScheduleTitle) == DialogResult.Ok)
            {
                // Un clone de la grille des éléments a été donné à la form qui a servie de filtre d'affichage pour la création du détail à imprimer
                if (e.Parameter is ExtendedDataGrid)
                {
                    // Filtre pour l'impression appliqué à ModuleEntity
                    e.EntityView.States.Exclude(_isNotPrintingSchedule);
                    // With the state excluded, this refresh makes the preview filter drop rows
                    // outside the chosen period.
                    e.EntityView.CurrentItem.Batches.Refresh();

                    // Lancer l'impression
                    // Fixer les paramètres pour l'impression
                    e.EntityView.ReportManager.SetReportContextDynamic(ReportFunctionalityId.PreferenceBatchesManagement_Preview, e.Parameter as ExtendedDataGrid, e.EntityView.BatchScheduleSubTitle);
                    e.EntityView.ReportManager.CreatePreview(true);

                    // Enlever le filtre pour l'impression appliqué à ModuleEntity
                    e.EntityView.States.Include(_isNotPrintingSchedule);
                    // Including the state again and refreshing brings every row back into view.
                    e.EntityView.CurrentItem.Batches.Refresh();
                }
            }
        }

        /// <summary>
        /// Dialog title chosen by the entity's management mode; empty for any other mode.
        /// </summary>
        public string BatchScheduleTitle
        {
            get
            {
                string batchScheduleTitleText = string.Empty;

                switch (this.CurrentItem.UpdatingEntity.BatchesManagementMode)
                {
                    case BatchesManagementMode.CoveringBatchSchedule:
                        batchScheduleTitleText = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.CoveringBatchPeriod");
                        break;
                    case BatchesManagementMode.FarrowingBatchSchedule:
                        batchScheduleTitleText = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.FarrowingBatchPeriod");
                        break;
                    case BatchesManagementMode.WeaningBatchSchedule:
                        batchScheduleTitleText = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.WeaningBatchPeriod");
                        break;
                    default:
                        break;
                }

                return batchScheduleTitleText;
            }
        }

        /// <summary>
        /// Subtitle formatted with the chosen dates, or the Min/Max fallbacks. In the three known
        /// modes it needs BatchSchedulePeriodFilter to be set.
        /// </summary>
        public string BatchScheduleSubTitle
        {
            get
            {
                string batchScheduleSubTitle;

                switch (this.CurrentItem.UpdatingEntity.BatchesManagementMode)
                {
                    case BatchesManagementMode.CoveringBatchSchedule:
                        batchScheduleSubTitle = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.CoveringModeFromTo", this.BatchSchedulePeriodFilter.DateFrom.GetValueOrDefault(this.BatchSchedulePeriodFilter.DateFromMin), this.BatchSchedulePeriodFilter.DateTo.GetValueOrDefault(this.BatchSchedulePeriodFilter.DateToMax));
                        break;
                    case BatchesManagementMode.FarrowingBatchSchedule:
                        batchScheduleSubTitle = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.FarrowingModeFromTo", this.BatchSchedulePeriodFilter.DateFrom.GetValueOrDefault(this.BatchSchedulePeriodFilter.DateFromMin), this.BatchSchedulePeriodFilter.DateTo.GetValueOrDefault(this.BatchSchedulePeriodFilter.DateToMax));
                        break;
                    case BatchesManagementMode.WeaningBatchSchedule:
                        batchScheduleSubTitle = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Batches.InputBatchScheduleFilterPeriodForm.WeaningModeFromTo", this.BatchSchedulePeriodFilter.DateFrom.GetValueOrDefault(this.BatchSchedulePeriodFilter.DateFromMin), this.BatchSchedulePeriodFilter.DateTo.GetValueOrDefault(this.BatchSchedulePeriodFilter.DateToMax));
                        break;
                    default:
                        batchScheduleSubTitle = string.Empty;
                        break;
                }

                return batchScheduleSubTitle;
            }
        }

        /// <summary>
        /// Static, so every module instance uses this same State object as the key in its own
        /// States.
        /// </summary>
        private static readonly State _isNotPrintingSchedule = new State("IsNotPrintingSchedule");
    }
}
