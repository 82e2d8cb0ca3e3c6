using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Représente l'information donnée au control SowSheetSelectNewEventList, afin d'afficher tous les événements possibles
    /// </summary>
    public class SowSheetSelectNewEventParameter
    {
        /// <summary>
        /// Récupère ou définit l'identifiant de l'unité de production
        /// </summary>
        public Guid ProductionUnitId
        {
            get;
            set;
        }

        /// <summary>
        /// Récupère ou définit l'ensemble des événements possibles pouvant être affiché dans le control
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
        public List<SowSheetNewEvent> PossibleEvents
        {
            // The list is replaced as a whole rather than filled in place, which is why the
            // property keeps a setter.
            get;
            set;
        }

        /// <summary>
        /// Récupère ou définit l'événement logique donnée afin de le sélectionner dans la liste
        /// </summary>
        public SowSheetNewEvent LogicalEvent
        {
            // Used to preselect an entry in the list; it is expected to be one of the possible
            // events.
            get;
            set;
        }

        /// <summary>
        /// Récupère ou définit le delegate permettant de sauvegarder les événements saisi dans la fiche truie
        /// </summary>
        public Func<SowSheetNewEvent, BusinessResult> SaveHandler
        {
            // The picked event is passed to this delegate, and the returned result reports whether
            // the save succeeded.
            get;
            set;
        }
    }
}
