/*
 * Drives a Guid-keyed lookup of remarks categories, reading them through the
 * RemarksCategoryDataProvider obtained from InstanceFor. The list shows only the visible
 * categories of the params entity's concept kind and sub-concept kind. A key is resolved by
 * loading that one category. Typed text that matches no list entry is matched against the same
 * categories, unfiltered. Each provider result passes through CheckBusinessResult, and a failed
 * check yields null or an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class LookupRemarksCategoryModule : UICustomLookupModule<LookupRemarksCategoryModule, RemarksCategory, System.Guid, RemarksCategoryParams>
    {
        protected override RemarksCategory KeyToEntity(System.Guid key)
        {
            BusinessResult<RemarksCategory> result = InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategory(key);

            // When the check fails, the lookup receives null for the key, as if it did not exist.
            if (CheckBusinessResult(result))
                return result.Value;
            return null;
        }

        protected override IEnumerable<RemarksCategory> LoadEntities()
        {
            BusinessResult<IEnumerable<RemarksCategory>> result = InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategories(Params.Entity.ConceptKind, Params.Entity.SubConceptKind);
            if (CheckBusinessResult(result))
                return result.Value.Where(remarksCategory => remarksCategory.Visible == true);

            // A failed load gives an empty list rather than null, so the lookup still has
            // something to enumerate.
            return new List<RemarksCategory>();
        }

        protected override string ViewToText(EntityViewBase<RemarksCategory> view)
        {
            // A null view or a view without an entity shows as empty text.
            if (view != null && view.Entity != null)
                return view.Entity.Name;
            return string.Empty;
        }


        /// <summary>
        /// Recherche la catégorie de remarques correspondant à une chaîne de texte donnée
        /// </summary>
        /// <param name="text">La chaîne de texte</param>
        /// <returns>Une catégorie de remarques</returns>
        protected override RemarksCategory UnknownValueToNewEntity(string text)
        {
            RemarksCategory result = null;
            // Typed text is matched against the categories of the concept and sub-concept
            // the params hold.
            BusinessResult<IEnumerable<RemarksCategory>> searchUsageResult = InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategories(Params.Entity.ConceptKind, Params.Entity.SubConceptKind);

            if (this.CheckBusinessResult(searchUsageResult) == true && searchUsageResult.Value != null)
            {
                // A category matches on either its name or its code, and the first match in
                // provider order wins when several match. No Visible filter applies here.
                result = searchUsageResult.Value.FirstOrDefault(item => item.Name.AreEqual(text) || item.Code.AreEqual(text));
            }

            return result;
        }
    }
}
