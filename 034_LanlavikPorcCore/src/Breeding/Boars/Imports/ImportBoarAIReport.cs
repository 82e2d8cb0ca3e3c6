/*
 * Outcome of an AI boar import, which splits rows into an imported list and a refused list and
 * flags whether the import was cancelled.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    public class ImportBoarAIReport
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<ImportBoarAIData> ImportedBoars { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<ImportBoarAIData> RefusedBoars { get; set; }
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check; IsCanceled
        /// starts false.
        /// </summary>
        public ImportBoarAIReport()
        {
            ImportedBoars = new List<ImportBoarAIData>();
            RefusedBoars = new List<ImportBoarAIData>();
        }
    }
}
