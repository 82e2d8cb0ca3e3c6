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
   /// Information sur la truie dans la fenêtre de sevrage
   /// </summary>
   [DataContract]
   public class WeaningSow
   {
      #region Constructeur

      /// <summary>
      /// Constructeur
      /// </summary>
      public WeaningSow()
      {
         // Liste pour l'affichage
         SowsGroupIds = new List<Guid>();

         // Liste pour mortalité
         PigletMortalityValues = new List<PigletMortalityValue>();

         // Liste des soins sanitaires
         PigletHealthTreatments = new List<WeaningPigletHealthTreatment>();
      }
      #endregion

      #region Propriétés de truie

      /// <summary>
      /// Identifiant
      /// </summary>
      [DataMember]
      [Key]
      public Guid Id { get; set; }

      /// <summary>
      /// Truie : matricule (la truie en cours de mise bas).
      /// </summary>
      [DataMember]
      public string RegisterNo { get; set; }

      /// <summary>
      /// Truie : identifiant de la portée de porcelets (optionnel, renseignée uniquement si la truie est en mise bas)
      /// </summary>
      [DataMember]
      public Guid? BatchId { get; set; }

      /// <summary>
      /// Truie : numéro de portée
      /// </summary>
      [DataMember]
      public int Parity { get; set; }

      /// <summary>
      /// Truie : date de naissance
      /// </summary>
      [DataMember]
      public DateTime? BirthDate { get; set; }

      /// <summary>
      /// Liste des identifiants des groupes de truies du logement sélectionné.
      /// </summary>
      [DataMember]
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      public List<Guid> SowsGroupIds { get; set; }

      /// <summary>
      /// Truie : date d'entrée
      /// </summary>
      [DataMember]
      public DateTime EntryDate { get; set; }

      /// <summary>
      /// Truie : nature d'entrée
      /// </summary>
      [DataMember]
      public BreedingEventNature EntryNature { get; set; }

      /// <summary>
      /// Truie : parité d'entrée
      /// </summary>
      [DataMember]
      public int EntryParity { get; set; }

      /// <summary>
      /// Truie : date de l'évènement précendent de l'avant-dernier parité
      /// </summary>
      [DataMember]
      public DateTime? LastEventLastParityDate { get; set; }

      /// <summary>
      /// Truie : type enregistrement de l'évènement de l'avant dernière parité
      /// </summary>
      [DataMember]
      public BreedingEventKind? LastEventLastParityKind { get; set; }

      /// <summary>
      /// Truie : nature de l'évènement de l'avant dernière parité
      /// </summary>
      [DataMember]
      public BreedingEventNature? LastEventLastParityNature { get; set; }

      /// <summary>
      /// Truie : parité de l'évènement de l'avant dernière parité
      /// </summary>
      [DataMember]
      public int? LastEventLastParityParity { get; set; }

      /// <summary>
      /// Truie : date de sortie
      /// </summary>
      [DataMember]
      public DateTime? OutputDate { get; set; }

      /// <summary>
      /// Truie : identifiant du dernier événement
      /// </summary>
      [DataMember]
      public Guid? LastEventId { get; set; }

      /// <summary>
      /// Truie : date du dernier événement
      /// </summary>
      [DataMember]
      public DateTime? LastEventDate { get; set; }

      /// <summary>
      /// Truie : type enregistrement du dernier événement
      /// </summary>
      [DataMember]
      public BreedingEventKind? LastEventKind { get; set; }

      /// <summary>
      /// Truie : nature du dernier événement
      /// </summary>
      [DataMember]
      public BreedingEventNature? LastEventNature { get; set; }

      /// <summary>
      /// Truie : parité du dernier événement
      /// </summary>
      [DataMember]
      public int? LastEventParity { get; set; }

      /// <summary>
      /// Truie : identifiant de la localisation du dernier événement
      /// </summary>
      [DataMember]
      public Guid? LastEventLocalizationId { get; set; }

      /// <summary>
      /// Truie : indicateur "A réformer"
      /// </summary>
      [DataMember]
      public bool ToCull { get; set; }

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

      #region Sevrage à l'effectif : Infos de la Parent sevrée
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
      /// Date de l'évènement précendent
      /// </summary>
      [DataMember]
      public DateTime? PreviousEventDate { get; set; }

      /// <summary>
      /// Type d'enregistrement de l'évènement précendent
      /// </summary>
      [DataMember]
      public BreedingEventKind? PreviousEventKind { get; set; }

      /// <summary>
      /// Nature de l'évènement précendent
      /// </summary>
      [DataMember]
      public BreedingEventNature? PreviousEventNature { get; set; }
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

      #region Datas des portées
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
      #endregion
      #region Tatouage

      /// <summary>
      /// Nombre de porcelets tatoués
      /// </summary>
      [DataMember]
      public int? TattooingNumber { get; set; }

      /// <summary>
      /// Nombre de truies tatouées
      /// </summary>
      [DataMember]
      public int? FemalesTattooingNumber { get; set; }

      /// <summary>
      /// Nombre de verrats tatoués
      /// </summary>
      [DataMember]
      public int? MalesTattooingNumber { get; set; }

      /// <summary>
      /// Nombre de mort-nés tatoués
      /// </summary>
      [DataMember]
      public int? StillbornsTattooingNumber { get; set; }
      #endregion

      /// <summary>
      /// Liste des motifs de mortalité des porcelets
      /// </summary>
      [DataMember]
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      public List<PigletMortalityValue> PigletMortalityValues { get; set; }

      /// <summary>
      /// Valeurs de remarques sur la portée
      /// </summary>
      [DataMember]
      public RemarkValues PigletRemarkValues { get; set; }

      /// <summary>
      /// Truie : date max des soins sanitaires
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
   }
}
