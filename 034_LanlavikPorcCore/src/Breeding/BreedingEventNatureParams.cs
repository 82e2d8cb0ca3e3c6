/*
 * Parameter pairing one event kind with a WithoutNoneValue flag.
 */
namespace Lanlavik.Porc.Core.Breeding
{
	public class BreedingEventNatureParams
	{
		public BreedingEventKind Kind { get; set; }
		public bool WithoutNoneValue { get; set; }
	}
}
