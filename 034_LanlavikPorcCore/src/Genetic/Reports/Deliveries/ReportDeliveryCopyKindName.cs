/*
 * Pairs an integer kind identifier with its name, both plain settable properties without
 * validation.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Genetic.Reports.Deliveries
{
	public class ReportDeliveryCopyKindName
	{
		/// <summary>
		/// Any int is accepted; no range or uniqueness is enforced here.
		/// </summary>
		public int KindId { get; set; } 

		public string KindName { get; set; }
	}
}
