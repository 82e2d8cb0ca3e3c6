using System;
using System.Data;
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
	/// Description of the view <see cref="PreferenceBodyConditionRemark"/> entity.
	/// </summary>
	public partial class PreferenceBodyConditionRemarkView : EntityViewBase<PreferenceBodyConditionRemark>
	{
		/// <summary>
		/// Describes the instance of the view itself (represent this).
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView> PreferenceBodyConditionRemarkViewInstance = new EntityInstanceProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView>();
		/// <summary>
		/// Describes the <see cref="EntityValueProperty{TEntity,TOwnerView,TPropertyType}"/> named BodyConditionKind type BodyConditionKind.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionKind> BodyConditionKindProperty = new EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionKind>("BodyConditionKind");
		/// <summary>
		/// Describes the <see cref="EntityValueProperty{TEntity,TOwnerView,TPropertyType}"/> named BodyConditionEvent type BodyConditionEvent.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionEvent> BodyConditionEventProperty = new EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionEvent>("BodyConditionEvent");
		/// <summary>
		/// Describes the <see cref="EntityValueProperty{TEntity,TOwnerView,TPropertyType}"/> named RemarkId type Nullable{Guid}.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, Nullable<Guid>> RemarkIdProperty = new EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, Nullable<Guid>>("RemarkId");
		
		/// <summary>
		/// Gets or sets the value of the named property <c>BodyConditionKind</c> type <see cref="BodyConditionKind"/> and labelled <c>PORC310_LABEL_BodyConditionClass_RemarkKind</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BodyConditionKind BodyConditionKind
		{
			// Reads go through the static BodyConditionKindProperty descriptor rather than a
			// backing field, so the value lives in the view's property store.
			get
			{
				return this.GetValue(BodyConditionKindProperty);	
			}
			// Writes go through SetValue on the same descriptor; assigning a field directly would
			// bypass whatever the base view does on a property change.
			set
			{
				this.SetValue(BodyConditionKindProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the named property <c>BodyConditionEvent</c> type <see cref="BodyConditionEvent"/> and labelled <c>PORC310_LABEL_BodyConditionClass_RemarkEvent</c>.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BodyConditionEvent BodyConditionEvent
		{
			// Read through BodyConditionEventProperty; the getter and setter must keep using the
			// same descriptor instance.
			get
			{
				return this.GetValue(BodyConditionEventProperty);	
			}
			// Stored through BodyConditionEventProperty; the string name passed to that descriptor
			// must match this property name.
			set
			{
				this.SetValue(BodyConditionEventProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the named property <c>RemarkId</c> type <see cref="Nullable{Guid}"/> and labelled <c>PORC310_LABEL_BodyConditionClass_RemarksDesc_RemarkId</c>.<br/>
		/// Content description for property <c>RemarkId</c>: <em>PORC310_ToolTip_BodyConditionClass_RemarksDesc_RemarkId</em>
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> RemarkId
		{
			// Nullable Guid: null means no remark is selected for this kind and event pair.
			get
			{
				return this.GetValue(RemarkIdProperty);	
			}
			// Null is an accepted value here and clears the selected remark.
			set
			{
				this.SetValue(RemarkIdProperty, value);
			}
		}
	}
}
#pragma warning restore 1591
