using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    /// <summary>
    /// Ultrasons 
    /// </summary>
    [DataContract]
    public class LogBreedingUltrasonography
    {
        /// <summary>
        /// Identifiant
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de l'exploitant
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Identifiant de l'unité de production de l'animal
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// N° d'identification
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// N° d'identification bis (option)
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Numéro de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Numéro Spécifique : Numéro à 4 chiffres
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Date de l'ultrason
        /// </summary>
        [DataMember]
        public DateTime UltrasonographyDate { get; set; }

        /// <summary>
        /// Resultat de l'ultrason
        /// </summary>
        [DataMember]
        public BreedingEventNature UltrasonographyResult { get; set; }

        /// <summary>
        /// Parité du cycle
        /// </summary>
        [DataMember]
        public int Parity { get; set; }

        /// <summary>
        /// Identifiant du lot
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Date des dernieres saillies
        /// </summary>
        [DataMember]
        public DateTime LastCoveringDate { get; set; }

        /// <summary>
        /// Nombre de saillies
        /// </summary>
        [DataMember]
        public int CoveringNo { get; set; }

        /// <summary>
        /// Identifiants des verrats
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        public List<Guid> BoarIds { get; set; }

        /// <summary>
        /// Id de l'operateur lors de la saillie
        /// </summary>
        [DataMember]
        public Guid? OperatorThirdIdAtCovering { get; set; }

        /// <summary>
        /// Id de l'operateur lors de l'ultrason
        /// </summary>
        [DataMember]
        public Guid? OperatorThirdIdAtUltrasonography { get; set; }

        /// <summary>
        /// Identifiant de localisation
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Remarques de l'ultrason
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public LogBreedingUltrasonography()
        {
            // The boar list starts empty so that a record built in code can take boar ids without
            // first creating the list. A log read back through WCF does not pass through this
            // constructor, because DataContractSerializer skips it, so BoarIds is null there
            // whenever the sender omitted the member. The list holds one entry per boar id added;
            // nothing here stops the same id from being added twice, and its count is not tied to
            // CoveringNo. RemarkValues, BatchId, LocalizationId and both operator ids are not set
            // here and stay null until assigned.
            BoarIds = new List<Guid>();
        }
    }
}
