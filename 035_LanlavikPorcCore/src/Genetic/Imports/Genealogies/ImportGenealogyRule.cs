/*
 * Cleans an imported set of breeder genealogy records and decides which ones may be saved.
 * Normalize and CheckImportGenealogy prepare and check single records. DeleteDuplicateOrIncorrect
 * keys records by AdditionalNo and merges repeats. CheckPresentBreeders matches records against
 * database records, assigns ids and flags untattooed known breeders as ToKeep.
 * CheckAscendantBreeders links each record to its parents' ids, so it needs the ids set by
 * CheckPresentBreeders. GetValidBreeders then keeps the ToKeep breeders plus their valid
 * ascendants. The records themselves are mutated in place, and the IsValid, IsFatherValid,
 * IsMotherValid, IsBreedValid and IsBirthDateValid flags and the RefusedReasons set carry
 * decisions from one step to the next.
 */
namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    using Lanlavik.Data; /* Necessary for BusinessResult */
    using Lanlavik.Porc.Core.Breeding; /* Necessary for Sex, BreederRule*/
    using Lanlavik.Porc.Core.Common; /* Necessary for Constants */
    using Lanlavik.Porc.Core.Common.Imports; /* Necessary for ImportRule */
    using Lanlavik.Progiciel.Data.PostalAddress; /* Necessary for Country */
    using Lanlavik.Resources; /* Necessary for CountryCode */
    using System; /* Necessary for ArgumentNullException */
    using System.Collections.Generic; /* Necessary for Dictionary */
    using System.Globalization; /* Necessary for CultureInfo */
    using System.Linq.Expressions; /* Necessary for Expression */

    /// <summary>
    /// Class that concerns import genealogy
    /// </summary>
    public static class ImportGenealogyRule
    {
        /// <summary>
        /// Normalize import genealogy
        /// </summary>
        /// <param name="genealogy">Import genealogy. Can't be null</param>
        /// <param name="country">Country</param>
        public static void Normalize(ImportGenealogyData genealogy, CountryCode country)
        {
            if (genealogy == null)
            {
                throw new ArgumentNullException("genealogy");
            }

            // Null numbers are left null; upper-casing lets later case-sensitive dictionary
            // lookups on these numbers line up across records.
            if (genealogy.AdditionalNo != null)
            {
                genealogy.AdditionalNo = genealogy.AdditionalNo.ToUpper(CultureInfo.CurrentCulture);
            }

            if (genealogy.OriginNo != null)
            {
                genealogy.OriginNo = genealogy.OriginNo.ToUpper(CultureInfo.CurrentCulture);
            }

            if (genealogy.SpecificNo != null)
            {
                genealogy.SpecificNo = genealogy.SpecificNo.ToUpper(CultureInfo.CurrentCulture);
            }

            if (genealogy.FatherAdditionalNo != null)
            {
                genealogy.FatherAdditionalNo = genealogy.FatherAdditionalNo.ToUpper(CultureInfo.CurrentCulture);
            }

            if (genealogy.MotherAdditionalNo != null)
            {
                genealogy.MotherAdditionalNo = genealogy.MotherAdditionalNo.ToUpper(CultureInfo.CurrentCulture);
            }

            // The breed code is always passed to ImportRule.NormalizeCode with the country, even
            // when it is null.
            genealogy.BreedCode = ImportRule.NormalizeCode(genealogy.BreedCode, country);
        }

        /// <summary>
        /// Check if an import genealogy is valid
        /// </summary>
        /// <param name="genealogy">Import genealogy. Can't be null</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult CheckImportGenealogy(ImportGenealogyData genealogy)
        {
            if (genealogy == null)
            {
                throw new ArgumentNullException("genealogy");
            }

            BusinessResult result = new BusinessResult();

            // All checks are merged into one result, so a caller sees every error rather than only
            // the first.
            result.Merge(CheckImportGenealogyMandatoryValues(genealogy));

            return result;
        }

        /// <summary>
        /// Check the mandatory value of import genealogy
        /// </summary>
        /// <param name="genealogy">Import genealogy. Can't be null</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult CheckImportGenealogyMandatoryValues(ImportGenealogyData genealogy)
        {
            if (genealogy == null)
            {
                throw new ArgumentNullException("genealogy");
            }

            BusinessResult result = new BusinessResult();

            // A whitespace-only number counts as missing; the expression ties the error to the
            // AdditionalNo property.
            if (string.IsNullOrWhiteSpace(genealogy.AdditionalNo))
            {
                result.AddError<string>(() => genealogy.AdditionalNo, BusinessErrorKindsCore.BoarAI.AdditionalNoMandatory, "Core.Breeding.Boars.Errors.AdditionalNoMandatory");
            }

            return result;
        }

        /// <summary>
        /// Check a breeder and correct if necessary
        /// </summary>
        /// <param name="breeder">Import genealogy</param>
        /// <param name="identificationKind">Identification kind</param>
        /// <param name="countries">Countries</param>
        /// <param name="today">Date to use for calculations</param>
        private static void CheckAndCorrectBreeder(ImportGenealogyData breeder, IdentificationKind identificationKind, List<Country> countries, DateTime today)
        {
            /* Check the additionalNo */
            if (!(BreederRule.CheckAdditionalNo(breeder.AdditionalNo, identificationKind, countries, today, true, null, null, null, null, true).IsSuccess))
            {
                // A bad additional number refuses the whole record, but the checks below still run
                // on it.
                breeder.IsValid = false;
                breeder.RefusedReasons.Add(ImportGenealogyReportReason.WrongAdditionalNo);
            }

            /* Check the originNo. We only remove it if it's not valid */
            if (!string.IsNullOrEmpty(breeder.OriginNo) && !(BreederRule.CheckOriginNo(breeder.OriginNo).IsSuccess))
            {
                // Unlike the additional number, a bad origin number is only dropped and the record
                // stays valid.
                breeder.OriginNo = null;
            }

            if (!string.IsNullOrEmpty(breeder.SpecificNo) && !(BreederRule.CheckSpecificNo(breeder.SpecificNo).IsSuccess))
            {
                // Same rule as the origin number: an invalid specific number is cleared without
                // refusing the record.
                breeder.SpecificNo = null;
            }

            // A breeder naming itself as father (case-insensitive match) loses only its father
            // link, not its validity.
            if (breeder.AdditionalNo.Equals(breeder.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
            {
                breeder.IsFatherValid = false;
            }

            // Same self-reference rule applied to the mother link.
            if (breeder.AdditionalNo.Equals(breeder.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
            {
                breeder.IsMotherValid = false;
            }
        }

        /// <summary>
        /// Check each breeders of the source, indicates always valid and delete duplicate and incorrect
        /// </summary>
        /// <param name="sourceBreeders">The source breeders to check</param>
        /// <param name="identificationKind">The identification kind</param>
        /// <param name="countries">The countries</param>
        /// <param name="today">The date to use for calculations</param>
        /// <returns>The resulting breeders</returns>
        public static Dictionary<string, ImportGenealogyData> DeleteDuplicateOrIncorrect(IEnumerable<ImportGenealogyData> sourceBreeders, IdentificationKind identificationKind, List<Country> countries, DateTime today)
        {
            // Holds the first record seen for each AdditionalNo; later records with the same key
            // are merged into it rather than stored.
            Dictionary<string, ImportGenealogyData> duplicatedResult = new Dictionary<string, ImportGenealogyData>();
            Dictionary<string, ImportGenealogyData> result = new Dictionary<string, ImportGenealogyData>();

            foreach (ImportGenealogyData importGenealogy in sourceBreeders)
            {
                /* We don't need to check the country because the file import contains data of one country */
                CheckAndCorrectBreeder(importGenealogy, identificationKind, countries, today);

                /* Check and remove duplicate breeders, if duplicate breeders are different, it's an error */
                if (!duplicatedResult.ContainsKey(importGenealogy.AdditionalNo))
                {
                    // The first occurrence becomes the reference record that all later duplicates
                    // are compared with and merged into.
                    duplicatedResult.Add(importGenealogy.AdditionalNo, importGenealogy);
                }
                else
                {
                    // A later duplicate updates the stored first record, so the first record's
                    // flags and values end up in the result.
                    ImportGenealogyData firstBreeder = duplicatedResult[importGenealogy.AdditionalNo];

                    // AreSame compares only sex, origin number and specific number, and only where
                    // both records have a value.
                    if (AreSame(firstBreeder, importGenealogy))
                    {
                        /* Keep only one father and one mother, remove others if they're different */
                        if (firstBreeder.IsFatherValid && !string.IsNullOrEmpty(firstBreeder.FatherAdditionalNo) && !string.IsNullOrEmpty(importGenealogy.FatherAdditionalNo) && !firstBreeder.FatherAdditionalNo.Equals(importGenealogy.FatherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Conflicting fathers do not refuse the record; they only drop the
                            // father link. For example, father "A" then "B" clears IsFatherValid,
                            // and the father is then never filled in by CompleteBreederAttributes.
                            firstBreeder.IsFatherValid = false;
                        }

                        if (firstBreeder.IsMotherValid && !string.IsNullOrEmpty(firstBreeder.MotherAdditionalNo) && !string.IsNullOrEmpty(importGenealogy.MotherAdditionalNo) && !firstBreeder.MotherAdditionalNo.Equals(importGenealogy.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
                        {
                            firstBreeder.IsMotherValid = false;
                        }

                        /* Remove breed code if they're different */
                        if (firstBreeder.IsBreedValid && !string.IsNullOrEmpty(firstBreeder.BreedCode) && !string.IsNullOrEmpty(importGenealogy.BreedCode) && !firstBreeder.BreedCode.Equals(importGenealogy.BreedCode, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Differing breed codes only mark the breed invalid, and the code
                            // itself is cleared in the second loop below.
                            firstBreeder.IsBreedValid = false;
                        }

                        // Unlike the checks above, there is no both-present guard here, so the
                        // outcome rests entirely on how IsEqualTo treats a missing date.
                        if (!firstBreeder.BirthDate.IsEqualTo(importGenealogy.BirthDate))
                        {
                            firstBreeder.IsBirthDateValid = false;
                        }

                        // Runs after the flags are updated, so an attribute just marked invalid is
                        // not filled in from the duplicate.
                        CompleteBreederAttributes(firstBreeder, importGenealogy);
                    }
                    else
                    {
                        // A duplicate with conflicting sex or numbers refuses the first record;
                        // each further conflicting duplicate adds the same reason again.
                        firstBreeder.IsValid = false;
                        firstBreeder.RefusedReasons.Add(ImportGenealogyReportReason.TwiceWithDifferentAttributes);
                    }
                }
            }

            // Runs only after all duplicates are merged, because a later duplicate can still clear
            // a flag on an earlier record.
            foreach (ImportGenealogyData importGenealogy in duplicatedResult.Values)
            {
                result.Add(importGenealogy.AdditionalNo, importGenealogy);

                // Only valid records have their invalid breed and birth date cleared; refused
                // records keep their values as read.
                if (importGenealogy.IsValid)
                {
                    if (!importGenealogy.IsBreedValid)
                    {
                        importGenealogy.BreedCode = null;
                    }

                    if (!importGenealogy.IsBirthDateValid)
                    {
                        importGenealogy.BirthDate = null;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Complete attributes
        /// </summary>
        /// <param name="breeder">Main breeder</param>
        /// <param name="newBreeder">New breeder with the same additional no</param>
        private static void CompleteBreederAttributes(ImportGenealogyData breeder, ImportGenealogyData newBreeder)
        {
            // Each gap in the main record is filled from the duplicate; a value already present is
            // never overwritten.
            if (breeder.Sex == null)
            {
                breeder.Sex = newBreeder.Sex;
            }

            // The birth date is filled only while it is still trusted, so a date marked as
            // conflicting stays empty.
            if (breeder.IsBirthDateValid)
            {
                if (breeder.BirthDate == null)
                {
                    breeder.BirthDate = newBreeder.BirthDate;
                }
            }

            if (breeder.IsBreedValid && string.IsNullOrEmpty(breeder.BreedCode))
            {
                breeder.BreedCode = newBreeder.BreedCode;
            }

            /* if it's valid, it has the same OriginNo or OriginNo is null */
            if (string.IsNullOrEmpty(breeder.OriginNo))
            {
                breeder.OriginNo = newBreeder.OriginNo;
            }

            /* if it's valid, it has the same SpecificNo or SpecificNo is null */
            if (string.IsNullOrEmpty(breeder.SpecificNo))
            {
                breeder.SpecificNo = newBreeder.SpecificNo;
            }

            if (breeder.IsFatherValid && string.IsNullOrEmpty(breeder.FatherAdditionalNo))
            {
                breeder.FatherAdditionalNo = newBreeder.FatherAdditionalNo;
            }

            if (breeder.IsMotherValid && string.IsNullOrEmpty(breeder.MotherAdditionalNo))
            {
                breeder.MotherAdditionalNo = newBreeder.MotherAdditionalNo;
            }
        }

        /// <summary>
        /// Check if breeders have the same attributes
        /// </summary>
        /// <param name="breeder1">Breeder 1</param>
        /// <param name="breeder2">Breeder 2</param>
        /// <returns>is it the same genealogy or not</returns>
        private static bool AreSame(ImportGenealogyData breeder1, ImportGenealogyData breeder2)
        {
            // Starts as true, so a value missing on either side never causes a mismatch; for
            // example, sex Male against no sex counts as the same breeder.
            bool result = true;

            if (breeder1.Sex != null)
            {
                if (breeder2.Sex != null)
                {
                    if (breeder1.Sex.Value != breeder2.Sex.Value)
                    {
                        result = false;
                    }
                }
            }

            if (!string.IsNullOrEmpty(breeder1.OriginNo))
            {
                if (!string.IsNullOrEmpty(breeder2.OriginNo))
                {
                    if (!breeder1.OriginNo.Equals(breeder2.OriginNo, StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = false;
                    }
                }
            }

            if (!string.IsNullOrEmpty(breeder1.SpecificNo))
            {
                if (!string.IsNullOrEmpty(breeder2.SpecificNo))
                {
                    if (!breeder1.SpecificNo.Equals(breeder2.SpecificNo, StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check if import breeders data are present in the database
        /// </summary>
        /// <param name="importBreeders">The import breeders to check</param>
        /// <param name="databaseBreeders">The database breeders to check</param>
        /// <returns>The breeders to import</returns>
        public static Dictionary<string, ImportGenealogyData> CheckPresentBreeders(Dictionary<string, ImportGenealogyData> importBreeders, Dictionary<string, ImportGenealogyData> databaseBreeders)
        {
            // The result is the input dictionary itself, so the records are changed in place and
            // the caller's dictionary is returned.
            Dictionary<string, ImportGenealogyData> result = importBreeders;

            foreach (ImportGenealogyData importGenealogy in importBreeders.Values)
            {
                // Records already refused are skipped and get no id here.
                if (importGenealogy.IsValid)
                {
                    if (databaseBreeders.ContainsKey(importGenealogy.AdditionalNo))
                    {
                        ImportGenealogyData databaseBreeder = databaseBreeders[importGenealogy.AdditionalNo];

                        // Database identity and tattoo status are copied before the compatibility
                        // check, so even a record then refused as incompatible carries the
                        // database id.
                        importGenealogy.Id = databaseBreeder.Id;
                        importGenealogy.Tattooed = databaseBreeder.Tattooed;

                        // An import date is kept if present; the database date only fills a gap.
                        if (importGenealogy.BirthDate == null)
                        {
                            importGenealogy.BirthDate = databaseBreeder.BirthDate;
                        }

                        // Compatible means only that the sexes don't conflict; a missing sex on
                        // either side passes.
                        if (IsCompatible(importGenealogy, databaseBreeder))
                        {
                            if (!importGenealogy.Tattooed)
                            {
                                // Only known untattooed breeders are flagged to keep; breeders new
                                // to the database are kept only as ascendants through
                                // GetValidBreeders.
                                importGenealogy.ToKeep = true;
                            }
                            else
                            {
                                /* We remove ascendants data of tattooed breeders */
                                if (!string.IsNullOrEmpty(importGenealogy.FatherAdditionalNo) && result.ContainsKey(importGenealogy.FatherAdditionalNo))
                                {
                                    // Parents of tattooed breeders are not refused, but they get a
                                    // report reason that is later shown if they end up unused.
                                    result[importGenealogy.FatherAdditionalNo].RefusedReasons.Add(ImportGenealogyReportReason.MissingParentNotUsed);
                                }

                                if (!string.IsNullOrEmpty(importGenealogy.MotherAdditionalNo) && result.ContainsKey(importGenealogy.MotherAdditionalNo))
                                {
                                    result[importGenealogy.MotherAdditionalNo].RefusedReasons.Add(ImportGenealogyReportReason.MissingParentNotUsed);
                                }
                            }
                        }
                        else
                        {
                            // A sex conflict with the database record refuses the import record.
                            importGenealogy.IsValid = false;
                            importGenealogy.RefusedReasons.Add(ImportGenealogyReportReason.IncompatibleWithDatabase);
                        }
                    }
                    else
                    {
                        // A valid breeder not found in the database gets a fresh id, which
                        // CheckAscendantBreeders can then copy into its children.
                        importGenealogy.Id = Guid.NewGuid();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check if an import breeder is compatible with a database breeder
        /// </summary>
        /// <param name="importBreeder">Import breeder</param>
        /// <param name="databaseBreeder">Database breeder</param>
        /// <returns>Boolean</returns>
        private static bool IsCompatible(ImportGenealogyData importBreeder, ImportGenealogyData databaseBreeder)
        {
            bool result = true;

            if (importBreeder.Sex != null && databaseBreeder.Sex != null && importBreeder.Sex != databaseBreeder.Sex)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Keep parents of accepted breeders
        /// </summary>
        /// <param name="breeder">The breeder</param>
        /// <param name="importBreeders">The import breeders</param>
        /// <param name="toKeepBreeders">The breeders to keep</param>
        /// <param name="refusedBreeders">All refused breeders</param>
        private static void KeepAscendants(ImportGenealogyData breeder, Dictionary<string, ImportGenealogyData> importBreeders, Dictionary<string, ImportGenealogyData> toKeepBreeders, Dictionary<string, HashSet<ImportGenealogyReportReason>> refusedBreeders)
        {
            // A parent is followed only if it is in the import and not already kept; the
            // already-kept check also stops the recursion on cycles in the parent links.
            if (!string.IsNullOrEmpty(breeder.FatherAdditionalNo) && !toKeepBreeders.ContainsKey(breeder.FatherAdditionalNo) && importBreeders.ContainsKey(breeder.FatherAdditionalNo))
            {
                ImportGenealogyData father = importBreeders[breeder.FatherAdditionalNo];

                // Both the parent record and the child's link to it must be valid for the parent
                // to be kept.
                if (father.IsValid && breeder.IsFatherValid)
                {
                    toKeepBreeders.Add(father.AdditionalNo, father);
                    // Recursion walks up one generation per call, so the depth equals the longest
                    // chain of parents inside the import.
                    KeepAscendants(father, importBreeders, toKeepBreeders, refusedBreeders);
                }
                else
                {
                    if (!refusedBreeders.ContainsKey(father.AdditionalNo))
                    {
                        // The parent's own reason set is stored, not a copy, so the first refusal
                        // entry wins and any reasons added to that set later also appear there.
                        refusedBreeders.Add(father.AdditionalNo, father.RefusedReasons);
                    }
                }
            }

            if (!string.IsNullOrEmpty(breeder.MotherAdditionalNo) && !toKeepBreeders.ContainsKey(breeder.MotherAdditionalNo) && importBreeders.ContainsKey(breeder.MotherAdditionalNo))
            {
                ImportGenealogyData mother = importBreeders[breeder.MotherAdditionalNo];

                if (mother.IsValid && breeder.IsMotherValid)
                {
                    toKeepBreeders.Add(mother.AdditionalNo, mother);
                    KeepAscendants(mother, importBreeders, toKeepBreeders, refusedBreeders);
                }
                else
                {
                    if (!refusedBreeders.ContainsKey(mother.AdditionalNo))
                    {
                        refusedBreeders.Add(mother.AdditionalNo, mother.RefusedReasons);
                    }
                }
            }
        }

        /// <summary>
        /// Check the information about ascendant breeders, remove attributes if there're errors
        /// </summary>
        /// <param name="importBreeders">The breeders to check</param>
        /// <param name="identificationKind">The identification kind</param>
        /// <returns>The breeders</returns>
        public static Dictionary<string, ImportGenealogyData> CheckAscendantBreeders(Dictionary<string, ImportGenealogyData> importBreeders, IdentificationKind identificationKind)
        {
            // Works in place like CheckPresentBreeders and returns the same dictionary.
            Dictionary<string, ImportGenealogyData> result = importBreeders;

            foreach (ImportGenealogyData importGenealogy in importBreeders.Values)
            {
                // Parents that are not records in this import are left untouched, and their links
                // stay valid.
                if (!string.IsNullOrEmpty(importGenealogy.FatherAdditionalNo) && importBreeders.ContainsKey(importGenealogy.FatherAdditionalNo))
                {
                    ImportGenealogyData father = importBreeders[importGenealogy.FatherAdditionalNo];

                    // Checked in this order, so the birth-date check runs only for a valid parent;
                    // a failed check both drops the link and adds a reason to the parent.
                    if (!father.IsValid || !CheckBreederAndParentBirthDate(importGenealogy, father, identificationKind))
                    {
                        importGenealogy.IsFatherValid = false;
                    }
                    else
                    {
                        // father.Id was set by CheckPresentBreeders for every valid record, which
                        // is why that step must come first.
                        importGenealogy.FatherId = father.Id;
                    }
                }

                if (!string.IsNullOrEmpty(importGenealogy.MotherAdditionalNo) && importBreeders.ContainsKey(importGenealogy.MotherAdditionalNo))
                {
                    ImportGenealogyData mother = importBreeders[importGenealogy.MotherAdditionalNo];

                    if (!mother.IsValid || !CheckBreederAndParentBirthDate(importGenealogy, mother, identificationKind))
                    {
                        importGenealogy.IsMotherValid = false;
                    }
                    else
                    {
                        importGenealogy.MotherId = mother.Id;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check breeder and parent birth date
        /// </summary>
        /// <param name="breeder">Breeder</param>
        /// <param name="parent">Parent</param>
        /// <param name="identificationKind">Identification kind</param>
        /// <returns>True if the parent is older than the breeder or can't be compared, false otherwise</returns>
        private static bool CheckBreederAndParentBirthDate(ImportGenealogyData breeder, ImportGenealogyData parent, IdentificationKind identificationKind)
        {
            // Starts as true, so the check passes whenever neither the dates nor the ear-tag years
            // allow a comparison.
            bool result = true;

            if (breeder.BirthDate != null && parent.BirthDate != null)
            {
                // A breeder born on or before its parent fails; for example, breeder and parent
                // both born on the same day returns false.
                if (breeder.BirthDate.IsLessThanOrEqualTo(parent.BirthDate))
                {
                    parent.RefusedReasons.Add(ImportGenealogyReportReason.WrongParentBirthDate);
                    result = false;
                }
            }
            else
            {
                // With a date missing, the year inside French ear-tag numbers is used instead;
                // other identification kinds pass.
                if (identificationKind == IdentificationKind.EarTag)
                {
                    // Both numbers must start with "FR" in any case, and the length guard keeps
                    // Substring from throwing on one-character numbers.
                    if (breeder.AdditionalNo.Length >= 2 && parent.AdditionalNo.Length >= 2 && breeder.AdditionalNo.Substring(0, 2).Equals("FR", StringComparison.CurrentCultureIgnoreCase) && parent.AdditionalNo.Substring(0, 2).Equals("FR", StringComparison.CurrentCultureIgnoreCase))
                    {
                        int parentYear = 0;
                        int breederYear = 0;

                        // Years are read at index 7 with the configured length; a number too short
                        // or with non-digits there skips the check and returns true.
                        if (breeder.AdditionalNo.Length >= 7 + Constants.FrenchAdditionalNoYearLength && parent.AdditionalNo.Length >= 7 + Constants.FrenchAdditionalNoYearLength && int.TryParse(parent.AdditionalNo.Substring(7, Constants.FrenchAdditionalNoYearLength), out parentYear) && int.TryParse(breeder.AdditionalNo.Substring(7, Constants.FrenchAdditionalNoYearLength), out breederYear))
                        {
                            // Only a strictly later parent year fails; for example, parent year 21
                            // and breeder year 19 return false, while equal years pass.
                            if (parentYear > breederYear)
                            {
                                parent.RefusedReasons.Add(ImportGenealogyReportReason.WrongParentBirthDate);
                                result = false;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get the breeders that can be imported
        /// </summary>
        /// <param name="importBreeders">List of import breeders</param>
        /// <param name="refusedBreeders">Refused breeders</param>
        /// <returns>New list of breeders</returns>
        public static Dictionary<string, ImportGenealogyData> GetValidBreeders(Dictionary<string, ImportGenealogyData> importBreeders, Dictionary<string, HashSet<ImportGenealogyReportReason>> refusedBreeders)
        {
            // The result is a new dictionary, while refusedBreeders is the caller's dictionary and
            // is added to.
            Dictionary<string, ImportGenealogyData> result = new Dictionary<string, ImportGenealogyData>();

            HashSet<string> missingParents = new HashSet<string>();

            foreach (ImportGenealogyData importGenealogy in importBreeders.Values)
            {
                if (importGenealogy.IsValid)
                {
                    // The valid parents of tattooed breeders are gathered so they can be reported
                    // below if nothing keeps them.
                    if (importGenealogy.Tattooed)
                    {
                        if (!string.IsNullOrEmpty(importGenealogy.FatherAdditionalNo) && importGenealogy.IsFatherValid)
                        {
                            missingParents.Add(importGenealogy.FatherAdditionalNo);
                        }

                        if (!string.IsNullOrEmpty(importGenealogy.MotherAdditionalNo) && importGenealogy.IsMotherValid)
                        {
                            missingParents.Add(importGenealogy.MotherAdditionalNo);
                        }
                    }

                    // The containment check prevents a second add when a breeder was already
                    // pulled in as another breeder's ascendant.
                    if (importGenealogy.ToKeep && !result.ContainsKey(importGenealogy.AdditionalNo))
                    {
                        result.Add(importGenealogy.AdditionalNo, importGenealogy);

                        KeepAscendants(importGenealogy, importBreeders, result, refusedBreeders);
                    }
                }
            }

            // Runs after every kept breeder has pulled in its ascendants, so only parents nobody
            // kept are reported; parent numbers that are not keys in importBreeders are
            // skipped.
            foreach (string missingParent in missingParents)
            {
                if (!result.ContainsKey(missingParent) && !refusedBreeders.ContainsKey(missingParent) && importBreeders.ContainsKey(missingParent))
                {
                    // The parent's own reason set is stored, which can include
                    // MissingParentNotUsed added in CheckPresentBreeders.
                    refusedBreeders.Add(missingParent, importBreeders[missingParent].RefusedReasons);
                }
            }

            return result;
        }
    }
}
