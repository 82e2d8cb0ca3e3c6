/*
 * Validates a localization follow-up filter and builds, from a dictionary of localizations, a map
 * that assigns each selected localization to the id of the localization heading its group at a
 * chosen grouping level. CreatingGroupingCode produces that map from localization id to group id.
 * GetListLocalizationGrouped reads the map back to list the localizations sharing one group id.
 * The class is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Common.Localizations;
using Localization = Lanlavik.Porc.Core.Common.Localizations.Localization;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
    /// <summary>
    /// Classe métier du suivi de localisation
    /// </summary>
    public static class LocalizationFollowUpRule
    {

        /// <summary>
        /// Méthode de vérification du filtre de suivi de localisation
        /// </summary>
        /// <param name="filter">filtre à vérifier</param>
        /// <returns>résultat de la vérification</returns>
        public static BusinessResult CheckFilterLocalizationFollowUp(FilterLocalizationFollowUp filter)
        {
            // Only a null filter throws; every other problem is added as an error to the returned
            // result, so callers must inspect it rather than catch exceptions.
            if (filter == null) { throw new ArgumentNullException("filter"); }

            BusinessResult result = new BusinessResult();

            // The period check runs only when both bounds are set, so an open start or end is
            // accepted; the comparison is requested with DateAndTime, so the time of day takes
            // part in it.
            if (filter.DateFrom.HasValue)
            {
                if (filter.DateTo.HasValue && filter.DateFrom.IsGreaterThan(filter.DateTo, DateComparisonType.DateAndTime))
                {
                    result.AddError(() => filter.DateTo, LocalizationFollowUp.FilterPeriodDateInvalid, "Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                }
            }

            // A null selection and an empty one are both errors; the two checks are independent,
            // so the result can carry two errors at once.
            if (filter.LocalizationIds.IsNullOrEmpty())
            {
                result.AddError(() => filter.LocalizationIds, LocalizationFollowUp.FilterLocalizationMandatory, "Core.Breeding.Results.LocalizationFollowUps.FilterLocalizationFollowUpControl.LocalizationMandatory");
            }

            return result;

        }

        /// <summary>
        /// Méthode d'initialisation des groupes de suivi de localisation
        /// </summary>
        /// <param name="localizationList">localizationList</param>
        /// <param name="selectedLocalizationIds">liste des id des localisations selectionnes</param>
        /// <param name="groupingCodeMode">groupingCodeMode</param>
        /// <returns>Dictionnaire des localisations et des groupes correspondants</returns>
        public static Dictionary<Guid, Guid> CreatingGroupingCode(Dictionary<Guid, Localization> localizationList, List<Guid> selectedLocalizationIds, LocalizationFollowUpGroupingKind groupingCodeMode)
        {
            if (localizationList == null) { throw new ArgumentNullException("localizationList"); }

            // Result map: the key is a kept selected localization, and the value is the id heading
            // its group, which can be the key itself, its parent or its grandparent.
            Dictionary<Guid, Guid> localizationGroups = new Dictionary<Guid, Guid>();
            // The int values only number groups and are copied to members; the code relies on this
            // dictionary for the already-grouped test and for the final filtering, and it is not
            // returned.
            Dictionary<Guid, int> groups = new Dictionary<Guid, int>();
            // Working copy of the selection, so entries dropped by the level test are not removed
            // from the caller's list; the final filter relies on those removals.
            List<Guid> selectedLocalizationIdsClone = new List<Guid>(selectedLocalizationIds);
            int cpt = 0;
            
            foreach (var localization in localizationList.Values)
            {
                //On initialise tous les parents avec le plus haut niveau de regroupement possible
                LocalizationFollowUpGroupingKind currentGroup = LocalizationFollowUpGroupingKind.None;
                // Only Parquet, Pen and LineCage map to a grouping level; any other building
                // location type, MaleCageRow included, stays at None.
                switch (localization.BuildingLocationType)
                {
                    case BuildingLocationType.Parquet:
                        currentGroup = LocalizationFollowUpGroupingKind.Parquet;
                        break;
                    case BuildingLocationType.Pen:
                        currentGroup = LocalizationFollowUpGroupingKind.Pen;
                        break;
                    case BuildingLocationType.LineCage:
                        currentGroup = LocalizationFollowUpGroupingKind.LineCage;
                        break;
                }
                // Unselected localizations get no entry of their own here; they appear only as
                // group values when a selected child pulls them in.
                if (selectedLocalizationIdsClone.Contains(localization.Id))
                {
                    //on supprime les localisations ayant un niveau inferieur au groupe d'affichage
                    if (currentGroup < groupingCodeMode)
                    {
                        selectedLocalizationIdsClone.Remove(localization.Id);
                        continue;
                    }
                    else if (!groups.ContainsKey(localization.Id))
                    {
                        //Le groupe d'affichage est le meme que level group ou il s'agit d'une localisation en localisation en MOINS
                        if (currentGroup == groupingCodeMode || (groupingCodeMode == LocalizationFollowUpGroupingKind.None && localization.BuildingLocationType == BuildingLocationType.MaleCageRow))
                        {
                            cpt++;
                            groups.Add(localization.Id, cpt);
                            localizationGroups.Add(localization.Id, localization.Id);
                        }
                        else if (groupingCodeMode == LocalizationFollowUpGroupingKind.None)
                        {
                            // ParentId must be set and the parent must be present in
                            // localizationList, or Value or the indexer throws.
                            Localization parent = localizationList[localization.ParentId.Value];
                            if (!groups.ContainsKey(parent.Id))
                            {
                                if (selectedLocalizationIdsClone.Contains(parent.Id))
                                {
                                    // A selected LineCage parent is folded into its grandparent
                                    // when the grandparent is selected too, so the child, its line
                                    // cage and the grandparent share one group.
                                    if (parent.BuildingLocationType == BuildingLocationType.LineCage)
                                    {
                                        Localization grandParent = localizationList[parent.ParentId.Value];
                                        if (!groups.ContainsKey(grandParent.Id))
                                        {
                                            // The counter advances before it is known whether the
                                            // grandparent or the parent will head the new group;
                                            // either way exactly one new number is used.
                                            cpt++;
                                            if (selectedLocalizationIdsClone.Contains(grandParent.Id))
                                            {
                                                groups.Add(grandParent.Id, cpt);
                                                localizationGroups.Add(grandParent.Id, grandParent.Id);
                                                groups.Add(parent.Id, groups[grandParent.Id]);
                                                localizationGroups.Add(parent.Id, localizationGroups[grandParent.Id]);
                                            }
                                            else
                                            {
                                                groups.Add(parent.Id, cpt);
                                                localizationGroups.Add(parent.Id, parent.Id);
                                            }
                                        }
                                        else
                                        {
                                            groups.Add(parent.Id, groups[grandParent.Id]);
                                            localizationGroups.Add(parent.Id, localizationGroups[grandParent.Id]);
                                        }
                                    }
                                    else
                                    {
                                        cpt++;
                                        groups.Add(parent.Id, cpt);
                                        localizationGroups.Add(parent.Id, parent.Id);
                                    }


                                    groups.Add(localization.Id, groups[parent.Id]);
                                    localizationGroups.Add(localization.Id, localizationGroups[parent.Id]);
                                }
                                else
                                {
                                    // Parent not selected: the localization heads its own group
                                    // rather than being attached to an unselected localization.
                                    cpt++;
                                    groups.Add(localization.Id, cpt);
                                    localizationGroups.Add(localization.Id, localization.Id);
                                }
                            }
                            else
                            {
                                // The parent was already grouped, for example through an earlier
                                // sibling, so the localization shares that group id.
                                groups.Add(localization.Id, groups[parent.Id]);
                                localizationGroups.Add(localization.Id, localizationGroups[parent.Id]);
                            }
                        }
                        else
                        {
                            // A grouping level is requested and this localization is not at it, so
                            // it climbs to its parent whether or not the parent is selected; group
                            // values can therefore name unselected localizations.
                            Localization parent = localizationList[localization.ParentId.Value];
                            if (!groups.ContainsKey(parent.Id))
                            {

                                // At Parquet level a LineCage parent is passed over for its
                                // grandparent. Example: R under line cage C under parquet P, mode
                                // Parquet, R selected and passing the level test: P gets a new
                                // group, C joins it, and R is recorded with group P.
                                if (parent.BuildingLocationType == BuildingLocationType.LineCage && groupingCodeMode == LocalizationFollowUpGroupingKind.Parquet)
                                {
                                    Localization grandParent = localizationList[parent.ParentId.Value];
                                    if (!groups.ContainsKey(grandParent.Id))
                                    {
                                        cpt++;
                                        groups.Add(grandParent.Id, cpt);
                                        localizationGroups.Add(grandParent.Id, grandParent.Id);
                                    }
                                    groups.Add(parent.Id, groups[grandParent.Id]);
                                    localizationGroups.Add(parent.Id, localizationGroups[grandParent.Id]);
                                }
                                else
                                {
                                    cpt++;
                                    groups.Add(parent.Id, cpt);
                                    localizationGroups.Add(parent.Id, parent.Id);
                                }
                            }
                            // Runs whether the parent was grouped just now or earlier, so the
                            // localization always inherits the parent's group id.
                            groups.Add(localization.Id, groups[parent.Id]);
                            localizationGroups.Add(localization.Id, localizationGroups[parent.Id]);
                        }
                    }
                }
            }

            // on garde les regroupements des localisations sélectionnées
            foreach (var group in groups.Keys)
            {
                // Removes entries whose key is not in the working selection: heads added only as
                // parents or grandparents, and entries dropped by the level test. Their ids can
                // remain as values; removal targets the other dictionary, so enumerating
                // groups.Keys is unaffected.
                if (!selectedLocalizationIdsClone.Contains(group))
                {
                    localizationGroups.Remove(group);
                }
            }


            return localizationGroups;
        }

        /// <summary>
        /// Récuperer la liste des localisations qui appartiennent au même regroupemlent
        /// </summary>
        /// <param name="localizationGroups">Dictionnaire(localisation,groupe)</param>
        /// <param name="groupingLocalizationId">Guid du localization group</param>
        /// <returns>Liste des Guid des localisaations</returns>
        public static List<Guid> GetListLocalizationGrouped(Dictionary<Guid, Guid> localizationGroups, Guid groupingLocalizationId)
        {
            // Inverse lookup over the map built by CreatingGroupingCode: a linear scan returning
            // every key whose value matches the group id, in dictionary enumeration order, or an
            // empty list when none matches.
            return localizationGroups.Where(item => GuidHelper.IsEqual(item.Value, groupingLocalizationId)).Select(item => item.Key).ToList();
        }
    }
}
