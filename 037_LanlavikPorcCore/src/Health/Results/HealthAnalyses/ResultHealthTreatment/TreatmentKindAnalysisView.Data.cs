using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
    public partial class TreatmentKindAnalysisView : EntityViewBase<TreatmentKindAnalysis>
    {
        public static readonly ViewValueProperty<TreatmentKindAnalysisView,bool> IsTreatmentNumberSelectedProperty = new ViewValueProperty<TreatmentKindAnalysisView,bool>("IsTreatmentNumberSelected");
        public bool IsTreatmentNumberSelected
        {
            get => GetValue(IsTreatmentNumberSelectedProperty);
            set => SetValue(IsTreatmentNumberSelectedProperty, value);
        }

        public static readonly ViewValueProperty<TreatmentKindAnalysisView, bool> IsBreederHealthAnalysisSelectedProperty = new ViewValueProperty<TreatmentKindAnalysisView, bool>("IsBreederHealthAnalysisSelected");
        public bool IsBreederHealthAnalysisSelected
        {
            get => GetValue(IsBreederHealthAnalysisSelectedProperty);
            set => SetValue(IsBreederHealthAnalysisSelectedProperty, value);
        }

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView> TreatmentKindAnalysisViewInstance = new EntityInstanceProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Guid> ProductionUnitIdProperty = new EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Guid>("ProductionUnitId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,Lanlavik.Porc.Core.Health.TreatmentKind> TreatmentKindProperty = new EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,Lanlavik.Porc.Core.Health.TreatmentKind>("TreatmentKind");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.DateTime>> TreatmentStartDateProperty = new EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.DateTime>>("TreatmentStartDate");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.Int32>> TreatmentNumberProperty = new EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.Int32>>("TreatmentNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.Int32>> TreatmentBreederNumberProperty = new EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.Int32>>("TreatmentBreederNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.Int32>> TreatmentPigletNumberProperty = new EntityValueProperty<TreatmentKindAnalysis,TreatmentKindAnalysisView,System.Nullable<System.Int32>>("TreatmentPigletNumber");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get => GetValue(ProductionUnitIdProperty);
            set => SetValue(ProductionUnitIdProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Health.TreatmentKind TreatmentKind
        {
            get => GetValue(TreatmentKindProperty);
            set => SetValue(TreatmentKindProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> TreatmentStartDate
        {
            get => GetValue(TreatmentStartDateProperty);
            set => SetValue(TreatmentStartDateProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TreatmentNumber
        {
            get => GetValue(TreatmentNumberProperty);
            set => SetValue(TreatmentNumberProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TreatmentBreederNumber
        {
            get => GetValue(TreatmentBreederNumberProperty);
            set => SetValue(TreatmentBreederNumberProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TreatmentPigletNumber
        {
            get => GetValue(TreatmentPigletNumberProperty);
            set => SetValue(TreatmentPigletNumberProperty, value);
        }
    }
}
