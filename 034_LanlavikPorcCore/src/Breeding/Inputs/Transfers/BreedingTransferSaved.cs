/*
 * Result contract for saved transfers: a list of Guid identifiers reported as not deleted, and a
 * list of the transfer breeders that were recorded. The constructor starts both as empty lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
   /// <summary>
   /// Transferts enregistrés
   /// </summary>
   [DataContract]
   public class BreedingTransferSaved
   {
      #region Constructeur
      /// <summary>
      /// Constructeur
      /// </summary>
      public BreedingTransferSaved()
      {
         // Starting empty rather than null means a result with no identifiers to report serializes
         // as an empty list, and callers can count or iterate it without a null check.
         NotDeletedIds = new List<Guid>();
         // Same reason as above: a save with no breeders still yields an empty list rather than
         // null.
         TransferBreeders = new List<TransferBreeder>();
      }
      #endregion

      #region Attributs
      /// <summary>
      /// La liste des ids non supprimés
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
      [DataMember]
      public List<Guid> NotDeletedIds { get; set; }

      /// <summary>
      /// Liste des reproductrices enregistrées
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
      [DataMember]
      public List<TransferBreeder> TransferBreeders { get; set; }
      #endregion
   }
}
