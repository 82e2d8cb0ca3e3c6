using System;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
   /// <summary>
   /// Représente un animal de la sortie
   /// </summary>
   public class OutputCheckBreeder
   {
      #region Attributs
      /// <summary>
      /// Identifiant de la reproductrice
      /// </summary>
      public Guid BreederId
      {
         // This class carries no DataContract attributes. It is a plain holder for checking an
         // exit, and it is not shaped as a WCF contract like its neighbours.
         get;
         set;
      }

      /// <summary>
      /// Numéro complémentaire
      /// </summary>
      public string AdditionalNo 
      { 
         get; 
         set; 
      }

      /// <summary>
      /// Matricule
      /// </summary>
      public string RegisterNo
      {
         get;
         set;
      }

      /// <summary>
      /// Sexe
      /// </summary>
      public Sex Sex
      {
         get;
         set;
      }

      /// <summary>
      /// Date d'entrée
      /// </summary>
      public DateTime? EntryDate
      {
         // Unlike TransferBreeder.EntryDate, this entry date is nullable, so a check has to cope
         // with an animal that has no entry date.
         get;
         set;
      }

      /// <summary>
      /// Parité d'entrée
      /// </summary>
      public int? EntryParity
      {
         get;
         set;
      }

      /// <summary>
      /// Identifiant du logement du dernier événement
      /// </summary>
      public Guid? LocalizationId
      {
         get;
         set;
      }

      /// <summary>
      /// Date de sortie
      /// </summary>
      public DateTime? OutputDate
      {
         // Null means that no exit date has been recorded for the animal.
         get;
         set;
      }

      /// <summary>
      /// Type d'enregistrement du dernier événement
      /// </summary>
      public BreedingEventKind? LastEventKind
      {
         get;
         set;
      }

      /// <summary>
      /// Nature du dernier événement
      /// </summary>
      public BreedingEventNature? LastEventNature
      {
         get;
         set;
      }

      /// <summary>
      /// Date du dernier événement
      /// </summary>
      public DateTime? LastEventDate
      {
         get;
         set;
      }

      /// <summary>
      /// Parité du dernier événement
      /// </summary>
      public int? LastEventParity
      {
         get;
         set;
      }

      /// <summary>
      /// Type d'enregistrement du dernier événement parité
      /// </summary>
      public BreedingEventKind? LastEventLastParityKind
      {
         // The "LastParity" fields describe the event of the previous parity. They are separate
         // from the LastEvent fields above, and either group can be null on its own.
         get;
         set;
      }

      /// <summary>
      /// Nature du dernier événement parité
      /// </summary>
      public BreedingEventNature? LastEventLastParityNature
      {
         get;
         set;
      }

      /// <summary>
      /// Date du dernier événement parité
      /// </summary>
      public DateTime? LastEventLastParityDate
      {
         get;
         set;
      }

      /// <summary>
      /// Parité du dernier événement parité
      /// </summary>
      public int? LastEventLastParityParity
      {
         get;
         set;
      }

      /// <summary>
      /// Date de dernière saillie naturelle
      /// </summary>
      public DateTime? LastNaturalInseminationDate
      {
         // Natural services and other inseminations are kept in two separate dates. Finding the
         // latest covering means comparing both, and either one may be null.
         get;
         set;
      }

      /// <summary>
      /// Date de dernière insémination autre que naturelle
      /// </summary>
      public DateTime? LastOtherInseminationDate
      {
         get;
         set;
      }
      #endregion
   }
}
