namespace Lanlavik.Porc.Core.Common.Remarks.LookupRemark
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	
	public class RemarkListValueView : EntityViewBase<RemarkListValue>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<RemarkListValue, RemarkListValueView> RemarkListValueViewInstance = new EntityInstanceProperty<RemarkListValue, RemarkListValueView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Guid> IdProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Guid>("Id");
		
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
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, String> ValueProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, String>("Value");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Value
		{
			get {
				return base.GetValue<String>(ValueProperty);
			}
			set {
				base.SetValue<String>(ValueProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<Int32>> SortProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<Int32>>("Sort");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Int32> Sort
		{
			get {
				return base.GetValue<Nullable<Int32>>(SortProperty);
			}
			set {
				base.SetValue<Nullable<Int32>>(SortProperty, value);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<Boolean>> VisibleProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<Boolean>>("Visible");
		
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
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<Boolean>> IsUsedAsInputProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<Boolean>>("IsUsedAsInput");
		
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
	}
}
