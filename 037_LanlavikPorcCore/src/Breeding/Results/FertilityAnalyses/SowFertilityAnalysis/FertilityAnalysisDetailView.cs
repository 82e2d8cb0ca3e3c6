#pragma warning disable 1591
namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{

	/// <summary>
	/// The type argument binds this view to FertilityAnalysisDetail, and every descriptor below
	/// repeats that pairing in its first two type arguments.
	/// </summary>
	public class FertilityAnalysisDetailView : Lanlavik.Windows.Data.EntityViewBase<FertilityAnalysisDetail>
	{
		#region Properties
		#region Access

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Common.Results.Result CriterionId
		{
			// Despite its name, this property is typed as Result rather than an integer key. The
			// type argument given to GetValue and SetValue has to match the third type argument of
			// CriterionIdProperty.
			get { return this.GetValue<global::Lanlavik.Porc.Core.Common.Results.Result>(CriterionIdProperty); }
			set { this.SetValue<global::Lanlavik.Porc.Core.Common.Results.Result>(CriterionIdProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Int32> SortNumber
		{
			// Because the value is nullable, a row can carry no sort number, so any code that
			// orders rows by it must decide where nulls go.
			get { return this.GetValue<global::System.Nullable<global::System.Int32>>(SortNumberProperty); }
			set { this.SetValue<global::System.Nullable<global::System.Int32>>(SortNumberProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Collections.Generic.List<global::System.Nullable<global::System.Decimal>> ResultValues
		{
			// The property returns whatever list is stored for ResultValuesProperty. The list
			// itself can be null, and so can each of its elements.
			get { return this.GetValue<global::System.Collections.Generic.List<global::System.Nullable<global::System.Decimal>>>(ResultValuesProperty); }
			set { this.SetValue<global::System.Collections.Generic.List<global::System.Nullable<global::System.Decimal>>>(ResultValuesProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Decimal> Total
		{
			// Total is not computed from ResultValues here. It holds only what was last set, so it
			// can be null or disagree with the list if the caller never filled it in.
			get { return this.GetValue<global::System.Nullable<global::System.Decimal>>(TotalProperty); }
			set { this.SetValue<global::System.Nullable<global::System.Decimal>>(TotalProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Decimal> Average
		{
			// Average is stored, not derived, so this class does no division and never meets an
			// empty list or a zero count. Whoever sets it owns that calculation.
			get { return this.GetValue<global::System.Nullable<global::System.Decimal>>(AverageProperty); }
			set { this.SetValue<global::System.Nullable<global::System.Decimal>>(AverageProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String CriterionName
		{
			get { return this.GetValue<global::System.String>(CriterionNameProperty); }
			set { this.SetValue<global::System.String>(CriterionNameProperty, value); }
		}

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String CriterionFormat
		{
			// The format string is only stored and returned here. Nothing in this class applies it
			// to Total, Average or ResultValues.
			get { return this.GetValue<global::System.String>(CriterionFormatProperty); }
			set { this.SetValue<global::System.String>(CriterionFormatProperty, value); }
		}

		#endregion
		#endregion

		#region Properties Descriptors
		/// <summary>
		/// Unlike the value descriptors, this one takes no name string and no value type, only the
		/// entity and view types.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView> FertilityAnalysisDetailViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView>();
		/// <summary>
		/// Each value descriptor gets a string equal to its property's name. Renaming a property
		/// without renaming this string leaves the two out of step.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::Lanlavik.Porc.Core.Common.Results.Result> CriterionIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::Lanlavik.Porc.Core.Common.Results.Result>("CriterionId");
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Nullable<global::System.Int32>> SortNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Nullable<global::System.Int32>>("SortNumber");
		/// <summary>
		/// The value type here is the whole list type, so GetValue and SetValue move the list as a
		/// single value.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Collections.Generic.List<global::System.Nullable<global::System.Decimal>>> ResultValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Collections.Generic.List<global::System.Nullable<global::System.Decimal>>>("ResultValues");
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Nullable<global::System.Decimal>> TotalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Nullable<global::System.Decimal>>("Total");
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Nullable<global::System.Decimal>> AverageProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.Nullable<global::System.Decimal>>("Average");
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.String> CriterionNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.String>("CriterionName");
		/// <summary>
		/// This is the last descriptor. Static initializers run in declaration order, and all of
		/// them run before any instance can call the getters above.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.String> CriterionFormatProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<FertilityAnalysisDetail, FertilityAnalysisDetailView, global::System.String>("CriterionFormat");

		#endregion
	}
}
#pragma warning restore 1591
