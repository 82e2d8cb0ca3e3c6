using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Specific.Lorratro
{
    /// <summary>
    /// Truies pleine counsultables dans DUKE
    /// </summary>
    public class ExportLorratroPregnantSow
    {
        /// <summary>
		/// Identifiant lot
		/// </summary>
		[Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de l'agrément de la race du verrat
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BoarBreedIds { get; set; }

        /// <summary>
        /// Durée de la gestation
        /// </summary>
        public Int32 PregnancyDuration { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportLorratroPregnantSow()
        {
            // BoarBreedIds starts empty, so a sow with no known boar breed yields an empty list
            // rather than null.
            this.BoarBreedIds = new List<Guid>();
        }
    }
}
