/*
 * Holds the breeding data of production units as flat, separate lists plus a version string, to be
 * sent as one JSON payload. The lists cover units, livestock, each kind of breeding event, boars,
 * boar production ranges and batches. The constructor creates every list empty, so a new instance
 * can be filled with Add calls and has no null collection until a setter replaces one.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region ProductionUnitData
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Données d'élevage d'une unité de production envoyées au progiciel Grow Finish (en JSON)
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
  public class ProductionUnitData
  {
    /// <summary>
    /// Version de synchronisation (trois composants)
    /// </summary>
    public string Version { get; set; }

    public List<ProductionUnit> ProductionUnits { get; set; }

    public List<Livestock> Livestocks { get; set; }

    /// <summary>
    /// Generic breeding events have their own list, next to the lists for specific event kinds:
    /// coverings, farrowings, weanings, adoptive and artificial weanings, abortions and outputs.
    /// </summary>
    public List<BreedingEvent> BreedingEvents { get; set; }

    public List<BreedingCovering> BreedingCoverings { get; set; }

    public List<BreedingFarrowing> BreedingFarrowings { get; set; }

    public List<BreedingWeaning> BreedingWeanings { get; set; }

    public List<BreedingAdoptiveWeaning> BreedingAdoptiveWeanings { get; set; }

    public List<BreedingAbortion> BreedingAbortions { get; set; }

    public List<BreedingOutput> BreedingOutputs { get; set; }

    public List<BreedingArtificialWeaning> BreedingArtificialWeanings { get; set; }

    public List<Boar> Boars { get; set; }

    public List<BoarProductionRange> BoarProductionRanges { get; set; }

    public List<Batch> Batches { get; set; }

    /// <summary>
    /// Constructeur par défaut : toutes les listes vides
    /// </summary>
    public ProductionUnitData()
    {
      // All thirteen list properties are initialized here, but Version is not and stays null until
      // set. A list property added without a matching line here would also start as null.
      this.ProductionUnits = new List<ProductionUnit>();
      this.Livestocks = new List<Livestock>();
      this.BreedingEvents = new List<BreedingEvent>();
      this.BreedingCoverings = new List<BreedingCovering>();
      this.BreedingFarrowings = new List<BreedingFarrowing>();
      this.BreedingWeanings = new List<BreedingWeaning>();
      this.BreedingAdoptiveWeanings = new List<BreedingAdoptiveWeaning>();
      this.BreedingAbortions = new List<BreedingAbortion>();
      this.BreedingOutputs = new List<BreedingOutput>();
      this.BreedingArtificialWeanings = new List<BreedingArtificialWeaning>();
      this.Boars = new List<Boar>();
      this.BoarProductionRanges = new List<BoarProductionRange>();
      this.Batches = new List<Batch>();
    }
  }
  #endregion
}
