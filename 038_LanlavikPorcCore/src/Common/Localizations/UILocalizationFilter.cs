/*
 * A list of sub-stage types paired with a visibility flag for a localization filter.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class UILocalizationFilter
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<SubStageType> SubStageTypes { get; set; }
        public bool Visible { get; set; }

        /// <summary>
        /// Starts with an empty list, and Visible keeps the bool default of false.
        /// </summary>
        public UILocalizationFilter()
        {
            SubStageTypes = new List<SubStageType>();
        }
    }
}
