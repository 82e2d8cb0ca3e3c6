/*
 * Farm-level user preferences, each property tagged with the Preference key it maps to.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
	[DataContract]
	public class UserPreferenceFarm
	{
		[DataMember, Preference(Preference.BreedingProductionUnit)]
		public Guid? DefaultBreedingProductionUnit { get; set; }
        [DataMember, Preference(Preference.CockpitAutomaticLaunch)]
        public bool? IsCockpitAutomaticallyLaunched { get; set; }
        /// <summary>
        /// Unlike the nullable properties above, this bool reads false when unset.
        /// </summary>
        [DataMember, Preference(Preference.ReportWorkSheetLinesIncrease)]
        public bool AreReportWorkSheetLinesIncreased { get; set; }
	}
}
