using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Lookups;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    //!!!!!!!! MODULE AJOUTÉ POUR LOOKUP CUSTOM BOAR35 pour affichage LibellePcd
    public class LookupLiveStockListBoarKindModule : EnumLookupModule<LookupLiveStockListBoarKindModule, BoarKind>
    {
        /// <summary>
        /// Retourne le libellé du comboitem la chaîne de caractères passée en paramètre 
        /// </summary>
        /// <param name="view">Vue</param>
        /// <returns>Libellé à afficher</returns>
        protected override string ViewToText(Windows.Lookups.EnumView<BoarKind> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Shows the live-stock-list label for the boar kind instead of the default enum text.
            return BoarRule.GetLiveStockListBoarKindLabel(view.Entity.Value);
        }

        /// <summary>
        /// Filtre les vues
        /// </summary>
        /// <param name="param">Paramètres de filtres</param>
        /// <param name="options">Options de filtrage</param>
        /// <param name="autocompletion">Autocomplétion</param>
        /// <returns>Liste correspondante aux filtres</returns>
        protected override System.Collections.Generic.IEnumerable<EnumView<BoarKind>> Filter(Data.Query.QueryFilterParams param, Data.Query.QueryFilterOptions options, out string autocompletion)
        {
            // Vérification que la liste soit correcte
            var res = Items.Where(item => BoarRule.GetLiveStockListBoarKindLabel(item.Value).StartsWith(param.Criteria, StringComparison.CurrentCultureIgnoreCase)).ToList();
            // Matching is a case-insensitive prefix on the same label shown to the user;
            // autocompletion takes the first match's label, or null when nothing matches. For
            // example, criterion "ve" matches every label starting with "Ve", "ve" or "VE".
            autocompletion = res.Count == 0 ? null : BoarRule.GetLiveStockListBoarKindLabel(res.FirstOrDefault().Value);
            return res;
        }
    }
}
