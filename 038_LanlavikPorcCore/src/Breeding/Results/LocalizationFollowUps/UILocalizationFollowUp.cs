/*
 * Holds the state of a localization follow-up: a filter, the identifiers of the grouping
 * localizations and the detail rows, which reuse the activity follow-up detail type.
 */
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{


    public class UILocalizationFollowUp
    {
        public FilterLocalizationFollowUp Filter { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<Guid> GroupingLocalizationIds { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
        public List<ActivityFollowUpDetail> Details { get; set; }

        /// <summary>
        /// Both lists start empty so callers can add items at once without first checking for null.
        /// </summary>
        public UILocalizationFollowUp()
        {
            GroupingLocalizationIds = new List<Guid>();
            Details = new List<ActivityFollowUpDetail>();
        }
    }
}
