/*
 * Flat delivery row for export: production unit, site number, date, optional loading time and
 * delivery number. It also holds optional ids for the recipient, carrier, driver and registration.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Exports
{

	public class ExportGeneticDelivery
	{
		[Key]
		public Guid Id { get; set; }
		public Guid ProductionUnitId { get; set; }
		public string SiteNumber { get; set; }
		public DateTime DeliveryDate { get; set; }
		public decimal? LoadingTime { get; set; }
		public string DeliveryNo { get; set; }

		#region Tiers
			public Guid? RecipientThirdId { get; set; }
			public Guid? CarrierThirdId { get; set; }
			public Guid? ThirdDriverId { get; set; }
			public Guid? ThirdRegistrationId { get; set; }
		#endregion Tiers
	}
}
