/*
 * Supplies the choices for the period result column lookup, filtered by which columns the
 * parameter entity marks as visible.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    public class LookupPeriodResultColumnModule : EnumLookupModule<LookupPeriodResultColumnModule, PeriodResultColumn, PeriodResultColumnParam>
    {
        /// <summary>
        /// Charger les valeurs
        /// </summary>

        protected override IEnumerable<PeriodResultColumn> LoadValues()
        {
            var values = new List<PeriodResultColumn>();
            // Column1 is always offered, so the list is never empty. Columns 2 to 4 follow in
            // order, each only when its visible flag is set. For example, flags false, true, false
            // give Column1 and Column3.
            values.Add(PeriodResultColumn.Column1);
            if (this.Params.Entity.Column2Visible) 
            {
                values.Add(PeriodResultColumn.Column2);
            }
            if (this.Params.Entity.Column3Visible) 
            {
                values.Add(PeriodResultColumn.Column3);
            }
            if (this.Params.Entity.Column4Visible)
            {
                values.Add(PeriodResultColumn.Column4);
            }

            return values;
        }
    }
}
