/*
 * Turns a reform entry read from an XML delivery into a breeding event, builds localized import
 * errors, and declares the error codes and reader states the reader uses. NodeReg reads its date
 * attribute from the shared _xmlReader at its current position, so the reader must already be on
 * that element. A valid date inside the breeder's presence range yields a Reform event. Anything
 * else adds an entry to the caller's error list and leaves the result without a value. CreateError
 * turns each ErrorCode into a resource-based label and an IsError flag, and NormalizeString
 * reduces text to unaccented upper-case letters and digits.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Common.DataExchange;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Reader of delivery file xml produced by VadePorc
    /// </summary>
    public partial class ImportBreedingVSIReader : IImportBreedingReader
    {
        #region Methods

        #region Reglement

        /// <summary>
        /// Loads the reglement.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <param name="female">The female.</param>
        /// <param name="pu">The pu.</param>
        /// <param name="iEventParityOrigin">The parity origin.</param>
        /// <param name="productionUnitBreeder">The production unit breeder.</param>
        /// <param name="eventDateMax">The event date max.</param>
        /// <returns></returns>
        private BusinessResult<ImportBreedingEvent> NodeReg(List<ImportBreedingError> errors, ImportBreedingStatementFemale female, ImportBreedingProductionUnitSelect pu, int iEventParityOrigin, ImportBreedingProductionUnitBreeder productionUnitBreeder, DateTime eventDateMax)
        {
            // No error is ever added to brRes. Every problem goes to the shared errors list, and
            // the only sign of failure in the returned result is that Value is not assigned.
            BusinessResult<ImportBreedingEvent> brRes = new BusinessResult<ImportBreedingEvent>();

            string strDate = _xmlReader.GetAttribute(_reg_Date);

            DateTime dtDate = new DateTime();

            // DateTime.TryParse with no provider uses the current culture, so the same attribute
            // text can parse differently under different regional settings. Empty or unparsable
            // text ends in EventDateUnknown.
            if (EnumerableHelper.IsNotNullOrEmpty(strDate) && DateTime.TryParse(strDate, out dtDate))
            {
                // The date must fall within the breeder's presence range, compared on the date
                // only and inclusive at both ends. An open range with no end date is capped by
                // eventDateMax. For example, with start day S, no end date and eventDateMax E,
                // both S and E are accepted, the day before S is rejected, and the time of day is
                // ignored.
                if (!dtDate.Equals(new DateTime()) && DateHelper.IsGreaterThanOrEqualTo(dtDate, productionUnitBreeder.PresenceRangeStartDate, DateComparisonType.DateOnly)
                    && DateHelper.IsLessThanOrEqualTo(dtDate, productionUnitBreeder.PresenceRangeEndDate ?? eventDateMax, DateComparisonType.DateOnly))
                {
                    ImportBreedingEvent evt = new ImportBreedingEvent();
                    evt.FarmId = pu.FarmId;
                    evt.CodeAnimal = female.CodeAnimal;
                    evt.BreederId = female.BreederId;
                    evt.Sex = Sex.Female;
                    evt.Birthdate = female.BirthDate;
                    // Each accepted node gets a fresh Guid, so reading the same node twice
                    // produces two distinct events.
                    evt.BreedingEventId = Guid.NewGuid();
                    evt.EventDate = dtDate;
                    // The event is a real Reform event with a fixed sorting sequence of 1 and the
                    // caller's parity origin. Animal identity and birth date come from the female;
                    // farm and production-unit ids come from pu.
                    evt.EventKind = BreedingEventKind.Reform;
                    evt.EventNature = BreedingEventNature.Event;
                    evt.SequenceNumberForSorting = 1;
                    evt.EventParityOrigin = iEventParityOrigin;
                    evt.ProductionUnitId = pu.ProductionUnitId;
                    evt.IsReal = true;
                    brRes.Value = evt;
                }
                else if (dtDate.Equals(new DateTime()))
                {
                    // Text that parses to exactly new DateTime(), midnight on 1 January of year 1,
                    // counts as no date. A null FarmId or ProductionUnitId is passed to
                    // CreateError as Guid.Empty.
                    errors.Add(CreateError(pu.FarmId ?? Guid.Empty, pu.ProductionUnitId ?? Guid.Empty, female.AdditionalNo, ImportBreedingVSIReader.ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Reform), ""));
                }
                else
                {
                    // The date parsed but lies outside the presence range. The entry carries the
                    // event kind name and the date in the current culture's short date format.
                    errors.Add(CreateError(pu.FarmId ?? Guid.Empty, pu.ProductionUnitId ?? Guid.Empty, female.AdditionalNo, ImportBreedingVSIReader.ErrorCode.EventDateError, EnumHelper.GetResourceString(BreedingEventKind.Reform), dtDate.ToString("d", CultureInfo.CurrentCulture)));
                }
            }
            else
            {
                // A missing attribute and unparsable text both get the same EventDateUnknown entry
                // as the minimum-date case.
                errors.Add(CreateError(pu.FarmId ?? Guid.Empty, pu.ProductionUnitId ?? Guid.Empty, female.AdditionalNo, ImportBreedingVSIReader.ErrorCode.EventDateUnknown, EnumHelper.GetResourceString(BreedingEventKind.Reform), ""));
            }

            return brRes;
        }

        #endregion

        /// <summary>
        /// Normalizes the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static string NormalizeString(string value)
        {
            // Null or empty input returns an empty string. The result is built one character at a
            // time and upper-cased, using the current culture, only at the end.
            string result = string.Empty;
            // This whitelist is applied after lower-casing, so upper-case input letters also pass.
            // Any character that is neither mapped below nor in this list, such as a space, hyphen
            // or apostrophe, is dropped.
            const string authorizedChar = "abcdefghijklmnopqrstuvwxyz0123456789";
            if (value.IsNotNullOrEmpty())
            {
                // Lower-casing first lets the accent tests below list only lower-case forms, so
                // 'É' becomes 'é' and then 'e'.
                string cleanValue = value.ToLower().Trim();
                for (int i = 0; i < cleanValue.Length; i++)
                {
                    char characterValue = cleanValue[i];
                    // Accented vowels and ç map to their base letter, and the currency signs € and
                    // £ map to 'e' and 'l'. For example, " Éco-Prêt 2 " becomes "ecopret2" and
                    // finally "ECOPRET2".
                    if (characterValue == 'é' || characterValue == 'è' || characterValue == 'ê' || characterValue == 'ë' || characterValue == '€')
                    {
                        result += 'e';
                    }
                    else if (characterValue == 'à' || characterValue == 'â' || characterValue == 'ä')
                    {
                        result += 'a';
                    }
                    else if (characterValue == 'î' || characterValue == 'ï')
                    {
                        result += 'i';
                    }
                    else if (characterValue == '£')
                    {
                        result += 'l';
                    }
                    else if (characterValue == 'ô' || characterValue == 'ö')
                    {
                        result += 'o';
                    }
                    else if (characterValue == 'û' || characterValue == 'ü' || characterValue == 'ù')
                    {
                        result += 'u';
                    }
                    else if (characterValue == 'ç')
                    {
                        result += 'c';
                    }
                    else if (authorizedChar.Contains(characterValue))
                    {
                        result += characterValue;
                    }
                }
            }
            return result.ToUpper(CultureInfo.CurrentCulture);
        }

        #region Error

        /// <summary>
        /// Creates the error.
        /// </summary>
        /// <param name="farmId">The farm id.</param>
        /// <param name="productionUnitId">The production unit id.</param>
        /// <param name="codeAnimal">The code animal (for a maiden gilt) or specific number (for all the other)</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="param1">The param1.</param>
        /// <param name="param2">The param2.</param>
        /// <returns></returns>
        private ImportBreedingError CreateError(Guid farmId, Guid productionUnitId, string codeAnimal, ErrorCode errorCode, string param1 = "", string param2 = "")
        {
            // param1 and param2 are trimmed before being used as format arguments of the resource
            // labels. Codes whose label takes no argument ignore them.
            param1 = param1.Trim();
            param2 = param2.Trim();

            ImportBreedingError error = new ImportBreedingError();
            error.FarmId = farmId;
            error.ProductionUnitId = productionUnitId;
            // The animal code is stored untrimmed, and null becomes an empty string; the label
            // prefix below uses a trimmed copy.
            error.AdditionalNo = codeAnimal ?? String.Empty;

            // Every ErrorCode member has a case here that picks one resource label and sets
            // IsError. IsError is true only for BaliseAni, AdditionalNoKO, NotFRAdditionalNo,
            // TattooingAdditionalNo, SexeUnknown, TattooingSex, TattooingSexDifferentFromBreeder,
            // TattooingWithoutFarrowing and TattooingNoExist; every other code gives IsError
            // false. A new member without a case would leave both Label and IsError unassigned.
            switch (errorCode)
            {
                case ErrorCode.BaliseAni:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.BaliseAni");
                    error.IsError = true;
                    break;
                case ErrorCode.AdditionalNoKO:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.AdditionalNoKO");
                    error.IsError = true;
                    break;
                case ErrorCode.NotFRAdditionalNo:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.NotFRAdditionalNo");
                    error.IsError = true;
                    break;
                case ErrorCode.TattooingAdditionalNo:
                    // Which codes read param1, both parameters or neither is fixed per case, and
                    // it must match what callers supply.
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.TattooingAdditionalNo", param1);
                    error.IsError = true;
                    break;
                case ErrorCode.BirthDateUnknow:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.BirthDateUnknow");
                    error.IsError = false;
                    break;
                case ErrorCode.EntryDateUnknow:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.EntryDateUnknow");
                    error.IsError = false;
                    break;
                case ErrorCode.SexeUnknown:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.SexeUnknown");
                    error.IsError = true;
                    break;
                case ErrorCode.TattooingSex:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.TattooingSex");
                    error.IsError = true;
                    break;
                case ErrorCode.TattooingSexDifferentFromBreeder:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.TattooingSexDifferentFromBreeder", param1);
                    error.IsError = true;
                    break;
                case ErrorCode.DoubleEvent:
                    // DoubleEvent, AdditionalNoChanged, RegisterNoChanged and EventDateError are
                    // the only codes whose labels take both parameters.
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.DoubleEvent", param1, param2);
                    error.IsError = false;
                    break;
                case ErrorCode.IgnoredProductionUnitBreeder:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.IgnoredProductionUnitBreeder");
                    error.IsError = false;
                    break;
                case ErrorCode.ProductionUnitBreederDeleted:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ProductionUnitBreederDeleted", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.AdditionalNoChanged:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.AdditionalNoChanged", param1, param2);
                    error.IsError = false;
                    break;
                case ErrorCode.RegisterNoChanged:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.RegisterNoChanged", param1, param2);
                    error.IsError = false;
                    break;
                case ErrorCode.EventDateUnknown:
                    // NodeReg passes the event kind name as param1 here; the empty param2 it sends
                    // is not used by this label.
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.EventDateUnknown", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.EventDateError:
                    // NodeReg supplies the event kind name and the rejected date, already
                    // formatted, as the two arguments.
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.EventDateError", param1, param2);
                    error.IsError = false;
                    break;
                case ErrorCode.IgnoredCovering:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.IgnoredCovering", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.UtrasonographyError:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.UtrasonographyError", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.FarrowingError:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.FarrowingError", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.TattooingWithoutFarrowing:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.TattooingWithoutFarrowing", param1);
                    error.IsError = true;
                    break;
                case ErrorCode.TattooingNoExist:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.TattooingNoExist", param1);
                    error.IsError = true;
                    break;
                case ErrorCode.WeaningKO:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.WeaningKO", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.WeaningMax:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.WeaningMax", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.WeaningError:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.WeaningError", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.WeaningWithoutNo:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.WeaningWithoutNo", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.NursingRobotKO:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.NursingRobotKO");
                    error.IsError = false;
                    break;
                case ErrorCode.DoubleArtificialWeaning:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.DoubleArtificialWeaning", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.ArtificialWeaningError:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ArtificialWeaningError", param1);
                    error.IsError = false;
                    break;
                case ErrorCode.ArtificialWeaningIgnore:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ArtificialWeaningIgnore");
                    error.IsError = false;
                    break;
                case ErrorCode.EntExitProdUnitIncohDate:
                    error.Label = ApplicationResources.Instance.GetString("Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.EntExitProdUnitIncohDate", param1);
                    error.IsError = false;
                    break;
            }

            if (codeAnimal.IsNotNullOrEmpty())
            {
                // A non-empty code prefixes the label, so code " FR12 " with label L gives "FR12:
                // L".
                error.Label = codeAnimal.Trim() + ": " + error.Label;
            }

            return error;
        }

        #endregion

        #endregion
        /// <summary>
        /// Kinds of problems reported during import. CreateError maps each one to exactly one
        /// resource label and one IsError value, matching by member rather than by position.
        /// </summary>
        internal enum ErrorCode
        {
            BaliseAni,
            AdditionalNoKO,
            NotFRAdditionalNo,
            TattooingAdditionalNo,
            BirthDateUnknow,
            EntryDateUnknow,
            SexeUnknown,
            TattooingSex,
            TattooingSexDifferentFromBreeder,
            DoubleEvent,
            IgnoredProductionUnitBreeder,
            ProductionUnitBreederDeleted,
            AdditionalNoChanged,
            RegisterNoChanged,
            EventDateUnknown,
            EventDateError,
            IgnoredCovering,
            UtrasonographyError,
            FarrowingError,
            TattooingWithoutFarrowing,
            TattooingNoExist,
            WeaningKO,
            WeaningMax,
            WeaningError,
            WeaningWithoutNo,
            NursingRobotKO,
            DoubleArtificialWeaning,
            ArtificialWeaningError,
            ArtificialWeaningIgnore,
            EntExitProdUnitIncohDate
        }

        /// <summary>
        /// Header is 0 and each later member takes the next integer, so inserting a member
        /// renumbers every member after it. Each state from ProductionUnit through Other has a
        /// matching End state; Header, VSI and End have none.
        /// </summary>
        internal enum VSIReadState
        {
            Header = 0,
            VSI,
            ProductionUnit,
            Ani,
            BrAni,
            InfoCIA,
            Identification,
            Entry,
            Heat,
            EarTagNo,
            Output,
            Cycle,
            Covering,
            CoveringBoar,
            Ultrasonography,
            Farrowing,
            Tattooing,
            Abortion,
            Weaning,
            Weight,
            Weight2,
            NursingRobot,
            Other,
            EndProductionUnit,
            EndAni,
            EndBrAni,
            EndInfoCIA,
            EndIdentification,
            EndEntry,
            EndHeat,
            EndEarTagNo,
            EndOutput,
            EndCycle,
            EndCovering,
            EndCoveringBoar,
            EndUltrasonography,
            EndFarrowing,
            EndTattooing,
            EndAbortion,
            EndWeaning,
            EndWeight,
            EndWeight2,
            EndNursingRobot,
            EndOther,
            End
        }
    }
}
