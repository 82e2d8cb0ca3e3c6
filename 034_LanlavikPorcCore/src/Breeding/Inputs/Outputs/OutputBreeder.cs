using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{

    /// <summary>
    /// Lettered Name values are the wire names. Renaming a property keeps the contract, but
    /// changing a Name breaks peers still using the old letter. Members without a Name are sent
    /// under the property name.
    /// </summary>
    [DataContract]
    public class OutputBreeder
    {
        /// <summary>
        /// on utilise l'id du truie cumul comme identifiant
        /// l'application ne manipule pas la truie reelle, seulement le cumul
        /// </summary>
        [DataMember(Name = "A")]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Name = "B")]
        public string AdditionalNo { get; set; }

        [DataMember(Name = "C")]
        public string RegisterNo { get; set; }

        [DataMember(Name = "D")]
        public Sex Sex { get; set; }

        /* Saillie: b_reproducteur.date + 201 + ( 22 * e_reproducteur.numero )
         * Entree : b_reproducteur.date + 221 + ( 22 * e_reproducteur.numero ) */

        // usage interne uniquement correspond à date saillie ou date entrée
        [DataMember(Name = "E")]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// There is no Name here, so the property name is the wire name. Renaming EntryNature,
        /// Outputdate or EntryParity changes the contract.
        /// </summary>
        [DataMember]
        public BreedingEventNature EntryNature { get; set; }

        [DataMember]
        public DateTime? Outputdate { get; set; }
        
        [DataMember]
        public int? EntryParity { get; set; }

        /// <summary>
        /// With EmitDefaultValue false, a null value is left out of the message and arrives as
        /// null, so absent and null mean the same here.
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventKind { get; set; }

        [DataMember(Name = "G", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventNature { get; set; }

        [DataMember(Name = "H", EmitDefaultValue = false)]
        public DateTime? LastEventDate { get; set; }

        [DataMember(Name = "I", EmitDefaultValue = false)]
        public int? LastEventParity { get; set; }

        [DataMember(Name = "J", EmitDefaultValue = false)]
        public Guid? LastEventBatchId { get; set; }

        /// <summary>
        /// DataContractSerializer does not run the constructor. After deserialization this list
        /// holds whatever the message carried; a null is written as nil and comes back null.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection doivent être en lecture seule")]
        [DataMember(Name = "K")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember(Name = "L")]
        public bool HasCovering { get; set; }


        [DataMember(Name = "M")]
        public int? LivebornNumber { get; set; }

        [DataMember(Name = "N")]
        public int? AdoptedNumber { get; set; }

        [DataMember(Name = "O")]
        public int? RemovedNumber { get; set; }

        [DataMember(Name = "P")]
        public int? DeadNumber { get; set; }

        [DataMember(Name = "V")]
        public int? WeanedBy { get; set; }

        [DataMember(Name = "Y")]
        public Guid? LocalizationId { get; set; }


        /// <summary>
        /// These are the same five fields as the LastEvent group, held separately. Either group may
        /// be wholly absent from the message.
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public BreedingEventKind? LastEventLastParityKind { get; set; }

        [DataMember(Name = "R", EmitDefaultValue = false)]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        [DataMember(Name = "S", EmitDefaultValue = false)]
        public DateTime? LastEventLastParityDate { get; set; }

        [DataMember(Name = "T", EmitDefaultValue = false)]
        public int? LastEventLastParityParity { get; set; }

        [DataMember(Name = "U", EmitDefaultValue = false)]
        public Guid? LastEventLastParityBatchId { get; set; }

        [DataMember(Name = "W", EmitDefaultValue = false)]
        public Guid? FarrowingId { get; set; }

        [DataMember(Name = "X", EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }

        [DataMember]
        public DateTime? LastTreatmentDate { get; set; }

        [DataMember]
        public DateTime? EndLastTreatmentDate { get; set; }

        [DataMember]
        public DateTime? SlaughterDateMin { get; set; }

        [DataMember]
        public DateTime? ChineSlaughterDateMin { get; set; }

        /// <summary>
        /// Only new instances get the empty list; deserialized instances skip this.
        /// </summary>
        public OutputBreeder()
        {
            SowsGroupIds = new List<Guid>();
        }
        
    }


    /// <summary>
    /// Every member uses its property name on the wire, so a rename changes the contract.
    /// </summary>
    [DataContract]
    public class BreedingOutput
    {

        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid? BreederId { get; set; }

        [DataMember]
        public DateTime? OutputDate { get; set; }

        [DataMember]
        public Guid? CullingCauseId { get; set; }

        /// <summary>
        /// PregnancyState justifiant la mise en reforme
        /// Nullable pour ne pas modifier le gestmere avec ces nouveaux champs si les actions ne concernent que la sortie sans pertinence
        /// </summary>
        [DataMember]
        public PregnancyState? PregnancyState { get; set; }

        /* BZ140 */

        [DataMember]
        public LeavingMode LeavingReason { get; set; }

        [DataMember]
        public SaleReason? SaleReason { get; set; }

        [DataMember]
        public string InvoiceNumber { get; set; }

        [DataMember]
        public Guid? RecipientThirdId { get; set; }

        [DataMember]
        public string VoucherNumber { get; set; }

        /// <summary>
        /// These are nullable, so a missing price or weight stays distinct from zero.
        /// </summary>
        [DataMember]
        public decimal? SalePrice { get; set; }

        [DataMember]
        public decimal? Weight { get; set; }


        #region composite

        /// <summary>
        /// Si ToCull et pour les sorties MOD_SOR_TRA on saisie PrevWeaningDate et Tattooing (client[])
        /// Si HasWeaners on saisie le sevrage (client[])
        /// Si la sortie truie correspond au besoin de commentaire (client[])
        /// Si SaleReason correspond au besoin d'un compte tiers (client[])
        /// Si LeavingMode == Sale et SaleReason != Slaughter(normal, de force) et SaleReason != Fall et SaleReason != SpendMortality on saisie VendorId, InvoiceNumber, VoucherNumber, SalePrice et Weight (client[])
        /// </summary>
        [DataMember]
        public Weanings.BreedingWeaning BreedingOutputWeaning { get; set; }

        #endregion

        [DataMember]
        public Common.Remarks.RemarkValues RemarkValues { get; set; }
        
        [DataMember]
        public bool IsTreatmentToDelete { get; set; }


        /// <summary>
        /// The weaning composite exists on every new instance, but RemarkValues is not created here
        /// and starts null.
        /// </summary>
        public BreedingOutput()
        {
            BreedingOutputWeaning = new Weanings.BreedingWeaning();
        }

        

    }

}
