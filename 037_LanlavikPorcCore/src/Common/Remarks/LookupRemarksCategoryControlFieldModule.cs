/*
 * Supplies an enum lookup with the remarks-category control fields that RemarksCategoryRule allows
 * for the concept kind and sub-concept kind in the params entity.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class LookupRemarksCategoryControlFieldModule : EnumLookupModule<LookupRemarksCategoryControlFieldModule, RemarksCategoryControlField, RemarksCategoryControlFieldParams>
    {
        protected override IEnumerable<RemarksCategoryControlField> LoadValues()
        {
            return RemarksCategoryRule.GetRemarksCategoryControlFields(Params.Entity.ConceptKind, Params.Entity.SubConceptKind);
        }
    }
}
