 /*
  * Wraps a UIBodyConditionDetail entity as a bindable view. Most members read or write through
  * GetValue and SetValue, using a static descriptor per property. Each descriptor holds the
  * property's name and, for lists and references, the entity and view types of the items.
  * Separately, 24 read-only averages pair four body-condition kinds with six events. These store
  * nothing; each get asks BodyConditionRule.GetBodyConditionValue for one cell of
  * UpdatingEntity.AverageBodyConditions. All 24 name TotalChanged as their dependency, and
  * TotalChanged is a flag held by the view itself.
  */
 using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
	

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail
{
	/// <summary>
	/// Every member except the 24 computed averages goes through a static descriptor. Adding a
	/// stored property therefore means adding both the wrapper and its descriptor, with the same
	/// name string in each.
	/// </summary>
	public class UIBodyConditionDetailView : EntityViewBase<UIBodyConditionDetail>
	{
		/// <summary>
		/// Nothing in this class reads this flag's value. Its role is to be the dependency named in
		/// the DependOn attribute of every computed average below.
		/// </summary>
		public bool TotalChanged
		{
			// The value is fetched through the TotalChangedProperty descriptor, not from a field
			// of this class.
			get { return this.GetValue(TotalChangedProperty); }
			// Every write is handed to SetValue, even one that repeats the current value. Whether
			// an unchanged value still counts as a change is decided there, not here.
			set { this.SetValue(TotalChangedProperty, value); }
		}
/// <summary>
/// Unlike the Entity* descriptors further down, this is a ViewValueProperty declared on ViewBase,
/// so it is not described against a member of UIBodyConditionDetail. Its name string must stay
/// identical to the text in each DependOn attribute below, because they refer to it only by that
/// string.
/// </summary>
public static readonly Lanlavik.Windows.Data.Internal.ViewBase<UIBodyConditionDetail>.ViewValueProperty<UIBodyConditionDetailView, bool> TotalChangedProperty = new Lanlavik.Windows.Data.Internal.ViewBase<UIBodyConditionDetail>.ViewValueProperty<UIBodyConditionDetailView, bool>
("TotalChanged");
        /// <summary>
        /// First of 24 computed averages. They form a grid of four kinds (BackfatThickness,
        /// MuscleThickness, Note, Weight) by six events (InterventionStart, Covering,
        /// EarlyPregnancy, Pregnancy, Farrowing, Weaning). Each property name joins kind and event,
        /// except that the Entry group reads the InterventionStart event.
        /// </summary>
        [Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageBackfatThicknessEntryValue
		{
			// Recomputed on every get, with no caching. The rule picks the value for this kind and
			// event from the entity's own AverageBodyConditions, not from the
			// AverageBodyConditionsView wrapper further down. The last two arguments are null in
			// every one of these calls.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.BackfatThickness, BodyConditionEvent.InterventionStart, null, null); }
		}

		/// <summary>
		/// Within each event group the kinds appear in the same order: backfat, muscle, note,
		/// weight.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageMuscleThicknessEntryValue
		{
			// Same lookup as the backfat getter above, with only the kind argument switched to
			// MuscleThickness.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.MuscleThickness, BodyConditionEvent.InterventionStart, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageNoteEntryValue
		{
			// Note goes through the same Nullable<decimal> path as the measured kinds, so it comes
			// back as a number, not text.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Note, BodyConditionEvent.InterventionStart, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageWeightEntryValue
		{
			// Closes the Entry group. A null result is passed straight through from the rule; this
			// getter supplies no default.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Weight, BodyConditionEvent.InterventionStart, null, null); }
		}

		/// <summary>
		/// Covering group: the same four kinds, read at BodyConditionEvent.Covering.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageBackfatThicknessCoveringValue
		{
			// Nothing checks that a property's name and its event argument agree. When copying one
			// of these getters, change both the name and the event.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageMuscleThicknessCoveringValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageNoteCoveringValue
		{
			// Covering values come from the same entity list as the Entry group, so both groups
			// reflect one state of the entity at the time each is read.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Note, BodyConditionEvent.Covering, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageWeightCoveringValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Weight, BodyConditionEvent.Covering, null, null); }
		}

		/// <summary>
		/// EarlyPregnancy group. EarlyPregnancy and Pregnancy are separate enum members, so these
		/// two groups read different cells even though their names overlap.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageBackfatThicknessEarlyPregnancyValue
		{
			// Only the event argument separates this getter from its Pregnancy counterpart further
			// down.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageMuscleThicknessEarlyPregnancyValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageNoteEarlyPregnancyValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageWeightEarlyPregnancyValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy, null, null); }
		}

		/// <summary>
		/// Pregnancy group: the four kinds at BodyConditionEvent.Pregnancy.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageBackfatThicknessPregnancyValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageMuscleThicknessPregnancyValue
		{
			// Muscle thickness at Pregnancy. As everywhere in the grid, the kind and event passed
			// here are the only inputs that vary.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageNotePregnancyValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Note, BodyConditionEvent.Pregnancy, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageWeightPregnancyValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Weight, BodyConditionEvent.Pregnancy, null, null); }
		}

		/// <summary>
		/// Farrowing group: the four kinds at BodyConditionEvent.Farrowing.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageBackfatThicknessFarrowingValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageMuscleThicknessFarrowingValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageNoteFarrowingValue
		{
			// Note at Farrowing. It uses the same numeric lookup as the backfat, muscle and weight
			// cells next to it.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Note, BodyConditionEvent.Farrowing, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageWeightFarrowingValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Weight, BodyConditionEvent.Farrowing, null, null); }
		}

		/// <summary>
		/// Weaning group, the last event in the grid.
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageBackfatThicknessWeaningValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.BackfatThickness, BodyConditionEvent.Weaning, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageMuscleThicknessWeaningValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.MuscleThickness, BodyConditionEvent.Weaning, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageNoteWeaningValue
		{
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Note, BodyConditionEvent.Weaning, null, null); }
		}

		[Lanlavik.Data.DependOnAttribute("TotalChanged")]
        public Nullable<decimal> AverageWeightWeaningValue
		{
			// Last cell of the grid. Four kinds times six events gives 24 properties, and every
			// one carries the same DependOn attribute.
			get { return BodyConditionRule.GetBodyConditionValue(this.UpdatingEntity.AverageBodyConditions, BodyConditionKind.Weight, BodyConditionEvent.Weaning, null, null); }
		}

		/// <summary>
		/// Read-only list. There is no setter, so the list itself cannot be replaced through this
		/// view. Its items are RemarkView wrappers, as typed by RemarksProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.RemarkView> Remarks
		{
			// GetValue with an EntityListProperty descriptor returns the ListView typed by that
			// descriptor's fourth type argument.
			get { return this.GetValue(RemarksProperty); }
		}

		/// <summary>
		/// Read-only list of PreferenceBodyConditionRemarkView items, each over a
		/// PreferenceBodyConditionRemark entity.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.PreferenceBodyConditionRemarkView> PreferenceBodyConditionRemarks
		{
			get { return this.GetValue(PreferenceBodyConditionRemarksProperty); }
		}

		/// <summary>
		/// The four Preference properties share one view type, PreferenceBodyConditionClassView
		/// from the ResultBodyCondition namespace. They differ only in the descriptor each reads,
		/// one per body-condition kind the averages use. They are listed with Weight before Note,
		/// unlike the kind order of the averages.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView PreferenceBackfatThickness
		{
			// Reference with a getter only, so the referenced view cannot be swapped through this
			// property.
			get { return this.GetValue(PreferenceBackfatThicknessProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView PreferenceMuscleThickness
		{
			get { return this.GetValue(PreferenceMuscleThicknessProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView PreferenceWeight
		{
			get { return this.GetValue(PreferenceWeightProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView PreferenceNote
		{
			get { return this.GetValue(PreferenceNoteProperty); }
		}

		/// <summary>
		/// A plain list of Guid values, not wrapped views; its descriptor is an
		/// EntityListPrimitiveProperty.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public IList<Guid> FilterProductionUnitIds
		{
			get { return this.GetValue(FilterProductionUnitIdsProperty); }
			// The setter replaces the whole list through SetValue rather than editing items in
			// place.
			set { this.SetValue(FilterProductionUnitIdsProperty, value); }
		}

		/// <summary>
		/// The name of the header
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public string HeaderName
		{
			// Settable string stored through HeaderNameProperty.
			get { return this.GetValue(HeaderNameProperty); }
			set { this.SetValue(HeaderNameProperty, value); }
		}

		/// <summary>
		/// Read-only list of BodyConditionDetailView items, each over a BodyConditionDetail entity.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView> Details
		{
			get { return this.GetValue(DetailsProperty); }
		}

		/// <summary>
		/// AverageParityCriterion and AverageCareerCriterion share the SowCareerResultCriterionView
		/// type and differ only in their descriptors.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.SowCareerResultCriterionView AverageParityCriterion
		{
			get { return this.GetValue(AverageParityCriterionProperty); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.SowCareerResultCriterionView AverageCareerCriterion
		{
			// Like AverageParityCriterion above, this has only a getter.
			get { return this.GetValue(AverageCareerCriterionProperty); }
		}

		/// <summary>
		/// This wrapper list is separate from the lookup path of the computed averages above, which
		/// read the entity's list directly rather than these views.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Lanlavik.Windows.Data.ListView<global::Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionValueView> AverageBodyConditions
		{
			// Returns a ListView of BodyConditionValueView items over BodyConditionValue entities.
			get { return this.GetValue(AverageBodyConditionsProperty); }
		}

		/// <summary>
		/// Net average gains and losses on body condition 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public Nullable<decimal>[] AverageBodyConditionGainLoss
		{
			// No length or index layout is checked here. What each slot holds is not set by
			// anything in this class.
			get { return this.GetValue(AverageBodyConditionGainLossProperty); }
			// The setter passes whatever array it receives, including null, to SetValue as a
			// single value.
			set { this.SetValue(AverageBodyConditionGainLossProperty, value); }
		}

		/// <summary>
		/// Describes the view instance as a whole rather than one member. It is the only descriptor
		/// here built without a name string.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView> UIBodyConditionDetailViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView>();

		/// <summary>
		/// Type arguments, in order: owning entity, owning view, item entity (Remark, from
		/// Common.Remarks), item view. The name string must equal the wrapper property's name.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Common.Remarks.Remark, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.RemarkView> RemarksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Common.Remarks.Remark, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.RemarkView>
("Remarks");

		/// <summary>
		/// Item entity PreferenceBodyConditionRemark, wrapped by PreferenceBodyConditionRemarkView.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemark, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.PreferenceBodyConditionRemarkView> PreferenceBodyConditionRemarksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemark, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.PreferenceBodyConditionRemarkView>
("PreferenceBodyConditionRemarks");

		/// <summary>
		/// The four Preference descriptors have identical type arguments: owning entity, owning
		/// view, referenced entity PreferenceBodyConditionClass, referenced view. Only the name
		/// string tells them apart.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView> PreferenceBackfatThicknessProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView>
("PreferenceBackfatThickness");

		/// <summary>
		/// Same shape as PreferenceBackfatThicknessProperty, keyed by "PreferenceMuscleThickness".
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView> PreferenceMuscleThicknessProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView>
("PreferenceMuscleThickness");

		/// <summary>
		/// Same shape again, keyed by "PreferenceWeight".
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView> PreferenceWeightProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView>
("PreferenceWeight");

		/// <summary>
		/// Last of the four Preference descriptors, keyed by "PreferenceNote".
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView> PreferenceNoteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionClass, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.PreferenceBodyConditionClassView>
("PreferenceNote");

		/// <summary>
		/// The third type argument is the element type itself, Guid, with no separate item view as
		/// the EntityListProperty descriptors have.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Guid> FilterProductionUnitIdsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Guid>
("FilterProductionUnitIds");

		/// <summary>
		/// A value descriptor whose third type argument is the stored type, string.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, string> HeaderNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, string>
("HeaderName");

		/// <summary>
		/// Item entity BodyConditionDetail, wrapped by BodyConditionDetailView from the
		/// ResultBodyCondition namespace.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetail, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView> DetailsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetail, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView>
("Details");

		/// <summary>
		/// Referenced entity SowCareerResultCriterion, from the Results namespace rather than
		/// BodyConditions.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.SowCareerResultCriterionView> AverageParityCriterionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.SowCareerResultCriterionView>
("AverageParityCriterion");

		/// <summary>
		/// Same type arguments as AverageParityCriterionProperty; only the name string differs.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.SowCareerResultCriterionView> AverageCareerCriterionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.SowCareerResultCriterion, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.SowCareerResultCriterionView>
("AverageCareerCriterion");

		/// <summary>
		/// Item entity BodyConditionValue, wrapped by BodyConditionValueView, backing the
		/// AverageBodyConditions wrapper list.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionValue, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionValueView> AverageBodyConditionsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionValue, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionValueView>
("AverageBodyConditions");

		/// <summary>
		/// Net average gains and losses on body condition 
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator","9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Nullable<decimal>[]> AverageBodyConditionGainLossProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail, UIBodyConditionDetailView, Nullable<decimal>[]>
("AverageBodyConditionGainLoss");
	}
}
