using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
   /// <summary>
   /// Reproductrice à réformer
   /// </summary>
   [DataContract]
   public class ToCullBreeder
   {
      #region Attributs

      /// <summary>
      /// Identifiant de la reproductrice à réformer
      /// </summary>
      [DataMember(Name = "A")]
      [Key]
      public Guid Id { get; set; }

      /// <summary>
      /// Date de naissance
      /// </summary>
      [DataMember(Name = "B")]
      public DateTime BirthDate { get; set; }

      /// <summary>
      /// Date d'entrée
      /// </summary>
      [DataMember(Name = "C")]
      public DateTime EntryDate { get; set; }

      /// <summary>
      /// Numéro de portée (Parité) de l'événement d'entrée
      /// </summary>
      [DataMember]
      public int EntryParity { get; set; }

      /// <summary>
      /// Numéro complémentaire
      /// </summary>
      [DataMember(Name = "D")]
      public string AdditionalNo { get; set; }

      /// <summary>
      /// Matricule
      /// </summary>
      [DataMember(Name = "E")]
      public string RegisterNo { get; set; }

      /// <summary>
      /// Numéro d'oreille
      /// </summary>
      [DataMember]
      public string EarTagNo { get; set; }

      /// <summary>
      /// Type d'enregistrement du dernier événement
      /// </summary>
      [DataMember(Name = "F", EmitDefaultValue = false)]
      public BreedingEventKind? LastEventKind { get; set; }

      /// <summary>
      /// Nature du dernier événement
      /// </summary>
      [DataMember(Name = "G", EmitDefaultValue = false)]
      public BreedingEventNature? LastEventNature { get; set; }

      /// <summary>
      /// Date du dernier événement
      /// </summary>
      [DataMember(Name = "H", EmitDefaultValue = false)]
      public DateTime? LastEventDate { get; set; }

      /// <summary>
      /// Numéro de portée (Parité) de l'évènement
      /// </summary>
      [DataMember(Name = "I", EmitDefaultValue = false)]
      public int? LastEventParity { get; set; }


      /// <summary>
      /// Identifiant de la portée
      /// </summary>
      [DataMember]
      public Guid? LastEventBatchId { get; set; }

      /// <summary>
      /// Identifiant du logement
      /// </summary>
      [DataMember]
      public Guid? LocalizationId { get; set; }

      /// <summary>
      /// Indicateur "Avec insémination"
      /// </summary>
      [DataMember]
      public bool HasCovering { get; set; }
      #endregion
   }
}
