/*
 * Wraps a single BreedCreateResources value under the BreedResources property.
 */
using Lanlavik.Porc.Core.Breeding.Lists;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    public class BoarResources
    {
        public BreedCreateResources BreedResources { get; set; }
    }
}
