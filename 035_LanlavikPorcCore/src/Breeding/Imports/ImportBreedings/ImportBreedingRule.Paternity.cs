/*
 * Propagates paternity, parity and breed code across imported tattooings, and reconciles them with
 * their farrowing and insemination events, the male and female statements, and the cross-breed
 * table. ControlAndUpdatePaternity sorts the tattooings so that rows sharing a BreedingEventId are
 * consecutive. It resolves the first row of each run against the farrowing event. It then copies
 * that row's results to the rest of the run through local state kept across loop iterations.
 * Resolving the first row can rewrite the boars on the farrowing and insemination events, move
 * covering counts between boars in the males statement, and create or update a cross-breed entry.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    using DocumentFormat.OpenXml.Spreadsheet;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Genetic.Lists;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///     La règle sur les paternités.
    /// </summary>
    public static partial class ImportBreedingRule
    {
        /// <summary>
        ///     The control and update paternity.
        /// </summary>
        /// <param name="events">
        ///     The events.
        /// </param>
        /// <param name="tattooings">
        ///     The tattooings.
        /// </param>
        /// <param name="males">
        ///     The males.
        /// </param>
        /// <param name="females">
        ///     The females.
        /// </param>
        /// <param name="crossBreeds">
        ///     The cross breeds.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="events" /> is <c>null</c>.
        ///     <para>-or-</para>
        ///     <para>
        ///         <paramref name="males" /> is <c>null</c>.
        ///     </para>
        ///     <para>-or-</para>
        ///     <para>
        ///         <paramref name="females" /> is <c>null</c>.
        ///     </para>
        ///     <para>-or-</para>
        ///     <para>
        ///         <paramref name="crossBreeds" /> is <c>null</c>.
        ///     </para>
        /// </exception>
        public static void ControlAndUpdatePaternity(
            Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> events, 
            List<ImportBreedingTattooing> tattooings, 
            Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males, 
            Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> females, 
            Dictionary<ImportBreedingCrossBreedIndex, ImportBreedingCrossBreed> crossBreeds)
        {
            // Check parameters.
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }

            if (males == null)
            {
                throw new ArgumentNullException("males");
            }

            if (females == null)
            {
                throw new ArgumentNullException("females");
            }

            if (crossBreeds == null)
            {
                throw new ArgumentNullException("crossBreeds");
            }

            // Etat de parité par truie (on en profite pour sauvegarder le dernier code personnalisé par femelle pour la notifier dans l'évènement 88 au cas où).
            Guid? breedingEventId = null;
            // These locals carry the state of the current run from its first tattooing to the
            // following ones. hasChanged means the father was taken from a single boar on the
            // event. hasChangedBreedCode means the breed code came from a cross-breed.
            // updateEvent88 means the run's cross-breed entry must be flagged for each later
            // tattooing.
            bool hasChanged = false, hasChangedBreedCode = false, updateEvent88 = false;
            // Along with dadyBreederId and dadyBreedCode, this holds the father resolved on the
            // run's first tattooing, which is then pushed to later tattooings whose father
            // differs.
            string dadyCodeAnimal = string.Empty;
            Guid? dadyBreederId = null;
            string dadyBreedCode = null;
            string breedCode = null;
            // The current tattooing's animal code and sex are kept here so that the matching male
            // or female statement can be found when its father is overwritten.
            string codeAnimal = string.Empty;
            Sex? sex = null;
            // Farrowing parity read from the farrowing event of the run's first tattooing, or 0
            // when that event is not found or has no parity.
            int parity = 0;
            // Snapshot of the farrowing event's four boar slots, taken before any rewrite, so that
            // the old boars' covering counters can still be decremented after the event has been
            // changed.
            string codeNoBoar1 = null;
            string breedCodeBoar1 = null;
            Guid? idNoBoar1 = null;
            string codeNoBoar2 = null;
            Guid? idNoBoar2 = null;
            string codeNoBoar3 = null;
            Guid? idNoBoar3 = null;
            string codeNoBoar4 = null;
            Guid? idNoBoar4 = null;
            // Fertilising covering date of the farrowing event, used to find the matching
            // insemination event and as the date given to the new father's covering range.
            DateTime? coveringDate = null;
            // Only read in the branch that sets it to true at its start, so its value from an
            // earlier run never leaks into the decision.
            bool updateCovering = false;

            // For a run whose updateEvent88 is set, this ends up as the entry stored in
            // crossBreeds: either the existing entry or the new one added to the dictionary. This
            // means later tattooings in the run flag that same stored object.
            ImportBreedingCrossBreed crossBreed = new ImportBreedingCrossBreed();
            ImportBreedingTattooing tattooing = new ImportBreedingTattooing();
            // OrderBy is stable, so this makes all tattooings of one breeding event consecutive.
            // Within an event, those with a BreederId come first because false sorts before true.
            // The first row of a run is the one whose father, breed code and parity are resolved
            // and then shared.
            tattooings = tattooings.OrderBy(item => item.BreedingEventId).ThenBy(item => item.BreederId.IsNullOrEmpty()).ToList();
            for (int i = 0; i < tattooings.Count; i++)
            {
                // A tattooing continues the current run only when breedingEventId is set and equal
                // to its own BreedingEventId. Otherwise it starts a new run in the else branch. A
                // tattooing whose BreedingEventId IsNullOrEmpty therefore always starts a run of
                // its own.
                tattooing = tattooings[i];

                // Recherche du paramètre et maj de la paternité.
                if (!breedingEventId.IsNullOrEmpty() && breedingEventId.IsEqual(tattooing.BreedingEventId))
                {
                    // Renseignement de l'état de parité.
                    codeAnimal = tattooing.CodeAnimal;
                    sex = tattooing.Sex;
                    // Later tattooings in a run take the parity resolved on the run's first
                    // tattooing, without any new event lookup.
                    tattooing.ParityFarrowing = parity;

                    // Renseignement de la paternité.
                    if (hasChanged || !tattooing.DadyBreederId.IsEqual(dadyBreederId))
                    {
                        // A tattooing keeps a father it already has when it is a renewal, sold, or
                        // an AI boar. A tattooing without a father always receives the run's
                        // father. Note that the run's father can be null when the first row found
                        // no farrowing event, so this can also clear values.
                        if ((!tattooing.IsRenewal && !tattooing.IsSold && !tattooing.IsBoarAI) || tattooing.DadyBreederId.IsNullOrEmpty())
                        {
                            // The father is overwritten only when the first row took it from a
                            // single boar (hasChanged) or when this tattooing's father differs
                            // from the run's father.
                            tattooing.DadyCodeAnimal = dadyCodeAnimal;
                            tattooing.DadyBreederId = dadyBreederId;
                            tattooing.DadyBreedCode = dadyBreedCode;

                            if (sex == Sex.Female)
                            {
                                // Statement keys use the animal code right-padded to
                                // Constants.AdditionalNoMaxLength, so a lookup with an unpadded
                                // code would miss. The statement of the tattooed animal itself
                                // gets the new father code.
                                ImportBreedingFarmCodeIndex key = new ImportBreedingFarmCodeIndex
                                {
                                    FarmId = tattooing.FarmId, 
                                    Code = codeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                };
                                if (females.ContainsKey(key))
                                {
                                    females[key].DadyCodeAnimal = dadyCodeAnimal;
                                }
                            }
                            else
                            {
                                // Any sex other than Female, including a null sex, is treated as
                                // male and looked up in the males statement.
                                ImportBreedingFarmCodeIndex key = new ImportBreedingFarmCodeIndex
                                                                           {
                                                                               FarmId = tattooing.FarmId, 
                                                                               Code = codeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                                                           };
                                if (males.ContainsKey(key))
                                {
                                    males[key].DadyCodeAnimal = dadyCodeAnimal;
                                }
                            }
                        }
                    }

                    // Renseignement de la papillonne.
                    if (hasChangedBreedCode || (tattooing.BreedCode.IsNullOrEmpty() && breedCode.IsNotNullOrEmpty()))
                    {
                        // The run's breed code is forced when the first row derived it from a
                        // cross-breed, and otherwise is only filled in where this tattooing has
                        // none.
                        tattooing.BreedCode = breedCode;
                    }

                    // The run's cross-breed entry records that tattooings of this sex exist and is
                    // made visible. This is the same object handled on the first row.
                    if (updateEvent88)
                    {
                        if (sex == Sex.Female)
                        {
                            crossBreed.FemalesTattooing = true;
                        }
                        else
                        {
                            crossBreed.MalesTattooing = true;
                        }

                        crossBreed.Visible = true;
                    }
                }
                else
                {
                    // Initialiser.
                    hasChanged = false;
                    // A new run starts: all state from the previous run is cleared before this
                    // first tattooing is resolved.
                    hasChangedBreedCode = false;
                    updateEvent88 = false;
                    parity = 0;
                    dadyCodeAnimal = null;
                    dadyBreederId = null;
                    dadyBreedCode = null;
                    // breedCode starts as the tattooing's own breed code and is replaced by a
                    // cross-breed's child code only when this value is empty.
                    breedCode = tattooing.BreedCode;
                    // A fresh detached object, so that when no cross-breed applies to this run,
                    // the flags set by later rows do not touch the previous run's entry.
                    crossBreed = new ImportBreedingCrossBreed();

                    // ----------------------------
                    // L'évènement actuel.
                    // ----------------------------
                    ImportBreedingEventIndex index = new ImportBreedingEventIndex
                    {
                        FarmId = tattooing.FarmId, 
                        BreederId = tattooing.MamyBreederId.GetValueOrDefault(), 
                        EventDate = tattooing.BirthDate, 
                        Kind = BreedingEventKind.Farrowing
                    };
                    // The farrowing event is found by farm, mother, birth date and Farrowing kind.
                    // A missing MamyBreederId becomes Guid.Empty in the key. When nothing matches,
                    // parity stays 0 and the run has no father.
                    if (events.ContainsKey(index))
                    {
                        ImportBreedingEvent item = events[index];

                        // Renseignement de l'état de parité.
                        parity = item.EventParity.GetValueOrDefault();

                        // Renseignement de la paternité.
                        codeNoBoar1 = item.CodeNoBoar1;
                        // These slots are copied before the event can be rewritten below. The
                        // decrement step relies on them still naming the old boars.
                        breedCodeBoar1 = item.BreedCodeBoar1;
                        idNoBoar1 = item.IdNoBoar1;
                        codeNoBoar2 = item.CodeNoBoar2;
                        idNoBoar2 = item.IdNoBoar2;
                        codeNoBoar3 = item.CodeNoBoar3;
                        idNoBoar3 = item.IdNoBoar3;
                        codeNoBoar4 = item.CodeNoBoar4;
                        idNoBoar4 = item.IdNoBoar4;
                        // When the tattooing has no father of its own, it is inferred from the
                        // event, and the event is left unchanged.
                        if (tattooing.DadyBreederId.IsNullOrEmpty())
                        {
                            if (idNoBoar1.IsNullOrEmpty())
                            {
                                // With no boar id on the event, only the first boar's breed code
                                // is taken as the father's breed code, and no father animal or id
                                // is set.
                                tattooing.DadyBreedCode = breedCodeBoar1;
                            }
                            else if (idNoBoar2.IsNullOrEmpty())
                            {
                                // Exactly one boar id on the event means the father is certain.
                                // When idNoBoar2 is set (several boars), the father stays unknown.
                                tattooing.DadyCodeAnimal = codeNoBoar1;
                                tattooing.DadyBreederId = idNoBoar1;
                                tattooing.DadyBreedCode = breedCodeBoar1;

                                if (tattooing.Sex == Sex.Female)
                                {
                                    ImportBreedingFarmCodeIndex key = new ImportBreedingFarmCodeIndex
                                    {
                                        FarmId = tattooing.FarmId, 
                                        Code = tattooing.CodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                    };
                                    if (females.ContainsKey(key))
                                    {
                                        females[key].DadyCodeAnimal = tattooing.DadyCodeAnimal;
                                    }
                                }
                                else
                                {
                                    ImportBreedingFarmCodeIndex key = new ImportBreedingFarmCodeIndex
                                    {
                                        FarmId = tattooing.FarmId, 
                                        Code = tattooing.CodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                    };
                                    if (males.ContainsKey(key))
                                    {
                                        males[key].DadyCodeAnimal = tattooing.DadyCodeAnimal;
                                    }
                                }

                                // Marks the father as inferred, so every later tattooing in the
                                // run is given the same father.
                                hasChanged = true;
                            }
                        }
                        else
                        {
                            // The tattooing already names a father, so the events are aligned to
                            // it. The covering counters are moved unless the event already shows
                            // that father as its only boar.
                            updateCovering = true;
                            if (idNoBoar1.IsNullOrEmpty())
                            {
                                // The event had no boar, so the father becomes boar 1 on both the
                                // farrowing event and the insemination event. The old slots 2 to 4
                                // are left as they were.
                                item.CodeNoBoar1 = tattooing.DadyCodeAnimal;
                                item.BreedCodeBoar1 = tattooing.DadyBreedCode;
                                item.IdNoBoar1 = tattooing.DadyBreederId;

                                // Mise à jour la 71
                                coveringDate = item.FertilisingCoveringDate;
                                // The insemination event is keyed by the fertilising covering
                                // date, and .Value requires the farrowing event to carry that date
                                // on this path. A missing insemination event is tolerated.
                                index = new ImportBreedingEventIndex
                                            {
                                                FarmId = tattooing.FarmId, 
                                                BreederId = tattooing.MamyBreederId.GetValueOrDefault(), 
                                                EventDate = coveringDate.Value,  
                                                Kind = BreedingEventKind.ArtificialInsemination
                                            };
                                if (events.ContainsKey(index))
                                {
                                    events[index].CodeNoBoar1 = tattooing.DadyCodeAnimal;
                                    events[index].BreedCodeBoar1 = tattooing.DadyBreedCode;
                                    events[index].IdNoBoar1 = tattooing.DadyBreederId;
                                }
                            }
                            else if (tattooing.DadyBreederId.IsEqual(idNoBoar1) || tattooing.DadyBreederId.IsEqual(idNoBoar2) || tattooing.DadyBreederId.IsEqual(idNoBoar3) || tattooing.DadyBreederId.IsEqual(idNoBoar4))
                            {
                                // The father is already the sole boar, so nothing changes and the
                                // counters are not touched.
                                if (idNoBoar2.IsNullOrEmpty())
                                {
                                    // Returning false here skips the decrement and increment
                                    // below, so a boar whose count is unchanged is not rewritten.
                                    updateCovering = false;
                                }
                                else
                                {
                                    // The father is one of several boars, so he becomes the only
                                    // boar. The boar ids 2 to 4 are cleared here and on the
                                    // insemination event, while their codes are not.
                                    item.CodeNoBoar1 = tattooing.DadyCodeAnimal;
                                    item.BreedCodeBoar1 = tattooing.DadyBreedCode;
                                    item.IdNoBoar1 = tattooing.DadyBreederId;
                                    item.IdNoBoar2 = null;
                                    item.IdNoBoar3 = null;
                                    item.IdNoBoar4 = null;

                                    // Mise à jour la 71
                                    coveringDate = item.FertilisingCoveringDate;
                                    index = new ImportBreedingEventIndex
                                                {
                                                    FarmId = tattooing.FarmId, 
                                                    BreederId = tattooing.MamyBreederId.GetValueOrDefault(), 
                                                    EventDate = coveringDate.Value,  
                                                    Kind = BreedingEventKind.ArtificialInsemination
                                                };
                                    if (events.ContainsKey(index))
                                    {
                                        events[index].CodeNoBoar1 = tattooing.DadyCodeAnimal;
                                        events[index].BreedCodeBoar1 = tattooing.DadyBreedCode;
                                        events[index].IdNoBoar1 = tattooing.DadyBreederId;
                                        events[index].IdNoBoar2 = null;
                                        events[index].IdNoBoar3 = null;
                                        events[index].IdNoBoar4 = null;
                                    }
                                }
                            }
                            else
                            {
                                // The father is not on the event at all, so he replaces boar 1 and
                                // the other boar ids are cleared, on both events.
                                item.CodeNoBoar1 = tattooing.DadyCodeAnimal;
                                item.BreedCodeBoar1 = tattooing.DadyBreedCode;
                                item.IdNoBoar1 = tattooing.DadyBreederId;
                                item.IdNoBoar2 = null;
                                item.IdNoBoar3 = null;
                                item.IdNoBoar4 = null;

                                // Mise à jour la 71
                                coveringDate = item.FertilisingCoveringDate;
                                index = new ImportBreedingEventIndex
                                {
                                    FarmId = tattooing.FarmId, 
                                    BreederId = tattooing.MamyBreederId.GetValueOrDefault(), 
                                    EventDate = coveringDate.Value, 
                                    Kind = BreedingEventKind.ArtificialInsemination
                                };
                                if (events.ContainsKey(index))
                                {
                                    events[index].CodeNoBoar1 = tattooing.DadyCodeAnimal;
                                    events[index].BreedCodeBoar1 = tattooing.DadyBreedCode;
                                    events[index].IdNoBoar1 = tattooing.DadyBreederId;
                                    events[index].IdNoBoar2 = null;
                                    events[index].IdNoBoar3 = null;
                                    events[index].IdNoBoar4 = null;
                                }
                            }

                            ////--attribuer des verrats
                            if (updateCovering)
                            {
                                ////--dimunuer le compteur de saillie des verrats de l'évènement actuel
                                ImportBreedingFarmCodeIndex key;
                                // Each boar previously on the event loses one covering, looked up
                                // by its snapshotted code in the males statement. Boars not found
                                // in the statement are skipped.
                                if (codeNoBoar1.IsNotNullOrEmpty())
                                {
                                    key = new ImportBreedingFarmCodeIndex
                                    {
                                        FarmId = tattooing.FarmId, 
                                        Code = codeNoBoar1.PadRight(Constants.AdditionalNoMaxLength)
                                    };
                                    if (males.ContainsKey(key))
                                    {
                                        males[key].CoveringNumber = males[key].CoveringNumber - 1;
                                        // A boar left with no coverings has both covering dates
                                        // reset, so that the next increment starts its range from
                                        // the new date.
                                        if (males[key].CoveringNumber == 0)
                                        {
                                            // Remettre à blanc les 2 dates.
                                            males[key].FirstCoveringDate = null;
                                            males[key].LastCoveringDate = null;
                                        }
                                    }
                                }

                                // The same decrement applies to each of the other three former
                                // boar slots, so a boar listed in two slots loses two coverings.
                                if (codeNoBoar2.IsNotNullOrEmpty())
                                {
                                    key = new ImportBreedingFarmCodeIndex
                                    {
                                        FarmId = tattooing.FarmId, 
                                        Code = codeNoBoar2.PadRight(Constants.AdditionalNoMaxLength)
                                    };
                                    if (males.ContainsKey(key))
                                    {
                                        males[key].CoveringNumber = males[key].CoveringNumber - 1;
                                        if (males[key].CoveringNumber == 0)
                                        {
                                            // Remettre à blanc les 2 dates.
                                            males[key].FirstCoveringDate = null;
                                            males[key].LastCoveringDate = null;
                                        }
                                    }
                                }

                                if (codeNoBoar3.IsNotNullOrEmpty())
                                {
                                    key = new ImportBreedingFarmCodeIndex
                                    {
                                        FarmId = tattooing.FarmId, 
                                        Code = codeNoBoar3.PadRight(Constants.AdditionalNoMaxLength)
                                    };
                                    if (males.ContainsKey(key))
                                    {
                                        males[key].CoveringNumber = males[key].CoveringNumber - 1;
                                        if (males[key].CoveringNumber == 0)
                                        {
                                            // Remettre à blanc les 2 dates.
                                            males[key].FirstCoveringDate = null;
                                            males[key].LastCoveringDate = null;
                                        }
                                    }
                                }

                                if (codeNoBoar4.IsNotNullOrEmpty())
                                {
                                    key = new ImportBreedingFarmCodeIndex
                                    {
                                        FarmId = tattooing.FarmId, 
                                        Code = codeNoBoar4.PadRight(Constants.AdditionalNoMaxLength)
                                    };
                                    if (males.ContainsKey(key))
                                    {
                                        males[key].CoveringNumber = males[key].CoveringNumber - 1;
                                        if (males[key].CoveringNumber == 0)
                                        {
                                            // Remettre à blanc les 2 dates.
                                            males[key].FirstCoveringDate = null;
                                            males[key].LastCoveringDate = null;
                                        }
                                    }
                                }

                                ////--augmenter le compteur de saillie du verrat de la prplif
                                key = new ImportBreedingFarmCodeIndex
                                {
                                    FarmId = tattooing.FarmId, 
                                    Code = tattooing.DadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength)
                                };
                                // The father then gains one covering. For example, with old boars
                                // A=3 and B=2 and a father A, A goes to 2 and back to 3 while B
                                // drops to 1, so the net effect moves one covering from B to A.
                                if (males.ContainsKey(key))
                                {
                                    // A missing first or last date is replaced by coveringDate
                                    // itself, so the comparison succeeds and the date is set.
                                    // Otherwise, the range only widens when coveringDate falls
                                    // before the first date or after the last date, comparing
                                    // dates only.
                                    males[key].FirstCoveringDate = DateHelper.IsLessThanOrEqualTo(coveringDate, males[key].FirstCoveringDate.GetValueOrDefault(coveringDate.Value), DateComparisonType.DateOnly) ? coveringDate : males[key].FirstCoveringDate;
                                    males[key].LastCoveringDate = DateHelper.IsGreaterThanOrEqualTo(coveringDate, males[key].LastCoveringDate.GetValueOrDefault(coveringDate.Value), DateComparisonType.DateOnly) ? coveringDate : males[key].LastCoveringDate;
                                    males[key].CoveringNumber = males[key].CoveringNumber + 1;
                                    // A father counted here that is not flagged IsEntry is marked
                                    // as an AI boar.
                                    if (!males[key].IsEntry && !males[key].BoarAI)
                                    {
                                        males[key].BoarAI = true;
                                    }
                                }
                            }
                        }

                        // Renseignememnt du code.
                        dadyCodeAnimal = tattooing.DadyCodeAnimal;
                        // The father as resolved on this first row, whether inherited, inferred or
                        // already set, becomes the father pushed to the rest of the run. These
                        // values are left null when no farrowing event was found.
                        dadyBreederId = tattooing.DadyBreederId;
                        dadyBreedCode = tattooing.DadyBreedCode;
                    }

                    // Renseignement de la crossbreed.
                    if (breedCode.IsNullOrEmpty() && tattooing.DadyBreedCode.IsNotNullOrEmpty() && tattooing.MamyBreedCode.IsNotNullOrEmpty())
                    {
                        // Cross-breeds are keyed by production unit plus father and mother breed
                        // codes. A matching entry supplies the run's breed code only when the
                        // tattooing has none.
                        ImportBreedingCrossBreedIndex keyCrossBreed = new ImportBreedingCrossBreedIndex
                        {
                            ProductionUnitId = tattooing.ProductionUnitId,
                            FatherCode = tattooing.DadyBreedCode,
                            MotherCode = tattooing.MamyBreedCode
                        };
                        if (crossBreeds.ContainsKey(keyCrossBreed))
                        {
                            crossBreed = crossBreeds[keyCrossBreed];
                            // Setting hasChangedBreedCode forces this child code onto every
                            // tattooing of the run and onto the farrowing event below.
                            breedCode = crossBreed.ChildBreedCode;
                            hasChangedBreedCode = true;
                        }
                    }

                    if (tattooing.DadyBreedCode.IsNotNullOrEmpty() && tattooing.MamyBreedCode.IsNotNullOrEmpty() && breedCode.IsNotNullOrEmpty())
                    {
                        // With father, mother and child codes all known, the run's cross-breed
                        // entry is flagged for every tattooing of the run, including later ones
                        // through updateEvent88.
                        updateEvent88 = true;
                        ImportBreedingCrossBreedIndex keyCrossBreed = new ImportBreedingCrossBreedIndex
                        {
                            ProductionUnitId = tattooing.ProductionUnitId,
                            FatherCode = tattooing.DadyBreedCode,
                            MotherCode = tattooing.MamyBreedCode
                        };
                        if (crossBreeds.ContainsKey(keyCrossBreed))
                        {
                            crossBreed = crossBreeds[keyCrossBreed];
                            // The child code and creation date move forward only for a strictly
                            // later birth date, comparing dates only. This way the most recent
                            // litter defines the cross-breed's child code, and an older litter
                            // cannot overwrite it.
                            if (DateHelper.IsGreaterThan(tattooing.BirthDate, crossBreed.CreationDate, DateComparisonType.DateOnly))
                            {
                                crossBreed.ChildBreedCode = breedCode;
                                crossBreed.CreationDate = tattooing.BirthDate;
                            }

                            if (tattooing.Sex == Sex.Female)
                            {
                                crossBreed.FemalesTattooing = true;
                            }
                            else
                            {
                                crossBreed.MalesTattooing = true;
                            }

                            crossBreed.Visible = true;
                        }
                        else
                        {
                            // No entry exists for this father and mother pair, so one is created
                            // with fixed tattooing settings and a creation date equal to this
                            // birth date.
                            crossBreed = new ImportBreedingCrossBreed
                                             {
                                                 ProductionUnitId = tattooing.ProductionUnitId,
                                                 Id = Guid.NewGuid(), 
                                                 FatherBreedCode = tattooing.DadyBreedCode, 
                                                 MotherBreedCode = tattooing.MamyBreedCode, 
                                                 ChildBreedCode = breedCode, 
                                                 FemalesTattooing = tattooing.Sex == Sex.Female, 
                                                 MalesTattooing = tattooing.Sex == Sex.Male, 
                                                 Visible = true, 
                                                 LeftRightTeatsTest = false, 
                                                 BadGoodTeatsTest = false, 
                                                 TattooingKind = TattooingKind.Chronological, 
                                                 CoveringCondition = CoveringCondition.Individual, 
                                                 TattooingNewYearIncrement = false, 
                                                 FirstTattooing = "00001", 
                                                 LastTattooing = "99999", 
                                                 TattooingMask = "54321", 
                                                 TeatsTest = true,
                                                 SpecificTattooingKind = TattooingKind.None,
                                                 CreationDate = tattooing.BirthDate
                                             };

                            ImportBreedingCrossBreedIndex key = new ImportBreedingCrossBreedIndex
                            {
                                ProductionUnitId = tattooing.ProductionUnitId,
                                FatherCode = crossBreed.FatherBreedCode, 
                                MotherCode = crossBreed.MotherBreedCode
                            };
                            // This key equals the one just found missing, so the new entry is
                            // always added. Later rows in the run then flag the stored object.
                            if (!crossBreeds.ContainsKey(key))
                            {
                                crossBreeds.Add(key, crossBreed);
                            }
                        }
                    }

                    // Attribution des éléments
                    tattooing.ParityFarrowing = parity;
                    if (hasChangedBreedCode)
                    {
                        // Only a breed code derived from a cross-breed is written back, both to
                        // the tattooing and to the farrowing event's TattooingBreedCode.
                        tattooing.BreedCode = breedCode;

                        // Maj le code race sur la portée.
                        index = new ImportBreedingEventIndex
                        {
                            FarmId = tattooing.FarmId, 
                            BreederId = tattooing.MamyBreederId.GetValueOrDefault(), 
                            EventDate = tattooing.BirthDate, 
                            Kind = BreedingEventKind.Farrowing
                        };
                        if (events.ContainsKey(index))
                        {
                            events[index].TattooingBreedCode = breedCode;
                        }
                    }

                    // Records the run's event id, so that the following tattooings with the same
                    // id take the if branch and reuse this row's results.
                    breedingEventId = tattooing.BreedingEventId;
                }
            }
        }
    }
}
