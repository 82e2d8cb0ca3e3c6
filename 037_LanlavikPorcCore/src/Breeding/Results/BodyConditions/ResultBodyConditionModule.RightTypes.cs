/*
 * Exposes the bindable strings and right types that the body-condition results view uses to decide
 * which columns and header fields appear and how far each can be used. The per-event properties
 * each pass a measurement kind and a breeding event to
 * BodyConditionRule.GetBodyConditionRightType, together with the current
 * PreferenceBodyConditionRemarks. The gain and loss properties are worked out in this class and
 * give only None or Readable. The header-field properties read the breeding preference context or
 * the farm's production units. Each property carries DependOn attributes naming the notification,
 * "HeaderFilterChanged" or "BreedingPreferenceContextChanged", that it is tied to. The constructor
 * wires refresh, lookup and property-change handlers, and ViewManager creates its list view
 * manager on first access.
 */
using System;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows;

using System.Windows;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Common.Views;
using Visifire.Charts;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, ResultBodyCondition.UIBodyConditionAnalysisView>
    {
        #region NotePregnancyGainFormatText

        /// <summary>
        /// The format string comes from BodyConditionRule for the BodyConditionScore kind, with
        /// null as the second argument, using the preferred remarks and the module's Remarks. The
        /// "Note" prefix in these property names always maps to BodyConditionScore.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string NotePregnancyGainFormatText
        {
            get
            {
                // The arguments match NoteLactationLossFormatText exactly, so both properties
                // return the same text for the same remarks.
                return BodyConditionRule.GetFormatText(BodyConditionKind.BodyConditionScore, null, this.PreferenceBodyConditionRemarks, this.Remarks);
            }
        }

        #endregion

        #region NoteLactationLossFormatText

        /// <summary>
        /// This is the lactation-loss counterpart of NotePregnancyGainFormatText and is built from
        /// the same arguments.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string NoteLactationLossFormatText
        {
            get
            {
                return BodyConditionRule.GetFormatText(BodyConditionKind.BodyConditionScore, null, this.PreferenceBodyConditionRemarks, this.Remarks);
            }
        }

        #endregion

        #region WeightPregnancyGainFormatText

        /// <summary>
        /// This is the weight counterpart of the note format texts: the kind is Weight and the
        /// remaining arguments are unchanged.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string WeightPregnancyGainFormatText
        {
            get
            {
                return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, null, this.PreferenceBodyConditionRemarks, this.Remarks);
            }
        }

        #endregion

        #region WeightLactationLossFormatText

        /// <summary>
        /// The arguments match WeightPregnancyGainFormatText, so gain and loss weight columns share
        /// one format for the same remarks.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public string WeightLactationLossFormatText
        {
            get
            {
                return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, null, this.PreferenceBodyConditionRemarks, this.Remarks);
            }
        }

        #endregion

        #region BackfatThicknessEntryRightType

        /// <summary>
        /// The next four properties cover the Entry event, one for each kind: BackfatThickness,
        /// MuscleThickness, BodyConditionScore (for Note) and Weight. Each one follows the same
        /// single-call pattern, so adding a kind means adding one more property of this shape per
        /// event.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessEntryRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Entry);
            }
        }

        #endregion

        #region MuscleThicknessEntryRightType

        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessEntryRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Entry);
            }
        }

        #endregion

        #region NoteEntryRightType

        /// <summary>
        /// The Note columns are governed by the BodyConditionScore kind, not by a separate note
        /// kind.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType NoteEntryRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BodyConditionScore, BodyConditionEvent.Entry);
            }
        }

        #endregion

        #region WeightEntryRightType

        [DependOn("HeaderFilterChanged")]
        public RightType WeightEntryRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Entry);
            }
        }

        #endregion

        #region BackfatThicknessCoveringRightType

        /// <summary>
        /// The Covering block repeats the Entry block and differs only in the BodyConditionEvent
        /// passed.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessCoveringRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering);
            }
        }

        #endregion

        #region MuscleThicknessCoveringRightType

        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessCoveringRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering);
            }
        }

        #endregion

        #region NoteCoveringRightType

        /// <summary>
        /// The rule is given BodyConditionScore for the Note column, as in every other event block.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType NoteCoveringRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BodyConditionScore, BodyConditionEvent.Covering);
            }
        }

        #endregion

        #region WeightCoveringRightType

        [DependOn("HeaderFilterChanged")]
        public RightType WeightCoveringRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Covering);
            }
        }

        #endregion

        #region BackfatThicknessEarlyPregnancyRightType

        /// <summary>
        /// The EarlyPregnancy block uses the same four kinds in the same order as the blocks above
        /// it.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessEarlyPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy);
            }
        }

        #endregion

        #region MuscleThicknessEarlyPregnancyRightType

        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessEarlyPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy);
            }
        }



        #endregion

        #region NoteEarlyPregnancyRightType

        /// <summary>
        /// As elsewhere, Note maps to BodyConditionScore, here for EarlyPregnancy.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType NoteEarlyPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BodyConditionScore, BodyConditionEvent.EarlyPregnancy);
            }
        }

        #endregion

        #region WeightEarlyPregnancyRightType

        [DependOn("HeaderFilterChanged")]
        public RightType WeightEarlyPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy);
            }
        }

        #endregion

        #region BackfatThicknessPregnancyRightType

        /// <summary>
        /// The Pregnancy block is kept separate from the EarlyPregnancy block because the rule
        /// receives a different event value.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy);
            }
        }

        #endregion

        #region MuscleThicknessPregnancyRightType

        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy);
            }
        }

        #endregion

        #region NotePregnancyRightType

        [DependOn("HeaderFilterChanged")]
        public RightType NotePregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BodyConditionScore, BodyConditionEvent.Pregnancy);
            }
        }

        #endregion

        #region WeightPregnancyRightType

        [DependOn("HeaderFilterChanged")]
        public RightType WeightPregnancyRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Pregnancy);
            }
        }

        #endregion

        #region BackfatThicknessFarrowingRightType

        /// <summary>
        /// The Farrowing block gives the same four kinds against BodyConditionEvent.Farrowing.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessFarrowingRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing);
            }
        }

        #endregion

        #region MuscleThicknessFarrowingRightType

        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessFarrowingRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing);
            }
        }

        #endregion

        #region NoteFarrowingRightType

        [DependOn("HeaderFilterChanged")]
        public RightType NoteFarrowingRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BodyConditionScore, BodyConditionEvent.Farrowing);
            }
        }

        #endregion

        #region WeightFarrowingRightType

        [DependOn("HeaderFilterChanged")]
        public RightType WeightFarrowingRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Farrowing);
            }
        }

        #endregion

        #region BackfatThicknessWeaningRightType

        /// <summary>
        /// The Weaning block is the last per-event block; after it come the gain and loss
        /// properties, which do not pass an event at all.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessWeaningRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Weaning);
            }
        }

        #endregion

        #region MuscleThicknessWeaningRightType

        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessWeaningRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Weaning);
            }
        }

        #endregion

        #region NoteWeaningRightType

        [DependOn("HeaderFilterChanged")]
        public RightType NoteWeaningRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.BodyConditionScore, BodyConditionEvent.Weaning);
            }
        }

        #endregion

        #region WeightWeaningRightType

        [DependOn("HeaderFilterChanged")]
        public RightType WeightWeaningRightType
        {
            get
            {
                return BodyConditionRule.GetBodyConditionRightType(this.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Weaning);
            }
        }

        #endregion

        #region BackfatThicknessPregnancyGainRightType

        /// <summary>
        /// The gain and loss right types use only two values: None when no preferred remark has the
        /// matching kind, and Readable otherwise. These columns are never given an editable right
        /// type.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessPregnancyGainRightType
        {
            get
            {
                // If IsNotNullOrEmpty is false, the || short-circuits and Any is not evaluated.
                // For example, if the remarks hold only a Weight entry, this gives None, while
                // WeightPregnancyGainRightType gives Readable.
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region BackfatThicknessLactationLossRightType

        /// <summary>
        /// The condition is the same as for the backfat pregnancy gain, so both backfat columns
        /// always have the same right type.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType BackfatThicknessLactationLossRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region MuscleThicknessPregnancyGainRightType

        /// <summary>
        /// This column is Readable as soon as one preferred remark has the MuscleThickness kind,
        /// whatever event that remark is for.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessPregnancyGainRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region MuscleThicknessLactationLossRightType

        /// <summary>
        /// The condition matches MuscleThicknessPregnancyGainRightType, so these two muscle columns
        /// always move together.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType MuscleThicknessLactationLossRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region NotePregnancyGainRightType

        /// <summary>
        /// The Note gain column depends on a BodyConditionScore remark being present, matching how
        /// the per-event Note properties map to that kind.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType NotePregnancyGainRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.BodyConditionScore))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region NoteLactationLossRightType

        /// <summary>
        /// This is the same test as NotePregnancyGainRightType, so the note gain and loss columns
        /// always appear or hide together.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType NoteLactationLossRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.BodyConditionScore))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region WeightPregnancyGainRightType

        /// <summary>
        /// The weight gain column needs at least one Weight remark. With no remarks at all, it
        /// stays None.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType WeightPregnancyGainRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.Weight))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region WeightLactationLossRightType

        /// <summary>
        /// This is the same test as WeightPregnancyGainRightType, so the weight gain and loss
        /// columns share one right type.
        /// </summary>
        [DependOn("HeaderFilterChanged")]
        public RightType WeightLactationLossRightType
        {
            get
            {
                if (!this.PreferenceBodyConditionRemarks.IsNotNullOrEmpty() || !this.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.Weight))
                    return RightType.None;
                else
                    return RightType.Readable;
            }
        }

        #endregion

        #region SiteNumberRightType

        /// <summary>
        /// This property is tied only to the breeding preference context. A header filter change
        /// does not list it as a dependency, although it reads farm data.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SiteNumberRightType
        {
            get
            {
                // The default None is kept when the load fails or returns no production units.
                var rightType = RightType.None;
                // The production units are reloaded for the current PO context every time the
                // getter runs; nothing is cached here.
                var query = this.InstanceFor<FarmDataProvider>().LoadProductionUnits(CurrentNavigationContext.POContext);
                // The helper receives true only when more than one unit lists Breeding among its
                // activities. For example, three units with one breeding unit give a count of 1
                // and pass false, while two breeding units pass true.
                if (query.IsSuccess && query.Value.IsNotNullOrEmpty())
                    rightType = RightTypeHelper.VisibilityToRightType(query.Value.Count(item => item.Activities.Any(activity => activity == ProductionUnitActivity.Breeding)) > 1);
                return rightType;
            }
        }

        #endregion

        #region AdditionalNoRightType

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType AdditionalNoRightType
        {
            get
            {
                // The value comes straight from the farm-level input preference flag
                // IsInputAdditionalNo.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo);
            }
        }

        #endregion

        #region SpecificNoRightType

        [DependOn("BreedingPreferenceContextChanged")]
        public RightType SpecificNoRightType
        {
            get
            {
                // As with AdditionalNoRightType, this is driven by a single farm-level flag, here
                // IsInputSpecificNo.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.PreferenceInputFarm.IsInputSpecificNo);
            }
        }

        #endregion

        #region BreedRightType

        /// <summary>
        /// Two DependOn attributes tie this property to both the preference context notification
        /// and the header filter notification.
        /// </summary>
        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("HeaderFilterChanged")]
        public RightType BreedRightType
        {
            get
            {
                // One production-unit preference with IsInputBreed set is enough. If the
                // collection is empty, Any returns false.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.PreferenceInputProductionUnits.Any(item => item.IsInputBreed));
            }
        }

        #endregion

        #region LocalizationRightType

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("HeaderFilterChanged")]
        public RightType LocalizationRightType
        {
            get
            {
                // This follows the same any-unit rule as BreedRightType, using
                // IsInputLocalization.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.PreferenceInputProductionUnits.Any(item => item.IsInputLocalization));
            }
        }

        #endregion

        #region BatchRightType

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("HeaderFilterChanged")]
        public RightType BatchRightType
        {
            get
            {
                // The test checks the Value of each batches-management entry. A single entry whose
                // mode is not BatchesManagementMode.None makes the batch field visible. An empty
                // collection gives false.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.BreedingPreference.PreferenceBatchesManagements.Any(item => item.Value.BatchesManagementMode != BatchesManagementMode.None));
            }
        }

        #endregion

        #region SowsGroupAssignToRightType

        [DependOn("BreedingPreferenceContextChanged")]
        [DependOn("HeaderFilterChanged")]
        public RightType SowsGroupAssignToRightType
        {
            get
            {
                // The sow group field is shown when any production-unit preference has
                // IsInputSowGroup set.
                return RightTypeHelper.VisibilityToRightType(BreedingPreferenceContext.PreferenceInputProductionUnits.Any(item => item.IsInputSowGroup));
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The base module is built with the NotNotifyEditing option. The constructor body only
        /// subscribes handlers, so any state those handlers use must be ready before the events
        /// fire.
        /// </summary>
        public ResultBodyConditionModule()
            : base(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
        {
            // This handler is attached to the manager's RefreshExecuted event.
            this.Manager.RefreshExecuted += Manager_RefreshExecuted;
            SummaryBodyConditionKindProperty.Changed += SummaryBodyConditionKindProperty_Changed;
            // Both remark-selection lookups, for the distribution graph key and the by-parity
            // graph key, get their own Initialize handler.
            LookupPreferenceBodyConditionRemarkSelectionModule.LookupEvents[DistributionGraphKeyProperty].Initialize += LookupDistributionGraphInitialize;
            LookupPreferenceBodyConditionRemarkSelectionModule.LookupEvents[ByParityGraphKeyProperty].Initialize += LookupByParityGraphInitialize;
            // A single initializer, LookupBodyConditionKindInitialize, serves both the evolution
            // graph kind lookup and the summary kind lookup, so a change to it affects both.
            LookupBodyConditionKindModule.LookupEvents[EvolutionGraphKindProperty].Initialize += LookupBodyConditionKindInitialize;
            LookupBodyConditionKindModule.LookupEvents[SummaryBodyConditionKindProperty].Initialize += LookupBodyConditionKindInitialize;
            // Every graph selector property gets its own Changed handler. The performance graph
            // key has a change handler here but no lookup initializer.
            DistributionGraphKeyProperty.Changed += DistributionGraphKeyProperty_Changed;
            ByParityGraphKeyProperty.Changed += ByParityGraphKeyProperty_Changed;
            EvolutionGraphKindProperty.Changed += EvolutionGraphKindProperty_Changed;
            PerformanceGraphKeyProperty.Changed += PerformanceGraphKeyProperty_Changed;
        }

        #endregion

        #region ViewManager

        /// <summary>
        /// The view manager is created on first access and reused afterwards. It is a
        /// ListViewManager that allows saving and manages both common and user views.
        /// </summary>
        public override IViewManager ViewManager
        {
            get
            {
                if (_viewManager == null)
                    _viewManager = new ListViewManager(this) { AllowSave = true, ManageCommonView = true, ManageUserView = true };
                return _viewManager;
            }
        }

        #endregion
    }
}
