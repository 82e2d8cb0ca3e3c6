/*
 * Provides a lookup of remarks for the concept kind and sub-concept kind given in Params.Entity,
 * with extra filters on visibility, excluded ids and an optional remark kind. The constructor
 * hooks the nested remarks-category lookup so that it opens with the same concept kinds, which are
 * read from Params at the moment that lookup initializes. Keys are remark Ids, and display text is
 * the remark Name. Two properties derive rights: one from whether a category exists, one from a
 * named function chosen by concept kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Remarks.LookupRemark;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class LookupRemarkModule : UICustomLookupModule<LookupRemarkModule,
        Remark, RemarkView, Guid, RemarkParams>
    {
        public RightType RemarkCategoryRightType
        {
            get
            {
                // Whatever ExistCategory returns for the current concept and sub-concept kind is
                // turned into a right through VisibilityToRightType.
                return RightTypeHelper.VisibilityToRightType
                    (InstanceFor(RemarkDataProvider.Description).ExistCategory(Params.Entity.ConceptKind, Params.Entity.SubConceptKind));
            }
        }

        public RightType FunctionRightType
        {
            get
            {
                // Only ClientAttributes uses the tattooing-management function's right, and every
                // other concept kind uses the general remark-management one.
                if (Params.Entity.ConceptKind == RemarkConceptKind.ClientAttributes)
                {
                    return POFunctionHelper.GetFunction("Concept_RemarkTattooingManagement").Function.RightType;
                }
                else
                {
                    return POFunctionHelper.GetFunction("Concept_RemarkManagement").Function.RightType;
                }
            }
        }

        public LookupRemarkModule()
        {
            // The handler reads Params.Entity only when the category lookup initializes, not here.
            LookupRemarksCategoryModule.LookupEvents[RemarkView.RemarksCategoryIdProperty].Initialize += LookupRemarksCategory_Initialize;
        }

        private void LookupRemarksCategory_Initialize(object sender, InitializeLookupModuleEventArgs<RemarksCategoryParams> e)
        {
            e.Params.ConceptKind = Params.Entity.ConceptKind;
            e.Params.SubConceptKind = Params.Entity.SubConceptKind;
        }

        protected override IEnumerable<Remark> LoadEntities()
        {
            var result = InstanceFor(RemarkDataProvider.Description).LoadRemarks(Params.Entity.ConceptKind, Params.Entity.SubConceptKind);

            if (CheckBusinessResult(result))
            {
                // A null RemarkKind disables the kind filter. With RemarkKind set to List, only
                // visible, non-excluded list remarks remain.
                return result.Value.Where(r => r.Visible && !Params.Entity.ExcludeRemarkIds.Contains(r.Id) && (Params.Entity.RemarkKind == null ? true : r.Kind == Params.Entity.RemarkKind));
            }

            return new List<Remark>();
        }

        protected override Remark KeyToEntity(Guid key)
        {
            // Loads by key with none of LoadEntities' filters, so an excluded or hidden remark
            // still resolves for display.
            var result = InstanceFor(RemarkDataProvider.Description).LoadRemark(key);

            if (CheckBusinessResult(result))
            {
                return result.Value;
            }

            return null;
        }

        protected override Guid EntityToKey(Remark entity)
        {
            // A null entity maps to Guid.Empty.
            return entity == null ? Guid.Empty : entity.Id;
        }

        protected override string ViewToText(RemarkView view)
        {
            return view == null || view.Entity == null ? "" : view.Entity.Name;
        }
    }
}
