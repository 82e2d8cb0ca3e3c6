using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Breeding
{
  /// <summary>
  /// Object exchanged between Mobile and IW to send MobileBreedingEvent filled in Mobile
  /// </summary>
  public class MobileBreedingEvent
  {
    /// <summary>
    /// Production unit ID
    /// </summary>
    public Guid ProductionUnitId { get; set; }
    /// <summary>
    /// ID of breeding event
    /// </summary>
    public Guid Id { get; set; }
    /// <summary>
    /// ID of breeder
    /// </summary>
    public Guid LivestockId { get; set; }
    /// <summary>
    /// Date of event
    /// </summary>
    public DateTime EventDate { get; set; }
    /// <summary>
    /// ID of type event(Fila, Farrow,...)
    /// </summary>
    public string EventKind { get; set; }
    /// <summary>
    /// Nature of event (Mating, pregnancy diagnosis, ...)
    /// </summary>
    public string EventNature { get; set; }
    /// <summary>
    /// Number of lactation before event.
    /// </summary>
    public int EventParity { get; set; }
    /// <summary>
    /// Number of parity (=EventParity+number of event)
    /// </summary>
    public int EventNumber { get; set; }
    /// <summary>
    /// ID of Batch
    /// </summary>
    public Guid? BatchId { get; set; }
    /// <summary>
    /// Measure of back fat
    /// </summary>
    public decimal? BackfatThickness { get; set; }
    /// <summary>
    /// ID of place where sow is (localization)
    /// </summary>
    public Guid? BreederLocalizationId { get; set; }
    /// <summary>
    /// Flag indicate that event concerns piglets dead
    /// </summary>
    public bool PigletMortalityUpdate { get; set; }
    /// <summary>
    /// Flag indicate that event concerns  history on piglets
    /// </summary>
    public bool PigletRemarkUpdate { get; set; }
    /// <summary>
    /// Flag indicate that event concerns history and value of event
    /// </summary>
    public bool EventRemarkUpdate { get; set; }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MobileBreedingEvent()
    {
      // All three update flags start true, so a freshly built event asks for piglet mortality,
      // piglet remarks and event remarks to be processed unless the sender clears them. A mobile
      // payload that omits these flags therefore leaves them on, and a receiver skipping that work
      // must see them set to false explicitly.
      PigletMortalityUpdate = true;
      PigletRemarkUpdate = true;
      EventRemarkUpdate = true;
    }
  }
}
