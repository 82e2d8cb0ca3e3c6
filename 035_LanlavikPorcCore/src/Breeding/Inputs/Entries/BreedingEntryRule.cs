/*
 * Validates, fills in and maps a breeding entry: one animal entering a herd, with its breeder
 * identity, dates, parity, weight, delivery and optional covering. CheckEntry runs a chain of
 * checks that each return a BusinessResult, merges their violations and attaches them to the
 * property they concern. Later checks run only when earlier ones found no empty birth date or
 * entry date. CheckUnicityEntry compares one entry against a list of others. InitEntry and
 * CorrectEntry change the entry in place: the first derives a birth date and parity, the second
 * clears values that fail a check when the matching input preference is switched off.
 * SetEntryFromSearch copies a search result into an entry, again gated by preference flags.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Resources;
using System.Linq;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
     /// <summary>
     /// Holds no state. Every rule reads its inputs and preference objects and either returns a
     /// fresh BusinessResult or changes the entry it is given.
     /// </summary>
     public static class BreedingEntryRule
     {

          /// <summary>
          /// Builds a single result from the register number, birth date, entry date, additional
          /// number, covering ages, parity, weight, delivery date and genealogy checks. Each
          /// sub-result is merged into it, so violations add up and nothing stops early. Only the
          /// two date gates below skip checks that need a value.
          /// </summary>
          public static BusinessResult CheckEntry(BreedingEntry entry, string birthSiteNumber, string birthThirdCountry,
       PreferenceInputFarm preferenceFarm, PreferenceInputProductionUnit preferenceProductionUnit, PreferenceAverageValue preferenceAverageValue,
       PreferenceLimit preferenceLimit, PreferenceTargetAlert preferenceAlert, List<Country> authorizedCountries, DateTime today)
          {
               // This accumulator is returned as is. Callers read its violations and cannot tell
               // which sub-check added them except by kind and property.
               var result = new BusinessResult();
               BusinessResult breedingCheckRegisterNo = CheckRegisterNo(entry.Breeder.RegisterNo);
               // MergeViolationsOnProperty ties the sub-result's violations to the given property,
               // so a UI can show them next to the field the lambda names.
               result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.RegisterNo, breedingCheckRegisterNo));
               BusinessResult breederCheckBirthDate = BreederRule.CheckBirthDate(entry.Breeder.BirthDate, preferenceProductionUnit);
               result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.BirthDate, breederCheckBirthDate));
               
               // The checks inside read entry.Breeder.BirthDate.Value, so they run only when no
               // BirthDateEmpty violation has been recorded. A register number error alone does
               // not block them, because only this one kind is tested.
               if (!result.HasViolations(BusinessErrorKindsCore.BirthDateEmpty))
               {
                    BusinessResult breedingEntryCheckEntryDate = CheckEntryDate(entry, preferenceProductionUnit, preferenceLimit, preferenceAverageValue);
                    // Merged without re-targeting, because CheckEntryDate already attaches each
                    // violation to EntryDate or DeliveryDate.
                    result.Merge(breedingEntryCheckEntryDate);

                    // The additional-number, covering-age and parity checks below also need an
                    // entry date. A missing one adds EntryDateEmpty and skips them all.
                    if (!result.HasViolations(BusinessErrorKindsCore.EntryDateEmpty))
                    {
                         // preferenceFarm is required only on this path. With a missing birth or
                         // entry date, a null here does not throw.
                         if (preferenceFarm == null)
                         {
                              throw new ArgumentNullException("preferenceFarm");
                         }

                         // The birth date, birth third and birth site details are passed so
                         // BreederRule can judge the additional number against them. The trailing
                         // false is passed through unchanged.
                         BusinessResult breederBreederAdditionalNo = BreederRule.CheckAdditionalNo(entry.Breeder.AdditionalNo, preferenceFarm.IdentificationKind, authorizedCountries,
                             today, preferenceFarm.IsInputAdditionalNo, entry.Breeder.BirthDate.Value, entry.Breeder.BirthThirdId, birthSiteNumber, birthThirdCountry, false);
                         result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.AdditionalNo, breederBreederAdditionalNo));

                         // Runs only when full sow data is input at entry and a covering date is
                         // present. It checks the sow's age at covering and at the farrowing date
                         // that SowRule derives from that covering.
                         if (preferenceProductionUnit.IsInputFullSowAtEntry && entry.Covering.CoveringDate.HasValue)
                         {
                              if (preferenceAverageValue == null)
                              {
                                   throw new ArgumentNullException("preferenceAverageValue");
                              }
                              // Both age results are attached to BirthDate rather than to the
                              // covering, since the birth date is what makes the age wrong.
                              BusinessResult sowCheckAgeAtEventSow = SowRule.CheckAgeAtEvent(entry.Breeder.BirthDate.Value, entry.Parity, entry.Covering.CoveringDate.Value, BreedingEventKind.Covering, preferenceLimit);
                              result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.BirthDate, sowCheckAgeAtEventSow));
                              // CoveringFarrowingAverageValue.Value throws
                              // InvalidOperationException if the preference has no average, even
                              // though the preference object itself was checked for null.
                              BusinessResult sowCheckAgeAtEventFarrowing = SowRule.CheckAgeAtEvent(entry.Breeder.BirthDate.Value, entry.Parity, SowRule.CalculateFarrowingDate(entry.Covering.CoveringDate.Value, preferenceAverageValue.CoveringFarrowingAverageValue.Value), BreedingEventKind.Farrowing, preferenceLimit);
                              result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Breeder.BirthDate, sowCheckAgeAtEventFarrowing));
                         }

                         // Parity is validated with validLine set to true, so CheckEntryParity
                         // also computes the allowed parity range and reports an empty parity.
                         if (preferenceProductionUnit.IsInputParityAtEntry)
                         {
                              BusinessResult breedingEntryCheckEntryParity = CheckEntryParity(entry.Parity, entry.Breeder.Sex, entry.Breeder.BirthDate, entry.EntryDate, entry.Covering.CoveringDate, preferenceLimit, preferenceAverageValue, preferenceAlert, true);
                              result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Parity, breedingEntryCheckEntryParity));
                         }
                    }
               }

               // The weight check does not depend on the date gates above. It runs whenever
               // breeder weight is an input.
               if (preferenceProductionUnit.IsInputBreederWeight)
               {
                    BusinessResult breedingEntryCheckEntryWeight = CheckEntryWeight(entry.Weight, entry.Breeder.Sex, preferenceLimit);
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.Weight, breedingEntryCheckEntryWeight));
               }

               // Always called. CheckDeliveryDate itself looks at IsInputDeliveryInformation and
               // throws if preferenceProductionUnit is null.
               BusinessResult breedingEntryCheckDeliveryDate = BreedingEntryRule.CheckDeliveryDate(entry.DeliveryDate, entry.VoucherNumber, preferenceProductionUnit);
               result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.DeliveryDate, breedingEntryCheckDeliveryDate));


               // Father and mother must differ when genealogy is input. A blank father number
               // never triggers this, even if the mother number is also blank. The comparison is
               // exact and case-sensitive: "A12" and "a12" are treated as different.
               if (preferenceProductionUnit.IsInputGenealogy && !string.IsNullOrWhiteSpace(entry.Breeder.FatherAdditionalNo) &&
                   (entry.Breeder.FatherAdditionalNo == entry.Breeder.MotherAdditionalNo))
               {
                    // Reported on the father field. The mother field gets no violation of its own.
                    result.AddError(() => entry.Breeder.FatherAdditionalNo, BusinessErrorKindsCore.ParentAdditionalNoSame,
                        "Core.Breeding.Inputs.Entries.Errors.ParentAdditionalNoSame");
               }

               // The animal's own additional number must not equal either parent's. It uses the
               // same error kind as the rule above but a different message key, so the two cases
               // share one kind.
               if (preferenceProductionUnit.IsInputGenealogy &&
                   !string.IsNullOrWhiteSpace(entry.Breeder.AdditionalNo)
                   &&
                   (
                    (entry.Breeder.AdditionalNo == entry.Breeder.FatherAdditionalNo) ||
                    (entry.Breeder.AdditionalNo == entry.Breeder.MotherAdditionalNo)))
               {
                    result.AddError(() => entry.Breeder.AdditionalNo, BusinessErrorKindsCore.ParentAdditionalNoSame,
                        "Core.Breeding.Inputs.Entries.Errors.ChildParentAdditionalNoSame");
               }
               return result;
          }

          /// <summary>
          /// Reports RegisterNoEmpty for a null or empty number. Otherwise it hands the number to
          /// BreederRule.CheckRegisterNo for the format checks. A number of only spaces is not
          /// caught here and goes on to BreederRule.
          /// </summary>
          public static BusinessResult CheckRegisterNo(string registerNo)
          {
               BusinessResult result = new BusinessResult();

               if (string.IsNullOrEmpty(registerNo))
               {
                    result.AddError(BusinessErrorKindsCore.RegisterNoEmpty, "Core.Breeding.Inputs.Entries.Errors.RegisterNoEmpty");
               }

               // The delegated check runs only when the empty check added nothing, so an empty
               // number never gets a second, format-related error.
               if (result.IsSuccess)
               {
                    BusinessResult bresult = BreederRule.CheckRegisterNo(registerNo);
                    result.Merge(bresult);
               }

               return result;
          }

          /// <summary>
          /// Checks the entry date: that it is present, the breeder's age at entry, and its order
          /// relative to the covering and delivery dates. It reads entry.Breeder.BirthDate.Value,
          /// so the birth date must be set. CheckEntry ensures this through its BirthDateEmpty
          /// gate.
          /// </summary>
          public static BusinessResult CheckEntryDate(BreedingEntry entry, PreferenceInputProductionUnit preferenceProductionUnit, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue)
          {
               var result = new BusinessResult();
               // A missing entry date records EntryDateEmpty on EntryDate. IsSuccess then turns
               // false and every later step is skipped.
               if (entry.EntryDate == null)
               {
                    result.AddError(() => entry.EntryDate, BusinessErrorKindsCore.EntryDateEmpty, "Core.Breeding.Inputs.Entries.Errors.EntryDateEmpty");
               }

               if (result.IsSuccess)
               {
                    // preferenceProductionUnit is used only once an entry date exists. With no
                    // entry date, a null here does not throw.
                    if (preferenceProductionUnit == null)
                    {
                         throw new ArgumentNullException("preferenceProductionUnit");
                    }

                    // Règle RS_1030 :
                    // - [ok][UT_OK][IT_OK] Si l'âge < limite inf alors message d'alerte BreederEntryAgeTooLow
                    // - [ok][UT_OK][] Si l'âge > limite sup alors message d'alerte BreederEntryAgeTooHigh
                    // - [ok][UT_OK][IT_OK] Si l'âge est correct alors pas de message

                    BusinessResult breedingEntry_BreederAgeAtEntryDate = BreederRule.CheckAgeAtEvent(entry.Breeder.BirthDate.Value, entry.Breeder.Sex, entry.Parity, entry.EntryDate.Value, BreedingEventKind.Entry, preferenceLimit);
                    // The age check gets the sex and parity too, so its limits can vary with them.
                    // Its violations are moved onto EntryDate, because that is the value the user
                    // would change.
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.EntryDate, breedingEntry_BreederAgeAtEntryDate));

                    // Date d'entrée
                    // Règle RS_1040 :
                    // Si date de saillie non renseignée -> [ok][UT_OK]pas d'erreur ou d'alerte
                    // Si date de saillie renseignée -> CheckEntryDateExpectedFarrowingDate normal&debug
                    if (entry.Covering.CoveringDate != null)
                    {
                         // The average is needed only when there is a covering date. Entries
                         // without a covering never touch preferenceAverageValue.
                         if (preferenceAverageValue == null)
                         {
                              throw new ArgumentNullException("preferenceAverageValue");
                         }
                         // Passes the nullable average. CheckEntryDateExpectedFarrowingDate reads
                         // .Value, so a preference with no average throws there.
                         BusinessResult bresult = CheckEntryDateExpectedFarrowingDate(entry.EntryDate, entry.Covering.CoveringDate, preferenceAverageValue.CoveringFarrowingAverageValue);
                         result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.EntryDate, bresult));
                         // Règle RS_1050 :
                         // Si date de saillie non renseignée -> [ok][UT_OK]pas d'erreur ou d'alerte
                         // Si date de saillie renseignée -> CheckEntryDateCoveringDate normal&debug
                         BusinessResult bresult1 = CheckEntryDateCoveringDate(entry.EntryDate, entry.Covering.CoveringDate);
                         // Both covering-related results go onto EntryDate, so an entry that is
                         // too late for the expected farrowing and not after the covering can show
                         // two errors.
                         result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.EntryDate, bresult1));
                    }
                    if (preferenceProductionUnit.IsInputDeliveryInformation)
                    {
                         // Unlike the other checks here, this result is attached to DeliveryDate,
                         // because a delivery after entry is reported on the delivery field.
                         BusinessResult bresult = CheckEntryDateDeliveryDate(entry.EntryDate, entry.DeliveryDate);
                         result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entry.DeliveryDate, bresult));
                    }
               }
               return result;
          }

          /// <summary>
          /// Flags an entry date that falls after the expected farrowing date, comparing dates
          /// only. For example, a covering on day 0 with an average of 115 days gives day 115. An
          /// entry on day 116 is an error, and an entry on day 115 passes because the test is
          /// strictly less than. Both coveringDate and the average are read with .Value, so both
          /// must be non-null.
          /// </summary>
          public static BusinessResult CheckEntryDateExpectedFarrowingDate(DateTime? entryDate, DateTime? coveringDate, int? coveringFarrowingAverageValue)
          {
               BusinessResult result = new BusinessResult();
               // Si (DateSaillie + valeur moyennes R.8.10 < dateentrée ) Error.EntryDateExpectedFarrowingDateInvalid
               if (DateHelper.IsLessThan(coveringDate.Value.AddDays(coveringFarrowingAverageValue.Value), entryDate, DateComparisonType.DateOnly))
               {

                    result.AddError(BusinessErrorKindsCore.EntryDateExpectedFarrowingDateInvalid, "Core.Breeding.Inputs.Entries.Errors.EntryDateExpectedFarrowingDateInvalid");
               }
               return result;
          }

          /// <summary>
          /// The covering must come strictly before entry, comparing dates only. A covering on the
          /// same day as entry, or later, is an error. If either date is null, nothing is reported.
          /// </summary>
          public static BusinessResult CheckEntryDateCoveringDate(DateTime? entryDate, DateTime? coveringDate)
          {
               BusinessResult result = new BusinessResult();
               if (entryDate != null && coveringDate != null)
               {
                    if (DateHelper.IsGreaterThanOrEqualTo(coveringDate, entryDate, DateComparisonType.DateOnly))
                    {
                         result.AddError(BusinessErrorKindsCore.EntryDateCoveringDateInvalid, "Core.Breeding.Inputs.Entries.Errors.EntryDateCoveringDateInvalid");
                    }
               }
               return result;
          }

          /// <summary>
          /// The delivery may be on the entry day or earlier. Only a delivery date strictly after
          /// the entry date, comparing dates only, is an error. A null date on either side skips
          /// the check.
          /// </summary>
          public static BusinessResult CheckEntryDateDeliveryDate(DateTime? entryDate, DateTime? deliveryDate)
          {
               BusinessResult result = new BusinessResult();
               if (entryDate != null && deliveryDate != null)
               {
                    if (DateHelper.IsGreaterThan(deliveryDate, entryDate, DateComparisonType.DateOnly))
                    {
                         result.AddError(BusinessErrorKindsCore.EntryDateDeliveryDateInvalid, "Core.Breeding.Inputs.Entries.Errors.EntryDateDeliveryDateInvalid");
                    }
               }
               return result;
          }

          /// <summary>
          /// Applies only to females. For any other sex it returns an empty result without reading
          /// the preferences. validLine turns on the computed parity range and the ParityEmpty
          /// check. The maximum-cycle and covering rules run in either case.
          /// </summary>
          public static BusinessResult CheckEntryParity(int? parity, Sex sex, DateTime? birthDate, DateTime? entryDate, DateTime? coveringDate, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, PreferenceTargetAlert preferenceAlert, Boolean validLine)
          {
               BusinessResult result = new BusinessResult();
               if (sex == Sex.Female)
               {
                    // For females, preferenceLimit is required even when validLine is false,
                    // because the maximum-cycle check below reads it.
                    if (preferenceLimit == null)
                    {
                         throw new ArgumentNullException("preferenceLimit");
                    }
                    // Règle RS_1953 :
                    if (validLine)
                    {
                         // The range is computed only when both dates and all three preference
                         // objects are present and an average weaning age is set. Other nullable
                         // preference values fall back to 0 through GetValueOrDefault.
                         if (birthDate.HasValue && entryDate.HasValue && preferenceAverageValue != null && preferenceLimit != null && preferenceAlert != null &&
                             preferenceAverageValue.AverageAgeInTheWeaning != null)
                         {
                              // GetLastParity returns an array. Here, index 0 and index 2 are used
                              // as the lower and upper bounds, and index 1 is passed as the third
                              // message argument. InitEntry assigns that same index 1 as the
                              // entry's parity.
                              int[] parityResult = BreederRule.GetLastParity(birthDate.Value, entryDate.Value, coveringDate, preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(), preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(),
                                  preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(), preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(),
                                  preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), preferenceAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(), BreederRule.WeaningFertCoveringIntervalExcept(preferenceAlert),
                                  preferenceAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(), BreederRule.CoveringAbortionIntervalCurrentParityMax(preferenceLimit, preferenceAlert), preferenceLimit.CyclesMaxNumber.GetValueOrDefault());
                              // A null parity also fails this test. For example, with bounds 1 and
                              // 3, a parity of 4 adds ParityMinMaxInvalid and returns right away,
                              // skipping ParityEmpty, ParityMaxInvalid and ParityCoveringMin.
                              if (parity == null || parity < parityResult[0] || parity > parityResult[2])
                              {
                                   result.AddError(BusinessErrorKindsCore.ParityMinMaxInvalid, "Core.Breeding.Inputs.Entries.Errors.ParityMinMaxInvalid", parityResult[0], parityResult[2], parityResult[1]);
                                   return result;
                              }  
                         }     
                         if (parity == null)
                         {
                              // Reached with a null parity only when the range could not be
                              // computed, because a computed range already returned for a null
                              // parity.
                              result.AddError(BusinessErrorKindsCore.ParityEmpty, "Core.Breeding.Inputs.Entries.Errors.ParityEmpty");
                         }
                    }
                    // Lifted comparison: if either the parity or CyclesMaxNumber is null, the test
                    // is false and nothing is reported. The limit is passed as the message
                    // argument.
                    if (parity > preferenceLimit.CyclesMaxNumber)
                    {
                         result.AddError(BusinessErrorKindsCore.ParityMaxInvalid, "Core.Breeding.Inputs.Entries.Errors.ParityMaxInvalid", preferenceLimit.CyclesMaxNumber);
                    }
                    // Règle RS_1951 :
                    if (coveringDate != null && parity == 0)
                    {
                         // A covering date together with parity 0 is an error. A null parity does
                         // not match 0, so it does not trigger this rule.
                         result.AddError(BusinessErrorKindsCore.ParityCoveringMin, "Core.Breeding.Inputs.Entries.Errors.ParityCoveringMin");
                    }
               }
               return result;
          }

          /// <summary>
          /// A null weight returns an empty result without reading preferenceLimit, so a null
          /// preference throws only when a weight is given.
          /// </summary>
          public static BusinessResult CheckEntryWeight(decimal? weight, Sex? sex, PreferenceLimit preferenceLimit)
          {
               var result = new BusinessResult();
               // Règle RS_3021
               if (weight != null)
               {
                    if (preferenceLimit == null)
                    {
                         throw new ArgumentNullException("preferenceLimit");
                    }
                    // With a known sex, males are checked against the boar entry bounds and
                    // females against the gilt entry bounds. For example, a male of 150 with
                    // BoarEntryWeightMax 140 gets AnimalWeightMaxInvalid with 140 as the argument.
                    // A null bound makes the lifted comparison false and skips that side. A sex
                    // that is neither Male nor Female adds nothing.
                    if (sex != null)
                    {
                         //si le verrat est plus petit que le preferenceLimit.BoarEntryWeightMin
                         if (sex == Sex.Male)
                         {
                              if (weight < preferenceLimit.BoarEntryWeightMin)
                              {
                                   result.AddError(BusinessErrorKindsCore.AnimalWeightMinInvalid, "Core.Breeding.Inputs.Entries.Errors.AnimalWeightMinInvalid", preferenceLimit.BoarEntryWeightMin);
                              }
                         }

                         //si le verrat est plus grand que le preferenceLimit.BoarEntryWeightMax
                         if (sex == Sex.Male)
                         {
                              if (weight > preferenceLimit.BoarEntryWeightMax)
                              {
                                   result.AddError(BusinessErrorKindsCore.AnimalWeightMaxInvalid, "Core.Breeding.Inputs.Entries.Errors.AnimalWeightMaxInvalid", preferenceLimit.BoarEntryWeightMax);
                              }
                         }

                         //si la truie est plus petite que le preferenceLimit.GiltEntryWeightMin
                         if (sex == Sex.Female)
                         {
                              if (weight < preferenceLimit.GiltEntryWeightMin)
                              {
                                   result.AddError(BusinessErrorKindsCore.AnimalWeightMinInvalid, "Core.Breeding.Inputs.Entries.Errors.AnimalWeightMinInvalid", preferenceLimit.GiltEntryWeightMin);
                              }
                         }

                         //si la truie est plus grande que le preferenceLimit.GiltEntryWeightMax
                         if (sex == Sex.Female)
                         {
                              if (weight > preferenceLimit.GiltEntryWeightMax)
                              {
                                   result.AddError(BusinessErrorKindsCore.AnimalWeightMaxInvalid, "Core.Breeding.Inputs.Entries.Errors.AnimalWeightMaxInvalid", preferenceLimit.GiltEntryWeightMax);
                              }
                         }
                    }
                    else
                    {
                         //rajoute une erreur si != null parce que on ne sais pas si la weight fait un verrat ou une truie 
                         //si la valeur du poids est plus grande que n(preferenceLimit.BoarEntryWeightMax)

                         if (weight > preferenceLimit.BoarEntryWeightMax)
                         {
                              // Without a sex, the weight is tested against the boar maximum as
                              // the upper bound and the gilt minimum as the lower bound, so it
                              // fails only if it is outside both limits.
                              result.AddError(BusinessErrorKindsCore.AnimalWeightMaxInvalid, "Core.Breeding.Inputs.Entries.Errors.AnimalWeightMaxInvalid", preferenceLimit.BoarEntryWeightMax);
                         }
                         //si la valeur du poids est plus petite que n(preferenceLimit.GiltEntryWeightMin)
                         if (weight < preferenceLimit.GiltEntryWeightMin)
                         {
                              result.AddError(BusinessErrorKindsCore.AnimalWeightMinInvalid, "Core.Breeding.Inputs.Entries.Errors.AnimalWeightMinInvalid", preferenceLimit.GiltEntryWeightMin);
                         }
                    }
               }
               return result;
          }

          // Règle RD_3025
          public static BusinessResult CheckDeliveryDate(DateTime? deliveryDate, string voucherNumber, PreferenceInputProductionUnit preferenceProductionUnit)
          {
               // Throws for a null preference before looking at any flag, even when delivery
               // information is not input.
               if (preferenceProductionUnit == null)
               {
                    throw new ArgumentNullException("preferenceProductionUnit");
               }

               var result = new BusinessResult();
               // A voucher number without a delivery date is an error, but only when delivery
               // information is an input. For example, voucher "B7" with no date gives
               // DeliveryDateEmpty, while no voucher and no date gives nothing.
               if (preferenceProductionUnit.IsInputDeliveryInformation && deliveryDate == null && !voucherNumber.IsNullOrEmpty())
               {
                    result.AddError(BusinessErrorKindsCore.DeliveryDateEmpty, "Core.Breeding.Inputs.Entries.Errors.DeliveryDateEmpty");
               }
               return result;
          }


          /// <summary>
          /// Contrôle l'unicité d'une saisie
          /// </summary>
          /// <param name="breedingEntry">La saisie ą contrôler</param>
          /// <param name="breedingEntries">La liste des saisies</param>
          /// <param name="preferenceFarm">La préférence Farm</param>
          public static BusinessResult CheckUnicityEntry(BreedingEntry breedingEntry, List<BreedingEntry> breedingEntries, PreferenceInputFarm preferenceFarm)
          {
               var result = new BusinessResult();
               // The entry being checked is removed from the list by Id, so an entry that is
               // already in the list does not clash with itself.
               List<BreedingEntry> breedingEntriesWithoutCurrentEntry = breedingEntries.Where(entry => !entry.Id.IsEqual(breedingEntry.Id)).ToList();
               // Culled entries are dropped only for the register number and ear tag checks. The
               // additional-number check below still uses the list that includes culled entries.
               List<BreedingEntry> breedingEntriesWithoutCurrentEntryAndNotCullied = breedingEntriesWithoutCurrentEntry.Where(entry => !entry.IsCulled).ToList();

               if (IsUsedRegisterNo(breedingEntry.Breeder.RegisterNo, breedingEntriesWithoutCurrentEntryAndNotCullied))
               {
                    // Each clash is reported on its own property, so one entry can get up to three
                    // separate errors.
                    result.AddError(() => breedingEntry.Breeder.RegisterNo, BusinessErrorKindsCore.RegisterNoExistGrid, "Core.Breeding.Inputs.Entries.Errors.RegisterNoExistGrid");
               }
               if (IsUsedEarTagNo(breedingEntry.Breeder.EarTagNo, breedingEntriesWithoutCurrentEntryAndNotCullied))
               {
                    result.AddError(() => breedingEntry.Breeder.EarTagNo, BusinessErrorKindsCore.EarTagNoExistGrid, "Core.Breeding.Inputs.Entries.Errors.EarTagNoExistGrid");
               }
               // preferenceFarm is passed on, and IsUsedAdditionalNo throws if it is null.
               if (IsUsedAdditionalNo(breedingEntry.Breeder.AdditionalNo, breedingEntriesWithoutCurrentEntry, preferenceFarm))
               {
                    result.AddError(() => breedingEntry.Breeder.AdditionalNo, BusinessErrorKindsCore.AdditionalNoExistGrid, "Core.Breeding.Inputs.Entries.Errors.AdditionalNoExistGrid");
               }

               return result;
          }

          /// <summary>Détermine si le numéro d'élevage existe déjŕ dans la liste spécifiée.</summary>
          /// <param name="registerNo">Le numéro d'élevage.</param>
          /// <param name="entries">La liste des éléments saisies.</param>
          /// <returns>Si le numéro d'élevage existe déjŕ.</returns>
          public static bool IsUsedRegisterNo(string registerNo, List<BreedingEntry> entries)
          {
               // Returns true when any entry in the list has exactly the same register number. A
               // number that IsNullOrEmpty treats as empty never counts as used, so the list is
               // not searched.
               var entry = default(BreedingEntry);
               if (!registerNo.IsNullOrEmpty())
               {
                    entry = entries.Where(entry0 => entry0.Breeder.RegisterNo == registerNo).FirstOrDefault();
               }
               return entry != null;
          }

          /// <summary>Détermine si le numéro de boucle existe déjŕ dans la liste spécifiée.</summary>
          /// <param name="earTagNo">Le numéro de boucle.</param>
          /// <param name="entries">La liste des éléments saisies.</param>
          /// <returns>Si le boucle existe déjŕ.</returns>
          public static bool IsUsedEarTagNo(string earTagNo, List<BreedingEntry> entries)
          {
               var entry = default(BreedingEntry);
               if (!earTagNo.IsNullOrEmpty())
               {
                    // Exact, case-sensitive match against each entry's breeder ear tag number.
                    // Only the presence of a match matters, not how many there are.
                    entry = entries.Where(entry0 => entry0.Breeder.EarTagNo == earTagNo).FirstOrDefault();
               }
               return entry != null;
          }

          /// <summary>Détermine si le numéro de boucle existe déjŕ dans la liste spécifiée.</summary>
          /// <param name="additionalNo">Le numéro de boucle.</param>
          /// <param name="entries">La liste des éléments saisies.</param>
          /// <param name="preferenceFarm">La préférence Farm</param>
          /// <returns>Si le boucle existe déjŕ.</returns>
          public static bool IsUsedAdditionalNo(string additionalNo, List<BreedingEntry> entries, PreferenceInputFarm preferenceFarm)
          {
               // Throws for a null preference even when the additional number is empty.
               if (preferenceFarm == null)
               {
                    throw new ArgumentNullException("preferenceFarm");
               }
               var entry = default(BreedingEntry);
               // When additional numbers are not an input, this always returns false, so no clash
               // is ever reported for them.
               if (preferenceFarm.IsInputAdditionalNo)
               {
                    if (!additionalNo.IsNullOrEmpty())
                    {
                         entry = entries.Where(entry0 => entry0.Breeder.AdditionalNo == additionalNo).FirstOrDefault();
                    }
               }
               return entry != null;
          }

          /// <summary>
          /// Fills in derived values on the entry before it is checked: a birth date from the
          /// average entry age, a parity from the computed range, and the covering's parity. The
          /// order matters, because the parity step reads the birth date the first step may have
          /// just set.
          /// </summary>
          public static void InitEntry(BreedingEntry entry, PreferenceInputProductionUnit preferenceProductionUnit, PreferenceAverageValue preferenceAverageValue, PreferenceLimit preferenceLimit, PreferenceTargetAlert preferenceAlert)
          {
               if (entry == null)
               {
                    throw new ArgumentNullException("entry");
               }
               if (preferenceProductionUnit == null)
               {
                    throw new ArgumentNullException("preferenceProductionUnit");
               }
               if (preferenceAverageValue == null)
               {
                    throw new ArgumentNullException("preferenceAverageValue");
               }

               // When birth date is not an input, it is derived from the entry date. This
               // overwrites any birth date already on the entry. It is skipped if the entry date
               // or the average entry age is missing.
               if (!preferenceProductionUnit.IsInputBirthDate && entry.EntryDate != null)
               {
                    if (preferenceAverageValue.AverageAgeInTheEntry != null)
                    {
                         // Goes back from the entry date by the average age in days. For example,
                         // an entry on day 200 with an average age of 180 gives a birth date of
                         // day 20.
                         entry.Breeder.BirthDate = entry.EntryDate.Value.AddDays(-preferenceAverageValue.AverageAgeInTheEntry.Value);
                    }
               }
               
               // The parity is computed only for females that have both dates, and only when
               // parity is not an input.
               if (entry.Breeder.Sex == Sex.Female && entry.Breeder.BirthDate.HasValue && entry.EntryDate.HasValue)
               {
                    if (!preferenceProductionUnit.IsInputParityAtEntry && preferenceAverageValue != null && preferenceLimit != null && preferenceAlert != null)
                    {
                         int[] parityResult = BreederRule.GetLastParity(entry.Breeder.BirthDate.Value, entry.EntryDate.Value, entry.Covering.CoveringDate, preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(), preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(),
                                                  preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(), preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(), preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(), preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(),
                                                  preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(), preferenceAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(), BreederRule.WeaningFertCoveringIntervalExcept(preferenceAlert),
                                                  preferenceAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(), BreederRule.CoveringAbortionIntervalCurrentParityMax(preferenceLimit, preferenceAlert), preferenceLimit.CyclesMaxNumber.GetValueOrDefault());

                         // Takes index 1 of the GetLastParity result, the same value
                         // CheckEntryParity passes as its third message argument.
                         entry.Parity = parityResult[1];
                    }
               }
               // Males never keep a parity: any value is cleared, including one set by earlier
               // input.
               if (entry.Breeder.Sex == Sex.Male)
               {
                    if (entry.Parity != null)
                    {
                         entry.Parity = null;
                    }
               }
               // When a covering with a date exists and a parity is known, the covering takes the
               // entry's parity and is marked as real. Without a parity, the covering is left
               // unchanged.
               if (entry.Covering != null)
               {
                    if (entry.Covering.CoveringDate != null)
                    {
                         if (entry.Parity != null)
                         {
                              entry.Covering.Parity = entry.Parity.Value;
                              entry.Covering.IsReal = true;
                         }
                    }
               }
          }

          /// <summary>
          /// For each field whose input is switched off, it runs the matching check and clears the
          /// value if the check fails, instead of reporting an error. Values for enabled inputs are
          /// left for CheckEntry to report.
          /// </summary>
          public static void CorrectEntry(BreedingEntry entry, PreferenceInputProductionUnit preferenceProductionUnit, PreferenceAverageValue preferenceAverageValue,
              PreferenceLimit preferenceLimit)
          {
               if (entry == null)
               {
                    throw new ArgumentNullException("entry");
               }
               if (preferenceProductionUnit == null)
               {
                    throw new ArgumentNullException("preferenceProductionUnit");
               }

               if (!preferenceProductionUnit.IsInputDeliveryInformation)
               {
                    BusinessResult breedingEntryCheckEntryDateDeliveryDate = CheckEntryDateDeliveryDate(entry.EntryDate, entry.DeliveryDate);
                    // When delivery information is not an input, a delivery date after the entry
                    // date is set to null. A delivery on or before entry is kept.
                    if (!breedingEntryCheckEntryDateDeliveryDate.IsSuccess)
                    {
                         // On initialise la date de livraison avec null (la saisie de la date de livraison n'est pas autorisée) !
                         entry.DeliveryDate = default(DateTime?);
                    }
               }
               // When full sow data is not input, any covering is tested in four steps: age at
               // covering, age at expected farrowing, entry after expected farrowing, and covering
               // after entry. It stops at the first failure and replaces the covering. This reads
               // entry.Breeder.BirthDate.Value, so the birth date must be set.
               if (!preferenceProductionUnit.IsInputFullSowAtEntry)
               {
                    if (entry.Covering.CoveringDate.HasValue)
                    {
                         BusinessResult sowCheckAgeAtEventSow = SowRule.CheckAgeAtEvent(entry.Breeder.BirthDate.Value, entry.Parity, entry.Covering.CoveringDate.Value, BreedingEventKind.Covering, preferenceLimit);

                         // The Id is kept so the replacement covering keeps the same identity
                         // while its date, parity and other fields are reset.
                         Guid oldId = entry.Covering.Id;
                         if (!sowCheckAgeAtEventSow.IsSuccess)
                         {
                              entry.Covering = new BreedingCovering() { Id = oldId };
                         }
                         else
                         {
                              if (preferenceAverageValue == null)
                              {
                                   throw new ArgumentNullException("preferenceAverageValue");
                              }
                              // Reached only when the age at covering passed. A missing average
                              // value throws here.
                              BusinessResult sowCheckAgeAtEventFarrowing = SowRule.CheckAgeAtEvent(entry.Breeder.BirthDate.Value, entry.Parity,
                                   SowRule.CalculateFarrowingDate(entry.Covering.CoveringDate.Value, preferenceAverageValue.CoveringFarrowingAverageValue.Value), BreedingEventKind.Farrowing, preferenceLimit);

                              if (!sowCheckAgeAtEventFarrowing.IsSuccess)
                              {
                                   entry.Covering = new BreedingCovering() { Id = oldId };
                              }
                              else
                              {
                                   // Uses the same expected-farrowing rule as CheckEntryDate, but
                                   // here a failure empties the covering instead of adding an
                                   // error.
                                   BusinessResult resultCheckEntryDateExpectedFarrowingDate = CheckEntryDateExpectedFarrowingDate(entry.EntryDate, entry.Covering.CoveringDate, preferenceAverageValue.CoveringFarrowingAverageValue);
                                   if (!resultCheckEntryDateExpectedFarrowingDate.IsSuccess)
                                   {
                                        entry.Covering = new BreedingCovering() { Id = oldId };
                                   }
                                   else
                                   {
                                        // Last step: a covering on or after the entry date also
                                        // resets the covering.
                                        BusinessResult resultCheckEntryDateCoveringDate = CheckEntryDateCoveringDate(entry.EntryDate, entry.Covering.CoveringDate);
                                        if (!resultCheckEntryDateCoveringDate.IsSuccess)
                                        {
                                             entry.Covering = new BreedingCovering() { Id = oldId };
                                        }
                                   }
                              }
                         }

                    }
               }

               if (!preferenceProductionUnit.IsInputBreederWeight)
               {
                    // When weight is not an input, a weight that fails CheckEntryWeight is set to
                    // null. A null weight passes that check and stays null.
                    BusinessResult breedingEntryCheckEntryWeight = CheckEntryWeight(entry.Weight, entry.Breeder.Sex, preferenceLimit);
                    if (!breedingEntryCheckEntryWeight.IsSuccess)
                    {
                         entry.Weight = default(decimal?);
                    }
               }

          }

          #region Mapping

          /// <summary>
          /// Copies the fields of a search result into the entry, one field at a time, according to
          /// the farm and production unit preferences. It also sets the ExistTempHerd and tattooing
          /// flags. licenceCountry is not null-checked.
          /// </summary>
          public static void SetEntryFromSearch(Guid farmId, Guid productionUnitId, BreedingEntry breedingEntry, EntrySearchBreeder searchBreeder, EntryResources entryResources, PreferenceInputFarm preferenceFarm, PreferenceInputProductionUnit preferenceProductionUnit, string licenceCountry)
          {
               if (breedingEntry == null)
               {
                    throw new ArgumentNullException("breedingEntry");
               }

               if (searchBreeder == null)
               {
                    throw new ArgumentNullException("searchBreeder");
               }

               if (entryResources == null)
               {
                    throw new ArgumentNullException("entryResources");
               }

               if (preferenceFarm == null)
               {
                    throw new ArgumentNullException("preferenceFarm");
               }

               if (preferenceProductionUnit == null)
               {
                    throw new ArgumentNullException("preferenceProductionUnit");
               }

               breedingEntry.Source = searchBreeder.Source;

               // When additional numbers are not an input, the search result's AdditionalNo is
               // stored as the register number.
               if (preferenceFarm.IsInputAdditionalNo)
               {
                    breedingEntry.Breeder.AdditionalNo = searchBreeder.AdditionalNo;
               }
               else
               {
                    breedingEntry.Breeder.RegisterNo = searchBreeder.AdditionalNo;
               }

               // Mise ŕ jour du numéro d'élevage sur le reproducteur séléctionné
               if (!String.IsNullOrEmpty(searchBreeder.RegisterNo))
               {
                    // A non-empty search register number then overwrites that value. For example,
                    // AdditionalNo "X1" with RegisterNo "R9" leaves "R9", while an empty
                    // RegisterNo leaves "X1".
                    breedingEntry.Breeder.RegisterNo = searchBreeder.RegisterNo;
               }

               breedingEntry.Breeder.EarTagNo = searchBreeder.EarTagNo;

               if (preferenceFarm.IsInputSpecificNo)
               {
                    breedingEntry.Breeder.SpecificNo = searchBreeder.SpecificNo;
               }

               if (preferenceProductionUnit.IsInputBirthDate)
               {
                    // The birth date is copied even when null, which clears any birth date already
                    // on the entry. The ExistTempHerdBirthDate flag is set only for a real date.
                    breedingEntry.Breeder.BirthDate = searchBreeder.BirthDate;

                    if (searchBreeder.BirthDate != null)
                    {
                         breedingEntry.ExistTempHerdBirthDate = true;
                    }
               }


               breedingEntry.Breeder.Sex = searchBreeder.Sex;

               if (preferenceProductionUnit.IsInputGenealogy)
               {
                    breedingEntry.Breeder.FatherAdditionalNo = searchBreeder.FatherAdditionalNo;
                    breedingEntry.Breeder.MotherAdditionalNo = searchBreeder.MotherAdditionalNo;

                    // The parent flags are set only for non-empty parent numbers. They are never
                    // reset to false, so earlier true values survive.
                    if (!Lanlavik.Data.EnumerableHelper.IsEmpty(searchBreeder.FatherAdditionalNo))
                    {
                         breedingEntry.ExistTempHerdFather = true;
                    }
                    if (!Lanlavik.Data.EnumerableHelper.IsEmpty(searchBreeder.MotherAdditionalNo))
                    {
                         breedingEntry.ExistTempHerdMother = true;
                    }

                    // The parent ids and grandparent numbers are copied as they come, including
                    // nulls.
                    breedingEntry.Breeder.FatherId = searchBreeder.FatherId;
                    breedingEntry.Breeder.FatherMotherAdditionalNo = searchBreeder.FatherMotherAdditionalNo;
                    breedingEntry.Breeder.FatherFatherAdditionalNo = searchBreeder.FatherFatherAdditionalNo;
                    breedingEntry.Breeder.MotherId = searchBreeder.MotherId;
                    breedingEntry.Breeder.MotherMotherAdditionalNo = searchBreeder.MotherMotherAdditionalNo;
                    breedingEntry.Breeder.MotherFatherAdditionalNo = searchBreeder.MotherFatherAdditionalNo;
               }

               if (preferenceFarm.IsInputOriginNo)
               {
                    breedingEntry.Breeder.OriginNo = searchBreeder.OriginNo;
               }

               if (preferenceProductionUnit.IsInputDeliveryInformation)
               {
                    // The search result's DeliveryNumber goes into the entry's VoucherNumber.
                    breedingEntry.DeliveryDate = searchBreeder.DeliveryDate;
                    breedingEntry.VoucherNumber = searchBreeder.DeliveryNumber;
               }

               if (preferenceProductionUnit.IsInputBreederWeight)
               {
                    breedingEntry.Weight = searchBreeder.Weight;
               }

               // The search covering is taken over only when the search result has a covering date
               // and the current entry has none. A covering the user already entered is kept.
               if (preferenceProductionUnit.IsInputFullSowAtEntry)
               {
                    // Le reproducteur ayant la source tempherd
                    if (searchBreeder.CoveringDate != null)
                    {
                         // Si aucune saillie dans la saisie en cours
                         if (breedingEntry.Covering.CoveringDate == null)
                         {
                              // A fresh covering with a new Guid replaces the old object, so the
                              // earlier covering's Id is not kept here.
                              breedingEntry.Covering = new Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering();

                              breedingEntry.Covering.Id = Guid.NewGuid();

                              breedingEntry.Covering.CoveringDate = searchBreeder.CoveringDate;
                              // A missing cycle number gives the covering parity 0, while the
                              // entry's parity stays null.
                              breedingEntry.Covering.Parity = searchBreeder.CoveringCycleNo.GetValueOrDefault();
                              breedingEntry.Parity = searchBreeder.CoveringCycleNo;
                         }
                    }

                    // The covering type and boar are looked up by the search breeder's Id in the
                    // preloaded resources. This also applies to a covering that was already on the
                    // entry.
                    if (breedingEntry.Covering.CoveringDate != null)
                    {
                         if (entryResources.CoveringTypeIds.ContainsKey(searchBreeder.Id))
                         {
                              breedingEntry.Covering.CoveringTypeId = entryResources.CoveringTypeIds[searchBreeder.Id];
                         }
                    }

                    if (breedingEntry.Covering.CoveringDate != null)
                    {
                         if (entryResources.CoveringBoarIds.ContainsKey(searchBreeder.Id))
                         {
                              // A null boar id in the resources is ignored, so an existing BoarId1
                              // is not cleared.
                              if (entryResources.CoveringBoarIds[searchBreeder.Id] != null)
                              {
                                   breedingEntry.Covering.BoarId1 = entryResources.CoveringBoarIds[searchBreeder.Id];
                              }
                         }
                    }
               }

               if (preferenceProductionUnit.IsInputBreed)
               {
                    // Temporary herd results look up the breed by the search breeder's Id. Other
                    // sources use their own BreedId as the key. A missing key leaves the breed
                    // unchanged.
                    if (searchBreeder.Source == BreedingEntrySource.TempHerd)
                    {
                         if (entryResources.BreedIds.ContainsKey(searchBreeder.Id))
                         {
                              breedingEntry.Breeder.BreedId = entryResources.BreedIds[searchBreeder.Id];
                         }
                    }
                    else if (searchBreeder.BreedId != null)
                    {
                         if (entryResources.BreedIds.ContainsKey(searchBreeder.BreedId.Value))
                         {
                              breedingEntry.Breeder.BreedId = entryResources.BreedIds[searchBreeder.BreedId.Value];
                         }
                    }
               }

               if (preferenceProductionUnit.IsInputStockFarmOfBirth)
               {
                    // The birth and origin thirds are both keyed by the search breeder's Id. A
                    // missing key leaves the current value in place.
                    if (entryResources.BirthThirdIds.ContainsKey(searchBreeder.Id))
                    {
                         breedingEntry.Breeder.BirthThirdId = entryResources.BirthThirdIds[searchBreeder.Id];
                    }
               }

               if (preferenceProductionUnit.IsInputStockFarmOfOrigin)
               {
                    if (entryResources.OriginThirdIds.ContainsKey(searchBreeder.Id))
                    {
                         breedingEntry.OriginThirdId = entryResources.OriginThirdIds[searchBreeder.Id];
                    }
               }

               // Test si l'élément tatoué existe pour pouvoir l'afficher dans le dialogue
               breedingEntry.TattooingId = searchBreeder.TattooingId;

               // S'il existe un tatouage pour l'élément
               if (!breedingEntry.TattooingId.IsNullOrEmpty())
               {
                    // When the licence country resolves to the default CountryCode, any tattoo
                    // counts as existing. Otherwise it counts only when it belongs to the current
                    // farm.
                    if (licenceCountry.GetCountryCode() == default(Lanlavik.Resources.CountryCode))
                    {
                         breedingEntry.ExistTattooing = true;
                    }
                    else
                    {
                         breedingEntry.ExistTattooing = searchBreeder.TattooingFarmId.IsEqual(farmId);
                    }

                    // Set only when a tattoo id exists. Without one, the flag keeps its previous
                    // value.
                    breedingEntry.OnlyOneTattooedAndInFarm = searchBreeder.TattooingFarmId.IsEqual(farmId);
               }

               // Test si le tatouage est un renouvelleur
               breedingEntry.IsTattooingRenewal = !searchBreeder.TattooingProductionUnitId.IsNullOrEmpty() && searchBreeder.TattooingProductionUnitId.IsEqual(productionUnitId);

               // The teat number and temporary herd item id are copied without conditions, so null
               // values from the search result overwrite the entry.
               breedingEntry.Breeder.TeatsNumber = searchBreeder.TeatsNumber;

               breedingEntry.EntryTempHerdItemId = searchBreeder.TempHerdItemId;
          }

          /// <summary>
          /// Builds a boar lookup from the entry's breeder identity, dates and breed, always with
          /// IsUse set to false. It does not check that the breeder is male.
          /// </summary>
          public static BoarFarmLookup ConvertEntryToBoarFarmLookup(BreedingEntry entry)
          {
               if (entry == null)
               {
                    throw new ArgumentNullException("entry");
               }

               return new BoarFarmLookup()
               {
                    Id = entry.Breeder.Id,
                    AdditionalNo = entry.Breeder.AdditionalNo,
                    Name = entry.Breeder.Name,
                    BirthDate = entry.Breeder.BirthDate,
                    BreedId = entry.Breeder.BreedId,
                    EntryDate = entry.EntryDate,
                    IsUse = false,
                    RegisterNo = entry.Breeder.RegisterNo,

               };
          }
          #endregion
     }
}
