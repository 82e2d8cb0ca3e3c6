/*
 * Pairs a PhysiologicalHerd value with the breeding event it refers to.
 */
namespace Lanlavik.Porc.Core.Breeding
{
	public class PhysiologicalHerdResult
	{
		public PhysiologicalHerd PhysiologicalHerd { get; set; }
		public BreedingEvent ReferenceEvent { get; set; }
	}
}
