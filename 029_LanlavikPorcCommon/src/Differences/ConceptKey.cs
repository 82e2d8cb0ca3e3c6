using System;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Key of a user concept: its domain and its identifier
    /// </summary>
    public class ConceptKey
    {
        /// <summary>
        /// Domain identifier
        /// </summary>
        public int DomainId { get; set; }

        /// <summary>
        /// Concept identifier
        /// </summary>
        public Guid ConceptId { get; set; }
    }
}
