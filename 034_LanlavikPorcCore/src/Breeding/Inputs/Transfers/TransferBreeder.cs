using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
   /// <summary>
   /// Classe de la reproductrice lors d'un transfert
   /// </summary>
   [DataContract]
   public class TransferBreeder
   {
      #region Attributs
      /// <summary>
      /// Identifiant de l'animal
      /// </summary>
      [DataMember]
      [Key]
      public Guid Id { get; set; }

      /// <summary>
      /// Sexe
      /// </summary>
      [DataMember]
      public Sex Sex { get; set; }

      /// <summary>
      /// Date d'entrée de l'animal
      /// </summary>
      [DataMember]
      public DateTime EntryDate { get; set; }

      /// <summary>
      /// Numéro de portée (Parité) de l'événement d'entrée
      /// </summary>
      [DataMember]
      public int? EntryParity { get; set; }

      /// <summary>
      /// Matricule de l'animal à la sortie
      /// </summary>
      [DataMember]
      public string RegisterNoOutput { get; set; }

      /// <summary>
      /// Numéro complémentaire de l'animal à la sortie
      /// </summary>
      [DataMember]
      public string AdditionalNoOutput { get; set; }

      /// <summary>
      /// Numéro d'oreille de l'animal à la sortie
      /// </summary>
      [DataMember]
      public string EarTagNoOutput { get; set; }

      /// <summary>
      /// Identifiant système de l'unité de production de l'emplacement de l'animal
      /// </summary>
      [DataMember]
      public Guid? LastEventProductionUnitId { get; set; }

      /// <summary>
      /// Type d'enregistrement du dernier événement
      /// </summary>
      [DataMember]
      public BreedingEventKind? LastEventKind { get; set; }

      /// <summary>
      /// Nature du dernier événement
      /// </summary>
      [DataMember]
      public BreedingEventNature? LastEventNature { get; set; }

      /// <summary>
      /// Date du dernier événement
      /// </summary>
      [DataMember]
      public DateTime? LastEventDate { get; set; }

      /// <summary>
      /// Numéro de portée (Parité) de l'évènement de l'avant-dernière parité
      /// </summary>
      [DataMember]
      public int? LastEventLastParityParity { get; set; }

      /// <summary>
      /// Indicateur "Avec insémination"
      /// </summary>
      [DataMember]
      public bool HasCovering { get; set; }

      /// <summary>
      /// Identifiant de la portée de l'évènement de l'avant-dernière parité
      /// </summary>
      [DataMember]
      public Guid? LastEventLastParityBatchId { get; set; }

      /// <summary>
      /// Type enregistrement de l'évènement de l'avant-dernière parité
      /// </summary>
      [DataMember]
      public BreedingEventKind? LastEventLastParityKind { get; set; }

      /// <summary>
      /// Nature de l'évènement de l'avant-dernière parité
      /// </summary>
      [DataMember]
      public BreedingEventNature? LastEventLastParityNature { get; set; }

      /// <summary>
      /// Date de l'évènement de l'avant-dernière parité
      /// </summary>
      [DataMember]
      public DateTime? LastEventLastParityDate { get; set; }

      /// <summary>
      /// Identifiant de la localisation
      /// </summary>
      [DataMember]
      public Guid? LocalizationId { get; set; }

      /// <summary>
      /// Date du dernier soin sanitaire
      /// </summary>
      [DataMember]
      public DateTime? LastHealthTreatmentOutput { get; set; }

      /// <summary>
      /// Date de dernière insémination
      /// </summary>
      [DataMember]
      public DateTime? LastCoveringDate { get; set; }
      #endregion
   }
}
