/*
 * Holds a weaned-by int count for one breeding event id.
 */
namespace Lanlavik.Porc.Core.Health.Projections
{
    public class ProjectionHealthWeaning
    {
        public System.Guid BreedingEventId { get; set; }

        public int WeanedBy { get; set; }
    }
}
