/*
 * Groups the production units, minimum output date, since-date and format string for an export.
 * Nothing initialises the list, so ProductionUnitIds starts null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Format des datas
    /// </summary>
    public class ExportBreedingFormatData
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        public DateTime? MinOutputDate { get; set; }

        public DateTime? DataSinceDate { get; set; }

        public string FormatData { get; set; }
    }
}
