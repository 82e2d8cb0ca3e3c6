/*
 * Wraps a settable list of event kinds passed as a parameter; with no constructor, the list starts
 * null.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding
{
	public class BreedingEventKindParams
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<BreedingEventKind> Kinds { get; set; }
	}
}
