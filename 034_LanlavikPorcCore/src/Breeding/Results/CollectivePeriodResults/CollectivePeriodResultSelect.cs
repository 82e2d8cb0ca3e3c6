/*
 * One selectable period for collective results: a string key, a name, and optional start and end
 * dates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    public class CollectivePeriodResultSelect
    {
        [Key]
        public String Id { get; set; }
        public String Name { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
