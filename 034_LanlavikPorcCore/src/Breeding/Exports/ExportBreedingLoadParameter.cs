using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Paramètre du chargement d'un export Breeding
    /// </summary>
    public class ExportBreedingLoadParameter
    {
        /// <summary>
        /// Liste des identifiants des bandes de production
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnits { get; set; }

        /// <summary>
        /// Date min pour la sortie
        /// </summary>
        public DateTime? MinOutputDate { get; set; }

        /// <summary>
        /// À partit de
        /// </summary>
        public DateTime? DataSinceDate { get; set; }

        /// <summary>
        /// Indique si l'on souhaite envoyer les remarques de carrière
        /// </summary>
        public bool LoadCareerRemarks { get; set; }

        /// <summary>
        /// Indique si l'on souhaite envoyer les remarques d'évènement
        /// </summary>
        public bool LoadEventRemarks { get; set; }

        /// <summary>
        /// Indique si l'on sélectionne que les reproducteurs présents
        /// </summary>
        public bool OnlyPresentBreeder { get; set; }

        /// <summary>
        /// Indique si l'on sélectionne que les évènements Réel
        /// </summary>
        public bool OnlyRealEvent { get; set; }

        /// <summary>
        /// Liste des évènements à exclure
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportBreedingEventDescription> ExcludeEvents { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportBreedingLoadParameter()
        {
            // Both lists start empty. An empty ExcludeEvents excludes nothing, and an empty
            // ProductionUnits is a list with no ids, never null, when built through this
            // constructor.
            this.ExcludeEvents = new List<ExportBreedingEventDescription>();
            this.ProductionUnits = new List<Guid>();
        }
    }
}
