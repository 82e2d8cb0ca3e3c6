/*
 * Serves a lookup of culling cause families from a repository, keyed by repository concept keys.
 * Entities are loaded for the repository id held in the parameters' updating entity. Each family
 * is shown by its name, and single keys are resolved through a separate provider load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;

using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Lists.InputCoveringType;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    public class LookupRepositoryCullingCauseFamilyModule : UICustomLookupModule<LookupRepositoryCullingCauseFamilyModule, RepositoryCullingCauseFamily, RepositoryConceptEntityKey, RepositoryCullingCauseFamilyParams>
    {
        /// <summary>
        /// Converts key to entity.
        /// </summary>
        /// <param name="key">key to convert.</param>
        /// <returns>Value converted to entity</returns>
        protected override RepositoryCullingCauseFamily KeyToEntity(RepositoryConceptEntityKey key)
        {
            // The value is returned after checking, whatever the outcome of the load.
            BusinessResult<RepositoryCullingCauseFamily> bizResult = InstanceFor<RepositoryCullingCauseFamilyDataProvider>(RepositoryCullingCauseFamilyDataProvider.Description).LoadRepositoryCullingCauseFamily(key);
            CheckBusinessResult( bizResult);
            return bizResult.Value;
        }

        /// <summary>
        /// Converts view to value.
        /// </summary>
        /// <param name="view">View to convert.</param>
        /// <returns>View converted in value.</returns>
        protected override string ViewToText(EntityViewBase<RepositoryCullingCauseFamily> view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Shows the name, not the code, unlike the other lookups beside it.
            return view.Entity.Name;
        }

        /// <summary>
        /// Loads entities.
        /// </summary>
        /// <returns>Entities loaded.</returns>
        protected override IEnumerable<RepositoryCullingCauseFamily> LoadEntities()
        {
            // The updating entity and its RepositoryId must be set in the parameters before
            // loading, because they are read directly here.
            BusinessResult<IEnumerable<RepositoryCullingCauseFamily>> bizResult = InstanceFor<RepositoryCullingCauseFamilyDataProvider>(RepositoryCullingCauseFamilyDataProvider.Description).LoadRepositoryCullingCauseFamilies(Params.UpdatingEntity.RepositoryId);
            CheckBusinessResult(bizResult);
            // No filtering is applied; whatever value the result carries, including on failure,
            // goes to the lookup.
            return bizResult.Value;
        }
    }
}
