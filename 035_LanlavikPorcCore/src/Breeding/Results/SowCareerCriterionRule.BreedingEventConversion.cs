/*
 * Builds one sow's career event list from its production-unit identities and breeding events,
 * stamping each result with the given production unit, breeder, birth date and female sex. It
 * first adds an entry event from the first identity with a standard entry. It then adds an output
 * event from the first identity with a dated standard output, if there is one. Each breeding event
 * then yields one result, whose concrete type is chosen by its kind and, for weaning, by its
 * nature. The combined list is sorted by parity, then event date, then kind before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.SowSheets;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
	/// Provided classes for calcul sow career criterion.
	/// </summary>
    public static partial class SowCareerCriterionRule
    {
        /// <summary>
        /// Converts a list of breeding event to a list of sow career result breeding event.
        /// </summary>
        /// <param name="productionUnitId">production unit identifier</param>
        /// <param name="breederId">breeder indentifier</param>
        /// <param name="birthDate">birth date</param>
        /// <param name="productionUnitIdentities">sow production unit identities.</param>
        /// <param name="breedingEvents">breeding events</param>
        /// <returns></returns>
        public static List<SowCareerResultBreedingEvent> ConvertToSowCareerResultBreedingEvent(Guid productionUnitId, Guid breederId, DateTime? birthDate, List<SowSheetProductionUnitIdentity> productionUnitIdentities, List<SowSheetBreedingEvent> breedingEvents)
        {
            // Prevent null exceptions.

            if (productionUnitIdentities == null)
            {
                throw new ArgumentNullException("productionUnitIdentities");
            }

            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }

            // The insertion order is entry, then output, then breeding events in input order; only
            // the final sort rearranges them.
            var results = new List<SowCareerResultBreedingEvent>();

            /*
                Adds sow identity breeding event.
             */

            SowSheetProductionUnitIdentity sowSheetProductionUnitIdentity = productionUnitIdentities.FirstOrDefault(item => item.Entry.Nature == BreedingEventNature.EntryStandard);
            // The identity list must contain an identity whose entry has the standard-entry
            // nature, and that entry must carry a date. A missing match leaves the identity null
            // before its entry is read, and a null date fails the cast from the nullable date. A
            // null parity becomes 0, so such an event sorts ahead of every event with parity 1 or
            // more.
            SowCareerResultBreedingEvent breedingEvent = new SowCareerResultBreedingEvent
            {
                ProductionUnitId = productionUnitId,
                BreederId = breederId,
                Sex = Sex.Female,
                Id = sowSheetProductionUnitIdentity.Entry.Id,
                Parity = sowSheetProductionUnitIdentity.Entry.Parity.GetValueOrDefault(0),
                Kind = sowSheetProductionUnitIdentity.Entry.Kind,
                Nature = sowSheetProductionUnitIdentity.Entry.Nature,
                EventDate = (DateTime)sowSheetProductionUnitIdentity.Entry.EventDate,
                BirthDate = birthDate
            };
            // The entry result is stored by reference, so reusing the variable later does not
            // change this list item.
            results.Add(breedingEvent);

            // The search stops at the first match, and each identity it checks must have an output
            // that is a breeding event. An identity whose standard output has no date is passed
            // over, and the next identity is tried.
            SowSheetProductionUnitIdentity sheetProductionUnitIdentity = productionUnitIdentities.FirstOrDefault(item => (item.Output as SowSheetBreedingEvent).Nature == BreedingEventNature.OutputStandard && (item.Output as SowSheetBreedingEvent).EventDate.HasValue);
            // When no identity qualifies, no output event is added, and the result holds only the
            // entry and the converted breeding events.
            if (sheetProductionUnitIdentity != null)
            {
                // An output result can go into this list because its type is a kind of career
                // breeding event. It also copies the pregnancy state, which the other results do
                // not carry.
                results.Add(new SowCareerResultBreedingOutput
                {
                    Sex = Sex.Female,
                    ProductionUnitId = productionUnitId,
                    BreederId = breederId,
                    Id = (sheetProductionUnitIdentity.Output as SowSheetBreedingEvent).Id,
                    Parity = (sheetProductionUnitIdentity.Output as SowSheetBreedingEvent).Parity.GetValueOrDefault(0),
                    Kind = (sheetProductionUnitIdentity.Output as SowSheetBreedingEvent).Kind,
                    Nature = (sheetProductionUnitIdentity.Output as SowSheetBreedingEvent).Nature,
                    EventDate = (DateTime)(sheetProductionUnitIdentity.Output as SowSheetBreedingEvent).EventDate,
                    PregnancyState = sheetProductionUnitIdentity.Output.PregnancyState,
                    BirthDate = birthDate,
                });
            }

            // Each breeding event adds exactly one result. Its event date is cast from a nullable
            // value, so every event in the list must be dated.
            foreach (var sowSheetBreedingEvent in breedingEvents)
            {
                switch (sowSheetBreedingEvent.Kind)
                {
                    case BreedingEventKind.Abortion:
                        {
                            // An abortion-kind event must actually be an abortion sheet event.
                            // Otherwise the conversion yields null and reading its identifier
                            // throws.
                            var breedingAbortion = sowSheetBreedingEvent as SowSheetBreedingAbortion;
                            results.Add(new SowCareerResultBreedingAbortion
                            {
                                Sex = Sex.Female,
                                ProductionUnitId = productionUnitId,
                                BreederId = breederId,
                                Id = breedingAbortion.Id,
                                Parity = breedingAbortion.Parity.GetValueOrDefault(0),
                                Kind = breedingAbortion.Kind,
                                Nature = breedingAbortion.Nature,
                                EventDate = (DateTime)breedingAbortion.EventDate,
                                Runt = breedingAbortion.Runt,
                                BirthDate = birthDate,
                            });
                            break;
                        }
                    case BreedingEventKind.Farrowing:
                        {
                            // The litter counts and liveborn weight are copied as stored. Nothing
                            // here recomputes or checks them, so the total born is not derived
                            // from the liveborn, stillborn or mummified counts.
                            var breedingFarrowing = sowSheetBreedingEvent as SowSheetBreedingFarrowing;
                            results.Add(new SowCareerResultBreedingFarrowing
                            {
                                Sex = Sex.Female,
                                ProductionUnitId = productionUnitId,
                                BreederId = breederId,
                                Id = breedingFarrowing.Id,
                                Parity = breedingFarrowing.Parity.GetValueOrDefault(0),
                                Kind = breedingFarrowing.Kind,
                                Nature = breedingFarrowing.Nature,
                                EventDate = (DateTime)breedingFarrowing.EventDate,
                                LivebornNumber = breedingFarrowing.LivebornNumber,
                                StillbornNumber = breedingFarrowing.StillbornNumber,
                                TotalBornNumber = breedingFarrowing.TotalBornNumber,
                                MummifiedNumber = breedingFarrowing.MummifiedNumber,
                                MaleLivebornNumber = breedingFarrowing.MaleLivebornNumber,
                                FemaleLivebornNumber = breedingFarrowing.FemaleLivebornNumber,
                                AdoptedNumber = breedingFarrowing.AdoptedNumber,
                                RemovedNumber = breedingFarrowing.RemovedNumber,
                                DeadNumber = breedingFarrowing.DeadNumber,
                                KeptNumber = breedingFarrowing.KeptNumber,
                                LivebornTotalWeight = breedingFarrowing.LivebornTotalWeight,
                                BirthDate = birthDate,
                            });
                            break;
                        }
                    case BreedingEventKind.Weaning:
                        {
                            // Weaning is split by nature. An adoptive weaning carries adopted,
                            // removed and dead counts plus the average weaned age. Any other
                            // weaning nature carries a weaned-of count instead, and both keep the
                            // weaned-by count and total weight.
                            if (sowSheetBreedingEvent.Nature == BreedingEventNature.WeaningAdoptif)
                            {
                                // The adoptive-nature event must be an adoptive weaning sheet
                                // event for the conversion to succeed.
                                var breedingWeaning = sowSheetBreedingEvent as SowSheetBreedingAdoptiveWeaning;
                                results.Add(new SowCareerResultBreedingAdoptiveWeaning
                                {
                                    Sex = Sex.Female,
                                    ProductionUnitId = productionUnitId,
                                    BreederId = breederId,
                                    Id = breedingWeaning.Id,
                                    Parity = breedingWeaning.Parity.GetValueOrDefault(0),
                                    Kind = breedingWeaning.Kind,
                                    Nature = breedingWeaning.Nature,
                                    EventDate = (DateTime)breedingWeaning.EventDate,
                                    AdoptedNumber = breedingWeaning.AdoptedNumber,
                                    RemovedNumber = breedingWeaning.RemovedNumber,
                                    DeadNumber = breedingWeaning.DeadNumber,
                                    WeanedByNumber = breedingWeaning.WeanedByNumber,
                                    WeanedAverageAge = breedingWeaning.WeanedAverageAge,
                                    WeanedTotalWeight = breedingWeaning.WeanedTotalWeight,
                                    BirthDate = birthDate,
                                });
                            }
                            else
                            {
                                // Every non-adoptive weaning event must be a plain weaning sheet
                                // event for its counts to be read.
                                var breedingWeaning = sowSheetBreedingEvent as SowSheetBreedingWeaning;
                                results.Add(new SowCareerResultBreedingWeaning
                                {
                                    Sex = Sex.Female,
                                    ProductionUnitId = productionUnitId,
                                    BreederId = breederId,
                                    Id = breedingWeaning.Id,
                                    Parity = breedingWeaning.Parity.GetValueOrDefault(0),
                                    Kind = breedingWeaning.Kind,
                                    Nature = breedingWeaning.Nature,
                                    EventDate = (DateTime)breedingWeaning.EventDate,
                                    WeanedByNumber = breedingWeaning.WeanedByNumber,
                                    WeanedOfNumber = breedingWeaning.WeanedOfNumber,
                                    WeanedTotalWeight = breedingWeaning.WeanedTotalWeight,
                                    BirthDate = birthDate,
                                });
                            }
                            break;
                        }
                    // Every other kind keeps only the shared fields: identifiers, parity, kind,
                    // nature, date and birth date.
                    default:
                        {
                            
                            // A new object is assigned to the entry variable. The entry result
                            // added earlier stays unchanged in the list.
                            breedingEvent = new SowCareerResultBreedingEvent
                            {
                                Sex = Sex.Female,
                                ProductionUnitId = productionUnitId,
                                BreederId = breederId,
                                Id = sowSheetBreedingEvent.Id,
                                Parity = sowSheetBreedingEvent.Parity.GetValueOrDefault(0),
                                Kind = sowSheetBreedingEvent.Kind,
                                Nature = sowSheetBreedingEvent.Nature,
                                EventDate = (DateTime)sowSheetBreedingEvent.EventDate,
                                BirthDate = birthDate
                            };
                            results.Add(breedingEvent);
                            break;
                        }
                }
            }

            // Parity is compared first, so a parity-1 event dated later than a parity-2 event
            // still comes first. Within one parity, earlier dates lead. On the same date, the
            // lower kind value leads. LINQ ordering is stable, so results equal on all three keys
            // keep their insertion order, for example the entry before a same-day event of the
            // same kind.
            return results.OrderBy(item => item.Parity).ThenBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

        }
    }
}
