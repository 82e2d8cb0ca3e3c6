using System.CodeDom.Compiler;

using System.Windows.Controls;

using IWC = Lanlavik.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{
    public class CockpitChartValueView : EntityViewBase<CockpitChartValue>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CockpitChartValue, CockpitChartValueView> CockpitChartValueViewInstance =
            new EntityInstanceProperty<CockpitChartValue, CockpitChartValueView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitChartValue, CockpitChartValueView, object> XValueProperty =
            new EntityValueProperty<CockpitChartValue, CockpitChartValueView, object>("XValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public object XValue
        {
            get { return this.GetValue(XValueProperty); }
            set { this.SetValue(XValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitChartValue, CockpitChartValueView, string> AxisXLabelProperty =
            new EntityValueProperty<CockpitChartValue, CockpitChartValueView, string>("AxisXLabel");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AxisXLabel
        {
            get { return this.GetValue(AxisXLabelProperty); }
            set { this.SetValue(AxisXLabelProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitChartValue, CockpitChartValueView, object> YValueProperty =
            new EntityValueProperty<CockpitChartValue, CockpitChartValueView, object>("YValue");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public object YValue
        {
            get { return this.GetValue(YValueProperty); }
            set { this.SetValue(YValueProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CockpitChartValue, CockpitChartValueView, string> LabelTextProperty =
            new EntityValueProperty<CockpitChartValue, CockpitChartValueView, string>("LabelText");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LabelText
        {
            get { return this.GetValue(LabelTextProperty); }
            set { this.SetValue(LabelTextProperty, value); }
        }
    }
}
