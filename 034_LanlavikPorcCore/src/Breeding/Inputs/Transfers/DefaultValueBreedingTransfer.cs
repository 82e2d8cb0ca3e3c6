using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
   /// <summary>
   /// Classe de valeur par défaut de transfert
   /// </summary>
   [DataContract]
   public class DefaultValueBreedingTransfer
   {
      #region Attributs
      /// <summary>
      /// Date de transfert
      /// </summary>
      [DataMember]
      public DateTime? TransferDate { get; set; }

      /// <summary>
      /// Identifiant de l'unité de production de l'évènement de sortie
      /// </summary>
      [DataMember]
      public Guid? ProductionUnitOutputId { get; set; }

      /// <summary>
      /// Identifiant de l'unité de production de l'évènement d'entrée
      /// </summary>
      [DataMember]
      public Guid? ProductionUnitEntryId { get; set; }

      /// <summary>
      /// Poids saisi pour les cochettes lors du transfert
      /// </summary>
      [DataMember]
      public decimal? Weight { get; set; }

      /// <summary>
      /// Indicateur "Conserver le matricule"
      /// </summary>
      [DataMember]
      public bool KeepRegisterNo { get; set; }

      /// <summary>
      /// Indicateur "Conserver le numéro d'oreille"
      /// </summary>
      [DataMember]
      public bool KeepEarTagNo { get; set; }
      #endregion
   }
}
