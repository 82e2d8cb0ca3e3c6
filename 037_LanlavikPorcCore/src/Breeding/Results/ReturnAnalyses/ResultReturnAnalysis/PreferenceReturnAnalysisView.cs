using System;
using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysis
{
    public class PreferenceReturnAnalysisView : EntityViewBase<PreferenceReturnAnalysis>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceReturnAnalysisViewInstance = new EntityInstanceProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, ClassPreferenceReturnAnalysis> ClassProperty = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, ClassPreferenceReturnAnalysis>("Class");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ClassPreferenceReturnAnalysis Class
        {
            get
            {
                 return GetValue<ClassPreferenceReturnAnalysis>(ClassProperty);
            }
            set
            {
                 SetValue<ClassPreferenceReturnAnalysis>(ClassProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup1Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup1");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup1
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup1Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup1Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup2Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup2");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup2
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup2Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup2Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup3Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup3");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup3
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup3Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup3Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup4Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup4");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup4
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup4Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup4Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup5Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup5");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup5
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup5Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup5Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup6Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup6");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup6
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup6Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup6Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup7Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup7");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup7
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup7Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup7Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup8Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup8");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup8
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup8Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup8Property, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?> MaxGroup9Property = new EntityValueProperty<PreferenceReturnAnalysis, PreferenceReturnAnalysisView, Int32?>("MaxGroup9");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Int32? MaxGroup9
        {
            get
            {
                 return GetValue<Int32?>(MaxGroup9Property);
            }
            set
            {
                 SetValue<Int32?>(MaxGroup9Property, value);
            }
        }

        public PreferenceReturnAnalysisView(){
        }
    }
}
