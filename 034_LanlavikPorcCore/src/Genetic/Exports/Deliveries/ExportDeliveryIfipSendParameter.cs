/*
 * Send parameter for a delivery export. On top of ExportGeneticSendParameter, it carries the
 * deliveries and the production units alongside them.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
	public class ExportDeliveryIfipSendParameter : ExportGeneticSendParameter
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<ExportGeneticDelivery> Deliveries { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<ProductionUnit> ProductionUnits { get; set; }

		/// <summary>
		/// Both lists start empty, so the parameter can be filled by adding items without null
		/// checks.
		/// </summary>
		public ExportDeliveryIfipSendParameter()
		{
			Deliveries = new List<ExportGeneticDelivery>();
			ProductionUnits = new List<ProductionUnit>();
		}
	}
}
