/*
 * Reassigns additional numbers between animals during a breeding import, changing the objects held
 * in the caller's dictionaries in place and returning nothing. RenumberingAnimalsReformed walks
 * the males first and then the females, and only acts on an animal that carries an
 * AdditionalOldNo. For each such animal it resolves its breeder's production unit from a presence
 * range string and requires that breeder's membership on that unit to have no end date. It then
 * finds which animal currently holds the old number in additionalNos; when that holder's breeder
 * has an ended membership, the two animals swap numbers and the matching additionalNos entries are
 * repointed. The male pass runs first, so the female pass sees every number and AdditionalOldNo
 * the male pass has written.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Règle métier sur les imports des troupeaux
    /// </summary>
    public static partial class ImportBreedingRule
    {
        /// <summary>
        /// Renumérotation des mâles ou femelles reformés
        /// </summary>
        /// <param name="males">Les mâles connus</param>
        /// <param name="females">Les femelles connues</param>
        /// <param name="additionalNos">Les numéros additionels connus</param>
        /// <param name="productionUnitBreeders">Les adhésions d'éleveurs sur les unités de production connus</param>
        /// <param name="breederPresenceRanges">Les périodes de présence des éleveurs connus</param>
        public static void RenumberingAnimalsReformed(
                                Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males,
                                Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> females,
                                Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingAdditionalNo> additionalNos,
                                Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders,
                                Dictionary<Guid, string> breederPresenceRanges)
        {
            // These working variables live outside both loops. Each candidate overwrites them
            // before any lookup reads them, so nothing from one animal feeds the next. breederId
            // is reused: it first holds the candidate's breeder and then the breeder of the animal
            // currently holding the old number.
            Guid farmId;
            Guid breederId;
            string actualAdditionalNo = string.Empty;
            string newAdditionalNo = string.Empty;
            string actualAnimalCode = string.Empty;
            // Neither sex variable has an initial value; this compiles because each one is
            // assigned on every path that reads it.
            Sex actualAnimalSex;
            string secondActualAnimalCode = string.Empty;
            Sex secondActualAnimalSex;
            string breederPresenceRange = string.Empty;

            // The method changes nothing if any of the presence ranges, memberships or additional
            // numbers fails IsNotNullOrEmpty, since no swap could be validated without all three.
            // Males and females are checked separately below, so either pass can run without the
            // other.
            if (breederPresenceRanges.IsNotNullOrEmpty()
                      && productionUnitBreeders.IsNotNullOrEmpty()
                      && additionalNos.IsNotNullOrEmpty())
            {
                // Shared by both passes; it is recomputed from a presence range string before
                // every membership lookup.
                Guid productionunitId;
                
                if (males.IsNotNullOrEmpty())
                {
                    // Inside this loop only properties of the stored animal objects change. No key
                    // is added, removed or reassigned in any dictionary, and that is what lets the
                    // loop update entries of males, including the current male, while it
                    // enumerates males.Values.
                    foreach (var male in males.Values)
                    {
                        // A male is a candidate only when he carries an old number.
                        // newAdditionalNo is the old number he is to get back, and
                        // actualAdditionalNo is the number he holds now and would hand over to its
                        // current holder.
                        if (male.AdditionalOldNo.IsNotNullOrEmpty())
                        {
                            // Every later lookup in additionalNos, males and females uses this
                            // farm, so numbers are only exchanged between animals of the same
                            // farm.
                            farmId = male.FarmId;
                            actualAnimalCode = male.CodeAnimal;
                            breederId = male.BreederId;
                            actualAdditionalNo = male.AdditionalNo;
                            newAdditionalNo = male.AdditionalOldNo;

                            // A breeder with no presence range entry is skipped, and the male
                            // keeps both his numbers.
                            if (breederPresenceRanges.ContainsKey(breederId))
                            {
                                breederPresenceRange = breederPresenceRanges[breederId];

                                // The production unit Guid is read from a comma-separated string.
                                // When the helper returns 1 for the comma pattern, the first field
                                // is used; otherwise the third field is used, so "X,Y,Z" gives
                                // Split(',')[2] = "Z". If the chosen field is not a Guid,
                                // Guid.Parse throws FormatException. If the else branch gets fewer
                                // than three fields, the index throws IndexOutOfRangeException.
                                if (StringHelper.GetSearchedTextPatternCount(breederPresenceRange, ",") == 1)
                                {
                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[0]);
                                }
                                else
                                {
                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[2]);
                                }

                                // Memberships are keyed by production unit and breeder together,
                                // so the same breeder on another unit is a different entry. Every
                                // lookup here builds a new key object, so ContainsKey only finds
                                // an entry if this index type compares its fields for equality.
                                ImportBreedingProductionUnitBreederIndex productionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
                                {
                                    ProductionUnitId = productionunitId,
                                    BreederId = breederId
                                };

                                // A swap is only searched for when three things hold: the
                                // candidate's breeder has a membership on the resolved unit, that
                                // membership's PresenceRangeEndDate is null, and the old number
                                // exists for the same farm in additionalNos. The number is padded
                                // with PadRight up to AdditionalNoMaxLength characters to form the
                                // key; a code already that long or longer is left unchanged.
                                if (productionUnitBreeders.ContainsKey(productionUnitBreederIndex)
                                    && (productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate == null
                                        && !productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate.Equals(new DateTime()))
                                    && additionalNos.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }))
                                {
                                    // The entry for the old number names the animal that holds it
                                    // now. Its sex, read next, decides whether that holder is
                                    // searched among the females or the males.
                                    secondActualAnimalCode = additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].CodeAnimal;
                                    secondActualAnimalSex = additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].Sex;

                                    if (secondActualAnimalSex == Sex.Female)
                                    {
										// females can be null or empty even though males is not,
										// so it is checked before the holder lookup. The holder's
										// code is padded the same way to build the females key. If
										// she is not found, the male keeps his numbers.
										if (females.IsNotNullOrEmpty() && females.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }))
                                        {
                                            // From here breederId refers to the holder's breeder,
                                            // so the presence range and membership tested next
                                            // belong to the holder, not the candidate.
                                            breederId = females[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].BreederId;
                                            actualAnimalSex = Sex.Female;

                                            // If the holder's breeder has no presence range,
                                            // neither animal changes.
                                            if (breederPresenceRanges.ContainsKey(breederId))
                                            {
                                                breederPresenceRange = breederPresenceRanges[breederId];

                                                // Same parsing rule as for the candidate: a result
                                                // of 1 for the comma pattern selects field 0, and
                                                // any other result selects field 2.
                                                if (StringHelper.GetSearchedTextPatternCount(breederPresenceRange, ",") == 1)
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[0]);
                                                }
                                                else
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[2]);
                                                }

                                                // A separate key is built for the holder's
                                                // membership, so the candidate's key built earlier
                                                // stays in scope beside it.
                                                ImportBreedingProductionUnitBreederIndex secondproductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
                                                {
                                                    ProductionUnitId = productionunitId,
                                                    BreederId = breederId
                                                };

                                                // The holder's membership must exist and its
                                                // PresenceRangeEndDate must not be null. This is the
                                                // opposite of the open membership required of the
                                                // candidate.
                                                if (productionUnitBreeders.ContainsKey(secondproductionUnitBreederIndex)
                                                    && (productionUnitBreeders[secondproductionUnitBreederIndex].PresenceRangeEndDate != null
                                                        && !productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate.Equals(new DateTime())))
                                                {
                                                    // The holder female takes the candidate's current
                                                    // number and stores the number she loses as her
                                                    // AdditionalOldNo. Because of that, the female pass
                                                    // below will consider her as a candidate.
                                                    females[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalNo = actualAdditionalNo;
                                                    females[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalOldNo = newAdditionalNo;

                                                    // The candidate male gets his old number back.
                                                    // Clearing AdditionalOldNo stops him from passing
                                                    // the candidate check again.
                                                    male.AdditionalNo = newAdditionalNo;
                                                    male.AdditionalOldNo = null;

                                                    // The old number's entry is repointed to the
                                                    // candidate's code and given the sex held in
                                                    // actualAnimalSex.
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].CodeAnimal = actualAnimalCode;
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].Sex = actualAnimalSex;

                                                    // If the number the candidate gave up has an entry,
                                                    // it is repointed to the former holder so both
                                                    // numbers stay mapped. Unlike the other lookups,
                                                    // this key uses actualAdditionalNo without PadRight,
                                                    // so it only matches an entry whose code is exactly
                                                    // that string. When nothing matches, no record for
                                                    // the holder's new number is updated.
                                                    if (additionalNos.ContainsKey(
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }))
                                                    {
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].CodeAnimal = secondActualAnimalCode;
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].Sex = secondActualAnimalSex;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Any holder sex other than Female is looked up among the
                                        // males. males passed its check before this loop, so it is
                                        // not tested again.
                                        if (males.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }))
                                        {
                                            // breederId now switches to the holder male's breeder.
                                            breederId = males[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].BreederId;
                                            actualAnimalSex = Sex.Male;

                                            // If the holder's breeder has no presence range,
                                            // neither male changes.
                                            if (breederPresenceRanges.ContainsKey(breederId))
                                            {
                                                breederPresenceRange = breederPresenceRanges[breederId];

                                                if (StringHelper.GetSearchedTextPatternCount(breederPresenceRange, ",") == 1)
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[0]);
                                                }
                                                else
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[2]);
                                                }

                                                // Same key layout as the candidate's, but built from
                                                // the holder's breeder and unit.
                                                ImportBreedingProductionUnitBreederIndex secondproductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
                                                {
                                                    ProductionUnitId = productionunitId,
                                                    BreederId = breederId
                                                };

                                                // As in the female-holder branch, the holder's
                                                // membership must exist with a non-null
                                                // PresenceRangeEndDate.
                                                if (productionUnitBreeders.ContainsKey(secondproductionUnitBreederIndex)
                                                    && (productionUnitBreeders[secondproductionUnitBreederIndex].PresenceRangeEndDate != null
                                                        && !productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate.Equals(new DateTime())))
                                                {
                                                    // The holder male takes the candidate's current
                                                    // number and records the one he loses in
                                                    // AdditionalOldNo. If he comes later in
                                                    // males.Values, this same loop reaches him as a
                                                    // candidate; if he was already visited, this pass
                                                    // does not return to him.
                                                    males[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalNo = actualAdditionalNo;
                                                    males[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalOldNo = newAdditionalNo;
                                                    
                                                    // The candidate's old number is restored and his
                                                    // AdditionalOldNo cleared, as in the female-holder
                                                    // branch.
                                                    male.AdditionalNo = newAdditionalNo;
                                                    male.AdditionalOldNo = null;

                                                    // The old number's entry now points at the
                                                    // candidate.
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].CodeAnimal = actualAnimalCode;
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].Sex = actualAnimalSex;

                                                    // The unpadded key rule applies here too: only an
                                                    // entry whose code equals actualAdditionalNo exactly
                                                    // is repointed to the former holder.
                                                    if (additionalNos.ContainsKey(
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }))
                                                    {
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].CodeAnimal = secondActualAnimalCode;
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].Sex = secondActualAnimalSex;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The female pass mirrors the male pass with the roles reversed. Because it runs
                // second, it also picks up females that the male pass gave an AdditionalOldNo.
                if (females.IsNotNullOrEmpty())
                {
                    foreach (var female in females.Values)
                    {
                        // A female is a candidate only with an old number; she would get it back
                        // and hand over her current number.
                        if (female.AdditionalOldNo.IsNotNullOrEmpty())
                        {
                            // All keys built for this candidate use her farm, so swaps stay within
                            // that farm.
                            farmId = female.FarmId;
                            actualAnimalCode = female.CodeAnimal;
                            breederId = female.BreederId;
                            actualAdditionalNo = female.AdditionalNo;
                            newAdditionalNo = female.AdditionalOldNo;

                            // A breeder with no presence range leaves the female unchanged.
                            if (breederPresenceRanges.ContainsKey(breederId))
                            {
                                breederPresenceRange = breederPresenceRanges[breederId];

                                // Same rule as in the male pass: a result of 1 selects field 0,
                                // and any other result selects field 2 of the comma-separated
                                // string.
                                if (StringHelper.GetSearchedTextPatternCount(breederPresenceRange, ",") == 1)
                                {
                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[0]);
                                }
                                else
                                {
                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[2]);
                                }

                                ImportBreedingProductionUnitBreederIndex productionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
                                {
                                    ProductionUnitId = productionunitId,
                                    BreederId = breederId
                                };
                                
                                // The same three conditions as in the male pass must hold: an open
                                // membership with a null PresenceRangeEndDate for her breeder, and
                                // an entry for her padded old number on the same farm.
                                if (productionUnitBreeders.ContainsKey(productionUnitBreederIndex)
                                    && (productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate == null
                                        && !productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate.Equals(new DateTime()))
                                    && additionalNos.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }))
                                {
                                    // The entry for the old number gives the code and sex of its
                                    // current holder.
                                    secondActualAnimalCode = additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].CodeAnimal;
                                    secondActualAnimalSex = additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].Sex;

                                    // Here a holder marked Male is searched among the males and
                                    // any other sex among the females. males gets its own
                                    // IsNotNullOrEmpty check because only females was checked for
                                    // this pass.
                                    if (secondActualAnimalSex == Sex.Male)
                                    {
                                        if (males.IsNotNullOrEmpty() && males.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }))
                                        {
                                            // breederId now refers to the holder male's breeder.
                                            breederId = males[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].BreederId;
                                            actualAnimalSex = Sex.Female;

                                            if (breederPresenceRanges.ContainsKey(breederId))
                                            {
                                                breederPresenceRange = breederPresenceRanges[breederId];

                                                // The holder's production unit is parsed with the
                                                // same comma rule.
                                                if (StringHelper.GetSearchedTextPatternCount(breederPresenceRange, ",") == 1)
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[0]);
                                                }
                                                else
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[2]);
                                                }

                                                ImportBreedingProductionUnitBreederIndex secondproductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
                                                {
                                                    ProductionUnitId = productionunitId,
                                                    BreederId = breederId
                                                };

                                                // A holder male qualifies only when his membership
                                                // exists with a non-null PresenceRangeEndDate.
                                                if (productionUnitBreeders.ContainsKey(secondproductionUnitBreederIndex)
                                                    && (productionUnitBreeders[secondproductionUnitBreederIndex].PresenceRangeEndDate != null
                                                        && !productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate.Equals(new DateTime())))
                                                {
                                                    // The male pass has already finished when a holder
                                                    // male is changed here, so the AdditionalOldNo
                                                    // written on him is not processed again by this
                                                    // method.
                                                    males[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalNo = actualAdditionalNo;
                                                    males[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalOldNo = newAdditionalNo;

                                                    // The candidate female gets her old number back and
                                                    // loses her AdditionalOldNo.
                                                    female.AdditionalNo = newAdditionalNo;
                                                    female.AdditionalOldNo = null;

                                                    // The old number's entry is repointed to the
                                                    // candidate, with the sex held in actualAnimalSex.
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].CodeAnimal = actualAnimalCode;
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].Sex = actualAnimalSex;

                                                    // The number she gave up is repointed to the former
                                                    // holder only if an entry with exactly that unpadded
                                                    // code exists.
                                                    if (additionalNos.ContainsKey(
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }))
                                                    {
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].CodeAnimal = secondActualAnimalCode;
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].Sex = secondActualAnimalSex;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // females already passed its check for this pass, so only
                                        // the padded key is tested.
                                        if (females.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }))
                                        {
                                            // breederId now refers to the holder female's breeder.
                                            breederId = females[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].BreederId;
                                            actualAnimalSex = Sex.Female;

                                            if (breederPresenceRanges.ContainsKey(breederId))
                                            {
                                                breederPresenceRange = breederPresenceRanges[breederId];

                                                // The holder's production unit is parsed with the
                                                // same comma rule.
                                                if (StringHelper.GetSearchedTextPatternCount(breederPresenceRange, ",") == 1)
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[0]);
                                                }
                                                else
                                                {
                                                    productionunitId = Guid.Parse(breederPresenceRange.Split(',')[2]);
                                                }

                                                ImportBreedingProductionUnitBreederIndex secondproductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
                                                {
                                                    ProductionUnitId = productionunitId,
                                                    BreederId = breederId
                                                };

                                                // A holder female qualifies only when her membership
                                                // exists with a non-null PresenceRangeEndDate.
                                                if (productionUnitBreeders.ContainsKey(secondproductionUnitBreederIndex)
                                                    && (productionUnitBreeders[secondproductionUnitBreederIndex].PresenceRangeEndDate != null
                                                        && !productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate.Equals(new DateTime())))
                                                {
                                                    // If this holder female comes later in
                                                    // females.Values, this loop reaches her as a
                                                    // candidate with her new AdditionalOldNo. If she was
                                                    // already visited, she is not revisited.
                                                    females[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalNo = actualAdditionalNo;
                                                    females[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = secondActualAnimalCode.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].AdditionalOldNo = newAdditionalNo;

                                                    // The candidate female gets her old number back, and
                                                    // clearing AdditionalOldNo stops her from passing
                                                    // the candidate check again.
                                                    female.AdditionalNo = newAdditionalNo;
                                                    female.AdditionalOldNo = null;

                                                    // The old number's entry now points at the
                                                    // candidate.
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].CodeAnimal = actualAnimalCode;
                                                    additionalNos[new ImportBreedingFarmCodeIndex { FarmId = farmId, Code = newAdditionalNo.PadRight(Lanlavik.Porc.Core.Common.Constants.AdditionalNoMaxLength) }].Sex = actualAnimalSex;

                                                    // Again, only an entry whose code equals
                                                    // actualAdditionalNo exactly, without padding, is
                                                    // repointed to the former holder.
                                                    if (additionalNos.ContainsKey(
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }))
                                                    {
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].CodeAnimal = secondActualAnimalCode;
                                                        additionalNos[
                                                            new ImportBreedingFarmCodeIndex
                                                            {
                                                                FarmId = farmId,
                                                                Code = actualAdditionalNo
                                                            }].Sex = secondActualAnimalSex;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
