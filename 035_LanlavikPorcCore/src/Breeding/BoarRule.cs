using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding
{
    public static class BoarRule
    {
        /// <summary>
        /// Vérification âge lors d'un évènement "Premier mois (Entrée, premier accouplement)"
        /// </summary>
        /// <param name="birthDate">Date naissance</param>
        /// <param name="eventDate">Date evenement</param>
        /// <param name="eventKind">Type d'évènement</param>
        /// <param name="preferenceLimit"><see cref="PreferenceLimit"/> porteuse de l'âge minimum</param>
        /// <returns>BusinessResult courant</returns>
        public static BusinessResult CheckAgeAtEvent(DateTime birthDate, DateTime eventDate, BreedingEventKind eventKind, PreferenceLimit preferenceLimit)
        {
            if (preferenceLimit == null) { throw new ArgumentNullException("preferenceLimit"); }
            BusinessResult result = new BusinessResult();
            // TimeSpan.Days truncates to whole days and is negative when the event precedes the
            // birth date.
            int ageInDays = eventDate.Subtract(birthDate).Days;
            // The event kinds are tested independently, so Entry can add both a minimum and a
            // maximum age error to the same result.
            if (eventKind == BreedingEventKind.MaleFirstCovering)
            {
                // When the preference has no minimum, no first-covering age check is made.
                if (preferenceLimit.BoarFirstCoveringAgeMin.HasValue)
                {
                    if (ageInDays < preferenceLimit.BoarFirstCoveringAgeMin.Value)
                    {
                        result.AddError(BusinessErrorKindsCore.Animal.MaleFirstCoveringAgeMin, "Core.Breeding.Animal.ErrorMaleFirstCoveringAgeMin", new object[] { preferenceLimit.BoarFirstCoveringAgeMin.Value });
                    }
                }
            }
            if (eventKind == BreedingEventKind.Entry)
            {
                if (preferenceLimit.BreederEntryAgeMin.HasValue)
                {
                    if (ageInDays < preferenceLimit.BreederEntryAgeMin.Value)
                    {
                        result.AddError(BusinessErrorKindsCore.Animal.BreederEntryAgeMin, "Core.Breeding.Animal.ErrorBreederEntryAgeMin", new object[] { preferenceLimit.BreederEntryAgeMin.Value });
                    }
                }
            }
            // The maximum entry age is a fixed constant, unlike the minimums that come from
            // preferences, and it is checked even when BreederEntryAgeMin is null.
            if (eventKind == BreedingEventKind.Entry && ageInDays > Lanlavik.Porc.Core.Common.Constants.MaleEntryAgeMax)
            {
                result.AddError(BusinessErrorKindsCore.Animal.MaleEntryAgeMax, "Core.Breeding.Animal.ErrorMaleEntryAgeMax", new object[] { Lanlavik.Porc.Core.Common.Constants.MaleEntryAgeMax });
            }
            return result;
        }

        /// <summary>
        /// Récupérer le type du verrat
        /// </summary>
        /// <param name="entryDate">Date d'entrée</param>
        /// <param name="outputDate">Date de sortie</param>
        /// <param name="lastCoveringDate">Date dernière monte</param>
        /// <param name="isUsedBoarAI">Si verrat I.A.</param>
        /// <param name="date">Date d'évènement</param>
        /// <returns>Type de verrat</returns>
        public static BoarKind GetBoarKind(DateTime? entryDate, DateTime? outputDate, DateTime? lastCoveringDate, bool isUsedBoarAI, DateTime date)
        {
            // A non-AI boar without an entry date has no kind and falls into All.
            if (!isUsedBoarAI && !entryDate.HasValue)
            {
                return BoarKind.All;
            }
            if (!isUsedBoarAI)
            {
                return BoarKind.FromFarm;
            }
            else
            {
                if (isUsedBoarAI && !entryDate.HasValue)
                {
                    return BoarKind.FromAI;
                }
                // An AI boar counts as a farm boar while the date lies between entry and output
                // inclusive, or from entry onward when it has no output.
                if (isUsedBoarAI && entryDate.HasValue && DateHelper.IsGreaterThanOrEqualTo(date, entryDate))
                {
                    if (!outputDate.HasValue || DateHelper.IsLessThanOrEqualTo(date, outputDate))
                    {
                        return BoarKind.FromFarm;
                    }
                }
                // A farm stint that ended before this date is judged by the last covering instead:
                // re-evaluating at the covering date returns FromFarm when that covering fell
                // within entry..output. The equality test stops the recursion, since the second
                // call passes date equal to lastCoveringDate.
                if (outputDate.HasValue && DateHelper.IsGreaterThan(date, outputDate) && lastCoveringDate.HasValue && !DateHelper.IsEqualTo(date, lastCoveringDate.Value))
                {
                    return GetBoarKind(entryDate, outputDate, lastCoveringDate, isUsedBoarAI, lastCoveringDate.Value);
                }
                return BoarKind.FromAI;
            }
        }

        /// <summary>
        /// Récupérer le libellé du type de verrats pour la liste du cheptel.
        /// </summary>
        /// <param name="kind">Type de verrat.</param>
        /// <returns>Libellé.</returns>
        public static string GetLiveStockListBoarKindLabel(BoarKind kind)
        {
            switch (kind)
            {
                case BoarKind.FromFarm:
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.FarmBoar");
                case BoarKind.FromAI:
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.UsedAIBoar");
                // BoarKind.All and any other value get the All label.
                default:
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.All");
            }
        }

        /// <summary>
        /// Récupère le libellé du verrat.
        /// </summary>
        /// <param name="registerNo">Matricule du verrat</param>
        /// <param name="additionalNo">Numero supplementaire</param>
        /// <param name="name">Nom du verrat</param>
        /// <param name="kind">Type de verrat.</param>
        /// <returns></returns>
        public static string GetBoarLabel(string registerNo, string additionalNo, string name, BoarKind kind)
        {
            // Farm boars are shown by register number; the others by name, or the additional
            // number when the name is null or empty.
            if (kind == BoarKind.FromFarm)
            {
                return registerNo;
            }
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            return additionalNo;
        }

        /// <summary>
        /// Récupère le libellé du verrat.
        /// </summary>
        /// <param name="registerNo">Matricule du verrat.</param>
        /// <param name="additionalNo">Numéro supplémentaire.</param>
        /// <param name="name">Nom du verrat.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="outputDate">Date de sortie.</param>
        /// <param name="coveringDate">Date de monte.</param>
        /// <param name="isBoarAI">True : verrat IA.</param>
        /// <returns></returns>
        public static string GetBoarLabel(string registerNo, string additionalNo, string name, DateTime? entryDate, DateTime? outputDate, DateTime? coveringDate, bool isBoarAI)
        {
            if (!isBoarAI)
            {
                return registerNo;
            }
            if (isBoarAI && !entryDate.HasValue)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    return name;
                }
                return additionalNo;
            }
            // Mirrors GetBoarKind at the covering date: inside the farm stay the register number
            // is shown. A null covering date is passed on to DateHelper as is.
            if (DateHelper.IsGreaterThanOrEqualTo(coveringDate, entryDate))
            {
                if (!outputDate.HasValue || DateHelper.IsLessThanOrEqualTo(coveringDate, outputDate))
                {
                    return registerNo;
                }
            }
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            return additionalNo;
        }

        /// <summary>
        /// Détermine si le verrat du dépôt respecte les filtres de verrat.
        /// </summary>
        /// <param name="boar"><see cref="BoarLookup"/> verrat à controller.</param>
        /// <param name="filterDate">Filtre filterDate</param>
        /// <param name="bornSince">Filtre depuis combien de mois l'animal est né ?</param>
        /// <param name="breedId">Filtre BreedId</param>
        /// <param name="isUse">Filtre IsUse</param>
        /// <param name="boarFirstCoveringAgeMin">Préférence de l'âge minimum du premier accouplement.</param>
        /// <param name="today">Date du jour</param>
        /// <returns>True si controle Ok sinon false</returns>
        public static bool IsFilterBoarFarm(BoarLookup boar, DateTime? filterDate, int? bornSince, Guid? breedId, bool? isUse, int boarFirstCoveringAgeMin, DateTime today)
        {
            if (boar == null) { throw new ArgumentNullException("boar"); }
            // A farm boar must have an entry date on or before filterDate and no output date
            // earlier than filterDate; all later checks are nested, so any failure returns false.
            if (boar.EntryDate.HasValue && DateHelper.IsLessThanOrEqualTo(boar.EntryDate, filterDate))
            {
                if (!boar.OutputDate.HasValue || DateHelper.IsGreaterThanOrEqualTo(boar.OutputDate, filterDate))
                {
                    // The boar must have reached the minimum first-covering age at filterDate,
                    // e.g. birth 2020-01-01 plus 240 days gives 2020-08-28, so filterDate must be
                    // on or after that. No birth date passes.
                    if (!boar.BirthDate.HasValue || DateHelper.IsLessThanOrEqualTo(boar.BirthDate.Value.AddDays(boarFirstCoveringAgeMin), filterDate))
                    {
                        // bornSince keeps boars born within the last bornSince months of today,
                        // e.g. bornSince 6 with today 2020-07-10 keeps births on or after
                        // 2020-01-10. A boar with no birth date always passes.
                        if (!bornSince.HasValue || (!boar.BirthDate.HasValue || DateHelper.IsGreaterThanOrEqualTo(boar.BirthDate.Value.AddMonths(bornSince.Value), today)))
                        {
                            if (!breedId.HasValue || GuidHelper.IsEqual(boar.BreedId, breedId))
                            {
                                // A false or null isUse applies no filter; only true restricts to
                                // boars whose IsUse is true.
                                return ((isUse.GetValueOrDefault(false)) ? (boar.IsUse == isUse) : true);
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Détermine si le verrat IA respecte les filtres de verrat.
        /// </summary>
        /// <param name="boar"><see cref="BoarLookup"/> verrat à controller.</param>
        /// <param name="filterDate">Filtre filterDate</param>
        /// <param name="bornSince">Filtre depuis combien de mois l'animal est né ?</param>
        /// <param name="breedId">Filtre BreedId</param>
        /// <param name="isUse">Filtre IsUse</param>
        /// <param name="boarOrigin">Origine verrat.</param>
        /// <param name="boarFirstCoveringAgeMin">Âge minimum du premier accouplement.</param>
        /// <param name="centerAIThirdId">Identifiant tiers centre I.A.</param>
        /// <param name="farmAIId">Identifiant de l'élevage I.A.</param>
        /// <param name="today">Date du jour</param>
        /// <returns></returns>
        public static bool IsFilterBoarAI(BoarLookup boar, DateTime? filterDate, int? bornSince, Guid? breedId, bool? isUse, CoveringTypeBoarOrigin? boarOrigin, int boarFirstCoveringAgeMin, Guid? centerAIThirdId, Guid? farmAIId, DateTime today)
        {
            if (boar == null) { throw new ArgumentNullException("boar"); }
            // MaxValue means no end of availability when EndProductionDate is missing; it is never
            // passed to AddDays or AddMonths, so no overflow.
            DateTime endDate = DateTime.MaxValue;
            if (boar.EndProductionDate.HasValue)
            {
                // Fresh semen stays usable for BoarAIFreshDayInterval days after end of
                // production; any other or missing origin uses BoarAIFrozenMonthInterval months.
                if (boarOrigin.HasValue && boarOrigin == CoveringTypeBoarOrigin.Fresh)
                {
                    endDate = boar.EndProductionDate.Value.AddDays(Lanlavik.Porc.Core.Common.Constants.BoarAIFreshDayInterval);
                }
                else
                {
                    endDate = boar.EndProductionDate.Value.AddMonths(Lanlavik.Porc.Core.Common.Constants.BoarAIFrozenMonthInterval);
                }
            }
            // An AI boar passes only outside its farm stay (before entry or after output); a
            // missing output date becomes MaxValue, so a boar still on the farm counts only before
            // its entry date. Missing start production and birth dates become MinValue, so those
            // two checks pass.
            if (boar.IsBoarAI && DateHelper.IsLessThanOrEqualTo(boar.StartProductionDate.GetValueOrDefault(DateTime.MinValue), filterDate) && ((DateHelper.IsLessThan(filterDate, boar.EntryDate.GetValueOrDefault(DateTime.MaxValue)) || DateHelper.IsGreaterThan(filterDate, boar.OutputDate.GetValueOrDefault(DateTime.MaxValue)))) && DateHelper.IsGreaterThanOrEqualTo(endDate, filterDate) && DateHelper.IsLessThanOrEqualTo(boar.BirthDate.GetValueOrDefault(DateTime.MinValue).AddDays(boarFirstCoveringAgeMin), filterDate) && (!bornSince.HasValue || (!boar.BirthDate.HasValue || DateHelper.IsGreaterThanOrEqualTo(boar.BirthDate.Value.AddMonths(bornSince.Value), today))) && (!breedId.HasValue || GuidHelper.IsEqual(boar.BreedId, breedId)) && ((isUse.GetValueOrDefault(false)) ? (boar.IsUse == isUse) : true) && (!centerAIThirdId.HasValue || GuidHelper.IsEqual(boar.CenterAIThirdId, centerAIThirdId)) && (!farmAIId.HasValue || GuidHelper.IsEqual(boar.FarmAIId, farmAIId)))
            {
                return true;
            }
            return false;
        }
    }
}
