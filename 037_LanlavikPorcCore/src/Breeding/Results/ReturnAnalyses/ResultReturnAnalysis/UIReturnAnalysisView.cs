using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
    public class UIReturnAnalysisView : EntityViewBase<UIReturnAnalysis>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIReturnAnalysis, UIReturnAnalysisView> UIReturnAnalysisViewInstance = new EntityInstanceProperty<UIReturnAnalysis, UIReturnAnalysisView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIReturnAnalysis, UIReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceParityProperty = new EntityReferenceProperty<UIReturnAnalysis, UIReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView>("PreferenceParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceReturnAnalysisView PreferenceParity
        {
            get
            {
                 return GetValue<PreferenceReturnAnalysisView>(PreferenceParityProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIReturnAnalysis, UIReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceIntervalCoveringOnCoveringProperty = new EntityReferenceProperty<UIReturnAnalysis, UIReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView>("PreferenceIntervalCoveringOnCovering");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceReturnAnalysisView PreferenceIntervalCoveringOnCovering
        {
            get
            {
                 return GetValue<PreferenceReturnAnalysisView>(PreferenceIntervalCoveringOnCoveringProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<UIReturnAnalysis, UIReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceIntervalWeaningFirstCoveringProperty = new EntityReferenceProperty<UIReturnAnalysis, UIReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView>("PreferenceIntervalWeaningFirstCovering");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PreferenceReturnAnalysisView PreferenceIntervalWeaningFirstCovering
        {
            get
            {
                 return GetValue<PreferenceReturnAnalysisView>(PreferenceIntervalWeaningFirstCoveringProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, CoveringAnalysisResult, CoveringAnalysisResultView> CoveringAnalysisResultsProperty = new EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, CoveringAnalysisResult, CoveringAnalysisResultView>("CoveringAnalysisResults");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CoveringAnalysisResultView> CoveringAnalysisResults
        {
            get
            {
                 return GetValue<ListView<CoveringAnalysisResultView>>(CoveringAnalysisResultsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, CoveringAnalysisDetail, CoveringAnalysisDetailView> CoveringAnalysisDetailsProperty = new EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, CoveringAnalysisDetail, CoveringAnalysisDetailView>("CoveringAnalysisDetails");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CoveringAnalysisDetailView> CoveringAnalysisDetails
        {
            get
            {
                 return GetValue<ListView<CoveringAnalysisDetailView>>(CoveringAnalysisDetailsProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView> ChartReturnByIntervalProperty = new EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView>("ChartReturnByInterval");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ReturnAnalysisGraphView> ChartReturnByInterval
        {
            get
            {
                 return GetValue<ListView<ReturnAnalysisGraphView>>(ChartReturnByIntervalProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView> ChartReturnByWeaningFirstCoveringIntervalProperty = new EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView>("ChartReturnByWeaningFirstCoveringInterval");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ReturnAnalysisGraphView> ChartReturnByWeaningFirstCoveringInterval
        {
            get
            {
                 return GetValue<ListView<ReturnAnalysisGraphView>>(ChartReturnByWeaningFirstCoveringIntervalProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView> ChartReturnByParityIntervalProperty = new EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView>("ChartReturnByParityInterval");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ReturnAnalysisGraphView> ChartReturnByParityInterval
        {
            get
            {
                 return GetValue<ListView<ReturnAnalysisGraphView>>(ChartReturnByParityIntervalProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView> ChartWeaningFirstCoveringIntervalByParityIntervalProperty = new EntityListProperty<UIReturnAnalysis, UIReturnAnalysisView, ReturnAnalysisGraph, ReturnAnalysisGraphView>("ChartWeaningFirstCoveringIntervalByParityInterval");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ReturnAnalysisGraphView> ChartWeaningFirstCoveringIntervalByParityInterval
        {
            get
            {
                 return GetValue<ListView<ReturnAnalysisGraphView>>(ChartWeaningFirstCoveringIntervalByParityIntervalProperty);
            }
        }

        public UIReturnAnalysisView(){
        }
    }
}
