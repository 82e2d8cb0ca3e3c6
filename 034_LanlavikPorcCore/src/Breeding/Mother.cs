/*
 * Gathers a mother's id, number, birth date, sex, farrowing dates and range presences.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	public class Mother
	{
		#region Propriétés
		[Key]
		public Guid Id { get; set; }
		public string AdditionalNo { get; set; }
		public DateTime? BirthDate { get; set; }
		public List<DateTime> FarrowingDates { get; private set; }
		public List<BreederRangePresence> RangePresences { get; set; }
		public Sex Sex { get; set; }
		#endregion

		#region Constructeurs
		/// <summary>
		/// Both lists start empty. FarrowingDates has a private setter, so callers can add to it
		/// but not replace it, while RangePresences can be swapped or set to null.
		/// </summary>
		public Mother()
		{
			FarrowingDates = new List<DateTime>();
			RangePresences = new List<BreederRangePresence>();
		}
		#endregion
	}
}
