/*
 * Query parameter holding a list of farm group types; the list is null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Company
{
	public class FarmGroupParams
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<FarmGroupType> FarmGroupTypes { get; set; }
	}
}
