/*
 * Summarises the outcome of an import: whether it was cancelled, how many production units were
 * imported or refused, when the report was made, and the errors raised. The constructor only
 * creates the empty Errors list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    [DataContract]
    public class ImportBreedingReport
    {
        [DataMember]
        public bool IsCanceled { get; set; }

        [DataMember]
        public int ProductionUnitImported { get; set; }

        [DataMember]
        public int ProductionUnitRefused { get; set; }

        /// <summary>
        /// Left at DateTime.MinValue until a caller sets it, since the constructor does not assign
        /// it.
        /// </summary>
        [DataMember]
        public DateTime ReportDate { get; set; }

        [DataMember, SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<ImportBreedingError> Errors { get; set; }

        /// <summary>
        /// Constructeur par défaut obligatoire pour le WCF
        /// </summary>
        public ImportBreedingReport()
        {
            Errors = new List<ImportBreedingError>();
        }
    }
}
