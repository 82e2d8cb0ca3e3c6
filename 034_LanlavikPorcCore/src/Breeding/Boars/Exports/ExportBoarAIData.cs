/*
 * Payload built for an AI boar export: the application version and licence country, the farm, the
 * exported boars and the breeders keyed by Guid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Exports;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{ 
    public class ExportBoarAIData
    {
        public System.Version ApplicationVersion { get; set; }
        public string LicenceCountry { get; set; }

        public Farm Farm { get; set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<ExportBreedingBoarAI> Boars { get; set; }

        /// <summary>
        /// Because breeders are keyed by Guid, calling Add twice with the same id throws, while
        /// indexer assignment overwrites the entry.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, ExportBreedingBreeder> Breeders { get; set; }

        /// <summary>
        /// Both collections start empty; ApplicationVersion, LicenceCountry and Farm stay null
        /// until set.
        /// </summary>
        public ExportBoarAIData()
        {
            this.Boars = new List<ExportBreedingBoarAI>();
            Breeders = new Dictionary<Guid, ExportBreedingBreeder>();
        }
    }
}
