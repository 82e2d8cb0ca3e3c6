/*
 * Validates the filter for the herd-state summary and computes that summary's figures in place
 * from the animals already held in the inventory entity. CheckLivestockInventoryFilter reports a
 * missing production unit through a BusinessResult instead of throwing. CalculateInventory
 * rebuilds eleven parity rows, adds a batch row the first time it meets a female whose batch is
 * not yet in the summary, then walks each animal once, raising herd-wide, per-parity and per-batch
 * counters. It ends by deriving the average inventory age and the per-parity female rates and by
 * sorting the batch rows by date. Herd-wide totals and pre-existing batch rows are not reset here,
 * so they grow from whatever values they already hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    /// <summary>
    /// Règles métier sur le mvt 52 synthèse de l'état du troupeau
    /// </summary>
    public static class LivestockInventoryRule
    {
        #region CheckLivestockInventoryFilter
        /// <summary>
        /// Teste la saisie du filtre pour l'édition de la synthèse de l'état du troupeau
        /// </summary>
        /// <param name="filter">Filtre</param>
        /// <returns>Résultat</returns>
        public static BusinessResult CheckLivestockInventoryFilter(FilterLivestockInventory filter)
        {
            // The result starts without errors, and the production unit check is the only one that
            // can add an error, so callers test this result rather than catching exceptions.
            BusinessResult r = new BusinessResult();

            // Teste la saisie de l'unité de production
            if (GuidHelper.IsNullOrEmpty(filter.ProductionUnitId))
            {
                // The expression names the filter property the error belongs to, next to the error
                // kind and the resource key of its message.
                r.AddError(() => filter.ProductionUnitId, BusinessErrorKindsCore.ProductionUnitIdNeeded, "//Core.Common.Errors.ProductionUnitIdNeeded");
            }

            return r;
        }
        #endregion

        #region CalculateInventory
        /// <summary>
        /// Calcule les totaux pour la synthèse de l'état du troupeau
        /// </summary>
        /// <param name="inventory">Synthèse de l'état du troupeau</param>
        /// <param name="batches">Liste des lots</param>
        /// <param name="preferenceInventory">Paramètres de l'édition</param>
        public static void CalculateInventory(EntityLivestockInventory inventory, List<Batch> batches, PreferenceLivestockInventory preferenceInventory)
        {
            if (inventory == null)
            {
                // Both checks run before the parity rows are cleared, so a rejected call leaves
                // the inventory unchanged; batches is not checked and is only read when a female's
                // batch row is missing.
                throw new ArgumentNullException("inventory");
            }

            if (preferenceInventory == null)
            {
                throw new ArgumentNullException("preferenceInventory");
            }

            // On crée les rangs
            inventory.Parities.Clear();
            // Age sum and count across every female with a known age, kept apart from the
            // per-parity figures so the herd-wide average is weighted by animal rather than by
            // row.
            int sumAge = 0;
            int numAge = 0;
            // Eleven rows, parities 0 to 10, added in order so that Parities[n] is the row for
            // parity n, which the indexing below relies on. When there are no animals, the
            // counters stay unset, which later keeps those rows out of the rate calculation.
            for (int i = 0; i <= 10; i++)
            {
                // S'il n'y a pas d'animaux c'est qu'il n'y avait pas de sorties/restants pour création des totaux à zéro
                if (inventory.Animals.IsNullOrEmpty())
                {
                    // Rang sans totaux
                    inventory.Parities.Add(new ParityLivestockInventory { Parity = i });
                }
                else
                {
                    // Si il y a au moins un animal, il y a au moins un sous-total à 0
                    inventory.Parities.Add(new ParityLivestockInventory
                        {
                            Parity = i,
                            FemaleTotal = 0,
                            ToCover = 0,
                            Nursing = 0,
                            InventoryAgeNumber = 0,
                            InventoryAgeSum = 0,
                            SucklingPigletsLeft = 0,
                            PregnancyPeriod1 = 0,
                            PregnancyPeriod2 = 0,
                            PregnancyPeriod3 = 0,
                            PregnancyPeriod4 = 0,
                            PregnancyPeriod5 = 0
                        });
                }
            }

            // On traite les animaux
            foreach (var animal in inventory.Animals)
            {
                // Création des lots absents de la synthèse
                if (animal.Sex == Sex.Female && !inventory.Batches.Exists(item => item.BatchId == (animal.BatchId.HasValue ? animal.BatchId.Value : Guid.Empty)))
                {
                    // Reached only for a female with no matching batch row; a female without a
                    // batch is matched against Guid.Empty, so all such females share one row.
                    if (animal.BatchId.HasValue)
                    {
                        // If the batch is not in the supplied list, no row is added, and the
                        // lookup further down returns null, so that female is left out of every
                        // batch counter but still counts in herd and parity totals.
                        Batch batch = batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, animal.BatchId.Value));
                        if (batch != null)
                        {
                            inventory.Batches.Add(new BatchLivestockInventory
                                                      {
                                                          BatchId = animal.BatchId.Value,
                                                          BatchName = batch.Name,
                                                          BatchEventDate = batch.EventDate,
                                                          FemaleTotal = 0,
                                                          Nursing = 0,
                                                          SucklingPigletsLeft = 0,
                                                          ParityOver = 0,
                                                          ToReform = 0,
                                                          ToReplace = 0,
                                                          ToCover = 0,
                                                          PregnancyPeriod1 = 0,
                                                          PregnancyPeriod2 = 0,
                                                          PregnancyPeriod3 = 0,
                                                          PregnancyPeriod4 = 0,
                                                          PregnancyPeriod5 = 0
                                                      });
                        }
                    }
                    else
                    {
                        // The shared row for females without a batch takes DateTime.MinValue, so
                        // the final date sort puts it first.
                        inventory.Batches.Add(new BatchLivestockInventory
                                                  {
                                                      BatchId = Guid.Empty,
                                                      BatchName = ApplicationResources.Instance.GetString("//Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.NoBatch"),
                                                      BatchEventDate = DateTime.MinValue,
                                                      FemaleTotal = 0,
                                                      Nursing = 0,
                                                      SucklingPigletsLeft = 0,
                                                      ParityOver = 0,
                                                      ToReform = 0,
                                                      ToReplace = 0,
                                                      ToCover = 0,
                                                      PregnancyPeriod1 = 0,
                                                      PregnancyPeriod2 = 0,
                                                      PregnancyPeriod3 = 0,
                                                      PregnancyPeriod4 = 0,
                                                      PregnancyPeriod5 = 0
                                                  });
                    }
                }

                // Verr
                if (animal.Sex == Sex.Male)
                {
                    // Males only raise the boar total and take no part in parity, batch, state or
                    // pregnancy figures.
                    inventory.TotalBoars++;
                }
                else
                {
                    // Truie
                    inventory.TotalFemales++;

                    // Any gilt status other than Cycled or NotCycled counts the female as a sow.
                    switch (animal.GiltStatus)
                    {
                        case GiltStatus.Cycled:
                            inventory.TotalCycledGilts++;
                            break;
                        case GiltStatus.NotCycled:
                            inventory.TotalNotCycledGilts++;
                            break;
                        default:
                            inventory.TotalSows++;
                            break;
                    }

                    // Rang bloqué à 10 pour regrouper les rangs supérieurs
                    int parity = System.Math.Min(animal.EventParity ?? 0, 10);

                    // The same Guid.Empty substitution as above, so this finds the row created or
                    // already present for this female, or null when her batch was not found.
                    BatchLivestockInventory batch = inventory.Batches.FirstOrDefault(item => item.BatchId == (animal.BatchId.HasValue ? animal.BatchId.Value : Guid.Empty));

                    // Only these three states are counted here; a female in any other state still
                    // counts in the totals, the age figures, the old, cull and replace figures and
                    // the pregnancy periods that follow.
                    switch (animal.PhysiologicalHerd)
                    {
                        case PhysiologicalHerd.ToCover:
                            inventory.TotalToCover++;

                            // The parity was capped at 10 just above and a missing parity counts
                            // as 0, so the index always falls within the eleven rows.
                            inventory.Parities[parity].ToCover++;
                            if (batch != null)
                            {
                                batch.ToCover++;
                            }

                            // Splits the females to cover by the same gilt and sow rule used for
                            // the overall female counts.
                            switch (animal.GiltStatus)
                            {
                                case GiltStatus.Cycled:
                                    inventory.TotalCycledGiltsToCover++;
                                    break;
                                case GiltStatus.NotCycled:
                                    inventory.TotalNotCycledGiltsToCover++;
                                    break;
                                default:
                                    inventory.TotalSowsToCover++;
                                    break;
                            }
                            break;
                        // Pregnant females are counted herd-wide only; no parity or batch counter
                        // exists for this state.
                        case PhysiologicalHerd.Pregnant:
                            inventory.TotalPregnant++;
                            break;
                        case PhysiologicalHerd.Nursing:
                            inventory.TotalNursing++;

                            inventory.Parities[parity].Nursing++;
                            if (batch != null)
                            {
                                batch.Nursing++;
                            }

                            // A missing piglet count adds zero to the herd total.
                            inventory.TotalSucklingPigletsLeft += animal.SucklingPigletsLeft ?? 0;
                            inventory.Parities[parity].SucklingPigletsLeft += animal.SucklingPigletsLeft;
                            if (batch != null)
                            {
                                batch.SucklingPigletsLeft += animal.SucklingPigletsLeft;
                            }
                            break;
                    }

                    // Every female is counted in her parity row and, when one was found, in her
                    // batch row, whatever her physiological state.
                    inventory.Parities[parity].FemaleTotal++;
                    if (batch != null)
                    {
                        batch.FemaleTotal++;
                    }

                    // Females without an age are left out of both the sum and the count, so they
                    // do not pull the averages toward zero.
                    if (animal.InventoryAge.HasValue)
                    {
                        sumAge += animal.InventoryAge.Value;
                        inventory.Parities[parity].InventoryAgeSum += animal.InventoryAge.Value;
                        numAge++;
                        inventory.Parities[parity].InventoryAgeNumber++;
                    }

                    // Réformes ou Fin de cycle
                    if (batch != null)
                    {
                        // Rang de vieille truie atteint
                        if (animal.EventParity.HasValue && animal.EventParity.Value >= Constants.InventoryParityFromWhichSowsAreOld)
                        {
                            // Counts females whose parity has reached the threshold at which sows
                            // are considered old; a missing parity never counts.
                            batch.ParityOver++;
                        }

                        // A reformer
                        if (animal.ToCull)
                        {
                            // Females flagged for culling.
                            batch.ToReform++;
                        }

                        // A remplacer
                        if (animal.ToCull || (animal.EventParity.HasValue && animal.EventParity.Value >= Constants.InventoryParityFromWhichSowsAreOld))
                        {
                            // Union of the two cases above, so a female both to cull and old
                            // counts once here. For example, a culled female at or above the
                            // threshold gives ToReform 1, ParityOver 1 and ToReplace 1.
                            batch.ToReplace++;
                        }
                    }

                    // Période de gestation 1
                    if (animal.PregnancyDuration <= preferenceInventory.PregnancyPeriod1LastDayNo)
                    {
                        // The pregnancy period test is applied to every female, not just those in
                        // the Pregnant state. Each period covers the days after the previous limit
                        // up to its own last day. For example, with limits 30, 60, 90 and 110, a
                        // duration of 45 fails the first test and lands in period 2.
                        inventory.TotalPregnancyPeriod1++;
                        inventory.Parities[parity].PregnancyPeriod1++;
                        if (batch != null)
                        {
                            batch.PregnancyPeriod1++;
                        }
                    }
                    else
                    {
                        // Période de gestation 2
                        if (animal.PregnancyDuration > preferenceInventory.PregnancyPeriod1LastDayNo && animal.PregnancyDuration <= preferenceInventory.PregnancyPeriod2LastDayNo)
                        {
                            inventory.TotalPregnancyPeriod2++;
                            inventory.Parities[parity].PregnancyPeriod2++;
                            if (batch != null)
                            {
                                batch.PregnancyPeriod2++;
                            }
                        }
                        else
                        {
                            // Période de gestation 3
                            if (animal.PregnancyDuration > preferenceInventory.PregnancyPeriod2LastDayNo && animal.PregnancyDuration <= preferenceInventory.PregnancyPeriod3LastDayNo)
                            {
                                inventory.TotalPregnancyPeriod3++;
                                inventory.Parities[parity].PregnancyPeriod3++;
                                if (batch != null)
                                {
                                    batch.PregnancyPeriod3++;
                                }
                            }
                            else
                            {
                                // Période de gestation 4
                                if (animal.PregnancyDuration > preferenceInventory.PregnancyPeriod3LastDayNo && animal.PregnancyDuration <= preferenceInventory.PregnancyPeriod4LastDayNo)
                                {
                                    inventory.TotalPregnancyPeriod4++;
                                    inventory.Parities[parity].PregnancyPeriod4++;
                                    if (batch != null)
                                    {
                                        batch.PregnancyPeriod4++;
                                    }
                                }
                                else
                                {
                                    // Période de gestation 5
                                    if (animal.PregnancyDuration >= preferenceInventory.PregnancyPeriod4LastDayNo)
                                    {
                                        // With ascending limits, this branch is reached only when
                                        // the duration exceeds the fourth limit, so the test holds
                                        // and period 5 takes every longer duration.
                                        inventory.TotalPregnancyPeriod5++;
                                        inventory.Parities[parity].PregnancyPeriod5++;
                                        if (batch != null)
                                        {
                                            batch.PregnancyPeriod5++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Age moyen à l'inventaire en mois
            inventory.AverageInventoryAges = numAge != 0 ? (decimal?)BreederRule.GetMonthsFromDays((decimal)sumAge / numAge, 1) : null;

            // Taux par rang
            if (inventory.TotalFemales > 0)
            {
                // Rates are computed only when there is at least one female, which also avoids
                // dividing by zero.
                foreach (var pLine in inventory.Parities)
                {
                    // Rows whose total was never set, as in the case with no animals, get no rate.
                    if (pLine.FemaleTotal.HasValue)
                    {
                        // Share of all females, in percent, to one decimal. For example, 12
                        // females in a row out of 48 gives 12 / 48 × 100 = 25.0.
                        pLine.FemaleRate = Math.Round(Math.RoundKind.Near, (decimal)pLine.FemaleTotal.Value / inventory.TotalFemales * 100, 1);
                    }
                }
            }

            // Tri des lots par date
            inventory.Batches = inventory.Batches.OrderBy(item => item.BatchEventDate).ToList();
        }
        #endregion
    }
}
