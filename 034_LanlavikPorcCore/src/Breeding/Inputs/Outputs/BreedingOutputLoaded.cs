/*
 * Data contract that returns recorded breeder outputs together with the breeders they concern, as
 * two independent serialized lists. Nothing here links entries of one list to the other.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
   /// <summary>
   /// Sorties de reproductrices enregistrées
   /// </summary>
   [DataContract]
   public class BreedingOutputLoaded
   {
      #region Constructeur

      /// <summary>
      /// Constructeur
      /// </summary>
      public BreedingOutputLoaded()
      {
         // Both lists start empty so a newly built object can be filled without null checks. A
         // deserialized instance skips this constructor, so a list missing from the payload
         // arrives as null.
         BreedingOutputs = new List<BreedingOutput>();
         OutputBreeders = new List<OutputBreeder>();
      }
      #endregion

      #region Attributs
      /// <summary>
      /// Sorties enregistrées
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      [DataMember]
      public List<BreedingOutput> BreedingOutputs
      {
         // The public setter lets the serializer or a caller replace the whole list, not just add
         // to it.
         get;
         set;
      }

      /// <summary>
      /// Les reproductrices de sortie
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
      [DataMember]
      public List<OutputBreeder> OutputBreeders
      {
         get;
         set;
      }
      #endregion
   }
}
