using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
   /// <summary>
   /// Sevrage
   /// </summary>
   [DataContract]
   public class BreedingWeaning
   {
      #region Constructeur

      /// <summary>
      /// Constructeur
      /// </summary>
      public BreedingWeaning()
      {
         // The constructor gives every collection and remark holder a starting instance, so a
         // weaning built in code can be filled without null checks. DataContractSerializer does
         // not run constructors when it deserializes, so after a WCF call any of these members can
         // still be null if the sender left them out. Code receiving this object should treat them
         // as possibly null.
         WeaningRemarkValues = new RemarkValues();
         // The litter remarks are kept apart from the weaning remarks above, so each group of
         // remarks is sent and read on its own. Do not merge the two instances, or remarks entered
         // for the litter would land on the weaning.
         PigletsRemarkValues = new RemarkValues();
         // The piglet mortality causes start as an empty list, not null, so a weaning with no
         // recorded deaths serialises as an empty collection. DeadNumber is a separate scalar and
         // is not derived from this list. If both are used, they have to be kept consistent by
         // hand.
         PigletMortalityValues = new List<PigletMortalityValue>();
         // The sow group identifiers of the sow's housing start empty. Because the setter is
         // public (CA2227 is suppressed), a caller can replace the whole list, including with
         // null. Readers should not assume that the instance created here is the one they receive.
         SowsGroupIds = new List<Guid>();
         // The piglet health treatments start empty. MaxPigletHealthTreatmentDate is a separate
         // nullable field and is not computed from this list here, so adding treatments does not
         // update it. Whoever fills the list also has to set or refresh that date.
         PigletHealthTreatments = new List<WeaningPigletHealthTreatment>();
      }
      #endregion

      #region Attributs hérités
      /// <summary>
      /// Identifiant système de l'événement de sevrage.
      /// </summary>
      [DataMember]
      [Key]
      public Guid Id { get; set; }

      /// <summary>
      /// Identifiant système de la truie sevrée.
      /// </summary>
      [DataMember]
      public Guid SowId { get; set; }

      /// <summary>
      /// Matricule de la truie sevrée.
      /// </summary>
      [DataMember]
      public string RegisterNo { get; set; }

      /// <summary>
      /// Identifiant système de la portée sevrée.
      /// </summary>
      [DataMember]
      public Guid? BatchId { get; set; }

      /// <summary>
      /// Liste des identifiants système des groupes de truies utilisés sur le logement de la truie sevrée.
      /// </summary>
      [DataMember]
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      public List<Guid> SowsGroupIds { get; set; }

      /// <summary>
      /// Indicateur : Truie destinée à être réformée.
      /// </summary>
      [DataMember]
      public bool ToCull { get; set; }

      /// <summary>
      /// Numéro de portée (Parité) obtenu après prise en compte de l'évènement.
      /// </summary>
      [DataMember]
      public int Parity { get; set; }

      /// <summary>
      /// Date du sevrage.
      /// </summary>
      [DataMember]
      public DateTime? WeaningDate { get; set; }

      /// <summary>
      /// Nature du sevrage.
      /// </summary>
      [DataMember]
      public BreedingEventNature WeaningNature { get; set; }

      /// <summary>
      /// Age des porcelets au sevrage.
      /// </summary>
      [DataMember]
      public int? PigletsAge { get; set; }

      /// <summary>
      /// Nombre de porcelets sevrés.
      /// </summary>
      [DataMember]
      public int WeanedByNumber { get; set; }

      /// <summary>
      /// Nombre de porcelets de la portée au sevrage.
      /// </summary>
      [DataMember]
      public int? WeanedOfNumber { get; set; }

      /// <summary>
      /// Poids total des porcelets sevrés.
      /// </summary>
      [DataMember]
      public decimal? WeanedTotalWeight { get; set; }

      /// <summary>
      /// Identifiant système de l'opérateur ayant effectué le sevrage.
      /// </summary>
      [DataMember]
      public Guid? OperatorId { get; set; }

      #endregion

      #region Attributs récupérés dans le formulaire

      /// <summary>
      /// Valeurs de remarques sur le sevrage
      /// </summary>
      [DataMember]
      public RemarkValues WeaningRemarkValues { get; set; }

      /// <summary>
      /// Valeurs de remarques sur la portée
      /// </summary>
      [DataMember]
      public RemarkValues PigletsRemarkValues { get; set; }
      #endregion


      #region Attributs supplémentaires recalculés si sevrage normal dans Bizflow

      /// <summary>
      /// Identifiant système du dernier événement.
      /// </summary>
      [DataMember]
      public Guid? LastEventId { get; set; }

      /// <summary>
      /// Date du dernier événement.
      /// </summary>
      [DataMember]
      public DateTime? LastEventDate { get; set; }

      /// <summary>
      /// Type d'enregistrement du dernier événement.
      /// </summary>
      [DataMember]
      public BreedingEventKind? LastEventKind { get; set; }

      /// <summary>
      /// Nature du dernier événement.
      /// </summary>
      [DataMember]
      public BreedingEventNature? LastEventNature { get; set; }

      /// <summary>
      /// Date de l'avant-dernier événement.
      /// </summary>
      [DataMember]
      public DateTime? PreviousEventDate { get; set; }

      /// <summary>
      /// Type d'enregistrement de l'avant dernier événement.
      /// </summary>
      [DataMember]
      public BreedingEventKind? PreviousEventKind { get; set; }

      /// <summary>
      /// Nature de l'avant dernier événement.
      /// </summary>
      [DataMember]
      public BreedingEventNature? PreviousEventNature { get; set; }
      #endregion

      #region Sevrage partiel

      /// <summary>
      /// Date du sevrage partiel
      /// </summary>
      [DataMember]
      public DateTime? PartialWeaningDate { get; set; }

      /// <summary>
      /// Nombre de porcelets sevrés lors du/des sevrage(s) partiel(s).
      /// </summary>
      /// <remarks>Doit toujours être <= WeanedByNumber</remarks>
      [DataMember]
      public int PartialWeanedByNumber { get; set; }

      /// <summary>
      /// Nombre de porcelets du sevrage partiel.
      /// </summary>
      [DataMember]
      public int? PartialWeanedOfNumber { get; set; }

      #endregion

      #region Sevrage à l'effectif : Infos du Parent sevré
      /// <summary>
      /// Nombre de porcelets adoptés.
      /// </summary>
      [DataMember]
      public int AdoptiveWeanedNumber { get; set; }

      /// <summary>
      /// Identifiant système de la localisation.
      /// </summary>
      [DataMember]
      public Guid? LocalizationId { get; set; }
      #endregion

      #region Infos de lactation
      /// <summary>
      /// Date de la dernière insémination
      /// </summary>
      [DataMember]
      public DateTime? CoveringDate { get; set; }
      /// <summary>
      /// Date du dernier avortement.
      /// </summary>
      [DataMember]
      public DateTime? AbortionDate { get; set; }
      /// <summary>
      /// Identifiant systéme de la dernière mise bas.
      /// </summary>
      [DataMember]
      public Guid? FarrowingId { get; set; }
      /// <summary>
      /// Date de la dernière mise bas
      /// </summary>
      [DataMember]
      public DateTime? FarrowingDate { get; set; }
      /// <summary>
      /// Identifiant de la portée de la dernière mise bas.
      /// </summary>
      [DataMember]
      public Guid? FarrowingBatchId { get; set; }
      #endregion

      #region Informations sur la mise bas

      /// <summary>
      /// Nombre de porcelets nés vivants de la mise bas
      /// </summary>
      [DataMember]
      public int? LivebornNumber { get; set; }

      /// <summary>
      /// Nombre de porcelets nés mort de la mise bas
      /// </summary>
      [DataMember]
      public int? StillbornNumber { get; set; }
      /// <summary>
      /// Nombre de porcelets nés momifiés de la mise bas
      /// </summary>
      [DataMember]
      public int? MummifiedNumber { get; set; }

      /// <summary>
      /// Nombre d'adoptés lors du sevrage
      /// </summary>
      [DataMember]
      public int AdoptedNumber { get; set; }
      #endregion


      #region Datas des portées
      /// <summary>
      /// Nombre de touches lors du sevrage
      /// </summary>
      [DataMember]
      public int RemovedNumber { get; set; }

      /// <summary>
      /// Nombre de morts lors du sevrage
      /// </summary>
      [DataMember]
      public int DeadNumber { get; set; }

      /// <summary>
      /// Nombre de gardés lors du sevrage.
      /// </summary>
      [DataMember]
      public int? KeptNumber { get; set; }

      /// <summary>
      /// Liste des motifs de mortalité des porcelets
      /// </summary>
      [DataMember]
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      public List<PigletMortalityValue> PigletMortalityValues { get; set; }

      /// <summary>
      /// Date max des soins sanitaires
      /// </summary>
      [DataMember]
      public DateTime? MaxPigletHealthTreatmentDate { get; set; }

      /// <summary>
      /// Liste des soins sanitaires des porcelets
      /// </summary>
      [DataMember]
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      public List<WeaningPigletHealthTreatment> PigletHealthTreatments { get; set; }
      #endregion

      #region Tatouage

      /// <summary>
      /// Nombre de porcelets tatoués
      /// </summary>
      [DataMember]
      public int TattooingNumber { get; set; }

      /// <summary>
      /// Nombre de truies tatouées
      /// </summary>
      [DataMember]
      public int FemalesTattooingNumber { get; set; }

      /// <summary>
      /// Nombre de verrats tatoués
      /// </summary>
      [DataMember]
      public int MalesTattooingNumber { get; set; }

      /// <summary>
      /// Nombre de mort-nés tatoués
      /// </summary>
      [DataMember]
      public int StillbornsTattooingNumber { get; set; }
      #endregion
   }
}
