using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports
{ 
    /// <summary>
    /// Gathers the state of one AI boar import: source file, report, settings, filter, boar rows
    /// and progress. There is no constructor, so every member, the Boars list included, is null
    /// until assigned.
    /// </summary>
    public class ImportBoarAI
    {
        public ImportBoarAIFile File { get; set; }
        public ImportBoarAIReport Report { get; set; }
        public ImportBoarAISetting Setting { get; set; }
        public ImportBoarAIFilter BoarsFilter { get; set; }
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
        public List<ImportBoarAIData> Boars { get; set; }
        public ImportBoarAIProgress Progress { get; set; }
    }
}
