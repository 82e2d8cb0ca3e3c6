/*
 * Supplies the event kinds for an enum lookup straight from the parameters' entity, and returns an
 * empty list when the entity or its Kinds is null.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
namespace Lanlavik.Porc.Core.Breeding
{
    public class LookupBreedingEventKindModule : EnumLookupModule<LookupBreedingEventKindModule, BreedingEventKind, BreedingEventKindParams>
    {
        protected override IEnumerable<BreedingEventKind> LoadValues()
        {
            if (Params.Entity == null || Params.Entity.Kinds == null)
            {
                return new List<BreedingEventKind>();
            }
            return Params.Entity.Kinds;            
        }
    }
}
