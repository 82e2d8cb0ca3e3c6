using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data.Query;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Lookup du status des truies
    /// </summary>
    public class LookupWorkSheetGiltStatusModule : EnumLookupModule<LookupWorkSheetGiltStatusModule, GiltStatus>
    {
        /// <summary>
        /// Met en page l'entité pour l'affichage
        /// </summary>
        protected override string ViewToText(EnumView<GiltStatus> view)
        {
            // A null view shows as an empty string instead of throwing.
            return view == null ? "" :
                SowRule.GetWorkSheetGiltStatusLabel(view.Entity.Value);
        }

        /// <summary>
        /// Filtre les étapes en fonction d'un critère
        /// </summary>
        /// <param name="param">critères de recherche</param>
        /// <param name="options">conditions de recherche</param>
        /// <param name="autocompletion">élément de complétion automatique du premier élément</param>
        protected override IEnumerable<EnumView<GiltStatus>> Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            // Matching is a case-insensitive prefix match on the displayed label under the current
            // culture, so "ge" matches a label starting with "Ge".
            var list = Items.Where(item => SowRule.GetWorkSheetGiltStatusLabel(item.Value).StartsWith(param.Criteria, System.StringComparison.CurrentCultureIgnoreCase)).ToList();
            // Autocompletion offers the first match's label, or null when nothing matches, so the
            // text box is not completed.
            autocompletion = list.Count == 0 ? null : SowRule.GetWorkSheetGiltStatusLabel(list.FirstOrDefault().Value);
            return list;
        }
    }
}
