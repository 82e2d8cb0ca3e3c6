using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    /// <summary>
    /// Largement inspiré des classes : LorratroSite / LorratroBoar / LorratroPregnantSow
    /// </summary>
    public class ExportLorratroSite
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [Key]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Nom de l'élevage
        /// </summary>
        public String SiteName { get; set; }

        /// <summary>
        /// Numéro de site de l'élevage
        /// </summary>
        public String SiteNumber { get; set; }

        /// <summary>
        /// Liste des identifiants d'agrément des races utilisées en ferme
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> DukeBreedIds { get; set; }

        /// <summary>
        /// Y a-t-il des verrats répondant aux critères dans l'élevage
        /// </summary>
        public Boolean HasUsedBoarWithDukeBreed { get; set; }

        /// <summary>
        /// Liste des truies pleines
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<ExportLorratroPregnantSow> PregnantSows { get; set; }

        /// <summary>							
        /// Constructeur								
        /// </summary>
        public ExportLorratroSite()
        {
            // Both lists start empty so a site with no Duke breeds or no pregnant sows exports as
            // empty lists rather than null. HasUsedBoarWithDukeBreed is a separate flag and is not
            // derived from DukeBreedIds.
            this.DukeBreedIds = new List<Guid>();
            this.PregnantSows = new List<ExportLorratroPregnantSow>();
        }
    }
}
