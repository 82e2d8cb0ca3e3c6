/*
 * Validates, builds and normalizes cross-breed records, and generates the tattoo and specific
 * numbers that run between a first and a last value under a mask. CheckCrossBreed checks the
 * mandatory fields first and then formats each number with TattooNumberControl. When everything so
 * far has passed, it calls IncrementationMethodControl or SpecificIncrementationMethodControl to
 * check the mask and the range. A mask uses '0' for fixed positions and '1'-'9' then 'A'-'Z' as
 * increment priorities; the shorthand O321 form holds only '0' and '1'.
 * LoadingIncrementationMethod turns a mask into a priority-indexed TattooingMaskInformation array,
 * which StringComparisonBasedOnSortOrder uses for ordering and NumberIncrementation uses to step a
 * number. CheckCrossBreed also writes to its argument, clearing the fields that the chosen
 * tattooing kinds make irrelevant.
 */
namespace Lanlavik.Porc.Core.Genetic.Lists {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Cross breed rules class.
    /// </summary>
    public static class CrossBreedRule {
        /// <summary>Check cross breed</summary>
        /// <param name="crossBreed">Current cross breed</param>
        /// <param name="identificationKind">Identification kind</param>
        /// <param name="isInputSpecificNo">Specific no is used ?</param>
        /// <returns>A business result containing feedback informations.</returns>
        public static BusinessResult CheckCrossBreed(CrossBreed crossBreed, IdentificationKind identificationKind, bool isInputSpecificNo) {
            // Errors accumulate in one result, and the first group of mandatory checks does not
            // short-circuit, so every missing field is reported in a single pass.
            BusinessResult businessResult = new BusinessResult();

            if (!crossBreed.ChildBreedId.HasValue) {
                businessResult.AddError(() => crossBreed.ChildBreedId, BusinessErrorKindsCore.CrossBreed.ChildBreedIdMandatory, "Core.Genetic.Lists.InputCrossBreedForm.ChildBreedIdMandatory");
            }

            if (!crossBreed.FatherBreedId.HasValue) {
                businessResult.AddError(() => crossBreed.FatherBreedId, BusinessErrorKindsCore.CrossBreed.FatherBreedIdMandatory, "Core.Genetic.Lists.InputCrossBreedForm.FatherBreedIdMandatory");
            }

            if (!crossBreed.MotherBreedId.HasValue) {
                businessResult.AddError(() => crossBreed.MotherBreedId, BusinessErrorKindsCore.CrossBreed.MotherBreedIdMandatory, "Core.Genetic.Lists.InputCrossBreedForm.MotherBreedIdMandatory");
            }

            // When neither sex is tattooed, the same error is attached to both flags so that both
            // inputs are marked.
            if (!(crossBreed.MalesTattooing || crossBreed.FemalesTattooing)) {
                businessResult.AddError(() => crossBreed.FemalesTattooing, BusinessErrorKindsCore.CrossBreed.MalesFemalesTattooingMandatory, "Core.Genetic.Lists.InputCrossBreedForm.MalesFemalesTattooingMandatory");
                businessResult.AddError(() => crossBreed.MalesTattooing, BusinessErrorKindsCore.CrossBreed.MalesFemalesTattooingMandatory, "Core.Genetic.Lists.InputCrossBreedForm.MalesFemalesTattooingMandatory");
            }

            if (!crossBreed.CoveringCondition.HasValue) {
                businessResult.AddError(() => crossBreed.CoveringCondition, BusinessErrorKindsCore.CrossBreed.CoveringConditionMandatory, "Core.Genetic.Lists.InputCrossBreedForm.CoveringConditionMandatory");
            }

            // A tattooing order is demanded only for auto numbering with both sexes tattooed; with
            // a single sex or another kind, a missing order is accepted.
            if (crossBreed.TattooingKind == TattooingKind.AutoNumbering && !crossBreed.TattooingOrder.HasValue && crossBreed.MalesTattooing && crossBreed.FemalesTattooing) {
                businessResult.AddError(() => crossBreed.TattooingOrder, BusinessErrorKindsCore.CrossBreed.TattooingOrderMandatory, "Core.Genetic.Lists.InputCrossBreedForm.TattooingOrderMandatory");
            }

            // Every kind other than Manual needs a first number, a last number and a mask.
            if (crossBreed.TattooingKind != TattooingKind.Manual) {
                if (crossBreed.FirstTattooing.IsNullOrEmpty()) {
                    businessResult.AddError(() => crossBreed.FirstTattooing, BusinessErrorKindsCore.CrossBreed.FirstTattooingMandatory, "Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingMandatory");
                }

                if (crossBreed.LastTattooing.IsNullOrEmpty()) {
                    businessResult.AddError(() => crossBreed.LastTattooing, BusinessErrorKindsCore.CrossBreed.LastTattooingMandatory, "Core.Genetic.Lists.InputCrossBreedForm.LastTattooingMandatory");
                }

                if (crossBreed.TattooingMask.IsNullOrEmpty()) {
                    businessResult.AddError(() => crossBreed.TattooingMask, BusinessErrorKindsCore.CrossBreed.TattooingMaskMandatory, "Core.Genetic.Lists.InputCrossBreedForm.TattooingMaskMandatory");
                }

                // Format checks run only while the result has no error, including errors from
                // unrelated fields above such as a missing breed id. A malformed number can
                // therefore stay unreported until those errors are resolved. Passing true applies
                // the five-character rule for Individual identification.
                if (businessResult.IsSuccess) {
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => crossBreed.FirstTattooing, TattooNumberControl(crossBreed.FirstTattooing, identificationKind, true)));
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => crossBreed.LastTattooing, TattooNumberControl(crossBreed.LastTattooing, identificationKind, true)));
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => crossBreed.TattooingMask, TattooNumberControl(crossBreed.TattooingMask, identificationKind, true)));
                }
            } else {
                // A Manual kind clears the order, range and mask on the caller's object, even when
                // this method returns errors for other fields.
                crossBreed.TattooingOrder = null;
                crossBreed.FirstTattooing = null;
                crossBreed.LastTattooing = null;
                crossBreed.TattooingMask = null;
            }

            // SpecificTattooingKind is nullable, and null does not equal Manual, so a null kind
            // still enters this block. The errors reuse the tattooing error kinds and messages.
            if (isInputSpecificNo && crossBreed.SpecificTattooingKind != TattooingKind.Manual) {
                if (crossBreed.FirstSpecificNumber.IsNullOrEmpty()) {
                    businessResult.AddError(() => crossBreed.FirstSpecificNumber, BusinessErrorKindsCore.CrossBreed.FirstTattooingMandatory, "Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingMandatory");
                }

                if (crossBreed.LastSpecificNumber.IsNullOrEmpty()) {
                    businessResult.AddError(() => crossBreed.LastSpecificNumber, BusinessErrorKindsCore.CrossBreed.LastTattooingMandatory, "Core.Genetic.Lists.InputCrossBreedForm.LastTattooingMandatory");
                }

                if (crossBreed.SpecificNumberMask.IsNullOrEmpty()) {
                    businessResult.AddError(() => crossBreed.SpecificNumberMask, BusinessErrorKindsCore.CrossBreed.TattooingMaskMandatory, "Core.Genetic.Lists.InputCrossBreedForm.TattooingMaskMandatory");
                }

                if (businessResult.IsSuccess) {
                    // Passing false skips the five-character length rule, so specific numbers may
                    // have any length that passes the character checks.
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => crossBreed.FirstSpecificNumber, TattooNumberControl(crossBreed.FirstSpecificNumber, identificationKind, false)));
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => crossBreed.LastSpecificNumber, TattooNumberControl(crossBreed.LastSpecificNumber, identificationKind, false)));
                    businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => crossBreed.SpecificNumberMask, TattooNumberControl(crossBreed.SpecificNumberMask, identificationKind, false)));
                }
            } else {
                // This branch runs when specific numbers are not used or their kind is Manual;
                // both cases clear the three specific fields.
                crossBreed.FirstSpecificNumber = null;
                crossBreed.LastSpecificNumber = null;
                crossBreed.SpecificNumberMask = null;
            }

            // The range and mask consistency check runs only after every earlier check has passed.
            // After the Manual branch cleared the fields, the empty-value conditions skip it.
            if (businessResult.IsSuccess && !crossBreed.FirstTattooing.IsNullOrEmpty() && !crossBreed.LastTattooing.IsNullOrEmpty() && !crossBreed.TattooingMask.IsNullOrEmpty()) {
                businessResult.Merge(IncrementationMethodControl(crossBreed));
            }

            // Same gate for the specific numbering, which also requires isInputSpecificNo.
            if (businessResult.IsSuccess && isInputSpecificNo && !crossBreed.FirstSpecificNumber.IsNullOrEmpty() && !crossBreed.LastSpecificNumber.IsNullOrEmpty() && !crossBreed.SpecificNumberMask.IsNullOrEmpty()) {
                businessResult.Merge(SpecificIncrementationMethodControl(crossBreed));
            }

            // The left/right and bad/good sub-tests need the general teats test. This check runs
            // whatever errors came before it.
            if (!crossBreed.TeatsTest && (crossBreed.LeftRightTeatsTest || crossBreed.BadGoodTeatsTest)) {
                businessResult.AddError(() => crossBreed.TeatsTest, BusinessErrorKindsCore.CrossBreed.TeatsTestsMandatory, "Core.Genetic.Lists.InputCrossBreedForm.TeatsTestsMandatory");
            }

            return businessResult;
        }

        /// <summary>Check cross breed unicity</summary>
        /// <param name="crossBreed">Cross breed</param>
        /// <param name="crossBreeds">Cross breeds</param>
        /// <param name="breeds">Breeds</param>
        /// <returns>business result</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static BusinessResult CheckCrossBreedUnicity(CrossBreed crossBreed, List<CrossBreed> crossBreeds, List<Breed> breeds) {
            // A duplicate is another record, with a different Id, that has the same father, mother
            // and child breed ids.
            BusinessResult businessResult = new BusinessResult();
            string childBreedName = string.Empty;
            string fatherBreedName = string.Empty;
            string motherBreedName = string.Empty;

            // The ids are nullable, so two records that both lack the same breed id also count as
            // equal under ==.
            if (!crossBreeds.Where(
                item =>
                !item.Id.Equals(crossBreed.Id) && item.FatherBreedId == crossBreed.FatherBreedId && item.MotherBreedId == crossBreed.MotherBreedId
                && item.ChildBreedId == crossBreed.ChildBreedId).ToList().IsNullOrEmpty()) {
                // Breed names are looked up only when a duplicate exists, to fill the message
                // arguments.
                childBreedName = breeds.FirstOrDefault(item => item.Id == crossBreed.ChildBreedId).Name;
                fatherBreedName = breeds.FirstOrDefault(item => item.Id == crossBreed.FatherBreedId).Name;
                motherBreedName = breeds.FirstOrDefault(item => item.Id == crossBreed.MotherBreedId).Name;
                // The message key depends on which sexes are tattooed. With neither sex tattooed,
                // no branch matches and a duplicate produces no error.
                if (crossBreed.FemalesTattooing && crossBreed.MalesTattooing) {
                    businessResult.AddError(() => crossBreed.ChildBreedId, BusinessErrorKindsCore.CrossBreed.KeyUnicity, "Core.Genetic.Lists.InputCrossBreedForm.KeyUnicity1", childBreedName, fatherBreedName, motherBreedName);
                } else if (crossBreed.FemalesTattooing) {
                    businessResult.AddError(() => crossBreed.ChildBreedId, BusinessErrorKindsCore.CrossBreed.KeyUnicity, "Core.Genetic.Lists.InputCrossBreedForm.KeyUnicity2", childBreedName, fatherBreedName, motherBreedName);
                } else if (crossBreed.MalesTattooing) {
                    businessResult.AddError(() => crossBreed.ChildBreedId, BusinessErrorKindsCore.CrossBreed.KeyUnicity, "Core.Genetic.Lists.InputCrossBreedForm.KeyUnicity3", childBreedName, fatherBreedName, motherBreedName);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Creates the cross breed.
        /// </summary>
        /// <param name="repositoryCrossBreed">The cross breed to be created.</param>
        /// <param name="links">Exhaustive key/values dictionary of returned subsequence and primordial identifier for each repository entity type.</param>
        /// <param name="identificationKind">Identification kind</param>
        /// <param name="isInputSpecificNo">Use specific no ?</param>
        /// <returns>Cross breed changed.</returns>
        public static CrossBreed CreateCrossBreed(RepositoryCrossBreed repositoryCrossBreed, Dictionary<RepositoryConceptEntityKey, List<Guid>> links, IdentificationKind identificationKind, bool isInputSpecificNo) {
            // Both arguments are dereferenced unconditionally below, so a null is rejected up
            // front.
            if (repositoryCrossBreed == null) {
                throw new ArgumentNullException("repositoryCrossBreed");
            }

            if (links == null) {
                throw new ArgumentNullException("links");
            }

            var crossBreed = new CrossBreed();

            // A fresh Guid makes the result a new record, distinct from the repository entry it is
            // built from.
            crossBreed.Id = Guid.NewGuid();
            crossBreed.ChildBreedId = repositoryCrossBreed.ChildBreedId;
            // A direct breed id wins. Otherwise the repository key is resolved through links, but
            // only when it maps to exactly one id; zero or several matches leave the id null, and
            // CheckCrossBreed then reports it as mandatory.
            if (!crossBreed.ChildBreedId.HasValue && links.ContainsKey(repositoryCrossBreed.ChildRepositoryBreedId) && links[repositoryCrossBreed.ChildRepositoryBreedId].Count == 1) {
                crossBreed.ChildBreedId = links[repositoryCrossBreed.ChildRepositoryBreedId][0];
            }

            crossBreed.FatherBreedId = repositoryCrossBreed.FatherBreedId;
            if (!crossBreed.FatherBreedId.HasValue && links.ContainsKey(repositoryCrossBreed.FatherRepositoryBreedId) && links[repositoryCrossBreed.FatherRepositoryBreedId].Count == 1) {
                crossBreed.FatherBreedId = links[repositoryCrossBreed.FatherRepositoryBreedId][0];
            }

            crossBreed.MotherBreedId = repositoryCrossBreed.MotherBreedId;
            if (!crossBreed.MotherBreedId.HasValue && links.ContainsKey(repositoryCrossBreed.MotherRepositoryBreedId) && links[repositoryCrossBreed.MotherRepositoryBreedId].Count == 1) {
                crossBreed.MotherBreedId = links[repositoryCrossBreed.MotherRepositoryBreedId][0];
            }

            crossBreed.FemalesTattooing = repositoryCrossBreed.FemalesTattooing;
            crossBreed.MalesTattooing = repositoryCrossBreed.MalesTattooing;
            crossBreed.StillbornsTattooing = repositoryCrossBreed.StillbornsTattooing;
            crossBreed.CoveringCondition = repositoryCrossBreed.CoveringCondition;
            // Created records always use auto numbering. The Cycle order is set only when both
            // sexes are tattooed, which matches the combination in which CheckCrossBreed demands
            // an order.
            crossBreed.TattooingKind = TattooingKind.AutoNumbering;
            crossBreed.TattooingOrder = crossBreed.FemalesTattooing && crossBreed.MalesTattooing ? TattooingOrder.Cycle : default(TattooingOrder?);
            crossBreed.TeatsTest = repositoryCrossBreed.TeatsTest;
            crossBreed.LeftRightTeatsTest = repositoryCrossBreed.LeftRightTeatsTest;
            crossBreed.BadGoodTeatsTest = repositoryCrossBreed.BadGoodTeatsTest;
            // The specific kind is Automatic when specific numbers are in use and null otherwise.
            crossBreed.SpecificTattooingKind = isInputSpecificNo ? TattooingKind.Automatic : default(TattooingKind?);

            // Initialize tattooing information
            if (identificationKind == IdentificationKind.Individual) {
                // Repository values are taken only when all three of first, last and mask are
                // present; a partial set falls back to the defaults.
                if (!repositoryCrossBreed.FirstTattooing.IsNullOrEmpty() && !repositoryCrossBreed.LastTattooing.IsNullOrEmpty() && !repositoryCrossBreed.TattooingMask.IsNullOrEmpty()) {
                    crossBreed.FirstTattooing = FmtCrossBreedNumber(repositoryCrossBreed.FirstTattooing);
                    crossBreed.LastTattooing = FmtCrossBreedNumber(repositoryCrossBreed.LastTattooing);
                    crossBreed.TattooingMask = FmtCrossBreedNumber(repositoryCrossBreed.TattooingMask);
                    // The new-year increment flag is copied only in this branch and is not
                    // assigned when the defaults are used.
                    crossBreed.TattooingNewYearIncrement = repositoryCrossBreed.TattooingNewYearIncrement;
                } else {
                    // With the default mask, LoadingIncrementationMethod puts priority 1 (the last
                    // character) in slot 0, so the rightmost digit changes fastest, as in an
                    // ordinary counter from 00001 to 99999.
                    crossBreed.FirstTattooing = "00001";
                    crossBreed.LastTattooing = "99999";
                    crossBreed.TattooingMask = "54321";
                }

                // Specific numbers follow the same all-or-default rule, again formatted to five
                // characters.
                if (isInputSpecificNo) {
                    if (!repositoryCrossBreed.FirstSpecificNumber.IsNullOrEmpty() && !repositoryCrossBreed.LastSpecificNumber.IsNullOrEmpty() && !repositoryCrossBreed.SpecificNumberMask.IsNullOrEmpty()) {
                        crossBreed.FirstSpecificNumber = FmtCrossBreedNumber(repositoryCrossBreed.FirstSpecificNumber);
                        crossBreed.LastSpecificNumber = FmtCrossBreedNumber(repositoryCrossBreed.LastSpecificNumber);
                        crossBreed.SpecificNumberMask = FmtCrossBreedNumber(repositoryCrossBreed.SpecificNumberMask);
                    } else {
                        crossBreed.FirstSpecificNumber = "00001";
                        crossBreed.LastSpecificNumber = "99999";
                        crossBreed.SpecificNumberMask = "54321";
                    }
                }
            } else {
                // Other identification kinds keep repository values at their original length and
                // always turn the new-year increment off.
                if (!repositoryCrossBreed.FirstTattooing.IsNullOrEmpty() && !repositoryCrossBreed.LastTattooing.IsNullOrEmpty() && !repositoryCrossBreed.TattooingMask.IsNullOrEmpty()) {
                    crossBreed.FirstTattooing = repositoryCrossBreed.FirstTattooing;
                    crossBreed.LastTattooing = repositoryCrossBreed.LastTattooing;
                    crossBreed.TattooingMask = repositoryCrossBreed.TattooingMask;
                    crossBreed.TattooingNewYearIncrement = false;
                } else {
                    crossBreed.FirstTattooing = "00001";
                    crossBreed.LastTattooing = "99999";
                    crossBreed.TattooingMask = "54321";
                }

                // Specific numbers are copied unformatted here as well, with the same defaults
                // when any of the three is missing.
                if (isInputSpecificNo) {
                    if (!repositoryCrossBreed.FirstSpecificNumber.IsNullOrEmpty() && !repositoryCrossBreed.LastSpecificNumber.IsNullOrEmpty() && !repositoryCrossBreed.SpecificNumberMask.IsNullOrEmpty()) {
                        crossBreed.FirstSpecificNumber = repositoryCrossBreed.FirstSpecificNumber;
                        crossBreed.LastSpecificNumber = repositoryCrossBreed.LastSpecificNumber;
                        crossBreed.SpecificNumberMask = repositoryCrossBreed.SpecificNumberMask;
                    } else {
                        crossBreed.FirstSpecificNumber = "00001";
                        crossBreed.LastSpecificNumber = "99999";
                        crossBreed.SpecificNumberMask = "54321";
                    }
                }
            }

            // Every created record starts visible.
            crossBreed.Visible = true;

            return crossBreed;
        }

        /// <summary>Formatted cross breed number</summary>
        /// <param name="number">Number</param>
        /// <returns>Formatted Parental Number </returns>
        public static string FmtCrossBreedNumber(string number) {
            // A null or empty input yields an empty string, never null.
            string result = string.Empty;

            if (!string.IsNullOrEmpty(number)) {
                // Longer values keep their last five characters and shorter ones are left-padded
                // with zeros, e.g. "1234567" becomes "34567" and "42" becomes "00042".
                result = number.Length >= 5 ? number.Substring(number.Length - 5, 5) : number.PadLeft(5, '0');
            }

            return result;
        }

        /// <summary>Check cross breed validity to a incrementation method</summary>
        /// <param name="currentValue">Current value</param>
        /// <param name="mask">Mask</param>
        /// <param name="firstValue">First value</param>
        /// <param name="lastValue">Last value</param>
        /// <returns>The parent is valid or not.</returns>
        public static bool IncrementNumberValid(string currentValue, string mask, string firstValue, string lastValue) {
            // currentValue and mask are read through Length without null checks, so callers must
            // pass non-null strings.
            bool result = true;

            // The current value must have the mask's length, and a last value is required because
            // its fixed characters are compared below.
            if (currentValue.Length != mask.Length || lastValue.IsNullOrEmpty()) {
                result = false;
            }

            if (result) {
                for (int i = 0; i < mask.Length; i++) {
                    // Positions masked '0' are fixed and must match the last value. With mask
                    // "00321" and last "AB999", "AB123" passes and "AC123" fails.
                    if (mask[i] == '0' && currentValue[i] != lastValue[i]) {
                        result = false;
                        break;
                    }
                }
            }

            // The range test needs both bounds. NumberIncrementationWithLimit passes an empty
            // first value, so there only the length and fixed characters are checked.
            if (firstValue.IsNotNullOrEmpty() && lastValue.IsNotNullOrEmpty()) {
                // A value equal to either bound is accepted without comparison.
                if (result && !currentValue.Equals(firstValue) && !currentValue.Equals(lastValue)) {
                    // The comparison returns true when its first argument sorts at or before the
                    // second. Because equality was excluded above, current <= first means current
                    // lies below the range, and not current <= last means it lies above.
                    if (StringComparisonBasedOnSortOrder(currentValue, firstValue, mask) || !StringComparisonBasedOnSortOrder(currentValue, lastValue, mask)) {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>Update cross breed</summary>
        /// <param name="crossBreed">Cross breed</param>
        public static void UpdateCrossBreed(CrossBreed crossBreed) {
            // Manual records are left untouched. For other kinds all three values must be
            // non-null, because Length is read directly.
            if (crossBreed.TattooingKind != TattooingKind.Manual) {
                // Normalize length
                if (crossBreed.FirstTattooing.Length > 5) {
                    // This applies the same five-character rule as FmtCrossBreedNumber, keeping
                    // the rightmost five characters or left-padding with zeros.
                    crossBreed.FirstTattooing = crossBreed.FirstTattooing.Substring(crossBreed.FirstTattooing.Length - 5, 5);
                }

                if (crossBreed.FirstTattooing.Length < 5) {
                    crossBreed.FirstTattooing = crossBreed.FirstTattooing.PadLeft(5, '0');
                }

                if (crossBreed.LastTattooing.Length > 5) {
                    crossBreed.LastTattooing = crossBreed.LastTattooing.Substring(crossBreed.LastTattooing.Length - 5, 5);
                }

                if (crossBreed.LastTattooing.Length < 5) {
                    crossBreed.LastTattooing = crossBreed.LastTattooing.PadLeft(5, '0');
                }

                if (crossBreed.TattooingMask.Length > 5) {
                    crossBreed.TattooingMask = crossBreed.TattooingMask.Substring(crossBreed.TattooingMask.Length - 5, 5);
                }

                if (crossBreed.TattooingMask.Length < 5) {
                    crossBreed.TattooingMask = crossBreed.TattooingMask.PadLeft(5, '0');
                }
            }
        }

        /// <summary>Loading incrementation method</summary>
        /// <param name="firstNumber">First number string</param>
        /// <param name="lastNumber">Last number string</param>
        /// <param name="incrementMask">Increment mask string</param>
        /// <param name="cProhibitedCharacterList">C prohibited character list</param>
        /// <returns>tattooing mask information in a business result</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static BusinessResult<TattooingMaskInformation[]> LoadingIncrementationMethod(string firstNumber, string lastNumber, string incrementMask, string cProhibitedCharacterList) {
            // Null inputs become empty, so a missing value ends in the length test below rather
            // than throwing.
            firstNumber = firstNumber ?? string.Empty;
            lastNumber = lastNumber ?? string.Empty;
            incrementMask = incrementMask ?? string.Empty;
            cProhibitedCharacterList = cProhibitedCharacterList ?? string.Empty;

            BusinessResult<TattooingMaskInformation[]> businessResult = new BusinessResult<TattooingMaskInformation[]>();
            // The array stays empty, and the result still carries no error, when the three lengths
            // differ.
            TattooingMaskInformation[] aIncrementMethod = new TattooingMaskInformation[] { };

            // The first number, the last number and the mask must all have the same length,
            // because they are read position by position.
            if (firstNumber.Length == incrementMask.Length && lastNumber.Length == incrementMask.Length) {
                // Create list of viable characters numbers
                string numbers = "0123456789";
                // The usable characters are the digits and the upper-case letters, minus the
                // prohibited ones.
                string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

                // Removing prohibited characters only moves the bounds taken below. A prohibited
                // character inside a range is skipped later by NumberIncrementation.
                foreach (char character in cProhibitedCharacterList.ToCharArray()) {
                    numbers = numbers.Replace(character.ToString(), string.Empty);
                    alphabet = alphabet.Replace(character.ToString(), string.Empty);
                }

                // The bounds are stored as character codes. An emptied pool gives 0, which turns
                // that kind of increment off for every position.
                int firstNumericCharacterAscii = !numbers.IsNullOrEmpty() ? numbers.First() : 0;
                int lastNumericCharacterAscii = !numbers.IsNullOrEmpty() ? numbers.Last() : 0;
                int firstAlphabeticalCharacterAscii = !alphabet.IsNullOrEmpty() ? alphabet.First() : 0;
                int lastAlphabeticalCharacterAscii = !alphabet.IsNullOrEmpty() ? alphabet.Last() : 0;

                // Handling O321 method
                if (incrementMask.Replace("0", string.Empty).Replace("1", string.Empty).IsNullOrEmpty()) {
                    // We replace "1" in incrementation mask by its sort order weight.
                    for (int occurencesMask = incrementMask.GetSearchedTextPatternCount("1"), j = 0; j < occurencesMask; j++) {
                        // In an O321 mask each '1', taken from left to right, gets a descending
                        // weight from the count down to 1, so "00111" becomes "00321". Weights
                        // above 9 use +55, which makes 10 into 'A'.
                        int newNumberInIncrementMask = occurencesMask - j;
                        char numberInIncrementMask = (char)(newNumberInIncrementMask > 9 ? newNumberInIncrementMask + 55 : newNumberInIncrementMask + 48);
                        // IndexOf always finds the leftmost remaining '1', which is why the
                        // weights are handed out from the largest down.
                        int positionInIncrementMask = CultureInfo.CurrentCulture.CompareInfo.IndexOf(incrementMask, "1");
                        incrementMask = incrementMask.Remove(positionInIncrementMask, 1).Insert(positionInIncrementMask, numberInIncrementMask.ToString(CultureInfo.CurrentCulture));
                    }
                }

                // These reads require non-empty strings. The values are overwritten on each pass
                // of the loop.
                char firstChar = firstNumber.First();
                char lastChar = lastNumber.First();
                char incrementChar = incrementMask.First();

                // This tracks the highest priority seen, which is also the length of the resulting
                // array.
                int tattooingMaskInformationOccurences = 0; // Increment number

                // Fill tattooing mask information list without checking error because this code is 
                // not directly displayed to the user.
                for (int k = 0; k < firstNumber.Length; k++) {
                    // The mask, first and last characters are read at the same position.
                    incrementChar = incrementMask.ElementAt(k);
                    firstChar = firstNumber.ElementAt(k);
                    lastChar = lastNumber.ElementAt(k);
                    // Fixed positions get no entry and are never changed by NumberIncrementation.
                    if (!incrementChar.Equals('0')) {
                        // Priority characters map to numbers: '1'-'9' give 1-9, and 'A' (code 65)
                        // gives 65 - 64 + 9 = 10.
                        int positionOrder = incrementChar > '@' ? incrementChar - 64 + 9 : incrementChar - 48; // @ is the character before A in Ascii Code

                        // The position is the new highest one
                        if (positionOrder > tattooingMaskInformationOccurences) {
                            // The array grows to the highest priority. A priority that the mask
                            // skips leaves a null slot, a case IncrementationMethodControl reports
                            // as a priority jump.
                            tattooingMaskInformationOccurences = positionOrder;
                            Array.Resize(ref aIncrementMethod, tattooingMaskInformationOccurences);
                        }

                        // Refill informations about the replacement number and increment mode
                        TattooingMaskInformation incrementInformation = new TattooingMaskInformation();

                        // The position to be replaced
                        incrementInformation.StartReplacement = k;

                        // Is numeric increment activated?
                        incrementInformation.NumericIncrement = firstNumericCharacterAscii > 0 && ((firstChar >= '0' && firstChar <= '9') || (lastChar >= '0' && lastChar <= '9'));
                        // A position counts digits when the digit pool is non-empty and either
                        // bound has a digit there. A position can count both digits and letters,
                        // e.g. first '9' and last 'C'.
                        incrementInformation.FirstNumericCharacterAscii = incrementInformation.NumericIncrement ? firstNumericCharacterAscii : 0;
                        incrementInformation.LastNumericCharacterAscii = incrementInformation.NumericIncrement ? lastNumericCharacterAscii : 0;

                        // Is alphabetic increment activated?
                        incrementInformation.AlphabeticalIncrement = firstAlphabeticalCharacterAscii > 0 && ((firstChar >= 'A' && firstChar <= 'Z') || (lastChar >= 'A' && lastChar <= 'Z'));
                        // The same rule applies to letters, based on the letter pool and the two
                        // bound characters.
                        incrementInformation.FirstAlphabeticalCharacterAscii = incrementInformation.AlphabeticalIncrement ? firstAlphabeticalCharacterAscii : 0;
                        incrementInformation.LastAlphabeticalCharacterAscii = incrementInformation.AlphabeticalIncrement ? lastAlphabeticalCharacterAscii : 0;

                        // Each entry carries the prohibited list so that NumberIncrementation can
                        // skip those characters.
                        incrementInformation.ProhibitedCharacterList = cProhibitedCharacterList;

                        // Slot priority - 1 holds the position, so slot 0 is the fastest-changing
                        // position. If a priority repeats, the later position overwrites the
                        // earlier one.
                        aIncrementMethod[positionOrder - 1] = incrementInformation;
                    }
                }
            }

            // Callers get the array through Value; no error is ever added here.
            businessResult.Value = aIncrementMethod;

            return businessResult;
        }

        /// <summary>New number incrementation function with limit</summary>
        /// <param name="cPreviousNumber">Previous number</param>
        /// <param name="lastNumber">Last number limit</param>
        /// <param name="mask">Mask</param>
        /// <param name="aIncrementMethod">Incrementation method</param>
        /// <returns>New number with limit informations</returns>
        public static string NumberIncrementationWithLimit(string cPreviousNumber, string lastNumber, string mask, TattooingMaskInformation[] aIncrementMethod) {
            // When the previous number does not fit the mask and the fixed characters of the last
            // number, it is returned unchanged.
            string cNext = cPreviousNumber;

            if (IncrementNumberValid(cPreviousNumber, mask, string.Empty, lastNumber)) {
                // An empty result from NumberIncrementation means every position wrapped, and it
                // stays empty.
                cNext = NumberIncrementation(cPreviousNumber, aIncrementMethod);
                // A successor that sorts after the last number is replaced by an empty string, the
                // signal that the range is exhausted.
                if (cNext.IsNotNullOrEmpty() && !StringComparisonBasedOnSortOrder(cNext, lastNumber, mask)) {
                    cNext = string.Empty;
                }
            }

            return cNext;
        }

        /// <summary>New number incrementation function</summary>
        /// <param name="cPreviousNumber">Previous number</param>
        /// <param name="aIncrementMethod">Incrementation method</param>
        /// <returns>New number</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static string NumberIncrementation(string cPreviousNumber, TattooingMaskInformation[] aIncrementMethod) {
            // Both arguments are dereferenced directly, so null is rejected up front.
            if (cPreviousNumber == null) {
                throw new ArgumentNullException("cPreviousNumber");
            }

            if (aIncrementMethod == null) {
                throw new ArgumentNullException("aIncrementMethod");
            }

            // cOrigin records the reset form of the number: every visited position is set to its
            // first allowed character. If the final number equals it, every position wrapped and
            // the method returns an empty string.
            string cOrigin = cPreviousNumber;
            string cNext = cPreviousNumber;

            // maxIncrement is the number of priority slots. Slot 0 must exist, so an empty array
            // cannot be stepped.
            int maxIncrement = aIncrementMethod.Length;
            int currentIncrement = 0;

            // Work begins with priority 1, the fastest-changing position, and moves to higher
            // priorities only on a carry.
            int startReplacement = aIncrementMethod[currentIncrement].StartReplacement;
            bool lNumericIncrement = aIncrementMethod[currentIncrement].NumericIncrement;
            int nFirstNumericAscii = aIncrementMethod[currentIncrement].FirstNumericCharacterAscii;
            int nLastNumericAscii = aIncrementMethod[currentIncrement].LastNumericCharacterAscii;
            bool lAlphabeticalIncrement = aIncrementMethod[currentIncrement].AlphabeticalIncrement;
            int nFirstAlphabeticalAscii = aIncrementMethod[currentIncrement].FirstAlphabeticalCharacterAscii;
            int nLastAlphabeticalAscii = aIncrementMethod[currentIncrement].LastAlphabeticalCharacterAscii;
            string prohibitedCharacterList = aIncrementMethod[currentIncrement].ProhibitedCharacterList;

            // When the position lies beyond the string, nAscii stays 0, which falls below every
            // range, so the first allowed character is chosen and appended.
            char cChar = ' ';
            int nAscii = 0;

            if (startReplacement < cNext.Length) {
                cChar = cNext.ElementAt(startReplacement);
                nAscii = cChar;
            }

            // The current character is alphabetical or numeric ?
            bool isNumeric = nAscii >= 48 && nAscii <= 57;
            // Digit and upper-case letter classes are taken from character codes, 48-57 and 65-90.
            bool isAlphabetic = nAscii >= 65 && nAscii <= 90;

            // Loop while new character is not found
            bool loop = false;
            // The loop variable means the number is finished. It stays false while a carry or a
            // prohibited character needs another pass.
            while (!loop) {
                // If the current element is not incrementable : We are at 0 position
                if (!lNumericIncrement && !lAlphabeticalIncrement) {
                    // A position that allows neither digits nor letters cannot change, so stepping
                    // stops there.
                    loop = true; // Break the loop
                } else {
                    if (lNumericIncrement && !lAlphabeticalIncrement) {
                        // Is the current first number is out of the range ?
                        if (startReplacement <= cOrigin.Length - 1) {
                            // cOrigin holds the reset character at this position, so a full wrap
                            // can be detected at the end.
                            cOrigin = cOrigin.Remove(startReplacement, 1).Insert(startReplacement, ((char)nFirstNumericAscii).ToString(CultureInfo.CurrentCulture));
                        }

                        // At or past the last digit, or on a letter, the position wraps to the
                        // first digit and carries. With bounds '0'-'9', '9' becomes '0'.
                        if (isAlphabetic || nAscii >= nLastNumericAscii) {
                            cChar = (char)nFirstNumericAscii;
                        } else if (nAscii < nFirstNumericAscii) {
                            // A value below the range jumps to the first digit without carrying.
                            cChar = (char)nFirstNumericAscii;
                            loop = true;
                        } else {
                            // Any other digit just advances by one, e.g. '4' becomes '5', and
                            // stepping ends.
                            cChar = (char)(nAscii + 1);
                            loop = true;
                        }
                    } else if (lAlphabeticalIncrement && !lNumericIncrement) {
                        // Is the current first number is out of the range ?
                        if (startReplacement <= cOrigin.Length - 1) {
                            // The letter-only branch mirrors the digit branch: it resets cOrigin,
                            // wraps 'Z' to 'A' with a carry, and otherwise advances by one.
                            cOrigin = cOrigin.Remove(startReplacement, 1).Insert(startReplacement, ((char)nFirstAlphabeticalAscii).ToString(CultureInfo.CurrentCulture));
                        }

                        // A digit in a letter-only position wraps to the first letter and carries.
                        if (isNumeric || nAscii >= nLastAlphabeticalAscii) {
                            cChar = (char)nFirstAlphabeticalAscii;
                        } else if (nAscii < nFirstAlphabeticalAscii) {
                            cChar = (char)nFirstAlphabeticalAscii;
                            loop = true;
                        } else {
                            cChar = (char)(nAscii + 1);
                            loop = true;
                        }
                    } else if (lAlphabeticalIncrement && lNumericIncrement) {
                        // Is the current first number is out of the range ?
                        if (startReplacement <= cOrigin.Length - 1) {
                            // In a mixed position digits come before letters, so the reset form
                            // uses the first digit.
                            cOrigin = cOrigin.Remove(startReplacement, 1).Insert(startReplacement, ((char)nFirstNumericAscii).ToString(CultureInfo.CurrentCulture));
                        }

                        // Below the digit range the position takes the first digit and stops.
                        if (nAscii < nFirstNumericAscii) {
                            cChar = (char)nFirstNumericAscii;
                            loop = true;
                        } else if (isNumeric && nAscii >= nLastNumericAscii) {
                            // After the last digit the sequence continues into letters without a
                            // carry, so '9' becomes 'A'.
                            cChar = (char)nFirstAlphabeticalAscii;
                            loop = true;
                        } else if (isAlphabetic && nAscii < nFirstAlphabeticalAscii) {
                            // A letter below the letter range moves up to the first letter.
                            cChar = (char)nFirstAlphabeticalAscii;
                            loop = true;
                        } else if (nAscii >= nLastAlphabeticalAscii) {
                            // At or past the last letter the position wraps back to the first
                            // digit and carries, so 'Z' becomes '0'.
                            cChar = (char)nFirstNumericAscii;
                        } else if ((nAscii >= nFirstNumericAscii && nAscii <= (nLastNumericAscii - 1)) || (nAscii >= nFirstAlphabeticalAscii && nAscii <= (nLastAlphabeticalAscii - 1))) {
                            // Inside either range the character advances by one.
                            cChar = (char)(nAscii + 1);
                            loop = true;
                        }
                    }

                    // A prohibited candidate is not written. nAscii moves to it, so the next pass
                    // steps past it. With "5" prohibited, '4' yields '5', which is rejected, and
                    // the next pass gives '6'.
                    if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(prohibitedCharacterList, cChar) != -1) {
                        loop = false;

                        // Restart the loop for next number
                        nAscii = cChar;
                    } else {
                        // The character replaces the one at this position, or is appended when the
                        // number is still shorter.
                        if (startReplacement < cNext.Length) {
                            cNext = cNext.Remove(startReplacement, 1).Insert(startReplacement, cChar.ToString(CultureInfo.CurrentCulture));
                        } else {
                            cNext += cChar.ToString(CultureInfo.CurrentCulture);
                        }

                        // If the loop is still false, we need to go process the next element
                        loop = loop || currentIncrement == maxIncrement - 1;

                        // A carry moves to the next priority. When the highest priority also
                        // wraps, the loop ends and the final comparison detects the overflow.
                        if (!loop) {
                            currentIncrement++;

                            // All fields of the next slot are reloaded, because each slot has its
                            // own position and ranges.
                            startReplacement = aIncrementMethod[currentIncrement].StartReplacement;
                            lNumericIncrement = aIncrementMethod[currentIncrement].NumericIncrement;
                            nFirstNumericAscii = aIncrementMethod[currentIncrement].FirstNumericCharacterAscii;
                            nLastNumericAscii = aIncrementMethod[currentIncrement].LastNumericCharacterAscii;
                            lAlphabeticalIncrement = aIncrementMethod[currentIncrement].AlphabeticalIncrement;
                            nFirstAlphabeticalAscii = aIncrementMethod[currentIncrement].FirstAlphabeticalCharacterAscii;
                            nLastAlphabeticalAscii = aIncrementMethod[currentIncrement].LastAlphabeticalCharacterAscii;
                            prohibitedCharacterList = aIncrementMethod[currentIncrement].ProhibitedCharacterList;

                            // An existing character at the new position is stepped on the next
                            // pass.
                            if (startReplacement <= cNext.Length - 1) {
                                cChar = cNext.ElementAt(startReplacement);
                                nAscii = cChar;
                            } else {
                                // A missing position is filled with its first allowed character,
                                // which makes the number one character longer and ends stepping.
                                if (lNumericIncrement) {
                                    cNext += ((char)nFirstNumericAscii).ToString();
                                } else {
                                    cNext += ((char)nFirstAlphabeticalAscii).ToString();
                                }

                                loop = true;
                            }

                            // The classes are recomputed for the newly loaded character.
                            isNumeric = nAscii >= 48 && nAscii <= 57;
                            isAlphabetic = nAscii >= 65 && nAscii <= 90;
                        }
                    }
                }
            }

            // With mask "21", "19" becomes "20", which differs from the reset "00", so it is
            // returned. "99" wraps to "00", which equals the reset form, so an empty string is
            // returned.
            if (!cNext.Equals(cOrigin)) {
                return cNext;
            }

            return string.Empty;
        }

        /// <summary>Tattooing number control</summary>
        /// <param name="tattooingNumber">Tattooing number</param>
        /// <param name="identificationKind">Identification kind</param>
        /// <param name="isTattooingNumber">Is tattooing number</param>
        /// <param name="prefixe">prefixe</param>
        /// <returns>business result</returns>
        public static BusinessResult TattooNumberControl(string tattooingNumber, IdentificationKind identificationKind, bool isTattooingNumber, string prefixe = "") {
            // Errors here carry no property; CheckCrossBreed attaches them to the checked field.
            BusinessResult businessResult = new BusinessResult();

            // A null number is rejected with an exception rather than a business error.
            if (tattooingNumber == null) {
                throw new ArgumentNullException("tattooingNumber");
            }

            // A leading blank gets its own error, and the check for any blank is then skipped, so
            // at most one blank error is reported.
            if (tattooingNumber.StartsWith(" ", StringComparison.CurrentCulture)) {
                businessResult.AddError(BusinessErrorKindsCore.CrossBreed.TattooingNumberLeftBlank, "Core.Genetic.Lists.InputCrossBreedForm.TattooingNumberLeftBlank");
            }

            if (businessResult.IsSuccess && tattooingNumber.IndexOf(' ') != -1) {
                businessResult.AddError(BusinessErrorKindsCore.CrossBreed.TattooingNumberBlank, "Core.Genetic.Lists.InputCrossBreedForm.TattooingNumberBlank");
            }

            if (businessResult.IsSuccess) {
                // First() needs a non-empty string. CheckCrossBreed only calls with values it has
                // already checked for emptiness.
                char currentChar = tattooingNumber.First();

                for (int i = 0; i < tattooingNumber.Length; i++) {
                    currentChar = tattooingNumber.ElementAt(i);

                    // Only '0'-'9' and 'A'-'Z' are allowed, so lower-case letters are rejected.
                    // The first bad character ends the scan.
                    if (currentChar < '0' || ((currentChar > '9' && currentChar < 'A') || currentChar > 'Z')) {
                        businessResult.AddError(BusinessErrorKindsCore.CrossBreed.TattooingNumberNotValid, "Core.Genetic.Lists.InputCrossBreedForm.TattooingNumberNotValid");
                    }

                    if (!businessResult.IsSuccess) {
                        break;
                    }
                }
            }

            // Only tattooing numbers under Individual identification must be five characters long.
            // A number equal to a non-empty prefixe is exempt, and this check runs even after
            // earlier errors.
            if (identificationKind == IdentificationKind.Individual && isTattooingNumber && tattooingNumber.Length != 5) {
                if (prefixe.IsNullOrEmpty() || !tattooingNumber.Equals(prefixe)) {
                    businessResult.AddError(BusinessErrorKindsCore.CrossBreed.TattooingLength, "Core.Genetic.Lists.InputCrossBreedForm.TattooingNumberLength");
                }
            }

            return businessResult;
        }

        /// <summary>Incrementation method control</summary>
        /// <param name="crossBreed">Cross breed</param>
        /// <returns>return business result</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static BusinessResult IncrementationMethodControl(CrossBreed crossBreed) {
            // sOrderList collects the priority characters seen, maskOccurences counts incrementing
            // positions, and maskOrder holds the highest priority.
            BusinessResult businessResult = new BusinessResult();
            string sOrderList = string.Empty;
            int maskOccurences = 0;
            int maskOrder = 0;

            // The lengths are compared after trimming, but the loop below indexes the untrimmed
            // strings.
            if (crossBreed.FirstTattooing.Trim().Length != crossBreed.LastTattooing.Trim().Length) {
                businessResult.AddError(() => crossBreed.FirstTattooing, BusinessErrorKindsCore.CrossBreed.TattooingLength, "Core.Genetic.Lists.InputCrossBreedForm.TattooingLength");
            }

            if (businessResult.IsSuccess && crossBreed.FirstTattooing.Trim().Length != crossBreed.TattooingMask.Trim().Length) {
                businessResult.AddError(() => crossBreed.TattooingMask, BusinessErrorKindsCore.CrossBreed.TattooingLength, "Core.Genetic.Lists.InputCrossBreedForm.MaskTattooingLength");
            }

            var mask = crossBreed.TattooingMask;
            // A mask made only of '0' and '1' is in O321 form, which may repeat '1'.
            var isO321 = (mask.Replace("0", string.Empty).Replace("1", string.Empty)).IsNullOrEmpty();

            char firstChar = crossBreed.FirstTattooing.First();
            char lastChar = crossBreed.LastTattooing.First();
            char incrementChar = crossBreed.TattooingMask.First();

            // Each position is checked for valid characters in the first, last and mask values, in
            // that order. The first error stops the loop.
            for (int i = 0; i < crossBreed.FirstTattooing.Length; i++) {
                firstChar = crossBreed.FirstTattooing.ElementAt(i);
                lastChar = crossBreed.LastTattooing.ElementAt(i);
                incrementChar = crossBreed.TattooingMask.ElementAt(i);
                if (firstChar < '0' || ((firstChar > '9' && firstChar < 'A') || firstChar > 'Z')) {
                    businessResult.AddError(() => crossBreed.FirstTattooing, BusinessErrorKindsCore.CrossBreed.TattooingFormat, "Core.Genetic.Lists.InputCrossBreedForm.TattooingFormat");
                } else if (lastChar < '0' || ((lastChar > '9' && lastChar < 'A') || lastChar > 'Z')) {
                    businessResult.AddError(() => crossBreed.LastTattooing, BusinessErrorKindsCore.CrossBreed.TattooingFormat, "Core.Genetic.Lists.InputCrossBreedForm.TattooingFormat");
                } else if (incrementChar < '0' || ((incrementChar > '9' && incrementChar < 'A') || incrementChar > 'Z')) {
                    businessResult.AddError(() => crossBreed.TattooingMask, BusinessErrorKindsCore.CrossBreed.TattooingFormat, "Core.Genetic.Lists.InputCrossBreedForm.MaskTattooingFormat");
                } else if (incrementChar == '0') {
                    // A fixed position must have the same character in both bounds:
                    // "AB001"-"AB999" with mask "00321" passes, while "AB001"-"AC999" fails.
                    if (firstChar != lastChar) {
                        businessResult.AddError(() => crossBreed.FirstTattooing, BusinessErrorKindsCore.CrossBreed.SamePosition, "Core.Genetic.Lists.InputCrossBreedForm.SamePosition");
                    }
                } else if (sOrderList.IndexOf(incrementChar) != -1 && !isO321) {
                    // A repeated priority character is an error unless the mask is in O321 form,
                    // where repeated '1' values are expected.
                    businessResult.AddError(() => crossBreed.TattooingMask, BusinessErrorKindsCore.CrossBreed.PriorityIncrement, "Core.Genetic.Lists.InputCrossBreedForm.PriorityIncrement", incrementChar);
                } else {
                    // Each non-fixed position adds one occurrence.
                    maskOccurences++;

                    // Priority characters map to numbers, so '1'-'9' give 1-9 and 'A' gives 10.
                    int priorityIndex = incrementChar > '@' ? incrementChar - 64 + 9 : incrementChar - 48;
                    maskOrder = maskOrder > priorityIndex ? maskOrder : priorityIndex; // Getting Max

                    sOrderList = sOrderList + incrementChar;
                }

                if (!businessResult.IsSuccess) {
                    break;
                }
            }

            // A mask made only of '0' characters has nothing to increment.
            if (businessResult.IsSuccess && maskOccurences == 0) {
                businessResult.AddError(() => crossBreed.TattooingMask, BusinessErrorKindsCore.CrossBreed.FixeMask, "Core.Genetic.Lists.InputCrossBreedForm.FixeMask");
            }

            // The highest priority cannot exceed the number of incrementing positions. Mask
            // "00031" has 2 positions but priority 3, so priority 2 is missing. O321 masks pass
            // because their maximum is 1.
            if (businessResult.IsSuccess && maskOccurences < maskOrder) {
                // Mask can't have hole.
                businessResult.AddError(() => crossBreed.TattooingMask, BusinessErrorKindsCore.CrossBreed.PriorityJump, "Core.Genetic.Lists.InputCrossBreedForm.PriorityJump");
            }

            // The first number must sort at or before the last one in mask priority order; O321
            // masks need it strictly before.
            if (businessResult.IsSuccess && !StringComparisonBasedOnSortOrder(crossBreed.FirstTattooing, crossBreed.LastTattooing, crossBreed.TattooingMask)) {
                businessResult.AddError(() => crossBreed.FirstTattooing, BusinessErrorKindsCore.CrossBreed.FirstTattooingSup, "Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingSup");
            }

            return businessResult;
        }

        /// <summary>Incrementation method control</summary>
        /// <param name="crossBreed">Cross breed</param>
        /// <returns>return business result</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code GS")]
        public static BusinessResult SpecificIncrementationMethodControl(CrossBreed crossBreed) {
            // The specific numbers get exactly the same rules, and the errors are attached to the
            // specific fields while reusing the tattooing messages.
            BusinessResult businessResult = new BusinessResult();
            string sOrderList = string.Empty;
            int maskOccurences = 0;
            int maskOrder = 0;

            // The trimmed first and last specific numbers must have the same length.
            if (crossBreed.FirstSpecificNumber.Trim().Length != crossBreed.LastSpecificNumber.Trim().Length) {
                businessResult.AddError(() => crossBreed.FirstSpecificNumber, BusinessErrorKindsCore.CrossBreed.TattooingLength, "Core.Genetic.Lists.InputCrossBreedForm.TattooingLength");
            }

            // The mask must have the same trimmed length as the numbers.
            if (businessResult.IsSuccess && crossBreed.FirstSpecificNumber.Trim().Length != crossBreed.SpecificNumberMask.Trim().Length) {
                businessResult.AddError(() => crossBreed.SpecificNumberMask, BusinessErrorKindsCore.CrossBreed.TattooingLength, "Core.Genetic.Lists.InputCrossBreedForm.MaskTattooingLength");
            }

            var mask = crossBreed.SpecificNumberMask;
            // The O321 form again allows repeated '1' priorities.
            var isO321 = (mask.Replace("0", string.Empty).Replace("1", string.Empty)).IsNullOrEmpty();

            char firstChar = crossBreed.FirstSpecificNumber.First();
            char lastChar = crossBreed.LastSpecificNumber.First();
            char incrementChar = crossBreed.SpecificNumberMask.First();

            // Each position must use '0'-'9' or 'A'-'Z' in all three values, and fixed positions
            // must match; the first error stops the loop.
            for (int i = 0; i < crossBreed.FirstSpecificNumber.Length; i++) {
                firstChar = crossBreed.FirstSpecificNumber.ElementAt(i);
                lastChar = crossBreed.LastSpecificNumber.ElementAt(i);
                incrementChar = crossBreed.SpecificNumberMask.ElementAt(i);
                if (firstChar < '0' || ((firstChar > '9' && firstChar < 'A') || firstChar > 'Z')) {
                    businessResult.AddError(() => crossBreed.FirstSpecificNumber, BusinessErrorKindsCore.CrossBreed.TattooingFormat, "Core.Genetic.Lists.InputCrossBreedForm.TattooingFormat");
                } else if (lastChar < '0' || ((lastChar > '9' && lastChar < 'A') || lastChar > 'Z')) {
                    businessResult.AddError(() => crossBreed.LastSpecificNumber, BusinessErrorKindsCore.CrossBreed.TattooingFormat, "Core.Genetic.Lists.InputCrossBreedForm.TattooingFormat");
                } else if (incrementChar < '0' || ((incrementChar > '9' && incrementChar < 'A') || incrementChar > 'Z')) {
                    businessResult.AddError(() => crossBreed.SpecificNumberMask, BusinessErrorKindsCore.CrossBreed.TattooingFormat, "Core.Genetic.Lists.InputCrossBreedForm.MaskTattooingFormat");
                } else if (incrementChar == '0') {
                    if (firstChar != lastChar) {
                        businessResult.AddError(() => crossBreed.FirstSpecificNumber, BusinessErrorKindsCore.CrossBreed.SamePosition, "Core.Genetic.Lists.InputCrossBreedForm.SamePosition");
                    }
                } else if (sOrderList.IndexOf(incrementChar) != -1 && !isO321) {
                    businessResult.AddError(() => crossBreed.SpecificNumberMask, BusinessErrorKindsCore.CrossBreed.PriorityIncrement, "Core.Genetic.Lists.InputCrossBreedForm.PriorityIncrement", incrementChar);
                } else {
                    maskOccurences++;

                    int priorityIndex = incrementChar > '@' ? incrementChar - 64 + 9 : incrementChar - 48;
                    maskOrder = maskOrder > priorityIndex ? maskOrder : priorityIndex; // Getting Max

                    sOrderList = sOrderList + incrementChar;
                }

                if (!businessResult.IsSuccess) {
                    break;
                }
            }

            // A mask with no incrementing position is rejected.
            if (businessResult.IsSuccess && maskOccurences == 0) {
                businessResult.AddError(() => crossBreed.SpecificNumberMask, BusinessErrorKindsCore.CrossBreed.FixeMask, "Core.Genetic.Lists.InputCrossBreedForm.FixeMask");
            }

            // Priorities must run without gaps from 1 to the maximum.
            if (businessResult.IsSuccess && maskOccurences < maskOrder) {
                // Mask can't have hole.
                businessResult.AddError(() => crossBreed.SpecificNumberMask, BusinessErrorKindsCore.CrossBreed.PriorityJump, "Core.Genetic.Lists.InputCrossBreedForm.PriorityJump");
            }

            // The first specific number must not sort after the last.
            if (businessResult.IsSuccess && !StringComparisonBasedOnSortOrder(crossBreed.FirstSpecificNumber, crossBreed.LastSpecificNumber, crossBreed.SpecificNumberMask)) {
                businessResult.AddError(() => crossBreed.FirstSpecificNumber, BusinessErrorKindsCore.CrossBreed.FirstTattooingSup, "Core.Genetic.Lists.InputCrossBreedForm.FirstTattooingSup");
            }

            return businessResult;
        }

        /// <summary>String comparison based on sort order</summary>
        /// <param name="firstTattooing">First tattooing number</param>
        /// <param name="lastTattooing">Last tattooing number</param>
        /// <param name="mask">Mask</param>
        /// <returns>First string is inferior or equal than last string ?</returns>
        public static bool StringComparisonBasedOnSortOrder(string firstTattooing, string lastTattooing, string mask) {
            // Two keys are built by placing each incrementing character at an index set by its
            // priority. Comparing the keys orders the numbers by priority rather than by position.
            string firstString;
            string lastString;

            // Any null input counts as not ordered.
            if (firstTattooing == null || lastTattooing == null || mask == null) {
                return false;
            }

            // O321 masks use a plain culture-aware comparison of the whole strings, which is
            // strict, so equal values return false.
            if ((mask.Replace("1", string.Empty).Replace("0", string.Empty)).IsNullOrEmpty()) {
                return string.Compare(firstTattooing, lastTattooing, false, CultureInfo.CurrentCulture) < 0;
            }

            // The priority table is built without prohibited characters, since only positions and
            // priorities are needed here.
            BusinessResult<TattooingMaskInformation[]> businessResult = LoadingIncrementationMethod(firstTattooing, lastTattooing, mask, string.Empty);
            int maxIncrement = businessResult.Value.Length;

            // An empty table, as when the lengths differ, falls back to a non-strict whole-string
            // comparison.
            if (maxIncrement == 0) {
                return string.Compare(firstTattooing, lastTattooing, false, CultureInfo.CurrentCulture) <= 0;
            }

            firstString = string.Empty;
            lastString = string.Empty;

            // Create fill string of '*' to define different sort order in blank cells
            for (int i = 0; i < maxIncrement; i++) {
                // The placeholder keys have one cell per priority.
                firstString += "*";
            }

            lastString = firstString;
            for (int i = 0; i < maxIncrement; i++) {
                // Each slot gives the position of one priority. The mask character there is turned
                // back into that priority number.
                int startReplacement = businessResult.Value[i].StartReplacement;
                char incrementChar = mask.ElementAt(startReplacement);
                int nPositionOrder = incrementChar > '@' ? incrementChar - 64 + 9 : incrementChar - 48;
                // The highest priority goes to index 0, the most significant place in the key.
                int inversePosition = maxIncrement - nPositionOrder;

                char firstChar = firstTattooing.ElementAt(startReplacement);
                char lastChar = lastTattooing.ElementAt(startReplacement);

                // Mask "12" with first "91" and last "19" gives keys "19" and "91". The first
                // number therefore sorts first, even though position by position it looks larger.
                firstString = firstString.Remove(inversePosition, 1).Insert(inversePosition, firstChar.ToString(CultureInfo.CurrentCulture));
                lastString = lastString.Remove(inversePosition, 1).Insert(inversePosition, lastChar.ToString(CultureInfo.CurrentCulture));
            }

            // The result is true when the first key sorts at or before the last one in the current
            // culture.
            return string.Compare(firstString, lastString, false, CultureInfo.CurrentCulture) <= 0;
        }

        /// <summary>Creating incrementation method</summary>
        /// <param name="firstTattooing">First tattooing string</param>
        /// <param name="lastTattooing">Last tattooing string</param>
        /// <param name="l321Method">321Method activated</param>
        /// <returns>Return incrementation method</returns>
        public static string CreatingIncrementationMethod(string firstTattooing, string lastTattooing, bool l321Method) {
            // Null inputs become empty, and an empty first value skips the loop entirely.
            firstTattooing = firstTattooing ?? string.Empty;
            lastTattooing = lastTattooing ?? string.Empty;

            // These first-character reads are overwritten inside the loop.
            char firstChar = firstTattooing.FirstOrDefault();
            char lastChar = lastTattooing.FirstOrDefault();

            // In O321 mode the direction is never determined, so reverseOrder stays false.
            bool lWeightRangeNotDefined = !l321Method;
            bool reverseOrder = false; // Sort order determination
            string incrementMask = string.Empty;

            // Create a mask for differences between numbers
            for (int i = 0; firstTattooing.Length > 0 && i < lastTattooing.Length; i++) {
                // The loop runs over the length of the last value and reads the first value at the
                // same index.
                firstChar = firstTattooing.ElementAt(i);
                lastChar = lastTattooing.ElementAt(i);

                // The first differing position decides direction: a first character above the last
                // one marks the range as descending.
                if (firstChar != lastChar && lWeightRangeNotDefined) {
                    lWeightRangeNotDefined = false;
                    reverseOrder = firstChar > lastChar;
                }

                // Equal characters become fixed '0'. Differing ones become '1' in O321 mode, or
                // '*' for a weight assigned below.
                incrementMask += firstChar == lastChar ? "0" : (l321Method ? "1" : "*");
            }

            // Convert "*" into priority characters from 1 to 9 and next A to Z
            int numberInformationMask = incrementMask.GetSearchedTextPatternCount("*");

            // Weights are assigned to the '*' marks from left to right.
            int newNumberInIncrement = 0;

            // An ascending range gives descending weights, so "A100"-"A299" yields "0321". A
            // descending range gives ascending weights, so "A299"-"A100" yields "0123".
            for (int j = 0; j < numberInformationMask; j++) {
                if (reverseOrder) {
                    newNumberInIncrement = j + 1;
                } else {
                    newNumberInIncrement = numberInformationMask - j;
                }

                // Weights above 9 become letters through +55, so 10 becomes 'A'.
                char numberInIncrement = (char)(newNumberInIncrement > 9 ? newNumberInIncrement + 55 : newNumberInIncrement + 48);
                // IndexOf always finds the leftmost remaining '*', matching the left-to-right
                // order of the weights.
                int positionInIncrement = CultureInfo.CurrentCulture.CompareInfo.IndexOf(incrementMask, '*');
                incrementMask = incrementMask.Remove(positionInIncrement, 1).Insert(positionInIncrement, numberInIncrement.ToString(CultureInfo.CurrentCulture));
            }

            // In O321 mode a first value that sorts after the last value yields no mask.
            incrementMask = l321Method && string.Compare(firstTattooing, lastTattooing, false, CultureInfo.CurrentCulture) > 0 ? string.Empty : incrementMask;

            // An empty mask, from empty inputs or the O321 case above, is returned as null.
            return incrementMask.IsNullOrEmpty() ? null : incrementMask;
        }

        /// <summary>Conversion base increment mask into visual increment mask</summary>
        /// <param name="tattooingMask">Tattooing mask</param>
        /// <param name="l321Method">O321 method is enabled</param>
        /// <returns>Output O321 Method</returns>
        public static string BaseIncrementMaskToVisualIncrementMask(string tattooingMask, bool l321Method) {
            // A null mask is treated as empty, which returns an empty string in both modes.
            tattooingMask = tattooingMask ?? string.Empty;
            string visualIncrementMask = string.Empty;

            // Without O321 mode the mask is returned unchanged.
            if (!l321Method) {
                return tattooingMask;
            }

            int length = tattooingMask.Length;
            int currentChar = 0;

            // Zeros are kept. The non-zero priorities, read from the left, must fall by exactly
            // one each time and then become '1': "00321" gives "00111", and "03021" gives "01011".
            for (int i = 0; i < length; i++) {
                char lnChar = tattooingMask.ElementAt(i);

                if (lnChar == '0') {
                    visualIncrementMask += lnChar.ToString();
                } else {
                    int numberMaskPosition = lnChar > '@' ? lnChar - 64 + 9 : lnChar - 48;
                    // The expected value starts one above the first priority, so the run may start
                    // at any value. "00432" also gives "00111".
                    currentChar = currentChar == 0 ? numberMaskPosition + 1 : currentChar;
                    if (currentChar - numberMaskPosition == 1) {
                        visualIncrementMask = visualIncrementMask + "1";
                        currentChar = numberMaskPosition;
                    } else {
                        // Any break in the run, such as "00312", discards the partial output and
                        // returns an empty string.
                        visualIncrementMask = string.Empty;
                        break;
                    }
                }
            }

            return visualIncrementMask;
        }

        /// <summary>Conversion visual increment mask into base increment mask</summary>
        /// <param name="tattooingMask">Tattooing mask</param>
        /// <returns>Output O321 with base increment Mask</returns>
        public static string VisualIncrementMaskToBaseIncrementMask(string tattooingMask) {
            // A null mask becomes empty, and an empty mask gives an empty result.
            tattooingMask = tattooingMask ?? string.Empty;

            // A mask containing anything other than '0' and '1' is already in base form and is
            // returned unchanged.
            if (!(tattooingMask.Replace("0", string.Empty).Replace("1", string.Empty)).IsNullOrEmpty()) {
                return tattooingMask;
            }

            string baseIncrementMask = string.Empty;
            // The number of '1' characters sets the highest weight.
            int occurences = tattooingMask.GetSearchedTextPatternCount("1");
            int newNumberInSequence = 0;

            // Each '1', taken from the left, gets the next lower weight, so "01011" becomes
            // "03021". This reverses BaseIncrementMaskToVisualIncrementMask for runs that end at
            // 1.
            for (int i = 0; i < tattooingMask.Length; i++) {
                char backChar = tattooingMask.ElementAt(i);

                if (backChar == '0') {
                    baseIncrementMask += backChar.ToString();
                } else {
                    newNumberInSequence++;
                    int newOccurenceMask = occurences - newNumberInSequence + 1;
                    // Weights above 9 become letters, so with twelve '1' characters the leftmost
                    // becomes 'C' (12 + 55 = 67).
                    char newChar = (char)(newOccurenceMask > 9 ? newOccurenceMask + 55 : newOccurenceMask + 48);
                    baseIncrementMask += newChar.ToString();
                }
            }

            return baseIncrementMask;
        }
    }
}
