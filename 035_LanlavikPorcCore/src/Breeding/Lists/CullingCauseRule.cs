/*
 * Validates culling causes and compares them with repository entries. IsValid adds every missing
 * field to the caller's BusinessResult. The strong-link comparison checks code, name, family name
 * and the boar and sow flags, while the weak-link one checks only the flags.
 * GetCorrespondingCullingCause reduces a list of candidate ids to one, using the same fallback
 * chain as breeds and covering types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// rules pour CullingCause
    /// </summary>
    public static class CullingCauseRule
    {
        /// <summary>
        /// The four checks run independently, so several errors can be added in one call. The
        /// result is read from br as a whole.
        /// </summary>
        public static bool IsValid(CullingCause entity, BusinessResult br)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            if (br == null) throw new ArgumentNullException("br");

            if (string.IsNullOrEmpty(entity.Code)) br.AddError(() => entity.Code, BusinessErrorKindsCore.CullingCauseCodeUnknown, "Core.Breeding.Errors.MandatoryCode");
            if (string.IsNullOrEmpty(entity.Name)) br.AddError(() => entity.Name, BusinessErrorKindsCore.CullingCauseNameUnknown, "Core.Breeding.Errors.MandatoryName");
            // A cause must apply to at least one sex. When neither flag is set, an error is added
            // on each flag so both fields are marked.
            if (!entity.IsUsedForBoar && !entity.IsUsedForSow)
            {
                br.AddError(() => entity.IsUsedForSow, BusinessErrorKindsCore.CullingCauseSexUnknown, "Core.Breeding.Errors.MandatorySex");
                br.AddError(() => entity.IsUsedForBoar, BusinessErrorKindsCore.CullingCauseSexUnknown, "Core.Breeding.Errors.MandatorySex");
            }
            if (entity.Mode == LeavingMode.None) br.AddError(() => entity.Mode, BusinessErrorKindsCore.CullingCauseCodeUnknown, "Core.Breeding.Errors.MandatoryLeavingMode");

            return br.IsSuccess;
        }

        /// <summary>
        /// Either family may be null; a missing family on either side is compared as a null name.
        /// Mode is not part of this comparison.
        /// </summary>
        public static bool AreEqualStrongLinkMinimalAttributes(CullingCause cullingCause, CullingCauseFamily family, RepositoryCullingCause repositoryCullingCause, RepositoryCullingCauseFamily repositoryFamily)
        {
            if (cullingCause == null) throw new ArgumentNullException("cullingCause");
            if (repositoryCullingCause == null) throw new ArgumentNullException("repositoryCullingCause");

            if (POStringHelper.AreEqual(cullingCause.Code, repositoryCullingCause.Code)
                && POStringHelper.AreEqual(cullingCause.Name, repositoryCullingCause.Name)
                && POStringHelper.AreEqual(family?.Name, repositoryFamily?.Name)
                && cullingCause.IsUsedForBoar == repositoryCullingCause.IsUsedForBoar
                && cullingCause.IsUsedForSow == repositoryCullingCause.IsUsedForSow)
                return true;

            return false;
        }


        /// <summary>
        /// Only the sex flags must match, so code, name and family may differ.
        /// </summary>
        public static bool AreEqualWeakLinkMinimalAttributes(CullingCause cullingCause, RepositoryCullingCause repositoryCullingCause)
        {
            if (cullingCause == null) throw new ArgumentNullException("cullingCause");
            if (repositoryCullingCause == null) throw new ArgumentNullException("repositoryCullingCause");

            return cullingCause.IsUsedForBoar == repositoryCullingCause.IsUsedForBoar
                && cullingCause.IsUsedForSow == repositoryCullingCause.IsUsedForSow;
        }
        /// <summary>
        /// An empty list gives null, and a single candidate is returned directly. With several, the
        /// current id wins if it is listed. Otherwise the first candidate whose code equals
        /// currentCullingCauseCode ignoring case is chosen, then the first visible cause, then the
        /// first candidate. Example: candidates [A, B], current id C, A hidden, B visible, no code
        /// match: B is returned.
        /// </summary>
        public static Guid? GetCorrespondingCullingCause(string currentCullingCauseCode, Guid? currentCullingCauseId,
            List<Guid> possibleCullingCauseIds, List<CullingCause> cullingCauses)
        {
            Guid? specificCullingCauseId = null;
            if (possibleCullingCauseIds.Count == 1)
                specificCullingCauseId = possibleCullingCauseIds[0];
            else if (possibleCullingCauseIds.Count > 1)
            {
                if (!currentCullingCauseId.IsNullOrEmpty() && possibleCullingCauseIds.Contains(currentCullingCauseId.Value))
                    specificCullingCauseId = currentCullingCauseId;

                if (specificCullingCauseId.IsNullOrEmpty())
                {
                    foreach (var cullingCauseId in possibleCullingCauseIds)
                    {
                        var cullingCause = cullingCauses.FirstOrDefault(item => cullingCauseId.IsEqual(item.Id));
                        if (cullingCause != null
                            && currentCullingCauseCode.Equals(cullingCause.Code, StringComparison.CurrentCultureIgnoreCase))
                        {
                            specificCullingCauseId = cullingCauseId;
                            break;
                        }
                    }
                }

                if (specificCullingCauseId.IsNullOrEmpty())
                {
                    foreach (var cullingCauseId in possibleCullingCauseIds)
                    {
                        var cullingCause = cullingCauses.FirstOrDefault(item => cullingCauseId.IsEqual(item.Id));
                        if (cullingCause != null && cullingCause.Visible)
                        {
                            specificCullingCauseId = cullingCauseId;
                            break;
                        }
                    }
                }

                // Last resort, so that a list with several entries always yields an id.
                if (specificCullingCauseId.IsNullOrEmpty())
                    specificCullingCauseId = possibleCullingCauseIds[0];
            }

            return specificCullingCauseId;
        }
    }
}
