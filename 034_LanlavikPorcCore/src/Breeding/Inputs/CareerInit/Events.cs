/*
 * Serializable enum of the four career-initialization events, with implicit values 0 to 3 in
 * declaration order, each tagged with a description key equal to its own name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Breeding.Logs.Coverings;
using Lanlavik.Porc.Core.Breeding.Logs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Logs.Weanings;

namespace Lanlavik.Porc.Core.Breeding.Inputs.CareerInit{ 
  /// <summary>
  /// Evènement des initialisations de carrières.
  /// </summary>
        [Serializable]
    [EnumDescription( "Core.Breeding.Inputs.CareerInit.Events" )]
    public enum Events
    {
      /// <summary>
      /// Entry is 0, so an Events field left at its default reads as Entry.
      /// </summary>
      [EnumValueDescription("Entry")]   
      Entry,
      [EnumValueDescription("Covering")]
      Covering, 
      [EnumValueDescription("Farrowing")]
      Farrowing, 
      [EnumValueDescription("Weaning")]
      Weaning, 
    }
}
