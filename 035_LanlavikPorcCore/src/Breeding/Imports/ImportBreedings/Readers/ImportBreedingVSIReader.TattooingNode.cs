/*
 * Turns the attributes of the XML element at the shared `_xmlReader`'s current position into
 * import records for one female's litter. `NodeTat` builds one piglet tattooing record, and
 * `NodeSev` builds one weaning event. Both read only attributes and do not move the reader, so the
 * caller must position it on the right element before each call. Both take the farrowing event,
 * which they modify: `NodeTat` flags it as tattooed and may set its breed code, and the parent
 * branch of `NodeSev` writes weaning adopted, removed and dead counts onto it. Both report
 * problems by adding an error to a list and returning a result whose `Value` stays unset.
 * `NodeTat` also changes the caller's females, males and breeds dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.DataExchange;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// ImportBreedingVSIReader class.
    /// </summary>
    public partial class ImportBreedingVSIReader : IImportBreedingReader, IDataExchangeReader, IDisposable
    {
        /// <summary>
        /// Builds one tattooing record from the current element, or logs an error, or counts an
        /// empty number; the result's Value is set only on the success path. Side effects visible
        /// to the caller: the matched breeder entry gets IsTattooed, unknown breed codes are added
        /// to `breeds`, and `farrowing` is flagged as having tattooings.
        /// </summary>
        BusinessResult<ImportBreedingTattooing> NodeTat(ImportBreedingReadData readData, 
                                                ImportBreedingStatementFemale female, 
                                                ImportBreedingProductionUnitSelect pu, 
                                                ImportBreedingEvent farrowing, 
                                                DateTime? pregnancyEndDate,
                                                Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementFemale> females,
                                                Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males,
                                                Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> breeds,
                                                Dictionary<Guid, string> breederPresenceRanges)
        {
            // Stays empty unless every check below passes; each rejection path only records an
            // error or a counter.
            BusinessResult<ImportBreedingTattooing> retVal = new BusinessResult<ImportBreedingTattooing>();

            // These hold the piglet's breeder link, sire and status flags; they keep their
            // defaults unless the additional number matches a known female or male breeder.
            Guid? breederId = null;
            string breedCode = string.Empty;
            string dadyCodeAnimal = null;
            Guid? dadyBreederId = null;
            string dadyBreedCode = null;
            bool isRenewal = false;
            bool isSold = false;
            bool isBoarAI = false;

            // The allowed length of the additional number depends on the production unit's
            // identification kind: the French kind uses `FrenchAdditionalNoLength`, and any other
            // kind uses `FreeAdditionalNoMaxLength`.
            int iAdditionalNoLength = pu.IdentificationKind == IdentificationKind.French ? Constants.FrenchAdditionalNoLength : Constants.FreeAdditionalNoMaxLength;
            string codeAnimal = NormalizeString(_xmlReader.GetAttribute(_tat_AdditionalNo));
            // Three outcomes: a non-empty code within the length limit goes on to validation, an
            // empty code only increments `TattooedWithoutAdditionalNo`, and a code that is too
            // long adds a `TattooingAdditionalNo` error with an empty detail.
            if (codeAnimal.IsNotNullOrEmpty() && codeAnimal.Length <= iAdditionalNoLength)
            {
                // Stays 0 and is read only by the French check on the next line.
                int addNoYear = 0;
                // Codes of other identification kinds pass unchecked. A French code must have
                // exactly the French length, its first 7 characters must equal the country id
                // followed by the source site code, and characters 7 to 10 must parse as an
                // integer equal to the pregnancy end year.
                if (pu.IdentificationKind != IdentificationKind.French || (codeAnimal.Length == Constants.FrenchAdditionalNoLength && codeAnimal.Substring(0, 7).Equals(pu.CountryId + pu.SourceSiteCode) && int.TryParse(codeAnimal.Substring(7, 4), out addNoYear) && addNoYear == pregnancyEndDate.Value.Year))
                {
                    // Only F, M and C, in any case, are accepted; a missing or other value adds
                    // `SexeUnknown` for the piglet code.
                    string sex = _xmlReader.GetAttribute("Sexe");
                    if (sex.IsNotNullOrEmpty() && (sex.Equals("F", StringComparison.InvariantCultureIgnoreCase) || sex.Equals("M", StringComparison.InvariantCultureIgnoreCase) || sex.Equals("C", StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // The code is padded with trailing spaces to `AdditionalNoMaxLength`, so
                        // the lookup matches only dictionary keys stored in that padded form for
                        // the same farm.
                        ImportBreedingFarmCodeIndex farmCodeIndex = new ImportBreedingFarmCodeIndex { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeAnimal.PadRight(Constants.AdditionalNoMaxLength) };
                        // Because && binds tighter than ||, this reads as (sex F and code is a
                        // known male) or (sex not F and code is a known female). Either case means
                        // the file's sex conflicts with an existing breeder, so no record is
                        // built.
                        if (sex.Equals("F", StringComparison.InvariantCultureIgnoreCase) && males.ContainsKey(farmCodeIndex) || !sex.Equals("F", StringComparison.InvariantCultureIgnoreCase) && females.ContainsKey(farmCodeIndex))
                        {
                            readData.Errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), farrowing.CodeAnimal, ErrorCode.TattooingSexDifferentFromBreeder, codeAnimal));
                        }
                        else
                        {
                            string earTagNo = NormalizeString(_xmlReader.GetAttribute("NoPuce"));

                            string specificNo = NormalizeString(_xmlReader.GetAttribute("NoCplt"));
                            // A missing or empty `NoCplt` becomes null, and any other value is
                            // trimmed.
                            specificNo = specificNo.IsNullOrEmpty() ? null : specificNo.Trim();
                            // Too long a value keeps its last `SpecificNoMaxLength` characters.
                            // With a limit of 6, "AB123456" becomes "123456".
                            specificNo = specificNo.IsNullOrEmpty() || specificNo.Length <= Constants.SpecificNoMaxLength ? specificNo : specificNo.Substring(specificNo.Length - Constants.SpecificNoMaxLength, Constants.SpecificNoMaxLength);

                            //Warning : the attribute TypeTat in the file might be empty or might contain an empty string
                            string birthType = (_xmlReader.GetAttribute(_tat_TypeTat) ?? string.Empty).ToUpper(CultureInfo.CurrentCulture);

                            // This is the file's breed code. It is replaced below when a matching
                            // breeder record has a breed code of its own.
                            breedCode = NormalizeString(_xmlReader.GetAttribute("Ctg"));

                            // These defaults apply to a piglet with no matching breeder record: no
                            // breeder, no sire, and no renewal, sold or AI flags.
                            breederId = null;
                            dadyCodeAnimal = null;
                            dadyBreederId = null;
                            dadyBreedCode = null;
                            isRenewal = false;
                            isSold = false;
                            isBoarAI = false;

                            // A female piglet is looked up only in `females`. A male or castrated
                            // piglet is looked up only in `males`, because the conflicting cases
                            // were rejected above.
                            if (sex.Equals("F", StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (females.ContainsKey(farmCodeIndex))
                                {
                                    // A piglet that is already a known breeder is treated as born
                                    // alive, whatever the file's birth type says.
                                    birthType = "NV";
                                    // The breeder's own breed code wins over the file's `Ctg`
                                    // value. The file value is kept only when the breeder has
                                    // none.
                                    breedCode = females[farmCodeIndex].BreedCode.IsNullOrEmpty() ? breedCode : females[farmCodeIndex].BreedCode;
                                    breederId = females[farmCodeIndex].BreederId;
                                    dadyCodeAnimal = females[farmCodeIndex].DadyCodeAnimal;
                                    isBoarAI = false;

                                    // The flags are decided only for breeders marked `IsEntry`
                                    // that have a presence range. The first comma-separated field
                                    // of the range, once trimmed, is parsed as a Guid. If it
                                    // equals this production unit the piglet is a renewal,
                                    // otherwise it is sold. Without an entry both flags stay
                                    // false.
                                    if (females[farmCodeIndex].IsEntry && breederPresenceRanges.ContainsKey(breederId.GetValueOrDefault()))
                                    {
                                        if (Guid.Parse(breederPresenceRanges[breederId.GetValueOrDefault()].Trim().Split(',')[0]).IsEqual(pu.ProductionUnitId))
                                        {
                                            isRenewal = true;
                                        }
                                        else
                                        {
                                            isSold = true;
                                        }
                                    }
                                    // Changes the caller's dictionary entry, so the caller can
                                    // tell which breeders were matched by a tattooing.
                                    females[farmCodeIndex].IsTattooed = true;

                                    // The sire is searched only among males. If it is not found,
                                    // `dadyCodeAnimal` is kept but the sire's breeder id and breed
                                    // code stay null.
                                    if (dadyCodeAnimal.IsNotNullOrEmpty())
                                    {
                                        // `farmCodeIndex` is reused for the sire key here, so
                                        // after this point it no longer identifies the piglet.
                                        farmCodeIndex = new ImportBreedingFarmCodeIndex { FarmId = pu.FarmId.GetValueOrDefault(), Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };

                                        if (males.ContainsKey(farmCodeIndex))
                                        {
                                            dadyBreederId = males[farmCodeIndex].BreederId;
                                            dadyBreedCode = males[farmCodeIndex].BreedCode;
                                        }
                                    }
                                }
                            }
                            else if (males.ContainsKey(farmCodeIndex))
                            {
                                // Forcing "M" drops a "C" read from the file, so a known male
                                // breeder is never recorded as castrated and gets `Sex.Male`.
                                sex = "M"; //The sex from file might be wrong
                                birthType = "NV";
                                breedCode = males[farmCodeIndex].BreedCode.IsNullOrEmpty() ? breedCode : males[farmCodeIndex].BreedCode;
                                breederId = males[farmCodeIndex].BreederId;
                                dadyCodeAnimal = males[farmCodeIndex].DadyCodeAnimal;

                                // Only the male branch takes the AI flag from the breeder record;
                                // the female branch always leaves it false.
                                isBoarAI = males[farmCodeIndex].BoarAI;

                                if (males[farmCodeIndex].IsEntry && breederPresenceRanges.ContainsKey(breederId.GetValueOrDefault()))
                                {
                                    // Like the female branch, this reads the presence range only
                                    // when an entry exists for the breeder.
                                    if (Guid.Parse(breederPresenceRanges[breederId.GetValueOrDefault()].Trim().Split(',')[0]).IsEqual(pu.ProductionUnitId))
                                    {
                                        isRenewal = true;
                                    }
                                    else
                                    {
                                        isSold = true;
                                    }
                                }
                                // As in the female branch, this marks the caller's male entry as
                                // matched.
                                males[farmCodeIndex].IsTattooed = true;

                                if (dadyCodeAnimal.IsNotNullOrEmpty())
                                {
                                    // The sire key overwrites `farmCodeIndex` here as well; the
                                    // sire is looked up in the same `males` dictionary as the
                                    // piglet.
                                    farmCodeIndex = new ImportBreedingFarmCodeIndex { FarmId = pu.FarmId.GetValueOrDefault(), Code = dadyCodeAnimal.PadRight(Constants.AdditionalNoMaxLength) };

                                    if (males.ContainsKey(farmCodeIndex))
                                    {
                                        dadyBreederId = males[farmCodeIndex].BreederId;
                                        dadyBreedCode = males[farmCodeIndex].BreedCode;
                                    }
                                }
                            }

                            // Any non-empty breed code not yet known for this farm is added to the
                            // caller's `breeds` dictionary, so repeated codes are stored once.
                            if (breedCode.IsNotNullOrEmpty() && !breeds.ContainsKey(new ImportBreedingFarmCodeIndex { FarmId = pu.FarmId.GetValueOrDefault(), Code = breedCode }))
                            {
                                breeds.Add(new ImportBreedingFarmCodeIndex { FarmId = pu.FarmId.GetValueOrDefault(), Code = breedCode }, new ImportBreedingBreed { FarmId = pu.FarmId.GetValueOrDefault(), Code = breedCode });
                            }

                            // Marks the farrowing as having at least one tattooed piglet.
                            farrowing.FarrowingWithTattooing = true;
                            // Only the first non-empty breed code is kept on the farrowing; later
                            // piglets do not overwrite it.
                            farrowing.TattooingBreedCode = farrowing.TattooingBreedCode.IsNullOrEmpty() ? breedCode : farrowing.TattooingBreedCode;

                            // `CodeAnimal` and `TattooingNo` both hold the unpadded code. The dam
                            // fields come from `female`, and the birth date is the farrowing date
                            // or the default date when it has none. Birth type "MN" gives a
                            // stillborn that is also dead. Any birth type other than "NV" gives
                            // IsDead, including an empty one.
                            ImportBreedingTattooing importBreedingTat = new ImportBreedingTattooing
                            {
                                FarmId = pu.FarmId.GetValueOrDefault(),
                                ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                                CodeAnimal = codeAnimal,
                                TattooingId = Guid.NewGuid(),
                                BreederId = breederId,
                                IdentificationKind = pu.IdentificationKind,
                                TattooingNo = codeAnimal,
                                EarTagNo = earTagNo.IsNullOrEmpty() ? null: earTagNo,
                                SpecificNo = specificNo.IsNullOrEmpty() ? null : specificNo,
                                BreedCode = breedCode.IsNullOrEmpty() ? null : breedCode,
                                Sex = sex.Equals("F", StringComparison.InvariantCultureIgnoreCase) ? Sex.Female : Sex.Male,
                                DadyCodeAnimal = dadyCodeAnimal,
                                DadyBreederId = dadyBreederId,
                                DadyBreedCode = dadyBreedCode.IsNullOrEmpty() ? null : dadyBreedCode,
                                MamyCodeAnimal = female.CodeAnimal,
                                MamyBreederId = female.BreederId,
                                MamyBreedCode = female.BreedCode,
                                ParityFarrowing = 0,
                                BirthDate = farrowing.EventDate.GetValueOrDefault(),
                                BreedingEventId = farrowing.BreedingEventId,
                                IsStillborn = birthType.Equals("MN", StringComparison.InvariantCultureIgnoreCase),
                                IsCastrated = sex.Equals("C", StringComparison.InvariantCultureIgnoreCase),
                                IsDead = !birthType.Equals("NV", StringComparison.InvariantCultureIgnoreCase),
                                IsRenewal = isRenewal,
                                IsSold = isSold,
                                IsBoarAI = isBoarAI
                            };

                            // Value is set only on this path, so a result with no Value means an
                            // error or counter was recorded instead.
                            retVal.Value = importBreedingTat;
                        }
                    }
                    else
                    {
                        // This error uses the piglet's code, while the sex-conflict and
                        // additional-number errors use the farrowing's code.
                        readData.Errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), codeAnimal, ErrorCode.SexeUnknown));
                    }
                }
                else
                {
                    readData.Errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), farrowing.CodeAnimal, ErrorCode.TattooingAdditionalNo, codeAnimal));
                }
            }
            else if (codeAnimal.IsNullOrEmpty())
            {
                // An empty additional number is not an error; it is only counted.
                readData.TattooedWithoutAdditionalNo += 1;
            }
            else
            {
                // Reached only for a non-empty code longer than the allowed length.
                readData.Errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), farrowing.CodeAnimal, ErrorCode.TattooingAdditionalNo, string.Empty));
            }

            return retVal;
        }

        /// <summary>
        /// Builds one weaning event from the current element, or logs one error to `errors` and
        /// returns a result without Value. After a farrowing, the first weaning is the dam's own
        /// (Parent). Any other weaning is an adoptive one (Adopted): a later weaning after a
        /// farrowing, or any weaning after an abortion. For the Parent case the counts are also
        /// written onto `farrowing`.
        /// </summary>
        BusinessResult<ImportBreedingEvent> NodeSev(List<ImportBreedingError> errors,
                                                    ImportBreedingStatementFemale female,
                                                    ImportBreedingProductionUnitSelect pu,
                                                    ImportBreedingEvent farrowing,
                                                    int iEventParityOrigin,
                                                    int iWeaningsParityNumber,
                                                    int? adoptiveWeaningsParityMaxNumber,
                                                    BreedingEventKind? cPregnancyEndkind,
                                                    ImportBreedingProductionUnitBreeder productionUnitBreeder,
                                                    DateTime eventDateMax)
        {
            // As in `NodeTat`, Value is set only on full success.
            BusinessResult<ImportBreedingEvent> retVal = new BusinessResult<ImportBreedingEvent>();

            string weaningDate = _xmlReader.GetAttribute("DateSev");
            DateTime eventDate = new DateTime();
            // A missing or unparsable `DateSev` gives `EventDateUnknown`.
            if (weaningDate.IsNotNullOrEmpty() && DateTime.TryParse(weaningDate, out eventDate))
            {
                // A parsed date equal to the default DateTime also counts as unknown, which is
                // handled by the branch at the end. A real date before the breeder's presence
                // start gives `EventDateError`.
                if (!eventDate.Equals(new DateTime()) && eventDate.IsGreaterThanOrEqualTo(productionUnitBreeder.PresenceRangeStartDate))
                {
                    // A presence range with no end date is bounded by `eventDateMax` instead. A
                    // date after the bound gives `EventDateError`.
                    if (eventDate.IsLessThanOrEqualTo(productionUnitBreeder.PresenceRangeEndDate.GetValueOrDefault(eventDateMax)))
                    {
                        // After a farrowing this allows iWeaningsParityNumber up to the maximum,
                        // and after an abortion strictly below it. With a maximum of 2, a
                        // farrowing allows 0, 1 or 2 earlier weanings and an abortion allows 0 or
                        // 1. A null maximum makes both comparisons false, which gives
                        // `WeaningMax`. Any other pregnancy end kind, or null, also gives
                        // `WeaningMax`.
                        if (cPregnancyEndkind == BreedingEventKind.Farrowing && iWeaningsParityNumber + 1 <= adoptiveWeaningsParityMaxNumber + 1 ||
                             cPregnancyEndkind == BreedingEventKind.Abortion && iWeaningsParityNumber + 1 <= adoptiveWeaningsParityMaxNumber)
                        {
                            int? iAdoptedInFarrowing = null;
                            int? iRemovedInFarrowing = null;
                            int? iDeadInFarrowing = null;

                            int? iWeaningDead = null;
                            // The starting head count is the farrowing's live-born count, and 0
                            // when there is no farrowing or the event is not a farrowing.
                            int? iWeanedBy = farrowing != null && farrowing.EventKind == BreedingEventKind.Farrowing ? farrowing.LiveBorn : 0;
                            int? iWeanedAverageAge = null;
                            decimal? cWeanedTotalWeight = null;

                            int? iAdoptiveWeaningAdopted = null;
                            int? iAdoptiveWeaningRemoved = null;
                            int? iAdoptiveWeaningDead = null;
                            int? iAdoptiveWeanedBy = null;
                            int? iAdoptiveWeanedAverageAge = null;
                            decimal? cAdoptiveWeanedTotalWeight = null;
                            #region Validation of weanings movements
                            int iParameter = 0;
                            // A missing `NbAd` leaves the adopted count null. A present but
                            // non-integer value aborts with `WeaningError`.
                            if (_xmlReader.GetAttribute("NbAd").IsNullOrEmpty())
                            {
                                iAdoptedInFarrowing = null;
                            }
                            else if (int.TryParse(_xmlReader.GetAttribute("NbAd"), out iParameter))
                            {
                                iAdoptedInFarrowing = iParameter;
                            }
                            else
                            {
                                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.WeaningError, eventDate.ToString("d", CultureInfo.CurrentCulture)));
                                //Loop the loop, will get to the next SEV.
                                return retVal;
                            }

                            // `NbRe` follows the same rule as `NbAd`: missing means null, and
                            // unparsable aborts with an error.
                            if (_xmlReader.GetAttribute("NbRe").IsNullOrEmpty())
                            {
                                iRemovedInFarrowing = null;
                            }
                            else if (int.TryParse(_xmlReader.GetAttribute("NbRe"), out iParameter))
                            {
                                iRemovedInFarrowing = iParameter;
                            }
                            else
                            {
                                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.WeaningError, eventDate.ToString("d", CultureInfo.CurrentCulture)));
                                //Loop the loop, will get to the next SEV.
                                return retVal;
                            }

                            iParameter = 0;
                            // Unlike `NbAd` and `NbRe`, `NbSev` is required: a missing or
                            // non-integer value aborts with `WeaningError`. Its value is stored in
                            // `iDeadInFarrowing`, which ends up as WeanedBy or AdoptiveWeanedBy.
                            if (!_xmlReader.GetAttribute("NbSev").IsNullOrEmpty() && int.TryParse(_xmlReader.GetAttribute("NbSev"), out iParameter))
                            {
                                iDeadInFarrowing = iParameter;
                            }
                            else
                            {
                                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.WeaningError, eventDate.ToString("d", CultureInfo.CurrentCulture)));
                                //Loop the loop, will get to the next SEV.
                                return retVal;
                            }

                            // `AgeSev` and `PdsSev` are read only when the `NbSev` count is
                            // positive. A value that fails to parse is dropped silently and leaves
                            // null.
                            if (iDeadInFarrowing > 0)
                            {
                                if (int.TryParse(_xmlReader.GetAttribute("AgeSev"), out iParameter))
                                {
                                    iWeanedAverageAge = iParameter;
                                }

                                decimal cParameter = 0;
                                // The invariant culture with only `AllowDecimalPoint` accepts
                                // "12.5" but rejects a sign, thousands separators or a comma
                                // decimal.
                                if (decimal.TryParse(_xmlReader.GetAttribute("PdsSev"), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out cParameter))
                                {
                                    cWeanedTotalWeight = cParameter;
                                }
                            }

                            // This is the dam's own weaning. Its balance is live-born plus adopted
                            // minus removed minus the `NbSev` count, with missing counts taken as
                            // 0.
                            if (iWeaningsParityNumber == 0 && cPregnancyEndkind == BreedingEventKind.Farrowing)
                            {
                                #region Set default values
                                // A negative balance is repaired by raising adopted to cover the
                                // shortfall and resetting removed. With 10 live-born, adopted 0,
                                // removed 2 and `NbSev` 12, the balance is -4, so adopted becomes
                                // 2 and removed becomes max(10+2-12, 0) = 0. The final dead count
                                // is then 0.
                                if (iWeanedBy.GetValueOrDefault() + iAdoptedInFarrowing.GetValueOrDefault() - iRemovedInFarrowing.GetValueOrDefault() - iDeadInFarrowing.GetValueOrDefault() < 0)
                                {
                                    iAdoptedInFarrowing = iAdoptedInFarrowing.GetValueOrDefault() + (iDeadInFarrowing.GetValueOrDefault() - iWeanedBy.GetValueOrDefault() - iAdoptedInFarrowing.GetValueOrDefault() > 0 ? iDeadInFarrowing.GetValueOrDefault() - iWeanedBy.GetValueOrDefault() - iAdoptedInFarrowing.GetValueOrDefault() : 0);
                                    iRemovedInFarrowing = iWeanedBy.GetValueOrDefault() + iAdoptedInFarrowing.GetValueOrDefault() - iDeadInFarrowing.GetValueOrDefault() > 0 ? iWeanedBy.GetValueOrDefault() + iAdoptedInFarrowing.GetValueOrDefault() - iDeadInFarrowing.GetValueOrDefault() : 0;
                                }

                                // After the repair this dead count is never negative.
                                iWeaningDead = iWeanedBy.GetValueOrDefault() + iAdoptedInFarrowing.GetValueOrDefault() - iRemovedInFarrowing.GetValueOrDefault() - iDeadInFarrowing.GetValueOrDefault();
                                #endregion

                                // The adjusted counts are copied onto the farrowing event only
                                // when it really is a farrowing.
                                if (farrowing != null && farrowing.EventKind == BreedingEventKind.Farrowing)
                                {
                                    farrowing.WeaningAdopted = iAdoptedInFarrowing;
                                    farrowing.WeaningRemoved = iRemovedInFarrowing;
                                    farrowing.WeaningDead = iWeaningDead;
                                }

                                // The adoptive fields stay empty for a parent weaning.
                                iAdoptiveWeaningAdopted = null;
                                iAdoptiveWeaningRemoved = null;
                                iAdoptiveWeaningDead = null;
                                iAdoptiveWeanedBy = null;
                                iAdoptiveWeanedAverageAge = null;
                                cAdoptiveWeanedTotalWeight = null;
                            }
                            else if (iAdoptedInFarrowing.GetValueOrDefault() <= 0)
                            {
                                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.WeaningError, eventDate.ToString("d", CultureInfo.CurrentCulture)));
                                //Loop the loop, will get to the next SEV.
                                return retVal;
                            }
                            else
                            {
                                #region Set default values
                                // The same repair runs without the live-born count. With adopted
                                // 3, removed 1 and `NbSev` 5, the balance is -3, so adopted
                                // becomes 5, removed becomes 0 and dead becomes 0.
                                if (iAdoptedInFarrowing - iRemovedInFarrowing.GetValueOrDefault() - iDeadInFarrowing.GetValueOrDefault() < 0)
                                {
                                    iAdoptedInFarrowing += iDeadInFarrowing.GetValueOrDefault() - iAdoptedInFarrowing > 0 ? iDeadInFarrowing.GetValueOrDefault() - iAdoptedInFarrowing : 0;
                                    iRemovedInFarrowing = iAdoptedInFarrowing - iDeadInFarrowing.GetValueOrDefault() > 0 ? iAdoptedInFarrowing - iDeadInFarrowing.GetValueOrDefault() : 0;
                                }

                                iWeaningDead = iAdoptedInFarrowing - iRemovedInFarrowing.GetValueOrDefault() - iDeadInFarrowing.GetValueOrDefault();
                                #endregion

                                // The counts, age and weight move to the adoptive fields, and the
                                // own-litter fields are cleared. An adoptive weaning therefore
                                // carries only Adoptive* values, with WeanedBy null.
                                iAdoptiveWeaningAdopted = iAdoptedInFarrowing;
                                iAdoptiveWeaningRemoved = iRemovedInFarrowing;
                                iAdoptiveWeaningDead = iWeaningDead;
                                iAdoptiveWeanedBy = iDeadInFarrowing;
                                iAdoptiveWeanedAverageAge = iWeanedAverageAge;
                                cAdoptiveWeanedTotalWeight = cWeanedTotalWeight;

                                iAdoptedInFarrowing = null;
                                iRemovedInFarrowing = null;
                                iDeadInFarrowing = null;
                                iWeanedAverageAge = null;
                                cWeanedTotalWeight = null;
                            }
                            #endregion

                            // `EventNature` repeats the branch test above: Parent only for the
                            // first weaning after a farrowing, otherwise Adopted.
                            ImportBreedingEvent weaning = new ImportBreedingEvent
                            {
                                FarmId = pu.FarmId.GetValueOrDefault(),
                                BreederId = female.BreederId,
                                CodeAnimal = female.CodeAnimal,
                                Sex = Sex.Female,
                                Birthdate = female.BirthDate,
                                BreedingEventId = Guid.NewGuid(),
                                EventDate = eventDate,
                                EventKind = BreedingEventKind.Weaning,
                                EventNature = iWeaningsParityNumber == 0 && cPregnancyEndkind == BreedingEventKind.Farrowing ? BreedingEventNature.Parent : BreedingEventNature.Adopted,
                                SequenceNumberForSorting = 1,
                                EventParityOrigin = iEventParityOrigin,
                                ProductionUnitId = pu.ProductionUnitId,
                                IsReal = true,
                                WeanedBy = iDeadInFarrowing,
                                WeanedAverageAge = iWeanedAverageAge,
                                WeanedTotalWeight = cWeanedTotalWeight,

                                AdoptiveWeaningAdopted = iAdoptiveWeaningAdopted,
                                AdoptiveWeaningRemoved = iAdoptiveWeaningRemoved,
                                AdoptiveWeaningDead = iAdoptiveWeaningDead,
                                AdoptiveWeanedBy = iAdoptiveWeanedBy,
                                AdoptiveWeanedAverageAge = iAdoptiveWeanedAverageAge,
                                AdoptiveWeanedTotalWeight = cAdoptiveWeanedTotalWeight,
                            };

                            // Reached only when the date, the parity limit and every count check
                            // have passed.
                            retVal.Value = weaning;
                        }
                        else
                        {
                            // The weaning count for this pregnancy end exceeds the allowed
                            // maximum, or the pregnancy end kind is neither farrowing nor
                            // abortion.
                            errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.WeaningMax, eventDate.ToString("d", CultureInfo.CurrentCulture)));
                        }
                    }
                    else
                    {
                        // The date lies after the presence end, or after `eventDateMax` when the
                        // range is open.
                        errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.Weaning), eventDate.ToString("d", CultureInfo.CurrentCulture)));
                    }

                }
                else if (eventDate.Equals(new DateTime()))
                {
                    // The date string parsed but gave the default DateTime, which is treated like
                    // a missing date.
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Weaning)));
                }                
                else
                {
                    // The date lies before the breeder's presence start date.
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.Weaning), eventDate.ToString("d", CultureInfo.CurrentCulture)));
                }
            }
            else
            {
                // `DateSev` is missing or is not a date that `DateTime.TryParse` accepts in the
                // current culture.
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Weaning)));
            }

            return retVal;
        }
    }
}
