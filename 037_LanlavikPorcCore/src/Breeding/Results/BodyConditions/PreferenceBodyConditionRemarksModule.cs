/*
 * Edits a farm's table of default remark ids for body-condition measurements, one row per
 * body-condition event with four remark columns. Load fetches flat (event, kind, remark id)
 * records for the current farm and pivots them into six fixed rows; Save first checks that no
 * remark id appears in more than one cell of the whole table. If a duplicate is found, an error is
 * put on each cell holding it and the service is not called; otherwise the rows are flattened back
 * into records and sent. A successful save broadcasts the current rows through a notifier, and a
 * subscription made at construction writes newly created body-condition remarks into the current
 * row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarks;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public class PreferenceBodyConditionRemarksModule : POInputListModule<UIPreferenceBodyConditionRemark, UIPreferenceBodyConditionRemarkView>
    {
        /// <summary>
        /// Read only in Save, where it is sent as the PropertyCaller of the success notification so
        /// listeners can match the broadcast to the input that opened this module.
        /// </summary>
        public IInputPropertyDescriptor InputPropertyCaller { get; set; }

        public PreferenceBodyConditionRemarksModule()
            : base()
        {
            // Subscribing here means a remark created while the module is open reaches the current
            // row; without it the new remark would have to be picked by hand.
            this.InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += this.AddRemark_Notified;
        }

        private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
        {
            // All four checks must pass: remarks of any other kind, or arriving with no current
            // row or no originating property, are ignored.
            if (e.PropertyCaller != null && CurrentItems.CurrentItem != null && e.Value != null && e.Value.Kind == RemarkKind.BodyCondition)
            {
                // The current row enters edit mode before any column is set, even if
                // PropertyCaller then matches none of the four properties below and nothing is
                // assigned.
                CurrentItems.CurrentItem.BeginEdit();
                // PropertyCaller is compared with the view's static property descriptors to choose
                // which of the four remark columns receives the new id.
                if (e.PropertyCaller == UIPreferenceBodyConditionRemarkView.BackFactThichnessRemarkIdProperty)
                {
                    CurrentItems.CurrentItem.BackFactThichnessRemarkId = e.Value.Id;
                }
                else if (e.PropertyCaller == UIPreferenceBodyConditionRemarkView.MuscleThichnessRemarkIdProperty)
                {
                    CurrentItems.CurrentItem.MuscleThichnessRemarkId = e.Value.Id;
                }
                else if (e.PropertyCaller == UIPreferenceBodyConditionRemarkView.NoteRemarkIdProperty)
                {
                    CurrentItems.CurrentItem.NoteRemarkId = e.Value.Id;
                }
                else if (e.PropertyCaller == UIPreferenceBodyConditionRemarkView.WeightRemarkIdProperty)
                {
                    CurrentItems.CurrentItem.WeightRemarkId = e.Value.Id;
                }
            }
        }

        /// <summary>
        /// Loads the farm's records and pivots them; when FarmId has no value, the default of its
        /// type is passed to the service.
        /// </summary>
        protected override BusinessResult<IList<UIPreferenceBodyConditionRemark>> Load()
        {
            BusinessResult<IList<UIPreferenceBodyConditionRemark>> result = new BusinessResult<IList<UIPreferenceBodyConditionRemark>>();
            BusinessResult<List<PreferenceBodyConditionRemark>> serviceLoadBodyConditionsResult = ServiceModel.ServiceProviderHelper<IBodyConditionService>.Instance.LoadBodyConditionRemarks(CurrentNavigationContext.FarmId.GetValueOrDefault());

            // Merging first carries the service's messages and status into the result; Value is
            // only set on success, so a failed load leaves it unset.
            result.Merge(serviceLoadBodyConditionsResult);

            if (serviceLoadBodyConditionsResult.IsSuccess)
            {
                result.Value = ConvertToUIPreferenceBodyConditionRemark(serviceLoadBodyConditionsResult.Value);
            }
            return result;
        }

        /// <summary>
        /// Validates and saves the whole CurrentEntities table each time, so a duplicate check
        /// spans every row and not just the edited ones.
        /// </summary>
        protected override BusinessResult<IList<UIPreferenceBodyConditionRemark>> Save(IList<UIPreferenceBodyConditionRemark> addedEntities, IList<UIPreferenceBodyConditionRemark> updatedEntities, IList<UIPreferenceBodyConditionRemark> deletedEntities)
        {
            var result = new BusinessResult<IList<UIPreferenceBodyConditionRemark>>();

            // isSavedGuidIds holds each id the first time it is seen; severalGuidIds collects
            // every later sighting. Example: Prediction BackFactThichness = A and Weaning Weight =
            // A puts A in isSavedGuidIds, then in severalGuidIds. A third A is added again, which
            // is harmless since that list is only queried with Any.
            List<Guid> isSavedGuidIds = new List<Guid>();
            List<Guid> severalGuidIds = new List<Guid>();

            // Columns are checked in the order BackFactThichness, MuscleThichness, Weight, Note,
            // and a repeat inside one row counts the same as one across rows.
            foreach (UIPreferenceBodyConditionRemark uIPreferenceBodyConditionRemark in this.CurrentEntities)
            {
                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId))
                {
                    if (!isSavedGuidIds.Any(item => GuidHelper.IsEqual(item, uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId)))
                    {
                        isSavedGuidIds.Add(uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId.Value);
                    }
                    else
                    {
                        severalGuidIds.Add(uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId.Value);
                    }
                }

                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId))
                {
                    if (!isSavedGuidIds.Any(item => GuidHelper.IsEqual(item, uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId)))
                    {
                        isSavedGuidIds.Add(uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId.Value);
                    }
                    else
                    {
                        severalGuidIds.Add(uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId.Value);
                    }
                }

                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.WeightRemarkId))
                {
                    if (!isSavedGuidIds.Any(item => GuidHelper.IsEqual(item, uIPreferenceBodyConditionRemark.WeightRemarkId)))
                    {
                        isSavedGuidIds.Add(uIPreferenceBodyConditionRemark.WeightRemarkId.Value);
                    }
                    else
                    {
                        severalGuidIds.Add(uIPreferenceBodyConditionRemark.WeightRemarkId.Value);
                    }
                }

                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.NoteRemarkId))
                {
                    if (!isSavedGuidIds.Any(item => GuidHelper.IsEqual(item, uIPreferenceBodyConditionRemark.NoteRemarkId)))
                    {
                        isSavedGuidIds.Add(uIPreferenceBodyConditionRemark.NoteRemarkId.Value);
                    }
                    else
                    {
                        severalGuidIds.Add(uIPreferenceBodyConditionRemark.NoteRemarkId.Value);
                    }
                }
            }
            if (severalGuidIds.IsNotNullOrEmpty())
            {
                // Errors go on the views in CurrentItems, so every cell holding a duplicated id is
                // flagged, including the first occurrence; with A used twice, both cells get the
                // SeveralsRemarks error.
                foreach (UIPreferenceBodyConditionRemarkView view in this.CurrentItems)
                {
                    if (!GuidHelper.IsNullOrEmpty(view.BackFactThichnessRemarkId) && severalGuidIds.Any(item => GuidHelper.IsEqual(item, view.BackFactThichnessRemarkId)))
                    {
                        result.AddError(() => view.BackFactThichnessRemarkId, BusinessErrorKindsCore.BodyCondition.SeveralsRemarks, "Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarksForm.SeveralsRemarks");
                    }

                    if (!GuidHelper.IsNullOrEmpty(view.MuscleThichnessRemarkId) && severalGuidIds.Any(item => GuidHelper.IsEqual(item, view.MuscleThichnessRemarkId)))
                    {
                        result.AddError(() => view.MuscleThichnessRemarkId, BusinessErrorKindsCore.BodyCondition.SeveralsRemarks, "Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarksForm.SeveralsRemarks");
                    }

                    if (!GuidHelper.IsNullOrEmpty(view.WeightRemarkId) && severalGuidIds.Any(item => GuidHelper.IsEqual(item, view.WeightRemarkId)))
                    {
                        result.AddError(() => view.WeightRemarkId, BusinessErrorKindsCore.BodyCondition.SeveralsRemarks, "Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarksForm.SeveralsRemarks");
                    }

                    if (!GuidHelper.IsNullOrEmpty(view.NoteRemarkId) && severalGuidIds.Any(item => GuidHelper.IsEqual(item, view.NoteRemarkId)))
                    {
                        result.AddError(() => view.NoteRemarkId, BusinessErrorKindsCore.BodyCondition.SeveralsRemarks, "Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarksForm.SeveralsRemarks");
                    }
                }
            }
            else
            {
                // Reached only when no id repeats; the rows are flattened into one record per
                // filled column before being sent for the farm.
                result.Merge(ServiceModel.ServiceProviderHelper<IBodyConditionService>.Instance.SaveBodyConditionRemarks(CurrentNavigationContext.FarmId.GetValueOrDefault(), ConvertToPreferenceBodyConditionRemark(this.CurrentEntities)));
            }
            // Fails when duplicates were flagged or the service reported errors, so listeners are
            // told only about a table that was actually saved.
            if (result.IsSuccess)
            {
                this.InstanceFor<UINotifier<UINotifierAddedEventArgs<List<UIPreferenceBodyConditionRemark>>>>(UINotifierDescriptions.PreferenceBodyConditionAddedUINotiferDescription).Notify(new UINotifierAddedEventArgs<List<UIPreferenceBodyConditionRemark>>()
                {
                    Value = this.CurrentEntities,
                    PropertyCaller = this.InputPropertyCaller
                });
            }
            return result;
        }

        /// <summary>
        /// Always builds six rows in fixed event order with every column null, then fills one
        /// column per record from the row with the same event. Example: (Weaning, Weigth, X) and
        /// (Weaning, Rating, Y) give the Weaning row WeightRemarkId = X and NoteRemarkId = Y.
        /// </summary>
        private static IList<UIPreferenceBodyConditionRemark> ConvertToUIPreferenceBodyConditionRemark(List<PreferenceBodyConditionRemark> bodyConditionRemarks)
        {
            List<UIPreferenceBodyConditionRemark> result = new List<UIPreferenceBodyConditionRemark>();

            result.Add(new UIPreferenceBodyConditionRemark() { BodyConditionEvent = BodyConditionEvent.Prediction, BackFactThichnessRemarkId = null, MuscleThichnessRemarkId = null, WeightRemarkId = null, NoteRemarkId = null });
            result.Add(new UIPreferenceBodyConditionRemark() { BodyConditionEvent = BodyConditionEvent.Picture, BackFactThichnessRemarkId = null, MuscleThichnessRemarkId = null, WeightRemarkId = null, NoteRemarkId = null });
            result.Add(new UIPreferenceBodyConditionRemark() { BodyConditionEvent = BodyConditionEvent.Weaning, BackFactThichnessRemarkId = null, MuscleThichnessRemarkId = null, WeightRemarkId = null, NoteRemarkId = null });
            result.Add(new UIPreferenceBodyConditionRemark() { BodyConditionEvent = BodyConditionEvent.GestationDiagnostic, BackFactThichnessRemarkId = null, MuscleThichnessRemarkId = null, WeightRemarkId = null, NoteRemarkId = null });
            result.Add(new UIPreferenceBodyConditionRemark() { BodyConditionEvent = BodyConditionEvent.OestrusDiagnostic, BackFactThichnessRemarkId = null, MuscleThichnessRemarkId = null, WeightRemarkId = null, NoteRemarkId = null });
            result.Add(new UIPreferenceBodyConditionRemark() { BodyConditionEvent = BodyConditionEvent.Farrowing, BackFactThichnessRemarkId = null, MuscleThichnessRemarkId = null, WeightRemarkId = null, NoteRemarkId = null });

            foreach (PreferenceBodyConditionRemark bodyConditionRemark in bodyConditionRemarks)
            {
                UIPreferenceBodyConditionRemark uIPreferenceBodyConditionRemark = result.FirstOrDefault(item => item.BodyConditionEvent == bodyConditionRemark.BodyConditionEvent);

                // A later record with the same event and kind overwrites the earlier one; kinds
                // outside these four cases leave the row unchanged.
                switch (bodyConditionRemark.BodyConditionKind)
                {
                    case BodyConditionKind.BackFactThichness:
                        uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId = bodyConditionRemark.RemarkId;
                        break;
                    case BodyConditionKind.MuscleThichness:
                        uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId = bodyConditionRemark.RemarkId;
                        break;
                    case BodyConditionKind.Weigth:
                        uIPreferenceBodyConditionRemark.WeightRemarkId = bodyConditionRemark.RemarkId;
                        break;
                    case BodyConditionKind.Rating:
                        uIPreferenceBodyConditionRemark.NoteRemarkId = bodyConditionRemark.RemarkId;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Inverse of the pivot: each row yields one record per non-empty column, so a row with two
        /// ids gives two records and an empty row gives none. Weight maps to Weigth and Note to
        /// Rating, mirroring the switch above.
        /// </summary>
        private static List<PreferenceBodyConditionRemark> ConvertToPreferenceBodyConditionRemark(IList<UIPreferenceBodyConditionRemark> uIPreferenceBodyConditionRemarks)
        {
            List<PreferenceBodyConditionRemark> result = new List<PreferenceBodyConditionRemark>();
            foreach (UIPreferenceBodyConditionRemark uIPreferenceBodyConditionRemark in uIPreferenceBodyConditionRemarks)
            {
                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId))
                {
                    result.Add(new PreferenceBodyConditionRemark() { BodyConditionEvent = uIPreferenceBodyConditionRemark.BodyConditionEvent, BodyConditionKind = BodyConditionKind.BackFactThichness, RemarkId = uIPreferenceBodyConditionRemark.BackFactThichnessRemarkId });
                }

                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId))
                {
                    result.Add(new PreferenceBodyConditionRemark() { BodyConditionEvent = uIPreferenceBodyConditionRemark.BodyConditionEvent, BodyConditionKind = BodyConditionKind.MuscleThichness, RemarkId = uIPreferenceBodyConditionRemark.MuscleThichnessRemarkId });
                }

                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.WeightRemarkId))
                {
                    result.Add(new PreferenceBodyConditionRemark() { BodyConditionEvent = uIPreferenceBodyConditionRemark.BodyConditionEvent, BodyConditionKind = BodyConditionKind.Weigth, RemarkId = uIPreferenceBodyConditionRemark.WeightRemarkId });
                }

                if (!GuidHelper.IsNullOrEmpty(uIPreferenceBodyConditionRemark.NoteRemarkId))
                {
                    result.Add(new PreferenceBodyConditionRemark() { BodyConditionEvent = uIPreferenceBodyConditionRemark.BodyConditionEvent, BodyConditionKind = BodyConditionKind.Rating, RemarkId = uIPreferenceBodyConditionRemark.NoteRemarkId });
                }
            }
            return result;
        }
    }
}
