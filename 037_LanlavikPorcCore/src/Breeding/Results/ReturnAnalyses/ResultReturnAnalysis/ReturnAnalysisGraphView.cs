using System;
using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
    public class ReturnAnalysisGraphView : EntityViewBase<ReturnAnalysisGraph>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView> ReturnAnalysisGraphViewInstance = new EntityInstanceProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, String> NameProperty = new EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, String>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Name
        {
            get
            {
                 return GetValue<String>(NameProperty);
            }
            set
            {
                 SetValue<String>(NameProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, decimal?> NumberProperty = new EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, decimal?>("Number");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Number
        {
            get
            {
                 return GetValue<decimal?>(NumberProperty);
            }
            set
            {
                 SetValue<decimal?>(NumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, decimal?> RateProperty = new EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, decimal?>("Rate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Rate
        {
            get
            {
                 return GetValue<decimal?>(RateProperty);
            }
            set
            {
                 SetValue<decimal?>(RateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, String> ToolTipTextProperty = new EntityValueProperty<ReturnAnalysisGraph, ReturnAnalysisGraphView, String>("ToolTipText");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String ToolTipText
        {
            get
            {
                 return GetValue<String>(ToolTipTextProperty);
            }
            set
            {
                 SetValue<String>(ToolTipTextProperty, value);
            }
        }

        public ReturnAnalysisGraphView(){
        }
    }
}
