/*
 * Reads one element of a VSI XML import at a time through the shared _xmlReader and turns its
 * attributes into import records, so the caller must position the reader on the matching element
 * before each call. NodeCoord builds a production unit only when the coordinate element names the
 * expected site. NodeAni validates an animal's identification against its birth year, then adds or
 * updates that animal in the male or female dictionary keyed by farm and space-padded code. It
 * also creates placeholder parents, reserves unique additional numbers and records every
 * renumbering in errors. NodeInfoCIA marks an existing male as an AI boar and widens its
 * production period; the dictionaries passed in are shared and mutated across all these calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Schema;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.DataExchange;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Inteface de lecture d'un fichier d'import
    /// </summary>
    public partial class ImportBreedingVSIReader : IImportBreedingReader
    {
        /// <summary>
        /// Returns a result whose Value stays null unless the element's country plus identifier
        /// equals country plus siteCode and its company name equals siteName; both comparisons use
        /// string.Equals, so they are ordinal and case-sensitive. A match yields a breeding
        /// production unit with a new random id, so matching the same site twice produces two
        /// distinct units.
        /// </summary>
        private BusinessResult<ImportBreedingProductionUnit> NodeCoord(string country, string siteCode, string siteName, bool lMain)
        {
            BusinessResult<ImportBreedingProductionUnit> facadeResult = new BusinessResult<ImportBreedingProductionUnit>() { Value = null };

            // Missing attributes become empty strings so the concatenation and Equals below never
            // see null.
            string countryId = _xmlReader.GetAttribute(_coord_Pays) ?? string.Empty;
            string pfiCode = _xmlReader.GetAttribute(_coord_Identif) ?? string.Empty;
            string name = _xmlReader.GetAttribute(_coord_RaisonSoc) ?? string.Empty;

            if ((countryId + pfiCode).Equals(country + siteCode) && name.Equals(siteName))
            {
                ImportBreedingProductionUnit productionUnit = new ImportBreedingProductionUnit();

                // A fresh Guid is generated on every successful match.
                productionUnit.ProductionUnitId = Guid.NewGuid();
                productionUnit.Main = lMain;
                productionUnit.Number = pfiCode;
                productionUnit.Name = name;
                productionUnit.FarmActivity = FarmActivity.Breeding;
                productionUnit.ProductionUnitActivity = ProductionUnitActivity.Breeding;
                productionUnit.Specialization = ProductionUnitSpecialization.PigBreeding;
                productionUnit.CountryId = countryId;
                // City, address and postal code are copied unchanged and stay null when the
                // attribute is absent.
                productionUnit.CityName = _xmlReader.GetAttribute(_coord_City);
                productionUnit.Address = _xmlReader.GetAttribute(_coord_Address);
                productionUnit.PostalCode = _xmlReader.GetAttribute(_coord_PostalCode);

                facadeResult.Value = productionUnit;
                lMain = false;
            }

            return facadeResult;
        }

        /// <summary>
        /// Returns a result whose Value is the animal's padded code, used as its dictionary key, or
        /// null when the animal is skipped or rejected. Rejections append an error; skips add
        /// nothing. Every dictionary argument is mutated in place and shared with later calls.
        /// </summary>
        private BusinessResult<string> NodeAni(List<ImportBreedingError> errors, Guid farmId, Guid productionUnitId, IdentificationKind identificationKind, Sex sex, int emptyCodeAnimalNumber, string codeAnimal, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> females, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> breeds, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingAdditionalNo> additionalNos, TattooingMaskInformation[] aIncrementMethod, DateTime today)
        {
            BusinessResult<string> result = new BusinessResult<string>();
            // Outside the Ani read state the method does nothing and returns a null Value.
            if (_currentReadState != VSIReadState.Ani)
            {
                return result;
            }

            // These instances are only defaults; each branch below replaces the one it actually
            // stores.
            ImportBreedingStatementMale newMale = new ImportBreedingStatementMale();
            ImportBreedingStatementFemale newFemale = new ImportBreedingStatementFemale();
            ImportBreedingStatementMale newParent = new ImportBreedingStatementMale();
            ImportBreedingStatementFemale newMotherParent = new ImportBreedingStatementFemale();

            // French identification uses a fixed length; any other kind uses a maximum length. The
            // same limit is used to validate and to truncate the animal and parent numbers below.
            int maxLength = identificationKind == IdentificationKind.French ? Constants.FrenchAdditionalNoLength : Constants.FreeAdditionalNoMaxLength;
            int year = 0;

            string animalStatus = _xmlReader.GetAttribute(_ani_Status) ?? string.Empty;
            string strBirthDate = _xmlReader.GetAttribute(_ani_BirthDate);

            DateTime birthdate = default(DateTime);
            // The birth date is parsed with the current culture. An absent or unparsable value
            // stays default(DateTime), which the rest of the method treats as an unknown birth
            // date.
            if (strBirthDate.IsNotNullOrEmpty() && DateTime.TryParse(strBirthDate, out birthdate) == false)
            {
                birthdate = default(DateTime);
            }

            // With no birth date, a French code starting with "FR" (case-insensitive) gets its
            // birth year from the four characters at index 7. The animal is rejected with
            // BirthDateUnknow when the length differs from maxLength, the characters are not
            // numeric, or the year is before 2010 or after the year of today minus 140 days. For
            // example, a run less than 140 days into year Y accepts Y-1 at most, so a code
            // carrying Y is rejected.
            if (birthdate == default(DateTime) && identificationKind == IdentificationKind.French && codeAnimal.StartsWith("FR", true, System.Globalization.CultureInfo.CurrentCulture))
            {
                // The length test runs first and short-circuits, so Substring is only reached for
                // codes of exactly maxLength characters.
                if (codeAnimal.Length != maxLength || !int.TryParse(codeAnimal.Substring(7, 4), out year) || year < 2010 || year > today.AddDays(-140).Year)
                {
                    errors.Add(this.CreateError(farmId, productionUnitId, codeAnimal, ErrorCode.BirthDateUnknow));
                    return result;
                }

                // If the four characters are not digits, TryParse above fails and the animal is
                // rejected, so int.Parse only sees a parsable year here.
                birthdate = new DateTime(int.Parse(codeAnimal.Substring(7, 4), System.Globalization.CultureInfo.InvariantCulture.NumberFormat), 1, 1);
            }

            // A known birth date must agree with the year embedded in a French "FR" code. When
            // those four characters are not numeric, TryParse fails and the code is accepted. A
            // year derived just above always matches, because the birth date was built from it.
            if (birthdate != default(DateTime) && identificationKind == IdentificationKind.French && codeAnimal.StartsWith("FR", true, System.Globalization.CultureInfo.CurrentCulture))
            {
                if (codeAnimal.Length != maxLength || (int.TryParse(codeAnimal.Substring(7, 4), out year) && year != birthdate.Year))
                {
                    errors.Add(this.CreateError(farmId, productionUnitId, codeAnimal, ErrorCode.NotFRAdditionalNo));
                    return result;
                }
            }

            // additionalNo holds the short number reserved in additionalNos. oldAdditionalNo keeps
            // the number that was first wanted when a collision forced a change.
            string additionalNo = null;
            string oldAdditionalNo = null;
            // An empty code is skipped silently for males and for any French-identified animal.
            // Other females get a generated code from emptyCodeAnimalNumber, zero-padded on the
            // left, so 42 becomes "00000042" if AdditionalNoMaxLength were 8.
            if (codeAnimal.IsNullOrEmpty())
            {
                if (sex == Sex.Male || identificationKind == IdentificationKind.French)
                {
                    return result;
                }
                else
                {
                    // Attribution d'un numéro national pour les femelles qui sont faux-aveugles
                    codeAnimal = emptyCodeAnimalNumber.ToString(CultureInfo.CurrentCulture).PadLeft(Constants.AdditionalNoMaxLength, '0');
                    // When the code is longer than maxLength, only its rightmost maxLength
                    // characters are kept as the additional number.
                    additionalNo = codeAnimal.Length <= maxLength ? codeAnimal : codeAnimal.Substring(codeAnimal.Length - maxLength, maxLength);
                }
            }
            else
            {
                // The same French length and year checks are applied again on this path, with the
                // same NotFRAdditionalNo rejection.
                if (identificationKind == IdentificationKind.French && codeAnimal.StartsWith("FR", true, System.Globalization.CultureInfo.CurrentCulture))
                {
                    if (codeAnimal.Length != maxLength)
                    {
                        errors.Add(this.CreateError(farmId, productionUnitId, codeAnimal, ErrorCode.NotFRAdditionalNo));
                        return result;
                    }
                    if (int.TryParse(codeAnimal.Substring(7, 4), out year) && year != birthdate.Year)
                    {
                        errors.Add(this.CreateError(farmId, productionUnitId, codeAnimal, ErrorCode.NotFRAdditionalNo));
                        return result;
                    }
                }

                // The additional number keeps the rightmost maxLength characters, so with a limit
                // of 6, "1234567890" gives "567890".
                additionalNo = codeAnimal.Length <= maxLength ? codeAnimal : codeAnimal.Substring(codeAnimal.Length - maxLength, maxLength);
                // Codes are right-padded with spaces to AdditionalNoMaxLength, and every
                // dictionary lookup below pads the same way. Without this, the same animal read
                // with and without trailing spaces would get two keys.
                codeAnimal = codeAnimal.PadRight(Constants.AdditionalNoMaxLength);
            }

            // The padded code is returned even if later steps only update an existing record.
            result.Value = codeAnimal;

            string originNo = _xmlReader.GetAttribute("NoOrig");
            // The origin number is trimmed, empty becomes null, and over-long values keep their
            // rightmost OriginNoMaxLength characters.
            originNo = originNo.IsNullOrEmpty() ? null : originNo.Trim();
            originNo = originNo.IsNullOrEmpty() || originNo.Length <= Constants.OriginNoMaxLength ? originNo : originNo.Substring(originNo.Length - Constants.OriginNoMaxLength, Constants.OriginNoMaxLength);
            string specificNo = NormalizeString(_xmlReader.GetAttribute("NoCplt"));
            // The specific number follows the same rule, with SpecificNoMaxLength as the limit.
            specificNo = specificNo.IsNullOrEmpty() ? null : specificNo.Trim();
            specificNo = specificNo.IsNullOrEmpty() || specificNo.Length <= Constants.SpecificNoMaxLength ? specificNo : specificNo.Substring(specificNo.Length - Constants.SpecificNoMaxLength, Constants.SpecificNoMaxLength);

            int? teatsNumber = null;
            int number = 0;
            // A parsable total teat count wins. Otherwise right and left counts are summed: 7 and
            // 6 give 13, a single side gives that side alone, and neither leaves null.
            // int.TryParse returns false for a missing attribute.
            if (int.TryParse(_xmlReader.GetAttribute(_ani_GoodTeats), out number))
            {
                teatsNumber = number;
            }
            else
            {
                int rightTeatsNumber = 0;
                int leftTeatsNumber = 0;
                if (int.TryParse(_xmlReader.GetAttribute(_ani_GoodRightTeats), out rightTeatsNumber))
                {
                    teatsNumber = rightTeatsNumber;
                }
                if (int.TryParse(_xmlReader.GetAttribute(_ani_GoodLeftTeats), out leftTeatsNumber))
                {
                    teatsNumber = (teatsNumber ?? 0) + leftTeatsNumber;
                }
            }

            string breedCode = NormalizeString(_xmlReader.GetAttribute("Ctg"));
            // Each breed code is registered once per farm; an empty code is stored on the animal
            // as null.
            if (breedCode.IsNotNullOrEmpty())
            {
                var farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = breedCode };

                if (!breeds.ContainsKey(farmCodeIndex))
                {
                    breeds.Add(farmCodeIndex, new ImportBreedingBreed() { FarmId = farmId, Code = breedCode, });
                }
            }
            else
            {
                breedCode = null;
            }

            if (sex == Sex.Male)
            {
                // Only a status of exactly "C" marks the male as an AI boar.
                bool boarAI = animalStatus.Equals("C");

                var farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = codeAnimal };
                // An existing entry, such as a placeholder made earlier for a parent, is completed
                // rather than replaced. AnimalSheet becomes true and the birth date is always
                // overwritten, even with null. Other fields change only when the new value is
                // present, and BoarAI can be set but never cleared. The entry's additional number
                // is left as it was.
                if (males.ContainsKey(farmCodeIndex))
                {
                    males[farmCodeIndex].AnimalSheet = true;
                    males[farmCodeIndex].BirthDate = birthdate == default(DateTime) ? (DateTime?)null : birthdate;
                    if (teatsNumber != null)
                    {
                        males[farmCodeIndex].TeatsNumber = teatsNumber;
                    }
                    if (boarAI)
                    {
                        males[farmCodeIndex].BoarAI = boarAI;
                    }
                    if (originNo.IsNotNullOrEmpty())
                    {
                        males[farmCodeIndex].OriginNo = originNo;
                    }
                    if (specificNo.IsNotNullOrEmpty())
                    {
                        males[farmCodeIndex].SpecificNo = specificNo;
                    }
                    if (breedCode.IsNotNullOrEmpty())
                    {
                        males[farmCodeIndex].BreedCode = breedCode;
                    }
                }
                else
                {
                    // A new male's additional number is incremented through
                    // CrossBreedRule.NumberIncrementation until its padded key is free.
                    // oldAdditionalNo keeps the first requested value, so a change from A to A+2
                    // reports A as old and A+2 as new.
                    if (additionalNo.IsNotNullOrEmpty())
                    {
                        oldAdditionalNo = null;
                        while (additionalNos.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = additionalNo.PadRight(Constants.AdditionalNoMaxLength) }))
                        {
                            oldAdditionalNo = oldAdditionalNo.IsNullOrEmpty() ? additionalNo : oldAdditionalNo;
                            additionalNo = CrossBreedRule.NumberIncrementation(additionalNo, aIncrementMethod);
                        }

                        if (oldAdditionalNo.IsNotNullOrEmpty())
                        {
                            errors.Add(this.CreateError(farmId, productionUnitId, additionalNo, ErrorCode.AdditionalNoChanged, oldAdditionalNo, additionalNo));
                        }

                        // The loop above leaves the key unused, so this Add does not collide. The
                        // reservation stores the final number and the padded code.
                        additionalNos.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = additionalNo.PadRight(Constants.AdditionalNoMaxLength) }, new ImportBreedingAdditionalNo() { FarmId = farmId, AdditionalNo = additionalNo, CodeAnimal = codeAnimal, Sex = sex });
                    }

                    newMale = new ImportBreedingStatementMale();
                    newMale.FarmId = farmId;
                    newMale.BreederId = Guid.NewGuid();
                    newMale.AnimalSheet = true;
                    newMale.CodeAnimal = codeAnimal;
                    newMale.AdditionalNo = additionalNo;
                    newMale.AdditionalOldNo = oldAdditionalNo;
                    newMale.OriginNo = originNo;
                    newMale.SpecificNo = specificNo;
                    newMale.BreedCode = breedCode;
                    newMale.BirthDate = birthdate == default(DateTime) ? (DateTime?)null : birthdate;
                    newMale.DadyStatus = false;
                    newMale.IsTattooed = false;
                    newMale.IsEntry = false;
                    newMale.BoarAI = boarAI;
                    newMale.TeatsNumber = teatsNumber;
                    newMale.ToCull = false;
                    // The key is the padded code, matching the Value returned to the caller.
                    males.Add(farmCodeIndex, newMale);
                }
            }
            else
            {
                var farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = codeAnimal };
                // This mirrors the male branch for females, without any AI-boar flag.
                if (females.ContainsKey(farmCodeIndex))
                {
                    females[farmCodeIndex].AnimalSheet = true;
                    females[farmCodeIndex].BirthDate = birthdate == default(DateTime) ? (DateTime?)null : birthdate;
                    if (teatsNumber != null)
                    {
                        females[farmCodeIndex].TeatsNumber = teatsNumber;
                    }
                    if (originNo.IsNotNullOrEmpty())
                    {
                        females[farmCodeIndex].OriginNo = originNo;
                    }
                    if (specificNo.IsNotNullOrEmpty())
                    {
                        females[farmCodeIndex].SpecificNo = specificNo;
                    }
                    if (breedCode.IsNotNullOrEmpty())
                    {
                        females[farmCodeIndex].BreedCode = breedCode;
                    }
                }
                else
                {
                    // This uses the same collision loop and AdditionalNoChanged error as for
                    // males, sharing the one additionalNos dictionary, so a female can push a
                    // later male's number along and vice versa.
                    if (additionalNo.IsNotNullOrEmpty())
                    {
                        oldAdditionalNo = null;
                        while (additionalNos.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = additionalNo.PadRight(Constants.AdditionalNoMaxLength) }))
                        {
                            oldAdditionalNo = oldAdditionalNo.IsNullOrEmpty() ? additionalNo : oldAdditionalNo;
                            additionalNo = CrossBreedRule.NumberIncrementation(additionalNo, aIncrementMethod);
                        }

                        if (oldAdditionalNo.IsNotNullOrEmpty())
                        {
                            errors.Add(this.CreateError(farmId, productionUnitId, additionalNo, ErrorCode.AdditionalNoChanged, oldAdditionalNo, additionalNo));
                        }

                        additionalNos.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = additionalNo.PadRight(Constants.AdditionalNoMaxLength) }, new ImportBreedingAdditionalNo() { FarmId = farmId, AdditionalNo = additionalNo, CodeAnimal = codeAnimal, Sex = sex });
                    }

                    newFemale = new ImportBreedingStatementFemale();
                    newFemale.FarmId = farmId;
                    newFemale.BreederId = Guid.NewGuid();
                    newFemale.AnimalSheet = true;
                    newFemale.CodeAnimal = codeAnimal;
                    newFemale.AdditionalNo = additionalNo;
                    newFemale.AdditionalOldNo = oldAdditionalNo;
                    newFemale.OriginNo = originNo;
                    newFemale.SpecificNo = specificNo;
                    newFemale.BreedCode = breedCode;
                    newFemale.BirthDate = birthdate == default(DateTime) ? (DateTime?)null : birthdate;
                    newFemale.MamyStatus = false;
                    newFemale.IsTattooed = false;
                    newFemale.IsEntry = false;
                    newFemale.TeatsNumber = teatsNumber;
                    newFemale.ToCull = false;
                    // The new female is stored under the padded code so the parent linking at the
                    // end of the method finds it.
                    females.Add(farmCodeIndex, newFemale);
                }
            }

            string fatherAdditionalNo = NormalizeString(_xmlReader.GetAttribute(_ani_FatherAdditionalNo));
            string strFatherAdditionalNo = string.Empty;
            Guid? fatherBreederId = null;
            string animalFatherBreedCode = string.Empty;
            // A father number is used only when it is non-empty and no longer than maxLength;
            // otherwise no placeholder father is created.
            if (fatherAdditionalNo.IsNotNullOrEmpty() && fatherAdditionalNo.Length <= maxLength)
            {
                animalFatherBreedCode = NormalizeString(_xmlReader.GetAttribute(_ani_FatherBreed));
                if (animalFatherBreedCode.IsNotNullOrEmpty())
                {
                    // The father's breed is registered the same way as the animal's own breed.
                    if (!breeds.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = animalFatherBreedCode }))
                    {
                        breeds.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = animalFatherBreedCode }, new ImportBreedingBreed() { FarmId = farmId, Code = animalFatherBreedCode });
                    }
                }
                else
                {
                    animalFatherBreedCode = null;
                }

                // A placeholder father is created only when no male already exists under the
                // padded father number.
                if (!males.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = fatherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) }))
                {
                    bool unknownFrenchFather = false;
                    if (identificationKind == IdentificationKind.French)
                    {
                        // For French identification, a father is dropped silently when its length
                        // differs from maxLength, or when it is an "FR" code whose year falls
                        // outside today.Year-20 to today.Year. In year Y, that range runs from
                        // Y-20 to Y.
                        if (fatherAdditionalNo.Length != maxLength || (fatherAdditionalNo.StartsWith("FR", true, System.Globalization.CultureInfo.CurrentCulture) && int.TryParse(fatherAdditionalNo.Substring(7, 4), out year) && (year < today.Year - 20 || year > today.Year)))
                        {
                            unknownFrenchFather = true;
                        }
                    }

                    if (!unknownFrenchFather)
                    {
                        strFatherAdditionalNo = fatherAdditionalNo;

                        // additionalNo is reused here to remember the father's first requested
                        // number if it collides.
                        additionalNo = null;
                        ImportBreedingFarmCodeIndex farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = strFatherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) };
                        while (additionalNos.ContainsKey(farmCodeIndex))
                        {
                            additionalNo = additionalNo.IsNullOrEmpty() ? strFatherAdditionalNo : additionalNo;
                            strFatherAdditionalNo = CrossBreedRule.NumberIncrementation(strFatherAdditionalNo, aIncrementMethod);
                            farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = strFatherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) };
                        }

                        if (additionalNo.IsNotNullOrEmpty())
                        {
                            errors.Add(this.CreateError(farmId, productionUnitId, strFatherAdditionalNo, ErrorCode.AdditionalNoChanged, additionalNo, strFatherAdditionalNo));
                        }

                        // The key uses the possibly incremented number, so later animals see it as
                        // taken.
                        additionalNos.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = strFatherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) }, new ImportBreedingAdditionalNo() { FarmId = farmId, AdditionalNo = fatherAdditionalNo, CodeAnimal = fatherAdditionalNo, Sex = Sex.Male });
                        fatherBreederId = Guid.NewGuid();

                        newParent = new ImportBreedingStatementMale();
                        newParent.FarmId = farmId;
                        newParent.BreederId = fatherBreederId.Value;
                        // AnimalSheet is false until the father's own Ani element arrives and goes
                        // through the existing-entry path above, which sets it to true.
                        newParent.AnimalSheet = false;
                        newParent.CodeAnimal = fatherAdditionalNo;
                        newParent.AdditionalNo = strFatherAdditionalNo;
                        newParent.AdditionalOldNo = additionalNo;
                        newParent.BreedCode = animalFatherBreedCode;
                        newParent.DadyStatus = false;
                        newParent.IsTattooed = false;
                        newParent.IsEntry = false;
                        newParent.BoarAI = false;
                        newParent.ToCull = false;

                        // The placeholder is keyed by the padded original father number, not by
                        // the incremented additional number.
                        males.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = fatherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) }, newParent);
                    }
                }
            }

            string motherAdditionalNo = NormalizeString(_xmlReader.GetAttribute(_ani_MotherAdditionalNo));
            string strMotherAdditionalNo = string.Empty;
            Guid? motherBreederId = null;
            string animalMotherBreedCode = string.Empty;
            // The mother is handled by the same rules as the father, using the female dictionary
            // and the mother breed attribute.
            if (motherAdditionalNo.IsNotNullOrEmpty() && motherAdditionalNo.Length <= maxLength)
            {
                animalMotherBreedCode = NormalizeString(_xmlReader.GetAttribute(_ani_MotherBreed));
                if (animalMotherBreedCode.IsNotNullOrEmpty())
                {
                    if (!breeds.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = animalMotherBreedCode }))
                    {
                        breeds.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = animalMotherBreedCode }, new ImportBreedingBreed() { FarmId = farmId, Code = animalMotherBreedCode });
                    }
                }
                else
                {
                    animalMotherBreedCode = null;
                }

                if (!females.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = motherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) }))
                {
                    bool unknownFrenchMother = false;
                    if (identificationKind == IdentificationKind.French)
                    {
                        // For French identification, a mother is dropped silently when its length
                        // differs from maxLength, or when it is an "FR" code whose year falls
                        // outside today.Year-20 to today.Year.
                        if (motherAdditionalNo.Length != maxLength || (motherAdditionalNo.StartsWith("FR", true, System.Globalization.CultureInfo.CurrentCulture) && int.TryParse(motherAdditionalNo.Substring(7, 4), out year) && (year < (today.Year - 20) || year > today.Year)))
                        {
                            unknownFrenchMother = true;
                        }
                    }

                    if (!unknownFrenchMother)
                    {
                        strMotherAdditionalNo = motherAdditionalNo;

                        // additionalNo again holds the mother's first requested number when a
                        // collision forces a new one.
                        additionalNo = null;
                        ImportBreedingFarmCodeIndex farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = strMotherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) };
                        while (additionalNos.ContainsKey(farmCodeIndex))
                        {
                            additionalNo = additionalNo.IsNullOrEmpty() ? strMotherAdditionalNo : additionalNo;
                            strMotherAdditionalNo = CrossBreedRule.NumberIncrementation(strMotherAdditionalNo, aIncrementMethod);
                            farmCodeIndex = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = strMotherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) };
                        }

                        if (additionalNo.IsNotNullOrEmpty())
                        {
                            errors.Add(this.CreateError(farmId, productionUnitId, strMotherAdditionalNo, ErrorCode.AdditionalNoChanged, additionalNo, strMotherAdditionalNo));
                        }

                        // Unlike the father's reservation, this one records the incremented number
                        // as AdditionalNo.
                        additionalNos.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = strMotherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) }, new ImportBreedingAdditionalNo() { FarmId = farmId, AdditionalNo = strMotherAdditionalNo, CodeAnimal = motherAdditionalNo, Sex = Sex.Female });
                        motherBreederId = Guid.NewGuid();

                        newMotherParent = new ImportBreedingStatementFemale();
                        newMotherParent.FarmId = farmId;
                        newMotherParent.BreederId = motherBreederId.Value;
                        newMotherParent.AnimalSheet = false;
                        newMotherParent.CodeAnimal = motherAdditionalNo;
                        newMotherParent.AdditionalNo = strMotherAdditionalNo;
                        newMotherParent.AdditionalOldNo = additionalNo;
                        newMotherParent.BreedCode = animalMotherBreedCode;
                        newMotherParent.MamyStatus = false;
                        newMotherParent.IsTattooed = false;
                        newMotherParent.IsEntry = false;
                        newMotherParent.ToCull = false;

                        // The placeholder mother is keyed by the padded original mother number.
                        females.Add(new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = motherAdditionalNo.PadRight(Constants.AdditionalNoMaxLength) }, newMotherParent);
                    }
                }
            }

            // Parent links are written whenever a parent attribute is non-empty, including when no
            // placeholder parent was created above. The animal's own entry always exists at this
            // point, because both sex branches either found or added it under this padded code.
            if (fatherAdditionalNo.IsNotNullOrEmpty() || motherAdditionalNo.IsNotNullOrEmpty())
            {
                ImportBreedingFarmCodeIndex index = new ImportBreedingFarmCodeIndex() { FarmId = farmId, Code = codeAnimal };
                if (sex == Sex.Male)
                {
                    // Parent codes are stored unpadded, so a lookup from them must pad again to
                    // reach the parent's key.
                    males[index].DadyCodeAnimal = fatherAdditionalNo.IsNullOrEmpty() ? null : fatherAdditionalNo;
                    males[index].MamyCodeAnimal = motherAdditionalNo.IsNullOrEmpty() ? null : motherAdditionalNo;
                }
                else
                {
                    females[index].DadyCodeAnimal = fatherAdditionalNo.IsNullOrEmpty() ? null : fatherAdditionalNo;
                    females[index].MamyCodeAnimal = motherAdditionalNo.IsNullOrEmpty() ? null : motherAdditionalNo;
                }
            }

            return result;
        }

        /// <summary>
        /// Marks the given male as an AI boar and fills its name and production period. It always
        /// returns a new result with nothing added to it.
        /// </summary>
        private BusinessResult NodeInfoCIA(ImportBreedingStatementMale male)
        {
            BusinessResult facadeResult = new BusinessResult();

            string strStartDate = _xmlReader.GetAttribute(_infoCIA_StartDate);
            DateTime startDate = default(DateTime);
            // Absent or unparsable start and end dates stay default(DateTime) and are then
            // ignored.
            if (strStartDate.IsNotNullOrEmpty() && DateTime.TryParse(strStartDate, out startDate) == false)
            {
                startDate = default(DateTime);
            }

            string strEndDate = _xmlReader.GetAttribute(_infoCIA_EndDate);
            DateTime endDate = default(DateTime);
            if (strEndDate.IsNotNullOrEmpty() && DateTime.TryParse(strEndDate, out endDate) == false)
            {
                endDate = default(DateTime);
            }

            male.BoarAI = true;

            string name = _xmlReader.GetAttribute("Nom") ?? string.Empty;
            name = name.Trim();
            // Only a non-empty trimmed name overwrites the male's existing name.
            if (name.IsNotNullOrEmpty())
            {
                male.Name = name;
            }

            if (startDate != default(DateTime))
            {
                // The start date only ever moves earlier, so repeated elements keep the earliest
                // start. For example, an existing start in month 3 is replaced by one in month 2,
                // but not by one in month 4.
                if (!male.StartProductionDate.HasValue || startDate.IsLessThan(male.StartProductionDate))
                {
                    male.StartProductionDate = startDate;
                }
            }

            if (endDate != default(DateTime))
            {
                // The end date only ever moves later, so across several elements the period spans
                // the latest end.
                if (!male.EndProductionDate.HasValue || endDate.IsGreaterThan(male.EndProductionDate))
                {
                    male.EndProductionDate = endDate;
                }
            }

            return facadeResult;
        }
    }
}
