/*
 * Serves a lookup of culling causes keyed by Guid. The full list comes from the culling cause data
 * provider and is narrowed to visible causes by the sow/boar flags in the lookup parameters. Each
 * cause is shown as its code, or as code and name when the parameters ask for it. Single keys are
 * resolved through a separate load. Typed text that matches no listed entry is resolved by
 * searching the whole cause list again for a name or code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;

using Lanlavik.ComponentModel;
using Lanlavik.Data;

using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    public class LookupCullingCauseModule : UICustomLookupModule<LookupCullingCauseModule, CullingCause, Guid, CullingCauseParam>
    {
        /// <summary>
        /// Converts entity to key.
        /// </summary>
        /// <param name="entity">Entity to convert.</param>
        /// <returns>Key converted.</returns>
        protected override Guid EntityToKey(CullingCause entity)
        {
            // A null entity is rejected rather than mapped to an empty Guid.
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            return entity.Id;
        }

        /// <summary>
        /// Converts view to value.
        /// </summary>
        /// <param name="view">View to convert.</param>
        /// <returns>View converted in value.</returns>
        protected override string ViewToText(EntityViewBase<CullingCause> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // DisplayCodeAndName picks between a formatted resource text built from code and name
            // and the bare code.
            if (Params.Entity.DisplayCodeAndName)
            {
                return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.CullingCauseCodeAndName", view.Entity.Code, view.Entity.Name);
            }
            else
            {
                return view.Entity.Code;
            }
        }

        /// <summary>
        /// Converts view key to entity.
        /// </summary>
        /// <param name="key">key to convert.</param>
        /// <returns>Value converted to view</returns>
        protected override CullingCause KeyToEntity(Guid key)
        {
            // The value is returned after checking even when the load failed, so the caller gets
            // whatever the result carries.
            BusinessResult<CullingCause> bizResult = InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCause(key);
            CheckBusinessResult(bizResult);
            return bizResult.Value;
        }

        /// <summary>
        /// Loads entities.
        /// </summary>
        /// <returns>Entities loaded.</returns>
        protected override IEnumerable<CullingCause> LoadEntities()
        {
            BusinessResult<IEnumerable<CullingCause>> bizResult = InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCauses();
            CheckBusinessResult(bizResult);
            // On a failed load the lookup gets null rather than an empty sequence.
            if (bizResult.IsSuccess)
            {
                // Keeps visible causes only. Both flags null, or both true, keep every visible
                // cause. Sow true with boar false keeps only sow causes, and sow false with boar
                // true keeps only boar causes. Any other mix, such as both false or one null and
                // one true, matches no clause and leaves the list empty.
                return bizResult.Value.Where(cause => cause.Visible && 
                    ((Params.Entity.IsUsedForSow == null && Params.Entity.IsUsedForBoar == null)
                        || (Params.Entity.IsUsedForSow == true && Params.Entity.IsUsedForBoar == true)
                        || (Params.Entity.IsUsedForSow == true && Params.Entity.IsUsedForBoar == false && cause.IsUsedForSow)
                        || (Params.Entity.IsUsedForSow == false && Params.Entity.IsUsedForBoar == true && cause.IsUsedForBoar)
                        ));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Converts unrecognized view text to an entity that can be added to source or to null.
        /// </summary>
        /// <param name="text">View to convert.</param>
        /// <returns>View converted</returns>
        protected override CullingCause UnknownValueToNewEntity(string text)
        {
            // Stays null when the load fails or nothing matches, so the text is not turned into an
            // entity.
            CullingCause cullingCause = null;
            BusinessResult<IEnumerable<CullingCause>> bizResult = InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCauses();
            CheckBusinessResult(bizResult);
            if (bizResult.IsSuccess)
            {
                // Searches the unfiltered list, so a cause hidden by the Visible test in
                // LoadEntities can still match; the first cause whose name or code equals the text
                // wins.
                cullingCause = bizResult.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.Code, text));
            }

            return cullingCause;
        }
    }
}
