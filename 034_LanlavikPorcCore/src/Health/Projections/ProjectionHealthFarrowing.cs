/*
 * Holds liveborn, adopted, removed and dead int counts for one breeding event id, with no
 * serialization attributes.
 */
namespace Lanlavik.Porc.Core.Health.Projections
{
    public class ProjectionHealthFarrowing
    {
        public System.Guid BreedingEventId { get; set; }

        public int Liveborn { get; set; }

        public int Adopted { get; set; }

        public int Removed { get; set; }

        public int Dead { get; set; }
    }
}
