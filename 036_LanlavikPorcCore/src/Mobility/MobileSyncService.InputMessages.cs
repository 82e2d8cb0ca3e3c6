/*
 * Builds the flat list of localized input messages a mobile client receives for each production
 * unit, from the error and confirmation ids held by that unit and its rules. The per-unit loop
 * visits the unit's own ids, then its heat, covering, ultrasonography, farrowing, weaning,
 * adoptive weaning, abortion and output rules, its remark categories and its health rule, in that
 * order. Each id that is not MobileMessage.Unknown is passed with the unit id and the cultures to
 * CreateMobileInputMessage, and the results are appended to one shared list. A second loop then
 * adds breeding event rule messages. It skips any id already present for the same unit, so it
 * depends on everything the first loop added.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lanlavik.Porc.Core.Mobility.SendToMobile;

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService : Lanlavik.ServiceModel.ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Returns an empty list when ProductionUnits and BreedingEventRules are both empty. The
        /// rule collections are read with FirstOrDefault and Where, so none of them may be null.
        /// Messages appear in visiting order: unit by unit, rule kind by rule kind, then breeding
        /// event rules last. Only the health D-day id and the breeding event ids are checked
        /// against messages already collected. Every other id is appended unconditionally, so the
        /// same id can appear more than once for a unit when several rules carry it.
        /// </summary>
        private static List<MobileInputMessage> GenerateMobileInputMessage(MobileProductionUnitData productionUnitData, List<System.Globalization.CultureInfo> cultures)
        {
            // Single accumulator shared by both loops. The duplicate checks further down scan this
            // whole list with Any, so every earlier append affects which later ids are still
            // added.
            List<MobileInputMessage> mobileInputMessages = new List<MobileInputMessage>();

            // Units are handled in the order of ProductionUnits, and each unit's messages stay
            // together in the list. A unit with no matching rules still gets messages for its own
            // four ids when they are set.
            foreach (MobileProductionUnit productionUnit in productionUnitData.ProductionUnits)
            {
                // MobileMessage.Unknown marks an unset id. Each of the unit's four ids below is
                // tested on its own, so a unit with only BackfatThicknessErrorId set yields
                // exactly one CreateMobileInputMessage call from this block.
                if (productionUnit.AllowedBatchErrorId != MobileMessage.Unknown)
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, productionUnit.AllowedBatchErrorId, cultures));
                }
                if (productionUnit.BackfatThicknessErrorId != MobileMessage.Unknown)
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, productionUnit.BackfatThicknessErrorId, cultures));
                }
                if (productionUnit.BatchListEmptyErrorId != MobileMessage.Unknown)
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, productionUnit.BatchListEmptyErrorId, cultures));
                }
                if (productionUnit.LastEventDateErrorId != MobileMessage.Unknown)
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, productionUnit.LastEventDateErrorId, cultures));
                }

                // Rules are matched to the unit with IsEqual on ProductionUnitId, not with ==.
                // FirstOrDefault keeps only the first matching heat rule, so any further heat
                // rules for the same unit are ignored. With no match, heatRule is null and the
                // whole block is skipped.
                SendToMobile.Breeding.MobileHeatRule heatRule = productionUnitData.HeatRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (heatRule != null)
                {
                    // Heat, ultrasonography and abortion rules contribute the same three ids: age
                    // control, maximum interval since the last event, and interval reference. If a
                    // unit has heat and abortion rules with the same AgeControlErrorId, that id is
                    // added once per rule, because nothing here checks the list.
                    if (heatRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, heatRule.AgeControlErrorId, cultures));
                    }
                    if (heatRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, heatRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (heatRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, heatRule.IntervalReferenceErrorId, cultures));
                    }
                }

                // The same first-match lookup as for heat rules, applied to covering rules.
                SendToMobile.Breeding.MobileCoveringRule coveringRule = productionUnitData.CoveringRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (coveringRule != null)
                {
                    if (coveringRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, coveringRule.AgeControlErrorId, cultures));
                    }
                    if (coveringRule.CoveringDateBoarErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, coveringRule.CoveringDateBoarErrorId, cultures));
                    }
                    if (coveringRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, coveringRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (coveringRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, coveringRule.IntervalReferenceErrorId, cultures));
                    }
                    // Confirmation ids such as SanitoryTreatmentConfirmId go through the same
                    // Unknown test and the same CreateMobileInputMessage call as error ids. Within
                    // the list they differ only by their id value.
                    if (coveringRule.SanitoryTreatmentConfirmId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, coveringRule.SanitoryTreatmentConfirmId, cultures));
                    }
                    if (coveringRule.SanitoryTreatmentErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, coveringRule.SanitoryTreatmentErrorId, cultures));
                    }
                }

                // The ultrasonography block repeats the three shared checks of the heat rule
                // block.
                SendToMobile.Breeding.MobileUltrasonographyRule ultrasonographyRule = productionUnitData.UltrasonographyRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (ultrasonographyRule != null)
                {
                    if (ultrasonographyRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, ultrasonographyRule.AgeControlErrorId, cultures));
                    }
                    if (ultrasonographyRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, ultrasonographyRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (ultrasonographyRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, ultrasonographyRule.IntervalReferenceErrorId, cultures));
                    }
                }

                // Farrowing rules carry the largest set of ids. The three shared checks come
                // first, then the mortality, kept-number, piglet-balance, previous-farrowing and
                // born-number ids, each added independently when set.
                SendToMobile.Breeding.MobileFarrowingRule farrowingRule = productionUnitData.FarrowingRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (farrowingRule != null)
                {
                    if (farrowingRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.AgeControlErrorId, cultures));
                    }
                    if (farrowingRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (farrowingRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.IntervalReferenceErrorId, cultures));
                    }
                    // The DetailMortality date, number and weight ids also exist on weaning and
                    // adoptive weaning rules. Each rule's values are added separately, so equal
                    // ids on two rules produce two additions.
                    if (farrowingRule.DetailMortalityDateErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.DetailMortalityDateErrorId, cultures));
                    }
                    if (farrowingRule.DetailMortalityNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.DetailMortalityNumberErrorId, cultures));
                    }
                    if (farrowingRule.DetailMortalityWeightErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.DetailMortalityWeightErrorId, cultures));
                    }
                    if (farrowingRule.KeptNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.KeptNumberErrorId, cultures));
                    }
                    if (farrowingRule.PigletsBalanceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.PigletsBalanceErrorId, cultures));
                    }
                    if (farrowingRule.PreviousFarrowingConfirmId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.PreviousFarrowingConfirmId, cultures));
                    }
                    if (farrowingRule.PreviousFarrowingErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.PreviousFarrowingErrorId, cultures));
                    }
                    // The born-number minimum and maximum ids are separate fields, so both can be
                    // added for one unit when both are set.
                    if (farrowingRule.TotalBornNumberMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.TotalBornNumberMaxErrorId, cultures));
                    }
                    if (farrowingRule.TotalBornNumberMinErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.TotalBornNumberMinErrorId, cultures));
                    }
                    if (farrowingRule.TotalBornNumberToLivebornErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, farrowingRule.TotalBornNumberToLivebornErrorId, cultures));
                    }
                }

                // Weaning rules add the three shared checks, then adopted-number,
                // weaned-by-weight, mortality, balance and NoWeanedByErrorId ids.
                SendToMobile.Breeding.MobileWeaningRule weaningRule = productionUnitData.WeaningRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (weaningRule != null)
                {
                    if (weaningRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.AgeControlErrorId, cultures));
                    }
                    if (weaningRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (weaningRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.IntervalReferenceErrorId, cultures));
                    }
                    if (weaningRule.AdoptedNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.AdoptedNumberErrorId, cultures));
                    }
                    if (weaningRule.AverageWeanedByWeightErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.AverageWeanedByWeightErrorId, cultures));
                    }
                    if (weaningRule.DetailMortalityDateErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.DetailMortalityDateErrorId, cultures));
                    }
                    if (weaningRule.DetailMortalityNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.DetailMortalityNumberErrorId, cultures));
                    }
                    if (weaningRule.DetailMortalityWeightErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.DetailMortalityWeightErrorId, cultures));
                    }
                    if (weaningRule.PigletsBalanceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.PigletsBalanceErrorId, cultures));
                    }
                    if (weaningRule.NoWeanedByErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, weaningRule.NoWeanedByErrorId, cultures));
                    }
                }

                // Adoptive weaning mirrors weaning, except that its last id is WeanedByAgeErrorId
                // instead of NoWeanedByErrorId.
                SendToMobile.Breeding.MobileAdoptiveWeaningRule adoptiveWeaningRule = productionUnitData.AdoptiveWeaningRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (adoptiveWeaningRule != null)
                {
                    if (adoptiveWeaningRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.AgeControlErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.IntervalReferenceErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.AdoptedNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.AdoptedNumberErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.AverageWeanedByWeightErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.AverageWeanedByWeightErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.DetailMortalityDateErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.DetailMortalityDateErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.DetailMortalityNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.DetailMortalityNumberErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.DetailMortalityWeightErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.DetailMortalityWeightErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.PigletsBalanceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.PigletsBalanceErrorId, cultures));
                    }
                    if (adoptiveWeaningRule.WeanedByAgeErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, adoptiveWeaningRule.WeanedByAgeErrorId, cultures));
                    }
                }

                // Abortion rules contribute only the three shared checks.
                SendToMobile.Breeding.MobileAbortionRule abortionRule = productionUnitData.AbortionRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (abortionRule != null)
                {
                    if (abortionRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, abortionRule.AgeControlErrorId, cultures));
                    }
                    if (abortionRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, abortionRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (abortionRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, abortionRule.IntervalReferenceErrorId, cultures));
                    }
                }

                // Output rules use the three shared checks plus the sanitary treatment confirm and
                // error pair, as covering rules do.
                SendToMobile.Breeding.MobileOutputRule outputRule = productionUnitData.OutputRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (outputRule != null)
                {
                    if (outputRule.AgeControlErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, outputRule.AgeControlErrorId, cultures));
                    }
                    if (outputRule.IntervalLastEventMaxErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, outputRule.IntervalLastEventMaxErrorId, cultures));
                    }
                    if (outputRule.IntervalReferenceErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, outputRule.IntervalReferenceErrorId, cultures));
                    }
                    if (outputRule.SanitoryTreatmentConfirmId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, outputRule.SanitoryTreatmentConfirmId, cultures));
                    }
                    if (outputRule.SanitoryTreatmentErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, outputRule.SanitoryTreatmentErrorId, cultures));
                    }
                }

                // Remark categories are filtered rather than taken first-match. Every category of
                // this unit with a non-empty ControlField contributes its ControlFieldErrorId.
                // Distinct then collapses repeats among categories, so three categories sharing
                // one id yield a single call. Repeats of ids already added by earlier rules are
                // not removed. Categories with a null or empty ControlField are dropped before
                // projection.
                foreach (MobileMessage item in productionUnitData.RemarksCategories.Where(item => item.ProductionUnitId.IsEqual(productionUnit.Id) && !string.IsNullOrEmpty(item.ControlField)).Select(item => item.ControlFieldErrorId).Distinct())
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, item, cultures));
                }

                // Only the first health rule matching the unit is used, and it is processed after
                // all breeding rules and remark categories for that unit.
                SendToMobile.Health.MobileHealthRule healthRule = productionUnitData.HealthRules.FirstOrDefault(item => item.ProductionUnitId.IsEqual(productionUnit.Id));
                if (healthRule != null)
                {
                    // The D-day id is the only health id checked against the list. It is skipped
                    // when a message with the same unit and Id equal to the enum's integer value
                    // is already present. The check reads healthRule.ProductionUnitId, which
                    // matched productionUnit.Id via IsEqual above, while the add uses
                    // productionUnit.Id.
                    if (healthRule.DDayControlErrorId != MobileMessage.Unknown && !mobileInputMessages.Any(item => item.ProductionUnitId.IsEqual(healthRule.ProductionUnitId) && item.Id == (int)healthRule.DDayControlErrorId))
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.DDayControlErrorId, cultures));
                    }
                    // The remaining treatment ids are appended without any duplicate check, like
                    // the breeding rule ids above.
                    if (healthRule.TreatmentDateMinErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentDateMinErrorId, cultures));
                    }
                    if (healthRule.TreatmentDateBreederIntervalErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentDateBreederIntervalErrorId, cultures));
                    }
                    if (healthRule.TreatmentDatePigletIntervalErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentDatePigletIntervalErrorId, cultures));
                    }
                    if (healthRule.TreatmentPigletNumberErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentPigletNumberErrorId, cultures));
                    }
                    if (healthRule.TreatmentDurationErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentDurationErrorId, cultures));
                    }
                    if (healthRule.TreatmentMedicationIntervalErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentMedicationIntervalErrorId, cultures));
                    }
                    if (healthRule.TreatmentMedicationIntervalOneDayErrorId != MobileMessage.Unknown)
                    {
                        mobileInputMessages.AddRange(CreateMobileInputMessage(productionUnit.Id, healthRule.TreatmentMedicationIntervalOneDayErrorId, cultures));
                    }
                }
            }

            // Runs once over all breeding event rules after every unit is processed, not per unit.
            // Messages are keyed by each rule's own ProductionUnitId, whether or not that unit
            // appears in ProductionUnits. Because it runs last, any id the first loop already
            // added for that unit suppresses the matching id here.
            foreach (SendToMobile.Breeding.MobileBreedingEventRule breedingEventRule in productionUnitData.BreedingEventRules)
            {
                // Each id here must be set and absent for this unit. Example: two rules for unit 7
                // that both carry D-day id D. The first adds D's messages. For the second, Any
                // finds an item with unit 7 and Id == (int)D and skips it. Each Any call scans the
                // whole list collected so far.
                if (breedingEventRule.DDayControlErrorId != MobileMessage.Unknown
                    && !mobileInputMessages.Any(item => item.ProductionUnitId.IsEqual(breedingEventRule.ProductionUnitId) && item.Id == (int)breedingEventRule.DDayControlErrorId))
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(breedingEventRule.ProductionUnitId, breedingEventRule.DDayControlErrorId, cultures));
                }
                // Same set-and-absent test for the prompted confirmation id. An earlier rule for
                // the same unit with the same confirmation id prevents a second addition.
                if (breedingEventRule.PromptedConfirmId != MobileMessage.Unknown
                    && !mobileInputMessages.Any(item => item.ProductionUnitId.IsEqual(breedingEventRule.ProductionUnitId) && item.Id == (int)breedingEventRule.PromptedConfirmId))
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(breedingEventRule.ProductionUnitId, breedingEventRule.PromptedConfirmId, cultures));
                }
                if (breedingEventRule.EventNumberErrorId != MobileMessage.Unknown
                    && !mobileInputMessages.Any(item => item.ProductionUnitId.IsEqual(breedingEventRule.ProductionUnitId) && item.Id == (int)breedingEventRule.EventNumberErrorId))
                {
                    // Event number and parity messages pass their maximum as an extra argument to
                    // CreateMobileInputMessage. Only the first rule per unit that adds a given id
                    // supplies that maximum. A later rule with the same id but a different
                    // EventNumberMax is skipped by the presence check, so its maximum is never
                    // used.
                    mobileInputMessages.AddRange(CreateMobileInputMessage(breedingEventRule.ProductionUnitId, breedingEventRule.EventNumberErrorId, cultures, breedingEventRule.EventNumberMax));
                }
                if (breedingEventRule.EventParityErrorId != MobileMessage.Unknown
                    && !mobileInputMessages.Any(item => item.ProductionUnitId.IsEqual(breedingEventRule.ProductionUnitId) && item.Id == (int)breedingEventRule.EventParityErrorId))
                {
                    // Same first-wins behaviour for the parity maximum. EventParityMax from later
                    // rules with an equal EventParityErrorId for the same unit is ignored.
                    mobileInputMessages.AddRange(CreateMobileInputMessage(breedingEventRule.ProductionUnitId, breedingEventRule.EventParityErrorId, cultures, breedingEventRule.EventParityMax));
                }
                // The minimum-interval id is added without a maximum argument, with the same
                // set-and-absent test as the other breeding event ids.
                if (breedingEventRule.IntervalLastEventMinErrorId != MobileMessage.Unknown
                    && !mobileInputMessages.Any(item => item.ProductionUnitId.IsEqual(breedingEventRule.ProductionUnitId) && item.Id == (int)breedingEventRule.IntervalLastEventMinErrorId))
                {
                    mobileInputMessages.AddRange(CreateMobileInputMessage(breedingEventRule.ProductionUnitId, breedingEventRule.IntervalLastEventMinErrorId, cultures));
                }
            }

            // The caller receives the accumulated list in insertion order. It is never null, and
            // it may be empty when no id is set anywhere.
            return mobileInputMessages;
        }
    }
}
