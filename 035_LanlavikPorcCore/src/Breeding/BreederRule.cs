/*
 * Static business rules for breeding animals: checks that return a BusinessResult holding errors
 * and warnings, plus derived values and display labels. Most identifier checks upper-case the
 * input and test it against an allowed character set and a maximum length from Constants. The
 * additional-number check routes a value to the French check or to a free-length check. The French
 * check decodes the value through DecodeFrenchIdentificationAdditionalNo and compares the site and
 * year with the birth data. Parent checks compare birth dates with presences and PreferenceLimit
 * ages, while GetLastParity and CreateRegisterNo derive values from dates, interval settings and
 * the decoded year.
 */
namespace Lanlavik.Porc.Core.Breeding
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using global::Lanlavik.Data;
    using global::Lanlavik.Porc.Core.Breeding.Lists;
    using global::Lanlavik.Porc.Core.Breeding.Preferences;
    using global::Lanlavik.Porc.Core.Common;
    using global::Lanlavik.Porc.Core.Company;
    using global::Lanlavik.Porc.Core.Thirds;
    using global::Lanlavik.Progiciel.Data.PostalAddress;

    /// <summary>
    /// Has no mutable fields; results depend on the arguments, Constants, helper classes and the
    /// shared ApplicationResources instance.
    /// </summary>
    public static class BreederRule
    {
        /// <summary>
        /// Added to the minimum covering-farrowing interval in GetLastParity to build the shortest
        /// cycle length; with a minimum of 112 days and an exception interval of 5 it gives 118.
        /// </summary>
        public static readonly int WeaningPigletsAgeMin = 1;

        private static readonly decimal WeaningFertCoveringIntervalExceptRate = 0.3M;

        public static string FormatTextRegisterNo()
        {
            return string.Empty;
        }

        /// <summary>Check reg no</summary>
        /// <param name="registerNo">Register no.</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckRegisterNo(string registerNo)
        {
            // Contract
            if (registerNo == null)
            {
                throw new ArgumentNullException("registerNo");
            }

            // Le résultat
            BusinessResult result = new BusinessResult();

            // Valeurs autorisées dans numéro d'enregistrement
            string currentRegisterno = registerNo.ToUpper(CultureInfo.CurrentCulture);
            // Characters are tested after current-culture upper-casing, so lower-case input is
            // judged by its upper-case form; for example "ab1" is checked as "AB1".
            for (int k = 0; k < currentRegisterno.Length; k++)
            {
                char c = currentRegisterno[k];
                if (Constants.RegisterNoAuthorizedFilterChar.IndexOf(c) < 0)
                {
                    result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.RegisterNoInvalidCharacter");
                    // Stops at the first rejected character, so at most one InvalidFormat error is
                    // added however many characters are bad.
                    break;
                }
            }

            // Length is checked apart from the character test, so a value that is both too long
            // and badly formed carries two errors; an empty string passes both checks.
            if (registerNo.Length > Constants.RegisterNoMaxLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Breeding.Errors.RegisterNoInvalidLength", Constants.RegisterNoMaxLength);
            }

            return result;
        }

        /// <summary>Check origin no</summary>
        /// <param name="originNo">Origin no.</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckOriginNo(string originNo)
        {
            // Contract
            if (originNo == null)
            {
                throw new ArgumentNullException("originNo");
            }

            // Le résultat
            BusinessResult result = new BusinessResult();

            // Only the length is limited here; origin numbers have no character filter, and an
            // empty string is accepted.
            if (originNo.Length > Constants.OriginNoMaxLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Breeding.Errors.OriginNoInvalidLength", Constants.OriginNoMaxLength);
            }

            return result;
        }

        /// <summary>Check specific no</summary>
        /// <param name="specificNo">Specific no.</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckSpecificNo(string specificNo)
        {
            // Contract
            if (specificNo == null)
            {
                throw new ArgumentNullException("specificNo");
            }

            // Le résultat
            BusinessResult result = new BusinessResult();

            // Valeurs autorisées dans numéro spécifique
            string currentSpecificNo = specificNo.ToUpper(CultureInfo.CurrentCulture);
            // Same scheme as CheckRegisterNo, using the specific-number character set and maximum
            // length: at most one character error, plus an independent length error.
            for (int k = 0; k < currentSpecificNo.Length; k++)
            {
                char c = currentSpecificNo[k];
                if (Constants.SpecificNoAuthorizedFilterChar.IndexOf(c) < 0)
                {
                    result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.SpecificNoInvalidCharacter");
                    break;
                }
            }

            if (specificNo.Length > Constants.SpecificNoMaxLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Breeding.Errors.SpecificNoInvalidLength", Constants.SpecificNoMaxLength);
            }

            return result;
        }

        /// <summary>Check ear tag no</summary>
        /// <param name="earTagNo">Ear tag no.</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckEarTagNo(string earTagNo)
        {
            // Contract
            if (earTagNo == null)
            {
                throw new ArgumentNullException("earTagNo");
            }

            // Le résultat
            BusinessResult result = new BusinessResult();

            // Valeurs autorisées dans numéro de boucle
            string currentEarTagNo = earTagNo.ToUpper(CultureInfo.CurrentCulture);
            // Same scheme as CheckRegisterNo, using the ear-tag character set and maximum length,
            // so a bad and overlong value gets one error of each kind.
            for (int k = 0; k < currentEarTagNo.Length; k++)
            {
                char c = currentEarTagNo[k];
                if (Constants.EarTagNoAuthorizedFilterChar.IndexOf(c) < 0)
                {
                    result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.EarTagNoInvalidCharacter");
                    break;
                }
            }

            if (earTagNo.Length > Constants.EarTagNoMaxLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Breeding.Errors.EarTagNoInvalidLength", Constants.EarTagNoMaxLength);
            }

            return result;
        }

        /// <summary>Check additionalNo</summary>
        /// <param name="additionalNo">Additional no</param>
        /// <param name="identificationKind">Identification Kind</param>
        /// <param name="authorizedCountries">Authorized Countries</param>
        /// <param name="today">Today</param>
        /// <param name="acceptFreeIdentification">Accept free identification</param>
        /// <returns>Additional no identification.</returns>
        private static BusinessResult CheckAdditionalNoIdentification(
            string additionalNo,
            IdentificationKind identificationKind,
            System.Collections.Generic.List<Country> authorizedCountries,
            DateTime today,
            bool acceptFreeIdentification = false)
        {
            // Contract
            if (additionalNo == null)
            {
                throw new ArgumentNullException("additionalNo");
            }

            if (authorizedCountries == null)
            {
                throw new ArgumentNullException("authorizedCountries");
            }

            // Le résultat
            return new BusinessResult();
        }

        /// <summary>Check additionalNo</summary>
        /// <param name="additionalNo">France Character,Site,Year,Order</param>
        /// <param name="authorizedCountries">Authorized Countries</param>
        /// <param name="today">Today</param>
        /// <param name="birthDate">Birth date</param>
        /// <param name="birthThirdId">Birth third Id</param>
        /// <param name="birthSiteNumber">Birth Site Number</param>
        /// <param name="birthThirdCountry">Birth site country</param>
        /// <returns>Additional no identification.</returns>
        public static BusinessResult CheckAdditionalNoFrenchIdentification(
            string additionalNo,
            System.Collections.Generic.List<Country> authorizedCountries,
            DateTime today,
            DateTime? birthDate,
            Guid? birthThirdId,
            string birthSiteNumber,
            string birthThirdCountry)
        {
            // additionalNo must not be null, since its Length is read without a guard. Each later
            // stage runs only while no error is recorded, so the result holds the errors of the
            // first stage that fails. The one exception is the birth-site warning, which is still
            // merged after a birth-year error.
            BusinessResult result = new BusinessResult();

            // Longueur
            if (additionalNo.Length != Constants.FrenchAdditionalNoLength)
            {
                // Any length other than the fixed French length stops all further checks, since
                // every later slice relies on that length.
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Breeding.Errors.AdditionalNoInvalidLength", Constants.FrenchAdditionalNoLength);
            }

            if (result.IsSuccess)
            {
                // Vérification du pays
                string country = additionalNo.Substring(0, 2).ToUpper(CultureInfo.CurrentCulture);
                // With a non-empty country list, the code must match one entry's CodeISO ignoring
                // case; with a null or empty list it only has to be two letters from A to Z.
                if (!EnumerableHelper.IsNullOrEmpty(authorizedCountries))
                {
                    if (!authorizedCountries.Exists(item => item.CodeISO.Equals(country, StringComparison.CurrentCultureIgnoreCase)))
                    {
                        result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoFrenchInvalidCountry");
                    }
                }
                else
                {
                    // on ne peut pas vérifier s'il est une valeur valide
                    // au moins les lettres
                    char[] char2 = country.ToCharArray();
                    // Compares raw char values after upper-casing, so digits, punctuation and
                    // accented letters all fail; for example "F1" is rejected.
                    if (char2[0] < 'A' || char2[0] > 'Z' || char2[1] < 'A' || char2[1] > 'Z')
                    {
                        result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoFrenchInvalidCountry");
                    }
                }
            }

            if (result.IsSuccess)
            {
                // Vérification de la région
                if (additionalNo.StartsWith("FR", StringComparison.CurrentCultureIgnoreCase))
                {
                    string region = additionalNo.Substring(2, 2);
                    int iRegion;
                    // A numeric region must be 1 to 95, 97 or 98: "07" passes, while "00" and "96"
                    // fail. A non-numeric region must be "2A" or "2B", in either case.
                    if (int.TryParse(region, out iRegion))
                    {
                        if ((iRegion < 1 || iRegion > 95) && iRegion != 97 && iRegion != 98)
                        {
                            result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoFrenchInvalidRegion");
                        }
                    }
                    else
                    {
                        if (!region.Equals("2A", StringComparison.CurrentCultureIgnoreCase) && !region.Equals("2B", StringComparison.CurrentCultureIgnoreCase))
                        {
                            result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoFrenchInvalidRegion");
                        }
                    }
                }
            }

            if (result.IsSuccess)
            {
                // Le site de naissance, l'année de naissance et le numéro d'ordre
                string siteNumber;
                int birthYear;
                string animalNo;
                // Decoding splits out the site number, birth year and order number. A non-numeric
                // year slice adds an error here, and that error skips the year and site checks
                // below.
                BusinessResult resultDecodeAdditionalNo = DecodeFrenchIdentificationAdditionalNo(additionalNo, out siteNumber, out birthYear, out animalNo);
                result.Merge(resultDecodeAdditionalNo);

                if (result.IsSuccess)
                {
                    // Vérification de l'année de naissance
                    if (birthYear == 0 || birthYear > today.Year)
                    {
                        result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoFrenchInvalidBirthYear");
                    }
                    else if (birthDate.HasValue)
                    {
                        if (birthDate.Value.Year != birthYear)
                        {
                            result.AddError(BusinessErrorKindsCore.AdditionalNoBirthDateInvalid, "Core.Breeding.Errors.AdditionalNoBirthDateInvalid");
                        }
                    }

                    // The site check sits outside the year conditions, so it runs even after a
                    // year error; it compares the decoded site number with the birth third's site
                    // number.
                    result.Merge(CheckAdditionalNoBirthSiteNumber(birthThirdId, birthSiteNumber, birthThirdCountry, siteNumber));
                }
            }

            return result;
        }

        /// <summary>Check additionalNo For FreeIdentification</summary>
        /// <param name="additionalNo">Additional No</param>
        /// <returns>Additional no identification.</returns>
        private static BusinessResult CheckAdditionalNoFreeIdentification(string additionalNo)
        {
            BusinessResult result = new BusinessResult();

            // Only an upper bound applies here, and the message receives the input's actual
            // length.
            if (additionalNo.Length > Constants.FreeAdditionalNoMaxLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Common.Errors.WrongMaxLength", additionalNo.Length);
            }

            return result;
        }

        /// <summary>Check additionalNo</summary>
        /// <param name="additionalNo">Additional no</param>
        /// <param name="identificationKind">Identification Kind</param>
        /// <param name="authorizedCountries">Authorized Countries</param>
        /// <param name="today">Today</param>
        /// <param name="isInputAdditionalNo">Is Input Additional No</param>
        /// <param name="birthDate">Birth date</param>
        /// <param name="birthThirdId">Birth third id</param>
        /// <param name="birthSiteNumber">Birth site number</param>
        /// <param name="birthThirdCountry">BIrth third country</param>
        /// <param name="acceptFreeIdentification">Accept Free Identification</param>
        /// <returns>Additional no identification.</returns>
        public static BusinessResult CheckAdditionalNo(
            string additionalNo,
            IdentificationKind identificationKind,
            System.Collections.Generic.List<Country> authorizedCountries,
            DateTime today,
            bool isInputAdditionalNo = true,
            DateTime? birthDate = null,
            Guid? birthThirdId = null,
            string birthSiteNumber = null,
            string birthThirdCountry = null,
            bool acceptFreeIdentification = false)
        {
            // With isInputAdditionalNo false nothing is checked, and an empty result is returned
            // for any value, null included.
            BusinessResult result = new BusinessResult();

            if (isInputAdditionalNo)
            {
                // Valeur non vide
                if (string.IsNullOrEmpty(additionalNo))
                {
                    result.AddError(BusinessErrorKindsCore.AdditionalNoEmpty, "Core.Breeding.Errors.AdditionalNoEmpty");
                }

                // Valeurs autorisées dans le numéro d'identification
                if (result.IsSuccess)
                {
                    string currentAdditionalNo = additionalNo.ToUpper(CultureInfo.CurrentCulture);
                    for (int k = 0; k < currentAdditionalNo.Length; k++)
                    {
                        char c = currentAdditionalNo[k];
                        // Follows the same first-bad-character rule as the other numbers, against
                        // the additional-number character set.
                        if (Constants.AdditionalNoAuthorizedFilterChar.IndexOf(c) < 0)
                        {
                            result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoInvalidCharacter");
                            break;
                        }
                    }
                }

                // Spécifique selon le type d'identification
                if (result.IsSuccess)
                {
                    // With acceptFreeIdentification, a French-kind number that does not start with
                    // "FR" in any case is checked as free instead. The length guard keeps
                    // Substring from throwing on a one-character value. For example, "BE12" goes
                    // to the free check, while "fr12" stays French and gets the full French
                    // checks.
                    if (identificationKind == IdentificationKind.French && acceptFreeIdentification == true && !(additionalNo.Length >= 2 && additionalNo.Substring(0, 2).Equals("FR", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        identificationKind = IdentificationKind.Free;
                    }

                    // Kinds other than French and Free add nothing here, so such numbers pass once
                    // the character check succeeds.
                    switch (identificationKind)
                    {
                            // Identification française
                        case IdentificationKind.French:
                            result.Merge(CheckAdditionalNoFrenchIdentification(additionalNo, authorizedCountries, today, birthDate, birthThirdId, birthSiteNumber, birthThirdCountry));
                            break;

                            // Identification libre
                        case IdentificationKind.Free:
                            result.Merge(CheckAdditionalNoFreeIdentification(additionalNo));
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Check BirthSiteNumber.
        /// </summary>
        /// <param name="birthThirdId">Birth third Id</param>
        /// <param name="birthSiteNumber">Birth Site Number</param>
        /// <param name="birthThirdCountry">Birth third country</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckAdditionalNoBirthSiteNumber(Guid? birthThirdId, string birthSiteNumber, string birthThirdCountry, string siteNumber)
        {
            // Le résultat
            BusinessResult result = new BusinessResult();

            // A warning, not an error, is added only when a birth third id is given, its site
            // number is non-empty and its country resolves to FR. The site number must also differ
            // from the decoded one by exact, case-sensitive string comparison; any missing input
            // means no warning.
            if (birthThirdId != null
                && !string.IsNullOrEmpty(birthSiteNumber)
                && POCountryHelper.GetCountryCode(birthThirdCountry) == Resources.CountryCode.FR
                && birthSiteNumber != siteNumber)
            {
                result.AddWarning(BusinessErrorKindsCore.AdditionalNoBirthSiteNumberInvalid, "Core.Breeding.Inputs.Entries.Errors.AdditionalNoBirthSiteNumberInvalid");
            }

            return result;
        }

        /// <summary>CheckDefaultValueAdditionalNoYear</summary>
        /// <param name="additionalNoYear">Additional no year</param>
        /// <returns>Business result</returns>
        public static BusinessResult CheckDefaultValueAdditionalNoYear(int? additionalNoYear)
        {
            // Le résultat
            BusinessResult result = new BusinessResult();

            // A null year is allowed; a set year must fall between 1900 and 2200 inclusive, so
            // 1899 and 2201 both fail.
            if (additionalNoYear.HasValue && (additionalNoYear < 1900 || additionalNoYear > 2200))
            {
                result.AddError(BusinessErrorKindsCore.AdditionalNoYearInvalid, "Core.Breeding.Inputs.Entries.InputDefaultValueBreedingEntryForm.AdditionalNoYearInvalid");
            }

            return result;
        }

        /// <summary>Decode French identification additionalNo</summary>
        /// <param name="additionalNo">France Character,Site,Year,Order</param>
        /// <param name="siteNumber">Site number</param>
        /// <param name="birthYear">Birth year</param>
        /// <param name="animalNo">Animal no</param>
        /// <returns>Additional no identification.</returns>
        public static BusinessResult DecodeFrenchIdentificationAdditionalNo(string additionalNo, out string siteNumber, out int birthYear, out string animalNo)
        {
            // Only a value of the exact French length is split. Any other length gives an empty
            // site number, year 0 and an empty order number with no error, so enforcing the length
            // is left to the caller.
            BusinessResult result = new BusinessResult();

            if (additionalNo == null)
            {
                throw new ArgumentNullException("additionalNo");
            }

            if (additionalNo.Length == Constants.FrenchAdditionalNoLength)
            {
                // The site number is taken from position 0, so it includes the leading country
                // characters.
                siteNumber = additionalNo.Substring(0, Constants.FrenchAdditionalNoSiteNumberLength);
            }
            else
            {
                siteNumber = string.Empty;
            }

            // Birth year
            if (additionalNo.Length == Constants.FrenchAdditionalNoLength)
            {
                // The year is read from index 7; if it is not an integer, TryParse leaves
                // birthYear at 0 and an InvalidFormat error is added, which the French check
                // merges.
                if (!int.TryParse(additionalNo.Substring(7, Constants.FrenchAdditionalNoYearLength), out birthYear))
                {
                    result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.AdditionalNoFrenchInvalidBirthYear");
                }
            }
            else
            {
                birthYear = 0;
            }

            // Animal no
            if (additionalNo.Length == Constants.FrenchAdditionalNoLength)
            {
                // The order number starts at index 11 and is returned as text, keeping any leading
                // zeros.
                animalNo = additionalNo.Substring(11, Constants.FrenchAdditionalNoOrderNoLength);
            }
            else
            {
                animalNo = string.Empty;
            }

            return result;
        }

        /// <summary>Check father</summary>
        /// <param name="father">Father</param>
        /// <param name="birthDate">Birth date</param>
        /// <param name="preferenceLimit">Preference limit</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckFather(Breeder father, DateTime? birthDate, PreferenceLimit preferenceLimit)
        {
            // father and preferenceLimit must be non-null. When both birth dates are known,
            // BoarFirstCoveringAgeMin and CoveringFarrowingIntervalMin must both be set, since
            // their .Value is read.
            BusinessResult result = new BusinessResult();

            // A female father gets only a sex error; no age check is made.
            if (father.Sex == Sex.Female)
            {
                result.AddError(BusinessErrorKindsCore.SexInvalid, "Core.Breeding.Inputs.Entries.Errors.FemaleSexInvalid", father.AdditionalNo);
            }
            else
            {
                // Age père verrat
                if (birthDate.HasValue)
                {
                    if (father.BirthDate.HasValue)
                    {
                        // The earliest allowed birth date is the father's birth date plus his
                        // minimum first-covering age plus the minimum covering-to-farrowing
                        // interval. With limits of 180 and 110, a father born on day D makes any
                        // birth before D+290 an error, and the message shows D+290 as a short
                        // date.
                        if (DateHelper.IsLessThan(birthDate, father.BirthDate.Value.AddDays(preferenceLimit.BoarFirstCoveringAgeMin.Value + preferenceLimit.CoveringFarrowingIntervalMin.Value)))
                        {
                            result.AddError(BusinessErrorKindsCore.FatherBirthDateInvalid, "Core.Breeding.Inputs.Entries.Errors.FatherBirthDateInvalid", father.BirthDate.Value.AddDays(preferenceLimit.BoarFirstCoveringAgeMin.Value + preferenceLimit.CoveringFarrowingIntervalMin.Value).ToString("d", CultureInfo.CurrentCulture));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>Check mother</summary>
        /// <param name="mother">Mother</param>
        /// <param name="birthDate">Birth date</param>
        /// <param name="birthThird">Birth third</param>
        /// <param name="productionUnits">Production units</param>
        /// <param name="preferenceLimit">Preference limit</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckMother(
            Porc.Core.Breeding.Mother mother,
            DateTime? birthDate,
            Third birthThird,
            System.Collections.Generic.List<ProductionUnit> productionUnits,
            PreferenceLimit preferenceLimit)
        {
            // mother and its RangePresences must be non-null, because RangePresences is queried
            // before any emptiness test; productionUnits must be non-null once the site check is
            // reached.
            BusinessResult result = new BusinessResult();
            if (mother.Sex == Sex.Male)
            {
                result.AddError(BusinessErrorKindsCore.SexInvalid, "Core.Breeding.Inputs.Entries.Errors.MaleSexInvalid", mother.AdditionalNo);
            }
            else
            {
                // Three presences are found up front: the first one entered by birth, the first
                // one left by killing, and the first whose entry-to-output span contains the birth
                // date, with a missing output counting as still open.
                var rangePresenceInput = mother.RangePresences.FirstOrDefault(item => item.EntryNature == BreedingEventNature.Birth);
                var rangePresenceOutput = mother.RangePresences.FirstOrDefault(item => item.OutputNature == BreedingEventNature.LeavingByKilling);
                BreederRangePresence presence = mother.RangePresences.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(birthDate, item.EntryDate) && (!item.OutputDate.HasValue || DateHelper.IsLessThanOrEqualTo(birthDate, item.OutputDate)));

                // Vérifie si la date de saillie doit etre supérieure au delai entre évènement parturition et de saillie.
                if (rangePresenceInput != null && rangePresenceInput.EntryParity == 0)
                {
                    if (DateHelper.IsLessThan(birthDate, rangePresenceInput.EntryDate.AddDays(preferenceLimit.CoveringFarrowingIntervalMin.Value)))
                    {
                        result.AddError(BusinessErrorKindsCore.MotherFarrowingDateMinInvalid, "Core.Breeding.Inputs.Entries.Errors.MotherFarrowingDateMinInvalid", rangePresenceInput.EntryDate.AddDays(preferenceLimit.CoveringFarrowingIntervalMin.Value).ToString("d", CultureInfo.CurrentCulture));
                    }
                }

                // Vérifie si l'age de parturition soit supérieur à la datz de naissanc + l'age d'entrée possible d'une femelle en élevage.
                // Il s'agit d'une axe multipare. Il n'a pas de parité connue en élevage. Sa parité est supérieure à zero.
                if (rangePresenceInput == null || rangePresenceInput.EntryParity > 0)
                {
                    if (mother.BirthDate.HasValue)
                    {
                        if (DateHelper.IsLessThan(birthDate, mother.BirthDate.Value.AddDays(preferenceLimit.FirstFarrowingAgeMin.Value)))
                        {
                            result.AddError(
                                BusinessErrorKindsCore.MotherFarrowingDateMinInvalid,
                                "Core.Breeding.Inputs.Entries.Errors.MotherFarrowingDateMinInvalid",
                                mother.BirthDate.Value.AddDays(preferenceLimit.FirstFarrowingAgeMin.Value).ToString("d", CultureInfo.CurrentCulture));
                        }
                    }
                }

                // Vérifie si la date de naissance soit inférieure à la date de sortie d'une axe actuelle
                if (rangePresenceOutput != null && DateHelper.IsGreaterThan(birthDate, rangePresenceOutput.OutputDate))
                {
                    if (rangePresenceOutput.LeavingMode == LeavingMode.Inactive ||
                        rangePresenceOutput.LeavingMode == LeavingMode.Trial ||
                        rangePresenceOutput.LeavingMode == LeavingMode.Unknown)
                    {
                        result.AddError(
                            BusinessErrorKindsCore.MotherOutputDateInvalid,
                            "Core.Breeding.Inputs.Entries.Errors.MotherOutputDateInvalid",
                            rangePresenceOutput.OutputDate.Value.ToString("d", CultureInfo.CurrentCulture));
                    }
                }

                // The site check needs a birth third, at least one presence and a presence that
                // covers the birth date. The production unit of that presence, looked up by id,
                // must share the third's site number ignoring case; when no unit matches, no error
                // is added.
                if (birthThird != null && !EnumerableHelper.IsNullOrEmpty(mother.RangePresences))
                {
                    if (presence != null)
                    {
                        ProductionUnit productionUnit = productionUnits.FirstOrDefault(item => GuidHelper.IsEqual(presence.ProductionUnitId, item.Id));
                        if (productionUnit != null && !birthThird.SiteNumber.Equals(productionUnit.SiteNumber, StringComparison.CurrentCultureIgnoreCase))
                        {
                            result.AddError(BusinessErrorKindsCore.MotherProductionUnitInvalid, "Core.Breeding.Inputs.Entries.Errors.MotherProductionUnitInvalid");
                        }
                    }
                }

                // When the mother was present on the birth date, that date must be one of her
                // recorded farrowing dates. DateTime equality compares ticks, so a differing time
                // component prevents a match.
                if (presence != null && birthDate.HasValue)
                {
                    if (EnumerableHelper.IsNullOrEmpty(mother.FarrowingDates) || !mother.FarrowingDates.Contains(birthDate.Value))
                    {
                        result.AddError(BusinessErrorKindsCore.MotherFarrowingDateInvalid, "Core.Breeding.Inputs.Entries.Errors.MotherFarrowingDateInvalid");
                    }
                }
            }

            return result;
        }

        /// <summary>Check birth date</summary>
        /// <param name="birthDate">Birth date</param>
        /// <param name="preferenceProductionUnit">Preference production unit parameter</param>
        /// <returns>Business result.</returns>
        public static BusinessResult CheckBirthDate(DateTime? birthDate, PreferenceInputProductionUnit preferenceProductionUnit)
        {
            // Contract
            if (preferenceProductionUnit == null)
            {
                throw new ArgumentNullException("preferenceProductionUnit");
            }

            // Le résultat
            BusinessResult result = new BusinessResult();
            // A birth date is required only when the production unit preference asks for it;
            // otherwise a null date passes.
            if (preferenceProductionUnit.IsInputBirthDate == true)
            {
                if (!birthDate.HasValue)
                {
                    result.AddError(BusinessErrorKindsCore.BirthDateEmpty, "Core.Breeding.Inputs.Entries.Errors.BirthDateEmpty");
                }
            }

            return result;
        }

        /// <summary>Age maxi en régime femelle</summary>
        /// <param name="breedingLimit">Breeding limit</param>
        /// <returns>Age maxi en régime femelle</returns>
        public static int TotalAgeMaxEntry(PreferenceLimit breedingLimit)
        {
            if (breedingLimit == null)
            {
                throw new ArgumentNullException("breedingLimit");
            }

            // Missing limits count as 0, so either unset value gives 0; for example, 10 cycles of
            // at most 200 days give 2000.
            return breedingLimit.CyclesMaxNumber.GetValueOrDefault() * breedingLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault();
        }

        /// <summary>Intervalle avec aborto maximum en parité courante</summary>
        /// <param name="breedingLimit">Breeding limit</param>
        /// <param name="breedingTargetAlert">Breeding target alert</param>
        /// <returns>Intervalle avec aborto maximum en parité courante</returns>
        public static decimal CoveringAbortionIntervalCurrentParityMax(PreferenceLimit breedingLimit, PreferenceTargetAlert breedingTargetAlert)
        {
            // Contract
            if (breedingLimit == null)
            {
                throw new ArgumentNullException("breedingLimit");
            }

            // Adds the minimum new-parity interval, counted as 0 when missing, to the rounded
            // exception interval: a minimum of 30 with a target of 10 gives 30 + 7.0 = 37.0. A
            // null target alert throws from WeaningFertCoveringIntervalExcept.
            return breedingLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault() + WeaningFertCoveringIntervalExcept(breedingTargetAlert);
        }

        /// <summary>WeaningFertCoveringIntervalExcept</summary>
        /// <param name="breedingTargetAlert">Breeding target alert</param>
        /// <returns>WeaningFertCoveringIntervalExcept</returns>
        public static decimal WeaningFertCoveringIntervalExcept(PreferenceTargetAlert breedingTargetAlert)
        {
            // Contract
            if (breedingTargetAlert == null)
            {
                throw new ArgumentNullException("breedingTargetAlert");
            }

            // Takes 0.7 of the career target and rounds to one decimal with Math.Round's default
            // round-half-to-even rule: a target of 7.5 gives 5.25, which rounds to 5.2; a missing
            // target gives 0.
            return Math.Round(breedingTargetAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault() * 0.7M, 1);
        }

        /// <summary>Méthode dédiée au calcul des parités lors de l'entrée d'une femelle</summary>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="coveringDate">Date de saillie.</param>
        /// <param name="averageAgeInTheEntry">Age moyen en entrée.</param>
        /// <param name="giltFirstCoveringAgeMin">Age minimum à la première saillie des cochettes en entrée.</param>
        /// <param name="coveringFarrowingIntervalMin">Intervalle saillie-mise bas mini.</param>
        /// <param name="coveringFarrowingIntervalMax">Intervalle saillie-mise bas maxi.</param>
        /// <param name="coveringFarrowingIntervalMoy">Intervalle saillie-mise bas moyen.</param>
        /// <param name="weaningPigletsAgeMax">Age maximum au sevrage.</param>
        /// <param name="averageAgeInTheWeaning">Age moyen au sevrage.</param>
        /// <param name="careerWeaningFertCoveringIntervalAlert">Intervalle sevrage-saillie fertile objectif maximum en carriere.</param>
        /// <param name="weaningFertCoveringIntervalExcept">Intervalle sevrage-saillie fertile objectif maximum en parité courante.</param>
        /// <param name="careerWeaningFertCoveringInterval">Intervalle sevrage-saillie fertile objectif maximum en carrière.</param>
        /// <param name="coveringAbortionIntervalCurrentParityMax">Intervalle saillie-avortement max objectif en parité courante.</param>
        /// <param name="noCyclesMax">Nombre de cycles max.</param>
        /// <returns>
        /// Un tableau d'entier à trois valeurs [0]: nouvelle parité ancienne
        /// methode, [1]: nouvelle parité nouvelle methode, [2]: dernière parité.
        /// </returns>
        public static int[] GetLastParity(
            DateTime birthDate,
            DateTime entryDate,
            DateTime? coveringDate,
            int averageAgeInTheEntry,
            int giltFirstCoveringAgeMin,
            int coveringFarrowingIntervalMin,
            int coveringFarrowingIntervalMax,
            int coveringFarrowingIntervalMoy,
            int weaningPigletsAgeMax,
            int averageAgeInTheWeaning,
            decimal careerWeaningFertCoveringIntervalAlert,
            decimal weaningFertCoveringIntervalExcept,
            decimal careerWeaningFertCoveringInterval,
            decimal coveringAbortionIntervalCurrentParityMax,
            int noCyclesMax)
        {
            // The three estimates share one reference date and elapsed-day count but divide by
            // different cycle lengths, and each is capped at noCyclesMax. Day counts are int but
            // the intervals are decimal, so the division is decimal, and a zero interval throws
            // DivideByZeroException.
            int[] resultValue = new int[3];

            // The assumed first-covering age is first capped at the constant maximum and then
            // raised to at least giltFirstCoveringAgeMin, so the gilt minimum wins when it exceeds
            // the cap.
            int averageAgeInTheEntryTemp = averageAgeInTheEntry > Constants.CarrerInitAverageAgeInTheEntryMaxValue ? Constants.CarrerInitAverageAgeInTheEntryMaxValue : averageAgeInTheEntry;

            averageAgeInTheEntryTemp = averageAgeInTheEntryTemp > giltFirstCoveringAgeMin ? averageAgeInTheEntryTemp : giltFirstCoveringAgeMin;

            // Précalcul des intervalles carrière sevrage-saillie
            decimal careerWeaningToFertCoveringIntervalInit = (coveringFarrowingIntervalMin + WeaningPigletsAgeMin) + weaningFertCoveringIntervalExcept;
            // The three cycle lengths are shortest, average and longest. Shortest is the minimum
            // interval plus WeaningPigletsAgeMin plus the exception interval. Average is the
            // average interval plus the average weaning age plus the career interval. Longest is
            // the maximum interval plus the maximum weaning age plus the alert interval. For
            // example, 112+1+5=118, 115+28+7=150 and 118+35+20=173.
            decimal interWeanCovIntervalMoy = coveringFarrowingIntervalMoy + averageAgeInTheWeaning + careerWeaningFertCoveringInterval;
            decimal intervEntreDeuxSailCycleMax = coveringFarrowingIntervalMax + weaningPigletsAgeMax + careerWeaningFertCoveringIntervalAlert;

            int lastParityOldMethod = 0;
            int newParityNewMethod = 0;
            int lastParityCalcul = 0;

            // Without a covering date, the reference is the earlier of the entry date and the
            // birth date plus the assumed age. If the animal enters before reaching that age, the
            // elapsed days are 0 and all three estimates are 0.
            if (!coveringDate.HasValue)
            {
                DateTime dateCovMin = DateTime.Compare(birthDate.AddDays(averageAgeInTheEntryTemp).Date, entryDate) > 0 ? entryDate : birthDate.AddDays(averageAgeInTheEntryTemp).Date;

                // Uses floor over the longest cycle, rounding over the average one and ceiling
                // over the shortest one. With the assumed age reached on day 220, entry on day 800
                // and cycles of 173, 150 and 118, the 580 days give floor 3.35 = 3, round 3.87 = 4
                // and ceiling 4.92 = 5, so the result is [3, 4, 5].
                lastParityOldMethod = (int)Math.Floor(entryDate.Subtract(dateCovMin).Days / intervEntreDeuxSailCycleMax);
                lastParityOldMethod = lastParityOldMethod > noCyclesMax ? noCyclesMax : lastParityOldMethod;

                // Math.Round on decimal rounds halves to even, so 2.5 cycles give 2 and 3.5 cycles
                // give 4.
                newParityNewMethod = (int)Math.Round(entryDate.Subtract(dateCovMin).Days / interWeanCovIntervalMoy, 0);
                newParityNewMethod = newParityNewMethod > noCyclesMax ? noCyclesMax : newParityNewMethod;

                lastParityCalcul = (int)Math.Ceiling(entryDate.Subtract(dateCovMin).Days / careerWeaningToFertCoveringIntervalInit);
                lastParityCalcul = lastParityCalcul > noCyclesMax ? noCyclesMax : lastParityCalcul;
            }
            else
            {
                // With a covering date, the reference is the earlier of the covering date and the
                // birth date plus the assumed age. One is added to each estimate before the cap,
                // so a covering before the assumed age still yields 1 for all three.
                DateTime dateCov = DateTime.Compare(birthDate.AddDays(averageAgeInTheEntryTemp).Date, coveringDate.Value) > 0 ? coveringDate.Value : birthDate.AddDays(averageAgeInTheEntryTemp).Date;

                lastParityOldMethod = (int)Math.Floor(coveringDate.Value.Subtract(dateCov).Days / intervEntreDeuxSailCycleMax) + 1;
                lastParityOldMethod = lastParityOldMethod > noCyclesMax ? noCyclesMax : lastParityOldMethod;

                newParityNewMethod = (int)Math.Round(coveringDate.Value.Subtract(dateCov).Days / interWeanCovIntervalMoy, 0) + 1;
                newParityNewMethod = newParityNewMethod > noCyclesMax ? noCyclesMax : newParityNewMethod;

                // Dans ce cas on utilise che coveringAbortionIntervalCurrentParityMax qui
                // est similaire à careerWeaningToFertCoveringIntervalInit
                careerWeaningToFertCoveringIntervalInit = coveringAbortionIntervalCurrentParityMax;

                // The shortest-cycle estimate here divides by the covering-abortion maximum
                // instead. With a covering on day 700, the assumed age reached on day 220 and a
                // maximum of 37, the 480 days give ceiling 12.97 = 13, plus 1 = 14, capped to a
                // noCyclesMax of 10. The other two estimates give 2+1 = 3 and 3+1 = 4.
                lastParityCalcul = (int)Math.Ceiling(coveringDate.Value.Subtract(dateCov).Days / careerWeaningToFertCoveringIntervalInit) + 1;
                lastParityCalcul = lastParityCalcul > noCyclesMax ? noCyclesMax : lastParityCalcul;
            }

            // si la valeur de la parité est 0, ceci est sensé afficher par GUI "Modif/Cochette/Cycle0"
            resultValue[0] = lastParityOldMethod;
            resultValue[1] = newParityNewMethod;
            resultValue[2] = lastParityCalcul;

            return resultValue;
        }

        /// <summary>Create register no</summary>
        /// <param name="additionalNo">Additional no.</param>
        /// <param name="registerNoCreationMode">Register no creation mode.</param>
        /// <param name="registerNoLength">Registr no length.</param>
        /// <returns>Register no.</returns>
        public static string CreateRegisterNo(string additionalNo, RegisterNoCreationMode registerNoCreationMode, int? registerNoLength)
        {
            // Contract
            if (additionalNo == null)
            {
                throw new ArgumentNullException("additionalNo");
            }

            // Le résultat
            string result = string.Empty;

            // Without registerNoLength the length stays 0, so EndOfAdditionalNo yields an empty
            // string. The two prefixed modes then need negative slice lengths, which Substring
            // rejects with ArgumentOutOfRangeException.
            int length = 0;
            if (registerNoLength.HasValue)
            {
                length = global::Lanlavik.Math.Min(new int[] { additionalNo.Length, registerNoLength.Value });
            }

            // Creation modes other than the three handled here leave the result empty.
            if (registerNoCreationMode == RegisterNoCreationMode.EndOfAdditionalNo)
            {
                // Keeps the last length characters; for example, a length of 5 on a 14-character
                // value takes positions 9 to 13.
                result = additionalNo.Substring(additionalNo.Length - length, length);
            }
            else if (registerNoCreationMode == RegisterNoCreationMode.AnimalNoAndEndOfAdditionalNo || registerNoCreationMode == RegisterNoCreationMode.YearAndEndOfAdditionalNo)
            {
                string siteNumber;
                int birthYear;
                string animalNo;
                // Only the decoded year is used and decoding errors are ignored, so a value of any
                // other length gives year 0.
                DecodeFrenchIdentificationAdditionalNo(additionalNo, out siteNumber, out birthYear, out animalNo);

                // The year is formatted and left-padded to at least two digits, so 7 becomes "07".
                string stringBirthYear = birthYear.ToString(CultureInfo.CurrentCulture).PadLeft(2, '0');

                if (registerNoCreationMode == RegisterNoCreationMode.AnimalNoAndEndOfAdditionalNo)
                {
                    // One year digit plus the last length-1 characters keeps the total at length;
                    // year 23 with a length of 6 gives "3" followed by the last five characters.
                    result = stringBirthYear.Substring(stringBirthYear.Length - 1, 1) + additionalNo.Substring(additionalNo.Length - (length - 1), length - 1);
                }
                else
                {
                    // The last two digits of the year followed by the last length-2 characters. A
                    // year of 0 is padded to "00", so the two-character slice is always available.
                    result = stringBirthYear.Substring(stringBirthYear.Length - 2, 2) + additionalNo.Substring(additionalNo.Length - (length - 2), length - 2);
                }
            }

            return result;
        }

        /// <summary>Compute Register No To Used In sort</summary>
        /// <param name="registerNo">Numéro d'enregistrement</param>
        /// <returns>La date utilisée ded les tris</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Utilisation de IsNullOrEmpty() des outils sur la propriété registerNo")]
        public static string RegisterNoForSort(string registerNo)
        {
            string registerNoValid = null;
            if (!string.IsNullOrEmpty(registerNo))
            {
                int errParse;
                // Values whose first character parses as a digit are left-padded with zeros to the
                // maximum length, so string ordering follows numeric size: "7" and "12" become
                // ...07 and ...12. Values already at or beyond that length are unchanged, and
                // values starting with a letter keep their text.
                if (int.TryParse(registerNo.Substring(0, 1), out errParse))
                {
                    registerNoValid = registerNo.PadLeft(Constants.RegisterNoMaxLength, '0');
                }
                else
                {
                    registerNoValid = registerNo;
                }
            }
            else
            {
                // on affiche tous les regno null ou vide à la fin
                registerNoValid = string.Empty.PadLeft(Constants.RegisterNoMaxLength, 'Z');
            }

            return registerNoValid;
        }

        /// <summary>Get parity label</summary>
        /// <param name="parity">Parity value</param>
        /// <returns>Parity label</returns>
        public static string GetParityLabel(int? parity)
        {
            string result = string.Empty;

            // A null parity gives an empty label, 0 gives the localized gilt label, and any other
            // value, negatives included, gives its culture-formatted number.
            if (parity.HasValue)
            {
                if (parity.Value == 0)
                {
                    result = ApplicationResources.Instance.GetString("//Core.Breeding.Animal.Gilt");
                }
                else
                {
                    result = parity.Value.ToString(CultureInfo.CurrentCulture);
                }
            }

            return result;
        }

        /// <summary>Get last event label</summary>
        /// <param name="eventKind">Event kind</param>
        /// <param name="eventDate">Event date</param>
        /// <param name="eventParity">Event parity</param>
        /// <returns>Last event label</returns>
        public static string GetLastEventLabel(BreedingEventKind eventKind, DateTime eventDate, int? eventParity)
        {
            // A null parity counts as 0 and gets the gilt wording; otherwise HasValue is certain,
            // so .Value cannot throw. The parity label receives the parity first, then the kind's
            // resource text and the date.
            if (eventParity.GetValueOrDefault() == 0)
            {
                return ApplicationResources.Instance.GetString("//Core.Breeding.Animal.LastEventGiltLabel", eventKind.GetResourceString(), eventDate);
            }
            else
            {
                return ApplicationResources.Instance.GetString("//Core.Breeding.Animal.LastEventLabel", eventParity.Value.ToString(CultureInfo.CurrentCulture), eventKind.GetResourceString(), eventDate);
            }
        }

        /// <summary>IsCenterAIBoarOrigin</summary>
        /// <param name="boarOrigin">Origine du verrat gestion par inseminator et abattoir</param>
        /// <returns>IsCenterAIBoarOrigin</returns>
        public static bool IsCenterAIBoarOrigin(CoveringTypeBoarOrigin? boarOrigin)
        {
            // A null origin, Other and NotSet count as both a center origin and a farm origin, so
            // they pass this test and IsFarmBoarOrigin alike; CenterAI and Center are center-only.
            return !boarOrigin.HasValue || boarOrigin.Value == CoveringTypeBoarOrigin.CenterAI || boarOrigin.Value == CoveringTypeBoarOrigin.Center || boarOrigin.Value == CoveringTypeBoarOrigin.Other || boarOrigin.Value == CoveringTypeBoarOrigin.NotSet;
        }

        /// <summary>IsFarmBoarOrigin</summary>
        /// <param name="boarOrigin">Origine élevage du verrat</param>
        /// <returns>IsFarmBoarOrigin</returns>
        public static bool IsFarmBoarOrigin(CoveringTypeBoarOrigin? boarOrigin)
        {
            // Farrow and Rearing are the farm-only origins; the null, Other and NotSet cases are
            // shared with IsCenterAIBoarOrigin.
            return !boarOrigin.HasValue || boarOrigin.Value == CoveringTypeBoarOrigin.Farrow || boarOrigin.Value == CoveringTypeBoarOrigin.Rearing || boarOrigin.Value == CoveringTypeBoarOrigin.Other || boarOrigin.Value == CoveringTypeBoarOrigin.NotSet;
        }

        /// <summary>Check age at event</summary>
        /// <param name="birthDate">Birth date</param>
        /// <param name="sex">Sex</param>
        /// <param name="parity">Parity</param>
        /// <param name="eventDate">Event date</param>
        /// <param name="eventKind">Event date</param>
        /// <param name="preferenceLimit">Preference limit</param>
        /// <returns>Business result</returns>
        public static BusinessResult CheckAgeAtEvent(DateTime birthDate, Sex sex, int? parity, DateTime eventDate, BreedingEventKind eventKind, PreferenceLimit preferenceLimit)
        {
            // Only Female goes to the sow rule, which also receives the parity; Male and any other
            // sex value go to the boar rule, where the parity is dropped.
            return sex == Sex.Female ? SowRule.CheckAgeAtEvent(birthDate, parity, eventDate, eventKind, preferenceLimit) : BoarRule.CheckAgeAtEvent(birthDate, eventDate, eventKind, preferenceLimit);
        }

        /// <summary>GetShortSexName</summary>
        /// <param name="sex">Sex</param>
        /// <returns>GetShortSexName</returns>
        public static string GetShortSexName(Sex sex)
        {
            // Sex values other than Female and Male give an empty string.
            switch (sex)
            {
                case Sex.Female:
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Sex.FemaleShort");

                case Sex.Male:
                    return ApplicationResources.Instance.GetString("//Core.Breeding.Sex.MaleShort");

                default:
                    return string.Empty;
            }
        }

        /// <summary>GetMonthFromDays</summary>
        /// <param name="days">Days</param>
        /// <param name="decimals">Decimal</param>
        /// <returns>GetMonthFromDays</returns>
        public static decimal GetMonthsFromDays(decimal days, int decimals)
        {
            // Converts days to months as days × 12 ÷ NbDayInYear, then rounds to the requested
            // number of decimals with the Near kind of Lanlavik.Math.Round.
            return global::Lanlavik.Math.Round(global::Lanlavik.Math.RoundKind.Near, days * 12 / Constants.NbDayInYear, decimals);
        }

        /// <summary>GetLastEventKind</summary>
        /// <param name="entryDate">Entry date</param>
        /// <param name="lastEventDate">Last event date</param>
        /// <param name="lastEventKind">Last event kind</param>
        /// <param name="outputDate">Output date</param>
        /// <returns>GetLastEventKind</returns>
        public static BreedingEventKind GetLastEventKind(DateTime entryDate, DateTime? lastEventDate, BreedingEventKind? lastEventKind, DateTime? outputDate)
        {
            // An output date wins over everything else. Otherwise the last event's kind is used
            // only when its date is on or after the entry date, and a null kind gives the enum's
            // zero value. An older or missing last event gives Entry.
            if (outputDate.HasValue == true)
            {
                return BreedingEventKind.Output;
            }
            else if ((lastEventDate.HasValue == true) &&
                      DateHelper.IsGreaterThanOrEqualTo(lastEventDate.Value, entryDate))
            {
                return lastEventKind.GetValueOrDefault();
            }

            return BreedingEventKind.Entry;
        }

        /// <summary>GetLastEventKindLabel</summary>
        /// <param name="entryDate">Entry date</param>
        /// <param name="lastEventDate">Last event date</param>
        /// <param name="lastEventKind">Last event kind</param>
        /// <param name="lastEventNature">Last event nature</param>
        /// <param name="outputDate">Output date</param>
        /// <param name="outputNature">Output nature</param>
        /// <returns>GetLastEventKindLabel</returns>
        public static string GetLastEventKindLabel(DateTime entryDate, DateTime? lastEventDate, BreedingEventKind? lastEventKind, BreedingEventNature? lastEventNature, DateTime? outputDate = null, BreedingEventNature? outputNature = null)
        {
            BreedingEventKind bek = 0;
            BreedingEventNature ben = 0;

            // Missing dates count as DateTime.MinValue. An entry strictly after both the last
            // event and the output gives Entry; for example, entry on day 10, last event on day 5
            // and no output.
            if ((DateHelper.IsGreaterThan(entryDate, lastEventDate.GetValueOrDefault(DateTime.MinValue)) == true) &&
                (DateHelper.IsGreaterThan(entryDate, outputDate.GetValueOrDefault(DateTime.MinValue)) == true))
            {
                // Cas d'une sortie supprimée sur un parc où l'animal était avant (évènement non sauver en base)
                bek = BreedingEventKind.Entry;
            }
            else if (DateHelper.IsGreaterThan(lastEventDate.GetValueOrDefault(DateTime.MinValue), outputDate.GetValueOrDefault(DateTime.MinValue)))
            {
                bek = lastEventKind.GetValueOrDefault();
                if (lastEventNature.HasValue)
                {
                    if ((bek == BreedingEventKind.Covering) ||
                        ((bek == BreedingEventKind.Farrowing) &&
                         ((lastEventNature == BreedingEventNature.Offspringless) || (lastEventNature == BreedingEventNature.TotalAborted))))
                    {
                        ben = lastEventNature.Value;
                    }
                }
            }
            else
            {
                // Reached when the output is on or after the last event, ties included. A missing
                // nature or killing gives Output, and a transfer returns the transfer label at
                // once; any other nature leaves both kind and nature at 0.
                if ((outputNature.HasValue == false) || (outputNature.Value == BreedingEventNature.LeavingByKilling))
                {
                    bek = BreedingEventKind.Output;
                }
                else if ((outputNature.HasValue == true) &&
                         (outputNature.Value == BreedingEventNature.LeavingByTransferInBreeding))
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.Animal.LastEventKindLabel", ApplicationResources.Instance.GetString("Core.Breeding.Animal.Transfer"), string.Empty);
                }
            }

            // Both parts are resource texts of the enum values, so the zero defaults are formatted
            // as well.
            return ApplicationResources.Instance.GetString("Core.Breeding.Animal.LastEventKindLabel", bek.GetResourceString(), ben.GetResourceString());
        }

        /// <summary>GetLastEventDate</summary>
        /// <param name="entryDate">Entry date</param>
        /// <param name="lastEventDate">Last event date</param>
        /// <param name="outputDate">Output date</param>
        /// <returns>GetLastEventDate</returns>
        public static DateTime GetLastEventDate(DateTime entryDate, DateTime? lastEventDate, DateTime? outputDate = null)
        {
            // An output date wins. Otherwise the later of the last event and the entry date is
            // returned, with equal dates giving the entry date.
            if (!outputDate.HasValue)
            {
                return (lastEventDate.HasValue
                     && DateHelper.IsGreaterThan(lastEventDate.Value, entryDate)) ? lastEventDate.Value : entryDate;
            }
            else
            {
                return outputDate.Value;
            }
        }

        /// <summary>Get farm entry date</summary>
        /// <param name="presences">Presences</param>
        /// <returns>Farm entry date.</returns>
        public static DateTime GetFarmEntryDate(System.Collections.Generic.List<BreederRangePresence> presences)
        {
            // Returns the earliest entry date across all presences; an empty list makes Min throw
            // InvalidOperationException, since DateTime is not nullable.
            return presences.Min(item => item.EntryDate);
        }

        /// <summary>Get farm output date</summary>
        /// <param name="presences">Presences</param>
        /// <returns>Farm output date or null.</returns>
        public static DateTime? GetFarmOutputDate(System.Collections.Generic.List<BreederRangePresence> presences)
        {
            // Contract
            if (presences == null)
            {
                throw new ArgumentNullException("presences");
            }

            // Any presence without an output date gives null; otherwise the latest output date is
            // returned. An empty list has no such presence, and Max over nullable dates returns
            // null for it.
            if (presences.Exists(item => !item.OutputDate.HasValue))
            {
                return null;
            }

            return presences.Max(item => item.OutputDate);
        }

        /// <summary>Get presence</summary>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="presences">Presences</param>
        /// <returns>Presence or null.</returns>
        public static BreederRangePresence GetPresence(Guid productionUnitId, System.Collections.Generic.List<BreederRangePresence> presences)
        {
            // Returns the first presence with the given production unit id, in list order, or
            // null.
            return presences.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, productionUnitId));
        }

        /// <summary>Get presence</summary>
        /// <param name="date">Date</param>
        /// <param name="presences">Presences</param>
        /// <returns>Presence or null.</returns>
        public static BreederRangePresence GetPresence(DateTime date, System.Collections.Generic.List<BreederRangePresence> presences)
        {
            // A missing output date counts as DateTime.MaxValue, so an open presence covers every
            // date from its entry on. Both bounds are inclusive, and when spans overlap the first
            // match in list order is returned.
            return presences.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.EntryDate, date) && DateHelper.IsGreaterThanOrEqualTo(item.OutputDate.GetValueOrDefault(DateTime.MaxValue), date));
        }
    }
}
