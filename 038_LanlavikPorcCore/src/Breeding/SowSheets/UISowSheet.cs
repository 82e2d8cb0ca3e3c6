using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// The sow sheet as the input form shows it: the sheet (its weanings as UI weanings), with the sow's alerts, its
    /// career results and its downtime series.
    /// </summary>
    public class UISowSheet : SowSheet
    {
        public string PositiveAlerts { get; set; }

        public string PositiveAlertsToolTip { get; set; }

        public string NegativeAlerts { get; set; }

        public string NegativeAlertsToolTip { get; set; }

        public SowCareerResultCriterion SowCareerResultCriterion { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SowCareerResultCriterion> SowCareerResultCriteria { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SowSheetDownTimeSerie> DownTimeGraph { get; set; }
    }
}
