/*
 * Supplies the choices for the period result kind lookup, one for each kind the parameter entity
 * marks as visible.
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
    public class LookupPeriodResultKindModule : EnumLookupModule<LookupPeriodResultKindModule, PeriodResultKind, PeriodResultKindParam>
    {
        /// <summary>
        /// Charger les valeurs
        /// </summary>

        protected override IEnumerable<PeriodResultKind> LoadValues()
        {
            // Kinds are added in a fixed order: None, Period, Target, DifferenceValue,
            // DifferenceGauge. Each is added only when its flag is set. Unlike the column lookup,
            // no kind is always added, so when every flag is false the lookup gets an empty list.
            var values = new List<PeriodResultKind>();
            if (this.Params.Entity.IsNoneVisible)
            {
                values.Add(PeriodResultKind.None);
            }
            if (this.Params.Entity.IsPeriodVisible)
            {
                values.Add(PeriodResultKind.Period);
            }
            if (this.Params.Entity.IsTargetVisible)
            {
                values.Add(PeriodResultKind.Target);
            }
            if (this.Params.Entity.IsDifferenceValueVisible)
            {
                values.Add(PeriodResultKind.DifferenceValue);
            }
            if (this.Params.Entity.IsDifferenceGaugeVisible)
            {
                values.Add(PeriodResultKind.DifferenceGauge);
            }

            return values;
        }
    }
}
