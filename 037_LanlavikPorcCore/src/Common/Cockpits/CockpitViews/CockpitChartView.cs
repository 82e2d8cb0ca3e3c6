using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Cockpits.CockpitViews
{
    /// <summary>
    /// Vue représentant un <see cref="CockpitChart"/>.
    /// </summary>
    public class CockpitChartView : EntityViewBase<CockpitChart>
    {
        private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
        private const string GeneratorVersion = "9.8.12.0";

        /// <summary>
        /// Récupère le nom du thème.
        /// </summary>
        public string ThemeName => EnumHelper.GetResourceString<CockpitChartTheme>(Theme);

        /// <summary>
        /// Permet de savoir si la deuxième série contient des valeurs.
        /// </summary>
        [DependOn("Serie2.IsEmpty")]
        public bool IsSerie2Enabled => !Serie2.IsEmpty;

        /// <summary>
        /// Permet de savoir si la troisième série contient des valeurs.
        /// </summary>
        [DependOn("Serie3.IsEmpty")]
        public bool IsSerie3Enabled => !Serie3.IsEmpty;

        /// <summary>
        /// Permet de savoir si la quatrième série contient des valeurs.
        /// </summary>
        [DependOn("Serie4.IsEmpty")]
        public bool IsSerie4Enabled => !Serie4.IsEmpty;

        /// <summary>
        /// Permet de savoir si la cinquième série contient des valeurs.
        /// </summary>
        [DependOn("Serie5.IsEmpty")]
        public bool IsSerie5Enabled => !Serie5.IsEmpty;

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Id
        {
            get { return GetValue<int?>(IdProperty); }
            set { SetValue<int?>(IdProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CockpitChartTheme Theme
        {
            get { return GetValue<CockpitChartTheme>(ThemeProperty); }
            set { SetValue<CockpitChartTheme>(ThemeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? OrderInTheme
        {
            get { return GetValue<int?>(OrderInThemeProperty); }
            set { SetValue<int?>(OrderInThemeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Title
        {
            get { return GetValue<string>(TitleProperty); }
            set { SetValue<string>(TitleProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AxisXTitle
        {
            get { return GetValue<string>(AxisXTitleProperty); }
            set { SetValue<string>(AxisXTitleProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? AxisYMinimum
        {
            get { return GetValue<int?>(AxisYMinimumProperty); }
            set { SetValue<int?>(AxisYMinimumProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? AxisYMaximumSecondary
        {
            get { return GetValue<int?>(AxisYMaximumSecondaryProperty); }
            set { SetValue<int?>(AxisYMaximumSecondaryProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? AxisYMinimumSecondary
        {
            get { return GetValue<int?>(AxisYMinimumSecondaryProperty); }
            set { SetValue<int?>(AxisYMinimumSecondaryProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? IntervalSecondary
        {
            get { return GetValue<int?>(IntervalSecondaryProperty); }
            set { SetValue<int?>(IntervalSecondaryProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? AxisYMaximum
        {
            get { return GetValue<int?>(AxisYMaximumProperty); }
            set { SetValue<int?>(AxisYMaximumProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AxisYTitle
        {
            get { return GetValue<string>(AxisYTitleProperty); }
            set { SetValue<string>(AxisYTitleProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string AxisYTitle2
        {
            get { return GetValue<string>(AxisYTitle2Property); }
            set { SetValue<string>(AxisYTitle2Property, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public ListView<CockpitChartValueView> Serie1
        {
            get { return GetValue<ListView<CockpitChartValueView>>(Serie1Property); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Serie1AxisYType
        {
            get { return GetValue<int?>(Serie1AxisYTypeProperty); }
            set { SetValue<int?>(Serie1AxisYTypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CockpitChartType Serie1Type
        {
            get { return GetValue<CockpitChartType>(Serie1TypeProperty); }
            set { SetValue<CockpitChartType>(Serie1TypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie1LegendText
        {
            get { return GetValue<string>(Serie1LegendTextProperty); }
            set { SetValue<string>(Serie1LegendTextProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? Serie1ShowInLegend
        {
            get { return GetValue<bool?>(Serie1ShowInLegendProperty); }
            set { SetValue<bool?>(Serie1ShowInLegendProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie1ToolTipText
        {
            get { return GetValue<string>(Serie1ToolTipTextProperty); }
            set { SetValue<string>(Serie1ToolTipTextProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie1ColorSet
        {
            get { return GetValue<string>(Serie1ColorSetProperty); }
            set { SetValue<string>(Serie1ColorSetProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? Serie1LabelEnabled
        {
            get { return GetValue<bool?>(Serie1LabelEnabledProperty); }
            set { SetValue<bool?>(Serie1LabelEnabledProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public ListView<CockpitChartValueView> Serie2
        {
            get { return GetValue<ListView<CockpitChartValueView>>(Serie2Property); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Serie2AxisYType
        {
            get { return GetValue<int?>(Serie2AxisYTypeProperty); }
            set { SetValue<int?>(Serie2AxisYTypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CockpitChartType Serie2Type
        {
            get { return GetValue<CockpitChartType>(Serie2TypeProperty); }
            set { SetValue<CockpitChartType>(Serie2TypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie2LegendText
        {
            get { return GetValue<string>(Serie2LegendTextProperty); }
            set { SetValue<string>(Serie2LegendTextProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? Serie2ShowInLegend
        {
            get { return GetValue<bool?>(Serie2ShowInLegendProperty); }
            set { SetValue<bool?>(Serie2ShowInLegendProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public ListView<CockpitChartValueView> Serie3
        {
            get { return GetValue<ListView<CockpitChartValueView>>(Serie3Property); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Serie3AxisYType
        {
            get { return GetValue<int?>(Serie3AxisYTypeProperty); }
            set { SetValue<int?>(Serie3AxisYTypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CockpitChartType Serie3Type
        {
            get { return GetValue<CockpitChartType>(Serie3TypeProperty); }
            set { SetValue<CockpitChartType>(Serie3TypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie3LegendText
        {
            get { return GetValue<string>(Serie3LegendTextProperty); }
            set { SetValue<string>(Serie3LegendTextProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? Serie3ShowInLegend
        {
            get { return GetValue<bool?>(Serie3ShowInLegendProperty); }
            set { SetValue<bool?>(Serie3ShowInLegendProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public ListView<CockpitChartValueView> Serie4
        {
            get { return GetValue<ListView<CockpitChartValueView>>(Serie4Property); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Serie4AxisYType
        {
            get { return GetValue<int?>(Serie4AxisYTypeProperty); }
            set { SetValue<int?>(Serie4AxisYTypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CockpitChartType Serie4Type
        {
            get { return GetValue<CockpitChartType>(Serie4TypeProperty); }
            set { SetValue<CockpitChartType>(Serie4TypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie4LegendText
        {
            get { return GetValue<string>(Serie4LegendTextProperty); }
            set { SetValue<string>(Serie4LegendTextProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? Serie4ShowInLegend
        {
            get { return GetValue<bool?>(Serie4ShowInLegendProperty); }
            set { SetValue<bool?>(Serie4ShowInLegendProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public ListView<CockpitChartValueView> Serie5
        {
            get { return GetValue<ListView<CockpitChartValueView>>(Serie5Property); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public int? Serie5AxisYType
        {
            get { return GetValue<int?>(Serie5AxisYTypeProperty); }
            set { SetValue<int?>(Serie5AxisYTypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public CockpitChartType Serie5Type
        {
            get { return GetValue<CockpitChartType>(Serie5TypeProperty); }
            set { SetValue<CockpitChartType>(Serie5TypeProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public string Serie5LegendText
        {
            get { return GetValue<string>(Serie5LegendTextProperty); }
            set { SetValue<string>(Serie5LegendTextProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public bool? Serie5ShowInLegend
        {
            get { return GetValue<bool?>(Serie5ShowInLegendProperty); }
            set { SetValue<bool?>(Serie5ShowInLegendProperty, value); }
        }

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityInstanceProperty<CockpitChart, CockpitChartView> CockpitChartViewInstance = new EntityInstanceProperty<CockpitChart, CockpitChartView>();

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> IdProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("Id");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartTheme> ThemeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartTheme>("Theme");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> OrderInThemeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("OrderInTheme");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> TitleProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Title");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> AxisXTitleProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("AxisXTitle");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> AxisYMinimumProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("AxisYMinimum");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> AxisYMaximumSecondaryProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("AxisYMaximumSecondary");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> AxisYMinimumSecondaryProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("AxisYMinimumSecondary");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> IntervalSecondaryProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("IntervalSecondary");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> AxisYMaximumProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("AxisYMaximum");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> AxisYTitleProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("AxisYTitle");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> AxisYTitle2Property = new EntityValueProperty<CockpitChart, CockpitChartView, string>("AxisYTitle2");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView> Serie1Property = new EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView>("Serie1");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> Serie1AxisYTypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("Serie1AxisYType");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType> Serie1TypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType>("Serie1Type");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie1LegendTextProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie1LegendText");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, bool?> Serie1ShowInLegendProperty = new EntityValueProperty<CockpitChart, CockpitChartView, bool?>("Serie1ShowInLegend");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie1ToolTipTextProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie1ToolTipText");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie1ColorSetProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie1ColorSet");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, bool?> Serie1LabelEnabledProperty = new EntityValueProperty<CockpitChart, CockpitChartView, bool?>("Serie1LabelEnabled");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView> Serie2Property = new EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView>("Serie2");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> Serie2AxisYTypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("Serie2AxisYType");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType> Serie2TypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType>("Serie2Type");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie2LegendTextProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie2LegendText");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, bool?> Serie2ShowInLegendProperty = new EntityValueProperty<CockpitChart, CockpitChartView, bool?>("Serie2ShowInLegend");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView> Serie3Property = new EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView>("Serie3");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> Serie3AxisYTypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("Serie3AxisYType");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType> Serie3TypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType>("Serie3Type");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie3LegendTextProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie3LegendText");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, bool?> Serie3ShowInLegendProperty = new EntityValueProperty<CockpitChart, CockpitChartView, bool?>("Serie3ShowInLegend");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView> Serie4Property = new EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView>("Serie4");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> Serie4AxisYTypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("Serie4AxisYType");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType> Serie4TypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType>("Serie4Type");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie4LegendTextProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie4LegendText");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, bool?> Serie4ShowInLegendProperty = new EntityValueProperty<CockpitChart, CockpitChartView, bool?>("Serie4ShowInLegend");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView> Serie5Property = new EntityListProperty<CockpitChart, CockpitChartView, CockpitChartValue, CockpitChartValueView>("Serie5");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, int?> Serie5AxisYTypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, int?>("Serie5AxisYType");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType> Serie5TypeProperty = new EntityValueProperty<CockpitChart, CockpitChartView, CockpitChartType>("Serie5Type");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, string> Serie5LegendTextProperty = new EntityValueProperty<CockpitChart, CockpitChartView, string>("Serie5LegendText");

        [GeneratedCode(GeneratorName, GeneratorVersion)]
        public static readonly EntityValueProperty<CockpitChart, CockpitChartView, bool?> Serie5ShowInLegendProperty = new EntityValueProperty<CockpitChart, CockpitChartView, bool?>("Serie5ShowInLegend");
    }
}
