/*
 * Adds to the inherited export format data the ids of the deliveries concerned and a FormatData
 * string; DeliveryIds starts null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
	public class ExportDeliveryFormatData : ExportGeneticFormatData
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> DeliveryIds { get; set; }

		public string FormatData { get; set; }
	}
}
