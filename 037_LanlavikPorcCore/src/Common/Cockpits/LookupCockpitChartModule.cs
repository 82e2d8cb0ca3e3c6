using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Common.Cockpits.CockpitViews;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Représente un module utilisé pour l'affichage d'une liste de sélection des graphiques d'un critère.
    /// </summary>
    public class LookupCockpitChartModule : Windows.Lookups.UICustomLookupModule<LookupCockpitChartModule, CockpitChart, CockpitChartView, int, CockpitChartParams>
    {
        /// <summary>
        /// En cas de surcharge elle doit retourner l'entité ayant la clef spécifiée.
        /// </summary>
        /// <param name="key">Clef de l'entité.</param>
        /// <returns>Entité retournée pour la clef.</returns>
        protected override CockpitChart KeyToEntity(int key)
        {
            // Returns null when there is no entity, no chart list, or no chart with this id.
            if (this.Params.Entity != null && this.Params.Entity.Charts != null)
                return this.Params.Entity.Charts.FirstOrDefault(chart => chart.Id == key);
            return null;
        }

        /// <summary>
        /// En cas de surcharge elle doit retourner la liste des entités chargées
        /// </summary>
        /// <returns>Liste des entités.</returns>
        protected override IEnumerable<CockpitChart> LoadEntities()
        {
            List<CockpitChart> list;

            // Stays empty, and is returned empty, when there is no entity or no chart list.
            list = new List<CockpitChart>();
            if (this.Params.Entity != null && this.Params.Entity.Charts != null)
            {
                var themes = this.Params.Entity.Themes;

                // The batch management theme, or else the final product theme, is listed first,
                // ahead of every other theme, in its own OrderInTheme order.
                if (this.Params.Entity.IsBatchManagement)
                {
                    if ((this.Params.Entity.Themes & CockpitChartTheme.BatchManagement) == CockpitChartTheme.BatchManagement)
                    {
                        list.AddRange(this.Params.Entity.Charts.Where<CockpitChart>(item => item.Theme == CockpitChartTheme.BatchManagement).OrderBy<CockpitChart, Int32>(item => item.OrderInTheme));
                        // XOR clears the flag just found to be set, so the general query below
                        // does not add these charts a second time. Only the local copy is
                        // changed; Params.Entity.Themes keeps its value.
                        themes ^= CockpitChartTheme.BatchManagement;
                    }
                }
                else
                {
                    if ((this.Params.Entity.Themes & CockpitChartTheme.FinalProduct) == CockpitChartTheme.FinalProduct)
                    {
                        list.AddRange(this.Params.Entity.Charts.Where<CockpitChart>(item => item.Theme == CockpitChartTheme.FinalProduct).OrderBy<CockpitChart, Int32>(item => item.OrderInTheme));
                        themes ^= CockpitChartTheme.FinalProduct;
                    }
                }

                // Adds the remaining charts whose Theme flags are all set in Themes, so a chart
                // with several theme flags needs every one. They are sorted by theme value, then
                // by OrderInTheme.
                list.AddRange(this.Params.Entity.Charts.Where<CockpitChart>(item => (themes & item.Theme) == item.Theme).OrderBy<CockpitChart, CockpitChartTheme>(item => item.Theme).ThenBy<CockpitChart, Int32>(item => item.OrderInTheme));
            }

            return list;
        }

        /// <summary>
        /// En cas de surcharge elle doit retourner la clef de l'entité spécifiée.
        /// </summary>
        /// <param name="entity">Entité dont il faut retourner la clef.</param>
        /// <returns>La clef de l'entité.</returns>
        /// <exception cref="System.ArgumentNullException">Le paramètre entity est null.</exception>
        protected override int EntityToKey (CockpitChart entity)
        {
            // Throws ArgumentNullException on null rather than returning a default id.
            if (entity == null)
                throw new ArgumentNullException("entity");

            return entity.Id;
        }

        /// <summary>
        /// En cas de surcharge elle doit retourner le texte correspondant à la vue spécifiée.
        /// </summary>
        /// <param name="view">Vue dont il faut retourner le texte.</param>
        /// <returns>Le texte de la vue.</returns>
        protected override string ViewToText (CockpitChartView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            return view.Entity.Title;
        }
    }
}
