/*
 * Drives a boar lookup field by searching boars of the current navigation farm through
 * BoarResultDataProvider. Typed text becomes a boar only on an exact match, and stored keys are
 * resolved from the provider's cache. Production units and covering date are taken from
 * Params.Entity.
 */
namespace Lanlavik.Porc.Core.Breeding.Boars.Results
{
    using System;
    using System.Collections.Generic;
    using Common;
    using Common.Modules;
    using Data;
    using Porc.Core.Company.Navigations;
    using Windows.Data;
    using Porc.Core.Breeding.Boars;

    public class LookupBoarResultModule : POCustomLookupModule<LookupBoarResultModule, BoarResultIdentity, Guid, BoarResultParams>
    {
        /// <summary>
        /// Only consults the cache, so a key resolves only after the boar was loaded by a search or
        /// otherwise cached; otherwise the result is null.
        /// </summary>
        protected override BoarResultIdentity KeyToEntity(Guid key)
        {
            return InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoar(key, Params.Entity.ProductionUnitIds);
        }

        protected override IEnumerable<BoarResultIdentity> LoadEntities()
        {
            // Without filter parameters no service call is made.
            if (FilterParams == null)
            {
                return new List<BoarResultIdentity>();
            }

            var result = InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoars(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, Params.Entity.ProductionUnitIds, FilterParams.Criteria, FilterParams.CountMax.Value);

            CheckBusinessResult(result);

            return result.Value;
        }

        protected override BoarResultIdentity UnknownValueToNewEntity(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Asks for a single boar matching the typed text.
                var result = InstanceFor<BoarResultDataProvider>(BoarResultDataProvider.Description).LoadBoars(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, Params.Entity.ProductionUnitIds, text.ToString(), 1);

                if (CheckBusinessResult(result))
                {
                    if (result.Value != null && !result.Value.IsEmpty())
                    {
                        // The hit is accepted only if its additional number, name or register
                        // number equals the text; any looser match falls back to the base
                        // handling.
                        if (result.Value[0].AdditionalNo.AreEqual(text) || result.Value[0].Name.AreEqual(text) || result.Value[0].RegisterNo.AreEqual(text))
                        {
                            return result.Value[0];
                        }
                    }
                }
            }

            return base.UnknownValueToNewEntity(text);
        }

        protected override string ViewToText(EntityViewBase<BoarResultIdentity> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Without a covering date the label is built from the boar's kind. With one, the entry
            // and output dates, the covering date and the AI flag are passed instead.
            if (Params.Entity.CoveringDate == null)
            {
                return BoarRule.GetBoarLabel(view.Entity.RegisterNo, view.Entity.AdditionalNo, view.Entity.Name, view.Entity.Kind);
            }
            else
            {
                return BoarRule.GetBoarLabel(view.Entity.RegisterNo, view.Entity.AdditionalNo, view.Entity.Name, view.Entity.EntryDate, view.Entity.OutputDate, Params.Entity.CoveringDate, view.Entity.IsBoarAI);
            }
        }

    }
}
