/*
 * Serves a lookup of repository covering types keyed by repository concept keys. On initialization
 * it points the parameters at the first repository of kind CoveringReason. Loading fetches the
 * covering types for the entity being updated and filters them by that entity's utilization. The
 * filter relies on a used-check that compares each repository covering type with the locally
 * loaded covering types. A rights property derived from the CoveringReason repository count
 * controls whether repository choice is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;

using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Lists.InputCoveringType;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    public class LookupRepositoryCoveringTypeModule : POCustomLookupModule<LookupRepositoryCoveringTypeModule, RepositoryCoveringType,RepositoryCoveringTypeView,RepositoryConceptEntityKey,RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView>
    {
        /// <summary>
        /// Converts key to entity.
        /// </summary>
        /// <param name="key">key to convert.</param>
        /// <returns>Value converted to entity</returns>
        protected override RepositoryCoveringType KeyToEntity(RepositoryConceptEntityKey key)
        {
            // The value is returned after checking, even if the load failed.
            BusinessResult<RepositoryCoveringType> bizResult = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).LoadEntity(key);
            CheckBusinessResult( bizResult);
            return bizResult.Value;
        }

        /// <summary>
        /// Loads entities.
        /// </summary>
        /// <returns>Entities loaded.</returns>
        protected override IEnumerable<RepositoryCoveringType> LoadEntities()
        {
            BusinessResult bizResult = new BusinessResult();
            IEnumerable<RepositoryCoveringType> repositoryCoveringTypes = InstanceFor<RepositoryCoveringTypeDataProvider>(RepositoryCoveringTypeDataProvider.Description).GetEntities(Params.UpdatingEntity, out bizResult);
            // On a failed check the provider's sequence is returned without filtering.
            if (CheckBusinessResult(bizResult))
            {
                // Equivalent to keeping an item when utilization is GestationAndLactation, or
                // Gestation and the type is used, or Lactation and the type is unused. For
                // example, under Lactation a type whose code matches a local covering type is
                // dropped. Other utilizations keep nothing. The evaluation is deferred and calls
                // IsUsed per item.
                repositoryCoveringTypes = repositoryCoveringTypes.Where(item => 
                    !(Params.UpdatingEntity.Utilization != Utilization.GestationAndLactation
                        && (Params.UpdatingEntity.Utilization != Utilization.Gestation || !IsUsed(item))
                        && (Params.UpdatingEntity.Utilization != Utilization.Lactation || IsUsed(item))));
            }
            return repositoryCoveringTypes;
        }

        /// <summary>
        /// Converts view to value.
        /// </summary>
        /// <param name="view">View to convert.</param>
        /// <returns>View converted in value.</returns>
        protected override string ViewToText(RepositoryCoveringTypeView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // Only the code is shown.
            return view.Entity.Code;
        }

        /// <summary>
        /// Only RepositoryCoveringTypeParams are handled; for any other parameter the method
        /// returns without changes.
        /// </summary>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            RepositoryCoveringTypeParams parameters = param as RepositoryCoveringTypeParams;
            if (parameters == null)
            {
                return;
            }

            // The kind loaded here is CoveringReason, and the rights property below uses the same
            // kind.
            BusinessResult<System.Collections.Generic.List<Repository>> repoBizResult = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories
                                                                                                        (RepositoryKind.CoveringReason, null, null, null);
            CheckBusinessResult(repoBizResult);
            // Leaves RepositoryId unchanged when the load fails or returns no repository.
            if (!repoBizResult.IsSuccess || repoBizResult.Value == null || repoBizResult.Value.Count == 0)
            {
                return;
            }
            // The first repository in the list becomes the selected one.
            parameters.RepositoryId = repoBizResult.Value[0].Id;
        }

        /// <summary>
        /// Tells whether a repository covering type matches a local covering type by code or by
        /// name; a failed or empty load yields false.
        /// </summary>
        private bool IsUsed(RepositoryCoveringType repositoryCoveringType)
        {
            BusinessResult<IEnumerable<CoveringType>> result = InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringTypes();
            if (!result.IsSuccess || result.Value == null)
            {
                return false;
            }
            else
            {
                return result.Value.Any(coveringType => POStringHelper.AreEqual(coveringType.Code, repositoryCoveringType.Code) 
                                                || POStringHelper.AreEqual(coveringType.Name, repositoryCoveringType.Name));
            }
        }

        /// <summary>
        /// Reloads on each read and maps to visible only when more than one repository exists; a
        /// count of one or zero, or a failed load, maps to not visible.
        /// </summary>
        public RightType RepositoryUseRightType
        {
            get
            {
                var result = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.CoveringReason, null, null, null);
                CheckBusinessResult(result);
                return RightTypeHelper.VisibilityToRightType(result.IsSuccess && result.Value != null && result.Value.Count > 1);
            }
        }
    }
}
