/*
 * Holds the rules for the localization tree, in which, per GetParentBuildingLocationType, a barn
 * sits under a unit, a room under a barn and a pen under a room. ValidateLocalization checks the
 * mandatory parent, code and sub-stage, and checks that a barn or room declares at least as many
 * places and as much surface as its children, using the recursive sums GetSumPlaceNumberChilds and
 * GetSumSurfaceChilds. Pen codes are generated by counting up the trailing digits of a code, and
 * both GenerateNextPenCode and GetExistingPenNumber build on GenerateLastPenCode. GetFullPathCode
 * renders a localization as a slash-separated path of up to three codes.
 */
namespace Lanlavik.Porc.Core.Common.Localizations
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Localization rule service
    /// </summary>
    public static class LocalizationRule
    {
        /// <summary>
        /// Validates the localization.
        /// </summary>
        /// <param name="localization">The updating entity.</param>
        /// <param name="childs">The childs.</param>
        /// <param name="surfaceFormatText">The surface format text.</param>
        /// <returns>Error description</returns>
        public static BusinessResult ValidateLocalization(Localization localization, List<Localization> childs, string surfaceFormatText)
        {
            BusinessResult res = new BusinessResult();

            // A missing parent is an error only for pens, rooms and barns; units and any other
            // type pass this check without a parent.
            if (!localization.ParentId.HasValue)
            {
                switch (localization.BuildingLocationType)
                {
                    case BuildingLocationType.Penning:
                        res.AddError(() => localization.ParentId, BusinessErrorKindsCore.Localization.ParentIdUnknown, "Core.Common.Localizations.Messages.MandatoryRoom");
                        break;
                    case BuildingLocationType.Room:
                        res.AddError(() => localization.ParentId, BusinessErrorKindsCore.Localization.ParentIdUnknown, "Core.Common.Localizations.Messages.MandatoryBarn");
                        break;
                    case BuildingLocationType.Barn:
                        res.AddError(() => localization.ParentId, BusinessErrorKindsCore.Localization.ParentIdUnknown, "Core.Common.Localizations.Messages.MandatorySubStageType");
                        break;
                }
            }

            // Units are exempt from the code because they are shown by name, as GetFullPathCode
            // does.
            if (localization.BuildingLocationType != BuildingLocationType.Unit && string.IsNullOrEmpty(localization.Code))
            {
                res.AddError(() => localization.Code, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.MandatoryCode");
            }

            // Whatever its type, every localization needs a known sub-stage.
            if (localization.SubStageType == SubStageType.Unknown)
            {
                res.AddError(() => localization.SubStageType, BusinessErrorKindsCore.Localization.SubStageTypeUnknown, "Core.Common.Localizations.Messages.MandatorySubStageType");
            }

            // Capacity checks apply only to barns and rooms, only when they declare places or
            // surface, and only when children are supplied; a null or empty list skips them.
            if (localization.BuildingLocationType == BuildingLocationType.Barn || localization.BuildingLocationType == BuildingLocationType.Room)
            {
                if (localization.PlaceNumber.HasValue || localization.Surface.HasValue)
                {
                    if (!EnumerableHelper.IsNullOrEmpty(childs))
                    {
                        if (localization.PlaceNumber.HasValue)
                        {
                            // Example: a room with 50 places whose pens have 20 and 40 gives a sum
                            // of 60, so an error is added with 60 as extra information; 60 places
                            // would pass, as the comparison is strict.
                            int sumPlaceNumberChilds = GetSumPlaceNumberChilds(childs);

                            if (localization.PlaceNumber.Value < sumPlaceNumberChilds)
                            {
                                string message = localization.BuildingLocationType == BuildingLocationType.Barn ? "Core.Common.Localizations.Messages.BarnPlaceNumberLowerThanRooms" : "Core.Common.Localizations.Messages.RoomPlaceNumberLowerThanPens";

                                res.AddError(() => localization.PlaceNumber, BusinessErrorKindsCore.Localization.PlaceNumberLowerThanChilds, message, sumPlaceNumberChilds);
                            }
                        }

                        if (localization.Surface.HasValue)
                        {
                            // Same rule for surface; a child without its own surface contributes
                            // the surface of its descendants instead.
                            decimal sumSurfaceChilds = GetSumSurfaceChilds(childs);

                            if (localization.Surface.Value < sumSurfaceChilds)
                            {
                                string message = localization.BuildingLocationType == BuildingLocationType.Barn ? "Core.Common.Localizations.Messages.BarnSurfaceLowerThanRooms" : "Core.Common.Localizations.Messages.RoomSurfaceLowerThanPens";

                                // surfaceFormatText becomes the format specifier of a composite
                                // format, so with "N2" the sum 12.5 is shown as "12.50" under an
                                // English current culture.
                                string extendedInfo = string.Format(CultureInfo.CurrentCulture, "{0:" + surfaceFormatText + "}", sumSurfaceChilds);

                                res.AddError(() => localization.Surface, BusinessErrorKindsCore.Localization.SurfaceLowerThanChilds, message, extendedInfo);
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Determines whether the subStage type is general subStage type.
        /// </summary>
        /// <param name="subStageType">Type of the sub stage.</param>
        /// <returns>
        ///   <c>true</c> if the subStageType is general else, <c>false</c>.
        /// </returns>
        public static bool IsGeneralSubStageType(SubStageType subStageType)
        {
            // Only the three general types return true; the specialised variants map to them
            // through GetGeneralSubStageType.
            return subStageType == SubStageType.Starting || subStageType == SubStageType.Growing || subStageType == SubStageType.Other;
        }

        /// <summary>
        /// Gets the general sub stage type corresponding to the sub stage type.
        /// </summary>
        /// <param name="subStageType">Type of the sub stage.</param>
        /// <returns>The general subStage type</returns>
        public static SubStageType GetGeneralSubStageType(SubStageType subStageType)
        {
            // Groups specialised sub-stages under their general type, for example
            // GrowingQuarantine gives Growing and Scrapping gives Other; Unknown and any value not
            // listed give Unknown.
            switch (subStageType)
            {
                case SubStageType.Other:
                case SubStageType.OtherHealing:
                case SubStageType.OtherQuarantine:
                case SubStageType.Scrapping:
                    return SubStageType.Other;

                case SubStageType.Growing:
                case SubStageType.GrowingHealing:
                case SubStageType.GrowingQuarantine:
                    return SubStageType.Growing;

                case SubStageType.Starting:
                case SubStageType.StartingFattening:
                case SubStageType.StartingHealing:
                case SubStageType.StartingNursing:
                case SubStageType.StartingQuarantine:
                    return SubStageType.Starting;

                default:
                    return SubStageType.Unknown;
            }
        }

        /// <summary>
        /// Gets the parent building location type; corresponding to the child building location type.
        /// </summary>
        /// <param name="childBuildingLocationType">Type of the child building location.</param>
        /// <returns> The parent building location type.</returns>
        public static BuildingLocationType GetParentBuildingLocationType(BuildingLocationType childBuildingLocationType)
        {
            // Goes one level up the hierarchy; a unit has no parent type, so Unit and any other
            // value give Unknown.
            switch (childBuildingLocationType)
            {
                case BuildingLocationType.Barn:
                    return BuildingLocationType.Unit;
                case BuildingLocationType.Room:
                    return BuildingLocationType.Barn;
                case BuildingLocationType.Penning:
                    return BuildingLocationType.Room;
            }

            return BuildingLocationType.Unknown;
        }

        /// <summary>
        /// Generates the last pen code from the first pen code.
        /// </summary>
        /// <param name="firstPenCode">The first pen code.</param>
        /// <param name="penNumber">The pen number.</param>
        /// <returns>
        /// The last pen code
        /// </returns>
        /// <remarks>
        /// Example with : firstPenCode = "A000", penNumber = 20
        /// The result will be "A019".
        /// </remarks>
        public static string GenerateLastPenCode(string firstPenCode, int penNumber)
        {
            // A null code, a code with no trailing digits, or a range that no longer fits the
            // digit width all yield an empty string.
            if (firstPenCode != null)
            {
                int digitNumberFirstPenCode = 0;

                // Counts the digits at the end of the code, stopping at the first non-digit from
                // the right; "A000" gives 3, "A1B" gives 0.
                for (int i = firstPenCode.Length - 1; i >= 0; i--)
                {
                    if (firstPenCode[i] >= '0' && firstPenCode[i] <= '9')
                    {
                        digitNumberFirstPenCode++;
                    }
                    else
                    {
                        break;
                    }
                }

                long firstDigitPart;

                // TryParse fails if the digit run is too long for a long, which also yields an
                // empty string.
                if (digitNumberFirstPenCode > 0 && Int64.TryParse(firstPenCode.Substring(firstPenCode.Length - digitNumberFirstPenCode), out firstDigitPart))
                {
                    // The largest number the same width can hold, 999 for three digits.
                    long maxValueDigit = (long)Math.Pow(10, digitNumberFirstPenCode) - 1;
                    // penNumber counts the first pen itself, hence the minus one: 0 + 20 - 1 = 19,
                    // giving "A019" for "A000" and 20 pens.
                    long sumWithPenNumber = firstDigitPart + penNumber - 1;

                    // Past the width the range is rejected rather than widened: "A995" with 10
                    // pens needs 1004, which is above 999, so the result is empty.
                    if (sumWithPenNumber <= maxValueDigit)
                    {
                        // The prefix is kept and the number is left-padded with zeros to the
                        // original digit width, so leading zeros survive.
                        return firstPenCode.Substring(0, firstPenCode.Length - digitNumberFirstPenCode) + sumWithPenNumber.ToString(CultureInfo.CurrentCulture).PadLeft(digitNumberFirstPenCode, '0');
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Generates the next pen code from the last pen code.
        /// </summary>
        /// <param name="lastPenCode">The last pen code.</param>
        /// <returns>The next pen code</returns>
        public static string GenerateNextPenCode(string lastPenCode)
        {
            // A count of 2 covers the given code and the one after it, so this returns the
            // successor: "A009" gives "A010", and "A999" gives an empty string.
            return GenerateLastPenCode(lastPenCode, 2);
        }

        /// <summary>
        /// Gets the number of existing pens.
        /// </summary>
        /// <param name="pens">The pens in database.</param>
        /// <param name="firstPenCode">First pen code.</param>
        /// <param name="penNumber">The pen number.</param>
        /// <returns>
        /// The number of existing pens.
        /// </returns>
        public static int GetExistingPenNumber(List<Localization> pens, string firstPenCode, int penNumber)
        {
            // Counts how many of the penNumber consecutive codes starting at firstPenCode already
            // belong to a pen. Example: with pens "A001" and "A003", firstPenCode "A000" and
            // penNumber 4 check A000 to A003 and return 2.
            int existingPens = 0;

            // pens must not be null; codes are compared with ordinary case-sensitive string
            // equality.
            List<string> penCodes = pens.Select(pen => pen.Code).ToList();

            string potentialPenCode = firstPenCode;

            for (int i = 0; i < penNumber; i++)
            {
                if (penCodes.Contains(potentialPenCode))
                {
                    existingPens++;
                }

                // Once the sequence runs past the digit width the next code is empty, and every
                // later candidate stays empty.
                potentialPenCode = GenerateNextPenCode(potentialPenCode);
            }

            return existingPens;
        }

        /// <summary>
        /// Gets the sum place number childs.
        /// </summary>
        /// <param name="childs">The childs.</param>
        /// <param name="childIdToIgnore">The child id to ignore.</param>
        /// <returns>The sum of place numbers</returns>
        public static int GetSumPlaceNumberChilds(List<Localization> childs, Guid? childIdToIgnore = null)
        {
            // A child's own place number takes precedence; only a child without one contributes
            // the sum of its own children, recursively. The child matching childIdToIgnore is
            // skipped along with its subtree, at any depth. Example: rooms with 30 places and with
            // no value, the latter holding pens of 10 and 15, sum to 55.
            int sum = 0;

            if (childs != null)
            {
                foreach (Localization child in childs)
                {
                    if (!childIdToIgnore.HasValue || !childIdToIgnore.Value.IsEqual(child.Id))
                    {
                        if (child.PlaceNumber.HasValue)
                        {
                            sum += child.PlaceNumber.Value;
                        }
                        else if (!EnumerableHelper.IsNullOrEmpty(child.Childs))
                        {
                            sum += GetSumPlaceNumberChilds(child.Childs, childIdToIgnore);
                        }
                    }
                }
            }

            return sum;
        }

        /// <summary>
        /// Gets the sum surface childs.
        /// </summary>
        /// <param name="childs">The childs.</param>
        /// <param name="childIdToIgnore">The child id to ignore.</param>
        /// <returns>The sum of surface</returns>
        public static decimal GetSumSurfaceChilds(List<Localization> childs, Guid? childIdToIgnore = null)
        {
            // Surface follows the same rule as GetSumPlaceNumberChilds: own surface first,
            // otherwise the children's, with the ignored id and its subtree left out; a null list
            // gives 0.
            decimal sum = 0;

            if (childs != null)
            {
                foreach (Localization child in childs)
                {
                    if (!childIdToIgnore.HasValue || !childIdToIgnore.Value.IsEqual(child.Id))
                    {
                        if (child.Surface.HasValue)
                        {
                            sum += child.Surface.Value;
                        }
                        else if (!EnumerableHelper.IsNullOrEmpty(child.Childs))
                        {
                            sum += GetSumSurfaceChilds(child.Childs, childIdToIgnore);
                        }
                    }
                }
            }

            return sum;
        }

        /// <summary>
        /// Determines whether the subStage type is compatible with the breeding event.
        /// </summary>
        /// <param name="kind">The breeding event kind.</param>
        /// <param name="subStageType">Type of the sub stage.</param>
        /// <returns>
        /// <c>true</c> if the subStage is compatible else, <c>false</c>.
        /// </returns>
        public static bool IsCompatibleBreedingSubStageTypeWithEvent(BreedingEventKind kind, SubStageType subStageType)
        {
            // Any event kind not listed, and any sub-stage not listed for it, gives false.
            // External moves allow the plain, healing and nursing starting types; creation, buy
            // and external birth also allow fattening and quarantine starts; slaughterhouse moves
            // and deaths allow only Starting and StartingFattening.
            bool res = false;

            switch (kind)
            {
                case BreedingEventKind.ExternalMove:
                    res = subStageType == SubStageType.Starting
                          || subStageType == SubStageType.StartingHealing
                          || subStageType == SubStageType.StartingNursing;
                    break;

                case BreedingEventKind.Creation:
                case BreedingEventKind.Buy:
                case BreedingEventKind.BirthFromExternal:
                    res = subStageType == SubStageType.Starting
                          || subStageType == SubStageType.StartingHealing
                          || subStageType == SubStageType.StartingNursing
                          || subStageType == SubStageType.StartingFattening
                          || subStageType == SubStageType.StartingQuarantine;
                    break;

                case BreedingEventKind.SlaughterHouseMove:
                    res = subStageType == SubStageType.Starting
                          || subStageType == SubStageType.StartingFattening;
                    break;

                case BreedingEventKind.Death:
                    res = subStageType == SubStageType.Starting
                          || subStageType == SubStageType.StartingFattening;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Gets the localization full path code.
        /// </summary>
        /// <param name="localizationId">The localization id.</param>
        /// <param name="localizations">The list of localizations.</param>
        /// <param name="maxLength">The max length of return string.</param>
        /// <returns>The localization code</returns>
        public static string GetFullPathCode(Guid localizationId, List<Localization> localizations, int? maxLength = null)
        {
            // An id not found in the list gives an empty string. Units show their name, barns show
            // only their own code, rooms add their barn's code and pens add room and barn codes,
            // as in "B1/R1/P12".
            string localizationCode = string.Empty;
            Localization localization = localizations.FirstOrDefault(item => item.Id.IsEqual(localizationId));
            if (localization != null)
            {
                if (localization.BuildingLocationType == BuildingLocationType.Unit)
                {
                    localizationCode = localization.Name;
                }
                else
                {
                    localizationCode = localization.Code;

                    if (localization.ParentId.HasValue)
                    {
                        if (localization.BuildingLocationType == BuildingLocationType.Room
                            || localization.BuildingLocationType == BuildingLocationType.Penning)
                        {
                            // The parent is searched in the same list, so a path only includes
                            // ancestors that are present in localizations.
                            Localization parentLocalization = localizations.FirstOrDefault(item => item.Id.IsEqual(localization.ParentId));
                            if (parentLocalization != null)
                            {
                                bool isTruncated = false;
                                // With maxLength set, a prefix that would make the result reach or
                                // exceed it is replaced by ".../". Example with maxLength 8:
                                // "R1/P12" has length 6 and is built, "B1/R1/P12" has length 9 so
                                // the result is ".../R1/P12"; the ellipsis form itself can exceed
                                // maxLength.
                                if (maxLength.HasValue && (parentLocalization.Code + "/" + localizationCode).Length >= maxLength.GetValueOrDefault())
                                {
                                    localizationCode = ".../" + localizationCode;
                                    isTruncated = true;
                                }
                                else
                                {
                                    localizationCode = parentLocalization.Code + "/" + localizationCode;
                                }

                                // Once the room level was truncated the barn is not looked up, so
                                // only one ".../" is ever added.
                                if (parentLocalization.ParentId.HasValue && localization.BuildingLocationType == BuildingLocationType.Penning && !isTruncated)
                                {
                                    Localization grandParentLocalization = localizations.FirstOrDefault(item => item.Id.IsEqual(parentLocalization.ParentId));
                                    if (grandParentLocalization != null)
                                    {
                                        if (maxLength.HasValue && (grandParentLocalization.Code + "/" + localizationCode).Length >= maxLength.GetValueOrDefault())
                                        {
                                            localizationCode = ".../" + localizationCode;
                                        }
                                        else
                                        {
                                            localizationCode = grandParentLocalization.Code + "/" + localizationCode;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return localizationCode;
        }
    }
}
