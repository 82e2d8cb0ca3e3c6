using System;
using System.CodeDom.Compiler;

using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;


namespace Lanlavik.Porc.Core.Company.InputSite
{
    /// <summary>
    /// An entity view type used to bind objects of type <see cref="HistoSiteNumber"/>.
    /// </summary>
    /// <version>2.20.2.0 - SAGI #549639 09/06/2023 [UI] - [Company - Menu Entreprise > Entreprise/Site - Onglet Site] </version>
    public class HistoSiteNumberView : EntityViewBase<HistoSiteNumber>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<HistoSiteNumber, HistoSiteNumberView> HistoSiteNumberViewInstance = new EntityInstanceProperty<HistoSiteNumber, HistoSiteNumberView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HistoSiteNumber, HistoSiteNumberView, DateTime?> EndUseDateProperty = new EntityValueProperty<HistoSiteNumber, HistoSiteNumberView, DateTime?>("EndUseDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HistoSiteNumber, HistoSiteNumberView, String> NumberProperty = new EntityValueProperty<HistoSiteNumber, HistoSiteNumberView, String>("Number");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EndUseDate
        {
            get { return GetValue<DateTime?>(EndUseDateProperty); }
            set { SetValue<DateTime?>(EndUseDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Number
        {
            get { return GetValue<String>(NumberProperty); }
            set { SetValue<String>(NumberProperty, value); }
        }
    }
}
