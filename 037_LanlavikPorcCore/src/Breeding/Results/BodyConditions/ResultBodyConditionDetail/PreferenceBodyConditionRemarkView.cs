namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail
{
	using System;
	using System.Windows;

	using Lanlavik.Windows.Data;	

	using Lanlavik.Windows.Data.PropertyDescription;

	public class PreferenceBodyConditionRemarkView : EntityViewBase<PreferenceBodyConditionRemark>
	{

		#region Fields

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView> PreferenceBodyConditionRemarkViewInstance = new EntityInstanceProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionKind> BodyConditionKindProperty = new EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionKind>("BodyConditionKind");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionEvent> BodyConditionEventProperty = new EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, BodyConditionEvent>("BodyConditionEvent");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, System.Nullable<System.Guid>> RemarkIdProperty = new EntityValueProperty<PreferenceBodyConditionRemark, PreferenceBodyConditionRemarkView, System.Nullable<System.Guid>>("RemarkId");

		#endregion


		#region Constructors

		public PreferenceBodyConditionRemarkView()
		{
		}

		#endregion


		#region Public properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BodyConditionKind BodyConditionKind
		{
			get
			{
				return this.GetValue<BodyConditionKind>(BodyConditionKindProperty);
			}
			set
			{
				this.SetValue(BodyConditionKindProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BodyConditionEvent BodyConditionEvent
		{
			get
			{
				return this.GetValue<BodyConditionEvent>(BodyConditionEventProperty);
			}
			set
			{
				this.SetValue(BodyConditionEventProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> RemarkId
		{
			get
			{
				return this.GetValue<System.Nullable<System.Guid>>(RemarkIdProperty);
			}
			set
			{
				this.SetValue(RemarkIdProperty, value);
			}
		}

		#endregion

	}
}
