/*
 * Holds the localizations of a tree in a list, plus a single localization marked as updated.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class UILocalization
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Localization> LocalizationTree { get; set; }
        /// <summary>
        /// Mis à jour de l'élément sélectionné
        /// </summary>
        public Localization UpdatedLocalization { get; set; }
        /// <summary>
        /// The tree list starts empty so it can be filled without a null check; the updated
        /// localization stays null until set.
        /// </summary>
        public UILocalization()
        {
            LocalizationTree = new List<Localization>();
        }
    }
}
