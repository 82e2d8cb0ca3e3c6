using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses.ResultHealthTreatment
{
    public partial class FilterHealthAnalysisView : EntityViewBase<FilterHealthAnalysis>
    {
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterHealthAnalysis,FilterHealthAnalysisView> FilterHealthAnalysisViewInstance = new EntityInstanceProperty<FilterHealthAnalysis,FilterHealthAnalysisView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Guid> ProductionUnitIdProperty = new EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Guid>("ProductionUnitId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.DateTime>> DateFromProperty = new EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.DateTime>>("DateFrom");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.DateTime>> DateToProperty = new EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.DateTime>>("DateTo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.Boolean>> IsVaccineVisibleProperty = new EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.Boolean>>("IsVaccineVisible");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.Boolean>> IsPreventiveVisibleProperty = new EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.Boolean>>("IsPreventiveVisible");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.Boolean>> IsCurativeVisibleProperty = new EntityValueProperty<FilterHealthAnalysis,FilterHealthAnalysisView,System.Nullable<System.Boolean>>("IsCurativeVisible");
		

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get => GetValue(ProductionUnitIdProperty);
            set => SetValue(ProductionUnitIdProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateFrom
        {
            get => GetValue(DateFromProperty);
            set => SetValue(DateFromProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DateTo
        {
            get => GetValue(DateToProperty);
            set => SetValue(DateToProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsVaccineVisible
        {
            get => GetValue(IsVaccineVisibleProperty);
            set => SetValue(IsVaccineVisibleProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsPreventiveVisible
        {
            get => GetValue(IsPreventiveVisibleProperty);
            set => SetValue(IsPreventiveVisibleProperty, value);
        }
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsCurativeVisible
        {
            get => GetValue(IsCurativeVisibleProperty);
            set => SetValue(IsCurativeVisibleProperty, value);
        }
    }
}
