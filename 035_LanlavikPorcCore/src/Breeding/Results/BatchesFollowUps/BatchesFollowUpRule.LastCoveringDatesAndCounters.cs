using System;
using System.Collections.Generic;

using Lanlavik;

using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Cockpits;

using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    /// <summary>
    /// Règles de calculs sur les suivi des lots.
    /// </summary>
    public static partial class BatchesFollowUpRule
    {
        #region GetLastCoveringDates

        /// <summary>
        /// Méthode de récupération des dates de dernières de saillies
        /// pour chaque bande
        /// </summary>
        /// <param name="breedingEvents"></param>
        /// <param name="productionUnitId"></param>
        /// <param name="defaultValue">Valeur par défaut pour la première date</param>
        /// <returns>Liste de 2 éléments :
        /// La première est la date de dernière saillie productive (peut être NULL)
        /// La seconde est soit la date de saillie improductive sinon celle de la première saillie</returns>
        public static List<DateTime> GetLastCoveringDates(List<SowCareerResultBreedingEvent> breedingEvents,
                                                            Guid productionUnitId, DateTime defaultValue)
        {
            // A null list is rejected, but an empty list is accepted and gives defaultValue twice.
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }
            // cd is the last productive covering date, ccd the last unproductive covering that
            // ended in a closing farrowing.
            DateTime? cd = null;
            DateTime? ccd = null;
            Guid? breederId = null;
            int? parity = null;
            // Holds the last covering seen for the current breeder and parity; it counts as
            // unproductive only once a closing farrowing follows it.
            DateTime? lastUnproductiveFecundation = null;
            foreach (SowCareerResultBreedingEvent breedingEvent in breedingEvents)
            {
                //la saillie doit être du lot parcouru
                if (GuidHelper.IsEqual(breedingEvent.ProductionUnitId, productionUnitId))
                {
                    //cas de saillie sur plusieurs éleveurs
                    if (!GuidHelper.IsEqual(breederId, breedingEvent.BreederId)
                        || parity != breedingEvent.Parity)
                    {
                        // A new breeder or parity starts a new covering session, so a covering
                        // from the previous session must not be paired with this one's farrowing.
                        breederId = breedingEvent.BreederId;
                        parity = breedingEvent.Parity;
                        //on reinitialise systématiquement
                        lastUnproductiveFecundation = null;
                    }

                    // Only coverings recorded inside the production unit count; others fall to the
                    // farrowing branch and are ignored there unless they close a session.
                    if (breedingEvent.Kind == BreedingEventKind.Fecundation
                        && breedingEvent.EventInUP)
                    {
                        //c'est une saillie
                        lastUnproductiveFecundation = breedingEvent.EventDate;
                        // Only the latest productive covering is kept, so events need not arrive
                        // in date order for this date.
                        if (cd == null || DateHelper.IsLessThan(cd.Value, breedingEvent.EventDate))
                        {
                            //c'est forcément une saillie productive
                            //on ne récupère que l'information productive
                            cd = breedingEvent.EventDate;
                        }
                    }
                    else if (lastUnproductiveFecundation != null //une saillie improductive a été enregistrée
                        && breedingEvent.Kind == BreedingEventKind.Farrowing //c'est une mise bas
                        && breedingEvent.Nature == BreedingEventNature.ClosureTerminating //fin de session
                        )
                    {
                        //on ne tient compte que de la dernière
                        if (ccd == null || DateHelper.IsGreaterThan(lastUnproductiveFecundation.Value, ccd))
                        {
                            // The value is not cleared after use, so several closing farrowings in
                            // one session give the same covering date.
                            ccd = lastUnproductiveFecundation;
                        }
                    }
                }
            }

            // A unit with no productive covering takes defaultValue as its first date, and the
            // second date falls back to that same value when no closing farrowing followed an
            // unproductive covering.
            cd = cd ?? defaultValue;
            return new List<DateTime>()
                       {
                           cd.Value,
                           ccd ?? cd.Value
                       };
        }
        #endregion GetLastCoveringDates

        #region lancement du calcul du nombre de truies par période et par lot ==> Calcul des criteres sur la page Suivi des lots
        public static BatchResultSemiElaboratedCriteria CalculationBatchCriteriaCounters(DateTime today,
                                                                                         Boolean isBatchManagement,
                                                                                         List<SowCareerResultBreedingEvent> events,
                                                                                         List<Batch> batches,
                                                                                         Dictionary<DateTime?, DateTime?> periods,
                                                                                         Boolean breederDetail,
                                                                                         PreferenceLimit preferenceLimit,
                                                                                         PreferenceAverageValue preferenceAverageValue)
        {
            // Delegates to the full overload with every optional filter set to null or false.
            return CalculationBatchCriteriaCounters(today, isBatchManagement, events, batches, periods, breederDetail, preferenceLimit, preferenceAverageValue, null, false, null, null, null, null, null, null, null);
        }
        #endregion
    }
}
