/*
 * Holds adopted, removed and weaned-by int counts for one breeding event id, with no serialization
 * attributes.
 */
namespace Lanlavik.Porc.Core.Health.Projections
{
    public class ProjectionHealthAdoptiveWeaning
    {
        public System.Guid BreedingEventId { get; set; }

        public int Adopted { get; set; }

        public int Removed { get; set; }

        public int WeanedBy { get; set; }
    }
}
