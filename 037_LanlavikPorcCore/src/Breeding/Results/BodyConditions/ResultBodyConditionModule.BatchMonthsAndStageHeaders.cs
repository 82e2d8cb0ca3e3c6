/*
 * Supplies the body-condition result module with the values behind its column headers and column
 * visibility. These cover two class columns driven by the summary class preference, twelve
 * batch-month columns, and a grid of body-condition measures by breeding stage. Batch-month
 * headers and visibilities are computed from the shared Periods and Batches lists. Stage headers
 * and format texts are computed from PreferenceBodyConditionRemarks and the Remarks list. Each of
 * these properties makes one call into BodyConditionRule with a fixed index, kind or stage.
 * GetBatches builds a newest-first batch list from the batch provider according to a filter. It
 * takes either the latest N batches of one sow kind or an explicit set of ids. The getters read
 * the input lists at the moment they run, so those lists need current contents whenever the
 * DependOn names HeaderFilterChanged, HeaderClassChanged or SummaryBodyConditionKind change.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    #region ResultBodyConditionModule
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, ResultBodyCondition.UIBodyConditionAnalysisView>
    {
        /// <summary>
        /// Shows the ninth class column only when a summary class preference is loaded and its
        /// MaxGroup8 is above zero; a null preference or a limit of zero or less hides it. Example:
        /// MaxGroup8 = 3 gives Visible, MaxGroup8 = 0 gives Hidden. The column number and the
        /// MaxGroup index differ by one, which carries on to the tenth column below.
        /// </summary>
        [DependOn("SummaryBodyConditionKind")]
        [DependOn("HeaderClassChanged")]
        public RightType Classe09RightType
        {
            get
            {
                return summaryPreferenceBodyConditionClass != null && summaryPreferenceBodyConditionClass.MaxGroup8 > 0 ? RightType.Visible : RightType.Hidden;
            }
        }

        /// <summary>
        /// Same rule one column further: visible only for a non-null preference whose MaxGroup9 is
        /// above zero. The two tests are independent, so the tenth column can be visible while the
        /// ninth is hidden.
        /// </summary>
        [DependOn("HeaderClassChanged")]
        [DependOn("SummaryBodyConditionKind")]
        public RightType Classe10RightType
        {
            get
            {
                return summaryPreferenceBodyConditionClass != null && summaryPreferenceBodyConditionClass.MaxGroup9 > 0 ? RightType.Visible : RightType.Hidden;
            }
        }

        /// <summary>
        /// Date intervals handed, together with Batches, to every batch-month header and visibility
        /// below. The property has no logic of its own, so whatever list is assigned is passed to
        /// BodyConditionRule as is.
        /// </summary>
        public List<DateTimeInterval> Periods
        {
            get;
            set;
        }

        /// <summary>
        /// Batch list read by the twelve BatchMonth header and visibility properties alongside
        /// Periods. GetBatches produces lists in this shape, ordered by newest EventDate first.
        /// </summary>
        public List<Batch> Batches
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the batch list for a filter and returns it in a BusinessResult that also carries
        /// the outcome of loading. If neither a batch nor a group filter is selected, nothing is
        /// loaded and an empty list is returned. Otherwise it loads every batch for the current
        /// specification and production unit, then narrows them in one of two modes; group mode
        /// takes precedence when its settings are complete.
        /// </summary>
        private BusinessResult<List<Batch>> GetBatches(BodyConditionFilter filter)
        {
            // The value starts as an empty list, so every exit path returns a non-null list,
            // including no selection and a failed or empty load.
            BusinessResult<List<Batch>> batches = new BusinessResult<List<Batch>>() { Value = new List<Batch>() };

            // Counts only batches accepted in group mode; the scan stops once this equals
            // GroupNumber.
            int groupIndex = 0;
            if (filter.IsBatchSelected || filter.IsGroupSelected)
            {
                // The production unit comes from the current navigation context. A null
                // ProductionUnitId becomes the default value of its type through GetValueOrDefault
                // before loading.
                POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

                var loadDates = InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatches(UserContext.Current.Specification.Id, context.ProductionUnitId.GetValueOrDefault());
                // The load result is merged before any check, so it is merged on failure as well
                // as on success. The list itself is filled only after the success test below.
                batches.Merge(loadDates);

                // A failed load or an empty or null batch list leaves the result list empty.
                if (loadDates.IsSuccess && loadDates.Value.IsNotNullOrEmpty())
                {
                    // Group mode needs a positive GroupNumber and a non-null GroupKind. If either
                    // is missing, control falls to batch mode, which applies only when a batch
                    // filter with ids is also selected.
                    if (filter.IsGroupSelected
                        && filter.GroupNumber > 0
                        && filter.GroupKind != null)
                    {
                        // Batches are scanned newest EventDate first, so group mode keeps the
                        // latest GroupNumber batches that have sows of the chosen kind. Example:
                        // GroupNumber 2, WeanedSows, and batches newest first with WeanedSow 4, 0,
                        // 3, 5. The first and third are taken, groupIndex reaches 2, and the loop
                        // stops before the fourth.
                        foreach (var batch in loadDates.Value.OrderByDescending<Batch, DateTime>(item => item.EventDate))
                        {
                            // Batches with no weaned sows are neither added nor counted.
                            if (filter.GroupKind == BodyConditionBatchKind.WeanedSows && batch.WeanedSow > 0)
                            {
                                batches.Value.Add(batch);

                                groupIndex++;

                                // The break leaves the whole foreach, so the covered-sow test
                                // below is not reached for the batch that completes the count.
                                if (groupIndex == filter.GroupNumber)
                                {
                                    break;
                                }
                            }
                            // GroupKind holds a single value, so at most one of the two tests
                            // matches any batch. A GroupKind other than these two matches neither,
                            // and the list stays empty.
                            if (filter.GroupKind == BodyConditionBatchKind.CoveredSows && batch.CoveredSow > 0)
                            {
                                batches.Value.Add(batch);

                                groupIndex++;

                                if (groupIndex == filter.GroupNumber)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (filter.IsBatchSelected && filter.BatchIds.IsNotNullOrEmpty())
                    {
                        // Batch mode keeps each loaded batch whose Id matches one of BatchIds
                        // through IsEqual, newest first. The filter runs over the loaded batches,
                        // so an id listed twice still yields one batch, and an id with no loaded
                        // batch is ignored. No count limit applies in this mode.
                        foreach (var batch in from item in loadDates.Value.Where(item => filter.BatchIds.Any(batchId => batchId.IsEqual(item.Id))).OrderByDescending(item => item.EventDate)
                                              select item)
                        {
                            batches.Value.Add(batch);
                        }
                    }
                }
            }

            // Sorting newest EventDate first here covers every path, including the empty one.
            // OrderByDescending is stable, so batches with equal dates keep the order in which
            // they were added.
            batches.Value = batches.Value.OrderByDescending(item => item.EventDate).ToList();

            return batches;
        }

        /// <summary>
        /// Header of the first of twelve batch-month columns. Each BatchMonthNN header passes its
        /// own number, 1 to 12, to BodyConditionRule along with the shared Periods and Batches, so
        /// the properties differ only in that index.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BatchMonth01Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(1, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth02Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(2, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth03Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(3, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth04Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(4, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth05Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(5, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth06Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(6, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth07Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(7, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth08Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(8, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth09Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(9, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth10Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(10, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth11Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(11, Periods, Batches); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BatchMonth12Header
        {
            get { return BodyConditionRule.GetBodyConditionEvolutionHeader(12, Periods, Batches); }
        }

        /// <summary>
        /// Visibility of the first batch-month column, computed from the same index, Periods and
        /// Batches as its header. These twelve properties name HeaderClassChanged in DependOn while
        /// the header texts name HeaderFilterChanged, so text and visibility are tied to different
        /// change signals.
        /// </summary>
        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth01RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(1, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth02RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(2, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth03RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(3, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth04RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(4, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth05RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(5, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth06RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(6, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth07RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(7, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth08RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(8, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth09RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(9, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth10RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(10, Periods, Batches); }
        }

        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth11RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(11, Periods, Batches); }
        }

        /// <summary>
        /// Last of the twelve visibility properties; this class exposes no batch-month column past
        /// index 12.
        /// </summary>
        [DependOn("HeaderClassChanged")]
        public RightType BatchMonth12RightType
        {
            get { return BodyConditionRule.GetBodyConditionBatchMonthRightType(12, Periods, Batches); }
        }

        /// <summary>
        /// Stored through GetValue and SetValue under HeaderFilterChangedProperty rather than in a
        /// field. Most header and format-text properties in this class name it in DependOn, which
        /// makes a change to it the signal they are tied to.
        /// </summary>
        public bool HeaderFilterChanged
        {
            get { return GetValue(HeaderFilterChangedProperty); }
            set { SetValue(HeaderFilterChangedProperty, value); }
        }

        /// <summary>
        /// Remarks read together with PreferenceBodyConditionRemarks by every stage header and
        /// format text below. Like Periods and Batches, it is a plain property, so the assigned
        /// list is the one read.
        /// </summary>
        public List<Remark> Remarks 
        {
            get; 
            set;
        }

        /// <summary>
        /// Header for backfat thickness at Entry. The stage headers form a grid of four kinds
        /// (backfat thickness, muscle thickness, note, weight) by six stages (Entry, Covering,
        /// EarlyPregnancy, Pregnancy, Farrowing, Weaning). Each cell passes its own kind and stage
        /// with false as the last argument, so neighbouring cells differ only in those two values.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessEntryHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Entry, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessEntryHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Entry, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteEntryHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Note, BodyConditionEvent.Entry, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightEntryHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Weight, BodyConditionEvent.Entry, false); }
        }

        /// <summary>
        /// Covering-stage headers, with the same four kinds in the same order as the Entry block.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessCoveringHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessCoveringHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteCoveringHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Note, BodyConditionEvent.Covering, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightCoveringHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Weight, BodyConditionEvent.Covering, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessEarlyPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessEarlyPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteEarlyPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightEarlyPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NotePregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Note, BodyConditionEvent.Pregnancy, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightPregnancyHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Weight, BodyConditionEvent.Pregnancy, false); }
        }

        /// <summary>
        /// Farrowing-stage headers; only the stage argument differs from the blocks above.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessFarrowingHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessFarrowingHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteFarrowingHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Note, BodyConditionEvent.Farrowing, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightFarrowingHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Weight, BodyConditionEvent.Farrowing, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessWeaningHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Weaning, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessWeaningHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Weaning, false); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteWeaningHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Note, BodyConditionEvent.Weaning, false); }
        }

        /// <summary>
        /// Last cell of the header grid: weight at Weaning.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string WeightWeaningHeader
        {
            get { return BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, BodyConditionKind.Weight, BodyConditionEvent.Weaning, false); }
        }

        /// <summary>
        /// Format text for backfat thickness at Entry. The format texts repeat the header grid but
        /// call GetFormatText, whose argument order puts kind and stage first and the preferences
        /// and remarks last.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessEntryFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Entry, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessEntryFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Entry, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteEntryFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Entry, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightEntryFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Entry, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessCoveringFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessCoveringFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteCoveringFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Covering, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightCoveringFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Covering, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessEarlyPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessEarlyPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteEarlyPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightEarlyPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        /// <summary>
        /// Pregnancy-stage format texts share the HeaderFilterChanged dependency with the headers,
        /// so a column's header and format are tied to the same signal.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NotePregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Pregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightPregnancyFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Pregnancy, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessFarrowingFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessFarrowingFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteFarrowingFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Farrowing, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightFarrowingFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Farrowing, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessWeaningFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Weaning, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessWeaningFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Weaning, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string NoteWeaningFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Weaning, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string WeightWeaningFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Weaning, PreferenceBodyConditionRemarks, Remarks); }
        }

        /// <summary>
        /// The gain and loss format texts pass null as the stage argument. The backfat
        /// PregnancyGain and LactationLoss properties pass identical arguments, so both come from
        /// the same call.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessPregnancyGainFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, null, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string BackfatThicknessLactationLossFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, null, PreferenceBodyConditionRemarks, Remarks); }
        }

        /// <summary>
        /// The muscle-thickness pair makes the same null-stage call as the backfat pair. Its gain
        /// and loss properties are likewise computed from identical arguments.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessPregnancyGainFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, null, PreferenceBodyConditionRemarks, Remarks); }
        }

        [DependOn("HeaderFilterChanged")]
        public string MuscleThicknessLactationLossFormatText
        {
            get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, null, PreferenceBodyConditionRemarks, Remarks); }
        }
    }
    #endregion ResultBodyConditionModule
}
