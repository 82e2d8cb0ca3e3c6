/*
 * Turns attributes of the XML element under the shared _xmlReader into breeding events for one
 * female: verified covering, ultrasound, abortion and farrowing. NodeEcho, NodeAvo and NodeMba
 * follow one pattern: they parse an event date, accept it only inside the breeder's presence
 * range, and return a new event in a BusinessResult. When the date is rejected, they add a row to
 * the caller's errors list and leave the result value unset. NodeSaiVer returns nothing. It fills
 * boar slots on an existing covering event and updates the shared males and breeds dictionaries.
 * NodeMba copies the covering's boar slots as they stand, so boars NodeSaiVer adds reach a
 * farrowing only if it runs on that covering first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    public partial class ImportBreedingVSIReader : IImportBreedingReader
    {
        #region SAILLIE VERIFIEE

        /// <summary>
        /// Adds the boar named on the current element to the covering event, filling slots 1 to 4
        /// in order. Along the way it registers unknown breed codes in breeds and updates the
        /// matched male's covering statistics.
        /// </summary>
        private void NodeSaiVer(ImportBreedingProductionUnitSelect pu, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingStatementMale> males, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> breeds, DateTime? lastCoveringDate, ImportBreedingEvent covering)
        {
            // Anything other than a covering event is ignored, so a null or differently-kinded
            // event leaves every argument untouched.
            if (covering != null && covering.EventKind == BreedingEventKind.Covering)
            {
                // DateTime.Equals(object) is true only for a boxed DateTime with the same ticks. A
                // null lastCoveringDate boxes to null, so nothing is recorded unless the covering
                // falls on exactly the last covering date.
                if (covering.EventDate.Value.Equals(lastCoveringDate))
                {
                    // Valorisation du mâle suivant id
                    String codeAdditional = NormalizeString(_xmlReader.GetAttribute(_saiver_AdditionalNo));
                    // An additional number longer than 20 characters is discarded and handled as
                    // if no boar number were given.
                    if (codeAdditional.Length > 20)
                    {
                        codeAdditional = String.Empty;
                    }

                    String codeBreed = null;
                    // With no boar number, only a breed can be recorded, and only into slot 1.
                    if (codeAdditional.IsNullOrEmpty())
                    {
                        // Once slot 1 holds a boar id, a breed-only element changes nothing.
                        if (covering.IdNoBoar1.IsNullOrEmpty()) // Pour le premier mâle seulement
                        {
                            codeBreed = NormalizeString(_xmlReader.GetAttribute(_saiver_Breed));
                            if (codeBreed.IsNotNullOrEmpty())
                            {
                                covering.BreedCodeBoar1 = (codeBreed.IsNullOrEmpty()) ? null : codeBreed;
                                // The breeds dictionary is keyed on farm id plus code, so each
                                // breed is added once per farm however many elements name it.
                                if (!breeds.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeBreed }))
                                {
                                    breeds.Add(new ImportBreedingFarmCodeIndex() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeBreed }, new ImportBreedingBreed() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeBreed });
                                }
                            }
                        }
                    }
                    else
                    {
                        Guid? boarId = null;
                        // The males dictionary keys hold codes right-padded with spaces to
                        // Constants.AdditionalNoMaxLength, so the lookup pads too. The slots
                        // below, however, keep the unpadded code. An unknown male leaves the
                        // covering unchanged.
                        if (males.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeAdditional.PadRight(Constants.AdditionalNoMaxLength) }))
                        {
                            ImportBreedingStatementMale male = males[new ImportBreedingFarmCodeIndex() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeAdditional.PadRight(Constants.AdditionalNoMaxLength) }];
                            boarId = male.BreederId;
                            codeBreed = string.IsNullOrEmpty(male.BreedCode) ? null : male.BreedCode;
                            // A boar already in slot 1, 2 or 3 is not added twice. Once slot 4 is
                            // filled, further boars are dropped and the male's statistics are not
                            // touched.
                            if (!boarId.IsEqual(covering.IdNoBoar1) && !boarId.IsEqual(covering.IdNoBoar2) && !boarId.IsEqual(covering.IdNoBoar3) && covering.IdNoBoar4.IsNullOrEmpty())
                            {
                                // The male's own breed code wins. The element's breed attribute is
                                // read only when the male has none, and an empty attribute leaves
                                // the slot's breed null.
                                if (codeBreed.IsNullOrEmpty())
                                {
                                    codeBreed = NormalizeString(_xmlReader.GetAttribute(_saiver_Breed));
                                    if (codeBreed.IsNotNullOrEmpty())
                                    {
                                        if (!breeds.ContainsKey(new ImportBreedingFarmCodeIndex() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeBreed }))
                                        {
                                            breeds.Add(new ImportBreedingFarmCodeIndex() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeBreed }, new ImportBreedingBreed() { FarmId = pu.FarmId.GetValueOrDefault(), Code = codeBreed });
                                        }
                                    }
                                    else
                                    {
                                        codeBreed = null;
                                    }

                                }

                                // Slots are filled in order, so a third distinct boar after two
                                // filled slots lands in slot 3. The final else only runs with slot
                                // 4 empty, because of the guard above.
                                if (covering.IdNoBoar1.IsNullOrEmpty())
                                {
                                    covering.CodeNoBoar1 = codeAdditional;
                                    covering.BreedCodeBoar1 = codeBreed;
                                    covering.IdNoBoar1 = boarId;
                                }
                                else if (covering.IdNoBoar2.IsNullOrEmpty())
                                {
                                    covering.CodeNoBoar2 = codeAdditional;
                                    covering.BreedCodeBoar2 = codeBreed;
                                    covering.IdNoBoar2 = boarId;
                                }
                                else if (covering.IdNoBoar3.IsNullOrEmpty())
                                {
                                    covering.CodeNoBoar3 = codeAdditional;
                                    covering.BreedCodeBoar3 = codeBreed;
                                    covering.IdNoBoar3 = boarId;
                                }
                                else
                                {
                                    covering.CodeNoBoar4 = codeAdditional;
                                    covering.BreedCodeBoar4 = codeBreed;
                                    covering.IdNoBoar4 = boarId;
                                }

                                // Widens the male's covering date range: a male first seen
                                // covering on the 10th and now covering on the 5th gets the 5th as
                                // first date and keeps the 10th as last.
                                if ((!male.FirstCoveringDate.HasValue) || (DateHelper.IsGreaterThan(male.FirstCoveringDate.GetValueOrDefault(), covering.EventDate)))
                                {
                                    male.FirstCoveringDate = covering.EventDate;
                                }
                                if ((!male.LastCoveringDate.HasValue) || (DateHelper.IsLessThan(male.LastCoveringDate.GetValueOrDefault(), covering.EventDate)))
                                {
                                    male.LastCoveringDate = covering.EventDate;
                                }

                                // Counted only when this boar was newly placed on the covering, so
                                // repeated elements for the same boar do not inflate the count.
                                male.CoveringNumber++;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region ECHOGRAPHIE

        /// <summary>
        /// Builds an ultrasound event from the current element, or records one error and returns a
        /// result whose value is left unset.
        /// </summary>
        private BusinessResult<ImportBreedingEvent> NodeEcho(List<ImportBreedingError> errors, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, Int32 iEventParityOrigin, ImportBreedingProductionUnitBreeder productionUnitBreeder, DateTime eventDateMax)
        {
            BusinessResult<ImportBreedingEvent> brEvent = new BusinessResult<ImportBreedingEvent>();

            // Date de l’échographie
            String sDateUltrasono = _xmlReader.GetAttribute(_echo_UltrasonoDate);
            DateTime dEventDate = new DateTime();
            // DateTime.TryParse follows the current culture. An empty or unparsable date falls to
            // the final else and is reported as unknown.
            if (sDateUltrasono.IsNotNullOrEmpty() && DateTime.TryParse(sDateUltrasono, out dEventDate))
            {
                // The date must lie between the presence start date and the presence end date,
                // inclusive. When the breeder has no end date, eventDateMax is the upper bound
                // instead.
                if (!dEventDate.Equals(default(DateTime)) && DateHelper.IsGreaterThanOrEqualTo(dEventDate, productionUnitBreeder.PresenceRangeStartDate) && DateHelper.IsLessThanOrEqualTo(dEventDate, productionUnitBreeder.PresenceRangeEndDate ?? eventDateMax))
                {
                    String sResultUltrasono = NormalizeString(_xmlReader.GetAttribute(_echo_UltrasonoResult));
                    if (sResultUltrasono.Equals("P") || sResultUltrasono.Equals("N") || sResultUltrasono.Equals("I")) // Uniquement P, N, I
                    {
                        ImportBreedingEvent breedingEvent = new ImportBreedingEvent();
                        breedingEvent.FarmId = pu.FarmId;
                        breedingEvent.BreederId = female.BreederId;
                        breedingEvent.CodeAnimal = female.CodeAnimal;
                        breedingEvent.Sex = Sex.Female;
                        breedingEvent.Birthdate = female.BirthDate;
                        breedingEvent.BreedingEventId = Guid.NewGuid();
                        breedingEvent.EventDate = dEventDate;
                        breedingEvent.EventKind = BreedingEventKind.Ultrasonography;
                        breedingEvent.EventNature = sResultUltrasono.Equals("P") ? BreedingEventNature.UltrasonographyPositive : sResultUltrasono.Equals("N") ? BreedingEventNature.UltrasonographyNegative : BreedingEventNature.UltrasonographyInconclusive;
                        breedingEvent.SequenceNumberForSorting = 1;
                        breedingEvent.EventParityOrigin = iEventParityOrigin;
                        breedingEvent.ProductionUnitId = pu.ProductionUnitId;
                        breedingEvent.InterventionNumber = 1;
                        breedingEvent.IsReal = true;

                        brEvent.Value = breedingEvent;
                    }
                    else
                    {
                        // The date is formatted as a short date in the current culture, so the
                        // message matches the user's locale.
                        errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.UtrasonographyError, dEventDate.ToString("d", CultureInfo.CurrentCulture), ""));
                    }
                }
                else if (dEventDate.Equals(default(DateTime)))
                {
                    // A date that parses to DateTime's default value is treated the same as a
                    // missing date.
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Ultrasonography), ""));
                }
                else
                {
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.Ultrasonography), dEventDate.ToString("d", CultureInfo.CurrentCulture)));
                }
            }
            else
            {
                // Reached when the attribute is empty or cannot be parsed as a date.
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Ultrasonography), ""));
            }

            return brEvent;
        }

        #endregion

        #region AVORTEMENT

        /// <summary>
        /// Builds an abortion event from the current element under the same date and presence-range
        /// rules as NodeEcho. No result code is checked, and the nature is always Undefined.
        /// </summary>
        private BusinessResult<ImportBreedingEvent> NodeAvo(List<ImportBreedingError> errors, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, Int32 iEventParityOrigin, ImportBreedingProductionUnitBreeder productionUnitBreeder, DateTime eventDateMax)
        {
            BusinessResult<ImportBreedingEvent> brEvent = new BusinessResult<ImportBreedingEvent>();

            // Date d’avortement
            String dateAvortement = _xmlReader.GetAttribute(_avo_AbortionDate);
            DateTime eventDate = new DateTime();
            if (dateAvortement.IsNotNullOrEmpty() && DateTime.TryParse(dateAvortement, out eventDate))
            {
                // Same inclusive range test as NodeEcho, with eventDateMax standing in for a
                // missing presence end date.
                if (!eventDate.Equals(default(DateTime)) && DateHelper.IsGreaterThanOrEqualTo(eventDate, productionUnitBreeder.PresenceRangeStartDate) && DateHelper.IsLessThanOrEqualTo(eventDate, productionUnitBreeder.PresenceRangeEndDate ?? eventDateMax))
                {
                    ImportBreedingEvent breedingEvent = new ImportBreedingEvent();
                    breedingEvent.FarmId = pu.FarmId;
                    breedingEvent.BreederId = female.BreederId;
                    breedingEvent.CodeAnimal = female.CodeAnimal;
                    breedingEvent.Sex = Sex.Female;
                    breedingEvent.Birthdate = female.BirthDate;
                    breedingEvent.BreedingEventId = Guid.NewGuid();
                    breedingEvent.EventDate = eventDate;
                    breedingEvent.EventKind = BreedingEventKind.Abortion;
                    breedingEvent.EventNature = BreedingEventNature.Undefined;
                    breedingEvent.SequenceNumberForSorting = 1;
                    breedingEvent.EventParityOrigin = iEventParityOrigin;
                    breedingEvent.ProductionUnitId = pu.ProductionUnitId;
                    breedingEvent.IsReal = true;

                    // Nombre d'avortons
                    Int32 runt = 0;
                    // The runt count is optional: a missing or non-numeric attribute leaves Runt
                    // as the new event was initialised, and any parsed value, negative included,
                    // is stored unchanged.
                    if (Int32.TryParse(_xmlReader.GetAttribute(_avo_Runts), out runt))
                    {
                        breedingEvent.Runt = runt;
                    }

                    brEvent.Value = breedingEvent;
                }
                else if (eventDate.Equals(default(DateTime)))
                {
                    // A date parsed as the default DateTime value is reported as unknown rather
                    // than out of range.
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Abortion), ""));
                }
                else
                {
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.Abortion), eventDate.ToString("d", CultureInfo.CurrentCulture)));
                }
            }
            else
            {
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Abortion), ""));
            }

            return brEvent;
        }

        #endregion

        #region MISE BAS

        /// <summary>
        /// Builds a farrowing event, clamps the litter counts against
        /// totalBornAndMummifiedNumberMax, and copies the boar slots of the given covering. Errors
        /// follow the same date rules as NodeEcho.
        /// </summary>
        private BusinessResult<ImportBreedingEvent> NodeMba(List<ImportBreedingError> errors, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, Int32 iEventParityOrigin, ImportBreedingProductionUnitBreeder productionUnitBreeder, DateTime eventDateMax, Int32 totalBornAndMummifiedNumberMax, ImportBreedingEvent covering)
        {
            BusinessResult<ImportBreedingEvent> brEvent = new BusinessResult<ImportBreedingEvent>();

            // Date de mise bas
            String sFarrowingDate = _xmlReader.GetAttribute(_mba_FarrowingDate);
            DateTime eventDate = new DateTime();
            if (sFarrowingDate.IsNotNullOrEmpty() && DateTime.TryParse(sFarrowingDate, out eventDate))
            {
                if (!eventDate.Equals(default(DateTime)) && DateHelper.IsGreaterThanOrEqualTo(eventDate, productionUnitBreeder.PresenceRangeStartDate) && DateHelper.IsLessThanOrEqualTo(eventDate, productionUnitBreeder.PresenceRangeEndDate ?? eventDateMax))
                {
                    ImportBreedingEvent breedingEvent = new ImportBreedingEvent();
                    breedingEvent.FarmId = pu.FarmId;
                    breedingEvent.BreederId = female.BreederId;
                    breedingEvent.CodeAnimal = female.CodeAnimal;
                    breedingEvent.Sex = Sex.Female;
                    breedingEvent.Birthdate = female.BirthDate;
                    breedingEvent.BreedingEventId = Guid.NewGuid();
                    breedingEvent.EventDate = eventDate;
                    breedingEvent.EventKind = BreedingEventKind.FarrowingWithTattooing;
                    breedingEvent.EventNature = BreedingEventNature.Undefined;
                    breedingEvent.SequenceNumberForSorting = 1;
                    breedingEvent.EventParityOrigin = iEventParityOrigin;
                    breedingEvent.ProductionUnitId = pu.ProductionUnitId;
                    breedingEvent.IsReal = true;

                    // Nombre de porcs nés vivants
                    Int32 liveBorn = 0;
                    // Fallback used when the live-born count exceeds the maximum. It is the
                    // maximum itself, capped at 15: a maximum of 25 gives 15, a maximum of 12
                    // gives 12.
                    Int32 voidNumberMax = totalBornAndMummifiedNumberMax < 15 ? totalBornAndMummifiedNumberMax : 15;
                    if (Int32.TryParse(_xmlReader.GetAttribute(_mba_Liveborn), out liveBorn))
                    {
                        // Negative becomes 0, too large becomes voidNumberMax, otherwise the value
                        // is kept. With a maximum of 25, 30 live born is stored as 15.
                        breedingEvent.LiveBorn = liveBorn < 0 ? 0 : liveBorn > totalBornAndMummifiedNumberMax ? voidNumberMax : liveBorn;
                    }
                    else
                    {
                        breedingEvent.LiveBorn = 0;
                    }

                    // Nombre de porcs mort-nés
                    Int32 stillBorn = 0;
                    if (Int32.TryParse(_xmlReader.GetAttribute(_mba_Stillborn), out stillBorn))
                    {
                        // Stillborn counts are checked against the running total. With a maximum
                        // of 20 and 15 live born, 3 stillborn is kept, but 8 is dropped to 0
                        // rather than trimmed.
                        breedingEvent.StillBorn = stillBorn < 0 ? 0 : breedingEvent.LiveBorn + stillBorn > totalBornAndMummifiedNumberMax ? 0 : stillBorn;
                    }
                    else
                    {
                        breedingEvent.StillBorn = 0;
                    }

                    // Nombre de porcs momifiés
                    Int32 mummified = 0;
                    // An empty mummified attribute counts as 0 and is checked like stillborn. A
                    // non-empty value that does not parse leaves Mummified null, which the next
                    // line reads as 0.
                    if (_xmlReader.GetAttribute(_mba_Mummified).IsNullOrEmpty() || Int32.TryParse(_xmlReader.GetAttribute(_mba_Mummified), out mummified))
                    {
                        breedingEvent.Mummified = mummified < 0 ? 0 : (breedingEvent.LiveBorn + breedingEvent.StillBorn) + mummified > totalBornAndMummifiedNumberMax ? 0 : mummified;
                    }
                    else
                    {
                        breedingEvent.Mummified = null;
                    }
                    // A litter never totals zero: when live born, stillborn and mummified sum to
                    // 0, StillBorn is set to 1. For example, 0, 0 and null become 0, 1 and null.
                    breedingEvent.StillBorn = breedingEvent.LiveBorn + breedingEvent.StillBorn + breedingEvent.Mummified.GetValueOrDefault(0) == 0 ? 1 : breedingEvent.StillBorn;

                    // Nombre de porcs adoptés
                    Int32 adopted = 0;
                    // Adopted and removed counts are stored as parsed with no clamping, and
                    // default to 0 when missing or non-numeric.
                    if (Int32.TryParse(_xmlReader.GetAttribute(_mba_Adopted), out adopted))
                    {
                        breedingEvent.WeaningAdopted = adopted;
                    }
                    else
                    {
                        breedingEvent.WeaningAdopted = 0;
                    }

                    // Nombre de porcs retirés
                    Int32 removed = 0;
                    if (Int32.TryParse(_xmlReader.GetAttribute(_mba_Removed), out removed))
                    {
                        breedingEvent.WeaningRemoved = removed;
                    }
                    else
                    {
                        breedingEvent.WeaningRemoved = 0;
                    }

                    // Valorisation des données de saillie
                    if (covering != null  && breedingEvent.FarrowingWithTattooing)
                    {
                        // The covering's own date becomes the fertilising covering date. The
                        // covering's kind and date are not checked here, so any non-null event
                        // passed in is used.
                        breedingEvent.FertilisingCoveringDate = covering.EventDate;

                        breedingEvent.CodeNoBoar1 = covering.CodeNoBoar1;
                        // Empty breed codes from the covering are stored as null, matching how
                        // NodeSaiVer leaves slots without a breed.
                        breedingEvent.BreedCodeBoar1 = (covering.BreedCodeBoar1.IsNullOrEmpty()) ? null : covering.BreedCodeBoar1;
                        breedingEvent.IdNoBoar1 = covering.IdNoBoar1;
                        breedingEvent.CodeNoBoar2 = covering.CodeNoBoar2;
                        breedingEvent.BreedCodeBoar2 = (covering.BreedCodeBoar2.IsNullOrEmpty()) ? null : covering.BreedCodeBoar2;
                        breedingEvent.IdNoBoar2 = covering.IdNoBoar2;
                        breedingEvent.CodeNoBoar3 = covering.CodeNoBoar3;
                        breedingEvent.BreedCodeBoar3 = (covering.BreedCodeBoar3.IsNullOrEmpty()) ? null : covering.BreedCodeBoar3;
                        breedingEvent.IdNoBoar3 = covering.IdNoBoar3;
                        breedingEvent.CodeNoBoar4 = covering.CodeNoBoar4;
                        breedingEvent.BreedCodeBoar4 = (covering.BreedCodeBoar4.IsNullOrEmpty()) ? null : covering.BreedCodeBoar4;
                        breedingEvent.IdNoBoar4 = covering.IdNoBoar4;
                    }

                    brEvent.Value = breedingEvent;
                }
                else if (eventDate.Equals(default(DateTime)))
                {
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.FarrowingWithTattooing), ""));
                }
                else
                {
                    errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.FarrowingWithTattooing), eventDate.ToString("d", CultureInfo.CurrentCulture)));
                }
            }
            else
            {
                errors.Add(CreateError(pu.FarmId.GetValueOrDefault(), pu.ProductionUnitId.GetValueOrDefault(), female.AdditionalNo, ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.FarrowingWithTattooing), ""));
            }

            // On every error path brEvent.Value was never assigned, so callers tell success from
            // failure by the value, with the reason in errors.
            return brEvent;
        }

        #endregion
    }
}
