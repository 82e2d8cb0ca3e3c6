/*
 * Search criteria for farms: text fields for group, farm, postal code, city and site numbers, plus
 * a list of activities.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Company
{
	public class FilterFarm
	{
		public string FarmGroupName { get; set; }
		public string FarmName { get; set; }
		public string FarmPostalCode { get; set; }
		public string FarmCityName { get; set; }
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet UIEntities")]
		public List<FarmActivity> FarmActivities { get; set; }
		public string MainSiteNumber { get; set; }
		public string SiteNumber { get; set; }

		/// <summary>
		/// Starts with an empty activity list so criteria can be added without a null check; the
		/// string criteria stay null.
		/// </summary>
		public FilterFarm()
		{
			FarmActivities = new List<FarmActivity>();
		}
	}
}
