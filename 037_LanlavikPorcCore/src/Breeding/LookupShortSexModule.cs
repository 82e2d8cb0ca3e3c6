/*
 * Shows each Sex value in its lookup by the short name from BreederRule.GetShortSexName, and
 * rejects a null view.
 */
using System;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding
{
    public class LookupShortSexModule : EnumLookupModule<LookupShortSexModule, Sex>
    {
        protected override string ViewToText(EnumView<Sex> view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            return BreederRule.GetShortSexName(view.Value);
        }
    }
}
