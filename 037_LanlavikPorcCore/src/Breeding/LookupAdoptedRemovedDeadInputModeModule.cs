using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Lookups;
namespace Lanlavik.Porc.Core.Breeding
{
    /// <summary>
    /// Offers the input modes of the adopted, removed and dead piglets; InputAll only while the
    /// parameters let it be seen.
    /// </summary>
    public class LookupAdoptedRemovedDeadInputModeModule : EnumLookupModule<LookupAdoptedRemovedDeadInputModeModule, AdoptedRemovedDeadInputMode, AdoptedRemovedDeadInputModeParams>
    {
        protected override IEnumerable<AdoptedRemovedDeadInputMode> LoadValues()
        {
            List<AdoptedRemovedDeadInputMode> list = new List<AdoptedRemovedDeadInputMode>();
            list.Add(AdoptedRemovedDeadInputMode.InputAdoptedRemoved);
            list.Add(AdoptedRemovedDeadInputMode.InputDead);
            if (Params.Entity.IsInputAllVisible)
            {
                list.Add(AdoptedRemovedDeadInputMode.InputAll);
            }
            list.Add(AdoptedRemovedDeadInputMode.CalculateWeaned);
            return list;
        }
    }
}
