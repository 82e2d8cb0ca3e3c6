using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// Lookup of InputDelayKind value.
    /// </summary>
    public class LookupInputDelayKindModule 
        : EnumLookupModule<LookupInputDelayKindModule, InputDelayKind, InputDelayKindParams>
    {
        /// <summary>
        /// Load InputDelayKind list.
        /// </summary>
        /// <value>
        /// InputDelayKind list.
        /// </value>
        protected override IEnumerable<InputDelayKind> LoadValues()
        {
            // The order added here is the order shown in the picker; Covering sits between Cycle
            // and Gestation only when the covering preference is on.
            List<InputDelayKind> values = new List<InputDelayKind>();
            values.Add(InputDelayKind.Detection);   // Adding Detection Delay
            values.Add(InputDelayKind.Cycle);       // Adding Cycle Delay
            // IsCoveringVisible is set by the Initialize handler in LookupSowInputDelayModule from
            // the production unit's covering-event preference.
            if (this.Params.Entity.IsCoveringVisible)
                values.Add(InputDelayKind.Covering);    // Adding Covering Delay
            values.Add(InputDelayKind.Gestation);   // Adding Gestation Delay
            values.Add(InputDelayKind.Unknow);      // Adding Others
            return values;
        }
    }
}
