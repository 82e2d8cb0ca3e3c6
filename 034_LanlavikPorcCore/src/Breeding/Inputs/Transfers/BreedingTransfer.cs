using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
   /// <summary>
   /// Transfert d'évènements de sorties associés à des évènements d'entrée
   /// </summary>
   [DataContract]
   public class BreedingTransfer
   {
      #region Attributs

      /// <summary>
      /// Identifiant
      /// </summary>
      [DataMember]
      [Key]
      public Guid BreedingEventOutputId { get; set; }

      /// <summary>
      /// Identifiant de l'évènement d'entrée
      /// </summary>
      [DataMember]
      public Guid BreedingEventEntryId { get; set; }

      /// <summary>
      /// Identifiant de la séléction en cours d'unité de production de sortie
      /// </summary>
      [DataMember]
      public Guid ProductionUnitOutputId { get; set; }

      /// <summary>
      /// Identifiant de la reproductrice concernée
      /// </summary>
      [DataMember]
      public Guid BreederId { get; set; }

      /// <summary>
      /// Indicateur sur le matricule à renuméroter
      /// </summary>
      [DataMember]
      public bool IsRegisterNoToRenumber { get; set; }

      /// <summary>
      /// Indicateur sur le numéro d'oreille à supprimer
      /// </summary>
      [DataMember]
      public bool IsEarTagNoToDelete { get; set; }

      /// <summary>
      /// Date de transfert
      /// </summary>
      [DataMember]
      public DateTime? TransferDate { get; set; }

      /// <summary>
      /// Identifiant de l'unité de production de l'évènement d'entrée
      /// </summary>
      [DataMember]
      public Guid ProductionUnitEntryId { get; set; }

      /// <summary>
      /// Matricule de l'animal de l'évènement d'entrée
      /// </summary>
      [DataMember]
      public string RegisterNoEntry { get; set; }

      /// <summary>
      /// Numéro d'oreille de l'animal de l'évènement d'entrée
      /// </summary>
      [DataMember]
      public string EarTagNoEntry { get; set; }

      /// <summary>
      /// Poids saisi pour les cochettes lors du transfert
      /// </summary>
      [DataMember]
      public decimal? Weight { get; set; }


      /// <summary>
      /// Date du premier soin sanitaire lors de l'événement d'entrée
      /// </summary>
      [DataMember]
      public DateTime? FirstHealthTreatmentEntry { get; set; }
      #endregion
   }
}
