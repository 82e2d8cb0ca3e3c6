using System.ServiceModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
   /// <summary>
   /// Objet représentant les transferts enregistrés et leurs reproductrices
   /// </summary>
   [DataContract]
   public class BreedingTransferLoaded
   {
      #region Attributs
      /// <summary>
      /// Les informations sur le transfert enregistré
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      [DataMember]
      public List<BreedingTransfer> Transfers { get; set; }

      /// <summary>
      /// Les reproductrices
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      [DataMember]
      public List<TransferBreeder> Breeders { get; set; }
      #endregion
   }
}
