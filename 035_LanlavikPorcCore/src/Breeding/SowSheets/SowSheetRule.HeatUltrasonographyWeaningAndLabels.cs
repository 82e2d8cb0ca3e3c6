/*
 * Validates sow-sheet breeding events (heat, ultrasonography, weaning and culling cause), builds
 * their display labels and suggests default dates when entering them. Each public Check method
 * creates a BusinessResult and merges a private mandatory-values check into it. Every mandatory
 * check reuses CheckBreedingEventDate and attaches its error to the EventDate property. The
 * weaning check runs its later checks only after the earlier ones succeed, so errors appear in
 * stages. The label methods choose their text by testing the event's runtime type, and the
 * date-init methods scan the breeding events and use preference averages, falling back to today.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;

#endregion

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Règle portant sur une Fiche Truie et sur les opérations d'élevage associées.
    /// </summary>
    public static partial class SowSheetRule
    {
        #region Methods

        #region Event Heat
        /// <summary>
        /// Validation des valeurs obligatoires d'une chaleur.
        /// </summary>
        /// <param name="heat">Chaleur.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult CheckBreedingHeatMandatoryValues(SowSheetBreedingHeat heat)
        {
            // Throws rather than recording an error, so a null heat is a caller error and never
            // becomes a business violation.
            if (heat == null)
                throw new ArgumentNullException("heat");

            // Starts empty, so a heat with a date produces a result with no violations.
            BusinessResult businessResult = new BusinessResult();

            // Contrôle sur la date de l'évènement.
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => heat.EventDate, CheckBreedingEventDate(heat.EventDate)));

            return businessResult;
        }

        /// <summary>
        /// Effectue les validations métier d'une chaleur.
        /// </summary>
        /// <param name="heat">Chaleur.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult CheckBreedingHeat(SowSheetBreedingHeat heat)
        {
            // Checks null again even though the private check also throws, so the exception names
            // the public method's argument before any work is done.
            if (heat == null)
                throw new ArgumentNullException("heat");

            BusinessResult businessResult = new BusinessResult();

            // Contrôle des valeurs obligatoires.
            businessResult.Merge(CheckBreedingHeatMandatoryValues(heat));

            // At present the only rule is that the event date is present, because the mandatory
            // check holds nothing else.
            return businessResult;
        }

        #endregion

        #region Event Echo

        /// <summary>
        /// Validation des valeurs obligatoires d'une échographie.
        /// </summary>
        /// <param name="ultrasonography">Échographie.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult CheckBreedingUltrasonographyMandatoryValues(SowSheetBreedingUltrasonography ultrasonography)
        {
            // Same guard as the public method, so this private check can be called on its own.
            if (ultrasonography == null)
                throw new ArgumentNullException("ultrasonography");

            BusinessResult businessResult = new BusinessResult();

            // Contrôle sur la date de l'évènement.
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => ultrasonography.EventDate, CheckBreedingEventDate(ultrasonography.EventDate)));

            // Contrôle sur la nature de l'échographie.
            if (ultrasonography.Nature == BreedingEventNature.Unreliable || ultrasonography.Nature == BreedingEventNature.SecondaryDiagnosis || ultrasonography.Nature == BreedingEventNature.Success)
            {
            }
            else
            {
                // Only the natures Unreliable, SecondaryDiagnosis and Success are accepted, and
                // the empty branch above stands for that. Any other nature, None included, adds
                // this error on the Nature property. This check runs even when the date is
                // missing, so both errors can be reported together.
                businessResult.AddError(() => ultrasonography.Nature, BusinessErrorKindsCore.SowSheet.UltrasonographyResultInvalid, "Core.Breeding.SowSheets.Errors.UltrasonographyResultMandatory");
            }

            return businessResult;
        }

        /// <summary>
        /// Effectue les validations métier d'une échographie.
        /// </summary>
        /// <param name="ultrasonography">Échographie.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult CheckBreedingUltrasonography(SowSheetBreedingUltrasonography ultrasonography)
        {
            // Throws on null so the merged result below always refers to a real ultrasonography.
            if (ultrasonography == null)
                throw new ArgumentNullException("ultrasonography");

            BusinessResult businessResult = new BusinessResult();

            // Contrôle des valeurs obligatoires.
            businessResult.Merge(CheckBreedingUltrasonographyMandatoryValues(ultrasonography));

            return businessResult;
        }

        #endregion

        #region Event Weaning

        /// <summary>
        /// Validation des valeurs obligatoires d'un sevrage.
        /// </summary>
        /// <param name="weaning">Sevrage.</param>
        /// <param name="preferenceBatchManagement">Préférence de gestion de suivi en lots.</param>
        /// <param name="batchSchedule">Planificateur des lots.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult CheckBreedingWeaningMandatoryValues(SowSheetBreedingWeaning weaning, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
        {
            // preferenceBatchManagement and batchSchedule are used only once the date check has
            // passed.
            if (weaning == null)
                throw new ArgumentNullException("weaning");

            // Collects the date error first, because the batch check below runs only if the result
            // is still successful.
            BusinessResult businessResult = new BusinessResult();

            // Contrôle sur la date de l'évènement.
            businessResult.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => weaning.EventDate, CheckBreedingEventDate(weaning.EventDate)));

            // Contrôle sur le lot.
            if (businessResult.IsSuccess)
            {
                // The batch is looked at only when batch management is switched on (mode other
                // than None) and the weaning has no batch id yet. A weaning that already has a
                // batch, or a farm with no batch management, skips this rule.
                if ((preferenceBatchManagement.BatchesManagementMode != BatchesManagementMode.None) && Lanlavik.GuidHelper.IsNullOrEmpty(weaning.BatchId))
                {
                    // Asks BatchRule.GetDefaultBatch about this weaning with BatchId and
                    // PreviousBatchId forced to null, as if no batch were chosen. If that result
                    // carries no OptionalBatch violation, a batch is required and BatchMandatory
                    // is added on BatchId. If it does carry one, the missing batch is accepted.
                    if (!BatchRule.GetDefaultBatch(new BatchBreedingEventParams { ProductionUnitId = weaning.ProductionUnitId, Id = weaning.Id, BatchId = null, WeaningDate = weaning.EventDate, Kind = weaning.Kind, Nature = weaning.Nature, PreviousBatchId = null }, batchSchedule).HasViolations(BusinessErrorKindsCore.OptionalBatch))
                        businessResult.AddError(() => weaning.BatchId, BusinessErrorKindsCore.BatchMandatory, "Core.Breeding.Errors.BatchMandatory");
                }
            }

            // Holds the date error or the batch error, never both, because the batch check is
            // skipped once the date check fails.
            return businessResult;
        }

        /// <summary>
        /// Effectue les validations métier d'un sevrage.
        /// </summary>
        /// <param name="weaning">Sevrage.</param>
        /// <param name="preferenceLimit">Préférence - limites valeurs.</param>
        /// <param name="preferenceBatchManagement">Préférence de gestion de suivi en lots.</param>
        /// <param name="batchSchedule">Planificateur des lots.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult CheckBreedingWeaning(SowSheetBreedingWeaning weaning, PreferenceLimit preferenceLimit, PreferenceBatchesManagement preferenceBatchManagement, BatchSchedule batchSchedule)
        {
            // preferenceLimit is checked here and not in the mandatory check, because only the
            // limit checks below read it.
            if (weaning == null)
                throw new ArgumentNullException("weaning");
            if (preferenceLimit == null)
                throw new ArgumentNullException("preferenceLimit");

            // Collects the mandatory errors first, because the limit checks are gated on them.
            BusinessResult businessResult = new BusinessResult();

            // Contrôle des valeurs obligatoires.
            businessResult.Merge(CheckBreedingWeaningMandatoryValues(weaning, preferenceBatchManagement, batchSchedule));

            // Limits are checked only when the date and batch checks passed, so a missing date
            // hides count and weight errors. A null WeanedByMaxNumber becomes int.MaxValue, which
            // in effect means no maximum.
            if (businessResult.IsSuccess)
            {
                // Contrôle sur le nombre d'aspirés.
                if (weaning.WeanedByNumber > preferenceLimit.WeanedByMaxNumber.GetValueOrDefault(int.MaxValue))
                    businessResult.AddError(() => weaning.WeanedByNumber, BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMaxInvalid", preferenceLimit.WeanedByMaxNumber.GetValueOrDefault(int.MaxValue));
                // Only the Weaning nature needs at least one weaned piglet, and other natures
                // accept zero. For example, Weaning with 0 weaned adds the minimum error, while
                // another nature with 0 does not.
                if (weaning.Nature == BreedingEventNature.Weaning && weaning.WeanedByNumber <= 0)
                    businessResult.AddError(() => weaning.WeanedByNumber, BusinessErrorKindsCore.SowSheet.WeanedByNumberInvalid, "Core.Breeding.SowSheets.Errors.WeanedByNumberMinInvalid", preferenceLimit.WeanedByMaxNumber.GetValueOrDefault(int.MaxValue));

                // Contrôle sur le poids total à l'allaitement.
                if (weaning.WeanedTotalWeight.HasValue)
                {
                    // Average weight is total weight divided by piglet count, forced to 0 when the
                    // count is 0 to avoid dividing by zero. For example, a total of 66 over 12
                    // piglets gives 5.5.
                    decimal averageWeight = weaning.WeanedByNumber == 0 ? 0 : weaning.WeanedTotalWeight.Value / weaning.WeanedByNumber;
                    // The average, not the total, is compared with WeanedWeightMax, and a null
                    // maximum becomes decimal.MaxValue. The error is still attached to
                    // WeanedTotalWeight, because that is the value the user typed.
                    if (averageWeight > preferenceLimit.WeanedWeightMax.GetValueOrDefault(decimal.MaxValue))
                        businessResult.AddError(() => weaning.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageWeightMaxInvalid", preferenceLimit.WeanedWeightMax.GetValueOrDefault(decimal.MaxValue));
                    // With zero piglets the average was set to 0 and passed the maximum check, so
                    // this case needs its own rule.
                    if (weaning.WeanedByNumber == 0)
                    {
                        // A total weight of 0 with 0 piglets is accepted, but any other total is
                        // rejected because there is nothing to weigh.
                        if (weaning.WeanedTotalWeight.Value != 0)
                            businessResult.AddError(() => weaning.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedTotalWeightInvalid");
                    }
                }
            }

            return businessResult;
        }

        #endregion

        #region Event Scheduling

        /// <summary>
        /// Valide la date d'un évènement.
        /// </summary>
        /// <param name="eventDate">Date de l'évènement.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult CheckBreedingEventDate(DateTime? eventDate)
        {
            // Only checks that a date is present. It does not check its range or order against
            // other events.
            BusinessResult businessResult = new BusinessResult();

            if (!eventDate.HasValue)
            {
                // The error is added without a property, and callers wrap this result with
                // MergeViolationsOnProperty to attach it to their own EventDate.
                businessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.EventDateMandatory");
            }

            return businessResult;
        }

        /// <summary>
        /// Retourne la désignation d'un type d'évènement d'élevage en fonction de sa nature.
        /// </summary>
        /// <param name="kind">Type.</param>
        /// <param name="nature">Nature.</param>
        /// <returns>Désignation.</returns>
        public static string GetBreedingEventKindNatureLabel(BreedingEventKind kind, BreedingEventNature nature)
        {
            // Starts at None, so most kinds are labelled with the None nature text whatever nature
            // is passed in.
            BreedingEventNature natureText = BreedingEventNature.None;

            // The nature only shows in the label for Abortion events.
            if (kind == BreedingEventKind.Abortion)
            {
                // Even for Abortion, only Resorption and AbortionLate are kept. For example,
                // Abortion with any other nature is formatted exactly like Abortion with None.
                if (nature == BreedingEventNature.Resorption || nature == BreedingEventNature.AbortionLate)
                    natureText = nature;
            }

            // Formats a single resource pattern with the kind text and the chosen nature text.
            return ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingEventKindNatureLabel", kind.GetResourceString(), natureText.GetResourceString());
        }

        #endregion

        #region CullingCause

        /// <summary>
        /// Valide la donnée réforme.
        /// </summary>
        /// <param name="cullingCauseId">Identifiant de la réforme à valider.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult CheckCullingCause(Guid? cullingCauseId)
        {
            BusinessResult businessResult = new BusinessResult();

            // A null id and an empty Guid are treated the same, and both count as no culling cause
            // chosen.
            if (GuidHelper.IsNullOrEmpty(cullingCauseId))
            {
                // The error has no property, so the caller decides which field it is shown on.
                businessResult.AddError(BusinessErrorKindsCore.SowSheet.CullingCauseInvalid, "Core.Breeding.SowSheets.Errors.CullingCauseMandatory");
            }

            return businessResult;
        }
        #endregion

        /// <summary>
        /// Retourne le libellé détaillé d'un élément de suivi d'élevage.
        /// </summary>
        /// <param name="breedingEvent">Evénement observé.</param>
        /// <param name="coveringTypeName">Nom du type de saillie.</param>
        /// <param name="isInputTotalBorn">Saisi du total des porcelets ou des mort-nés.</param>
        /// <returns>Libellé détaillé.</returns>
        public static string GetBreedingEventDetailLabel(SowSheetBreedingEvent breedingEvent, string coveringTypeName, bool isInputTotalBorn)
        {
            // Throws on null. coveringTypeName may be null or empty, and it is only read for
            // coverings.
            if (breedingEvent == null)
                throw new ArgumentNullException("breedingEvent");

            // Event types not tested below, such as heat, get this empty label. It is also
            // returned for an abortion without Runt.
            string breedingDetailLabel = string.Empty;

            // Saillie.
            if (breedingEvent is SowSheetBreedingCovering)
            {
                // Each type test below is a separate if and not else-if, so an instance that
                // matches several tests keeps the label from the last one.
                SowSheetBreedingCovering coveringEvent = breedingEvent as SowSheetBreedingCovering;
                // With a type name and a day moment other than None, the label is "name, moment".
                // Otherwise the name is joined to the moment text or to nothing, so a missing name
                // gives the moment alone and a missing moment gives the name alone. A null name
                // concatenates as empty text.
                breedingDetailLabel = !string.IsNullOrEmpty(coveringTypeName) && coveringEvent.DayMoment.HasValue && coveringEvent.DayMoment != Porc.Core.Common.DayMoment.None ? coveringTypeName + ", " + EnumHelper.GetResourceString(coveringEvent.DayMoment) : coveringTypeName + ((coveringEvent.DayMoment.HasValue && coveringEvent.DayMoment != Porc.Core.Common.DayMoment.None) ? EnumHelper.GetResourceString(coveringEvent.DayMoment) : string.Empty);
            }

            // Echographie.
            if (breedingEvent is SowSheetBreedingUltrasonography)
            {
                SowSheetBreedingUltrasonography ultrasonographyEvent = breedingEvent as SowSheetBreedingUltrasonography;
                // The label is the ultrasonography nature's resource text placed in a fixed
                // pattern.
                breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingUltrasonographyDetailLabel", ultrasonographyEvent.Nature.GetResourceString());
            }

            // Avortemment / vide.
            if (breedingEvent is SowSheetBreedingAbortion)
            {
                SowSheetBreedingAbortion abortionEvent = breedingEvent as SowSheetBreedingAbortion;
                // Without a Runt value the abortion keeps the empty label.
                if (abortionEvent.Runt.HasValue)
                    breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingAbortionDetailLabel", abortionEvent.Runt);
            }

            // Mise bas.
            if (breedingEvent is SowSheetBreedingFarrowing)
            {
                SowSheetBreedingFarrowing farrowingEvent = breedingEvent as SowSheetBreedingFarrowing;

                // isInputTotalBorn picks the counts to show: total born and liveborn, or else
                // liveborn and stillborn. Each choice has a variant that adds the mummified count
                // when it is present, which gives four resource patterns.
                if (isInputTotalBorn)
                {
                    if (farrowingEvent.MummifiedNumber.HasValue)
                        breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingFarrowingDetailLabel1", farrowingEvent.TotalBornNumber, farrowingEvent.LivebornNumber, farrowingEvent.MummifiedNumber);
                    else
                        breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingFarrowingDetailLabel2", farrowingEvent.TotalBornNumber, farrowingEvent.LivebornNumber);
                }
                else
                {
                    if (farrowingEvent.MummifiedNumber.HasValue)
                        breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingFarrowingDetailLabel3", farrowingEvent.LivebornNumber, farrowingEvent.StillbornNumber, farrowingEvent.MummifiedNumber);
                    else
                        breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingFarrowingDetailLabel4", farrowingEvent.LivebornNumber, farrowingEvent.StillbornNumber);
                }

                // Traitement des informations de tatouage
                int tattooingTotal = 0;
                // The sum of the female, male and stillborn tattoo counts decides whether a tattoo
                // line is added. For example, 5 + 4 + 1 gives 10.
                tattooingTotal = farrowingEvent.FemalesTattooingNumber + farrowingEvent.MalesTattooingNumber + farrowingEvent.StillbornsTattooingNumber;
                if (tattooingTotal != 0)
                {
                    // Appended after a CRLF, so the tattoo total appears on a second line under
                    // the farrowing counts.
                    breedingDetailLabel = breedingDetailLabel + "\r\n" + ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingFarrowingDetailTattooingNumber", tattooingTotal);
                }
            }

            // Sevrage.
            if (breedingEvent is SowSheetBreedingWeaning)
            {
                SowSheetBreedingWeaning weaningEvent = breedingEvent as SowSheetBreedingWeaning;
                // Shows the number of piglets weaned.
                breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingWeaningDetailLabel", weaningEvent.WeanedByNumber);
            }

            // Sevrage adoptif.
            if (breedingEvent is SowSheetBreedingAdoptiveWeaning)
            {
                SowSheetBreedingAdoptiveWeaning weaningEvent = breedingEvent as SowSheetBreedingAdoptiveWeaning;
                // Uses the same resource pattern as a plain weaning, so both kinds read the same.
                breedingDetailLabel = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingWeaningDetailLabel", weaningEvent.WeanedByNumber);
            }

            return breedingDetailLabel;
        }

        /// <summary>
        /// Retourne le libellé détaillé de mortalité d'un élément de suivi d'élevage.
        /// </summary>
        /// <param name="breedingEvent">Evénement observé.</param>
        /// <param name="mortalities">Liste des types de morts.</param>
        /// <returns>Libellé de mortalité.</returns>
        public static string GetBreedingEventMortalityLabel(SowSheetBreedingEvent breedingEvent, IList<PigletMortality> mortalities)
        {
            // Throws on null for either argument. An empty mortalities list is accepted but cannot
            // resolve any names.
            if (breedingEvent == null)
                throw new ArgumentNullException("breedingEvent");
            if (mortalities == null)
                throw new ArgumentNullException("mortalities");

            string breedingMortalityLabel = string.Empty;
            // Starts empty, so events other than farrowing and adoptive weaning end with an empty
            // label.
            List<PigletMortalityValue> pigletMortalityValues = new List<PigletMortalityValue>();

            // Mise bas.
            if (breedingEvent is SowSheetBreedingFarrowing)
            {
                SowSheetBreedingFarrowing farrowingEvent = breedingEvent as SowSheetBreedingFarrowing;
                // Takes the event's own list. The filtering below builds a new list, so the
                // event's list is not reordered.
                pigletMortalityValues = farrowingEvent.PigletMortalityValues;
            }

            // Sevrage adoptif.
            if (breedingEvent is SowSheetBreedingAdoptiveWeaning)
            {
                SowSheetBreedingAdoptiveWeaning weaningEvent = breedingEvent as SowSheetBreedingAdoptiveWeaning;
                // Adoptive weanings carry mortality values in the same form as farrowings.
                pigletMortalityValues = weaningEvent.PigletMortalityValues;
            }

            // Drops values without a mortality id and sorts by id, so equal ids sit next to each
            // other for the single-pass grouping below. Groups therefore come out in id order, not
            // name order.
            pigletMortalityValues = pigletMortalityValues.Where<PigletMortalityValue>(item => !GuidHelper.IsNullOrEmpty(item.PigletMortalityId)).OrderBy<PigletMortalityValue, Guid?>(item => item.PigletMortalityId).ToList();
            if (!pigletMortalityValues.IsNullOrEmpty())
            {
                // The first group's mortality type is looked up by the id of the first sorted
                // value.
                PigletMortality currentMortality = mortalities.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletMortalityValues[0].PigletMortalityId.Value));
                // Holds the running count for the current group, and a null Number counts as 0.
                int existingnumber = 0;
                foreach (PigletMortalityValue pigletMortalityValue in pigletMortalityValues)
                {
                    // Values with the same id as the current group add to its total.
                    if (GuidHelper.IsEqual(currentMortality.Id, pigletMortalityValue.PigletMortalityId))
                    {
                        existingnumber = existingnumber + pigletMortalityValue.Number.GetValueOrDefault();
                    }
                    else
                    {
                        // When the id changes, the finished group is written out with a leading
                        // comma except for the first group. Then the next type is looked up and
                        // its count starts from this value.
                        breedingMortalityLabel += ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingEventMortalityLabel", breedingMortalityLabel.IsEmpty() ? string.Empty : ",", currentMortality.Name, existingnumber);
                        currentMortality = mortalities.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletMortalityValue.PigletMortalityId.Value));
                        existingnumber = pigletMortalityValue.Number.HasValue ? pigletMortalityValue.Number.Value : 0;
                    }
                }

                // The last group is written here because the loop only writes a group when the id
                // changes. For example, (A,2), (A,1), (B,3) gives A with 3 inside the loop and B
                // with 3 here.
                breedingMortalityLabel += ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheet.BreedingEventMortalityLabel", breedingMortalityLabel.IsEmpty() ? string.Empty : ",", currentMortality.Name, existingnumber);
            }

            // Empty when no value had a mortality id.
            return breedingMortalityLabel;
        }

        #region Date Parity

        /// <summary>
        /// Optimiser la saisie d'un suivi d'évènements truie en renseignant automatiquement la date de saillie.
        /// </summary>
        /// <param name="parity">Parité.</param>
        /// <param name="birthDate">Date de naissance.</param>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="entryNature">Nature de l'entrée.</param>
        /// <param name="breedingEvents">Eléments de suivi d'élevages.</param>
        /// <param name="preferenceLimit">Préférences limites valeurs.</param>
        /// <param name="preferenceAverageValue">Préférences valeurs moyennes.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Date de saillie.</returns>
        public static DateTime? GetCoveringDateParityInit(int? parity, DateTime birthDate, DateTime entryDate, BreedingEventNature entryNature, List<SowSheetBreedingEvent> breedingEvents, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, DateTime today)
        {
            if (breedingEvents == null)
                throw new ArgumentNullException("breedingEvents");
            if (preferenceLimit == null)
                throw new ArgumentNullException("preferenceLimit");
            if (preferenceAverageValue == null)
                throw new ArgumentNullException("preferenceAverageValue");

            // Without a parity nothing can be found, so today is suggested.
            if (!parity.HasValue)
                return today;

            // Stays null unless SowRule.InitCoveringDate returns a date.
            DateTime? coveringDate = null;
            DateTime? lastEventDate = null;
            BreedingEventKind? lastEventKind = null;
            // Keeps the latest event from the previous parity (any kind), or from this parity if
            // it is a Covering, Decision, Weaning or Farrowing. Dates are compared by calendar day
            // only, and ties go to the higher BreedingEventKind value. For example, for parity 3 a
            // weaning of parity 2 and a covering of parity 3 both count.
            foreach (SowSheetBreedingEvent item in breedingEvents)
                if (item.Parity == (parity - 1) || (item.Parity == parity && (item.Kind == BreedingEventKind.Covering || item.Kind == BreedingEventKind.Decision || item.Kind == BreedingEventKind.Weaning || item.Kind == BreedingEventKind.Farrowing)))
                    if (!lastEventDate.HasValue || DateHelper.IsGreaterThan(item.EventDate, lastEventDate, DateComparisonType.DateOnly) || (DateHelper.IsEqualTo(item.EventDate, lastEventDate, DateComparisonType.DateOnly) && item.Kind > lastEventKind))
                    {
                        // The date and kind are kept together, so the tie-break on the next event
                        // compares against the kind that belongs to this date.
                        lastEventDate = item.EventDate;
                        lastEventKind = item.Kind;
                    }

            // When no event matched, both the last kind and the last date stay null and
            // InitCoveringDate works from the birth and entry data alone. The last argument is
            // always false here.
            coveringDate = SowRule.InitCoveringDate(birthDate, entryDate, entryNature, lastEventKind, lastEventDate, preferenceLimit, preferenceAverageValue, false);

            // Suggests today when no covering date could be derived.
            return coveringDate.GetValueOrDefault(today);
        }

        /// <summary>
        /// Optimiser la saisie d'un suivi d'évènements truie en renseignant automatiquement la date d'une échographie.
        /// </summary>
        /// <param name="entryDate">Date d'entrée.</param>
        /// <param name="entryNature">Nature de l'entrée.</param>
        /// <param name="breedingEvents">Eléments de suivi d'élevages.</param>
        /// <param name="coveringUltrasonIntervalAverageValue">Intervalle moyen entre un plein/vide et l'échographie moyen.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Date d'une échographie moyen.</returns>
        public static DateTime GetUltrasonographyDateParityInit(DateTime entryDate, BreedingEventNature entryNature, List<SowSheetBreedingEvent> breedingEvents, int? coveringUltrasonIntervalAverageValue, DateTime today)
        {
            if (breedingEvents == null)
                throw new ArgumentNullException("breedingEvents");

            // Defaults to today, which is kept when no covering is newer than the last
            // ultrasonography.
            DateTime ultrasonographyDate = today;
            DateTime? lastCoveringDate = null; // Date de la dernière saillie
            DateTime? lastUltrasonographyDate = null; // Date de la dernière échographie

            // Sorted by date then kind, so the last covering and ultrasonography seen are the
            // latest ones. Unlike the other init methods, parity is ignored here.
            foreach (SowSheetBreedingEvent item in breedingEvents.OrderBy(item1 => item1.EventDate).ThenBy(item2 => item2.Kind))
            {
                if (item.Kind == BreedingEventKind.Covering)
                    lastCoveringDate = item.EventDate;
                if (item.Kind == BreedingEventKind.Ultrasonography)
                    lastUltrasonographyDate = item.EventDate;
            }

            // Suggests a date only when the latest covering is on or after the latest
            // ultrasonography by calendar day, meaning this covering has no ultrasonography yet.
            // With no ultrasonography the comparison uses DateTime.MinValue. A null interval adds
            // 0 days. For example, a covering on the 10th with an interval of 28 gives the 38th
            // day of the month's count, that is 28 days later.
            if (lastCoveringDate.HasValue && DateHelper.IsGreaterThanOrEqualTo(lastCoveringDate, lastUltrasonographyDate.GetValueOrDefault(DateTime.MinValue), DateComparisonType.DateOnly))
                ultrasonographyDate = lastCoveringDate.Value.AddDays(coveringUltrasonIntervalAverageValue.GetValueOrDefault());

            // Si l'entrée est une entrée atelier le jour même on ne peut pas avoir de date d'échographie antérieure à la date d'entrée
            if (entryNature == BreedingEventNature.WorkshopEntry)
                ultrasonographyDate = PODateHelper.Max(ultrasonographyDate, entryDate);

            // For a workshop entry the result is never earlier than the entry date, even when it
            // was derived from a covering.
            return ultrasonographyDate;
        }

        /// <summary>
        /// Optimiser la saisie d'un suivi d'évènements truie en renseignant automatiquement la date de mise bas.
        /// </summary>
        /// <param name="parity">Parité.</param>
        /// <param name="breedingEvents">Eléments de suivi d'élevages.</param>
        /// <param name="preferenceAverageValue">Préférences valeurs moyennes.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Date de mise bas.</returns>
        public static DateTime? GetFarrowingDateParityInit(int? parity, List<SowSheetBreedingEvent> breedingEvents, PreferenceAverageValue preferenceAverageValue, DateTime today)
        {
            if (breedingEvents == null)
                throw new ArgumentNullException("breedingEvents");
            if (preferenceAverageValue == null)
                throw new ArgumentNullException("preferenceAverageValue");

            // Without a parity no covering can be matched, so today is suggested.
            if (!parity.HasValue)
                return today;

            DateTime? farrowingDate = null;
            int refParity = parity.Value;
            // Still null when passed below. It gets a value only after a fertilized covering is
            // found.
            DateTime? coveringDate = null;
            // GetFertilizedCovering is given the parity, this null date and every event, and
            // returns the covering to date the farrowing from, or null.
            SowSheetBreedingEvent coveringEvent = GetFertilizedCovering(refParity, coveringDate, breedingEvents);
            if (coveringEvent != null)
            {
                coveringDate = coveringEvent.EventDate;
                // The farrowing date is worked out from the covering date and the average
                // covering-to-farrowing interval, and a null average is passed as 0.
                farrowingDate = SowRule.CalculateFarrowingDate(coveringDate.Value, preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(0));
            }

            // Falls back to today when no fertilized covering was found.
            return farrowingDate.GetValueOrDefault(today);
        }

        /// <summary>
        /// Optimiser la saisie d'un suivi d'évènements truie en renseignant automatiquement la date de sevrage.
        /// </summary>
        /// <param name="parity">Parité.</param>
        /// <param name="breedingEvents">Eléments de suivi d'élevages.</param>
        /// <param name="batch">Lot de la mise-bas.</param>
        /// <param name="batchesManagementMode">Mode de gestion des lots.</param>
        /// <param name="preferenceAverageValue">Préférences valeurs moyennes.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Date de sevrage.</returns>
        public static DateTime GetWeaningDateParityInit(int? parity, List<SowSheetBreedingEvent> breedingEvents, Batch batch, BatchesManagementMode batchesManagementMode, PreferenceAverageValue preferenceAverageValue, DateTime today)
        {
            if (breedingEvents == null)
                throw new ArgumentNullException("breedingEvents");
            if (preferenceAverageValue == null)
                throw new ArgumentNullException("preferenceAverageValue");

            // Without a parity no farrowing can be matched, so today is suggested.
            if (!parity.HasValue)
                return today;

            DateTime? weaningDate = null;
            // Every path inside breaks, so only the first Farrowing event of this parity in list
            // order is used.
            foreach (SowSheetBreedingEvent item in breedingEvents)
                if (item.Parity == parity && item.Kind == BreedingEventKind.Farrowing)
                {
                    // In FemaleMinusWeaning mode, with a batch on the farrowing, the weaning date
                    // comes from the batch passed in, and the average-age rule is not used.
                    if (batchesManagementMode == BatchesManagementMode.FemaleMinusWeaning && item.BatchId != null)
                    {
                        // A missing batch, an undated farrowing, or a farrowing later than the
                        // batch date all stop the search, so today is suggested.
                        if (batch == null)
                            break;
                        if (!item.EventDate.HasValue)
                            break;
                        if (item.EventDate.Value.CompareTo(batch.EventDate) > 0)
                            break;
                        // The batch's own date becomes the weaning date.
                        weaningDate = batch.EventDate;
                        break;
                    }
                    // Outside batch mode, an undated farrowing also leads to today.
                    if (!item.EventDate.HasValue)
                        break;
                    // Farrowing date plus the average weaning age in days, with a null average as
                    // 0. For example, a farrowing on the 1st with an average of 28 gives the 29th.
                    weaningDate = item.EventDate.Value.AddDays(preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault());
                    break;
                }

            // Today whenever no farrowing of this parity supplied a date.
            return weaningDate.GetValueOrDefault(today);
        }
        #endregion

        #endregion
    }
}
