using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// Represents the parameters to find batches
    /// </summary>
    public class BatchParams
    {
        /// <summary>
        /// Gets or sets identifier of Production Unit
        /// </summary>
        /// <value>Identifiant de l'unité de production</value>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets the batches
        /// </summary>
        /// <value>Liste de bandes</value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Batch> Batches { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the name must be returned
        /// </summary>
        /// <value>
        ///   <c>true</c> if the name is required; otherwise, <c>false</c>.
        /// </value>
        public bool IsBatchNameShow { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the broadcast date must be returned
        /// </summary>
        /// <value>
        ///   <c>true</c> if the broadcast date is required; otherwise, <c>false</c>.
        /// </value>
        public bool IsBatchDateShow { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BatchParams()
            : base()
        {
            // Starts empty; the name and date flags decide which batch fields are returned.
            Batches= new List<Batch>();
        }
    }
}
