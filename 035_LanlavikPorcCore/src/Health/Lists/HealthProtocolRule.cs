using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Projections;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary> 
    /// Rules for <see cref="HealthProtocol"/>
    /// </summary>
    public static class HealthProtocolRule
    {
        #region Validation methods

        /// <summary> 
        /// Check unicity of the name of the protocol within the plan of preventative health care
        /// </summary>
        /// <param name="currentProtocol">currentProtocol</param>
        /// <param name="protocols">protocols</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckUnicityName(HealthProtocol currentProtocol, List<HealthProtocol> protocols)
        {
            BusinessResult result = new BusinessResult();

            // Both names are upper-cased in the current culture, so the comparison ignores case:
            // "Vax A" and "VAX a" collide. A null or empty name skips the check entirely. Any
            // match raises the error, including the protocol itself, so passing a list that
            // contains currentProtocol flags its own name.
            if (!currentProtocol.Name.IsNullOrEmpty() && protocols.FirstOrDefault(
                item => string.Equals(item.Name.ToUpper(CultureInfo.CurrentCulture), currentProtocol.Name.ToUpper(CultureInfo.CurrentCulture)))!=null)
            {
                // The violation is bound to the Name property through the expression, so the form
                // can show it beside that field.
                result.AddError(() => currentProtocol.Name, BusinessErrorKindsCore.Health.ProtocolNameUnicity, "Core.Health.Lists.InputHealthProtocolForm.ProtocolNameUnicity");
            }
            return result;
        }

        /// <summary>
        /// Checks the protocol.
        /// </summary>
        /// <param name="protocol">The protocol.</param>
        /// <param name="preferenceLimit">The preference limit.</param>
        /// <returns> <see cref="BusinessResult"/> </returns>
        public static BusinessResult CheckProtocol(HealthProtocol protocol, PreferenceLimit preferenceLimit)
        {
            // The checks below do not return early; each one adds its own violation, so a protocol
            // with no name and no lines reports both problems in one result.
            BusinessResult result = new BusinessResult();

            // Whitespace-only names count as missing here, unlike CheckUnicityName, which only
            // skips null or empty names.
            if (string.IsNullOrWhiteSpace(protocol.Name))
            {
                result.AddError(() => protocol.Name, Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolNameMandatory, "Core.Health.Lists.InputHealthProtocolForm.NameMandatory");
            }

            // A treatment day is required only when no line carries a fixed ScheduleDate. For
            // example, a protocol whose lines are all scheduled on events or annual dates, with
            // TreatmentDay null, gets this error; one line with a ScheduleDate is enough to waive
            // it.
            if (!protocol.TreatmentDay.HasValue)
            {
                if (protocol.ProtocolVeterinaryProducts == null || protocol.ProtocolVeterinaryProducts.FirstOrDefault(item => item.ScheduleDate.HasValue) == null)
                {
                    result.AddError(() => protocol.TreatmentDay, Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolTreatmentDayMandatory, "Core.Health.Lists.InputHealthProtocolForm.TreatmentDayMandatory");
                }
            }

            // This violation has no property expression, so it is reported against the protocol as
            // a whole rather than a field.
            if (protocol.ProtocolVeterinaryProducts == null || protocol.ProtocolVeterinaryProducts.Count == 0)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolLineProductsMandatory, "Core.Health.Lists.InputHealthProtocolForm.LineProductsMandatory");
            }

            // The event-day and parity checks both index into the lines, so they only run when at
            // least one line exists.
            if(protocol.ProtocolVeterinaryProducts != null && protocol.ProtocolVeterinaryProducts.Any())
            { 
                result.Merge(HealthProtocolRule.CheckPopulationEventsDayCompatibility(protocol, preferenceLimit));

                // The parity rule applies only to sow protocols that restrict parities; other
                // populations, or an empty parity list, skip it.
                if (protocol.ParityList != null && protocol.ParityList.Any() && protocol.Population == HealthProtocolPopulation.Sows)
                {
                    // The warning fires only when every line is scheduled on BirthDate: two
                    // BirthDate lines give a count of 2 equal to 2 and warn, while adding one Heat
                    // line makes it 2 of 3 and no warning is raised. This is a warning, so it does
                    // not block the protocol the way an error would.
                    if (protocol.ProtocolVeterinaryProducts.Where(item => item.ScheduleEventKind.HasValue && item.ScheduleEventKind.Value == HealthProtocolEventKind.BirthDate).ToList().Count == protocol.ProtocolVeterinaryProducts.Count)
                    {
                        result.AddWarning(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolParityEventsIncompatibility, "Core.Health.Lists.InputHealthProtocolForm.ParityEventsIncompatibility");
                    }
                }
            }
            return result;
        }


        /// <summary> 
        /// Check population events day compatibility.
        /// </summary>
        /// <param name="protocol">protocol</param>
        /// <param name="preferenceLimit">The preference limit.</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckPopulationEventsDayCompatibility(HealthProtocol protocol, PreferenceLimit preferenceLimit)
        {
            // The limit is checked before the loop, so the exception is thrown even for a protocol
            // whose lines would not need it. The protocol's line list itself must be non-null;
            // CheckProtocol only calls this after checking that.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            BusinessResult result = new BusinessResult();

            // Lines are walked by index, and each violation names its line's
            // ScheduleEventDayNumber through the list indexer in the property expression.
            for (int i = 0; i < protocol.ProtocolVeterinaryProducts.Count; i++)
            {
                HealthProtocolVeterinaryProduct projectionLine = protocol.ProtocolVeterinaryProducts[i];
                // Lines without an event kind are scheduled by fixed or annual date and have no
                // day offset to check.
                if (projectionLine.ScheduleEventKind != null)
                {
                    // Suckling piglets get their own rules tied to farrowing and weaning; all
                    // other populations go to the else branch.
                    if(protocol.Population == HealthProtocolPopulation.SucklingPiglets)
                    {
                        // Because && binds tighter than ||, this reads as (Farrowing and day < 0)
                        // or (WeaningPiglets and day > 0), both under a non-null day. So Farrowing
                        // -2 or WeaningPiglets +3 is rejected, while Farrowing +5 or
                        // WeaningPiglets -4 passes.
                        if (projectionLine.ScheduleEventDayNumber != null && (projectionLine.ScheduleEventKind.Value == HealthProtocolEventKind.Farrowing && projectionLine.ScheduleEventDayNumber < 0 || projectionLine.ScheduleEventKind.Value == HealthProtocolEventKind.WeaningPiglets && projectionLine.ScheduleEventDayNumber > 0))
                        {
                            result.AddError(() => protocol.ProtocolVeterinaryProducts[i].ScheduleEventDayNumber, Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolSucklingPigletsEventsDayIncompatibility, "Core.Health.Lists.InputHealthProtocolForm.SucklingPigletsEventsDayIncompatibility");
                        }
                        // A Farrowing offset may not exceed the maximum weaning age. With
                        // WeaningPigletsAgeMax 28, day 30 is rejected and day 28 passes; a null
                        // limit becomes int.MaxValue, so nothing is rejected, and a null day
                        // compares as false.
                        if (projectionLine.ScheduleEventKind.Value == HealthProtocolEventKind.Farrowing
                            && projectionLine.ScheduleEventDayNumber > (preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue))
                        {
                            // The limit value, or int.MaxValue when it is null, is passed as a
                            // message argument for the text.
                            result.AddError(() => protocol.ProtocolVeterinaryProducts[i].ScheduleEventDayNumber, Porc.Core.BusinessErrorKindsCore.Health.ProtocolSucklingPigletsEventsDayWeaningPigletsAgeMaxIncompatibility, "Core.Health.Lists.InputHealthProtocolForm.SucklingPigletsEventsDayWeaningPigletsAgeMaxIncompatibility", preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue);
                        }
                        // A WeaningPiglets offset is negated before it is compared, so day -30
                        // becomes 30, and with a limit of 28 it is rejected. A null day stays
                        // null, and the lifted comparison is then false, so it raises no error.
                        if(projectionLine.ScheduleEventKind.Value == HealthProtocolEventKind.WeaningPiglets
                            && (projectionLine.ScheduleEventDayNumber == null ? null : projectionLine.ScheduleEventDayNumber * -1) > (preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue))
                        {
                            // Same error kind as the Farrowing case, but a second message key is
                            // used for the weaning direction.
                            result.AddError(() => protocol.ProtocolVeterinaryProducts[i].ScheduleEventDayNumber, Porc.Core.BusinessErrorKindsCore.Health.ProtocolSucklingPigletsEventsDayWeaningPigletsAgeMaxIncompatibility, "Core.Health.Lists.InputHealthProtocolForm.SucklingPigletsEventsDayWeaningPigletsAgeMaxIncompatibility2", preferenceLimit.WeaningPigletsAgeMax ?? int.MaxValue);
                        }
                    }
                    else
                    { 
                        // For these events, an offset before the event is not allowed in any
                        // non-piglet population: for example Heat -1 is rejected, while Heat 0 or
                        // +3 passes. Farrowing, WeaningPiglets and CatchingUp are not in this
                        // list.
                        if (projectionLine.ScheduleEventKind == HealthProtocolEventKind.BirthDate || projectionLine.ScheduleEventKind == HealthProtocolEventKind.EntryDate
                            || projectionLine.ScheduleEventKind == HealthProtocolEventKind.Heat || projectionLine.ScheduleEventKind == HealthProtocolEventKind.Ultrasound
                            || projectionLine.ScheduleEventKind == HealthProtocolEventKind.Abortion)
                        {
                            // A null day number is treated as no offset and passes.
                            if (projectionLine.ScheduleEventDayNumber != null && projectionLine.ScheduleEventDayNumber < 0)
                            {
                                // The event kind's resource text is passed as a message argument
                                // so the message can name the event.
                                result.AddError(() => protocol.ProtocolVeterinaryProducts[i].ScheduleEventDayNumber, Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolPopulationEventsDayIncompatibility, "Core.Health.Lists.InputHealthProtocolForm.PopulationEventsDayIncompatibility", EnumHelper.GetResourceString(projectionLine.ScheduleEventKind));
                                // The continue stops the breeding-male rule below from adding a
                                // second, identical error for the same line.
                                continue;
                            }
                        }

                        // For breeding males every event kind refuses negative offsets, including
                        // CatchingUp, which the list above does not cover: CatchingUp -1 is
                        // rejected only for this population.
                        if (protocol.Population == HealthProtocolPopulation.BreedingMales)
                        {
                            if (projectionLine.ScheduleEventDayNumber != null && projectionLine.ScheduleEventDayNumber < 0)
                            {
                                result.AddError(() => protocol.ProtocolVeterinaryProducts[i].ScheduleEventDayNumber, Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolPopulationEventsDayIncompatibility, "Core.Health.Lists.InputHealthProtocolForm.PopulationEventsDayIncompatibility", EnumHelper.GetResourceString(projectionLine.ScheduleEventKind));
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Récupère la liste des éventements pour un traitement sanitaire planifié en fonction de la population.
        /// </summary>
        /// <param name="population">Population dont il faut récupérer les évènements</param>
        /// <returns>Liste des évènements possibles</returns>
        public static List<HealthProtocolEventKind> GetEventKinds(HealthProtocolPopulation population)
        {
            // A fresh list is returned on each call, so callers may change it without affecting
            // later calls.
            List<HealthProtocolEventKind> results = new List<HealthProtocolEventKind>();
            // Group, and any population not listed, falls through the switch and gets an empty
            // list. For each listed population, the kinds come back in the fixed order written in
            // its case.
            switch (population)
            {
                case HealthProtocolPopulation.Gilts:
                    results.AddRange(new List<HealthProtocolEventKind> { HealthProtocolEventKind.BirthDate, HealthProtocolEventKind.EntryDate });
                    break;
                case HealthProtocolPopulation.Sows:
                    results.AddRange(new List<HealthProtocolEventKind> { HealthProtocolEventKind.BirthDate, HealthProtocolEventKind.EntryDate, HealthProtocolEventKind.Heat, HealthProtocolEventKind.CatchingUp, HealthProtocolEventKind.Ultrasound, HealthProtocolEventKind.Abortion, HealthProtocolEventKind.Farrowing, HealthProtocolEventKind.WeaningPiglets });
                    break;
                case HealthProtocolPopulation.BreedingMales:
                    results.AddRange(new List<HealthProtocolEventKind> { HealthProtocolEventKind.BirthDate, HealthProtocolEventKind.EntryDate, HealthProtocolEventKind.CatchingUp });
                    break;
                case HealthProtocolPopulation.SucklingPiglets:
                    results.AddRange(new List<HealthProtocolEventKind> { HealthProtocolEventKind.Farrowing, HealthProtocolEventKind.WeaningPiglets });
                    break;
            }
            return results;
        }

        /// <summary> 
        /// Check protocol vet product.
        /// </summary>
        /// <param name="veterinaryProduct">veterinaryProduct</param>
        /// <param name="healthUnit">healthUnit</param>
        /// <param name="therapeuticClass">therapeuticClass</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolVeterinaryProduct(
            HealthProtocolVeterinaryProduct veterinaryProduct, HealthUnit healthUnit, TherapeuticClass therapeuticClass)
        {
            // Each field check runs on its own and its violations are moved onto that field's
            // property, so one call can report the product, dose, unit, duration and other fields
            // together.
            BusinessResult result = new BusinessResult();

            // Calls the Guid overload below, which only reports an unset product.
            BusinessResult totalCheckVeterinaryProduct = CheckProtocolVeterinaryProduct(veterinaryProduct.VeterinaryProductId);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.VeterinaryProductId, totalCheckVeterinaryProduct));

            BusinessResult totalCheckDoseLevel = CheckProtocolDoseLevel(veterinaryProduct.DoseLevel);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.DoseLevel, totalCheckDoseLevel));

            BusinessResult totalCheckHealthUnit = CheckProtocolCheckHealthUnit(veterinaryProduct.HealthUnitId);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.HealthUnitId, totalCheckHealthUnit));

            // The unit-factor check needs the resolved HealthUnit, since whether a factor is
            // required depends on that unit's input kind.
            BusinessResult totalCheckUnitFactor = CheckProtocolCheckUnitFactor(veterinaryProduct.UnitFactorId, healthUnit);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.UnitFactorId, totalCheckUnitFactor));

            BusinessResult totalCheckDuration = CheckProtocolCheckDuration(veterinaryProduct.Duration);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.Duration, totalCheckDuration));

            // The interval rule sees both interval and duration, and the target property depends
            // on which rule failed.
            BusinessResult totalCheckMedicationInterval = CheckProtocolMedicationInterval(veterinaryProduct.MedicationInterval, veterinaryProduct.Duration, therapeuticClass);
            // When the interval check reports VeterinaryProductDurationWrong, the whole result is
            // attached to Duration; otherwise it is attached to MedicationInterval. A result that
            // holds both kinds therefore lands entirely on Duration.
            if (totalCheckMedicationInterval.HasViolations(BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong))
            {
                result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.Duration, totalCheckMedicationInterval));
            }
            else
            {
                result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.MedicationInterval, totalCheckMedicationInterval));
            }

            BusinessResult totalCheckAdministrationRoute = CheckProtocolAdministrationRoute(veterinaryProduct.AdministrationRouteId);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.AdministrationRouteId, totalCheckAdministrationRoute));

            BusinessResult totalCheckWithDrawalPeriod = CheckProtocolCheckWithDrawalPeriod(veterinaryProduct.WithdrawalPeriod);
            result.Merge(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => veterinaryProduct.WithdrawalPeriod, totalCheckWithDrawalPeriod));

            return result;
        }

        /// <summary> 
        /// Check protocol vet product.
        /// </summary>
        /// <param name="veterinaryProductId">veterinaryProductId</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolVeterinaryProduct(Guid veterinaryProductId)
        {
            BusinessResult result = new BusinessResult();
            // The product id is a plain Guid, so the only missing case this can catch is an unset
            // id.
            if (Lanlavik.GuidHelper.IsNullOrEmpty(veterinaryProductId))
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolVeterinaryProductMandatory,
                    "Core.Health.Lists.InputHealthProtocolForm.VeterinaryProductMandatory");
            }
            return result;
        }

        /// <summary> 
        /// Check protocol dose level
        /// </summary>
        /// <param name="doseLevel"> doseLevel </param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolDoseLevel(decimal? doseLevel)
        {
            BusinessResult result = new BusinessResult();
            // A zero dose counts as missing, just like null; a negative dose is not rejected here.
            if (doseLevel == null || doseLevel == 0)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolDoseLevelMandatory, "Core.Health.Lists.InputHealthProtocolForm.DoseLevelMandatory");
            }
            return result;
        }

        /// <summary> 
        /// Check protocol health unit
        /// </summary>
        /// <param name="healthUnitId"> healthUnitId </param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolCheckHealthUnit(int? healthUnitId)
        {
            BusinessResult result = new BusinessResult();
            // Only null is rejected; any id value is accepted without a lookup.
            if (healthUnitId == null)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.VeterinaryProductHealthUnitMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductHealthUnitMandatory");
            }
            return result;
        }

        /// <summary> 
        /// Check protocol unitFactor
        /// </summary>
        /// <param name="unitFactorId"> unitFactorId </param>
        /// <param name="healthUnit"> healthUnit </param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolCheckUnitFactor(int? unitFactorId, HealthUnit healthUnit)
        {
            BusinessResult result = new BusinessResult();
            // A unit factor is required only when the unit is known and its InputUnitFactor is
            // FactorToEnter. A null unit, or a unit of another input kind, never requires one.
            if (healthUnit != null && unitFactorId == null && healthUnit.InputUnitFactor == Lanlavik.Porc.Core.Health.HealthInputKind.FactorToEnter)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.VeterinaryProductUnitFactorIdMandatory, "Core.Health.Lists.InputVeterinaryProductForm.VeterinaryProductUnitFactorIdMandatory");
            }
            return result;
        }

        /// <summary> 
        /// Check protocol duration.
        /// </summary>
        /// <param name="duration">duration</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolCheckDuration(int? duration)
        {
            BusinessResult result = new BusinessResult();
            // Only null is rejected, so a duration of 0 passes.
            if (duration == null)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolDurationMandatory, "Core.Health.Lists.InputHealthProtocolForm.DurationMandatory");
            }
            return result;
        }

        /// <summary> 
        /// Check protocol withDrawalPeriod.
        /// </summary>
        /// <param name="withDrawalPeriod">withDrawalPeriod </param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolCheckWithDrawalPeriod(int? withDrawalPeriod)
        {
            BusinessResult result = new BusinessResult();
            // Only null is rejected, so a withdrawal period of 0 passes.
            if (withDrawalPeriod == null)
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolWithDrawalPeriodMandatory, "Core.Health.Lists.InputHealthProtocolForm.WithDrawalPeriodMandatory");
            }
            return result;
        }

        /// <summary> 
        /// Check protocol medicationInterval.
        /// </summary>
        /// <param name="medicationInterval">medicationInterval</param>
        /// <param name="duration">duration</param>
        /// <param name="therapeuticClass">therapeuticClass</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolMedicationInterval(int? medicationInterval, int? duration, TherapeuticClass therapeuticClass)
        {
            BusinessResult result = new BusinessResult();
            // Without a therapeutic class, the empty result is returned and the interval is not
            // checked at all. Otherwise the result from VeterinaryProductRule replaces the empty
            // one instead of being merged into it.
            if (therapeuticClass != null)
            {
                result = VeterinaryProductRule.CheckMedicationInterval(therapeuticClass.IsVaccine, medicationInterval, duration);
            }
            return result;
        }

        /// <summary> 
        /// Check protocol administrationRouteId.
        /// </summary>
        /// <param name="administrationRouteId">administrationRouteId</param>
        /// <returns><see cref="BusinessResult"/></returns>
        public static BusinessResult CheckProtocolAdministrationRoute(string administrationRouteId)
        {
            BusinessResult result = new BusinessResult();
            // Null and empty ids are rejected alike; a whitespace-only id passes this check.
            if (string.IsNullOrEmpty(administrationRouteId))
            {
                result.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.ProtocolAdministrationRouteMandatory, "Core.Health.Lists.InputHealthProtocolForm.AdministrationRouteMandatory");
            }
            return result;
        }
        #endregion

        #region Methods

        /// <summary> 
        /// Get protocol veterinary products label .
        /// </summary>
        /// <param name="protocolVeterinaryProducts"> protocolVeterinaryProducts</param>
        /// <returns><see cref="string"/></returns>
        public static string GetProtocolVeterinaryProductsLabel(List<HealthProtocolVeterinaryProduct> protocolVeterinaryProducts)
        {
            // The list itself must be non-null; an empty list yields an empty label.
            if (protocolVeterinaryProducts == null)
            {
                throw new ArgumentNullException("protocolVeterinaryProducts");
            }
            string result = string.Empty;
            // Used only as a set of product ids already written (key and value are the same), so
            // each product appears once in the label, at the position of its first line.
            Dictionary<Guid, Guid> existVeterinaryProducts = new Dictionary<Guid, Guid>();
            for (int i = 0; i < protocolVeterinaryProducts.Count; i++)
            {
                HealthProtocolVeterinaryProduct protocolVeterinaryProduct = protocolVeterinaryProducts[i];
                // The first line of a product writes the product name and opens the schedule list;
                // later lines of the same product are skipped here because they are written as
                // productViews.
                if (!existVeterinaryProducts.ContainsKey(protocolVeterinaryProduct.VeterinaryProductId))
                {
                    result += protocolVeterinaryProduct.VeterinaryProductName;

                    // The other lines for the same product, excluding this one by Id and ordered
                    // by Id, so their schedules follow the first line's schedule in a stable
                    // order.
                    List<HealthProtocolVeterinaryProduct> productViews =
                        protocolVeterinaryProducts.FindAll(item => Lanlavik.GuidHelper.IsEqual(item.VeterinaryProductId, protocolVeterinaryProduct.VeterinaryProductId) && item.Id != protocolVeterinaryProduct.Id).OrderBy(item => item.Id).ToList();

                    // A schedule is written only if the line has some schedule field; a line with
                    // none adds just the product name.
                    if (protocolVeterinaryProduct.ScheduleEventKind != null || protocolVeterinaryProduct.ScheduleEventDayNumber != null
                    || protocolVeterinaryProduct.ScheduleAnnual != null || protocolVeterinaryProduct.ScheduleDate != null)
                    {
                        result += " (";
                        // The schedule pieces are joined with no separator between them: event
                        // kind text, then the signed day offset ("+3" for positive values, a space
                        // before 0 or a negative value, which keeps its own minus sign), then the
                        // short day label, then the annual date, then the fixed date. Each
                        // schedule ends with " ; ".
                        result += (protocolVeterinaryProduct.ScheduleEventKind == null ? ""
                            : EnumHelper.GetResourceString(protocolVeterinaryProduct.ScheduleEventKind.Value))
                            + (protocolVeterinaryProduct.ScheduleEventDayNumber == null ? "" : (protocolVeterinaryProduct.ScheduleEventDayNumber > 0 ? " +" : " ") + protocolVeterinaryProduct.ScheduleEventDayNumber.Value.ToString(CultureInfo.InvariantCulture))
                            + (protocolVeterinaryProduct.ScheduleEventDayNumber == null ? "" : " " + ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthProtocolForm.ShortDayLabel"))
                            + (protocolVeterinaryProduct.ScheduleAnnual == null || string.Equals(protocolVeterinaryProduct.ScheduleAnnual, string.Empty) ? ""
                            : protocolVeterinaryProduct.ScheduleAnnual.Substring(0, 2) + "/" + protocolVeterinaryProduct.ScheduleAnnual.Substring(2, 2))
                            + (protocolVeterinaryProduct.ScheduleDate == null ? ""
                            : protocolVeterinaryProduct.ScheduleDate.Value.ToString("d", CultureInfo.CurrentCulture))
                            + " ; ";
                    }

                    // No other line for this product, so the schedule list, if any, is closed at
                    // once.
                    if (productViews == null || productViews.Count == 0)
                    {

                        if (protocolVeterinaryProduct.ScheduleEventKind != null ||
                            protocolVeterinaryProduct.ScheduleEventDayNumber != null ||
                            protocolVeterinaryProduct.ScheduleAnnual != null ||
                            protocolVeterinaryProduct.ScheduleDate != null)
                        {
                            // The trailing " ; " of the last schedule is replaced by ")", giving
                            // "Name (schedule)".
                            if (string.Equals(result.Substring(result.Length - 3), " ; "))
                            {
                                result = result.Substring(0, result.Length - 3);
                            }

                            result += ")";
                        }
                        // The separator between products is added unless the label already ends
                        // with one; a product with no schedule gets "Name ; ".
                        result += string.Equals(result.Substring(result.Length - 3), " ; ") ? "" : " ; ";
                    }
                    else
                    {
                        // Every other schedule of the same product is appended inside the same
                        // parentheses.
                        for (int j = 0; j < productViews.Count; j++)
                        {
                            HealthProtocolVeterinaryProduct productView = productViews[j];

                            // Lines of this product with no schedule field add nothing.
                            if (productView.ScheduleEventKind != null || productView.ScheduleEventDayNumber != null
                                || productView.ScheduleAnnual != null || productView.ScheduleDate != null)
                            {
                                // If the label does not end with " ; ", no parenthesis is open yet
                                // (the first line had no schedule), so one is opened here;
                                // otherwise the first line's open list is continued.
                                if (!string.Equals(result.Substring(result.Length - 3), " ; "))
                                {
                                    result += " (";
                                }

                                // Same layout as the first line: event text, signed offset, day
                                // label, "dd/MM" annual date and short date, ending with " ; ".
                                result += (productView.ScheduleEventKind == null ? ""
                                    : EnumHelper.GetResourceString(productView.ScheduleEventKind.Value))
                                    + (productView.ScheduleEventDayNumber == null ? "" : (productView.ScheduleEventDayNumber > 0 ? " +" : " ") + productView.ScheduleEventDayNumber.Value.ToString(CultureInfo.InvariantCulture))
                                    + (productView.ScheduleEventDayNumber == null ? "" : " " + ApplicationResources.Instance.GetString("Core.Health.Lists.InputHealthProtocolForm.ShortDayLabel"))
                                    + (productView.ScheduleAnnual == null || string.Equals(productView.ScheduleAnnual, string.Empty) ? ""
                                    : productView.ScheduleAnnual.Substring(0, 2) + "/" + productView.ScheduleAnnual.Substring(2, 2))
                                    + (productView.ScheduleDate == null ? ""
                                    : productView.ScheduleDate.Value.ToString("d", CultureInfo.CurrentCulture))
                                    + " ; ";
                            }
                        }
                        // The last " ; " becomes ") ; " to close the list. If nothing was appended
                        // (no line had a schedule), only the separator is added after the name.
                        if (string.Equals(result.Substring(result.Length - 3), " ; "))
                        {
                            result = result.Substring(0, result.Length - 3);
                            result += ")";
                            result += " ; ";
                        }
                        else
                        {
                            result += " ; ";
                        }
                    }
                    // Marks the product as written so its later lines in the outer loop are
                    // skipped.
                    existVeterinaryProducts.Add(
                        protocolVeterinaryProduct.VeterinaryProductId, protocolVeterinaryProduct.VeterinaryProductId);
                }
            }
            // The label's final separator is cut by dropping its last two characters, so "A ; B ;
            // " becomes "A ; B " with the space before the semicolon kept. The length check
            // protects the Substring when the label is empty.
            if (result.Length >= 3 && string.Equals(result.Substring(result.Length - 3), " ; "))
            {
                result = result.Substring(0, result.Length - 2);
            }
            return result;
        }

        /// <summary> 
        /// Get treatment day
        /// </summary>
        /// <param name="population"> population  </param>
        /// <param name="isBatchTreatment"> isBatchTreatment  </param>
        /// <param name="isVaccine"> isVaccine  </param>
        /// <param name="preferenceVaccineDay"> preferenceVaccineDay  </param>
        /// <returns>The treatment day</returns> 
        public static HealthProtocolTreatmentDay? GetTreatmentDay(HealthProtocolPopulation population, bool isBatchTreatment, bool isVaccine, HealthProtocolTreatmentDay preferenceVaccineDay)
        {
            // Stays null for populations with no case below, such as Group.
            HealthProtocolTreatmentDay? treatmentDay = null;
            switch (population)
            {
                case HealthProtocolPopulation.Sows:
                case HealthProtocolPopulation.SucklingPiglets:
                    // For sows and suckling piglets the preferred vaccine day applies only to
                    // batch vaccinations. The two tests are exact complements, so exactly one of
                    // them assigns: batch and vaccine gives the preference, and any other
                    // combination gives None.
                    if (isBatchTreatment && isVaccine)
                    {
                        treatmentDay = preferenceVaccineDay;
                    }
                    if (!isBatchTreatment || !isVaccine)
                    {
                        treatmentDay = HealthProtocolTreatmentDay.None;
                    }
                    break;
                // Gilt vaccines use the preferred day whether or not the treatment is by batch.
                case HealthProtocolPopulation.Gilts:
                    if (isVaccine)
                    {
                        treatmentDay = preferenceVaccineDay;
                    }
                    else
                    {
                        treatmentDay = HealthProtocolTreatmentDay.None;
                    }
                    break;
                // Breeding males never get a fixed weekday.
                case HealthProtocolPopulation.BreedingMales:
                    treatmentDay = HealthProtocolTreatmentDay.None;
                    break;
            }
            return treatmentDay;
        }

        /// <summary> 
        /// Get scheduleAnnual at planned date .
        /// </summary>
        /// <param name="scheduleAnnualDate"> scheduleAnnualDate </param>
        /// <returns><see cref="string"/></returns>
        public static string GetScheduleAnnual(DateTime? scheduleAnnualDate)
        {
            if (scheduleAnnualDate.HasValue)
            {
                // The day comes first, then the month, each padded to two digits: 5 March gives
                // "0503", and 25 December gives "2512". GetScheduleAnnualDate and the label code
                // read the string in this order.
                return scheduleAnnualDate.Value.Day.ToString(CultureInfo.CurrentCulture).PadLeft(2, '0') +
                       scheduleAnnualDate.Value.Month.ToString(CultureInfo.CurrentCulture).PadLeft(2, '0');
            }
            // A null date gives null, which GetScheduleAnnualDate turns back into null.
            return null;
        }

        /// <summary> 
        /// Get scheduleAnnualDate 
        /// </summary>
        /// <param name="scheduleAnnual"> scheduleAnnual </param>
        /// <returns><see cref="DateTime"/></returns>
        public static DateTime? GetScheduleAnnualDate(string scheduleAnnual)
        {
            // Null or empty input means no annual schedule.
            if (string.IsNullOrEmpty(scheduleAnnual))
            {
                return null;
            }
            DateTime? result = null;
            int day;
            int month;
            // The first two characters are the day and everything after them is the month, so
            // "0503" parses to day 5 and month 3. If either parse fails, the result stays null.
            if (int.TryParse(scheduleAnnual.Substring(0, 2), out day) && int.TryParse(scheduleAnnual.Substring(2), out month))
            {
                // The search starts in the current year, and the result is the next occurrence
                // that is not earlier than today.
                int year = DateTime.Today.Year;
                // 29 February exists only in leap years, so it gets a loop that moves forward year
                // by year.
                if (day == 29 && month == 2)
                {
                    // Each pass tries one year. A year without 29 February throws, and one whose
                    // date is already past is also rejected, so the year is bumped in both cases.
                    // For example, with today in mid-2023, 2023 throws, and 2024-02-29 is valid
                    // and not past, so it is returned.
                    while (result == null)
                    {
                        try
                        {
                            // The constructor throws for a year without 29 February, which the
                            // catch turns into a move to the next year.
                            result = new DateTime(year, month, day);
                        }
                        catch
                        {
                            result = null;
                            year++;
                        }

                        if (result != null && DateHelper.IsLessThan(result.Value, DateTime.Today))
                        {
                            result = null;
                            year++;
                        }
                    }
                }
                else
                {
                    // Any other invalid pair, such as day 31 and month 4, throws here and leaves
                    // the result null.
                    try
                    {
                        result = new DateTime(year, month, day);
                    }
                    catch
                    {
                        result = null;
                    }

                    // A date already past this year moves to the same day next year: with today 1
                    // June 2024, "1503" gives 15 March 2024, which is past, so the result is 15
                    // March 2025.
                    if (result != null && DateHelper.IsLessThan(result.Value, DateTime.Today))
                    {
                        result = new DateTime(year + 1, month, day);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode de calcul du projectionneur pour les protocoles sanitaires planifiés
        /// </summary>
        /// <param name="breedingEvents">Dictionnaire des évènements de la période sélectionnée</param>
        /// <param name="batches">Dictionnaire des bandes de la période sélectionnée</param>
        /// <param name="batchesManagementMode">Mode de gestion des bandes</param>
        /// <param name="protocols">Dictionnaire des protocoles sanitaires</param>
        /// <param name="breederHealthTreatments">Dictionnaire des soins sanitaires</param>
        /// <param name="femaleProjectedHealthTreatments">Dictionnaire des soins sanitaires projetés pour les truies</param>
        /// <param name="breeders">Dictionnaire des reproducteurs</param>
        /// <param name="filter">Critères du projectionneur</param>
        /// <param name="preferenceAverageValue">Valeurs moyennes des préférences</param>
        /// <param name="preferenceLimit">Limites des préférences</param>
        /// <param name="isPigletTreatment">Si traitement de porcelets ou non</param>
        /// <param name="pigletMortalities">Dictionnaire des mortalité des porcelets</param>
        /// <param name="today">Date du jour</param>
        /// <param name="farrowings">Dictionnaire des parturitions</param>
        /// <param name="weanings">Dictionnaire des sevrages réguliers</param>
        /// <param name="adoptiveWeanings">Dictionnaire des sevrages des porcelets d'allaitement</param>
        public static void HealthProtocolProjectionEngine(Dictionary<Guid, List<BreedingEvent>> breedingEvents,
            Dictionary<Guid, Batch> batches, BatchesManagementMode batchesManagementMode,
            Dictionary<Guid, HealthProtocol> protocols,
            Dictionary<string, ProjectionHealthTreatment> breederHealthTreatments,
            Dictionary<Guid, List<ProjectionHealthTreatment>> femaleProjectedHealthTreatments,
            Dictionary<Guid, HealthProtocolBreeder> breeders, HealthProjectionFilter filter,
            PreferenceAverageValue preferenceAverageValue, PreferenceLimit preferenceLimit,
            bool isPigletTreatment, Dictionary<Guid, List<PigletMortalityValue>> pigletMortalities,
            DateTime today, Dictionary<Guid, ProjectionHealthFarrowing> farrowings,
            Dictionary<Guid, ProjectionHealthWeaning> weanings, Dictionary<Guid, ProjectionHealthAdoptiveWeaning> adoptiveWeanings)
        {
            // Only breeders that have events are projected, and every key here must also be in
            // breeders, because the indexer below throws otherwise.
            foreach (var breederId in breedingEvents.Keys)
            {
                HealthProtocolBreeder breeder = breeders[breederId];

                // The accumulator for the current parity's event dates, which is replaced at each
                // parity change.
                HealthProtocolProjectionEventData eventData = new HealthProtocolProjectionEventData();
                // The female's own list is created on first use and kept in the shared dictionary,
                // so the caller can read it after the run.
                if (!femaleProjectedHealthTreatments.ContainsKey(breederId))
                {
                    femaleProjectedHealthTreatments.Add(breederId, new List<ProjectionHealthTreatment>());
                }
                var femaleTreatments = femaleProjectedHealthTreatments[breederId];
                // parityLactations holds the current parity's lactations and is reset with
                // eventData; farrowingLactations gathers all of them for the breeder and is used
                // once at the end for the physiological stage.
                List<HealthProtocolProjectionParityLactation> parityLactations = new List<HealthProtocolProjectionParityLactation>();
                List<HealthProtocolProjectionParityLactation> farrowingLactations = new List<HealthProtocolProjectionParityLactation>();
                // Starts as null, so the first event always counts as a parity change and flushes
                // an empty accumulator with a null parity before any data is recorded.
                int? eventParity = null;
                Guid? lastLocalizationId = null;
                foreach (var breedingEvent in breedingEvents[breederId])
                {
                    // An event from another production unit takes its transfer batch id. This
                    // changes the event object itself, so later uses of the list see the new
                    // batch.
                    if (!Lanlavik.GuidHelper.IsEqual(breedingEvent.ProductionUnitId, filter.ProductionUnitId))
                    {
                        breedingEvent.BatchId = breedingEvent.TransferBatchId;
                    }
                    // Events must come grouped by parity, because each change of parity projects
                    // and discards the accumulated data: an order such as 1, 2, 1 splits parity 1
                    // into two separate projections.
                    if (breedingEvent.Parity != eventParity)
                    {
                        CalculatingBreederFemaleHealthTreatmentAtXDaysProjection(breeder, eventParity,
                            eventData, parityLactations, batches, batchesManagementMode, protocols,
                            breederHealthTreatments, femaleTreatments, filter, preferenceAverageValue,
                            preferenceLimit);

                        // Fresh containers for the new parity; farrowingLactations is not reset
                        // and keeps every lactation.
                        eventData = new HealthProtocolProjectionEventData();
                        parityLactations = new List<HealthProtocolProjectionParityLactation>();
                    }
                    switch (breedingEvent.Kind)
                    {
                        // Each entry event runs the fixed-date projection with that event's
                        // parity. Running it again for a later entry yields the same keys for the
                        // same dates, so duplicates merge in HealthTreatmentListUpdate.
                        case BreedingEventKind.EntryDate:
                            CalculatingBreederHealthTreatmentAtFixedDateProjection(breeder, breedingEvent.Parity,
                                protocols, breederHealthTreatments, femaleTreatments, filter, today);
                            break;
                        case BreedingEventKind.HeatDate:
                            // For heats, coverings, ultrasounds, abortions and weanings, the first
                            // date of the parity is kept and the last is overwritten each time, so
                            // offsets can count from either end.
                            if (eventData.FirstHeatDate == null)
                            {
                                eventData.FirstHeatDate = breedingEvent.EventDate;
                            }
                            eventData.LastHeatDate = breedingEvent.EventDate;
                            break;
                        case BreedingEventKind.CatchingUp:
                            if (eventData.FirstCoveringDate == null)
                            {
                                eventData.FirstCoveringDate = breedingEvent.EventDate;
                                eventData.FirstCoveringBatchId = breedingEvent.BatchId;
                            }
                            eventData.LastCoveringDate = breedingEvent.EventDate;
                            eventData.LastCoveringBatchId = breedingEvent.BatchId;
                            break;
                        case BreedingEventKind.Ultrepreg:
                            if (eventData.FirstUltrasonographyDate == null)
                            {
                                eventData.FirstUltrasonographyDate = breedingEvent.EventDate;
                                eventData.FirstUltrasonographyBatchId = breedingEvent.BatchId;
                            }
                            eventData.LastUltrasonographyDate = breedingEvent.EventDate;
                            eventData.LastUltrasonographyBatchId = breedingEvent.BatchId;
                            // The nature of the last ultrasound lets the farrowing estimate below
                            // ignore an ultrasound that recorded a return.
                            eventData.LastUltrasonographyNature = breedingEvent.Nature;
                            break;
                        case BreedingEventKind.Abortion:
                            if (eventData.FirstAbortionDate == null)
                            {
                                eventData.FirstAbortionDate = breedingEvent.EventDate;
                            }
                            eventData.LastAbortionDate = breedingEvent.EventDate;
                            break;
                        // A farrowing starts a lactation at the farrowing date. Only the last
                        // farrowing of the parity stays in eventData, while each one adds a
                        // lactation.
                        case BreedingEventKind.Farrowing:
                            eventData.FarrowingDate = breedingEvent.EventDate;
                            eventData.FarrowingBatchId = breedingEvent.BatchId;
                            HealthProtocolProjectionParityLactation newFarrowingLactation = new HealthProtocolProjectionParityLactation();
                            newFarrowingLactation.LactationStartDate = breedingEvent.EventDate.Value;
                            newFarrowingLactation.LactationStartEventKind = BreedingEventKind.Farrowing;
                            newFarrowingLactation.LactationStartEventNature = BreedingEventNature.None;
                            newFarrowingLactation.BatchId = breedingEvent.BatchId;
                            newFarrowingLactation.LocalizationId = breedingEvent.LocalizationId;
                            newFarrowingLactation.BreedingEventId = breedingEvent.Id;
                            // farrowings must have an entry for each farrowing event. For example,
                            // with Liveborn 12, Adopted 2, Removed 1 and Dead 3, the values are
                            // max 14, estimated 13 and weaned 10.
                            newFarrowingLactation.MaxPigletNumber = farrowings[breedingEvent.Id].Liveborn +
                                                                    farrowings[breedingEvent.Id].Adopted;
                            newFarrowingLactation.EstimatedPigletNumber = farrowings[breedingEvent.Id].Liveborn +
                                                                          farrowings[breedingEvent.Id].Adopted - farrowings[breedingEvent.Id].Removed;
                            newFarrowingLactation.WeanedByPigletNumber = farrowings[breedingEvent.Id].Liveborn +
                                                                         farrowings[breedingEvent.Id].Adopted - farrowings[breedingEvent.Id].Removed - farrowings[breedingEvent.Id].Dead;
                            parityLactations.Add(newFarrowingLactation);
                            farrowingLactations.Add(newFarrowingLactation);
                            break;
                        case BreedingEventKind.Weaning:
                            // A partial weaning is recorded on the parity's first lactation, which
                            // therefore must already exist.
                            if (breedingEvent.Nature == BreedingEventNature.PartialWeaning)
                            {
                                parityLactations[0].PartialWeaningDate = breedingEvent.EventDate;
                                parityLactations[0].PartialWeaningWeanedBy = weanings[breedingEvent.Id].WeanedBy;
                                // The continue skips the updates of eventParity and
                                // lastLocalizationId at the end of the loop, so a partial weaning
                                // changes neither the parity being tracked nor the last
                                // localization.
                                continue;
                            }
                            else
                            {
                                // Full weanings feed the WeaningPiglets offsets through their
                                // first and last dates and batches.
                                if (eventData.FirstWeaningDate == null)
                                {
                                    eventData.FirstWeaningDate = breedingEvent.EventDate;
                                    eventData.FirstWeaningBatchId = breedingEvent.BatchId;
                                }
                                eventData.LastWeaningDate = breedingEvent.EventDate;
                                eventData.LastWeaningBatchId = breedingEvent.BatchId;
                                // A weaning with removal closes the first lactation of the parity,
                                // setting its end to this weaning's date.
                                if (breedingEvent.Nature == BreedingEventNature.WeaningRemoval)
                                {
                                    parityLactations[0].LactationEndDate = breedingEvent.EventDate;
                                }
                                else
                                {
                                    // Any other full weaning opens a new lactation that ends on
                                    // this weaning date.
                                    HealthProtocolProjectionParityLactation newParityLactation =
                                        new HealthProtocolProjectionParityLactation();
                                    // With no lactation yet in this parity, the new lactation
                                    // starts at the last abortion date; if none is recorded,
                                    // GetValueOrDefault gives DateTime.MinValue.
                                    if (parityLactations.Count==0)
                                    {
                                        newParityLactation.LactationStartDate = eventData.LastAbortionDate.GetValueOrDefault();
                                        newParityLactation.LactationStartEventKind = BreedingEventKind.Abortion;
                                        newParityLactation.LactationStartEventNature = BreedingEventNature.None;
                                    }
                                    else
                                    {
                                        // Otherwise it starts where the previous lactation ended,
                                        // and that end date must be set or .Value throws.
                                        newParityLactation.LactationStartDate = parityLactations[parityLactations.Count - 1].LactationEndDate.Value;
                                        newParityLactation.LactationStartEventKind = BreedingEventKind.Weaning;

                                        // The start nature is WeaningFosterRemoval when more than
                                        // one lactation exists or the first began from an
                                        // abortion, and WeaningRemoval when the only lactation
                                        // began from a farrowing.
                                        if (parityLactations.Count > 1 || parityLactations[0].LactationStartEventKind == BreedingEventKind.Abortion)
                                        {
                                            newParityLactation.LactationStartEventNature = BreedingEventNature.WeaningFosterRemoval;
                                        }
                                        else
                                        {
                                            newParityLactation.LactationStartEventNature =
                                                BreedingEventNature.WeaningRemoval;
                                        }
                                    }
                                        
                                    newParityLactation.LactationEndDate = breedingEvent.EventDate;
                                    newParityLactation.BatchId = breedingEvent.BatchId;
                                    newParityLactation.LocalizationId = breedingEvent.LocalizationId;
                                    newParityLactation.BreedingEventId = breedingEvent.Id;
                                    // adoptiveWeanings must have an entry for each such weaning.
                                    // For example, Adopted 10 and Removed 2 give max 10 and
                                    // estimated 8, and the weaned count is taken as recorded.
                                    newParityLactation.MaxPigletNumber = adoptiveWeanings[breedingEvent.Id].Adopted;
                                    newParityLactation.EstimatedPigletNumber = adoptiveWeanings[breedingEvent.Id].Adopted - adoptiveWeanings[breedingEvent.Id].Removed;
                                    newParityLactation.WeanedByPigletNumber =
                                        adoptiveWeanings[breedingEvent.Id].WeanedBy;
                                    parityLactations.Add(newParityLactation);
                                    farrowingLactations.Add(newParityLactation);
                                }
                            }
                            break;
                        case BreedingEventKind.Consumption:
                        case BreedingEventKind.Stock:
                            break;
                    }
                    // Updated after each processed event, so the next event's parity is compared
                    // with this one.
                    eventParity = breedingEvent.Parity;
                    lastLocalizationId = breedingEvent.LocalizationId;
                }
                // Only females get the final X-days flush and the stage update; males get only the
                // fixed-date treatments triggered by their entry events.
                if (breeder.Sex == Sex.Female)
                {
                    // Flushes the last parity, whose data no later parity change would trigger.
                    CalculatingBreederFemaleHealthTreatmentAtXDaysProjection(breeder, eventParity,
                        eventData, parityLactations, batches, batchesManagementMode, protocols,
                        breederHealthTreatments, femaleTreatments, filter, preferenceAverageValue,
                        preferenceLimit);
                    // Must run after the final flush, so the female list holds every treatment
                    // projected for her before the stage fields are set.
                    FemalePhysiologicalStageAtTreatmentDateUpdate(breeder, lastLocalizationId,
                        breedingEvents[breederId], femaleTreatments, farrowingLactations, today);
                }
            }

            // Runs once after all breeders, because it compares neighbouring treatments across the
            // whole dictionary and uses the stage fields set above.
            PurificationOfNeighboringHealthTreatments(breederHealthTreatments, protocols, filter, batches);

            // Piglet counts are adjusted only after purification, so removed treatments are never
            // adjusted.
            if (isPigletTreatment)
            {
                CalculatingPigletsMaxNumberAtTreatment(breederHealthTreatments, pigletMortalities);
            }
        }

        /// <summary>
        /// Méthode de purification des soins sanitaires projetés pour ne pas en proposer plusieurs trop rapprochés pour un même produit vétérinaire
        /// </summary>
        /// <param name="breederHealthTreatments">Dictionnaire des soins de périodes projetés</param>
        /// <param name="protocols">Dictionnaire des protocoles</param>
        /// <param name="filter">Critères du projectionneur</param>
        /// <param name="batches">Dictionnaire des bandes de la période sous revue</param>
        private static void PurificationOfNeighboringHealthTreatments(Dictionary<string, ProjectionHealthTreatment> breederHealthTreatments, Dictionary<Guid, HealthProtocol> protocols, HealthProjectionFilter filter, Dictionary<Guid, Batch> batches)
        {
            // previousTreatment and previousEntityId hold the last treatment that was kept. A
            // removed treatment skips the update at the end of the loop, so the next one is
            // compared with the last kept one.
            ProjectionHealthTreatment previousTreatment = null;
            Guid previousEntityId = Guid.Empty;
            int interval = 0;
            // Keys begin with entity id, then product id, then a yyyy-MM-dd date, so sorting by
            // key puts treatments of one entity and one product next to each other in date order.
            // ToList takes a copy, which lets entries be removed from the dictionary inside the
            // loop.
            foreach (var treatment in breederHealthTreatments.Values.OrderBy(item => item.Key).ToList())
            {
                HealthProtocol protocol = null;
                if (!treatment.HealthProtocolId.IsNullOrEmpty())
                {
                    if (protocols.ContainsKey(treatment.HealthProtocolId.Value))
                    {
                        protocol = protocols[treatment.HealthProtocolId.Value];
                    }
                }
                // Breeder treatments are grouped by breeder and piglet treatments by their
                // lactation's breeding event, matching the first part of the key.
                Guid treatmentEntityId = treatment.IsBreeder ? treatment.BreederId.Value : treatment.BreedingEventId.Value;

                // Only projected treatments are filtered. IsReal entries are never created in this
                // class and only arrive in the dictionary that is passed in.
                if (!treatment.IsReal && protocol != null)
                {
                    if (protocol.Population == HealthProtocolPopulation.Gilts || protocol.Population == HealthProtocolPopulation.Sows)
                    {
                        // With a batch filter set, a projected gilt or sow treatment must carry
                        // one of the chosen batches.
                        if (!filter.TreatmentBatchIds.IsNullOrEmpty())
                        {
                            if (treatment.BatchId.IsNullOrEmpty() || !filter.TreatmentBatchIds.Contains(treatment.BatchId.Value))
                            {
                                breederHealthTreatments.Remove(treatment.Key);
                                continue;
                            }
                            // A fixed-date treatment also needs its batch loaded, and it must not
                            // fall after that batch's weaning date.
                            if (treatment.TreatmentAtFixedDateProjection)
                            {
                                if (!batches.ContainsKey(treatment.BatchId.Value))
                                {
                                    breederHealthTreatments.Remove(treatment.Key);
                                    continue;
                                }
                                Batch batch = batches[treatment.BatchId.Value];
                                if (
                                    DateHelper.IsGreaterThan(treatment.TreatmentDate, batch.WeaningDate))
                                {
                                    breederHealthTreatments.Remove(treatment.Key);
                                    continue;
                                }
                            }
                        }

                        // Gilt protocols keep only treatments whose female still had gilt status
                        // at the treatment date, as set by
                        // FemalePhysiologicalStageAtTreatmentDateUpdate.
                        if (protocol.Population == HealthProtocolPopulation.Gilts && !treatment.GiltStatus)
                        {
                            breederHealthTreatments.Remove(treatment.Key);
                            continue;
                        }

                        // For fixed-date treatments, the parity filter is applied here because the
                        // fixed-date projection does not apply it to annual or dated lines.
                        if (treatment.TreatmentAtFixedDateProjection
                            && !protocol.ParityList.IsNullOrEmpty())
                        {
                            // The parity comes from the last event before the treatment date. A
                            // suckling female whose last event was a heat, covering or ultrasound
                            // counts one parity lower: for example parity 3 becomes 2.
                            int parity = treatment.PreviousEventParity.GetValueOrDefault();

                            if (treatment.Suckler
                               && (treatment.PreviousEventKind == BreedingEventKind.HeatDate
                               || treatment.PreviousEventKind == BreedingEventKind.CatchingUp
                               || treatment.PreviousEventKind == BreedingEventKind.Ultrepreg))
                            {
                                parity -= 1;
                            }
                            // Parities above 6 are capped at 6, so parity 8 is matched against the
                            // parity-6 enum value.
                            if (!protocol.ParityList.Contains(EnumHelper.GetValueOfEnum<HealthProtocolParity>(parity > 6 ? 6 : parity)))
                            {
                                breederHealthTreatments.Remove(treatment.Key);
                                continue;
                            }
                        }
                        // Treatments placed a positive number of days after a covering are kept
                        // only if the female is still pregnant at that date.
                        if (treatment.TreatmentOnCoveringDateProjection && !treatment.Pregnant)
                        {
                            breederHealthTreatments.Remove(treatment.Key);
                            continue;
                        }
                    }
                }

                // Spacing is only enforced between neighbours that share both entity and product,
                // which is why the key order matters.
                if (previousTreatment != null && Lanlavik.GuidHelper.IsEqual(previousEntityId, treatmentEntityId) && Lanlavik.GuidHelper.IsEqual(previousTreatment.VeterinaryProductId, treatment.VeterinaryProductId))
                {
                    // Two real treatments are never compared; at least one side must be projected.
                    if (!previousTreatment.IsReal || !treatment.IsReal)
                    {
                        if (!previousTreatment.IsReal && !treatment.IsReal)
                        {
                            // Both projected: the fixed-date minimum is used only when both are
                            // fixed-date, and otherwise the projected minimum.
                            interval = !treatment.TreatmentAtFixedDateProjection || !previousTreatment.TreatmentAtFixedDateProjection
                                ? Constants.TreatmentProjectedDateIntervalMin
                                : Constants.TreatmentAtFixedDateIntervalMin;
                        }
                        else if (previousTreatment.IsReal)
                        {
                            // One real and one projected: the projected side's fixed-date flag
                            // chooses the minimum.
                            interval = treatment.TreatmentAtFixedDateProjection
                                ? Constants.TreatmentAtFixedDateIntervalMin
                                : Constants.TreatmentProjectedDateIntervalMin;
                        }
                        else
                        {
                            interval = previousTreatment.TreatmentAtFixedDateProjection
                                ? Constants.TreatmentAtFixedDateIntervalMin
                                : Constants.TreatmentProjectedDateIntervalMin;
                        }
                        // A pair conflicts unless the gap is larger than the minimum and the
                        // current treatment is for a breeder. Piglet treatments therefore always
                        // conflict with their neighbour. For example, with a minimum of 7, 1 March
                        // and 5 March (4 days) conflict, while 1 March and 12 March do not.
                        if (!(treatment.TreatmentDate.Value.Subtract(previousTreatment.TreatmentDate.Value).Days >
                              interval && treatment.IsBreeder))
                        {
                            // Current real and previous projected: the projected entry is removed,
                            // and the real one takes the projected date and is flagged
                            // ProposedAgain.
                            if (treatment.IsReal)
                            {
                                if (!previousTreatment.IsReal)
                                {
                                    breederHealthTreatments.Remove(previousTreatment.Key);
                                    treatment.TreatmentDate = previousTreatment.TreatmentDate;
                                    treatment.ProposedAgain = true;
                                }
                            }
                            else if (!previousTreatment.IsReal && DateHelper.IsLessThan(previousTreatment.SaveDate, treatment.SaveDate, DateComparisonType.DateAndTime))
                            {
                                // Both projected and the previous saved earlier: the entry from
                                // the protocol saved earlier is dropped, keeping the one saved
                                // later.
                                breederHealthTreatments.Remove(previousTreatment.Key);
                            }
                            else
                            {
                                // A real previous treatment is flagged ProposedAgain and moved to
                                // the projected date. The projected one is then kept or removed by
                                // the protocol test below.
                                if (previousTreatment.IsReal)
                                {
                                    previousTreatment.ProposedAgain = true;
                                    previousTreatment.TreatmentDate = treatment.TreatmentDate;
                                }
                                // The current entry is removed only when it comes from a different
                                // protocol. From the same protocol, both entries stay.
                                if (!Lanlavik.GuidHelper.IsEqual(previousTreatment.HealthProtocolId, treatment.HealthProtocolId))
                                {
                                    breederHealthTreatments.Remove(treatment.Key);
                                    continue;
                                }
                            }
                        }
                    }
                }
                // The current entry becomes the reference even when the previous one was removed
                // just above.
                previousTreatment = treatment;
                previousEntityId = treatmentEntityId;
            }
        }

        /// <summary>
        /// Méthode qui calcule le nombre maximum de porcelets à la date des soins projetés
        /// </summary>
        /// <param name="breederHealthTreatments">Dictionnaire des soins de périodes projetés</param>
        /// <param name="pigletMortalities">Dictionnaire des mortalités porcelets</param>
        private static void CalculatingPigletsMaxNumberAtTreatment(Dictionary<string, ProjectionHealthTreatment> breederHealthTreatments, Dictionary<Guid, List<PigletMortalityValue>> pigletMortalities)
        {
            foreach (ProjectionHealthTreatment breederHealthTreatment in breederHealthTreatments.Values)
            {
                // Only projected piglet treatments are adjusted; breeder and real entries keep
                // their values.
                if (!breederHealthTreatment.IsBreeder && !breederHealthTreatment.IsReal)
                {
                    int maxPigletsNumber = breederHealthTreatment.MaxPigletsNumber.GetValueOrDefault();
                    // On the weaning date the weaned count applies, and on other dates the
                    // estimated count.
                    int estimatedPigletsNumber =
                        DateHelper.IsEqualTo(breederHealthTreatment.TreatmentDate, breederHealthTreatment.WeaningDate)
                        ? breederHealthTreatment.WeaningByNumber.GetValueOrDefault()
                        : breederHealthTreatment.EstimatedPigletsNumber.GetValueOrDefault();

                    // A partial weaning before the treatment lowers both counts. The inner test
                    // repeats the outer one, so both subtractions always happen together.
                    if (breederHealthTreatment.PartialWeaningDate != null
                        && DateHelper.IsGreaterThan(breederHealthTreatment.TreatmentDate, breederHealthTreatment.PartialWeaningDate))
                    {
                        maxPigletsNumber -= breederHealthTreatment.PartialWeaningNumber.GetValueOrDefault();
                        if (DateHelper.IsGreaterThan(breederHealthTreatment.TreatmentDate, breederHealthTreatment.PartialWeaningDate))
                        {
                            estimatedPigletsNumber -= breederHealthTreatment.PartialWeaningNumber.GetValueOrDefault();
                        }
                    }

                    // Mortalities are listed by breeding event, and BreedingEventId is always set
                    // for piglet treatments.
                    if (pigletMortalities.ContainsKey(breederHealthTreatment.BreedingEventId.Value))
                    {
                        foreach (PigletMortalityValue pigletMortality in pigletMortalities[breederHealthTreatment.BreedingEventId.Value])
                        {
                            // Each mortality before the treatment date lowers the maximum, but the
                            // estimate only on the weaning date. For example, max 14 and estimated
                            // 13, with 4 partially weaned and 2 dead before a mid-lactation
                            // treatment, give max 8 and estimated 9.
                            if (pigletMortality.Date != null
                                && DateHelper.IsGreaterThan(breederHealthTreatment.TreatmentDate, pigletMortality.Date))
                            {
                                maxPigletsNumber -= pigletMortality.Number.GetValueOrDefault();
                                if (DateHelper.IsEqualTo(breederHealthTreatment.TreatmentDate, breederHealthTreatment.WeaningDate))
                                {
                                    estimatedPigletsNumber -= pigletMortality.Number.GetValueOrDefault();
                                }
                            }
                        }
                    }
                    // The adjusted counts replace the values copied from the lactation when the
                    // treatment was created.
                    breederHealthTreatment.MaxPigletsNumber = maxPigletsNumber;
                    breederHealthTreatment.EstimatedPigletsNumber = estimatedPigletsNumber;
                }
            }
        }

        /// <summary>
        /// Méthode qui met à jour les champs lié au stade physiologique de la femelle à la date du soins projeté.
        /// </summary>
        /// <param name="breeder">Reproducteur</param>
        /// <param name="lastLocalizationId">Identifiant de la dernière localisation</param>
        /// <param name="breedingEvents">Evénements</param>
        /// <param name="breederHealthTreatments">Liste des soins de la période sous revue</param>
        /// <param name="lactations">Allaitement du cycle de la truie</param>
        /// <param name="today">Date du jour</param>
        private static void FemalePhysiologicalStageAtTreatmentDateUpdate(HealthProtocolBreeder breeder, Guid? lastLocalizationId, List<BreedingEvent> breedingEvents, List<ProjectionHealthTreatment> breederHealthTreatments, List<HealthProtocolProjectionParityLactation> lactations, DateTime today)
        {
            // Treatments and events are both walked in date order, so each treatment sees the
            // state built from events up to its own date.
            var projectedTreatments = breederHealthTreatments.OrderBy(item => item.TreatmentDate);

            // Events on the same date are ordered by kind, so their enum order decides which state
            // change applies last.
            List<BreedingEvent> events = breedingEvents.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

            int i = 0;

            BreedingEvent previousEvent = null;

            // The first event is read unconditionally, so the event list must not be empty.
            BreedingEvent breedingEvent = events[i];

            Guid? localizationId = null;
            Guid? batchId = null;
            Guid? eventBatchId = null;
            Guid? lactationBatchId = null;
            Guid? coveringBatchId = null;

            // Stage flags that carry over from one treatment to the next; a female starts as a
            // gilt that is not pregnant and not suckling.
            bool waitingCovering = false;
            bool hasCovering = false;
            bool pregnant = false;
            bool suckler = false;
            bool giltStatus = true;

            DateTime? pregnantFromDate = null;
            DateTime? fertilizingCoveringDate = null;

            // Only gilt and sow treatments are in this list, because HealthTreatmentListUpdate
            // adds only those.
            foreach (ProjectionHealthTreatment treatment in projectedTreatments)
            {
                // Events on or before the treatment date are applied. A Stock event other than
                // StockEntry stops the walk, and because it stays current, later treatments see no
                // further events either; the remaining events go only through the loop after this
                // one.
                while(breedingEvent!=null && (DateHelper.IsLessThanOrEqualTo(breedingEvent.EventDate, treatment.TreatmentDate)
                    && (breedingEvent.Kind != BreedingEventKind.Stock || breedingEvent.Nature == BreedingEventNature.StockEntry)))
                {
                    // A StockEntry is passed over without changing state and does not become
                    // previousEvent.
                    if (breedingEvent.Kind != BreedingEventKind.Stock)
                    {
                        localizationId = breedingEvent.LocalizationId.IsNullOrEmpty() ? localizationId : breedingEvent.LocalizationId;
                        // Any event other than entry or heat ends gilt status and, when it has a
                        // batch, becomes the fallback batch.
                        if (breedingEvent.Kind != BreedingEventKind.EntryDate
                            && breedingEvent.Kind != BreedingEventKind.HeatDate
                            && breedingEvent.Kind != BreedingEventKind.Stock)
                        {
                            giltStatus = false;
                            eventBatchId = breedingEvent.BatchId.IsNullOrEmpty() ? eventBatchId : breedingEvent.BatchId;
                        }
                        switch (breedingEvent.Kind)
                        {
                            case BreedingEventKind.EntryDate:
                                // An entry also ends gilt status at parity above 1, at parity 1
                                // with Weaning nature, or once a covering has been seen.
                                if ((breedingEvent.Parity != null && breedingEvent.Parity > 1) ||
                                    (breedingEvent.Parity != null && breedingEvent.Parity == 1
                                    && breedingEvent.Nature == BreedingEventNature.Weaning) ||
                                    pregnantFromDate != null)
                                {
                                    giltStatus = false;
                                }
                                // An entry marks the female as waiting for covering unless she is
                                // already pregnant.
                                waitingCovering = !pregnant;
                                break;
                            // An ultrasound with return means not pregnant and waiting again; any
                            // other nature confirms pregnancy.
                            case BreedingEventKind.Ultrepreg:
                                if (breedingEvent.Nature == BreedingEventNature.UltrepregReturn)
                                {
                                    waitingCovering = true;
                                    pregnant = false;
                                }
                                else
                                {
                                    waitingCovering = false;
                                    pregnant = true;
                                }
                                break;
                            case BreedingEventKind.Abortion:
                                pregnant = false;
                                // An abortion that opens a recorded lactation (same event id and
                                // start date) makes the female a suckler; otherwise she goes back
                                // to waiting for covering.
                                HealthProtocolProjectionParityLactation lactation =
                                    lactations.FirstOrDefault(
                                        item => Lanlavik.GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id) && DateHelper.IsEqualTo(item.LactationStartDate, breedingEvent.EventDate));
                                if (lactation != null)
                                {
                                    suckler = true;
                                    lactationBatchId = lactation.BatchId;
                                }
                                else
                                {
                                    waitingCovering = true;
                                }
                                break;
                            // A farrowing ends pregnancy and starts suckling in the farrowing
                            // batch.
                            case BreedingEventKind.Farrowing:
                                pregnant = false;
                                suckler = true;
                                lactationBatchId = breedingEvent.BatchId;
                                break;
                            case BreedingEventKind.Weaning:
                                // A full weaning that opens a recorded lactation keeps suckling
                                // with that lactation's batch; otherwise suckling ends and the
                                // female waits for covering. Partial weanings change nothing.
                                if (breedingEvent.Nature != BreedingEventNature.PartialWeaning)
                                {
                                    lactation = lactations.FirstOrDefault(
                                            item => Lanlavik.GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id) && DateHelper.IsEqualTo(item.LactationStartDate, breedingEvent.EventDate));
                                    if (lactation != null)
                                    {
                                        lactationBatchId = lactation.BatchId;
                                    }
                                    else
                                    {
                                        waitingCovering = true;
                                        suckler = false;
                                    }
                                }
                                break;
                            case BreedingEventKind.HeatDate:
                                waitingCovering = true;
                                pregnant = false;
                                break;
                            case BreedingEventKind.CatchingUp:
                                waitingCovering = false;
                                hasCovering = true;
                                pregnant = true;
                                coveringBatchId = breedingEvent.BatchId;
                                pregnantFromDate = breedingEvent.EventDate;
                                break;
                        }
                        // The batch follows the stage: lactation batch while suckling, covering
                        // batch while pregnant, and otherwise the last event batch.
                        if (suckler)
                        {
                            batchId = lactationBatchId;
                        }
                        else if (pregnant)
                        {
                            batchId = coveringBatchId;
                        }
                        else
                        {
                            batchId = eventBatchId;
                        }

                        // Only events before today update the fertilizing covering date here;
                        // later events are handled in the loop after the treatments.
                        if (DateHelper.IsLessThan(breedingEvent.EventDate, today))
                        {
                            if (pregnant)
                            {
                                fertilizingCoveringDate = pregnantFromDate;
                            }
                            else
                            {
                                fertilizingCoveringDate = null;
                            }
                        }

                        previousEvent = breedingEvent;
                    }
                    // The index advances for every consumed event, StockEntry included, and the
                    // current event becomes null after the last one.
                    i++;
                    if (i < events.Count)
                    {
                        breedingEvent = events[i];
                    }
                    else
                    {
                        breedingEvent =null;
                    }
                }
                // Treatments from today onwards take the breeder's last known localization. This
                // overwrites the running value, which is harmless because the treatments are in
                // date order.
                localizationId = DateHelper.IsLessThan(treatment.TreatmentDate, today) ? localizationId : lastLocalizationId;

                // At least one event must have been applied before the earliest treatment date,
                // since previousEvent is read without a null check.
                treatment.PreviousEventDate = previousEvent.EventDate;
                treatment.PreviousEventKind = previousEvent.Kind;
                treatment.PreviousEventNature = previousEvent.Nature;
                treatment.PreviousEventParity = previousEvent.Parity;

                // The fertilizing covering date is set only while pregnant; for example a covering
                // on 1 March followed by a heat clears it.
                if (pregnant)
                {
                    treatment.FertilizingCoveringDate = pregnantFromDate;
                }
                else
                {
                    treatment.FertilizingCoveringDate = null;
                }
                treatment.BatchId = batchId;
                treatment.LocalizationId = localizationId;
                treatment.WaitingCovering = waitingCovering;
                treatment.HasCovering = hasCovering;
                treatment.Pregnant = pregnant;
                treatment.Suckler = suckler;
                treatment.GiltStatus = giltStatus;
            }

            // Applies the remaining events, future ones included, so the final pregnancy state
            // reflects every event.
            while (breedingEvent != null)
            {
                switch (breedingEvent.Kind)
                {
                    case BreedingEventKind.EntryDate:
                        waitingCovering = !pregnant;
                        break;
                    case BreedingEventKind.Ultrepreg:
                        if (breedingEvent.Nature == BreedingEventNature.UltrepregReturn)
                        {
                            waitingCovering = true;
                            pregnant = false;
                        }
                        else
                        {
                            waitingCovering = false;
                            pregnant = true;
                        }
                        break;
                    case BreedingEventKind.Abortion:
                        pregnant = false;
                        HealthProtocolProjectionParityLactation lactation =
                            lactations.FirstOrDefault(
                                item => Lanlavik.GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id) && DateHelper.IsEqualTo(item.LactationStartDate, breedingEvent.EventDate));
                        if (lactation != null)
                        {
                            suckler = true;
                            lactationBatchId = lactation.BatchId;
                        }
                        else
                        {
                            waitingCovering = true;
                        }
                        break;
                    case BreedingEventKind.Farrowing:
                        pregnant = false;
                        suckler = true;
                        lactationBatchId = breedingEvent.BatchId;
                        break;
                    case BreedingEventKind.Weaning:
                        if (breedingEvent.Nature != BreedingEventNature.PartialWeaning)
                        {
                            lactation = lactations.FirstOrDefault(
                                    item => Lanlavik.GuidHelper.IsEqual(item.BreedingEventId, breedingEvent.Id) && DateHelper.IsEqualTo(item.LactationStartDate, breedingEvent.EventDate));
                            if (lactation != null)
                            {
                                lactationBatchId = lactation.BatchId;
                            }
                            else
                            {
                                waitingCovering = true;
                                suckler = false;
                            }
                        }
                        break;
                    case BreedingEventKind.HeatDate:
                        waitingCovering = true;
                        pregnant = false;
                        break;
                    case BreedingEventKind.CatchingUp:
                        waitingCovering = false;
                        hasCovering = true;
                        pregnant = true;
                        coveringBatchId = breedingEvent.BatchId;
                        pregnantFromDate = breedingEvent.EventDate;
                        break;
                    case BreedingEventKind.Consumption:
                    case BreedingEventKind.Stock:
                        break;
                }

                // Unlike the walk above, this updates the covering date for every event regardless
                // of its date.
                if (pregnant)
                {
                    fertilizingCoveringDate = pregnantFromDate;
                }
                else
                {
                    fertilizingCoveringDate = null;
                }
                i++;
                if (i < events.Count)
                {
                    breedingEvent = events[i];
                }
                else
                {
                    breedingEvent = null;
                }
            }

            // The breeder's pregnancy length in days, counted from the fertilizing covering to
            // today: a covering on 1 March with today 15 April gives 45. When she is not pregnant
            // after her last event, it becomes null.
            if (fertilizingCoveringDate.HasValue)
            {
               breeder.PregnancyDuration = today.Subtract(fertilizingCoveringDate.Value).Days;
            }
            else
            {
               breeder.PregnancyDuration = null;
            }
        }

        /// <summary>
        /// Méthode de calcul des soins sanitaires à X jours pour les truies
        /// </summary>
        /// <param name="breeder">Informations du reproducteur</param>
        /// <param name="eventParity">Rang sur l'événement</param>
        /// <param name="eventData">Données sur précédents événements de la période sous revu</param>
        /// <param name="parityLactations">Allaitements du cycle de la truie</param>
        /// <param name="batches">Informations sur les bandes de la période sous revu</param>
        /// <param name="batchesManagementMode">Mode de gestion des bandes</param>
        /// <param name="protocols">Protocoles sanitaires</param>
        /// <param name="breederHealthTreatments">Dictionnaire des soins</param>
        /// <param name="femaleTreatments">Liste des soins projetés de la femelle courante</param>
        /// <param name="filter">Filtres d'affichage du projectionneur</param>
        /// <param name="preferenceAverageValue">Valeurs moyennes des préférences</param>
        /// <param name="preferenceLimit">Limites des préférences</param>
        static void CalculatingBreederFemaleHealthTreatmentAtXDaysProjection(HealthProtocolBreeder breeder,
            int? eventParity, HealthProtocolProjectionEventData eventData, List<HealthProtocolProjectionParityLactation>
            parityLactations, Dictionary<Guid, Batch> batches, BatchesManagementMode batchesManagementMode,
            Dictionary<Guid, HealthProtocol> protocols, Dictionary<string, ProjectionHealthTreatment> breederHealthTreatments,
            List<ProjectionHealthTreatment> femaleTreatments, HealthProjectionFilter filter,
            PreferenceAverageValue preferenceAverageValue, PreferenceLimit preferenceLimit)
        {
            // This variable is shared across iterations, but each branch sets it before it is
            // used.
            DateTime? breederHealthTreatmentDate = null;
            foreach (var protocol in protocols.Values)
            {
                foreach (var protocolLine in protocol.ProtocolVeterinaryProducts)
                {
                    // Breeding-male protocols are never projected from female events.
                    if (protocol.Population == HealthProtocolPopulation.SucklingPiglets
                        || protocol.Population == HealthProtocolPopulation.Group
                        || protocol.Population == HealthProtocolPopulation.Gilts
                        || protocol.Population == HealthProtocolPopulation.Sows)
                    {
                        // A null parity counts as 0, and parities above 6 are capped at 6 before
                        // the parity list is checked.
                        if (!protocol.ParityList.IsNullOrEmpty())
                        {
                            if (!protocol.ParityList.Contains(EnumHelper.GetValueOfEnum<HealthProtocolParity>(eventParity.GetValueOrDefault() > 6 ? 6 : eventParity.GetValueOrDefault())))
                            {
                                continue;
                            }
                        }
                        // Fixed and annual dates are handled here only for suckling piglets. Other
                        // populations fall through to the event test, where lines without an event
                        // kind are skipped.
                        if (!string.IsNullOrEmpty(protocolLine.ScheduleAnnual) || protocolLine.ScheduleDate != null)
                        {
                            if (protocol.Population == HealthProtocolPopulation.SucklingPiglets)
                            {
                                // A recorded farrowing also guarantees that parityLactations is
                                // not empty, since the same event fills both.
                                if (eventData.FarrowingDate == null)
                                {
                                    continue;
                                }
                                if (string.IsNullOrEmpty(protocolLine.ScheduleAnnual))
                                {
                                    breederHealthTreatmentDate = protocolLine.ScheduleDate;
                                }
                                else
                                {
                                    DateTime previousEventDate = eventData.FarrowingDate.Value;
                                    // The annual date is placed in the farrowing year. For 29
                                    // February in a non-leap year GetAnnualDate gives 1 March.
                                    breederHealthTreatmentDate = GetAnnualDate(previousEventDate.Year, protocolLine.ScheduleAnnual);
                                }
                                // Moves the date forward to the protocol's weekday, if one is set.
                                breederHealthTreatmentDate = TreatmentDateUpdate(breederHealthTreatmentDate.Value, protocol.TreatmentDay.GetValueOrDefault());

                                // The date must fall inside the filter window and between the
                                // start of the first lactation and the end of the last one.
                                if (!DateHelper.IsBetween(breederHealthTreatmentDate, filter.TreatmentDateFrom,
                                    filter.TreatmentDateTo) || !DateHelper.IsBetween(breederHealthTreatmentDate,
                                    parityLactations[0].LactationStartDate, parityLactations[parityLactations.Count - 1].LactationEndDate))
                                {
                                    continue;
                                }
                                HealthProtocolProjectionParityLactation parityLactation = null;
                                // The treatment goes to the first lactation whose own period
                                // contains the date; a date in a gap between lactations is
                                // dropped.
                                foreach (HealthProtocolProjectionParityLactation infoParityLactation in parityLactations)
                                {
                                    if (DateHelper.IsBetween(breederHealthTreatmentDate, infoParityLactation.LactationStartDate, infoParityLactation.LactationEndDate))
                                    {
                                        parityLactation = infoParityLactation;
                                        break;
                                    }
                                }
                                if (parityLactation == null)
                                {
                                    continue;
                                }
                                HealthTreatmentListUpdate(true, false, protocol, protocolLine, parityLactation, breederHealthTreatmentDate.GetValueOrDefault(),
                                    eventParity, breeder.Id, breederHealthTreatments, femaleTreatments);
                                // Piglet fixed-date lines are complete here and skip the
                                // event-based code below.
                                continue;
                            }
                        }

                        if (protocolLine.ScheduleEventKind == null)
                        {
                            continue;
                        }

                        // Birth and entry offsets are projected by
                        // CalculatingBreederHealthTreatmentAtFixedDateProjection when the entry
                        // event is read.
                        if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.BirthDate
                            || protocolLine.ScheduleEventKind == HealthProtocolEventKind.EntryDate)
                        {
                            continue;
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.Ultrasound)
                        {
                            if (eventData.FirstUltrasonographyDate == null)
                            {
                                continue;
                            }

                            // A positive offset counts from the last ultrasound of the parity;
                            // zero or negative counts from the first.
                            Guid? batchId = protocolLine.ScheduleEventDayNumber > 0
                                ? eventData.LastUltrasonographyBatchId
                                : eventData.FirstUltrasonographyBatchId;

                            // Batch treatments place the date from the batch's event date, not the
                            // female's own event, so every female in the batch gets the same date.
                            if (protocol.IsBatchTreatment && !Lanlavik.GuidHelper.IsNullOrEmpty(batchId))
                            {
                                if (!batches.ContainsKey(batchId.Value))
                                {
                                    continue;
                                }
                                Batch batch = batches[batchId.Value];
                                int correction = 0;
                                // Turns the batch date into an ultrasound date: add the average
                                // covering-to-ultrasound interval, then subtract
                                // covering-to-farrowing (Batches) or covering-to-farrowing plus
                                // weaning age (BMR). For example, with interval 28 and
                                // covering-to-farrowing 115 in Batches mode, the result is 87 days
                                // before the batch date.
                                if (batchesManagementMode == BatchesManagementMode.BMR)
                                {
                                    correction =
                                        preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()
                                        + preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                }
                                else if (batchesManagementMode == BatchesManagementMode.Batches)
                                {
                                    correction = preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
                                }
                                breederHealthTreatmentDate = batch.EventDate.AddDays(preferenceAverageValue.CoveringUltrasonIntervalAverageValue.GetValueOrDefault() - correction);
                            }
                            else
                            {
                                breederHealthTreatmentDate = protocolLine.ScheduleEventDayNumber > 0
                                    ? eventData.LastUltrasonographyDate
                                    : eventData.FirstUltrasonographyDate;
                            }

                            // The line's day offset is then added to the base date.
                            breederHealthTreatmentDate = breederHealthTreatmentDate.Value.AddDays(
                                protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.Abortion)
                        {
                            if (eventData.FirstAbortionDate == null)
                            {
                                continue;
                            }
                            // A positive offset counts from the last abortion. Otherwise the first
                            // abortion date is used and the zero or negative offset is not
                            // applied.
                            if (protocolLine.ScheduleEventDayNumber.GetValueOrDefault() > 0)
                            {
                                breederHealthTreatmentDate =
                                    eventData.LastAbortionDate.Value.AddDays(protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                            }
                            else
                            {
                                breederHealthTreatmentDate =
                                    eventData.FirstAbortionDate;
                            }
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.Farrowing)
                        {
                            DateTime? previousEventDate = eventData.FarrowingDate;
                            Guid? batchId = eventData.FarrowingBatchId;

                            // With no farrowing yet, only sow protocols estimate one from the last
                            // covering.
                            if (previousEventDate == null)
                            {
                                if (protocol.Population != HealthProtocolPopulation.Sows) { continue; }

                                if (eventData.LastCoveringDate == null) { continue; }

                                // The last covering must not be before the last heat; a missing
                                // heat counts as DateTime.MinValue and passes. The ultrasound test
                                // applies only when the last ultrasound was a return, and the
                                // abortion test works like the heat test.
                                if (!DateHelper.IsGreaterThanOrEqualTo(eventData.LastCoveringDate, eventData.LastHeatDate.GetValueOrDefault(DateTime.MinValue)))
                                {
                                    continue;
                                }

                                if (!DateHelper.IsGreaterThanOrEqualTo(eventData.LastCoveringDate, eventData.LastUltrasonographyDate.GetValueOrDefault(DateTime.MinValue))
                                    && eventData.LastUltrasonographyNature == BreedingEventNature.UltrepregReturn)
                                {
                                    continue;
                                }

                                if (!DateHelper.IsGreaterThanOrEqualTo(eventData.LastCoveringDate, eventData.LastAbortionDate.GetValueOrDefault(DateTime.MinValue)))
                                {
                                    continue;
                                }

                                // The estimated farrowing is the last covering plus the average
                                // covering-to-farrowing interval: 1 March plus 115 days gives 24
                                // June.
                                previousEventDate = eventData.LastCoveringDate.Value.AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                                batchId = eventData.LastCoveringBatchId;
                            }

                            if (protocol.IsBatchTreatment && !Lanlavik.GuidHelper.IsNullOrEmpty(batchId))
                            {
                                if (!batches.ContainsKey(batchId.Value))
                                {
                                    continue;
                                }
                                Batch batch = batches[batchId.Value];
                                int add = 0;
                                // Batch mode shifts the batch date to farrowing: BMR subtracts the
                                // weaning age, CoveringBatches adds covering-to-farrowing, and
                                // Batches adds nothing.
                                if (batchesManagementMode == BatchesManagementMode.BMR)
                                {
                                    add = -preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                }
                                else if (batchesManagementMode == BatchesManagementMode.CoveringBatches)
                                {
                                    add = preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
                                }
                                breederHealthTreatmentDate = batch.EventDate.AddDays(add);
                            }
                            else
                            {
                                breederHealthTreatmentDate = previousEventDate;
                            }

                            breederHealthTreatmentDate = breederHealthTreatmentDate.Value.AddDays(
                                    protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.WeaningPiglets)
                        {
                            DateTime? previousEventDate = eventData.LastWeaningDate;
                            Guid? lastBatchId = eventData.LastWeaningBatchId;

                            // With no weaning yet, sows and piglets estimate one from the
                            // farrowing. Only negative offsets qualify, because the estimate
                            // cannot anchor treatments after weaning.
                            if (eventData.FirstWeaningDate == null)
                            {
                                if (protocol.Population != HealthProtocolPopulation.Sows
                                    && protocol.Population != HealthProtocolPopulation.SucklingPiglets)
                                {
                                    continue;
                                }
                                if (eventData.FarrowingDate == null)
                                {
                                    continue;
                                }
                                if (protocolLine.ScheduleEventDayNumber >= 0)
                                {
                                    continue;
                                }
                                // The estimated weaning is the farrowing plus the average weaning
                                // age, and the farrowing batch is used.
                                previousEventDate = eventData.FarrowingDate.Value.AddDays
                                    (preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
                                Guid? batchFarrowingId = eventData.FarrowingBatchId;
                                lastBatchId = batchFarrowingId;
                                if (protocol.Population == HealthProtocolPopulation.SucklingPiglets)
                                {
                                    // Sets the estimated weaning as the end of the first
                                    // lactation. This change persists, so later protocol lines in
                                    // this call see it too.
                                    parityLactations[0].LactationEndDate = previousEventDate;

                                }
                            }
                            // Piglets are treated once per lactation of the parity, each lactation
                            // using its own batch or end date.
                            if (protocol.Population == HealthProtocolPopulation.SucklingPiglets)
                            {
                                foreach (HealthProtocolProjectionParityLactation infoParityLactation in parityLactations)
                                {
                                    if (protocol.IsBatchTreatment && !Lanlavik.GuidHelper.IsNullOrEmpty(infoParityLactation.BatchId))
                                    {
                                        if (!batches.ContainsKey(infoParityLactation.BatchId.Value))
                                        {
                                            continue;
                                        }
                                        Batch batch = batches[infoParityLactation.BatchId.Value];
                                        int add = 0;

                                        // Shifts the batch date to weaning: Batches adds the
                                        // weaning age, CoveringBatches adds covering-to-farrowing
                                        // plus weaning age, and other modes add nothing.
                                        if (batchesManagementMode == BatchesManagementMode.Batches)
                                        {
                                            add = preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                        }
                                        else if (batchesManagementMode == BatchesManagementMode.CoveringBatches)
                                        {
                                            add =
                                                preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()
                                                +
                                                preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                        }
                                        breederHealthTreatmentDate = batch.EventDate.AddDays(add);
                                    }
                                    else
                                    {
                                        // Without a batch, the base is the lactation's end date,
                                        // which must be set.
                                        breederHealthTreatmentDate = infoParityLactation.LactationEndDate;
                                    }
                                    breederHealthTreatmentDate = breederHealthTreatmentDate.Value.AddDays(
                                        protocolLine.ScheduleEventDayNumber.GetValueOrDefault());

                                    breederHealthTreatmentDate = TreatmentDateUpdate(breederHealthTreatmentDate.Value,
                                        protocol.TreatmentDay.GetValueOrDefault());

                                    // Each lactation's date must fall in that lactation and in the
                                    // filter window; dates outside skip only that lactation.
                                    if (!DateHelper.IsBetween(breederHealthTreatmentDate, infoParityLactation.LactationStartDate,
                                             infoParityLactation.LactationEndDate) || !DateHelper.IsBetween(breederHealthTreatmentDate, filter.TreatmentDateFrom, filter.TreatmentDateTo))
                                    {
                                        continue;
                                    }
                                    HealthTreatmentListUpdate(false, false, protocol, protocolLine, infoParityLactation, breederHealthTreatmentDate.GetValueOrDefault()
                                        , eventParity, breeder.Id, breederHealthTreatments, femaleTreatments);
                                }
                                // Piglet weaning lines are complete and skip the common code
                                // below.
                                continue;
                            }
                            else
                            {
                                // Sows use the same batch offsets as piglets, applied to the last
                                // weaning batch (or the farrowing batch when weaning was
                                // estimated).
                                if (protocol.IsBatchTreatment && !Lanlavik.GuidHelper.IsNullOrEmpty(lastBatchId))
                                {
                                    if (!batches.ContainsKey(lastBatchId.Value))
                                    {
                                        continue;
                                    }
                                    Batch batch = batches[lastBatchId.Value];
                                    int add = 0;
                                    if (batchesManagementMode == BatchesManagementMode.Batches)
                                    {
                                        add = preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                    }
                                    else if (batchesManagementMode == BatchesManagementMode.CoveringBatches)
                                    {
                                        add = preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()
                                            + preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                    }
                                    breederHealthTreatmentDate = batch.EventDate.AddDays(add);
                                }
                                else
                                {
                                    breederHealthTreatmentDate = previousEventDate;
                                }

                                breederHealthTreatmentDate = breederHealthTreatmentDate.Value.AddDays(
                                    protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                            }
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.Heat)
                        {
                            if (eventData.FirstHeatDate == null)
                            {
                                continue;
                            }
                            // A positive offset counts from the last heat. Otherwise the first
                            // heat is used and the offset is not applied.
                            if (protocolLine.ScheduleEventDayNumber > 0)
                            {
                                breederHealthTreatmentDate =
                                    eventData.LastHeatDate.Value.AddDays(protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                            }
                            else
                            {
                                breederHealthTreatmentDate =
                                    eventData.FirstHeatDate;
                            }
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.CatchingUp)
                        {
                            if (eventData.FirstCoveringDate == null)
                            {
                                continue;
                            }

                            // A positive offset counts from the last covering and its batch; zero
                            // or negative counts from the first.
                            Guid? batchId = protocolLine.ScheduleEventDayNumber > 0
                               ? eventData.LastCoveringBatchId
                               : eventData.FirstCoveringBatchId;

                            if (protocol.IsBatchTreatment && !Lanlavik.GuidHelper.IsNullOrEmpty(batchId))
                            {
                                if (!batches.ContainsKey(batchId.Value))
                                {
                                    continue;
                                }
                                Batch batch = batches[batchId.Value];

                                int add = 0;

                                // Shifts the batch date back to covering: Batches subtracts
                                // covering-to-farrowing, BMR subtracts that plus weaning age, and
                                // other modes add nothing.
                                if (batchesManagementMode == BatchesManagementMode.Batches)
                                {
                                    add = -preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault();
                                }
                                else if (batchesManagementMode == BatchesManagementMode.BMR)
                                {
                                    add = -preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault()
                                          - preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault();
                                }
                                breederHealthTreatmentDate = batch.EventDate.AddDays(add);
                            }
                            else
                            {
                                breederHealthTreatmentDate = protocolLine.ScheduleEventDayNumber > 0
                                    ? eventData.LastCoveringDate
                                    : eventData.FirstCoveringDate;
                            }
                            breederHealthTreatmentDate = breederHealthTreatmentDate.Value.AddDays(
                                protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                        }

                        // Common code for event-based lines: the weekday shift, then the range and
                        // filter checks.
                        breederHealthTreatmentDate = TreatmentDateUpdate(breederHealthTreatmentDate.Value,
                            protocol.TreatmentDay.GetValueOrDefault());

                        // Piglet dates must fall within the first lactation, using start plus the
                        // maximum weaning age when no end is set. Other dates must fall between
                        // the breeder's entry and output, with no output meaning no upper bound.
                        if ((protocol.Population == HealthProtocolPopulation.SucklingPiglets && !DateHelper.IsBetween(breederHealthTreatmentDate, parityLactations[0].LactationStartDate, parityLactations[0].LactationEndDate ?? parityLactations[0].LactationStartDate.AddDays(preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault()))) ||
                            (protocol.Population != HealthProtocolPopulation.SucklingPiglets && !DateHelper.IsBetween(breederHealthTreatmentDate, breeder.EntryDate, breeder.OutputDate.GetValueOrDefault(DateTime.MaxValue))))
                        {
                            continue;
                        }

                        if (DateHelper.IsBetween(breederHealthTreatmentDate, filter.TreatmentDateFrom,
                                    filter.TreatmentDateTo))
                        {
                            // Piglet treatments attach to the first lactation of the parity.
                            if (protocol.Population == HealthProtocolPopulation.SucklingPiglets)
                            {
                                HealthTreatmentListUpdate(false, false, protocol, protocolLine, parityLactations[0],
                                    breederHealthTreatmentDate.GetValueOrDefault(),
                                    eventParity, breeder.Id, breederHealthTreatments, femaleTreatments);
                            }
                            else
                            {
                                // Flags treatments placed a positive number of days after a
                                // covering, which purification keeps only for pregnant females.
                                bool treatmentOnCoveringDateProjection = false;
                                if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.CatchingUp &&
                                    protocolLine.ScheduleEventDayNumber > 0)
                                {
                                    treatmentOnCoveringDateProjection = true;
                                }

                                HealthTreatmentListUpdate(false, treatmentOnCoveringDateProjection, protocol, protocolLine,
                                    null,
                                    breederHealthTreatmentDate.GetValueOrDefault(), eventParity, breeder.Id,
                                    breederHealthTreatments, femaleTreatments);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui retourne la date d'événement les années bissextiles. Lorsque l'année n'est pas bissextile, retourne la date du premier mars.
        /// </summary>
        /// <param name="currentYear">Année en cours du contexte</param>
        /// <param name="scheduleAnnual">Planifier sur l'annuel</param>
        /// <returns>La date de l'événement</returns>
        private static DateTime GetAnnualDate(int currentYear, string scheduleAnnual)
        {
            int day;
            int month;
            DateTime result = DateTime.MinValue;
            // Reads the first two characters as the day and the next two as the month.
            if (int.TryParse(scheduleAnnual.Substring(0, 2), out day) && int.TryParse(scheduleAnnual.Substring(2, 2), out month))
            {
                try
                {
                    result = new DateTime(currentYear, month, day);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Only 29 February moves to 1 March in a non-leap year: "2902" in 2023 gives 1
                    // March 2023. Any other invalid date, or a failed parse, returns
                    // DateTime.MinValue.
                    if (month == 2 && day == 29)
                    {
                        result = new DateTime(currentYear, 3, 1);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode de calcul des soins sanitaires projetés suivant une date fixée
        /// </summary>
        /// <param name="breeder">Informations sur le reproducteur</param>
        /// <param name="eventParity">Rang sur l'événement</param>
        /// <param name="protocols">Protocoles</param>
        /// <param name="breederHealthTreatments">Dictionnaire des soins</param>
        /// <param name="femaleTreatments">Liste des soins projetés de la femelle courante</param>
        /// <param name="filter">Filtres d'affichage du projectionneur</param>
        /// <param name="today">Date du jour</param>
        /// <remarks>Concernent la majorité des populations</remarks>
        static void CalculatingBreederHealthTreatmentAtFixedDateProjection(HealthProtocolBreeder breeder, int? eventParity,
            Dictionary<Guid, HealthProtocol> protocols, Dictionary<string, ProjectionHealthTreatment> breederHealthTreatments,
            List<ProjectionHealthTreatment> femaleTreatments, HealthProjectionFilter filter, DateTime today)
        {
            DateTime? breederHealthTreatmentDate = null;
            foreach (var protocol in protocols.Values)
            {
                foreach (var protocolLine in protocol.ProtocolVeterinaryProducts)
                {
                    // Females get only sow, gilt and group protocols; males get only breeding-male
                    // protocols, and only when no batch filter is set. A breeder whose Sex is
                    // neither value passes both tests.
                    if ((breeder.Sex != Sex.Female ||
                         protocol.Population == HealthProtocolPopulation.Sows ||
                         protocol.Population == HealthProtocolPopulation.Gilts ||
                         protocol.Population == HealthProtocolPopulation.Group) &&
                        (breeder.Sex != Sex.Male ||
                            (protocol.Population == HealthProtocolPopulation.BreedingMales
                             && filter.TreatmentBatchIds.IsNullOrEmpty())))
                    {
                        if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.BirthDate)
                        {
                            // Gilt protocols skip females that entered with a parity above 0.
                            if (breeder.Sex == Sex.Female && protocol.Population == HealthProtocolPopulation.Gilts)
                            {
                                if (breeder.EntryParity > 0)
                                {
                                    continue;
                                }
                            }
                            DateTime previousEventDate =
                                breeder.BirthDate;
                            // The treatment date is the birth date plus the offset; a null offset
                            // gives the birth date itself.
                            breederHealthTreatmentDate = previousEventDate.AddDays(protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                        }
                        else if (protocolLine.ScheduleEventKind == HealthProtocolEventKind.EntryDate)
                        {
                            if (breeder.Sex == Sex.Female)
                            {
                                if (protocol.Population == HealthProtocolPopulation.Gilts)
                                {
                                    if (breeder.EntryParity > 0)
                                    {
                                        continue;
                                    }
                                }
                                else if (!protocol.ParityList.IsNullOrEmpty())
                                {
                                    // For non-gilt protocols, the parity list is checked against
                                    // the entry event's parity, capped at 6.
                                    if (!protocol.ParityList.Contains(EnumHelper.GetValueOfEnum<HealthProtocolParity>(eventParity.GetValueOrDefault() > 6 ? 6 : eventParity.GetValueOrDefault())))
                                    {
                                        continue;
                                    }
                                }
                            }
                            DateTime previousEventDate =
                                breeder.EntryDate;
                            breederHealthTreatmentDate = previousEventDate.AddDays(protocolLine.ScheduleEventDayNumber.GetValueOrDefault());
                        }
                        else
                        {
                            // Annual lines repeat every year from the entry year onwards.
                            if (protocolLine.ScheduleAnnual != null)
                            {
                                DateTime previousEventDate =
                                    breeder.EntryDate;
                                // Retro-monitoring
                                int year =
                                    previousEventDate.Year;

                                breederHealthTreatmentDate =
                                    GetAnnualDate(year, protocolLine.ScheduleAnnual);
                                breederHealthTreatmentDate = TreatmentDateUpdate(breederHealthTreatmentDate.Value,
                                    protocol.TreatmentDay.GetValueOrDefault());

                                // The yearly loop stops once the date passes the breeder's output,
                                // the end of the filter, or twelve months from today. Dates before
                                // entry or before the start of the filter are skipped but still
                                // advance the year. For example, entry in May 2020, "0103" and a
                                // 2023 filter give only 1 March 2023, each date shifted to the
                                // protocol weekday.
                                while (DateHelper.IsLessThanOrEqualTo(breederHealthTreatmentDate, breeder.OutputDate.GetValueOrDefault(DateTime.MaxValue))
                                    && DateHelper.IsLessThanOrEqualTo(breederHealthTreatmentDate
                                    , filter.TreatmentDateTo)
                                    && DateHelper.IsLessThanOrEqualTo(breederHealthTreatmentDate, today.AddMonths(12)))
                                {
                                    if (DateHelper.IsGreaterThanOrEqualTo(breederHealthTreatmentDate, breeder.EntryDate)
                                        && DateHelper.IsGreaterThanOrEqualTo(breederHealthTreatmentDate, filter.TreatmentDateFrom))
                                    {
                                        HealthTreatmentListUpdate(true, false, protocol, protocolLine, null
                                           , breederHealthTreatmentDate.GetValueOrDefault(), eventParity, breeder.Id,
                                            breederHealthTreatments, femaleTreatments);
                                    }
                                    // The year is always advanced, so the loop ends even when no
                                    // date is added.
                                    year++;
                                    breederHealthTreatmentDate =
                                        GetAnnualDate(year, protocolLine.ScheduleAnnual);
                                    breederHealthTreatmentDate = TreatmentDateUpdate(breederHealthTreatmentDate.Value,
                                        protocol.TreatmentDay.GetValueOrDefault());
                                }
                                // Annual lines add their treatments inside the loop and skip the
                                // common check below.
                                continue;
                            }
                            else if (protocolLine.ScheduleDate != null)
                            {
                                breederHealthTreatmentDate = protocolLine.ScheduleDate;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        // Moves the date to the protocol's weekday before checking it against the
                        // breeder's presence and the filter window.
                        breederHealthTreatmentDate = TreatmentDateUpdate(breederHealthTreatmentDate.Value,
                            protocol.TreatmentDay.GetValueOrDefault());

                        if (DateHelper.IsBetween(breederHealthTreatmentDate, breeder.EntryDate,
                            breeder.OutputDate.GetValueOrDefault(DateTime.MaxValue))
                            && DateHelper.IsBetween(breederHealthTreatmentDate, filter.TreatmentDateFrom,
                            filter.TreatmentDateTo))
                        {
                            // Only ScheduleDate lines are flagged as fixed-date; birth and entry
                            // offsets are not.
                            HealthTreatmentListUpdate(protocolLine.ScheduleDate != null, false, protocol, protocolLine, null
                                , breederHealthTreatmentDate.GetValueOrDefault(), eventParity, breeder.Id,
                                breederHealthTreatments, femaleTreatments);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode qui ajoute ou met à jour les traitements sanitaires projetés pour la femelle en cours de traitement.
        /// </summary>
        /// <param name="treatmentAtFixedDateProjection">Si projeté à date fixe</param>
        /// <param name="treatmentOnCoveringDateProjection">Si projeté à la lutte</param>
        /// <param name="protocol">Protocole sanitaire dont provient la ligne</param>
        /// <param name="veterinaryProduct">Produit véterinaire</param>
        /// <param name="parityLactation">Information sur l'allaitement du cycle de la truie</param>
        /// <param name="breederHealthTreatmentDate">Date du soin</param>
        /// <param name="eventParity">Rang sur l'événement</param>
        /// <param name="breederId">Identifiant du reproducteur</param>
        /// <param name="breederHealthTreatments">Dictionnaire des soins</param>
        /// <param name="femaleTreatments">Liste des soins projetés de la femelle courante</param>
        private static void HealthTreatmentListUpdate(bool treatmentAtFixedDateProjection,
            bool treatmentOnCoveringDateProjection, HealthProtocol protocol, HealthProtocolVeterinaryProduct veterinaryProduct,
            HealthProtocolProjectionParityLactation parityLactation, DateTime breederHealthTreatmentDate, int? eventParity,
            Guid breederId, Dictionary<string, ProjectionHealthTreatment> breederHealthTreatments,
            List<ProjectionHealthTreatment> femaleTreatments)
        {
            // Piglet treatments are keyed by their lactation's breeding event and other treatments
            // by breeder, plus product, day and protocol, so a repeat projection of the same line
            // on the same day finds the existing entry.
            string key = CreateProjectionHealthTreatmentKey(protocol.Population == HealthProtocolPopulation.SucklingPiglets ? parityLactation.BreedingEventId : breederId, veterinaryProduct.VeterinaryProductId, breederHealthTreatmentDate, protocol.Id);

            if (breederHealthTreatments.ContainsKey(key))
            {
                ProjectionHealthTreatment breederHealthTreatment = breederHealthTreatments[key];
                // An existing real treatment is only flagged ProposedAgain; its data is left
                // unchanged.
                if (breederHealthTreatment.IsReal)
                {
                    breederHealthTreatment.ProposedAgain = true;
                }
                else if (DateHelper.IsGreaterThan(protocol.SaveDate, breederHealthTreatment.SaveDate, DateComparisonType.DateAndTime))
                {
                    // An existing projected entry takes the dosage fields of the protocol passed
                    // in only when that protocol was saved later.
                    breederHealthTreatment.HealthProtocolId = protocol.Id;
                    breederHealthTreatment.SaveDate = protocol.SaveDate;
                    breederHealthTreatment.DoseLevel = veterinaryProduct.DoseLevel;
                    breederHealthTreatment.HealthUnitId = veterinaryProduct.HealthUnitId;
                    breederHealthTreatment.UnitFactorId = veterinaryProduct.UnitFactorId;
                    breederHealthTreatment.Duration = veterinaryProduct.Duration;
                    breederHealthTreatment.MedicationInterval = veterinaryProduct.MedicationInterval;
                    breederHealthTreatment.AdministrationRouteId = veterinaryProduct.AdministrationRouteId;
                    breederHealthTreatment.WithdrawalPeriod = veterinaryProduct.WithdrawalPeriod;
                    breederHealthTreatment.ChineWithdrawalPeriod = veterinaryProduct.ChineWithdrawalPeriod;
                    breederHealthTreatment.Parity = eventParity;
                }
            }
            else
            {
                ProjectionHealthTreatment breederHealthTreatment = new ProjectionHealthTreatment();
                breederHealthTreatment.Key = key;
                // Each new projection gets a new id; the key, not this id, identifies it in the
                // dictionary.
                breederHealthTreatment.Id = Guid.NewGuid();
                breederHealthTreatment.BreederId = breederId;
                // Piglet treatments copy counts, weaning dates, the starting event and the batch
                // from the lactation; the counts are adjusted later in
                // CalculatingPigletsMaxNumberAtTreatment.
                if (protocol.Population == HealthProtocolPopulation.SucklingPiglets && parityLactation != null)
                {
                    breederHealthTreatment.IsBreeder = false;
                    breederHealthTreatment.BreedingEventId = parityLactation.BreedingEventId;
                    breederHealthTreatment.MaxPigletsNumber = parityLactation.MaxPigletNumber;
                    breederHealthTreatment.EstimatedPigletsNumber = parityLactation.EstimatedPigletNumber;
                    breederHealthTreatment.WeaningByNumber = parityLactation.WeanedByPigletNumber;
                    breederHealthTreatment.WeaningDate = parityLactation.LactationEndDate;
                    breederHealthTreatment.PartialWeaningDate = parityLactation.PartialWeaningDate;
                    breederHealthTreatment.PartialWeaningNumber = parityLactation.PartialWeaningWeanedBy;
                    breederHealthTreatment.PreviousEventParity = eventParity;
                    breederHealthTreatment.PreviousEventDate = parityLactation.LactationStartDate;
                    breederHealthTreatment.PreviousEventKind = parityLactation.LactationStartEventKind;
                    breederHealthTreatment.PreviousEventNature = parityLactation.LactationStartEventNature;
                    breederHealthTreatment.BatchId = parityLactation.BatchId;
                    breederHealthTreatment.LocalizationId = parityLactation.LocalizationId;
                }
                else
                {
                    breederHealthTreatment.IsBreeder = true;
                }
                breederHealthTreatment.VeterinaryProductId = veterinaryProduct.VeterinaryProductId;
                breederHealthTreatment.TreatmentDate = breederHealthTreatmentDate;
                breederHealthTreatment.IsReal = false;
                breederHealthTreatment.ProposedAgain = false;
                breederHealthTreatment.HealthProtocolId = protocol.Id;
                breederHealthTreatment.SaveDate = protocol.SaveDate;
                breederHealthTreatment.HealthReasonId = protocol.HealthReasonId;
                breederHealthTreatment.DoseLevel = veterinaryProduct.DoseLevel;
                breederHealthTreatment.HealthUnitId = veterinaryProduct.HealthUnitId;
                breederHealthTreatment.UnitFactorId = veterinaryProduct.UnitFactorId;
                breederHealthTreatment.Duration = veterinaryProduct.Duration;
                breederHealthTreatment.MedicationInterval = veterinaryProduct.MedicationInterval;
                breederHealthTreatment.AdministrationRouteId = veterinaryProduct.AdministrationRouteId;
                breederHealthTreatment.WithdrawalPeriod = veterinaryProduct.WithdrawalPeriod;
                breederHealthTreatment.ChineWithdrawalPeriod = veterinaryProduct.ChineWithdrawalPeriod;
                // The treatment kind comes from the protocol's vaccine flag.
                breederHealthTreatment.Kind = protocol.IsVaccine ? Porc.Core.Health.TreatmentKind.Vaccine : Porc.Core.Health.TreatmentKind.Other;
                breederHealthTreatment.PrescriptionNo = protocol.PrescriptionNo;
                breederHealthTreatment.PrescriberThirdId = protocol.PrescriberThirdId;
                breederHealthTreatment.Parity = eventParity;
                breederHealthTreatment.TreatmentAtFixedDateProjection = treatmentAtFixedDateProjection;
                breederHealthTreatment.TreatmentOnCoveringDateProjection = treatmentOnCoveringDateProjection;
                breederHealthTreatments.Add(breederHealthTreatment.Key, breederHealthTreatment);
                // Only sow and gilt treatments enter the female list, so only they get
                // physiological-stage fields; group and piglet treatments do not.
                if (protocol.Population == HealthProtocolPopulation.Sows || protocol.Population == HealthProtocolPopulation.Gilts)
                {
                    femaleTreatments.Add(breederHealthTreatment);
                }
            }
        }

        /// <summary>
        /// Création d'une clé pour stocker les <see cref="ProjectionHealthTreatment"/> dans un <see cref="Dictionary{TKey,TValue}"/>
        /// </summary>
        /// <param name="treatment">Critères du soins</param>
        /// <returns>La clé</returns>
        public static string CreateProjectionHealthTreatmentKey(ProjectionHealthTreatment treatment)
        {
            // Builds the same string as HealthTreatmentListUpdate for the same entity, product,
            // day and protocol, so a treatment given here matches a projected entry's key. Nulls
            // become Guid.Empty or DateTime.MinValue.
            if (treatment.IsBreeder)
            {
                return CreateProjectionHealthTreatmentKey(treatment.BreederId.GetValueOrDefault(), treatment.VeterinaryProductId.GetValueOrDefault(),
                    treatment.TreatmentDate.GetValueOrDefault(), treatment.HealthProtocolId);
            }
            return CreateProjectionHealthTreatmentKey(treatment.BreedingEventId.GetValueOrDefault(), treatment.VeterinaryProductId.GetValueOrDefault(),
                   treatment.TreatmentDate.GetValueOrDefault(), treatment.HealthProtocolId);
        }

        /// <summary>
        /// Création d'une clé pour stocker les <see cref="ProjectionHealthTreatment"/> dans un <see cref="Dictionary{TKey,TValue}"/>
        /// </summary>
        /// <param name="treatmentEntityId">Identifiant de la survenance de l'événement pour lequel est planifié le soin</param>
        /// <param name="veterinaryProductId">Identifiant produit</param>
        /// <param name="treatmentDate">Date </param>
        /// <param name="protocolId">Identifiant du protocole sanitaire</param>
        /// <returns>La clé</returns>
        public static string CreateProjectionHealthTreatmentKey(Guid treatmentEntityId, Guid veterinaryProductId, DateTime treatmentDate, Guid? protocolId)
        {
            // The Guids in default format plus a yyyy-MM-dd date; the time of day is dropped, so
            // two treatments on the same day share a key. A null protocol id adds the string for
            // Guid.Empty.
            return treatmentEntityId.ToString() + veterinaryProductId.ToString()
                + treatmentDate.ToString("yyyy-MM-dd") + protocolId.GetValueOrDefault().ToString();
        }

        /// <summary>
        /// Méthode qui contrôle que le protocole correspond aux critères du projectionneur
        /// </summary>
        /// <param name="protocol">Protocole sanitaire à controler</param>
        /// <param name="filter">Critères du projectionneur</param>
        /// <returns>True si le protocole correspond aux critères, sinon false</returns>
        public static bool CheckProjectionFilterProtocol(HealthProtocol protocol, HealthProjectionFilter filter)
        {
            // The gates run in order and each later one is skipped once one fails.
            bool result = true;

            if (!protocol.Visible)
            {
                result = false;
            }

            // With both IsVaccine and IsNotVaccine false, no protocol passes.
            if (result && !filter.IsVaccine && protocol.IsVaccine)
            {
                result = false;
            }

            if (result && !filter.IsNotVaccine && !protocol.IsVaccine)
            {
                result = false;
            }

            // An empty protocol-id filter accepts every protocol.
            if (result && !filter.ProtocolIds.IsNullOrEmpty() && !filter.ProtocolIds.Contains(protocol.Id))
            {
                result = false;
            }

            // The protocol passes if it matches at least one filtered population under the wider
            // matching rules of CheckProtocolPopulation.
            if (result && !filter.Populations.IsNullOrEmpty())
            {
                bool isCorrect = false;
                foreach (var population in filter.Populations)
                {
                    isCorrect = CheckProtocolPopulation(protocol, population);
                    if (isCorrect)
                    {
                        break;
                    }
                }
                result = isCorrect;
            }

            if (result)
            {
                HashSet<Guid> veterinaryProductsToRemove = new HashSet<Guid>();

                // Changes the protocol passed in: lines are removed from its list, so later uses
                // of it see only the lines that are kept.
                foreach (var line in protocol.ProtocolVeterinaryProducts)
                {
                    // Lines with no schedule of any kind cannot be projected. Removal is by
                    // product id, so one unscheduled line removes every line of that product.
                    if (line.ScheduleEventKind == null && string.IsNullOrEmpty(line.ScheduleAnnual) && line.ScheduleDate == null)
                    {
                        veterinaryProductsToRemove.Add(line.VeterinaryProductId);
                        continue;
                    }
                    // With a product filter set, lines for other products are removed.
                    if (!filter.VeterinaryProductIds.IsNullOrEmpty())
                    {
                        if (filter.VeterinaryProductIds.Contains(line.VeterinaryProductId))
                        {
                            continue;
                        }
                        veterinaryProductsToRemove.Add(line.VeterinaryProductId);
                    }
                }
                protocol.ProtocolVeterinaryProducts.RemoveAll(item => veterinaryProductsToRemove.Contains(item.VeterinaryProductId));

                // A protocol left with no lines fails the filter.
                if (protocol.ProtocolVeterinaryProducts.IsNullOrEmpty())
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Méthode qui vérifie la correspondance de la population du protocole avec un critères de population du filtre du projectionneur
        /// </summary>
        /// <param name="protocol">Protocole à contrôler</param>
        /// <param name="population">Population à rechercher</param>
        /// <returns>True si critères identiques sinon false</returns>
        static bool CheckProtocolPopulation(HealthProtocol protocol, HealthProtocolPopulation population)
        {
            bool isCorrect = false;
            // Filter populations are wider than protocol populations: the Gilts filter matches
            // Gilts or Sows protocols, the Group filter matches Group or Sows, and the Sows filter
            // matches Gilts, Group or Sows. Breeding males and suckling piglets must match
            // exactly.
            switch (population)
            {
                case HealthProtocolPopulation.Gilts:
                    isCorrect = protocol.Population == HealthProtocolPopulation.Gilts
                                || protocol.Population == HealthProtocolPopulation.Sows;
                    break;
                case HealthProtocolPopulation.Group:
                    isCorrect = protocol.Population == HealthProtocolPopulation.Group
                                || protocol.Population == HealthProtocolPopulation.Sows;
                    break;
                case HealthProtocolPopulation.Sows:
                    isCorrect = protocol.Population == HealthProtocolPopulation.Gilts
                                || protocol.Population == HealthProtocolPopulation.Group
                                || protocol.Population == HealthProtocolPopulation.Sows;
                    break;
                case HealthProtocolPopulation.BreedingMales:
                    isCorrect = protocol.Population == HealthProtocolPopulation.BreedingMales;
                    break;
                case HealthProtocolPopulation.SucklingPiglets:
                    isCorrect = protocol.Population == HealthProtocolPopulation.SucklingPiglets;
                    break;
            }
            return isCorrect;
        }

        /// <summary>
        /// Méthode qui met à jour la date du soin en fonction du jour d'administration paramétré dans le protocole sanitaire
        /// </summary>
        /// <param name="breederHealthTreatmentDate">Date d'administration du soin</param>
        /// <param name="treatmentDay">Jour d'administration du soin paramétré dans le protocole</param>
        /// <returns>La date mise à jour</returns>
        static DateTime TreatmentDateUpdate(DateTime breederHealthTreatmentDate, HealthProtocolTreatmentDay treatmentDay)
        {
            // None leaves the date unchanged.
            if (treatmentDay != HealthProtocolTreatmentDay.None)
            {
                HealthProtocolTreatmentDay factDay = GetProtocolTreatmentDay(breederHealthTreatmentDate.DayOfWeek);
                // Moves the date forward to the target weekday, between 0 and 6 days, using the
                // enum values: if the date's value is 2 and the target's is 4 it adds 2, and if
                // the target's is 0 it adds 7 + 0 - 2 = 5. This relies on the enum's numeric
                // order.
                if (factDay <= treatmentDay)
                {
                    breederHealthTreatmentDate = breederHealthTreatmentDate.AddDays((int)treatmentDay - (int)factDay);
                }
                else
                {
                    breederHealthTreatmentDate = breederHealthTreatmentDate.AddDays(7 + (int)treatmentDay - (int)factDay);
                }
            }
            return breederHealthTreatmentDate;
        }

        /// <summary>
        /// Méthode qui retourne le jour d'administration d'un soin sanitaire par rapport au jour de la semaine en cours d'un système Windows
        /// </summary>
        /// <param name="dayOfWeek">Jour de la semaine en cours</param>
        /// <returns>Le jour d'administration du soin sanitaire</returns>
        static HealthProtocolTreatmentDay GetProtocolTreatmentDay(DayOfWeek dayOfWeek)
        {
            // Any DayOfWeek value not listed falls back to Monday.
            HealthProtocolTreatmentDay day = HealthProtocolTreatmentDay.Monday;
            switch (dayOfWeek)
            {
                case DayOfWeek.Sunday:
                    day = HealthProtocolTreatmentDay.Sunday;
                    break;
                case DayOfWeek.Monday:
                    day = HealthProtocolTreatmentDay.Monday;
                    break;
                case DayOfWeek.Tuesday:
                    day = HealthProtocolTreatmentDay.Tuesday;
                    break;
                case DayOfWeek.Wednesday:
                    day = HealthProtocolTreatmentDay.Wednesday;
                    break;
                case DayOfWeek.Thursday:
                    day = HealthProtocolTreatmentDay.Thursday;
                    break;
                case DayOfWeek.Friday:
                    day = HealthProtocolTreatmentDay.Friday;
                    break;
                case DayOfWeek.Saturday:
                    day = HealthProtocolTreatmentDay.Saturday;
                    break;
            }
            return day;
        }

        /// <summary>
        /// Classe qui stock dans l'ordre de survenance les données de date d'événement à analyser arrivant avant les premières dates d'administration du projectionneur
        /// </summary>
        class HealthProtocolProjectionEventData
        {
            /// <summary>
            /// Date des chaleurs
            /// </summary>
            public DateTime? FirstHeatDate { get; set; }

            /// <summary>
            /// Date des chaleurs
            /// </summary>
            public DateTime? LastHeatDate { get; set; }

            /// <summary>
            /// Date de la lutte
            /// </summary>
            public DateTime? FirstCoveringDate { get; set; }

            /// <summary>
            /// Date de la lutte
            /// </summary>
            public DateTime? LastCoveringDate { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date de la lutte
            /// </summary>
            public Guid? FirstCoveringBatchId { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date de la lutte
            /// </summary>
            public Guid? LastCoveringBatchId { get; set; }

            /// <summary>
            /// Date des échographies
            /// </summary>
            public DateTime? FirstUltrasonographyDate { get; set; }

            /// <summary>
            /// Date des échographies
            /// </summary>
            public DateTime? LastUltrasonographyDate { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date des échographies
            /// </summary>
            public Guid? FirstUltrasonographyBatchId { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date des échographies
            /// </summary>
            public Guid? LastUltrasonographyBatchId { get; set; }

            /// <summary>
            /// Nature de la dernière échographie
            /// </summary>
            public BreedingEventNature? LastUltrasonographyNature { get; set; }

            /// <summary>
            /// Date des avortements
            /// </summary>
            public DateTime? FirstAbortionDate { get; set; }

            /// <summary>
            /// Date des avortements
            /// </summary>
            public DateTime? LastAbortionDate { get; set; }

            /// <summary>
            /// Date des mises bas
            /// </summary>
            public DateTime? FarrowingDate { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date des mises bas
            /// </summary>
            public Guid? FarrowingBatchId { get; set; }

            /// <summary>
            /// Date des sevrages
            /// </summary>
            public DateTime? FirstWeaningDate { get; set; }

            /// <summary>
            /// Date des sevrages
            /// </summary>
            public DateTime? LastWeaningDate { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date des sevrages
            /// </summary>
            public Guid? FirstWeaningBatchId { get; set; }

            /// <summary>
            /// Identifiant de la bande sur la date des sevrages
            /// </summary>
            public Guid? LastWeaningBatchId { get; set; }
        }

        /// <summary>
        /// Allaitement d'un cycle de la truie dont la date de sevrage est supérieure à la période d'étude du projectionneur (comprise entre la date du jour et les périodes sélectionnées)
        /// </summary>
        class HealthProtocolProjectionParityLactation
        {
            /// <summary>
            /// Type d'événement d'activité de production à l'origine de l'allaitement
            /// </summary>
            public BreedingEventKind LactationStartEventKind { get; set; }

            /// <summary>
            /// Nature de l'événement d'activité de production à l'origine de l'allaitement
            /// </summary>
            public BreedingEventNature LactationStartEventNature { get; set; }

            /// <summary>
            /// Date de départ de l'allaitement (mise-bas, sevrage allaitant, avortement) 
            /// </summary>
            public DateTime LactationStartDate { get; set; }

            /// <summary>
            /// Date de fin de l'allaitement (Sevrage allaitants)
            /// </summary>
            public DateTime? LactationEndDate { get; set; }

            /// <summary>
            /// Bande sur l'allaitement (mise-bas, sevrage allaitant) 
            /// </summary>
            public Guid? BatchId { get; set; }

            /// <summary>
            /// Batiment sur l'allaitement (mise-bas, sevrage allaitant) 
            /// </summary>
            public Guid? LocalizationId { get; set; }

            /// <summary>
            /// Identifiant de l'événement qui initialise la période d'allaitement (soit une mise bas, sevrage d'un allaitant ou avortement d'un allaitant)
            /// </summary>
            public Guid BreedingEventId { get; set; }

            /// <summary>
            /// Nombre maximum de porcelets en période d'allaitement
            /// </summary>
            public int MaxPigletNumber { get; set; }

            /// <summary>
            /// Nombre estimé de porcelets en période d'allaitement (supérieur ou égal à 0)
            /// </summary>
            public int EstimatedPigletNumber { get; set; }

            /// <summary>
            /// Date du sevrage partiel
            /// </summary>
            public DateTime? PartialWeaningDate { get; set; }

            /// <summary>
            /// Nombre de porcelets sevrés lors du sevrage partiel
            /// </summary>
            public int? PartialWeaningWeanedBy { get; set; }

            /// <summary>
            /// Nombre estimé de porcelets sevrés
            /// </summary>
            public int? WeanedByPigletNumber { get; set; }
        }
        #endregion
    }
}
