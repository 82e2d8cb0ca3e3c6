using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
   /// <summary>
   /// Classe de valeur par défaut de sortie
   /// </summary>
   [DataContract]
   public class DefaultValueBreedingOutput
   {
      #region Attributs
      /// <summary>
      /// Date de sortie
      /// </summary>
      [DataMember]
      public DateTime? OutputDate { get; set; }

      /// <summary>
      /// Identifiant de la cause de réforme
      /// </summary>
      [DataMember]
      public Guid? CullingCauseId { get; set; }

      /// <summary>
      /// Motif de sortie
      /// </summary>
      [DataMember]
      public LeavingMode LeavingReason { get; set; }

      /// <summary>
      /// Poids à la sortie de l'animal
      /// </summary>
      [DataMember]
      public decimal? Weight { get; set; }

      /// <summary>
      /// Identifiant du récipiendiaire
      /// </summary>
      [DataMember]
      public Guid? RecipientThirdId { get; set; }

      /// <summary>
      /// Numéro du bon de sortie
      /// </summary>
      [DataMember]
      public string VoucherNumber { get; set; }

      /// <summary>
      /// Numéro de la facture
      /// </summary>
      [DataMember]
      public string InvoiceNumber { get; set; }
      #endregion
   }
}
