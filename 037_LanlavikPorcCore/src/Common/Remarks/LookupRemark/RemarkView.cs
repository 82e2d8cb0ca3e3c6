namespace Lanlavik.Porc.Core.Common.Remarks.LookupRemark
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	public class RemarkView : EntityViewBase<Remark>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<Remark, RemarkView> RemarkViewInstance = new EntityInstanceProperty<Remark, RemarkView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Guid> IdProperty = new EntityValueProperty<Remark, RemarkView, Guid>("Id");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			get {
				return base.GetValue<Guid>(IdProperty);
			}
			set {
				base.SetValue<Guid>(IdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, String> CodeProperty = new EntityValueProperty<Remark, RemarkView, String>("Code");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Code
		{
			get {
				return base.GetValue<String>(CodeProperty);
			}
			set {
				base.SetValue<String>(CodeProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, String> NameProperty = new EntityValueProperty<Remark, RemarkView, String>("Name");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Name
		{
			get {
				return base.GetValue<String>(NameProperty);
			}
			set {
				base.SetValue<String>(NameProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Guid>> RemarksCategoryIdProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Guid>>("RemarksCategoryId");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> RemarksCategoryId
		{
			get {
				return base.GetValue<Nullable<Guid>>(RemarksCategoryIdProperty);
			}
			set {
				base.SetValue<Nullable<Guid>>(RemarksCategoryIdProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, RemarkKind> KindProperty = new EntityValueProperty<Remark, RemarkView, RemarkKind>("Kind");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkKind Kind
		{
			get {
				return base.GetValue<RemarkKind>(KindProperty);
			}
			set {
				base.SetValue<RemarkKind>(KindProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<RemarkAlert>> AlertProperty = new EntityValueProperty<Remark, RemarkView, Nullable<RemarkAlert>>("Alert");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<RemarkAlert> Alert
		{
			get {
				return base.GetValue<Nullable<RemarkAlert>>(AlertProperty);
			}
			set {
				base.SetValue<Nullable<RemarkAlert>>(AlertProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, RemarkConceptKind> ConceptKindProperty = new EntityValueProperty<Remark, RemarkView, RemarkConceptKind>("ConceptKind");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkConceptKind ConceptKind
		{
			get {
				return base.GetValue<RemarkConceptKind>(ConceptKindProperty);
			}
			set {
				base.SetValue<RemarkConceptKind>(ConceptKindProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, RemarkSubConceptKind> SubConceptKindProperty = new EntityValueProperty<Remark, RemarkView, RemarkSubConceptKind>("SubConceptKind");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RemarkSubConceptKind SubConceptKind
		{
			get {
				return base.GetValue<RemarkSubConceptKind>(SubConceptKindProperty);
			}
			set {
				base.SetValue<RemarkSubConceptKind>(SubConceptKindProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, String> FormatTextProperty = new EntityValueProperty<Remark, RemarkView, String>("FormatText");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String FormatText
		{
			get {
				return base.GetValue<String>(FormatTextProperty);
			}
			set {
				base.SetValue<String>(FormatTextProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Decimal>> MinValueProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Decimal>>("MinValue");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Decimal> MinValue
		{
			get {
				return base.GetValue<Nullable<Decimal>>(MinValueProperty);
			}
			set {
				base.SetValue<Nullable<Decimal>>(MinValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Decimal>> MaxValueProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Decimal>>("MaxValue");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Decimal> MaxValue
		{
			get {
				return base.GetValue<Nullable<Decimal>>(MaxValueProperty);
			}
			set {
				base.SetValue<Nullable<Decimal>>(MaxValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsPreviewedProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("IsPreviewed");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsPreviewed
		{
			get {
				return base.GetValue<Nullable<Boolean>>(IsPreviewedProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(IsPreviewedProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Int32>> PreviewOrderProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Int32>>("PreviewOrder");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Int32> PreviewOrder
		{
			get {
				return base.GetValue<Nullable<Int32>>(PreviewOrderProperty);
			}
			set {
				base.SetValue<Nullable<Int32>>(PreviewOrderProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> VisibleProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("Visible");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> Visible
		{
			get {
				return base.GetValue<Nullable<Boolean>>(VisibleProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(VisibleProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedForSowProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("IsUsedForSow");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsUsedForSow
		{
			get {
				return base.GetValue<Nullable<Boolean>>(IsUsedForSowProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(IsUsedForSowProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedForBoarProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("IsUsedForBoar");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsUsedForBoar
		{
			get {
				return base.GetValue<Nullable<Boolean>>(IsUsedForBoarProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(IsUsedForBoarProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Remark, RemarkView, RemarkListValue, RemarkListValueView> RemarkListValuesProperty = new EntityListProperty<Remark, RemarkView, RemarkListValue, RemarkListValueView>("RemarkListValues");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<RemarkListValueView> RemarkListValues
		{
			get {
				return base.GetValue<ListView<RemarkListValueView>>(RemarkListValuesProperty);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedAsInputProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("IsUsedAsInput");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsUsedAsInput
		{
			get {
				return base.GetValue<Nullable<Boolean>>(IsUsedAsInputProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(IsUsedAsInputProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedAsInputBySowProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("IsUsedAsInputBySow");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsUsedAsInputBySow
		{
			get {
				return base.GetValue<Nullable<Boolean>>(IsUsedAsInputBySowProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(IsUsedAsInputBySowProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Remark, RemarkView, Nullable<Boolean>> IsUsedAsInputByBoarProperty = new EntityValueProperty<Remark, RemarkView, Nullable<Boolean>>("IsUsedAsInputByBoar");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsUsedAsInputByBoar
		{
			get {
				return base.GetValue<Nullable<Boolean>>(IsUsedAsInputByBoarProperty);
			}
			set {
				base.SetValue<Nullable<Boolean>>(IsUsedAsInputByBoarProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<Remark, RemarkView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<Remark, RemarkView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView RepositoryConceptLinks
		{
			get {
				return base.GetValue<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>(RepositoryConceptLinksProperty);
			}
		}
	}
}
