/*
 * Validates the filter of the tattooing and farrowing log, formats the log's comma-separated
 * tattoo numbers and its character-coded sex and status strings for display, and sums a list of
 * log rows into one total row. When the full-list flag is false, the formatters keep only the
 * first and last entries. When it is true, they keep every entry. Each entry goes on its own line.
 * All methods are static and share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>Classe des règles métier associées aux tatouages.</summary>
    public static class LogTattooingFarrowingRule
    {
        /// <summary>Vérifiction du filtre.</summary>
        /// <param name="filter">Filtre.</param>
        /// <returns>Erreur de vérification de la valeur de saisie.</returns>
        public static Data.BusinessResult CheckLogTattooingFarrowingFilter(FilterLogTattooingFarrowing filter)
        {
            // Errors are collected in this result rather than thrown, and the caller reads them
            // from the returned object.
            Data.BusinessResult result = new Data.BusinessResult();

            if (filter.ProductionUnitIds.IsEmpty())
            {
                result.AddError(() => filter.ProductionUnitIds, BusinessErrorKindsCore.ProductionUnitIdNeeded, "//Core.Common.Errors.ProductionUnitIdNeeded");
            }

            // The date check runs only while no error has been recorded, so a missing production
            // unit hides any date problem.
            if (result.IsSuccess)
            {
                if (filter.DateFrom != null)
                {
                    if (filter.DateTo != null)
                    {
                        // This applies only when both dates are set, and it compares calendar days
                        // alone: from the 10th to the 9th is an error, while the same day at
                        // different times passes.
                        if (DateHelper.IsLessThan(filter.DateTo.Value, filter.DateFrom.Value, DateComparisonType.DateOnly))
                        {
                            result.AddError(() => filter.DateTo, BusinessErrorKindsCore.FilterPeriodDateInvalid, "//Core.Breeding.Filters.FilterPeriod.InvalidDateTo");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>Obtention du formatage de la liste des no de tatouages.</summary>
        /// <param name="tattooingNoList">Liste des no de tatouages.</param>
        /// <param name="isSimpleList">Liste simple.</param>
        /// <returns>Liste des no de tatouages formatée.</returns>
        public static string GetTattooingNoListFmt(string tattooingNoList, bool isSimpleList)
        {
            // A null list throws, while an empty string skips all formatting and is returned
            // unchanged.
            if (tattooingNoList == null)
            {
                throw new ArgumentNullException("tattooingNoList");
            }

            string tattooingNoListFmt = tattooingNoList;
            if (tattooingNoListFmt.Length > 0)
            {
                if (isSimpleList)
                {
                    // Without a comma, the single number is returned as it is.
                    if (tattooingNoListFmt.IndexOf(',') >= 0)
                    {
                        // The simple form keeps only the first and last numbers. For example,
                        // "A,B,C" becomes "A", a new line, then "C", while "A,B" keeps both.
                        string first = tattooingNoListFmt.Substring(0, tattooingNoListFmt.IndexOf(','));
                        string last = tattooingNoListFmt.Substring(tattooingNoListFmt.LastIndexOf(',') + 1);
                        tattooingNoListFmt = first + Environment.NewLine + last;
                    }
                }
                else
                {
                    // The full form puts every number on its own line, so "A,B,C" becomes three
                    // lines.
                    tattooingNoListFmt = tattooingNoListFmt.Replace(",", Environment.NewLine);
                }
            }

            return tattooingNoListFmt;
        }

        /// <summary>Obtention du formatage de la liste des sexes.</summary>
        /// <param name="tattooingSexList">Liste des sexes.</param>
        /// <param name="isSimpleList">Liste simple.</param>
        /// <returns>Liste des sexes formatée.</returns>
        public static string GetTattooingSexListFmt(string tattooingSexList, bool isSimpleList)
        {
            // Each character is one sex code, converted to the Sex enum by GetValueOfEnum and
            // shown through its resource string. An empty string yields an empty result.
            char[] tattooingSexs = tattooingSexList.ToArray();
            string tattooingSexListFmt = string.Empty;

            for (int index = 0; index < tattooingSexs.Length; index++)
            {
                // The first code is always written. After it, the simple form appends only the
                // last code, so "MFM" gives two lines and a single code gives one line.
                if (index == 0)
                {
                    tattooingSexListFmt = tattooingSexs[index].ToString().GetValueOfEnum<Porc.Core.Breeding.Sex>().GetResourceString();
                }
                else
                {
                    if (isSimpleList)
                    {
                        // Last sex.
                        if (index == tattooingSexs.Length - 1)
                        {
                            tattooingSexListFmt += Environment.NewLine + tattooingSexs[index].ToString().GetValueOfEnum<Porc.Core.Breeding.Sex>().GetResourceString();
                        }
                    }
                    else
                    {
                        tattooingSexListFmt += Environment.NewLine + tattooingSexs[index].ToString().GetValueOfEnum<Porc.Core.Breeding.Sex>().GetResourceString();
                    }
                }
            }

            return tattooingSexListFmt;
        }

        /// <summary>Obtention du formatage de la liste des statuts de tatouages.</summary>
        /// <param name="tattooingStatusList">Liste des statuts de tatouages.</param>
        /// <param name="isSimpleList">Liste simple.</param>
        /// <returns>Liste des statuts de tatouages formatée.</returns>
        public static string GetTattooingStatusListFmt(string tattooingStatusList, bool isSimpleList)
        {
            // This works like the sex formatter, but each character is read as a TattooingStatus
            // code. The first status is always kept, and the simple form adds only the last one.
            char[] tattooingStatuss = tattooingStatusList.ToArray();
            string tattooingStatusListFmt = string.Empty;

            for (int index = 0; index < tattooingStatuss.Length; index++)
            {
                if (index == 0)
                {
                    tattooingStatusListFmt = tattooingStatuss[index].ToString().GetValueOfEnum<Logs.TattooingStatus>().GetResourceString();
                }
                else
                {
                    if (isSimpleList)
                    {
                        // Last TattooingStatus.
                        if (index == tattooingStatuss.Length - 1)
                        {
                            tattooingStatusListFmt += Environment.NewLine + tattooingStatuss[index].ToString().GetValueOfEnum<Logs.TattooingStatus>().GetResourceString();
                        }
                    }
                    else
                    {
                        tattooingStatusListFmt += Environment.NewLine + tattooingStatuss[index].ToString().GetValueOfEnum<Logs.TattooingStatus>().GetResourceString();
                    }
                }
            }

            return tattooingStatusListFmt;
        }

        /// <summary>Obtention du total.</summary>
        /// <param name="logTattooingFarrowings">Rapports liés à une semaine d'historique des tatouages/allaitements.</param>
        /// <returns>Le cumul sous la forme d'un rapport des rapports liés à une semaine d'historique des tatouages/allaitements.</returns>
        public static Core.Genetic.Logs.TattooingFarrowings.LogTattooingFarrowing GetTotal(List<LogTattooingFarrowing> logTattooingFarrowings)
        {
            // A null list throws. An empty list returns a fresh row that has no female liveborn
            // total.
            if (logTattooingFarrowings == null)
            {
                throw new ArgumentNullException("logTattooingFarrowings");
            }

            // Optimisation de la performance du calcul.
            int? femaleLivebornNumberTotal = null;

            // Rapport à retourner.
            LogTattooingFarrowing result = new LogTattooingFarrowing();
            foreach (var item in logTattooingFarrowings)
            {
                result.TotalBornNumber += item.TotalBornNumber;
                result.LivebornNumber += item.LivebornNumber;
                result.StillbornNumber += item.StillbornNumber;
                // Nullable counters treat null as zero on both sides. After one item the total is
                // therefore never null: two items with no mummified count give 0.
                result.MummifiedNumber = (result.MummifiedNumber ?? 0) + (item.MummifiedNumber ?? 0);
                result.MaleLivebornNumber = (result.MaleLivebornNumber ?? 0) + (item.MaleLivebornNumber ?? 0);
                // Only items that carry a female liveborn count take part in this total. Counts of
                // null, 3 and 5 give 8, while all null leaves the total null rather than 0.
                if (item.FemaleLivebornNumber.HasValue)
                {
                    femaleLivebornNumberTotal = (femaleLivebornNumberTotal ?? 0) + (item.FemaleLivebornNumber ?? 0);
                }

                result.AdoptedNumber += item.AdoptedNumber;
                result.RemovedNumber += item.RemovedNumber;
                // Kept and weaned counts follow the same null-as-zero rule as the mummified count.
                result.KeptNumber = (result.KeptNumber ?? 0) + (item.KeptNumber ?? 0);
                result.DeadNumber += item.DeadNumber;
                result.WeanedByNumber = (result.WeanedByNumber ?? 0) + (item.WeanedByNumber ?? 0);
                result.FemaleTattooingNumber += item.FemaleTattooingNumber;
                result.MaleTattooingNumber += item.MaleTattooingNumber;

                result.TattooingNumber += item.TattooingNumber;
                result.TattooingLivebornNumber += item.TattooingLivebornNumber;
                result.TattooingStillbornNumber += item.TattooingStillbornNumber;
            }

            // Nombre de femelles nées vivantes.
            result.FemaleLivebornNumberTotal = femaleLivebornNumberTotal;

            // The returned row is a new object, and the items in the input list are not modified.
            return result;
        }
    }
}
