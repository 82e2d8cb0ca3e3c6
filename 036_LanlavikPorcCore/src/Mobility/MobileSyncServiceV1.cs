/*
 * Builds covering and output rule objects from a list of breeding-event rules and farm
 * preferences, and attaches a message id to each limit the rule carries. Each Generate method
 * picks the first list entry whose next event kind matches, copies its production unit and batch
 * settings, and fills the rest from constants or preferences. It then calls its Set…ErrorIds
 * helper, which reads the finished fields, so that call has to come after every field is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Mobility
{
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        /// <summary>
        /// Only a positive maximum interval gets a message id; zero or negative leaves the id
        /// unchanged.
        /// </summary>
        private static void SetHeatRuleErrorIds(SendToMobile.Breeding.MobileHeatRule heatRule)
        {
            if (heatRule.IntervalLastEventMax > 0)
                heatRule.IntervalLastEventMaxErrorId = MobileMessage.HeatIntervalLastEventMaxreached;
        }

        /// <summary>
        /// The covering rule uses fixed input counts of 4 boars and 20 remarks; every limit comes
        /// from the preference objects.
        /// </summary>
        private static SendToMobile.Breeding.MobileCoveringRule GenerateMobileCoveringRule(List<SendToMobile.Breeding.MobileBreedingEventRule> breedingEventRules, Porc.Core.Breeding.Preferences.PreferenceLimit preferenceLimit, Porc.Core.Breeding.Preferences.PreferenceAverageValue preferenceAverageValue, Porc.Core.Breeding.Preferences.PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // ToList()[0] throws ArgumentOutOfRangeException when no entry has Covering as its
            // next event kind; with several matches, the first in list order wins.
            var breedingEventRuleSaillie = breedingEventRules
                .Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Covering))
                .ToList()[0];

            // GetValueOrDefault turns a missing preference into 0, and the error-id step treats 0
            // as "no limit", so that limit gets no message. The weaning average is rounded to zero
            // decimals before the cast to int.
            var coveringRule = new SendToMobile.Breeding.MobileCoveringRule
                {
                    ProductionUnitId = breedingEventRuleSaillie.ProductionUnitId,
                    InputBatch = breedingEventRuleSaillie.InputBatch,
                    ReferenceBatchKind = EnumHelper.GetDataValue(breedingEventRuleSaillie.ReferenceBatchKind),
                    InputCoveringType = MobileInputKind.Mandatory,
                    InputBoarsNumber = 4,
                    InputRemarksNumber = 20,
                    AgeControlMin = preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(),
                    IntervalLastEventMax = preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(),
                    IntervalReferenceMin = preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault(),
                    IntervalReferenceMax = preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault(),
                    InputBackfatThickness = MobileInputKind.Forbidden,
                    WeanedFilterValue = (int)Lanlavik.Math.Round(Lanlavik.Math.RoundKind.NearestWithHalfAwayFromZero, preferenceAverageValue.Weaning1stCoveringIntervalAverageValue.GetValueOrDefault(), 0),
                    InputSowToReform = MobileInputKind.Mandatory,
                    InputFreeBatch = MobileInputKind.Forbidden,
                    RecopyFreeBatch = false
                };
            // A forbidden localization input sends an empty recopy value; a mandatory one takes
            // its recopy value from the covering event kind.
            coveringRule.InputBreederLocalization = preferenceInputProductionUnit.IsInputLocalization ? MobileInputKind.Mandatory : MobileInputKind.Forbidden;
            if (coveringRule.InputBreederLocalization == MobileInputKind.Forbidden)
                coveringRule.RecopyBreederLocalization = String.Empty;
            else
                coveringRule.RecopyBreederLocalization = GetRecopyBreederLocalization(BreedingEventKind.Covering);

            // Runs last because it derives the message ids from the limits set above.
            SetCoveringRuleErrorIds(coveringRule);

            return coveringRule;
        }

        /// <summary>
        /// For each min/max pair, both values being positive selects the interval message,
        /// otherwise the single bound that is positive selects its own message. If neither is
        /// positive, the id is left as it was. For example, AgeControlMin 220 with AgeControlMax 0
        /// gives CoveringAgeMinReached.
        /// </summary>
        private static void SetCoveringRuleErrorIds(SendToMobile.Breeding.MobileCoveringRule coveringRule)
        {
            if (coveringRule.AgeControlMin > 0 && coveringRule.AgeControlMax > 0)
                coveringRule.AgeControlErrorId = MobileMessage.CoveringAgeInteval;
            else if (coveringRule.AgeControlMin > 0)
                coveringRule.AgeControlErrorId = MobileMessage.CoveringAgeMinReached;
            else if (coveringRule.AgeControlMax > 0)
                coveringRule.AgeControlErrorId = MobileMessage.CoveringAgeMaxReached;
            if (coveringRule.IntervalLastEventMax > 0)
                coveringRule.IntervalLastEventMaxErrorId = MobileMessage.CoveringIntervalLastEventMaxreached;
            if (coveringRule.IntervalReferenceMin > 0 && coveringRule.IntervalReferenceMax > 0)
                coveringRule.IntervalReferenceErrorId = MobileMessage.CoveringIntervalBetween2Treatment;
            else if (coveringRule.IntervalReferenceMin > 0)
                coveringRule.IntervalReferenceErrorId = MobileMessage.CoveringIntervalMinNotReached;
            else if (coveringRule.IntervalReferenceMax > 0)
                coveringRule.IntervalReferenceErrorId = MobileMessage.CoveringIntervalMaxReached;
            // GenerateMobileCoveringRule sets InputBoarsNumber to 4, so on that path this id is
            // always assigned.
            if (coveringRule.InputBoarsNumber > 0)
                coveringRule.CoveringDateBoarErrorId = MobileMessage.CoveringDateBoarAndPigExists;
        }

        private static SendToMobile.Breeding.MobileOutputRule GenerateMobileOutputRule(List<SendToMobile.Breeding.MobileBreedingEventRule> breedingEventRules)
        {
            // As with covering, this throws when no entry has Output as its next event kind.
            var breedingEventRuleSortie = breedingEventRules
                .Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Output))
                .ToList()[0];

            var outputRule = new SendToMobile.Breeding.MobileOutputRule
                {
                    ProductionUnitId = breedingEventRuleSortie.ProductionUnitId,
                    InputBatch = breedingEventRuleSortie.InputBatch,
                    ReferenceBatchKind = EnumHelper.GetDataValue(breedingEventRuleSortie.ReferenceBatchKind),
                    InputRemarksNumber = 20,
                    InputBackfatThickness = MobileInputKind.Forbidden,
                    InputFreeBatch = MobileInputKind.Forbidden,
                    RecopyFreeBatch = false
                };

            SetOutputRuleErrorIds(outputRule);

            return outputRule;
        }

        /// <summary>
        /// Unlike the covering rule, both sanitary treatment ids are set without any condition.
        /// </summary>
        private static void SetOutputRuleErrorIds(SendToMobile.Breeding.MobileOutputRule outputRule)
        {
            outputRule.SanitoryTreatmentErrorId = MobileMessage.SanitoTreatmentinGoing;
            outputRule.SanitoryTreatmentConfirmId = MobileMessage.SanitoTreatmentConfirm;
        }
    }
}
