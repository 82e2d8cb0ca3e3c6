/*
 * Builds the rule objects sent to the mobile application for the abortion, farrowing, standard
 * weaning, adoptive weaning and heat events, and builds one localized input message per culture.
 * Each Generate method takes the first MobileBreedingEventRule that matches its event kind, and
 * also its nature for weaning. It copies that rule's unit, batch and reference batch settings,
 * then adds limits from PreferenceLimit, input switches from PreferenceInputProductionUnit and
 * fixed defaults, and fills the breeder localization recopy list. Only after every field is set
 * does it call the matching Set...ErrorIds method, which reads those fields to choose the
 * MobileMessage ids attached to each check. All members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Mobility.SendToMobile;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;
namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Service de synchronisation Mobile.
    /// </summary>
    public partial class MobileSyncService
    {
        #region Methods

        /// <summary>
        /// Returns one MobileInputMessage per entry of cultures, in the same order, all carrying
        /// the same production unit id and the message's enum value as Id. An empty culture list
        /// yields an empty list. The text is read from the application resources under a key made
        /// of the MobileMessage resource context, a dot and the message's resource id. It is then
        /// either formatted with args or left with positional markers in place of the placeholders.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Globalization",
            "CA1303:Do not pass literals as localized parameters",
             MessageId = "Lanlavik.Porc.Core.Mobility.SendToMobile.MobileInputMessage.set_Message(System.String)",
             Justification = "autorisé dans cette méthode")]
        private static List<MobileInputMessage> CreateMobileInputMessage(Guid productionUnitId, MobileMessage message, List<CultureInfo> cultures, params object[] args)
        {
            // One entry is added per culture, so a culture listed twice produces two identical
            // messages.
            List<MobileInputMessage> result = new List<MobileInputMessage>();

            //Récupération du message
            string messageKey = EnumHelper.GetResourceContext<MobileMessage>() + ".";

            //Génération en fonction de toutes les langues disponibles (cultures)
            foreach (CultureInfo culture in cultures)
            {
                //Récupération du code langue.
                //Cas particulier : la langue "fr-CA" est en fait une langue "fr-FR". Il nous faut faire la distinction entre les deux donc on indique "fr-CA" manuellement.
                //                  La langue "en-CA" est en fait une langue "en-US". Il nous faut faire la distinction entre les deux donc on indique "en-CA" manuellement.
                string cultureName = culture.TwoLetterISOLanguageName.ToUpperInvariant();
                // Canadian French and English share their two-letter code with other variants, so
                // for those two cultures the full name is kept. For example, fr-CA gives "FR-CA"
                // while fr-FR gives "FR".
                if (culture.Name.Equals("fr-CA", StringComparison.InvariantCultureIgnoreCase) ||
                    culture.Name.Equals("en-CA", StringComparison.InvariantCultureIgnoreCase))
                {
                    cultureName = culture.Name.ToUpperInvariant();
                }

                MobileInputMessage temp = new MobileInputMessage();

                temp.ProductionUnitId = productionUnitId;
                temp.Language = cultureName;
                // Id carries the numeric value of the MobileMessage member, the same enum used for
                // the error ids assigned to the rules further down.
                temp.Id = (int)message;

                // The branch is chosen through EnumerableHelper.IsNullOrEmpty on args, so calling
                // without arguments takes the marker branch.
                if (!EnumerableHelper.IsNullOrEmpty(args))
                {
                    // With arguments, the resource text is formatted for the culture with args, so
                    // the message text already holds the values.
                    temp.Message = ApplicationResources.Instance.GetStringByLanguage(messageKey + EnumHelper.GetResourceId(message), culture, args);
                }
                else
                {
                    // Without arguments, the first two placeholders, with or without the :d
                    // format, become the markers #P1 and #P2. For example, "Between {0} and {1}
                    // days" becomes "Between #P1 and #P2 days". Placeholders from {2} on, or with
                    // any other format, stay unchanged.
                    temp.Message = ApplicationResources.Instance.GetStringByLanguage(messageKey + EnumHelper.GetResourceId(message), culture)
                        .Replace("{0:d}", "#P1").Replace("{1:d}", "#P2")
                        .Replace("{0}", "#P1").Replace("{1}", "#P2");
                }

                result.Add(temp);
            }

            return result;
        }

        /// <summary>
        /// génération de la règle mobile pour l'index Avortée.
        /// </summary>
        /// <param name="breedingEventRules">Liste des règles de post-écran outils utilisées.</param>
        /// <param name="preferenceLimit">Préférence de limites.</param>
        /// <param name="preferenceInputProductionUnit">Préférence de saisie d'une unité de production.</param>
        /// <returns>Règle mobile pour l'index Avortée généré.</returns>
        private static MobileAbortionRule GenerateMobileAbortionRule(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // Takes the first event rule whose next event kind equals the abortion data value.
            // ToList()[0] throws ArgumentOutOfRangeException when no rule matches, so the list
            // passed in must contain one.
            MobileBreedingEventRule bebr = breedingEventRules.Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Abortion)).ToList()[0];

            // Limits missing from the preferences become 0 through GetValueOrDefault, and
            // SetAbortionRuleErrorIds treats 0 as no bound. The remark count of 20 and the input
            // kinds set here are fixed values, not read from preferences.
            MobileAbortionRule result = new MobileAbortionRule
            {
                ProductionUnitId = bebr.ProductionUnitId,
                InputBatch = bebr.InputBatch,
                ReferenceBatchKind = EnumHelper.GetDataValue<BreedingEventKind>(bebr.ReferenceBatchKind),
                InputRunt = MobileInputKind.Recopied,
                InputRemarksNumber = 20,
                IntervalReferenceMin = preferenceLimit.CoveringAbortionIntervalMin.GetValueOrDefault(),
                IntervalReferenceMax = preferenceLimit.CoveringAbortionIntervalMax.GetValueOrDefault(),
                InputBackfatThickness = MobileInputKind.Disable,
                InputFreeBatch = MobileInputKind.Disable,
                RecopyFreeBatch = false,
                InputSowToReform = MobileInputKind.Recopied,
                RuntNumberMax = preferenceLimit.TotalBornAndMummifiedNumberMax.GetValueOrDefault()
            };
            // Localization input follows the unit preference. When it is disabled the recopy list
            // is blanked; otherwise it lists the sub-stages allowed for abortion.
            result.InputBreederLocalization = (preferenceInputProductionUnit.IsInputLocalization ? MobileInputKind.Recopied : MobileInputKind.Disable);
            if (result.InputBreederLocalization == MobileInputKind.Disable)
            {
                result.RecopyBreederLocalization = string.Empty;
            }
            else
            {
                result.RecopyBreederLocalization = GetRecopyBreederLocalization(BreedingEventKind.Abortion);
            }
            // This must run last, because the error ids are derived from the interval bounds
            // assigned above.
            SetAbortionRuleErrorIds(result);
            return result;
        }

        /// <summary>
        /// Obtention de la valeur d'initialisation à partir du code type d'évènement
        /// </summary>
        /// <param name="eventKind">Le code type d'évènement</param>
        /// <returns>La valeur d'initialisation</returns>
        private static string GetRecopyBreederLocalization(BreedingEventKind eventKind)
        {
            // Returns the data values of the allowed sub-stages joined with ';' and no trailing
            // separator. Any kind not handled by the switch returns the empty string.
            string recopyLocalization = string.Empty;
            switch (eventKind)
            {
                // First covering and abortion allow all five sub-stages, from servicing through
                // suckling.
                case BreedingEventKind.CoveringFirst:
                case BreedingEventKind.Abortion:
                    recopyLocalization = EnumHelper.GetDataValue(SubStageType.Servicing) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Pregnancy) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Pregnancy_Farrowing) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Farrowing) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Suckling);
                    break;
                // Farrowing and weaning allow only servicing and farrowing, for example "servicing
                // value;farrowing value".
                case BreedingEventKind.Farrowing:
                case BreedingEventKind.Weaning:
                    recopyLocalization = EnumHelper.GetDataValue(SubStageType.Servicing) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Farrowing);
                    break;
                // Reform covering allows servicing and the two pregnancy sub-stages.
                case BreedingEventKind.CoveringReform:
                    recopyLocalization = EnumHelper.GetDataValue(SubStageType.Servicing) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Pregnancy) + ";" +
                        EnumHelper.GetDataValue(SubStageType.Pregnancy_Farrowing);
                    break;
            }
            return recopyLocalization;
        }

        /// <summary>
        /// Picks the interval error message from which bounds are positive: both give
        /// AbortionIntervalBetween, min only gives AbortionIntervalMin, and max only gives
        /// AbortionIntervalMax. For example, min 30 and max 0 selects AbortionIntervalMin. When
        /// both bounds are 0, IntervalReferenceErrorId is left as it was.
        /// </summary>
        private static void SetAbortionRuleErrorIds(MobileAbortionRule abortionRule)
        {
            if (abortionRule.IntervalReferenceMin > 0 && abortionRule.IntervalReferenceMax > 0)
            {
                abortionRule.IntervalReferenceErrorId = MobileMessage.AbortionIntervalBetween;
            }
            else if (abortionRule.IntervalReferenceMin > 0)
            {
                abortionRule.IntervalReferenceErrorId = MobileMessage.AbortionIntervalMin;
            }
            else if (abortionRule.IntervalReferenceMax > 0)
            {
                abortionRule.IntervalReferenceErrorId = MobileMessage.AbortionIntervalMax;
            }
        }

        /// <summary>
        /// génération de la règle mobile pour l'index Mise bas.
        /// </summary>
        /// <param name="breedingEventRules">Liste des règles de post-écran outils utilisées.</param>
        /// <param name="preferenceLimit">Préférence de limites.</param>
        /// <param name="preferenceInputProductionUnit">Préférence de saisie d'une unité de production.</param>
        /// <returns>Règle mobile pour l'index Mise bas généré.</returns>
        private static MobileFarrowingRule GenerateMobileFarrowingRule(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // Uses the same selection as for abortion, on the farrowing kind, and throws when the
            // list holds no farrowing rule.
            MobileBreedingEventRule bebr = breedingEventRules.Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Farrowing)).ToList()[0];

            // When enabled, stillborn input becomes Editable, while kept and mummified inputs
            // become Recopied. Detail mortality is enabled only when IsInputDeadPiglets is true.
            // PregnantFilterValue reuses the minimum covering-to-farrowing interval, and the live
            // born and total born defaults are fixed at 12 and 14.
            MobileFarrowingRule result = new MobileFarrowingRule
            {
                ProductionUnitId = bebr.ProductionUnitId,
                InputBatch = bebr.InputBatch,
                ReferenceBatchKind = EnumHelper.GetDataValue<BreedingEventKind>(bebr.ReferenceBatchKind),
                InputKept = preferenceInputProductionUnit.IsInputKept ? MobileInputKind.Recopied : MobileInputKind.Disable,
                InputMortality = MobileInputKind.Recopied,
                InputStillBorn = preferenceInputProductionUnit.IsInputStillborn ? MobileInputKind.Editable : MobileInputKind.Disable,
                InputDetailMortality = preferenceInputProductionUnit.IsInputDeadPiglets == true ? MobileInputKind.Recopied : MobileInputKind.Disable,
                InputDetailMortalityDate = MobileInputKind.Editable,
                InputDetailMortalityCode = MobileInputKind.Recopied,
                InputDetailMortalityWeight = MobileInputKind.Recopied,
                InputDetailMortalityDistinctCodeNumber = 99,
                DetailMortalityDistinctCodeNumberErrorId = MobileMessage.RuleDetailMortalityDistinctCodeNumber,
                InputRemarksNumber = 20,
                InputPigletsRemarksNumber = 20,
                AgeControlMin = preferenceLimit.FirstFarrowingAgeMin.GetValueOrDefault(),
                AgeControlMax = preferenceLimit.FirstFarrowingAgeMax.GetValueOrDefault(),
                IntervalReferenceMin = preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                IntervalReferenceMax = preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                IntervalPreviousFarrowingMin = preferenceLimit.BetweenTwoFarrowingsIntervalMin.GetValueOrDefault(),
                IntervalPreviousFarrowingConfirmMax = preferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.GetValueOrDefault(),
                InputMummified = preferenceInputProductionUnit.IsInputMummified ? MobileInputKind.Recopied : MobileInputKind.Disable,
                InputBackfatThickness = MobileInputKind.Disable,
                PregnantFilterValue = preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                LivebornDefaultValue = 12,
                TotalBornDefaultValue = 14,
                InputSowToReform = MobileInputKind.Recopied,
                InputFreeBatch = MobileInputKind.Disable,
                RecopyFreeBatch = false
            };
            // The same localization rule as abortion applies, but the recopy list holds the
            // farrowing sub-stages.
            result.InputBreederLocalization = (preferenceInputProductionUnit.IsInputLocalization ? MobileInputKind.Recopied : MobileInputKind.Disable);
            if (result.InputBreederLocalization == MobileInputKind.Disable)
            {
                result.RecopyBreederLocalization = string.Empty;
            }
            else
            {
                result.RecopyBreederLocalization = GetRecopyBreederLocalization(BreedingEventKind.Farrowing);
            }
            // This runs after every input kind and limit is set, since the error ids depend on
            // them.
            SetFarrowingRuleErrorIds(result);
            return result;
        }

        /// <summary>
        /// Derives each farrowing error message id from the bounds and input kinds already on the
        /// rule. Any input kind above Disable counts as enabled, and a bound counts only when it is
        /// positive.
        /// </summary>
        private static void SetFarrowingRuleErrorIds(MobileFarrowingRule farrowingRule)
        {
            //Résolution de l'identifiant de l'age entre mise bas et premiere mise bas
            if (farrowingRule.AgeControlMin > 0 && farrowingRule.AgeControlMax > 0)
            {
                // Both age bounds positive select one message for the whole range. An age window
                // of 0 to 400 would select FarrowingAgeMax instead, and two zero bounds leave
                // AgeControlErrorId unchanged.
                farrowingRule.AgeControlErrorId = MobileMessage.FarrowingAgeBetween;
            }
            else if (farrowingRule.AgeControlMin > 0)
            {
                farrowingRule.AgeControlErrorId = MobileMessage.FarrowingAgeMin;
            }
            else if (farrowingRule.AgeControlMax > 0)
            {
                farrowingRule.AgeControlErrorId = MobileMessage.FarrowingAgeMax;
            }
            //Résolution de l'identifiant de l'intervalle entre mise bas et covering précédent
            if (farrowingRule.IntervalReferenceMin > 0 && farrowingRule.IntervalReferenceMax > 0)
            {
                // The interval ids follow the same pattern, with both bounds, min only and max
                // only, applied to the covering-to-farrowing limits.
                farrowingRule.IntervalReferenceErrorId = MobileMessage.FarrowingIntervalBetween;
            }
            else if (farrowingRule.IntervalReferenceMin > 0)
            {
                farrowingRule.IntervalReferenceErrorId = MobileMessage.FarrowingIntervalMin;
            }
            else if (farrowingRule.IntervalReferenceMax > 0)
            {
                farrowingRule.IntervalReferenceErrorId = MobileMessage.FarrowingIntervalMax;
            }
            //Résolution de l'identifiant de l'intervalle entre mise bas et mise bas précédente et de l'identifiant de la confirmation
            farrowingRule.PreviousFarrowingErrorId = MobileMessage.FarrowingTenor;
            // Both previous-farrowing ids are assigned whatever the previous-farrowing limits are.
            farrowingRule.PreviousFarrowingConfirmId = MobileMessage.FarrowingTenorReconfirm;
            //Résolution de l'identifiant du total de porcelets nés vivants ou total de porcelets nés
            if (farrowingRule.InputStillBorn > MobileInputKind.Disable)
            {
                // The minimum message depends on both the stillborn and mummified inputs, giving
                // four combinations. For example, stillborn enabled with mummified disabled
                // selects FarrowingAllWithoutMummified.
                if (farrowingRule.InputMummified > MobileInputKind.Disable)
                {
                    farrowingRule.TotalBornNumberMinErrorId = MobileMessage.FarrowingAllWithMummified;
                    farrowingRule.TotalBornNumberMaxErrorId = MobileMessage.FarrowingTotalBornNumberNumberMaxMessageMummified;
                }
                else
                {
                    farrowingRule.TotalBornNumberMinErrorId = MobileMessage.FarrowingAllWithoutMummified;
                    farrowingRule.TotalBornNumberMaxErrorId = MobileMessage.FarrowingTotalBornNumberNumberMaxMessage;
                }
            }
            else
            {
                // Without stillborn input, the total born count is checked against the live born
                // count, which gets its own id. The maximum message is the same whether or not
                // mummified piglets are entered.
                farrowingRule.TotalBornNumberToLivebornErrorId = MobileMessage.FarrowingLiveBornNumber;
                if (farrowingRule.InputMummified > MobileInputKind.Disable)
                {
                    farrowingRule.TotalBornNumberMinErrorId = MobileMessage.FarrowingLiveBornNumberAndMummified;
                    farrowingRule.TotalBornNumberMaxErrorId = MobileMessage.FarrowingTotalBornNumberNumberMax;
                }
                else
                {
                    farrowingRule.TotalBornNumberMinErrorId = MobileMessage.FarrowingLiveBornNumberWithoutMummified;
                    farrowingRule.TotalBornNumberMaxErrorId = MobileMessage.FarrowingTotalBornNumberNumberMax;
                }
            }
            //Résolution de l'identifiant de la règle de comparaison entre le nombre de porcelets gardés et le nombre de porcelets nés vivants
            if (farrowingRule.InputKept > MobileInputKind.Disable)
            {
                // KeptNumberErrorId is set only when kept piglets are entered; otherwise it keeps
                // its previous value.
                farrowingRule.KeptNumberErrorId = MobileMessage.FarrowingPigletsKept;
            }
            //Résolution de l'identifiant de la règle de comparaison entre le nombre de porcelets nés mort et le nombre de porcelets nés morts par jour
            if (farrowingRule.InputMortality > MobileInputKind.Disable)
            {
                // The balance message counts stillborn piglets by day when mortality is entered,
                // and plain stillborn piglets otherwise.
                farrowingRule.PigletsBalanceErrorId = MobileMessage.FarrowingPigletsBalanceStillbornByDay;
            }
            else
            {
                farrowingRule.PigletsBalanceErrorId = MobileMessage.FarrowingPigletsBalanceStillborn;
            }
            //Résolution des identifiants de la saisie detail de mortalité
            if (farrowingRule.InputDetailMortality > MobileInputKind.Disable)
            {
                // The date and weight ids depend on their own input kinds, while the number id is
                // set whenever detail mortality is enabled.
                if (farrowingRule.InputDetailMortalityDate > MobileInputKind.Disable)
                {
                    farrowingRule.DetailMortalityDateErrorId = MobileMessage.FarrowingStillbornDetailDate;
                }
                farrowingRule.DetailMortalityNumberErrorId = MobileMessage.FarrowingStillbornDetailNumber;
                if (farrowingRule.InputDetailMortalityWeight > MobileInputKind.Disable)
                {
                    farrowingRule.DetailMortalityWeightErrorId = MobileMessage.FarrowingStillbornDetailWeight;
                }
            }
        }

        /// <summary>
        /// génération de la règle mobile pour l'index Sevrage standard.
        /// </summary>
        /// <param name="breedingEventRules">Liste des règles de post-écran outils utilisées.</param>
        /// <param name="preferenceLimit">Préférence de limites.</param>
        /// <param name="preferenceInputProductionUnit">Préférence de saisie d'une unité de production.</param>
        /// <param name="preferenceAverageValue">Préférence de valeurs moyennes.</param>
        /// <param name="mobileProductionUnit">Unité de production Mobile</param>
        /// <returns>Règle mobile pour l'index Sevrage standard généré.</returns>
        private static MobileWeaningRule GenerateMobileStandardWeaningRule(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInputProductionUnit, PreferenceAverageValue preferenceAverageValue, MobileProductionUnit mobileProductionUnit)
        {
            // Weaning rules are split by nature, so both the Weaning kind and the Standard nature
            // must match. As above, ToList()[0] throws if no rule matches.
            MobileBreedingEventRule bebr = breedingEventRules.Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && entity.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.Standard)).ToList()[0];

            // SucklerFilterValue is the average weaning age minus 5 when that age exceeds 5, and
            // the age itself otherwise: 28 gives 23, 5 stays 5, and a missing average gives 0. The
            // only interval bound read from preferences is the maximum piglet weaning age.
            MobileWeaningRule result = new MobileWeaningRule
            {
                ProductionUnitId = bebr.ProductionUnitId,
                InputBatch = bebr.InputBatch,
                ReferenceBatchKind = EnumHelper.GetDataValue<BreedingEventKind>(bebr.ReferenceBatchKind),
                InputDetailMortality = preferenceInputProductionUnit.IsInputDeadPiglets == true ? MobileInputKind.Recopied : MobileInputKind.Disable,
                InputDetailMortalityDate = MobileInputKind.Editable,
                InputDetailMortalityCode = MobileInputKind.Recopied,
                InputDetailMortalityWeight = MobileInputKind.Recopied,
                InputWeanedByTotalWeight = MobileInputKind.Recopied,
                InputDetailMortalityDistinctCodeNumber = 99,
                DetailMortalityDistinctCodeNumberErrorId = MobileMessage.RuleDetailMortalityDistinctCodeNumber,
                InputRemarksNumber = 20,
                InputPigletsRemarksNumber = 20,
                IntervalReferenceMax = preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(),
                InputBackfatThickness = MobileInputKind.Disable,
                InputPigletsLocalization = MobileInputKind.Disable,
                InputSowToReform = MobileInputKind.Recopied,
                SucklerFilterValue = preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault() - ((preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault() > 5) ? 5 : 0),
                InputFreeBatch = MobileInputKind.Disable,
                RecopyFreeBatch = false
            };
            // The localization recopy list is the weaning one, servicing and farrowing, when
            // localization input is enabled.
            result.InputBreederLocalization = (preferenceInputProductionUnit.IsInputLocalization ? MobileInputKind.Recopied : MobileInputKind.Disable);
            if (result.InputBreederLocalization == MobileInputKind.Disable)
            {
                result.RecopyBreederLocalization = string.Empty;
            }
            else
            {
                result.RecopyBreederLocalization = GetRecopyBreederLocalization(BreedingEventKind.Weaning);
            }
            // This is called last. It also receives the mobile production unit because the average
            // weight bounds are read from there, not from the rule.
            SetStandardWeaningRuleErrorIds(result, mobileProductionUnit);
            return result;
        }

        /// <summary>
        /// Resolves the standard weaning error ids in three steps. The interval message comes from
        /// the rule's positive bounds. The detail mortality messages reuse the farrowing stillborn
        /// detail ids. The average weaned weight message comes from the production unit's bounds.
        /// The last three ids are set unconditionally.
        /// </summary>
        private static void SetStandardWeaningRuleErrorIds(MobileWeaningRule weaningRule, MobileProductionUnit mobileProductionUnit)
        {
            if (weaningRule.IntervalReferenceMin > 0 && weaningRule.IntervalReferenceMax > 0)
            {
                weaningRule.IntervalReferenceErrorId = MobileMessage.WeaningIntervalBetween;
            }
            else if (weaningRule.IntervalReferenceMin > 0)
            {
                weaningRule.IntervalReferenceErrorId = MobileMessage.WeaningIntervalMin;
            }
            else if (weaningRule.IntervalReferenceMax > 0)
            {
                weaningRule.IntervalReferenceErrorId = MobileMessage.WeaningIntervalMax;
            }
            // The detail mortality rules match the farrowing ones: the number id whenever detail
            // mortality is enabled, and the date and weight ids only when their own inputs are
            // enabled.
            if (weaningRule.InputDetailMortality > MobileInputKind.Disable)
            {
                if (weaningRule.InputDetailMortalityDate > MobileInputKind.Disable)
                {
                    weaningRule.DetailMortalityDateErrorId = MobileMessage.FarrowingStillbornDetailDate;
                }
                weaningRule.DetailMortalityNumberErrorId = MobileMessage.FarrowingStillbornDetailNumber;
                if (weaningRule.InputDetailMortalityWeight > MobileInputKind.Disable)
                {
                    weaningRule.DetailMortalityWeightErrorId = MobileMessage.FarrowingStillbornDetailWeight;
                }
            }
            // The weight message is chosen only when total weight input is enabled. For example,
            // unit bounds of 6 and 0 select WeaningAveragedWeightMin, and two zero bounds set no
            // id.
            if(weaningRule.InputWeanedByTotalWeight > MobileInputKind.Disable)
            {
                if (mobileProductionUnit.AverageWeanedByWeightMin > 0 && mobileProductionUnit.AverageWeanedByWeightMax > 0)
                {
                    weaningRule.AverageWeanedByWeightErrorId = MobileMessage.WeaningAveragedWeight;
                }
                else if (mobileProductionUnit.AverageWeanedByWeightMin > 0)
                {
                    weaningRule.AverageWeanedByWeightErrorId = MobileMessage.WeaningAveragedWeightMin;
                }
                else if (mobileProductionUnit.AverageWeanedByWeightMax > 0)
                {
                    weaningRule.AverageWeanedByWeightErrorId = MobileMessage.WeaningAveragedWeightMax;
                }
            }
            weaningRule.PigletsBalanceErrorId = MobileMessage.WeaningPigletsBalanceSevrepor;
            weaningRule.NoWeanedByErrorId = MobileMessage.WeaningPigletsNumberSevrepor;
            weaningRule.WeanedByAgeErrorId = MobileMessage.WeaningAge;
        }

        /// <summary>
        /// génération de la règle mobile pour l'index Sevrage transfert.
        /// </summary>
        /// <param name="breedingEventRules">Liste des règles de post-écran outils utilisées.</param>
        /// <param name="preferenceLimit">Préférence de limites.</param>
        /// <param name="preferenceInputProductionUnit">Préférence de saisie d'une unité de production.</param>
        /// <param name="mobileProductionUnit">Unité de production Mobile</param>
        /// <returns>Règle mobile pour l'index Sevrage transfert généré.</returns>
        private static MobileAdoptiveWeaningRule GenerateMobileAdoptiveWeaningRule(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit, PreferenceInputProductionUnit preferenceInputProductionUnit, MobileProductionUnit mobileProductionUnit)
        {
            // Uses the same selection with the Adoptive nature, and throws if no adoptive weaning
            // rule exists.
            MobileBreedingEventRule bebr = breedingEventRules.Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.Weaning) && entity.NextEventNature == EnumHelper.GetDataValue(BreedingEventNature.Adoptive)).ToList()[0];

            // Unlike standard weaning, the interval maximum comes from the maximum lactation
            // duration, and no suckler filter value is set.
            MobileAdoptiveWeaningRule result = new MobileAdoptiveWeaningRule
            {
                ProductionUnitId = bebr.ProductionUnitId,
                InputBatch = bebr.InputBatch,
                ReferenceBatchKind = EnumHelper.GetDataValue<BreedingEventKind>(bebr.ReferenceBatchKind),
                InputDetailMortality = preferenceInputProductionUnit.IsInputDeadPiglets == true ? MobileInputKind.Recopied : MobileInputKind.Disable,
                InputDetailMortalityDate = MobileInputKind.Editable,
                InputDetailMortalityCode = MobileInputKind.Recopied,
                InputDetailMortalityWeight = MobileInputKind.Recopied,
                InputDetailMortalityDistinctCodeNumber = 99,
                DetailMortalityDistinctCodeNumberErrorId = MobileMessage.RuleDetailMortalityDistinctCodeNumber,
                IntervalReferenceMax = preferenceLimit.LactationDurationMax.GetValueOrDefault(),
                InputBackfatThickness = MobileInputKind.Disable,
                InputWeanedByTotalWeight = MobileInputKind.Recopied,
                InputSowToReform = MobileInputKind.Recopied,
                InputRemarksNumber = 20,
                InputPigletsRemarksNumber = 20,
                InputPigletsLocalization = MobileInputKind.Disable,
                InputFreeBatch = MobileInputKind.Disable,
                RecopyFreeBatch = false
            };
            // Uses the same localization handling as standard weaning, with the weaning sub-stage
            // list.
            result.InputBreederLocalization = (preferenceInputProductionUnit.IsInputLocalization ? MobileInputKind.Recopied : MobileInputKind.Disable);
           if (result.InputBreederLocalization == MobileInputKind.Disable)
            {
                result.RecopyBreederLocalization = string.Empty;
            }
            else
            {
                result.RecopyBreederLocalization = GetRecopyBreederLocalization(BreedingEventKind.Weaning);
            }
            // This runs after all fields are assigned, since the ids depend on the input kinds and
            // on the unit's weight bounds.
            SetAdoptiveWeaningRuleErrorIds(result, mobileProductionUnit);
            return result;
        }

        /// <summary>
        /// Follows the same interval, detail mortality and average weight rules as standard
        /// weaning, and adds the adopted number id, which is always set. The balance id is the
        /// adoptive variant rather than the standard one.
        /// </summary>
        private static void SetAdoptiveWeaningRuleErrorIds(MobileAdoptiveWeaningRule weaningRule, MobileProductionUnit mobileProductionUnit)
        {
            if (weaningRule.IntervalReferenceMin > 0 && weaningRule.IntervalReferenceMax > 0)
            {
                weaningRule.IntervalReferenceErrorId = MobileMessage.WeaningIntervalBetween;
            }
            else if (weaningRule.IntervalReferenceMin > 0)
            {
                weaningRule.IntervalReferenceErrorId = MobileMessage.WeaningIntervalMin;
            }
            else if (weaningRule.IntervalReferenceMax > 0)
            {
                weaningRule.IntervalReferenceErrorId = MobileMessage.WeaningIntervalMax;
            }
            // The adopted number check always gets its message, whatever the input settings.
            weaningRule.AdoptedNumberErrorId = MobileMessage.WeaningAdoptedNumber;
            if (weaningRule.InputDetailMortality > MobileInputKind.Disable)
            {
                if (weaningRule.InputDetailMortalityDate > MobileInputKind.Disable)
                {
                    weaningRule.DetailMortalityDateErrorId = MobileMessage.FarrowingStillbornDetailDate;
                }
                weaningRule.DetailMortalityNumberErrorId = MobileMessage.FarrowingStillbornDetailNumber;
                if (weaningRule.InputDetailMortalityWeight > MobileInputKind.Disable)
                {
                    weaningRule.DetailMortalityWeightErrorId = MobileMessage.FarrowingStillbornDetailWeight;
                }
            }
            if (weaningRule.InputWeanedByTotalWeight > MobileInputKind.Disable)
            {
                if (mobileProductionUnit.AverageWeanedByWeightMin > 0 && mobileProductionUnit.AverageWeanedByWeightMax > 0)
                {
                    weaningRule.AverageWeanedByWeightErrorId = MobileMessage.WeaningAveragedWeight;
                }
                else if (mobileProductionUnit.AverageWeanedByWeightMin > 0)
                {
                    weaningRule.AverageWeanedByWeightErrorId = MobileMessage.WeaningAveragedWeightMin;
                }
                else if (mobileProductionUnit.AverageWeanedByWeightMax > 0)
                {
                    weaningRule.AverageWeanedByWeightErrorId = MobileMessage.WeaningAveragedWeightMax;
                }
            }
            weaningRule.WeanedByAgeErrorId = MobileMessage.WeaningAge;
            weaningRule.PigletsBalanceErrorId = MobileMessage.WeaningPigletsBalanceSeptran;
        }

        /// <summary>
        /// génération de la règle mobile pour l'index Chaleur.
        /// </summary>
        /// <param name="breedingEventRules">Liste des règles de post-écran outils utilisées.</param>
        /// <param name="preferenceLimit">Préférence de limites.</param>
        /// <returns>Règle mobile pour l'index Chaleur généré.</returns>
        private static MobileHeatRule GenerateMobileHeatRule(List<MobileBreedingEventRule> breedingEventRules, PreferenceLimit preferenceLimit)
        {
            // Heat rules are selected by the CoveringHeat kind, and this throws like the other
            // selections when none matches.
            MobileBreedingEventRule bebr = breedingEventRules.Where(entity => entity.NextEventKind == EnumHelper.GetDataValue(BreedingEventKind.CoveringHeat)).ToList()[0];

            // The only limit read from preferences is the maximum interval since the last event,
            // which becomes 0 when missing. No breeder localization input or recopy list is set
            // for heat.
            MobileHeatRule result = new MobileHeatRule
            {
                ProductionUnitId = bebr.ProductionUnitId,
                InputBatch = bebr.InputBatch,
                ReferenceBatchKind = EnumHelper.GetDataValue<BreedingEventKind>(bebr.ReferenceBatchKind),
                IntervalLastEventMax = preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(),
                InputRemarksNumber = 20,
                InputBackfatThickness = MobileInputKind.Disable,
                InputFreeBatch = MobileInputKind.Disable,
                RecopyFreeBatch = false
            };
            // Error ids are resolved after the fields are filled, as for the other rules.
            SetHeatRuleErrorIds(result);
            return result;
        }

        #endregion Methods 
    }
}
