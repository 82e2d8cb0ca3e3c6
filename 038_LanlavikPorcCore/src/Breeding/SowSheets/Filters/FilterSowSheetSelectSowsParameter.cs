/*
 * Bundles an object provider, a sow filter and a callback that takes a filter and returns a
 * business result.
 */
using System;
using Lanlavik.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.Filters
{
    public class FilterSowSheetSelectSowsParameter
    {
        public IObjectProvider Context { get; set; }
        public Func<SowFilter, BusinessResult> SaveHandler { get; set; }
        public SowFilter SowFilter { get; set; }
    }
}
