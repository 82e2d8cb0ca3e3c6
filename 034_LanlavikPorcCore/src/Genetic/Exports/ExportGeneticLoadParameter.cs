/*
 * Load parameter listing the delivery ids to read; the constructor starts it as an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	public class ExportGeneticLoadParameter
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> DeliveryIds { get; set; }

		public ExportGeneticLoadParameter()
		{
			DeliveryIds = new List<Guid>();
		}
	}
}
