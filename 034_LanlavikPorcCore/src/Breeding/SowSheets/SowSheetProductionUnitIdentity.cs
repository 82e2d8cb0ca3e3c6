using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Identité pour une unité de production concernée par une fiche de truie (i.e. une carrière)
    /// </summary>
    [DataContract]
    public class SowSheetProductionUnitIdentity
    {
        /// <summary>
        /// L'identifiant de l'unité de production
        /// </summary>
        [DataMember]
        [Key]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Le numéro de registre
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Le numéro de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// La localisation
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Mise à jour du N° de registre ?
        /// </summary>
        [DataMember]
        public bool HasConfirmRegisterNoUpdate { get; set; }

        /// <summary>
        /// Mise à jour du N° de boucle ?
        /// </summary>
        [DataMember]
        public bool HasConfirmEarTagNoUpdate { get; set; }

        /// <summary>
        /// Le dernier évènement "Entrée dans l'élevage" (saillie)
        /// </summary>
        [DataMember]
        public SowSheetBreedingEvent Entry { get; set; }

        /// <summary>
        /// La liste des ids des Sows Groups, dont les matings (saillies) ont été appliqués à l'UP de façon groupée
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// La sortie de l'unité de production, si il y en a une
        /// </summary>
        [DataMember]
        public SowSheetBreedingOutput Output { get; set; }

        /// <summary>
        /// La sortie de l'unité de production par transfert, si il y en a une
        /// </summary>
        [DataMember]
        public SowSheetBreedingTransferOutput TransferOutput { get; set; }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SowSheetProductionUnitIdentity()
        {
            // An identity built here always holds an Output and a TransferOutput, each with a
            // fresh Id and IsReal set to true. A null check therefore cannot tell whether the sow
            // actually left the production unit; the event data must be read instead. Deserialized
            // instances skip this constructor, so there these members may still be null.
            this.SowsGroupIds = new List<Guid>();
            // Each new identity gets its own Guid.NewGuid(), so two identities never share an
            // output Id, even before anything is saved.
            this.Output = new SowSheetBreedingOutput { Id = Guid.NewGuid(), IsReal = true };
            this.TransferOutput = new SowSheetBreedingTransferOutput { Id = Guid.NewGuid(), IsReal = true };
        }
    }
}
