using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysis
{
    /// <summary>
    /// Declaration of the <see cref="PigletMortalityAnalysisResultView" /> class.
    /// </summary>
    public class PigletMortalityAnalysisResultView : EntityViewBase<PigletMortalityAnalysisResult>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? PigletMortalityId
        {
            get { return base.GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)PigletMortalityIdProperty); }
            set { base.SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)PigletMortalityIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PigletMortalityCause
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)PigletMortalityCauseProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)PigletMortalityCauseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup0Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup0NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup0NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup0Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup0RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup0RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup1Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup1NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup1NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup1Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup1RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup1RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup2Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup2NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup2NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup2Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup2RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup2RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup3Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup3NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup3NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup3Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup3RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup3RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup4Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup4NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup4NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup4Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup4RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup4RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup5Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup5NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup5NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup5Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup5RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup5RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup6Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup6NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup6NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup6Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup6RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup6RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup7Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup7NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup7NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup7Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup7RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup7RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup8Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup8NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup8NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup8Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup8RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup8RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup9Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup9NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup9NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup9Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup9RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup9RateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? AgeGroup10Number
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup10NumberProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)AgeGroup10NumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? AgeGroup10Rate
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup10RateProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)AgeGroup10RateProperty, value); }
        }

        public PigletMortalityAnalysisResultView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView> PigletMortalityAnalysisResultViewInstance = new EntityInstanceProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, Guid?> PigletMortalityIdProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, Guid?>("PigletMortalityId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, string> PigletMortalityCauseProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, string>("PigletMortalityCause");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup0NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup0Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup0RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup0Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup1NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup1Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup1RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup1Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup2NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup2Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup2RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup2Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup3NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup3Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup3RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup3Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup4NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup4Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup4RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup4Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup5NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup5Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup5RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup5Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup6NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup6Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup6RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup6Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup7NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup7Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup7RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup7Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup8NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup8Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup8RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup8Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup9NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup9Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup9RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup9Rate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?> AgeGroup10NumberProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, int?>("AgeGroup10Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?> AgeGroup10RateProperty = new EntityValueProperty<PigletMortalityAnalysisResult, PigletMortalityAnalysisResultView, decimal?>("AgeGroup10Rate");
    }
}
