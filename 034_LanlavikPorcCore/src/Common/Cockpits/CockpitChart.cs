using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Cockpit Chart Data structure.
    /// </summary>
    [DataContract]
    public class CockpitChart
    {
        /// <summary>
        /// Id of the chart.
        /// </summary>
        [DataMember]
        [Key]
        public Int32 Id { get; set; }

        /// <summary>
        /// Theme of the chart.
        /// </summary>
        [DataMember]
        public CockpitChartTheme Theme { get; set; }

        /// <summary>
        /// Order of the chart for its theme.
        /// </summary>
        [DataMember]
        public Int32 OrderInTheme { get; set; }

        /// <summary>
        /// Title of the chart.
        /// </summary>
        [DataMember]
        public String Title { get; set; }

        #region Chart Informations

        /// <summary>
        /// AxisX title of the chart.
        /// </summary>
        [DataMember]
        public String AxisXTitle { get; set; }

        /// <summary>
        /// AxisY minimum of the chart.
        /// </summary>
        [DataMember]
        public Int32? AxisYMinimum { get; set; }

        /// <summary>
        /// AxisY maximum secondary of the chart.
        /// </summary>
        [DataMember]
        public Int32? AxisYMaximumSecondary { get; set; }

        /// <summary>
        /// AxisY minimum secondary of the chart.
        /// </summary>
        [DataMember]
        public Int32? AxisYMinimumSecondary { get; set; }

        /// <summary>
        /// Interval secondary of the chart.
        /// </summary>
        [DataMember]
        public Int32? IntervalSecondary { get; set; }

        /// <summary>
        /// AxisY maximum of the chart.
        /// </summary>
        [DataMember]
        public Int32? AxisYMaximum { get; set; }

        /// <summary>
        /// AxisY title of the chart.
        /// </summary>
        [DataMember]
        public String AxisYTitle { get; set; }

        /// <summary>
        /// AxisY title secondary of the chart.
        /// </summary>
        [DataMember]
        public String AxisYTitle2 { get; set; }

        #endregion Chart Informations

        #region Serie 1 Informations

        /// <summary>
        /// Values of the serie 1.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitChartValue> Serie1 { get; set; }

        /// <summary>
        /// AxisY type of the chart serie 1.
        /// </summary>
        [DataMember]
        public Int32 Serie1AxisYType { get; set; }

        /// <summary>
        /// Type of the chart serie 1.
        /// </summary>
        [DataMember]
        public CockpitChartType Serie1Type { get; set; }

        /// <summary>
        /// Legend text of the chart serie 1.
        /// </summary>
        [DataMember]
        public String Serie1LegendText { get; set; }

        /// <summary>
        /// Show in legend of the chart serie 1.
        /// </summary>
        [DataMember]
        public Boolean Serie1ShowInLegend { get; set; }

        /// <summary>
        /// Tooltip text of the chart serie 1.
        /// </summary>
        [DataMember]
        public String Serie1ToolTipText { get; set; }

        /// <summary>
        /// Color set of the chart serie 1.
        /// </summary>
        [DataMember]
        public String Serie1ColorSet { get; set; }

        /// <summary>
        /// Is Labels Enabled of the chart serie 1.
        /// </summary>
        [DataMember]
        public Boolean Serie1LabelEnabled { get; set; }

        #endregion Serie 1 Informations

        #region Serie 2 Informations

        /// <summary>
        /// Values of the serie 2.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitChartValue> Serie2 { get; set; }

        /// <summary>
        /// AxisY type of the chart serie 2.
        /// </summary>
        [DataMember]
        public Int32 Serie2AxisYType { get; set; }

        /// <summary>
        /// Type of the chart serie 2.
        /// </summary>
        [DataMember]
        public CockpitChartType Serie2Type { get; set; }

        /// <summary>
        /// Legend text of the chart serie 2.
        /// </summary>
        [DataMember]
        public String Serie2LegendText { get; set; }

        /// <summary>
        /// Show in legend of the chart serie 2.
        /// </summary>
        [DataMember]
        public Boolean Serie2ShowInLegend { get; set; }

        #endregion Serie 2 Informations

        #region Serie 3 Informations

        /// <summary>
        /// Values of the serie 3.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitChartValue> Serie3 { get; set; }

        /// <summary>
        /// AxisY type of the chart serie 3.
        /// </summary>
        [DataMember]
        public Int32 Serie3AxisYType { get; set; }

        /// <summary>
        /// Type of the chart serie 3.
        /// </summary>
        [DataMember]
        public CockpitChartType Serie3Type { get; set; }

        /// <summary>
        /// Legend text of the chart serie 3.
        /// </summary>
        [DataMember]
        public String Serie3LegendText { get; set; }

        /// <summary>
        /// Show in legend of the chart serie 3.
        /// </summary>
        [DataMember]
        public Boolean Serie3ShowInLegend { get; set; }

        #endregion Serie 3 Informations

        #region Serie 4 Informations

        /// <summary>
        /// Values of the serie 4.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitChartValue> Serie4 { get; set; }

        /// <summary>
        /// AxisY type of the chart serie 4.
        /// </summary>
        [DataMember]
        public Int32 Serie4AxisYType { get; set; }

        /// <summary>
        /// Type of the chart serie 4.
        /// </summary>
        [DataMember]
        public CockpitChartType Serie4Type { get; set; }

        /// <summary>
        /// Legend text of the chart serie 4.
        /// </summary>
        [DataMember]
        public String Serie4LegendText { get; set; }

        /// <summary>
        /// Show in legend of the chart serie 4.
        /// </summary>
        [DataMember]
        public Boolean Serie4ShowInLegend { get; set; }

        #endregion Serie 4 Informations

        #region Serie 5 Informations

        /// <summary>
        /// Values of the serie 5.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember]
        public List<CockpitChartValue> Serie5 { get; set; }

        /// <summary>
        /// AxisY type of the chart serie 5.
        /// </summary>
        [DataMember]
        public Int32 Serie5AxisYType { get; set; }

        /// <summary>
        /// Type of the chart serie 5.
        /// </summary>
        [DataMember]
        public CockpitChartType Serie5Type { get; set; }

        /// <summary>
        /// Legend text of the chart serie 5.
        /// </summary>
        [DataMember]
        public String Serie5LegendText { get; set; }

        /// <summary>
        /// Show in legend of the chart serie 5.
        /// </summary>
        [DataMember]
        public Boolean Serie5ShowInLegend { get; set; }

        #endregion Serie 5 Informations

        /// <summary>
        /// Cockpit chart constructor.
        /// </summary>
        public CockpitChart()
        {
            // Serie1Type must be set before the other series types, because Serie2Type to
            // Serie5Type copy it. If this line moves below them, series 2 to 5 keep the enum's
            // default value instead of Line.
            this.Serie1Type = CockpitChartType.Line;
            // Every series list starts empty, so a chart with no points still has five lists.
            // Deserialization skips this constructor, so received charts may hold null lists if
            // the sender left them out.
            this.Serie1 = new List<CockpitChartValue>();
            // Only series 1 gets a default tooltip. The tooltips of the other series cannot be set
            // here because they have no property for one.
            this.Serie1ToolTipText = "#YValue";
            this.Serie2Type = this.Serie1Type;
            this.Serie2 = new List<CockpitChartValue>();
            this.Serie3Type = this.Serie1Type;
            this.Serie3 = new List<CockpitChartValue>();
            this.Serie4Type = this.Serie1Type;
            this.Serie4 = new List<CockpitChartValue>();
            this.Serie5Type = this.Serie1Type;
            this.Serie5 = new List<CockpitChartValue>();
        }
    }

    /// <summary>
    /// Cockpit Chart parameters.
    /// </summary>
    public class CockpitChartParams
    {
        /// <summary>
        /// Charts of the parameter.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<CockpitChart> Charts { get; set; }

        /// <summary>
        /// Themes of the parameter.
        /// </summary>
        public CockpitChartTheme Themes { get; set; }

        /// <summary>
        /// Is in batch management mode of the parameter.
        /// </summary>
        public Boolean IsBatchManagement { get; set; }

        /// <summary>
        /// This class has no DataContract, so it is meant for in-process use. Charts starts empty
        /// so the caller can fill it directly.
        /// </summary>
        public CockpitChartParams()
        {
            this.Charts = new List<CockpitChart>();
        }
    }
}
