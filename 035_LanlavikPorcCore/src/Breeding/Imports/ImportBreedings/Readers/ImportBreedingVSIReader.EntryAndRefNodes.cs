/*
 * Processes the entry and exit nodes of an animal read from the VSI XML import, for one male or
 * one female at a time, using the attributes of the element that `_xmlReader` is positioned on.
 * `NodeEnt` keeps two caller-owned maps in step. One holds presence records keyed by production
 * unit and breeder. The other holds, per breeder, a comma-separated text of one or two "unit,start
 * date" pairs. `NodeEntCplt` takes a presence record, such as one `NodeEnt` adds, and checks the
 * entry date against its range. It then gives the animal a register number unique within the unit
 * and returns an Entry event. `NodeRef` closes a presence range with an exit date.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.DataExchange;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Classe - Lecteur de fichier d'import des mâles et femelles au format VSI
    /// </summary>
    public partial class ImportBreedingVSIReader : IImportBreedingReader
    {
        #region Noeuds Fichier XML n° 11 et 12

        /// <summary>
        ///  Noeud <Ent/>
        /// </summary>
        private BusinessResult NodeEnt(List<ImportBreedingError> errors, ImportBreedingProductionUnitSelect pu, Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders, Dictionary<Guid, string> breederPresenceRange, ImportBreedingStatementMale male, ImportBreedingStatementFemale female, DateTime eventDateMax)
        {
            // Reads the entry date, or the delivery date when the entry date is absent. It then
            // creates or refreshes the presence record for the current unit and updates the
            // breeder's pair history. Finally it flags the animal as entered. Exactly one of
            // `male` and `female` must be non-null, because the code falls back to `female`
            // whenever `male` is null. The result is always an empty `BusinessResult`; problems go
            // into `errors`.
            BusinessResult ret = new BusinessResult();

            // An entry date that fails to parse leaves `valEntryDate` at `default(DateTime)`. The
            // delivery date is only tried when the entry date attribute is missing or empty, not
            // when it is present but unparsable.
            string entryDate = this._xmlReader.GetAttribute(_ent_EntryDate);
            DateTime valEntryDate = default(DateTime);
            if (entryDate.IsNotNullOrEmpty())
            {
				if(!DateTime.TryParse(entryDate, out DateTime outDate))
					valEntryDate = default(DateTime);
				else
					valEntryDate = outDate;
            }
            else
            {
                entryDate = this._xmlReader.GetAttribute(_ent_DeliveryDate);
                if (entryDate.IsNotNullOrEmpty())
                {
					if(!DateTime.TryParse(entryDate, out DateTime outDate))
						valEntryDate = default(DateTime);
					else
						valEntryDate = outDate;
				}
			}

            // Entries dated after `eventDateMax` are rejected without touching either map. A
            // default (unparsed) date is the minimum value, so it never triggers this check.
            if(valEntryDate.IsGreaterThan(eventDateMax))
            {
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), male!=null?male.AdditionalNo:female.AdditionalNo, ErrorCode.IgnoredProductionUnitBreeder, "", ""));
                return ret;
            }

            // The breeder id and the unit id together form the key of the presence map.
            var breederId = (male != null) ? male.BreederId : female.BreederId;

            ImportBreedingProductionUnitBreederIndex productionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex();
            productionUnitBreederIndex.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
            productionUnitBreederIndex.BreederId = breederId;

            // A record already exists for this breeder in this unit.
            if (productionUnitBreeders.ContainsKey(productionUnitBreederIndex))
            {
                if (breederPresenceRange.ContainsKey(breederId))
                {
                    // History text holds one or two pairs, written by plain string concatenation
                    // of a Guid and a `DateTime`. That is why the date is read back with the
                    // current culture, matching how it was written.
                    var split = breederPresenceRange[breederId].Trim();
                    var modifiedText = split;

                    Guid productionUnitId = Guid.Parse(split.Split(',')[0]);
                    DateTime startDate = DateTime.Parse(split.Split(',')[1], CultureInfo.CurrentCulture);
                    // Despite its name, this flag is true when the new entry date is later than
                    // the start of the record already held. Only in that case is the record and
                    // its history moved forward.
                    bool isPresentInPUBeforeStartDate = valEntryDate.IsGreaterThan(productionUnitBreeders[productionUnitBreederIndex].PresenceRangeStartDate);

                    if (isPresentInPUBeforeStartDate)
                    {
                        // Restarting the range at the later entry reopens the stay, so any end
                        // date set earlier by `NodeRef` is cleared.
                        productionUnitBreeders[productionUnitBreederIndex].PresenceRangeStartDate = valEntryDate;
                        productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate = null;

                        // With a single pair, the history is replaced by this unit and the new
                        // date, discarding the previous pair.
                        if (split.GetSearchedTextPatternCount(",")==1)
                        {
                            modifiedText = pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate;
                        }
                        else
                        {
                            // With two pairs, the pair belonging to the other unit is kept. If the
                            // current unit is the first pair, the second pair survives; otherwise
                            // the first does. The current unit is then merged in with its new
                            // date.
                            Guid oldProductionUnitId = Guid.Parse(split.Split(',')[2]);
                            DateTime oldStartDate = DateTime.Parse(split.Split(',')[3], CultureInfo.CurrentCulture);

                            if (pu.ProductionUnitId.GetValueOrDefault().IsEqual(productionUnitId))
                                split = oldProductionUnitId + "," + oldStartDate;
                            else
                                split = productionUnitId + "," + startDate;

                            // The two remaining pairs are written in date order. For example, a
                            // kept pair dated the 1st and an entry on the 5th gives
                            // "kept,1st,current,5th"; an entry on the 1st against a kept pair on
                            // the 5th gives "current,1st,kept,5th".
                            bool isPresentInPUAfterStartDate = valEntryDate.IsGreaterThan(DateTime.Parse(split.Split(',')[1], CultureInfo.CurrentCulture));

                            if (isPresentInPUAfterStartDate)
                                modifiedText = split + "," + pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate;
                            else
                                modifiedText = pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate + "," + split;
                        }
                        breederPresenceRange[breederId] = modifiedText;
                    }
                }
            }
            else
            {
                // No record exists yet for this breeder in this unit. The history decides whether
                // a record elsewhere must be dropped before one is added here.
                ImportBreedingProductionUnitBreederIndex updateProductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex();
                if (breederPresenceRange.ContainsKey(breederId))
                {
                    var split = breederPresenceRange[breederId].Trim();
                    Guid productionUnitId = Guid.Parse(split.Split(',')[0]);
                    DateTime startDate = DateTime.Parse(split.Split(',')[1], CultureInfo.CurrentCulture);

                    var modifiedText = split;

                    // One known pair: the new unit is placed after it when the entry is later,
                    // otherwise before it. The history then holds two pairs in date order.
                    if (split.GetSearchedTextPatternCount(",")==1)
                    {
                        bool isPresentInPUAfterStartDate = valEntryDate.IsGreaterThan(startDate);

                        if (isPresentInPUAfterStartDate)
                            modifiedText = split + "," + pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate;
                        else
                            modifiedText = pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate + "," + split;
                    }
                    else
                    {
                        // Two known pairs: the first pair is parsed as the earliest, and the
                        // second as the later one.
                        Guid oldProductionUnitId = Guid.Parse(split.Split(',')[2]);
                        DateTime oldStartDate = DateTime.Parse(split.Split(',')[3], CultureInfo.CurrentCulture);

                        // An entry older than the earliest known stay is ignored entirely. In that
                        // case no record is added, and the `IsEntry` flags below are not set.
                        if(valEntryDate.IsLessThan(startDate))
                        {
                            return ret;
                        }

                        updateProductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex();
                        updateProductionUnitBreederIndex.ProductionUnitId = productionUnitId;
                        updateProductionUnitBreederIndex.BreederId = breederId;

                        // The unit of the first pair loses its presence record. The deletion is
                        // reported with that record's start date as a short date.
                        if (productionUnitBreeders.ContainsKey(updateProductionUnitBreederIndex))
                        {
                            errors.Add(CreateError(
                                pu.FarmId.GetValueOrDefault(),
                                productionUnitId,
                                (male != null) ? male.AdditionalNo : female.AdditionalNo,
                                ErrorCode.ProductionUnitBreederDeleted,
                                productionUnitBreeders[updateProductionUnitBreederIndex].PresenceRangeStartDate.ToString("d", CultureInfo.CurrentCulture),""));

                            productionUnitBreeders.Remove(updateProductionUnitBreederIndex);
                        }

                        // The first pair is dropped from the history. Only the second pair and the
                        // new entry remain, ordered by date as in the single-pair case.
                        bool isPresentInPUAfterOldPUStartDate = valEntryDate.IsGreaterThan(oldStartDate);

                        if (isPresentInPUAfterOldPUStartDate)
                        {
                            modifiedText = oldProductionUnitId + "," + oldStartDate + "," + pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate;
                        }
                        else
                            modifiedText = pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate + "," + oldProductionUnitId + "," + oldStartDate;
                    }
                    breederPresenceRange[breederId] = modifiedText;
                }
                else
                {
                    // First sighting of this breeder: the history starts with a single pair.
                    breederPresenceRange.Add(breederId, pu.ProductionUnitId.GetValueOrDefault() + "," + valEntryDate);
                }

                // The new record starts at the entry date and has no end date; `NodeRef` may set
                // one later.
                var newProductionUnitBreeder = new ImportBreedingProductionUnitBreeder();
                newProductionUnitBreeder.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
                newProductionUnitBreeder.BreederId = breederId;
                newProductionUnitBreeder.CodeAnimal = (male!=null)?male.CodeAnimal:female.CodeAnimal;
                newProductionUnitBreeder.PresenceRangeStartDate = valEntryDate;

                updateProductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex();
                updateProductionUnitBreederIndex.ProductionUnitId = newProductionUnitBreeder.ProductionUnitId;
                updateProductionUnitBreederIndex.BreederId = newProductionUnitBreeder.BreederId;
                // The guard avoids a duplicate-key exception from `Dictionary.Add` if the key is
                // already present.
                if (!productionUnitBreeders.ContainsKey(updateProductionUnitBreederIndex))
                {
                    productionUnitBreeders.Add(updateProductionUnitBreederIndex, newProductionUnitBreeder);
                }
            }

            // Reached only when no early return was taken. For males, a non-blank `Nom` attribute
            // also replaces the name; blanks are ignored so that an existing name is kept.
            if (male != null)
            {
                male.IsEntry = true;
                String nameMale = this._xmlReader.GetAttribute("Nom") ?? string.Empty;
                nameMale = nameMale.Trim();
                if (nameMale.IsNotNullOrEmpty())
                    male.Name = nameMale;
            }
            else
            {
                female.IsEntry = true;
            }

            return ret;
        }

        /// <summary>
        ///  Noeud <EntCplt/>
        /// </summary>
        private BusinessResult<ImportBreedingEvent> NodeEntCplt(List<ImportBreedingError> errors, ImportBreedingStatementMale male, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, Dictionary<ImportBreedingProductionUnitCodeIndex, ImportBreedingRegisterNo> registerNos, TattooingMaskInformation[] aIncrementMethodRegisterNo, ImportBreedingProductionUnitBreeder productionUnitBreeder, Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders, DateTime eventDateMax)
        {
            // Completes an entry: it validates the date, resolves a register number, and builds
            // the Entry event. `Value` stays null when the date is missing or outside the presence
            // range, and the reason is added to `errors`. Like `NodeEnt`, it expects exactly one
            // of `male` and `female` to be non-null. It also mutates `productionUnitBreeder`,
            // `registerNos` and possibly another breeder's record.
            BusinessResult<ImportBreedingEvent> ret = new BusinessResult<ImportBreedingEvent> { Value = null };

            Guid breederId = (male != null) ? male.BreederId : female.BreederId;
            string codeAnimal = (male != null) ? male.CodeAnimal : female.CodeAnimal;
            // Parsing mirrors `NodeEnt`, except that the delivery date is tried without an
            // emptiness check. An absent attribute simply fails `TryParse` and leaves the default
            // date.
            string date = this._xmlReader.GetAttribute(_ent_EntryDate);
            DateTime entryDate = default(DateTime);
            if (date.IsNotNullOrEmpty())
            {
				if (!DateTime.TryParse(date, out DateTime outDate))
					entryDate = default(DateTime);
				else
					entryDate = outDate;
            }
            else
            {
                date = this._xmlReader.GetAttribute(_ent_DeliveryDate);
				if (!DateTime.TryParse(date, out DateTime outDate))
					entryDate = default(DateTime);
				else
					entryDate = outDate;
			}

            // The date must be set and fall within the record's range. An open range ends at
            // `eventDateMax`. For example, with a start on the 3rd, no end date and a maximum of
            // the 20th, any date from the 3rd to the 20th inclusive is accepted.
            if (!entryDate.Equals(default(DateTime)) && entryDate.IsGreaterThanOrEqualTo(productionUnitBreeder.PresenceRangeStartDate) && entryDate.IsLessThanOrEqualTo(productionUnitBreeder.PresenceRangeEndDate.GetValueOrDefault(eventDateMax)))
            {
                // Gestion des n° de travaux
                string registerNo = NormalizeString(this._xmlReader.GetAttribute(_ent_RegisterNo));
                // Without a register number attribute, the last ten characters of the additional
                // number are used. For example, a 12-character value keeps characters 3 to 12.
                if (Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(registerNo))
                {
                        registerNo = (male != null) ? male.AdditionalNo : female.AdditionalNo;
                        registerNo = (Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(registerNo) || registerNo.Length <= 10) ? registerNo : registerNo.Substring(registerNo.Length - 10, 10);
                }

                // Only a number taken from the attribute can still exceed ten characters here. The
                // change is reported with the full and truncated values, then the number is cut to
                // its last ten characters.
                if(registerNo.Length > 10)
                {
                    errors.Add(
                        CreateError(
                            pu.FarmId.GetValueOrDefault(),
                            pu.ProductionUnitId.GetValueOrDefault(),
                            codeAnimal,
                            ErrorCode.RegisterNoChanged,
                            registerNo,
                            registerNo.Substring(registerNo.Length - 10, 10)));
                }
                registerNo = (Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(registerNo) || registerNo.Length <= 10) ? registerNo : registerNo.Substring(registerNo.Length - 10, 10);


                string oldRegisterNo = string.Empty;
                Guid? oldBreederId = null;
                string oldCompleteCodeAnimal = string.Empty;
                ImportBreedingProductionUnitCodeIndex registerNosIndex = new ImportBreedingProductionUnitCodeIndex();
                registerNosIndex.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
                registerNosIndex.Code = registerNo;
                // While the number is already used in this unit, it is incremented with the
                // tattooing masks. The first holder found (number, breeder and code) is
                // remembered. The loop ends on the first free number, so for example a taken A
                // that increments to a free B leaves `registerNo` = B with A recorded as the old
                // number.
                if (registerNos.ContainsKey(registerNosIndex))
                {
                    while (registerNos.ContainsKey(registerNosIndex))
                    {
                        if (oldRegisterNo.Equals(string.Empty))
                        {
                            oldRegisterNo = registerNo;
                            oldBreederId = registerNos[registerNosIndex].BreederId;
                            oldCompleteCodeAnimal = registerNos[registerNosIndex].CodeAnimal;
                        }
                        registerNo = CrossBreedRule.NumberIncrementation(registerNo, aIncrementMethodRegisterNo);

                        registerNosIndex = new ImportBreedingProductionUnitCodeIndex();
                        registerNosIndex.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
                        registerNosIndex.Code = registerNo;
                    }
                }

                // A collision was found and the current animal's stay is still open (no end date,
                // or the default value). The outcome then depends on the previous holder's
                // presence in this unit.
                if (oldRegisterNo.IsNotNullOrEmpty() && (!productionUnitBreeder.PresenceRangeEndDate.HasValue || productionUnitBreeder.PresenceRangeEndDate == default(DateTime)))
                {
                    ImportBreedingProductionUnitBreederIndex updateProductionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex();
                    updateProductionUnitBreederIndex.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
                    updateProductionUnitBreederIndex.BreederId = oldBreederId.Value;

                    if (productionUnitBreeders.ContainsKey(updateProductionUnitBreederIndex))
                    {
                        // The previous holder has left the unit, so the numbers are swapped. The
                        // old holder's record and a new map entry take the incremented number. The
                        // original number's entry is reassigned to the current breeder, which
                        // keeps the original number. The change is reported under the old animal's
                        // code.
                        if (productionUnitBreeders[updateProductionUnitBreederIndex].PresenceRangeEndDate.HasValue && productionUnitBreeders[updateProductionUnitBreederIndex].PresenceRangeEndDate != default(DateTime))
                        {
                            productionUnitBreeders[updateProductionUnitBreederIndex].RegisterNo = registerNo;

                            // Mise à jour de la table du registerNo avec le registerNo modifié pour le Breeder
                            registerNosIndex = new ImportBreedingProductionUnitCodeIndex();
                            registerNosIndex.ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault();
                            registerNosIndex.Code = oldRegisterNo;
                            // The entry under the original number is mutated in place to point at
                            // the current breeder.
                            registerNos[registerNosIndex].BreederId = breederId;

                            registerNos.Add(new ImportBreedingProductionUnitCodeIndex
                            {
                                ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                                Code = registerNo,
                            }, new ImportBreedingRegisterNo
                            {
                                ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                                RegisterNo = registerNo,
                                BreederId = oldBreederId.Value,
                                CodeAnimal = oldCompleteCodeAnimal,
                            });

                            errors.Add(
                                CreateError(
                                    pu.FarmId.GetValueOrDefault(),
                                    pu.ProductionUnitId.GetValueOrDefault(),
                                    oldCompleteCodeAnimal,
                                    ErrorCode.RegisterNoChanged,
                                    oldRegisterNo,
                                    registerNo));

                            // Undoes the increment for the current animal, so it keeps the number
                            // it arrived with.
                            registerNo = oldRegisterNo;
                        }
                        else
                        {
                            // The previous holder is still present, so the current animal keeps
                            // the incremented number. The map entry for that number is recorded
                            // with the previous holder's breeder id and code, as written here. If
                            // no record for the previous holder exists in this unit, neither
                            // branch runs and nothing is added to `registerNos`.
                            registerNos.Add(new ImportBreedingProductionUnitCodeIndex
                            {
                                ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                                Code = registerNo,
                            }, new ImportBreedingRegisterNo
                            {
                                ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                                RegisterNo = registerNo,
                                BreederId = oldBreederId.Value,
                                CodeAnimal = oldCompleteCodeAnimal,
                            });

                            errors.Add(
                                CreateError(
                                    pu.FarmId.GetValueOrDefault(),
                                    pu.ProductionUnitId.GetValueOrDefault(),
                                    (male != null) ? male.AdditionalNo : female.AdditionalNo,
                                    ErrorCode.RegisterNoChanged,
                                    oldRegisterNo,
                                    registerNo));
                        }
                    }
                }
                else
                {
                    // No collision, or a collision on a closed stay: the number is recorded for
                    // the current breeder.
                    registerNos.Add(new ImportBreedingProductionUnitCodeIndex
                    {
                        ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                        Code = registerNo,
                    }, new ImportBreedingRegisterNo
                    {
                        ProductionUnitId = pu.ProductionUnitId.GetValueOrDefault(),
                        RegisterNo = registerNo,
                        BreederId = breederId,
                        CodeAnimal = codeAnimal,
                    });
                }

                // The presence record always receives the number finally chosen above.
                productionUnitBreeder.RegisterNo = registerNo;

                // In this branch the date is never default, so `EventDate` is always set. The
                // sequence number 1 places the entry first among events sorted by date. A missing
                // or non-numeric parity attribute gives 0 rather than null.
                ret.Value = new ImportBreedingEvent
                {
                    FarmId = pu.FarmId.GetValueOrDefault(),
                    BreederId = male != null ? male.BreederId : female.BreederId,
                    CodeAnimal = male != null ? male.CodeAnimal : female.CodeAnimal,
                    Sex = male != null ? Sex.Male : Sex.Female,
                    Birthdate = male != null ? male.BirthDate : female.BirthDate,

                    BreedingEventId = Guid.NewGuid(),
                    EventDate = entryDate.Equals(default(DateTime)) ? (DateTime?)null : entryDate,
                    EventKind = BreedingEventKind.Entry,
                    EventNature = BreedingEventNature.None,
                    SequenceNumberForSorting = 1,
                    EventParityOrigin = (int.TryParse((this._xmlReader.GetAttribute(_ent_Parity)), out int parity)) ? parity : (int?)0,
                    ProductionUnitId = pu.ProductionUnitId,
                    EntrySource = "F",
                    IsReal = true,
                };
            }
            else if (entryDate.Equals(default(DateTime)))
            {
                // An unparsed or missing date is reported as unknown, naming the Entry event kind.
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), (male != null) ? male.AdditionalNo : female.AdditionalNo, ErrorCode.EventDateUnknown, BreedingEventKind.Entry.GetResourceString(), ""));
            }
            else
            {
                // The date is set but outside the presence range. It is reported in the current
                // culture's short date format.
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), (male != null) ? male.AdditionalNo : female.AdditionalNo, ErrorCode.EventDateError, BreedingEventKind.Entry.GetResourceString(), entryDate.ToString("d", CultureInfo.CurrentCulture)));
            }

            return ret;

        }

        /// <summary>
        ///  Noeud <Ref/>
        /// </summary>
        private BusinessResult NodeRef(Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders, ImportBreedingStatementMale male, ImportBreedingStatementFemale female, Guid productionUnitId, DateTime eventDateMax)
        {
            // Closes a presence range with the exit date of the current element, but only when a
            // record exists for this unit and breeder. The result is always empty, and no error is
            // recorded for rejected dates.
            BusinessResult ret = new BusinessResult();

            ImportBreedingProductionUnitBreederIndex productionUnitBreederIndex = new ImportBreedingProductionUnitBreederIndex
            {
                ProductionUnitId = productionUnitId,
                BreederId = male == null ? female.BreederId : male.BreederId
            };

            if (productionUnitBreeders.ContainsKey(productionUnitBreederIndex))
            {
                string date = this._xmlReader.GetAttribute(_ref_OutputDate);
				DateTime endDate;
                // The exit date must parse, must not be after `eventDateMax`, and must not be
                // before the record's start. For example, with a start on the 10th, an exit on the
                // 8th is ignored. Otherwise the record stays unchanged and its range remains open.
                if (date.IsNotNullOrEmpty() && DateTime.TryParse(date, out DateTime outDate) && !outDate.IsGreaterThan(eventDateMax) && !outDate.IsLessThan(productionUnitBreeders[productionUnitBreederIndex].PresenceRangeStartDate))
                {
                    endDate = outDate;
                    productionUnitBreeders[productionUnitBreederIndex].PresenceRangeEndDate = endDate;
                }
            }
            // The caller sees no difference between a closed range, an ignored date, and a missing
            // record.
            return ret;
        }
        #endregion
    }
}
