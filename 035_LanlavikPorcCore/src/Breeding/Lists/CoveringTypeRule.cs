/*
 * Compares covering types with their repository entries and picks one covering type id among
 * candidates. The strong-link check requires code, name and boar origin to agree; the weak-link
 * check needs only boar origin. GetCorrespondingCoveringType follows the same fallback chain as
 * the breed and culling cause rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// rules pour CoveringType
    /// </summary>
    public static class CoveringTypeRule
    {
        /// <summary>
        /// A covering type counts as unchanged only when its code, name and BoarOrigin all match
        /// its repository entry.
        /// </summary>
        public static bool AreEqualStrongLinkMinimalAttributes(CoveringType coveringType, RepositoryCoveringType repositoryCoveringType)
        {
            if (coveringType == null) throw new ArgumentNullException("coveringType");
            if (repositoryCoveringType == null) throw new ArgumentNullException("repositoryCoveringType");

            return POStringHelper.AreEqual(coveringType.Code, repositoryCoveringType.Code)
                && POStringHelper.AreEqual(coveringType.Name, repositoryCoveringType.Name)
                && coveringType.BoarOrigin == repositoryCoveringType.BoarOrigin;
        }
        /// <summary>
        /// Looser than the strong-link check: code and name may differ as long as BoarOrigin
        /// matches.
        /// </summary>
        public static bool AreEqualWeakLinkMinimalAttributes(CoveringType coveringType, RepositoryCoveringType repositoryCoveringType)
        {
            if (coveringType == null) throw new ArgumentNullException("coveringType");
            if (repositoryCoveringType == null) throw new ArgumentNullException("repositoryCoveringType");

            return coveringType.BoarOrigin == repositoryCoveringType.BoarOrigin;
        }
        /// <summary>
        /// An empty list returns null, and a single candidate is returned without any lookup. With
        /// several candidates, the current id wins if it is listed. Otherwise the first candidate
        /// whose code equals currentCoveringTypeCode ignoring case is chosen, then the first
        /// visible one, then the first candidate.
        /// </summary>
        public static Guid? GetCorrespondingCoveringType(string currentCoveringTypeCode, Guid? currentCoveringTypeId, List<Guid> possibleCoveringTypeIds, List<CoveringType> coveringTypes)
        { 
            Guid? specificCoveringTypeId = null;
            if (possibleCoveringTypeIds.Count == 1)
                specificCoveringTypeId = possibleCoveringTypeIds[0];
            else if (possibleCoveringTypeIds.Count > 1)
            {
                if (!currentCoveringTypeId.IsNullOrEmpty() && possibleCoveringTypeIds.Contains(currentCoveringTypeId.Value))
                    specificCoveringTypeId = currentCoveringTypeId;

                if (specificCoveringTypeId.IsNullOrEmpty())
                {
                    foreach (var coveringTypeId in possibleCoveringTypeIds)
                    {
                        // A candidate id absent from coveringTypes yields null here and is
                        // skipped, but it can still be returned by the last fallback.
                        var coveringType = coveringTypes.FirstOrDefault(item => coveringTypeId.IsEqual(item.Id));
                        if (coveringType != null
                            && currentCoveringTypeCode.Equals(coveringType.Code, StringComparison.CurrentCultureIgnoreCase))
                        {
                            specificCoveringTypeId = coveringTypeId;
                            break;
                        }
                    }
                }

                if (specificCoveringTypeId.IsNullOrEmpty())
                {
                    foreach (var coveringTypeId in possibleCoveringTypeIds)
                    {
                        var coveringType = coveringTypes.FirstOrDefault(item => coveringTypeId.IsEqual(item.Id));
                        if (coveringType != null && coveringType.Visible)
                        {
                            specificCoveringTypeId = coveringTypeId;
                            break;
                        }
                    }
                }

                // Reached when no candidate matched by id, code or visibility, so a list with
                // several entries always yields an id.
                if (specificCoveringTypeId.IsNullOrEmpty())
                    specificCoveringTypeId = possibleCoveringTypeIds[0];
            }

            return specificCoveringTypeId;
        }
    }
}
