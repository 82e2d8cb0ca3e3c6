/*
 * Plain start/end date pair; nothing here checks that StartDate precedes EndDate.
 */
using System;

namespace Lanlavik.Porc.Core.Common
{
	public class DateTimeInterval
	{
		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }
	}
}
