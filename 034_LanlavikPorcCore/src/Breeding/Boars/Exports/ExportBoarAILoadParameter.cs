/*
 * Carries the farm id used when loading AI boar export data.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{ 
    public class ExportBoarAILoadParameter
    {
        public Guid FarmId { get; set; }
    }
}
