using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail
{
	#region RemarkView class

	public class RemarkView
		: EntityViewBase<Remark>
	{
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityInstanceProperty<Remark, RemarkView> RemarkViewInstance = new EntityInstanceProperty<Remark, RemarkView>();
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Guid> IdProperty = new EntityValueProperty<Remark, RemarkView, Guid>(@"Id");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, String> CodeProperty = new EntityValueProperty<Remark, RemarkView, String>(@"Code");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, String> NameProperty = new EntityValueProperty<Remark, RemarkView, String>(@"Name");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Guid>> RemarksCategoryIdProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Guid>>(@"RemarksCategoryId");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, RemarkKind> KindProperty = new EntityValueProperty<Remark, RemarkView, RemarkKind>(@"Kind");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<RemarkAlert>> AlertProperty = new EntityValueProperty<Remark, RemarkView, Nullable<RemarkAlert>>(@"Alert");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, RemarkConceptKind> ConceptKindProperty = new EntityValueProperty<Remark, RemarkView, RemarkConceptKind>(@"ConceptKind");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, RemarkSubConceptKind> SubConceptKindProperty = new EntityValueProperty<Remark, RemarkView, RemarkSubConceptKind>(@"SubConceptKind");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, String> FormatTextProperty = new EntityValueProperty<Remark, RemarkView, String>(@"FormatText");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Decimal>> MinValueProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Decimal>>(@"MinValue");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Decimal>> MaxValueProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Decimal>>(@"MaxValue");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsPreviewedProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"IsPreviewed");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Int32>> PreviewOrderProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Int32>>(@"PreviewOrder");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> VisibleProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"Visible");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedForSowProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"IsUsedForSow");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedForBoarProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"IsUsedForBoar");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityListProperty<Remark, RemarkView, RemarkListValue, RemarkListValueView> RemarkListValuesProperty = new EntityListProperty<Remark, RemarkView, RemarkListValue, RemarkListValueView>(@"RemarkListValues");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedAsInputProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"IsUsedAsInput");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedAsInputBySowProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"IsUsedAsInputBySow");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedAsInputByBoarProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>(@"IsUsedAsInputByBoar");
		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public static readonly EntityReferenceProperty<Remark, RemarkView, RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<Remark, RemarkView, RepositoryConceptLinks, RepositoryConceptLinksView>(@"RepositoryConceptLinks");

		#region Entity properties

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public String Code
		{
			get { return GetValue(CodeProperty); }
			set { SetValue(CodeProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public String Name
		{
			get { return GetValue(NameProperty); }
			set { SetValue(NameProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Guid> RemarksCategoryId
		{
			get { return GetValue(RemarksCategoryIdProperty); }
			set { SetValue(RemarksCategoryIdProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public RemarkKind Kind
		{
			get { return GetValue(KindProperty); }
			set { SetValue(KindProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<RemarkAlert> Alert
		{
			get { return GetValue(AlertProperty); }
			set { SetValue(AlertProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public RemarkConceptKind ConceptKind
		{
			get { return GetValue(ConceptKindProperty); }
			set { SetValue(ConceptKindProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public RemarkSubConceptKind SubConceptKind
		{
			get { return GetValue(SubConceptKindProperty); }
			set { SetValue(SubConceptKindProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public String FormatText
		{
			get { return GetValue(FormatTextProperty); }
			set { SetValue(FormatTextProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Decimal> MinValue
		{
			get { return GetValue(MinValueProperty); }
			set { SetValue(MinValueProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Decimal> MaxValue
		{
			get { return GetValue(MaxValueProperty); }
			set { SetValue(MaxValueProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> IsPreviewed
		{
			get { return GetValue(IsPreviewedProperty); }
			set { SetValue(IsPreviewedProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Int32> PreviewOrder
		{
			get { return GetValue(PreviewOrderProperty); }
			set { SetValue(PreviewOrderProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> Visible
		{
			get { return GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> IsUsedForSow
		{
			get { return GetValue(IsUsedForSowProperty); }
			set { SetValue(IsUsedForSowProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> IsUsedForBoar
		{
			get { return GetValue(IsUsedForBoarProperty); }
			set { SetValue(IsUsedForBoarProperty, value); }
		}

		#endregion

		#region Entity lists

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public ListView<RemarkListValueView> RemarkListValues
		{
			get { return GetValue(RemarkListValuesProperty); }
		}

		#endregion

		#region Calculated columns

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> IsUsedAsInput
		{
			get { return GetValue(IsUsedAsInputProperty); }
			set { SetValue(IsUsedAsInputProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> IsUsedAsInputBySow
		{
			get { return GetValue(IsUsedAsInputBySowProperty); }
			set { SetValue(IsUsedAsInputBySowProperty, value); }
		}

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public Nullable<Boolean> IsUsedAsInputByBoar
		{
			get { return GetValue(IsUsedAsInputByBoarProperty); }
			set { SetValue(IsUsedAsInputByBoarProperty, value); }
		}

		#endregion

		#region References

		[GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", @"9.8.12.0")]
		public RepositoryConceptLinksView RepositoryConceptLinks
		{
			get { return GetValue(RepositoryConceptLinksProperty); }
		}

		#endregion
	}

	#endregion
}
