/*
 * Serves localization records (stages, farms, barns, rooms) from an application-scoped full cache,
 * filled through the localization service for a farm id, and keeps that cache in step with saves
 * and deletes. Reads take three forms: single lookups, flat filtered lists taken from the cache's
 * Values, and built results such as slash-joined path codes and a stage/barn/room tree. Save and
 * delete call the service first and change the cache only when that call succeeds. Most reads that
 * return localizations hand out DeepCopy results, and each method merges every cache or service
 * result into its own BusinessResult so errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class LocalizationDataProvider : BusinessDataProviderBase
    {
        #region Public methods
        /// <summary>
        /// Application-scoped description of this provider; GetFullPathCode resolves it through
        /// InstanceFor to reach a provider for the grandparent lookup.
        /// </summary>
        public static readonly BusinessDataProviderDescription<LocalizationDataProvider> Description = new BusinessDataProviderDescription<LocalizationDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Static description shared by all instances; it names LoadLocalizations as the callback
        /// the cache uses to get its full list of entries.
        /// </summary>
        private static AsyncFullCacheDescription<Guid, Localization> _localizationCacheDescription = new AsyncFullCacheDescription<Guid, Localization>(ObjectScope.Application, LoadLocalizations);

        private AsyncFullCache<Guid, Localization> _localizationCache { get { return InstanceFor(_localizationCacheDescription); } }

        /// <summary>
        /// Passes farmId to the cache's preload; LoadLocalizations later reads that id back with
        /// e.GetParameter, so the same Guid type must be used on both sides.
        /// </summary>
        public void PreloadAsync(Guid farmId)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Demande de chargement du cache des localisations - {0}", farmId), TraceLevel.Verbose);
            _localizationCache.PreloadAsync(farmId);
        }

        /// <summary>
        /// Cache callback: pulls the farm id out of the event arguments and returns the service's
        /// BusinessResult as is, errors included.
        /// </summary>
        private static BusinessResult<List<Localization>> LoadLocalizations(AsyncFullCacheCallBackEventArgs e)
        {
            Guid farmId;

            e.GetParameter(out farmId);
            return ServiceProviderHelper<ILocalizationService>.Instance
                                                              .LoadLocalizations(farmId, LocalizationPart.None);
        }

        /// <summary>
        /// Empties the shared cache; later reads depend on the cache loading again.
        /// </summary>
        public void Clear()
        {
            Trace.WriteLine("Reset du cache des localisations", TraceLevel.Verbose);
            _localizationCache.Clear();
        }

        /// <summary>
        /// Builds a display path of up to three levels. A Stage returns its Name; other types
        /// return their Code; a Barn or Room prefixes its parent's code, and a Room also prefixes
        /// its grandparent's code. With maxLength, a prefix that would bring the length to
        /// maxLength or more is replaced by ".../" and stops the climb. Example: room R1, barn B2,
        /// farm F3, maxLength 8: "B2/R1" has length 5, so it is kept; "F3/B2/R1" has length 8, so
        /// the result is ".../B2/R1".
        /// </summary>
        public BusinessResult<string> GetFullPathCode(Guid localizationId, int? maxLength = null)
        {
            var result = new BusinessResult<string>();
            var resultLocalization = this._localizationCache.GetByTechnicalKey(localizationId);
            result.Merge(resultLocalization);
            // An id missing from the cache gives a successful result with a null Value, so callers
            // must check Value as well as IsSuccess.
            if (result.IsSuccess && resultLocalization.Value != null)
            {
                if (resultLocalization.Value.BuildingLocationType == BuildingLocationType.Stage)
                {
                    result.Value = resultLocalization.Value.Name;
                }
                else
                {
                    result.Value = resultLocalization.Value.Code;
                    if (resultLocalization.Value.ParentId != null)
                    {
                        // Only Barn and Room climb; any other type with a parent still returns its
                        // own Code alone.
                        if (resultLocalization.Value.BuildingLocationType == BuildingLocationType.Barn ||
                            resultLocalization.Value.BuildingLocationType == BuildingLocationType.Room)
                        {
                            var resultParent = this.LoadLocalization(resultLocalization.Value.ParentId.Value);
                            result.Merge(resultParent);
                            if (resultParent.IsSuccess && resultParent.Value != null)
                            {
                                var isEnd = false;
                                // The check is >=, so a path that would exactly reach maxLength is
                                // also cut short.
                                if (maxLength != null && (resultParent.Value.Code + "/" + result.Value).Length >= maxLength.Value)
                                {
                                    result.Value = ".../" + result.Value;
                                    // isEnd keeps a Room from adding its grandparent once the
                                    // parent level is already truncated.
                                    isEnd = true;
                                }
                                else
                                {
                                    result.Value = resultParent.Value.Code + "/" + result.Value;
                                }
                                // Runs only for a Room whose parent has its own parent, so a Barn
                                // never gets more than two levels.
                                if (resultParent.Value.ParentId != null && resultLocalization.Value.BuildingLocationType == BuildingLocationType.Room && !isEnd)
                                {
                                    var resultBarn = this.InstanceFor<LocalizationDataProvider>(Description).LoadLocalization(resultParent.Value.ParentId.Value);
                                    result.Merge(resultBarn);
                                    if (resultBarn.IsSuccess && resultBarn.Value != null)
                                    {
                                        if (maxLength != null && (resultBarn.Value.Code + "/" + result.Value).Length >= maxLength.Value)
                                        {
                                            result.Value = ".../" + result.Value;
                                        }
                                        else
                                        {
                                            result.Value = resultBarn.Value.Code + "/" + result.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Joins the full path codes of the given ids with sepBetweenValues, skipping any id whose
        /// parent is also in the list, so only the topmost selected nodes appear. Paths are built
        /// without maxLength. Example: ids [Barn B2, Room R1 under B2, Room R5 under B4] with ", "
        /// gives "B2, B4/R5".
        /// </summary>
        public BusinessResult<string> KeysToText(List<Guid> LocalizationIds, string sepBetweenValues)
        {
            if (null == LocalizationIds)
            {
                throw new ArgumentNullException("LocalizationIds");
            }

            if (null == sepBetweenValues)
            {
                throw new ArgumentNullException("sepBetweenValues");
            }

            var text = string.Empty;

            var result = new BusinessResult<string>();
            foreach (var localization in LocalizationIds)
            {
                var resultLocation = this._localizationCache.GetByTechnicalKey(localization);
                result.Merge(resultLocation);
                // Because result gathers every merge, once any lookup or path fails the remaining
                // ids are skipped and the text stops growing.
                if (result.IsSuccess && resultLocation.Value != null)
                {
                    if (resultLocation.Value.ParentId != null && LocalizationIds.Contains(resultLocation.Value.ParentId.Value))
                    {
                        continue;
                    }

                    var path = this.GetFullPathCode(localization);
                    result.Merge(path);
                    if (result.IsSuccess)
                    {
                        // Each path is added with a leading separator; the extra one at the front
                        // is removed after the loop.
                        text += sepBetweenValues + path.Value;
                    }
                }
            }

            // Removes the first separator; an empty list, or a list where every id was skipped,
            // gives string.Empty.
            result.Value = text.Length > 0 ? text.Substring(sepBetweenValues.Length) : text;
            return result;
        }

        /// <summary>
        /// Uses TryGetByTechnicalKey and returns DeepCopy of the cached entry, so changes to the
        /// returned object are made to that result, not to the entry read from the cache.
        /// </summary>
        public BusinessResult<Localization> LoadLocalization(Guid localizationId)
        {
            var result = new BusinessResult<Localization>();
            var resultLocalization = this._localizationCache.TryGetByTechnicalKey(localizationId);
            result.Merge(resultLocalization);
            if (resultLocalization.IsSuccess && resultLocalization.Value != null)
            {
                result.Value = resultLocalization.Value.DeepCopy();
            }

            return result;
        }

        /// <summary>
        /// Flat list of one building type within a production unit, ordered by Code; the cached
        /// objects are added as Values returns them, without a DeepCopy call.
        /// </summary>
        public BusinessResult<List<Localization>> LoadLocalizations(Guid productionUnitId, BuildingLocationType buildingLocationType)
        {
            var result = new BusinessResult<List<Localization>>();
            result.Value = new List<Localization>();
            var resultLocalizations = this._localizationCache.Values;
            result.Merge(resultLocalizations);
            if (result.IsSuccess)
            {
                result.Value.AddRange(resultLocalizations.Value.Where(l => l.ProductionUnitId.IsEqual(productionUnitId) && l.BuildingLocationType == buildingLocationType).OrderBy(l => l.Code));
            }

            return result;
        }

        /// <summary>
        /// Sends the list to the service, then, on success only, writes each given object into the
        /// cache under its Id. A failed save leaves the cache untouched.
        /// </summary>
        public BusinessResult SaveLocalizations(List<Localization> localizations)
        {
            if (null == localizations)
            {
                throw new ArgumentNullException("localizations");
            }

            var result = ServiceProviderHelper<ILocalizationService>.Instance.SaveLocalizations(localizations);

            if (result.IsSuccess)
            {
                foreach (var localization in localizations)
                {
                    var resultContains = this._localizationCache.ContainsByTechnicalKey(localization.Id);
                    result.Merge(resultContains);
                    // An existing entry is removed before Add, so Add is never called with a key
                    // that is already present.
                    if (resultContains.Value)
                    {
                        this._localizationCache.RemoveByTechnicalKey(localization.Id);
                    }

                    this._localizationCache.Add(localization.Id, localization);
                }
            }

            return result;
        }

        /// <summary>
        /// The service returns the ids it actually deleted. If localizationId is not among them, a
        /// NotDeleted error carrying its Code is added, while the other deleted ids are still
        /// removed from the cache.
        /// </summary>
        public BusinessResult<List<Guid>> DeleteLocalization(Guid localizationId, List<Guid> childIds, Dictionary<Guid, Guid> grandChildIds)
        {
            if (null == childIds)
            {
                throw new ArgumentNullException("childIds");
            }

            if (null == grandChildIds)
            {
                throw new ArgumentNullException("grandChildIds");
            }

            var result = ServiceProviderHelper<ILocalizationService>.Instance.DeleteLocalization(localizationId, childIds, grandChildIds);

            if (result.IsSuccess && result.Value != null)
            {
                if (!result.Value.Contains(localizationId))
                {
                    // This lookup comes before the removal loop, but localizationId is not in
                    // result.Value here, so its entry is still in the cache when the code is read.
                    var resultLocalization = this._localizationCache.GetByTechnicalKey(localizationId);
                    result.Merge(resultLocalization);
                    if (resultLocalization.IsSuccess && resultLocalization.Value != null)
                    {
                        result.AddError(BusinessErrorKindsCommon.NotDeleted, "Common.Messages.NotDeletedOne",  resultLocalization.Value.Code);
                    }
                }

                foreach (var id in result.Value)
                {
                    this._localizationCache.RemoveByTechnicalKey(id);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns copies of the direct children of parentId, ordered by Code. With loadAllChilds
        /// it recurses on each child's Id and attaches the subtree to that copy's Childs, so the
        /// whole branch comes back as nested copies.
        /// </summary>
        public BusinessResult<List<Localization>> LoadChilds(Guid parentId, bool loadAllChilds = false)
        {
            var result = new BusinessResult<List<Localization>>();
            result.Value = new List<Localization>();
            var resultLocalizations = this._localizationCache.Values;
            result.Merge(resultLocalizations);
            if (result.IsSuccess)
            {
                foreach (var child in resultLocalizations.Value.Where(l => l.ParentId != null && l.ParentId.Value.IsEqual(parentId)).OrderBy(l => l.Code))
                {
                    var childCopy = child.DeepCopy();
                    result.Value.Add(childCopy);
                    if (loadAllChilds)
                    {
                        var resultChilds = this.LoadChilds(child.Id, loadAllChilds);
                        result.Merge(resultChilds);
                        // Childs is set only when descendants exist; leaf copies keep whatever
                        // Childs value DeepCopy produced.
                        if (resultChilds.IsSuccess && !resultChilds.Value.IsNullOrEmpty())
                        {
                            childCopy.Childs = resultChilds.Value;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Visible stages of a production unit matching filter, ordered by SubStageType.
        /// SubStageType.None matches every stage; a specific type matches exactly; a general type
        /// also matches stages whose GetGeneralSubStageType equals it.
        /// </summary>
        public BusinessResult<List<Localization>> LoadSubStageTypes(Guid productionUnitId, SubStageType filter)
        {
            var result = new BusinessResult<List<Localization>>();
            result.Value = new List<Localization>();
            var resultLocalizations = this._localizationCache.Values;
            result.Merge(resultLocalizations);
            if (result.IsSuccess)
            {
                foreach (var subStageType in resultLocalizations.Value.Where(l => l.ProductionUnitId.IsEqual(productionUnitId) &&
                                            l.BuildingLocationType == BuildingLocationType.Stage &&
                                            l.Visible &&
                                            (filter == SubStageType.None || filter == l.SubStageType || (LocalizationRule.IsGeneralSubStageType(filter) && LocalizationRule.GetGeneralSubStageType(l.SubStageType) == filter))).OrderBy(l => l.SubStageType))
                {
                    result.Value.Add(subStageType.DeepCopy());
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a copy of the first Stage of the production unit with exactly this SubStageType,
        /// whatever its Visible flag; if none matches, the result succeeds with a null Value.
        /// </summary>
        public BusinessResult<Localization> LoadSubStageType(Guid productionUnitId, SubStageType subStageType)
        {
            var result = new BusinessResult<Localization>();
            var resultLocalizations = this._localizationCache.Values;
            result.Merge(resultLocalizations);
            if (result.IsSuccess)
            {
                var localization = resultLocalizations.Value.FirstOrDefault(l => l.ProductionUnitId.IsEqual(productionUnitId) && l.BuildingLocationType == BuildingLocationType.Stage && l.SubStageType == subStageType);
                if (localization != null)
                {
                    result.Value = localization.DeepCopy();
                }
            }

            return result;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Suffisamment lisible")]
        public BusinessResult<List<Localization>> LoadHierarchicalLocalizations(Guid productionUnitId, IList<SubStageType> subStageTypes, bool visibleOnly)
        {
            var result = new BusinessResult<List<Localization>>();
            result.Value = new List<Localization>();
            var resultLocalizations = this._localizationCache.Values;
            result.Merge(resultLocalizations);
            if (result.IsSuccess)
            {
                var resultValues = new Dictionary<Guid, Localization>();
                // Sorted by StageType, then BuildingLocationType, then Code, and copied as one
                // list, so the tree is built from copies and the cache entries are left unchanged.
                foreach (var localization in resultLocalizations.Value.Where(l => l.ProductionUnitId.IsEqual(productionUnitId)).OrderBy(l => l.StageType).ThenBy(l => l.BuildingLocationType).ThenBy(l => l.Code).ToList().DeepCopy())
                {
                    if (localization.ParentId != null)
                    {
                        // A node is attached only if its parent was already placed in the tree.
                        // Children of filtered-out or not-yet-seen parents are dropped, and so is
                        // their whole branch.
                        if (!resultValues.ContainsKey(localization.ParentId.Value))
                        {
                            continue;
                        }
                    }

                    localization.Childs = new List<Localization>();
                    switch (localization.BuildingLocationType)
                    {
                        case BuildingLocationType.Stage:
                            if (localization.Visible && LocalizationRule.IsGeneralSubStageType(localization.SubStageType))
                            {
                                resultValues.Add(localization.Id, localization);
                                result.Value.Add(localization);
                            }
                            break;
                        case BuildingLocationType.Farm:
                        case BuildingLocationType.Barn:
                            if (!visibleOnly || localization.Visible)
                            {
                                resultValues.Add(localization.Id, localization);
                                // Farm and Barn nodes are registered in resultValues so that their
                                // own children can find them.
                                resultValues[localization.ParentId.Value].Childs.Add(localization);
                            }
                            break;
                        case BuildingLocationType.Room:
                            if (!visibleOnly || localization.Visible)
                            {
                                if (subStageTypes.IsNullOrEmpty() || subStageTypes.Contains(localization.SubStageType) || subStageTypes.Contains(LocalizationRule.GetGeneralSubStageType(localization.SubStageType)))
                                {
                                    // Rooms are attached but never registered, so anything under a
                                    // room is skipped at the check above.
                                    resultValues[localization.ParentId.Value].Childs.Add(localization);
                                }
                            }
                            break;
                    }
                }

                // Pruning goes bottom-up: rooms first, then barns, then stages, so a barn whose
                // rooms were all removed is empty and can be removed next. Example: subStageTypes
                // [X], a barn of type Y holding one room of type Y; the room goes first, then the
                // empty barn.
                if (!subStageTypes.IsNullOrEmpty())
                {
                    foreach (var stage in result.Value)
                    {
                        foreach (var barn in stage.Childs)
                        {
                            barn.Childs.RemoveAll(room => room.Childs.IsNullOrEmpty() && !subStageTypes.Contains(room.SubStageType) && !subStageTypes.Contains(LocalizationRule.GetGeneralSubStageType(room.SubStageType)));
                        }
                    }
                    foreach (var stage in result.Value)
                    {
                        stage.Childs.RemoveAll(barn => barn.Childs.IsNullOrEmpty() && !subStageTypes.Contains(barn.SubStageType) && !subStageTypes.Contains(LocalizationRule.GetGeneralSubStageType(barn.SubStageType)));
                    }
                    // A stage stays only if its SubStageType equals the general type of at least
                    // one requested type.
                    result.Value.RemoveAll(stage => !subStageTypes.Any(type => LocalizationRule.GetGeneralSubStageType(type) == stage.SubStageType));
                }
            }

            return result;
        }
        #endregion
    }
}
