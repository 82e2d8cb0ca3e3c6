/*
 * Describes a period from a start event to an optional end event, each with id, kind, date, batch
 * and localization, plus litter counts. All end members are nullable; AdoptedNumber, unlike the
 * other counts, is a plain int that defaults to 0.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding
{
	public class LactationPeriod
	{
		#region Propriétés
		public Guid StartEventId { get; set; }
		public BreedingEventKind StartEventKind { get; set; }
		public DateTime StartDate { get; set; }
		public Guid? StartBatchId { get; set; }
		public Guid? StartLocalizationId { get; set; }
		public Guid? EndEventId { get; set; }
		public BreedingEventKind? EndEventKind { get; set; }
		public DateTime? EndDate { get; set; }
		public Guid? EndBatchId { get; set; }
		public Guid? EndLocalizationId { get; set; }
		public int? LivebornNumber { get; set; }
		public int AdoptedNumber { get; set; }
		public int? PartialWeanedByNumber { get; set; }
		public DateTime? PartialWeaningDate { get; set; }
		#endregion
	}
}
