using System.Data;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClass;
#pragma warning disable 1591
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClass {
	/// <summary>
	/// Description of the view <see cref="UIPreferenceBodyConditionClass"/> entity.
	/// </summary>
	public partial class UIPreferenceBodyConditionClassView : EntityViewBase<UIPreferenceBodyConditionClass>
	{
		/// <summary>
		/// Describes the instance of the view itself (represent this).
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView> UIPreferenceBodyConditionClassViewInstance = new EntityInstanceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView>();
		/// <summary>
		/// Describes the <see cref="EntityListProperty{TEntity,TOwnerView,TItemType,TItemView}"/> named PreferenceBodyConditionRemarks type ListView{PreferenceBodyConditionRemarkView} item type <see cref="PreferenceBodyConditionRemark"/> view type <see cref="PreferenceBodyConditionRemarkView"/><br/>
		/// This <see cref="EntityRelationProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}">relation</see> keep the track on <c>RemarkId</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView> PreferenceBodyConditionRemarksProperty = new EntityListProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView>("PreferenceBodyConditionRemarks");
		/// <summary>
		/// Describes the <see cref="EntityReferenceProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}"/> named PreferenceBackfatThickness type PreferenceBodyConditionClassView <see cref="PreferenceBodyConditionClass"/><br/>
		/// This <see cref="EntityRelationProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}">relation</see> keep the track on <c>BackfatThicknessClassId</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView> PreferenceBackfatThicknessProperty = new EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView>("PreferenceBackfatThickness");
		/// <summary>
		/// Describes the <see cref="EntityReferenceProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}"/> named PreferenceMuscleThickness type PreferenceBodyConditionClassView <see cref="PreferenceBodyConditionClass"/><br/>
		/// This <see cref="EntityRelationProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}">relation</see> keep the track on <c>MuscleThicknessClassId</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView> PreferenceMuscleThicknessProperty = new EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView>("PreferenceMuscleThickness");
		/// <summary>
		/// Describes the <see cref="EntityReferenceProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}"/> named PreferenceWeight type PreferenceBodyConditionClassView <see cref="PreferenceBodyConditionClass"/><br/>
		/// This <see cref="EntityRelationProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}">relation</see> keep the track on <c>WeightClassId</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView> PreferenceWeightProperty = new EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView>("PreferenceWeight");
		/// <summary>
		/// Describes the <see cref="EntityReferenceProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}"/> named PreferenceNote type PreferenceBodyConditionClassView <see cref="PreferenceBodyConditionClass"/><br/>
		/// This <see cref="EntityRelationProperty{TEntity,TOwnerView,TReferenceType,TReferenceView}">relation</see> keep the track on <c>NoteClassId</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView> PreferenceNoteProperty = new EntityReferenceProperty<UIPreferenceBodyConditionClass, UIPreferenceBodyConditionClassView, PreferenceBodyConditionClass, PreferenceBodyConditionClassView>("PreferenceNote");
		
		/// <summary>
		/// Gets the <see cref="ListView{TItemView}"/> liste of <see cref="PreferenceBodyConditionRemarkView"/> item from the named property <c>PreferenceBodyConditionRemarks</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<PreferenceBodyConditionRemarkView> PreferenceBodyConditionRemarks
		{
			// Read-only: the list instance is owned by the view and callers change its items,
			// never replace the list.
			get
			{
				// The remarks list descriptor tracks RemarkId on each item, so changing an item's
				// RemarkId goes through the item view, not this getter.
				return this.GetValue(PreferenceBodyConditionRemarksProperty);
			}
		}

		/// <summary>
		/// Gets or sets the value of the named reference <c>PreferenceBackfatThickness</c> type <see cref="PreferenceBodyConditionClassView"/> and labelled <c>PORC310_LABEL_UIPreferenceBodyConditionClass_BackfatThicknessClass</c>.<br/>
		/// Content description for property <c>PreferenceBackfatThickness</c>: <em>PORC310_ToolTip_UIPreferenceBodyConditionClass_BackfatThicknessClass</em>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferenceBodyConditionClassView PreferenceBackfatThickness
		{
			// Reference views have no setter here although the summary says "gets or sets"; the
			// linked class is changed through BackfatThicknessClassId on the entity.
			get
			{
				// The descriptor tracks BackfatThicknessClassId, so this view follows that
				// identifier when it changes.
				return this.GetValue(PreferenceBackfatThicknessProperty); 
			}
		}

		/// <summary>
		/// Gets or sets the value of the named reference <c>PreferenceMuscleThickness</c> type <see cref="PreferenceBodyConditionClassView"/> and labelled <c>PORC310_LABEL_UIPreferenceBodyConditionClass_MuscleThicknessClass</c>.<br/>
		/// Content description for property <c>PreferenceMuscleThickness</c>: <em>PORC310_ToolTip_UIPreferenceBodyConditionClass_MuscleThicknessClass</em>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferenceBodyConditionClassView PreferenceMuscleThickness
		{
			// Getter only; the referenced class view follows MuscleThicknessClassId.
			get
			{
				// Returns the view resolved from MuscleThicknessClassId through
				// PreferenceMuscleThicknessProperty.
				return this.GetValue(PreferenceMuscleThicknessProperty); 
			}
		}

		/// <summary>
		/// Gets or sets the value of the named reference <c>PreferenceWeight</c> type <see cref="PreferenceBodyConditionClassView"/> and labelled <c>PORC310_LABEL_UIPreferenceBodyConditionClass_WeightClass</c>.<br/>
		/// Content description for property <c>PreferenceWeight</c>: <em>PORC310_ToolTip_UIPreferenceBodyConditionClass_WeightClass</em>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferenceBodyConditionClassView PreferenceWeight
		{
			// Getter only; the referenced class view follows WeightClassId.
			get
			{
				// Returns the view resolved from WeightClassId through PreferenceWeightProperty.
				return this.GetValue(PreferenceWeightProperty); 
			}
		}

		/// <summary>
		/// Gets or sets the value of the named reference <c>PreferenceNote</c> type <see cref="PreferenceBodyConditionClassView"/> and labelled <c>PORC310_LABEL_UIPreferenceBodyConditionClass_NoteClass</c>.<br/>
		/// Content description for property <c>PreferenceNote</c>: <em>PORC310_ToolTip_UIPreferenceBodyConditionClass_NoteClass</em>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public PreferenceBodyConditionClassView PreferenceNote
		{
			// Getter only; the referenced class view follows NoteClassId.
			get
			{
				// Returns the view resolved from NoteClassId through PreferenceNoteProperty.
				return this.GetValue(PreferenceNoteProperty); 
			}
		}
	}
}
#pragma warning restore 1591
