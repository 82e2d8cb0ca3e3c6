/*
 * Builds the rule objects and localized reference lists that the service sends to mobile devices,
 * as static helpers of the partial MobileSyncService. One helper sets, on a breeding event rule, a
 * minimum-interval flag and its error message for a pair of event kinds and natures. The
 * ultrasonography rule is taken from the breeding event rules passed in and filled from the limit
 * and input preferences. Its reference-interval error id is then derived from the bounds just set.
 * The list generators each cross every production unit with every culture and emit a fixed set of
 * enum values, with localized names and a language code, so all lists share the same
 * ProductionUnitId and Language keys.
 */
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Implémentation du service d'accès API aux DCE
    /// </summary>
    public partial class MobileSyncService : ServiceBase, IExternalMobileSyncServiceV1
    {
        #region MobileBreedingEventRules

        /// <summary>
        /// Contrôle des interval de temps min avec l'événement précédent.
        /// </summary>
        /// <param name="entity">The breeding event mobile 'rule' entity.</param>
        /// <param name="nextEventKind">Next breeding event kind.</param>
        /// <param name="nextEventNature">Next breeding event nature.</param>
        /// <param name="eventKind">The breeding event kind.</param>
        /// <param name="eventNature">The breeding event nature.</param>
        private static void IntervalLastEventMinControl(MobileBreedingEventRule entity, BreedingEventKind nextEventKind, BreedingEventNature nextEventNature, BreedingEventKind eventKind, BreedingEventNature eventNature)
        {
            // The switch is on the kind of the next event. IntervalLastEventMin is set to 1 or 0
            // from the current event's kind and nature, and an error id is written only when it is
            // 1. When it ends at 0, IntervalLastEventMinErrorId keeps whatever the entity already
            // held. Kinds without a case fall to default and leave both properties untouched.
            switch (nextEventKind)
            {
                case BreedingEventKind.Ultrasonography:
                    // Only an ultrasonography that follows another ultrasonography gets the check;
                    // a current eventKind of Covering, for example, gives 0 and no error id.
                    entity.IntervalLastEventMin = eventKind == BreedingEventKind.Ultrasonography ? 1 : 0;
                    if (entity.IntervalLastEventMin > 0)
                    {
                        entity.IntervalLastEventMinErrorId = MobileMessage.ERROR_ECHOGRAPHIE_MIN_PAR_RAPPORT_A_LA_DERNIERE_ECHO;
                    }
                    break;
                case BreedingEventKind.Covering:
                    // Covering and abortion always get the flag, whatever the current event is,
                    // and each has its own message.
                    entity.IntervalLastEventMin = 1;
                    entity.IntervalLastEventMinErrorId = MobileMessage.ERROR_COUVERTURE_MIN_PAR_RAPPORT_A_LA_DERNIERE_MISE_BAS;
                    break;
                case BreedingEventKind.Abortion:
                    entity.IntervalLastEventMin = 1;
                    entity.IntervalLastEventMinErrorId = MobileMessage.ERROR_AVARTEMENT_MIN_PAR_RAPPORT_A_LA_DERNIERE_MISE_BAS;
                    break;
                case BreedingEventKind.Farrowing:
                    // Either condition alone is enough: a current nature of V gives 1 whatever the
                    // next nature is, and a next nature of M gives 1 whatever the current nature
                    // is.
                    entity.IntervalLastEventMin = eventNature == BreedingEventNature.V || nextEventNature == BreedingEventNature.M ? 1 : 0;
                    if (entity.IntervalLastEventMin > 0)
                    {
                        entity.IntervalLastEventMinErrorId = MobileMessage.ERROR_MB_MIN_PAR_RAPPORT_A_LA_DERNIERE_COUVERTURE;
                    }
                    break;
                case BreedingEventKind.Estrous:
                    // Both insemination and estrous as the current event set the flag for an
                    // estrous next event.
                    entity.IntervalLastEventMin = eventKind == BreedingEventKind.Insemination || eventKind == BreedingEventKind.Estrous ? 1 : 0;
                    if (entity.IntervalLastEventMin > 0)
                    {
                        // The message depends on which kind matched: Estrous picks the SI-after-SI
                        // message, and Insemination picks the one measured from the last covering.
                        entity.IntervalLastEventMinErrorId = eventKind == BreedingEventKind.Estrous ? MobileMessage.ERROR_SI_MIN_PAR_RAPPORT_AU_DERNIER_SI : MobileMessage.ERROR_SI_MIN_PAR_RAPPORT_A_LA_DERNIERE_COUVERTURE;
                    }
                    break;
                case BreedingEventKind.Weaning:
                    // Both conditions are required: a fostering of nature Partial gives 1, while a
                    // fostering of any other nature, or any other kind, gives 0.
                    entity.IntervalLastEventMin = eventKind == BreedingEventKind.Fostering && eventNature == BreedingEventNature.Partial ? 1 : 0;
                    if (entity.IntervalLastEventMin > 0)
                    {
                        entity.IntervalLastEventMinErrorId = MobileMessage.ERROR_SEVRAGE_MIN_PAR_RAPPORT_A_LA_DERNIERE_ADOPTION;
                    }
                    break;
                default:
                    // Pas de contrôle pour les autres types d'événement.
                    break;
            }
        }

        #endregion

        #region MobileUltrasonographyRule

        /// <summary>
        /// Generates mobile ultrasonography rules.
        /// </summary>
        /// <param name="breedingEventRules">Mobile breeding event rules.</param>
        /// <param name="preferenceLimit">The generale preference 'limit'.</param>
        /// <param name="preferenceInputProductionUnit">The generale preference 'input production unit'.</param>
        /// <returns>Mobile ultrasonography rule.</returns>
        private static MobileUltrasonographyRule GenerateMobileUltrasonographyRule(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // NextEventKind holds the stored data value, so the enum is converted with
            // GetDataValue before the comparison. The first match is used. The list must contain
            // at least one rule with that next kind, because indexing an empty result with [0]
            // throws ArgumentOutOfRangeException.
            MobileBreedingEventRule breedingEventRule = breedingEventRules.Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography)).ToList()[0];
            // Production unit, input batch and reference batch kind come from the matched rule.
            // Age and last-event-maximum controls are all zero. The reference interval and the
            // pregnant filter both take the covering-to-ultrasound limits, and a null limit
            // becomes 0 through GetValueOrDefault.
            MobileUltrasonographyRule ultrasonographyRule = new MobileUltrasonographyRule()
            {
                ProductionUnitId                 = breedingEventRule.ProductionUnitId,
                InputBatch                       = breedingEventRule.InputBatch,
                ReferenceBatchKind               = EnumHelper.GetDataValue(breedingEventRule.ReferenceBatchKind),
                AgeControlMin                    = 0,
                AgeControlMax                    = 0,
                AgeControlErrorId                = 0,
                IntervalLastEventMax             = 0,
                IntervalLastEventMaxErrorId      = 0,
                IntervalReferenceMin             = preferenceLimit.CoveringUltrasonIntervalMin.GetValueOrDefault(),
                IntervalReferenceMax             = preferenceLimit.CoveringUltrasonIntervalMax.GetValueOrDefault(),
                InputSowToReform                 = MobileInputKind.Checked,
                InputRemarksNumber               = 20,
                PregnantFilterValueMin           = preferenceLimit.CoveringUltrasonIntervalMin.GetValueOrDefault(),
                PregnantFilterValueMax           = preferenceLimit.CoveringUltrasonIntervalMax.GetValueOrDefault(),
                InputBackfatThickness            = MobileInputKind.NotChecked,
                InputFreeBatch                   = MobileInputKind.NotChecked,
                RecopyFreeBatch                  = false,
            };
            // Breeder localization input follows the production-unit preference. When it is not
            // checked, the recopy value is set to an empty string instead of being looked up.
            ultrasonographyRule.InputBreederLocalization = preferenceInputProductionUnit.IsInputLocalization ? MobileInputKind.Checked : MobileInputKind.NotChecked;
            if (ultrasonographyRule.InputBreederLocalization == MobileInputKind.NotChecked)
            {
                ultrasonographyRule.RecopyBreederLocalization = string.Empty;
            }
            else
            {
                ultrasonographyRule.RecopyBreederLocalization = GetRecopyBreederLocalization(BreedingEventKind.Ultrasonography);
            }
            // Keep this call after the bounds are assigned, because it reads IntervalReferenceMin
            // and IntervalReferenceMax to choose the message.
            SetUltrasonographyRuleErrorIds(ultrasonographyRule);
            return ultrasonographyRule;
        }

        /// <summary>
        /// Gets or sets ids on error message.
        /// </summary>
        /// <param name="ultrasonographyRule">Mobile ultrasonography rule entity.</param>
        private static void SetUltrasonographyRuleErrorIds(MobileUltrasonographyRule ultrasonographyRule)
        {
            // The message is chosen by which bounds are positive. Min 20 and max 30 give the
            // min-max message, min 20 and max 0 the min-only one, and min 0 and max 30 the
            // max-only one. With both at 0, including null preferences turned into 0, no branch
            // runs and IntervalReferenceErrorId is left as it was.
            if (ultrasonographyRule.IntervalReferenceMin > 0 && ultrasonographyRule.IntervalReferenceMax > 0)
            {
                ultrasonographyRule.IntervalReferenceErrorId = MobileMessage.ERROR_INTERVALLE_REFERENCE_MIN_MAX;
            }
            else if (ultrasonographyRule.IntervalReferenceMin > 0)
            {
                ultrasonographyRule.IntervalReferenceErrorId = MobileMessage.ERROR_INTERVALLE_REFERENCE_MIN;
            }
            else if (ultrasonographyRule.IntervalReferenceMax > 0)
            {
                ultrasonographyRule.IntervalReferenceErrorId = MobileMessage.ERROR_INTERVALLE_REFERENCE_MAX;
            }
        }

        #endregion

        #region MobileLeavingReason

        /// <summary>
        /// Generates mobile leaving reasons by production unit and culture.
        /// </summary>
        /// <param name="productionUnitIds">Production unit ids.</param>
        /// <param name="cultures">Cultures.</param>
        /// <returns>Mobile leaving reasons.</returns>
        private static List<MobileLeavingReason> GenerateMobileLeavingReasons(List<Guid> productionUnitIds, List<CultureInfo> cultures)
        {
            List<MobileLeavingReason> mobileLeavingReasons = new List<MobileLeavingReason>();
            // Each name is looked up by a key made of this context, a dot, then the value's
            // resource id, resolved for the loop's culture.
            string resourceContext                         = EnumHelper.GetResourceContext<LeavingMode>() + ".";
            // Output is grouped by production unit, then by culture, with four entries per pair in
            // the fixed order Down, Sold, Deceased, Euthanized. For example, 2 units and 3
            // cultures give 24 entries, and an empty unit or culture list yields an empty list.
            foreach (Guid productionUnitId in productionUnitIds)
            {
                foreach (CultureInfo culture in cultures)
                {
                    // The language code is the upper-cased two-letter language, so fr-FR gives FR.
                    // Only fr-CA and en-CA keep their full name, giving FR-CA and EN-CA, which
                    // keeps the Canadian variants apart from FR and EN.
                    string language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                    if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                        culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        language = culture.Name.ToUpperInvariant();
                    }

                    mobileLeavingReasons.Add(new MobileLeavingReason()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = (int)EnumHelper.GetNumericValue(LeavingMode.Down),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(LeavingMode.Down), culture),
                    });
                    mobileLeavingReasons.Add(new MobileLeavingReason()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = (int)EnumHelper.GetNumericValue(LeavingMode.Sold),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(LeavingMode.Sold), culture),
                    });
                    mobileLeavingReasons.Add(new MobileLeavingReason()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = (int)EnumHelper.GetNumericValue(LeavingMode.Deceased),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(LeavingMode.Deceased), culture),
                    });
                    mobileLeavingReasons.Add(new MobileLeavingReason()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = (int)EnumHelper.GetNumericValue(LeavingMode.Euthanized),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(LeavingMode.Euthanized), culture),
                    });
                }
            }
            return mobileLeavingReasons;
        }

        #endregion

        #region MobileUltrasonographyResult

        /// <summary>
        /// Generates mobile ultrasonography results.
        /// </summary>
        /// <param name="productionUnitIds">Production unit ids.</param>
        /// <param name="cultures">Cultures.</param>
        /// <returns>Mobile ultrasonography result.</returns>
        private static List<MobileUltrasonographyResult> GenerateMobileUltrasonographyResults(List<Guid> productionUnitIds, List<CultureInfo> cultures)
        {
            List<MobileUltrasonographyResult> mobileUltrasonographyResults = new List<MobileUltrasonographyResult>();
            // The loop and language rule are the same as for leaving reasons, but names resolve
            // under the BreedingEventNature context and each pair gets three results: Pregnant,
            // Viable and Empty.
            string resourceContext                                         = EnumHelper.GetResourceContext<BreedingEventNature>() + ".";
            foreach (Guid productionUnitId in productionUnitIds)
            {
                foreach (CultureInfo culture in cultures)
                {
                    // Culture en-US gives EN, while en-CA gives EN-CA. The comparison ignores
                    // case, so a name spelled EN-ca also matches.
                    string language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                    if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                        culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        language = culture.Name.ToUpperInvariant();
                    }

                    mobileUltrasonographyResults.Add(new MobileUltrasonographyResult()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(BreedingEventNature.Pregnant),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventNature.Pregnant), culture),
                    });
                    mobileUltrasonographyResults.Add(new MobileUltrasonographyResult()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(BreedingEventNature.Viable),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventNature.Viable), culture),
                    });
                    mobileUltrasonographyResults.Add(new MobileUltrasonographyResult()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(BreedingEventNature.Empty),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(BreedingEventNature.Empty), culture),
                    });
                }
            }
            return mobileUltrasonographyResults;
        }

        #endregion

        #region MobilePregnancyState

        /// <summary>
        /// Generates mobile pregnancy states.
        /// </summary>
        /// <param name="productionUnitIds">Production unit ids.</param>
        /// <param name="cultures">Cultures.</param>
        /// <returns>Mobile pregnancy states.</returns>
        private static List<MobilePregnancyState> GenerateMobilePregnancyStates(List<Guid> productionUnitIds, List<CultureInfo> cultures)
        {
            List<MobilePregnancyState> mobilePregnancyStates = new List<MobilePregnancyState>();
            // Three pregnancy states are emitted per unit and culture: Pregnant, Neutral and
            // Empty. For example, 2 units and 2 cultures give 12 entries.
            string resourceContext                           = EnumHelper.GetResourceContext<PregnancyState>() + ".";
            foreach (Guid productionUnitId in productionUnitIds)
            {
                foreach (CultureInfo culture in cultures)
                {
                    // Language is computed the same way as in the other generators, so its entries
                    // line up with theirs under the same Language key.
                    string language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                    if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                        culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        language = culture.Name.ToUpperInvariant();
                    }

                    mobilePregnancyStates.Add(new MobilePregnancyState()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(PregnancyState.Pregnant),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(PregnancyState.Pregnant), culture),
                    });
                    mobilePregnancyStates.Add(new MobilePregnancyState()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(PregnancyState.Neutral),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(PregnancyState.Neutral), culture),
                    });
                    mobilePregnancyStates.Add(new MobilePregnancyState()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(PregnancyState.Empty),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(PregnancyState.Empty), culture),
                    });
                }
            }
            return mobilePregnancyStates;
        }

        #endregion

        #region MobilePhysiologicalStage

        /// <summary>
        /// Generates mobile physiological stages.
        /// </summary>
        /// <param name="productionUnitIds">Production unit ids.</param>
        /// <param name="cultures">Cultures.</param>
        /// <returns>Mobile physiological stages.</returns>
        private static List<MobilePhysiologicalStage> GenerateMobilePhysiologicalStages(List<Guid> productionUnitIds, List<CultureInfo> cultures)
        {
            List<MobilePhysiologicalStage> mobilePhysiologicalStages = new List<MobilePhysiologicalStage>();
            // Names resolve under the PhysiologicalHerd context, and each unit-culture pair gets
            // Service, Farrowing and Emptiness in that order.
            string resourceContext                                   = EnumHelper.GetResourceContext<PhysiologicalHerd>() + ".";
            foreach (Guid productionUnitId in productionUnitIds)
            {
                foreach (CultureInfo culture in cultures)
                {
                    // The two-letter code is upper-cased, and only fr-CA and en-CA keep their full
                    // culture name.
                    string language = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                    if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                        culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                    {
                        language = culture.Name.ToUpperInvariant();
                    }

                    mobilePhysiologicalStages.Add(new MobilePhysiologicalStage()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(PhysiologicalHerd.Service),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(PhysiologicalHerd.Service), culture),
                    });
                    mobilePhysiologicalStages.Add(new MobilePhysiologicalStage()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(PhysiologicalHerd.Farrowing),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(PhysiologicalHerd.Farrowing), culture),
                    });
                    mobilePhysiologicalStages.Add(new MobilePhysiologicalStage()
                    {
                        ProductionUnitId = productionUnitId,
                        Language         = language,
                        Id               = EnumHelper.GetDataValue(PhysiologicalHerd.Emptiness),
                        Name             = Lanlavik.ApplicationResources.Instance.GetStringByLanguage(resourceContext + EnumHelper.GetResourceId(PhysiologicalHerd.Emptiness), culture),
                    });
                }
            }
            // The list follows the same unit-then-culture order as the other generated lists, with
            // three entries per pair.
            return mobilePhysiologicalStages;
        }

        #endregion
    }
}
