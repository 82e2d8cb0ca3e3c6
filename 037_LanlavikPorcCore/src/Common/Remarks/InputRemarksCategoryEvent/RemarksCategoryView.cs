namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Lanlavik;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;
	using Lanlavik.Porc.Core.Common.Repositories;

	/// <summary>
	/// This class provides a method to manipulate data for the <see cref = "RemarksCategory"/> entity
	/// from UI actions.
	/// Inherits from <see cref = "Lanlavik.Windows.Data.EntityViewBase{RemarksCategory}"/>
	/// </summary>
	public class RemarksCategoryView : EntityViewBase<RemarksCategory>
	{
		#region properties
		#region RemarksCategoryViewInstance property
		/// <summary>
		/// Gets the instance property.
		/// </summary>
		/// <value>Property used for configuration.</value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<RemarksCategory, RemarksCategoryView> RemarksCategoryViewInstance = new EntityInstanceProperty<RemarksCategory, RemarksCategoryView>();
		#endregion

		#region Id property

		/// <summary>
		/// Gets or sets the Id property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, Guid> IdProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, Guid>("Id");

#pragma warning disable CS1591
		/// <inheritdoc cref="IdProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
		
			set
			{
				SetValue(IdProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region Code property

		/// <summary>
		/// Gets or sets the Code property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, string> CodeProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, string>("Code");

#pragma warning disable CS1591
		/// <inheritdoc cref="CodeProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Code
		{
			get
			{
				return GetValue(CodeProperty);
			}
		
			set
			{
				SetValue(CodeProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region Name property

		/// <summary>
		/// Gets or sets the Name property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, string> NameProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, string>("Name");

#pragma warning disable CS1591
		/// <inheritdoc cref="NameProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get
			{
				return GetValue(NameProperty);
			}
		
			set
			{
				SetValue(NameProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region Kind property

		/// <summary>
		/// Gets or sets the Kind property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarkKind> KindProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarkKind>("Kind");

#pragma warning disable CS1591
		/// <inheritdoc cref="KindProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkKind Kind
		{
			get
			{
				return GetValue(KindProperty);
			}
		
			set
			{
				SetValue(KindProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region ConceptKind property

		/// <summary>
		/// Gets or sets the ConceptKind property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarkConceptKind> ConceptKindProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarkConceptKind>("ConceptKind");

#pragma warning disable CS1591
		/// <inheritdoc cref="ConceptKindProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkConceptKind ConceptKind
		{
			get
			{
				return GetValue(ConceptKindProperty);
			}
		
			set
			{
				SetValue(ConceptKindProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region SubConceptKind property

		/// <summary>
		/// Gets or sets the SubConceptKind property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarkSubConceptKind> SubConceptKindProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarkSubConceptKind>("SubConceptKind");

#pragma warning disable CS1591
		/// <inheritdoc cref="SubConceptKindProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkSubConceptKind SubConceptKind
		{
			get
			{
				return GetValue(SubConceptKindProperty);
			}
		
			set
			{
				SetValue(SubConceptKindProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region FormatText property

		/// <summary>
		/// Gets or sets the FormatText property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, string> FormatTextProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, string>("FormatText");

#pragma warning disable CS1591
		/// <inheritdoc cref="FormatTextProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FormatText
		{
			get
			{
				return GetValue(FormatTextProperty);
			}
		
			set
			{
				SetValue(FormatTextProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region IsPreviewed property

		/// <summary>
		/// Gets or sets the IsPreviewed property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> IsPreviewedProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("IsPreviewed");

#pragma warning disable CS1591
		/// <inheritdoc cref="IsPreviewedProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsPreviewed
		{
			get
			{
				return GetValue(IsPreviewedProperty);
			}
		
			set
			{
				SetValue(IsPreviewedProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region PreviewOrder property

		/// <summary>
		/// Gets or sets the PreviewOrder property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, int?> PreviewOrderProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, int?>("PreviewOrder");

#pragma warning disable CS1591
		/// <inheritdoc cref="PreviewOrderProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? PreviewOrder
		{
			get
			{
				return GetValue(PreviewOrderProperty);
			}
		
			set
			{
				SetValue(PreviewOrderProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region Visible property

		/// <summary>
		/// Gets or sets the Visible property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> VisibleProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("Visible");

#pragma warning disable CS1591
		/// <inheritdoc cref="VisibleProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? Visible
		{
			get
			{
				return GetValue(VisibleProperty);
			}
		
			set
			{
				SetValue(VisibleProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region IsUsedForSow property

		/// <summary>
		/// Gets or sets the IsUsedForSow property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> IsUsedForSowProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("IsUsedForSow");

#pragma warning disable CS1591
		/// <inheritdoc cref="IsUsedForSowProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsUsedForSow
		{
			get
			{
				return GetValue(IsUsedForSowProperty);
			}
		
			set
			{
				SetValue(IsUsedForSowProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region IsUsedForBoar property

		/// <summary>
		/// Gets or sets the IsUsedForBoar property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> IsUsedForBoarProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("IsUsedForBoar");

#pragma warning disable CS1591
		/// <inheritdoc cref="IsUsedForBoarProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsUsedForBoar
		{
			get
			{
				return GetValue(IsUsedForBoarProperty);
			}
		
			set
			{
				SetValue(IsUsedForBoarProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region WithSum property

		/// <summary>
		/// Gets or sets the WithSum property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> WithSumProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("WithSum");

#pragma warning disable CS1591
		/// <inheritdoc cref="WithSumProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? WithSum
		{
			get
			{
				return GetValue(WithSumProperty);
			}
		
			set
			{
				SetValue(WithSumProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region Operator property

		/// <summary>
		/// Gets or sets the Operator property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, CompareOperator?> OperatorProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, CompareOperator?>("Operator");

#pragma warning disable CS1591
		/// <inheritdoc cref="OperatorProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public CompareOperator? Operator
		{
			get
			{
				return GetValue(OperatorProperty);
			}
		
			set
			{
				SetValue(OperatorProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region ControlField property

		/// <summary>
		/// Gets or sets the ControlField property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarksCategoryControlField?> ControlFieldProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, RemarksCategoryControlField?>("ControlField");

#pragma warning disable CS1591
		/// <inheritdoc cref="ControlFieldProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarksCategoryControlField? ControlField
		{
			get
			{
				return GetValue(ControlFieldProperty);
			}
		
			set
			{
				SetValue(ControlFieldProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region IsRemarksLink property

		/// <summary>
		/// Gets or sets the IsRemarksLink property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> IsRemarksLinkProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("IsRemarksLink");

#pragma warning disable CS1591
		/// <inheritdoc cref="IsRemarksLinkProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsRemarksLink
		{
			get
			{
				return GetValue(IsRemarksLinkProperty);
			}
		
			set
			{
				SetValue(IsRemarksLinkProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region IsRemarkUsedAsInput property

		/// <summary>
		/// Gets or sets the IsRemarkUsedAsInput property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?> IsRemarkUsedAsInputProperty = new EntityValueProperty<RemarksCategory, RemarksCategoryView, bool?>("IsRemarkUsedAsInput");

#pragma warning disable CS1591
		/// <inheritdoc cref="IsRemarkUsedAsInputProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsRemarkUsedAsInput
		{
			get
			{
				return GetValue(IsRemarkUsedAsInputProperty);
			}
		
			set
			{
				SetValue(IsRemarkUsedAsInputProperty, value);
			}
		}
#pragma warning restore CS1591
		#endregion

		#region RepositoryConceptLinks property

		/// <summary>
		/// Gets or sets the RepositoryConceptLinks property for the RemarksCategory entity.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<RemarksCategory, RemarksCategoryView, RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<RemarksCategory, RemarksCategoryView, RepositoryConceptLinks, RepositoryConceptLinksView>("RepositoryConceptLinks");

#pragma warning disable CS1591
		/// <inheritdoc cref="RepositoryConceptLinksProperty" />
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RepositoryConceptLinksView RepositoryConceptLinks
		{
			get
			{
				return GetValue(RepositoryConceptLinksProperty);
			}
		}
#pragma warning restore CS1591
		#endregion

		/// <summary>
		/// Gets a value indicating whether the Repository column is enabled.
		/// </summary>
		public static bool IsRepositoryColumnEnabled
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the category has no locked repository link and is not used as input.
		/// </summary>
		[DependOn("RepositoryConceptLinks.HasLockedLink")]
		public bool AccessNotUsedAndLink
		{
			get
			{
				return !RepositoryConceptLinks.HasLockedLink && !IsRemarkUsedAsInput.Value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the kind can be edited.
		/// </summary>
		[DependOn("RepositoryConceptLinks.HasLockedLink")]
		public bool AccessKind
		{
			get
			{
				return !RepositoryConceptLinks.HasLockedLink && !IsRemarksLink.Value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the WithSum option can be edited.
		/// Only numeric categories can be summed.
		/// </summary>
		[DependOn("Kind")]
		[DependOn("RepositoryConceptLinks.HasLockedLink")]
		public bool AccessWithSum
		{
			get
			{
				return !RepositoryConceptLinks.HasLockedLink && Kind == RemarkKind.Numeric && !IsRemarkUsedAsInput.Value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the operator can be edited.
		/// </summary>
		[DependOn("WithSum")]
		[DependOn("RepositoryConceptLinks.HasLockedLink")]
		public bool AccessOperatorControl
		{
			get
			{
				return !RepositoryConceptLinks.HasLockedLink && !IsRemarksLink.Value && WithSum.GetValueOrDefault() && !IsRemarkUsedAsInput.Value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the control field can be edited.
		/// </summary>
		[DependOn("WithSum")]
		[DependOn("Operator")]
		[DependOn("RepositoryConceptLinks.HasLockedLink")]
		public bool AccessFieldControl
		{
			get
			{
				return !RepositoryConceptLinks.HasLockedLink && !IsRemarksLink.Value && WithSum.GetValueOrDefault() && Operator.HasValue && !IsRemarkUsedAsInput.Value;
			}
		}
		#endregion

		static RemarksCategoryView()
		{
			RemarksCategoryViewInstance.SetDefaultValues += RemarksCategoryViewInstance_SetDefaultValues;
			RemarksCategoryViewInstance.Validating += RemarksCategoryViewInstance_Validating;
			IsUsedForSowProperty.Changing += IsUsedForSowProperty_Changing;
			IsPreviewedProperty.Changing += IsPreviewedProperty_Changing;
			IsPreviewedProperty.Changed += IsPreviewedProperty_Changed;
			IsUsedForBoarProperty.Changing += IsUsedForBoarProperty_Changing;
			KindProperty.Changing += KindProperty_Changing;
			KindProperty.Changed += KindProperty_Changed;
			FormatTextProperty.FilterChar = "9." + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			FormatTextProperty.MaxLength = 20;
			FormatTextProperty.Changing += FormatTextProperty_Changing;
			WithSumProperty.Changed += WithSumProperty_Changed;
			LookupOperatorModule.LookupEvents[OperatorProperty].Initialize += RemarksCategoryView_Initialize;
			OperatorProperty.Changed += OperatorProperty_Changed;
			CodeProperty.SetInputProperty(POPropertyType.Code);
			NameProperty.SetInputProperty(POPropertyType.Name);
			PreviewOrderProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			LookupRepositoryRemarksCategoryModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryRemarksCategory_Initialize;
		}

		/// <summary>
		/// The state manager.
		/// </summary>
		private StatesManager _statesManager = new StatesManager();

		/// <summary>
		/// The remarks category kind change state.
		/// </summary>
		private State _remarksCategoryKindChangeState = new State("RemarksCategoryKindChange");

		/// <summary>
		/// Event function when changing the repository.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="InitializeLookupModuleEventArgs{RepositoryRemarksCategoryParams}" /> instance containing the event data.</param>
		private static void LookupRepositoryRemarksCategory_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryRemarksCategoryParams> e)
		{
			RepositoryConceptLinkView RepositoryConceptLinkView = sender as RepositoryConceptLinkView;
			if (RepositoryConceptLinkView != null)
			{
				e.Params.RepositoryId = RepositoryConceptLinkView.RepositoryId;
			}
		}

		/// <summary>
		/// Given by the SetDefaultValues event of RemarksCategoryViewInstance
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EntityInstancePropertySetDefaultValuesEventArgs{RemarksCategory, RemarksCategoryView}"/> instance of the <see cref="e"/> object containing the data for the event.</param>
		private static void RemarksCategoryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RemarksCategory, RemarksCategoryView> e)
		{
			var repositoryListResult = e.EntityView.Module.InstanceFor(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Doc);
			e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(repositoryListResult.Value);
			e.NewEntity.Visible = true;
			e.NewEntity.Kind = RemarkKind.Text; // Par défaut, le type du nouveau remarquableCategory est 'Text'.
			e.EntityView.CheckBusinessResult(repositoryListResult);
		}

		/// <summary>
		/// Event function when initializing the operator lookup.
		/// Filters the order is by and Greater Or Equal and Lower Or Equal choices
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="InitializeLookupModuleEventArgs{CompareOperatorParams}"/> instance containing the data for the event.</param>
		private static void RemarksCategoryView_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
		{
			e.Params.Values = new List<CompareOperator>
			{
				CompareOperator.LowerOrEqual,
				CompareOperator.GreaterOrEqual,
				CompareOperator.Equal
			};
		}

		/// <summary>
		/// Event function when trying to change the property IsUsedForBoar.
		/// Prompts the message informing that the user that changing this has no value if it is already linked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{RemarksCategory, RemarksCategoryView, bool?}"/> instance containing the data for the event.</param>
		private static void IsUsedForBoarProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, bool?> e)
		{
			if (e.EntityView.IsRemarksLink.Value)
			{
				e.CancelValue = DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsRemarkLinkChanging")) == MessageBoxResult.Cancel;
			}
		}

		/// <summary>
		/// Event function when trying to change the property IsUsedForSow.
		/// Prompts the message informing that the user that changing this has no value if it is already linked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{RemarksCategory, RemarksCategoryView, bool?}"/> instance containing the data for the event.</param>
		private static void IsUsedForSowProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, bool?> e)
		{
			if (e.EntityView.IsRemarksLink.Value)
			{
				e.CancelValue = DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsRemarkLinkChanging")) == MessageBoxResult.Cancel;
			}
		}

		/// <summary>
		/// Event function when trying to change the property IsPreviewed.
		/// Prompts the message informing that the user that changing this has no value if it is already linked.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{RemarksCategory, RemarksCategoryView, bool?}"/> instance containing the data for the event.</param>
		private static void IsPreviewedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, bool?> e)
		{
			if (e.EntityView.IsRemarksLink.Value)
			{
				e.CancelValue = DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsRemarkLinkChanging")) == MessageBoxResult.Cancel;
			}
		}

		/// <summary>
		/// Event function when changing the property IsPreviewed.
		/// If false, the PreviewOrder value is cleared.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{RemarksCategory, RemarksCategoryView, bool?}" /> instance containing the data for the event.</param>
		private static void IsPreviewedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemarksCategory, RemarksCategoryView, bool?> e)
		{
			e.EntityView.PreviewOrder = e.CurrentValue == false ? null : e.EntityView.PreviewOrder;
		}

		/// <summary>
		/// Event function when the property WithSum is changed.
		/// Will clear the Operator and ControlField properties in here if withSum is equal to false.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{RemarksCategory, RemarksCategoryView, bool?}"/> object containing the data for the event.</param>
		private static void WithSumProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemarksCategory, RemarksCategoryView, bool?> e)
		{
			e.EntityView.BeginEdit();

			if (e.CurrentValue == false)
			{
				e.EntityView.Operator = default(CompareOperator?);
				e.EntityView.ControlField = default(RemarksCategoryControlField?);
			}
		}

		/// <summary>
		/// Given by the Changed event of OperatorProperty (when the property changes)
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{RemarksCategory, RemarksCategoryView, CompareOperator?}" /> instance containing the event data.</param>
		private static void OperatorProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemarksCategory, RemarksCategoryView, CompareOperator?> e)
		{
			if (e.CurrentValue is null || e.CurrentValue == CompareOperator.OrderBy)
			{
				e.EntityView.ControlField = null;
			}
		}

		/// <summary>
		/// Given by the Validating event of RemarksCategoryViewInstance
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="EntityInstancePropertyValidatingEventArgs{RemarksCategory, RemarksCategoryView}"/> instance of the <see cref="e"/> object containing the data for the event.</param>
		private static void RemarksCategoryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RemarksCategory, RemarksCategoryView> e)
		{
			// Business result for the rule checks.
			var businessResult = new BusinessResult();

			// If the category can be used for the sow part, set the sub concept kind accordingly.
			if (e.EntityView.IsUsedForSow.GetValueOrDefault())
			{
				// Add the boar part as well if checked.
				if (e.EntityView.IsUsedForBoar.GetValueOrDefault())
				{
					e.EntityView.SubConceptKind = RemarkSubConceptKind.SowBoar;
				}
				else
				{
					e.EntityView.SubConceptKind = RemarkSubConceptKind.SowOnly;
				}
			}

			// Only the boar part is checked.
			else if (e.EntityView.IsUsedForBoar.GetValueOrDefault())
			{
				e.EntityView.SubConceptKind = RemarkSubConceptKind.BoarOnly;
			}

			// Check the rules.
			businessResult.Merge(RemarksCategoryRule.CheckRemarksCategory(e.EntityView.UpdatingEntity));

			// Throws the business result.
			e.EntityView.CheckBusinessResult(businessResult);
		}

		/// <summary>
		/// Event function when trying to change the kind value.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{RemarksCategory, RemarksCategoryView, RemarkKind}" /> instance containing the data for the event.</param>
		private static void KindProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, RemarkKind> e)
		{
			if (!e.EntityView._statesManager.IsActive(e.EntityView._remarksCategoryKindChangeState))
			{
				e.EntityView._statesManager.Include(e.EntityView._remarksCategoryKindChangeState);
			}

			if (e.EntityView.IsRemarksLink.Value)
			{
				e.CancelValue = DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsRemarkLinkChanging")) == MessageBoxResult.Cancel;
			}

			e.EntityView._statesManager.Exclude(e.EntityView._remarksCategoryKindChangeState);
		}

		/// <summary>
		/// Event function when changing the kind value.
		/// Depending on the value of Kind property, will clear or sets WithSum, Operator, ControlField or FormatText.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs{RemarksCategory, RemarksCategoryView, RemarkKind}"/> instance containing the data for the event.</param>
		private static void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RemarksCategory, RemarksCategoryView, RemarkKind> e)
		{
			if (e.CurrentValue == RemarkKind.Numeric)
			{
				// Initialize the FormatText property.
				e.EntityView.FormatText = "#0";
				e.EntityView.WithSum = false;
			}
			else
			{
				e.EntityView.FormatText = string.Empty;
				e.EntityView.WithSum = default(bool?);
				e.EntityView.Operator = default(CompareOperator?);
				e.EntityView.ControlField = default(RemarksCategoryControlField?);
			}
		}

		/// <summary>
		/// Event fired when trying to change the Format Text property.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="UpdatablePropertyChangingEventArgs{RemarksCategory, RemarksCategoryView, string}" /> instance containing the data for the event.</param>
		private static void FormatTextProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RemarksCategory, RemarksCategoryView, string> e)
		{
			if (!e.EntityView._statesManager.IsActive(e.EntityView._remarksCategoryKindChangeState))
			{
				if (!RemarkRule.FormatTextValid(e.EntityView.Kind, e.ProposedValue))
				{
					e.EntityView.CheckBusinessError(() => e.EntityView.FormatText, BusinessErrorKindsCore.RemarkFormatTextIncorrect, "Core.Common.Errors.RemarkFormatTextIncorrect");
				}
				else
				{
					if (e.EntityView.IsRemarksLink.Value)
					{
						e.CancelValue = DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Common.Remarks.RemarksCategoryControl.RemarksCategoryIsRemarkLinkChanging")) == MessageBoxResult.Cancel;
					}
				}
			}
		}
	}
}
