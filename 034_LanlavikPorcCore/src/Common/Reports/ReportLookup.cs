using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Rights;
using System;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// List of ReportLookup to display in the specialisation part of the report.
    /// </summary>
    public class ReportLookup
    {
        /// <summary>
        /// Associated LookupKind.
        /// </summary>
        public String LookupKind { get; set; }

        /// <summary>
        /// Name of the ReportLookup.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Name of the Icon.
        /// </summary>
        public String IconName { get; set; }

        /// <summary>
        /// Function to override the right type of the list.
        /// </summary>
        public Func<PreferenceBatchesManagement, PreferenceInputProductionUnit, RightType> ListOverrideRightType { get; set; }
    }
}
