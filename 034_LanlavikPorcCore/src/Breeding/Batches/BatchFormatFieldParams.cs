using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
    /// <summary>
    /// AlreadyUsed lists the format fields already taken, so the same field is not offered twice.
    /// </summary>
    public class BatchFormatFieldParams 
    {
        /// <summary>
        /// Gets or sets the list of items already in used
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<BatchFormatField> AlreadyUsed { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BatchFormatFieldParams():base()
        {
            // Starts empty so the list can be filled without a null check.
            AlreadyUsed = new List<BatchFormatField>();
        }
    }
}
