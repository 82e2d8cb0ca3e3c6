/*
 * RemarkId names the remark; its value sits in nullable typed fields for bool, number, text, date,
 * list choice, or time held as a decimal.
 */
using System;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Valeur de remarque
    /// </summary>
    public class ExportBreedingRemarkValue
    {
        public Guid RemarkId { get; set; }

        public bool? BoolValue { get; set; }

        public decimal? NumericValue { get; set; }

        public string TextValue { get; set; }

        public DateTime? DateValue { get; set; }

        public decimal? TimeValue { get; set; }

        public Guid? ListValue { get; set; }
    }
}
