/*
 * Static business rules for body-condition grids that turn breeder, event and score data into
 * values ready for display. CreateBodyConditionDetail assembles one detail for a key and its
 * parity from the breeder's identity, its covering, farrowing, weaning and career events, the
 * scored values of that parity and the semi-elaborated criteria. GetLabelAbscisseClass uses
 * IncrementValue to turn the grouped bounds of a preference class into axis labels. GetFormatText
 * relies on GetValueDecimal, and through it on per-kind defaults, to choose a numeric format. The
 * remaining methods build string keys, the full set of kind-and-criterion performance keys, and
 * even or ten-step axis bounds and tick divisors for charts. No state is kept between calls; each
 * method works only from its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Règles métier associé aux grilles de notation
    /// </summary>
    public static partial class BodyConditionRule
    {
        #region Constructeur de détail

        /// <summary>
        /// BMP detail constructor
        /// </summary>
        /// <param name="detailKey"></param>
        /// <param name="breeder"></param>
        /// <param name="lastParityCovering"></param>
        /// <param name="parityFarrowing"></param>
        /// <param name="lastParityWeaning"></param>
        /// <param name="lastCareerEvent"></param>
        /// <param name="bodyConditionValues"></param>
        /// <param name="sowCareerResultSemiElaboratedCriterions"></param>
        /// <returns></returns>
        private static BodyConditionDetail CreateBodyConditionDetail(BodyConditionDetailKey detailKey
            , BodyConditionBreeder breeder
            , SowCareerResultBreedingEvent lastParityCovering
            , SowCareerResultBreedingEvent parityFarrowing
            , SowCareerResultBreedingEvent lastParityWeaning
            , SowCareerResultBreedingEvent lastCareerEvent
            , List<BodyConditionValue> bodyConditionValues
            , List<SowCareerResultSemiElaboratedCriterion> sowCareerResultSemiElaboratedCriterions)
        {
            // Every argument except the four events is dereferenced without a check, so breeder,
            // bodyConditionValues and the criterion list must be non-null; any of the events may
            // be null and then leaves its fields at their defaults.
            BodyConditionDetail detail = new BodyConditionDetail();
            detail.BodyConditionDetailKey = detailKey;
            detail.ProductionUnitId = breeder.ProductionUnitId;
            detail.RegisterNo = breeder.RegisterNo;
            detail.AdditionalNo = breeder.AdditionalNo;
            detail.EarTagNo = breeder.EarTagNo;
            detail.SpecificNo = breeder.SpecificNo;
            detail.BreedId = breeder.BreedId;
            detail.ToCull = breeder.ToCull;
            detail.EntryDate = breeder.EntryDate;
            // A breeder with no entry parity is recorded as entering at parity 0.
            detail.EntryParity = breeder.EntryParity ?? 0;
            detail.LocalizationId = breeder.LocalizationId;
            detail.OutputDate = breeder.OutputDate;
            detail.OutputNature = breeder.OutputNature;

            //Date du dernier evenement entree en carriere (ne peut pas ne peut pas ne pas excister)
            if (lastCareerEvent != null)
            {
                // When no career event is passed, the four last-event fields keep the defaults of
                // a new detail.
                detail.LastEventDate = lastCareerEvent.EventDate;
                detail.LastEventKind = lastCareerEvent.Kind;
                detail.LastEventNature = lastCareerEvent.Nature;
                detail.LastEventParity = lastCareerEvent.Parity;
            }

            //Date du dernier evenement couvrée
            if (lastParityCovering != null)
            {
                detail.CoveringDate = lastParityCovering.EventDate;
                // BatchId is written by each of the three event blocks in turn, so a weaning batch
                // replaces a farrowing batch, which replaces a covering batch; a missing event
                // leaves the earlier batch in place.
                detail.BatchId = lastParityCovering.BatchId;
                detail.CoveringLocalizationId = lastParityCovering.LocalizationId;
            }

            //Date du dernier evenement metrivue
            if (parityFarrowing != null)
            {
                detail.FarrowingDate = parityFarrowing.EventDate;
                detail.BatchId = parityFarrowing.BatchId;
                detail.FarrowingLocalizationId = parityFarrowing.LocalizationId;
            }

            //Date du dernier evenement sevrée
            if (lastParityWeaning != null)
            {
                detail.WeaningDate = lastParityWeaning.EventDate;
                detail.BatchId = lastParityWeaning.BatchId;
                detail.WeaningLocalizationId = lastParityWeaning.LocalizationId;
            }

            //Valeurs des notes pour une parité
            detail.Values = new List<BodyConditionValue>();

            // Only values whose parity equals the key parity are added. When a weaning value is
            // found, the weaning and farrowing values of the previous parity are appended as well.
            // Example: for parity 3, a parity-3 weaning value pulls in the parity-2 weaning and
            // farrowing values.
            foreach (BodyConditionValue value in bodyConditionValues)
            {
                if (value.Parity == detailKey.Parity)
                {
                    detail.Values.Add(value);
                    if (value.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Weaning) //(c) (valeur sur sevrage on ajoute la valeur sur parité précédente
                    {
                        // This inner scan runs once per matching weaning value. Values already
                        // in the list are skipped, so previous-parity values are appended once.
                        foreach (BodyConditionValue weaningValue in bodyConditionValues)
                        {
                            // For key parity 1 this pulls in the parity-0 weaning and farrowing
                            // values; previous-parity values of any other event, and values of
                            // every other parity, are never added.
                            if ((weaningValue.Parity == (detailKey.Parity - 1)) && !detail.Values.Contains(weaningValue)
                                && (weaningValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Weaning
                                    || weaningValue.BodyConditionKey.BodyConditionEvent == BodyConditionEvent.Farrowing))//on ajoute la valeur pour (c) + (M)
                            {
                                detail.Values.Add(weaningValue);
                            }
                        }
                    }
                }
            }

            //Les performances Semi élaborés associé à une Carrière
            detail.CareerSemiElaboratedCriterion = sowCareerResultSemiElaboratedCriterions.FirstOrDefault(item => item.Parity == 0);

            //Les performances Semi élaborés associé à une Parité
            if (detailKey.Parity != 0)
            {
                // Only a non-zero parity gets its own criterion and the following parity's: for
                // parity 2 the entries with parity 2 and 3 are taken, the first match wins and a
                // missing parity gives null. For the career key (parity 0) both stay unset.
                detail.ParitySemiElaboratedCriterion = sowCareerResultSemiElaboratedCriterions.FirstOrDefault(item => item.Parity == detailKey.Parity);
                detail.NextParitySemiElaboratedCriterion = sowCareerResultSemiElaboratedCriterions.FirstOrDefault(item => item.Parity == (detailKey.Parity + 1));
            }

            // The career criterion taken above (the parity-0 entry) is read here without a null
            // check, so the criterion list must hold one; a null covering number counts as zero,
            // so HasCovering is true only for a count above zero.
            detail.HasCovering = ((detail.CareerSemiElaboratedCriterion.CoveringNumber ?? 0) > 0);

            return detail;
        }

        #endregion

        #region TBL_PREFERENCE_BODYCONDITION_CLASS, TBL_BODYCONDITION_GRAPH

        #region Get Label Abscisse

        /// <summary>
        /// Gets the label abscisse class.
        /// </summary>
        /// <param name="xId">The x id.</param>
        /// <param name="preferenceClass">The preference class.</param>
        /// <param name="decimalNumber">The decimal number.</param>
        /// <returns></returns>
        public static string GetLabelAbscisseClass(string xId, PreferenceBodyConditionClass preferenceClass, int? decimalNumber)
        {
            // Only preferenceClass is checked here; an xId other than "01" to "10" is not an error
            // and simply yields an empty label.
            Lanlavik.Requires.NotNull(preferenceClass, "preferenceClass");

            // Builds a custom numeric format with at least one integer digit and one optional '#'
            // per requested decimal: for decimalNumber 2 it is "#####0.##", so 2.50 prints as 2.5
            // and 3 prints as 3. A null, zero or negative decimalNumber keeps whole numbers.
            string formatNumber = "#####0";
            if (decimalNumber.HasValue && decimalNumber > 0)
            {
                formatNumber += ".";
                for (int i = 0; i < (int)decimalNumber; i++)
                {
                    formatNumber += "#";
                }
            }

            string label = string.Empty;

            // Each class id from "01" to "10" maps to one bucket of the preference grid, and every
            // number is written with the current culture, so the decimal separator follows the
            // caller's culture.
            if (xId.IsNotNullOrEmpty())
            {
                if (xId.Equals("01"))
                {
                    // Class 01 is open below: MaxGroup1, which is used without a null check, is
                    // its upper bound, e.g. "<=2".
                    label = "<=" + preferenceClass.MaxGroup1.ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                }
                else if (xId.Equals("02"))
                {
                    if (preferenceClass.MaxGroup2 != null)
                    {
                        // A middle class starts one step (one unit of the last shown decimal)
                        // above the previous class's maximum and ends at its own maximum. With
                        // MaxGroup1 2, MaxGroup2 4 and no decimals the label is "3-4"; if
                        // MaxGroup2 were 3 the bounds meet and only "3" is shown.
                        if (IncrementValue(preferenceClass.MaxGroup1, decimalNumber) == preferenceClass.MaxGroup2)
                        {
                            label = ((decimal)preferenceClass.MaxGroup2).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue(preferenceClass.MaxGroup1, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                + "-" + ((decimal)preferenceClass.MaxGroup2).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        // Without a second bound, class 02 is the open-ended top class, labelled
                        // ">" followed by MaxGroup1.
                        label = ">" + preferenceClass.MaxGroup1.ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                    }
                }
                else if (xId.Equals("03"))
                {
                    // Classes 03 to 09 repeat the class 02 pattern one group higher, casting the
                    // nullable bounds only after both are known to be set. With one decimal,
                    // MaxGroup2 2.5 and MaxGroup3 3 give "2.6-3".
                    if (preferenceClass.MaxGroup2 != null && preferenceClass.MaxGroup3 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup2, decimalNumber) == preferenceClass.MaxGroup3)
                        {
                            label = ((decimal)preferenceClass.MaxGroup3).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup2, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                + "-" + ((decimal)preferenceClass.MaxGroup3).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        // Unlike class 02, a class whose own bound and previous bound are both
                        // missing gets an empty label; only the first class past the last set
                        // bound shows the ">" form.
                        if (preferenceClass.MaxGroup2 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup2).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }
                else if (xId.Equals("04"))
                {
                    if (preferenceClass.MaxGroup3 != null && preferenceClass.MaxGroup4 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup3, decimalNumber) == preferenceClass.MaxGroup4)
                        {
                            label = ((decimal)preferenceClass.MaxGroup4).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup3, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                    + "-" + ((decimal)preferenceClass.MaxGroup4).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        if (preferenceClass.MaxGroup3 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup3).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }
                else if (xId.Equals("05"))
                {
                    if (preferenceClass.MaxGroup4 != null && preferenceClass.MaxGroup5 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup4, decimalNumber) == preferenceClass.MaxGroup5)
                        {
                            label = ((decimal)preferenceClass.MaxGroup5).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup4, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                            + "-" + ((decimal)preferenceClass.MaxGroup5).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        if (preferenceClass.MaxGroup4 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup4).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }

                else if (xId.Equals("06"))
                {
                    if (preferenceClass.MaxGroup5 != null && preferenceClass.MaxGroup6 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup5, decimalNumber) == preferenceClass.MaxGroup6)
                        {
                            label = ((decimal)preferenceClass.MaxGroup6).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup5, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                    + "-" + ((decimal)preferenceClass.MaxGroup6).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        if (preferenceClass.MaxGroup5 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup5).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }
                else if (xId.Equals("07"))
                {
                    if (preferenceClass.MaxGroup6 != null && preferenceClass.MaxGroup7 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup6, decimalNumber) == preferenceClass.MaxGroup7)
                        {
                            label = ((decimal)preferenceClass.MaxGroup7).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup6, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                    + "-" + ((decimal)preferenceClass.MaxGroup7).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        if (preferenceClass.MaxGroup6 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup6).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }

                else if (xId.Equals("08"))
                {
                    if (preferenceClass.MaxGroup7 != null && preferenceClass.MaxGroup8 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup7, decimalNumber) == preferenceClass.MaxGroup8)
                        {
                            label = ((decimal)preferenceClass.MaxGroup8).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup7, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                    + "-" + ((decimal)preferenceClass.MaxGroup8).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        if (preferenceClass.MaxGroup7 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup7).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }
                else if (xId.Equals("09"))
                {
                    if (preferenceClass.MaxGroup8 != null && preferenceClass.MaxGroup9 != null)
                    {
                        if (IncrementValue((decimal)preferenceClass.MaxGroup8, decimalNumber) == preferenceClass.MaxGroup9)
                        {
                            label = ((decimal)preferenceClass.MaxGroup9).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            label = (IncrementValue((decimal)preferenceClass.MaxGroup8, decimalNumber)).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture)
                                    + "-" + ((decimal)preferenceClass.MaxGroup9).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                    else
                    {
                        if (preferenceClass.MaxGroup8 != null)
                        {
                            label = ">" + ((decimal)preferenceClass.MaxGroup8).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                        }
                    }
                }
                else if (xId.Equals("10"))
                {
                    // Class 10 has no upper bound of its own: it is the ">" class above MaxGroup9,
                    // or empty when MaxGroup9 is not set.
                    if (preferenceClass.MaxGroup9 != null)
                    {
                        label = ">" + ((decimal)preferenceClass.MaxGroup9).ToString(formatNumber, System.Globalization.CultureInfo.CurrentCulture);
                    }
                }
            }

            return label;
        }

        #region Increment

        /// <summary>
        /// Returns value plus one unit of the decimalNumber-th decimal place: the increment starts
        /// at 1 and is divided by 10 once per decimal, so (2.5, 1) gives 2.6 and (7, 2) gives 7.01;
        /// a null, zero or negative count adds 1. Decimal division keeps these steps exact, which
        /// lets the label code compare the result with == against a stored bound.
        /// </summary>
        public static decimal IncrementValue(decimal value, int? decimalNumber)
        {
            decimal decimalIncrement = decimal.One;

            if (decimalNumber.GetValueOrDefault() > 0)
            {
                for (int i = 0; i < decimalNumber; i++)
                {
                    decimalIncrement = decimalIncrement / 10;
                }
            }

            return value + decimalIncrement;
        }

        #endregion

        #endregion

        #region Format d'affichage

        /// <summary>
        /// Get Format
        /// </summary>
        /// <param name="bodyConditionKind"></param>
        /// <param name="bodyConditionEvent"></param>
        /// <param name="preferenceRemarks"></param>
        /// <param name="remarks"></param>
        /// <returns></returns>
        public static string GetFormatText(BodyConditionKind bodyConditionKind, BodyConditionEvent? bodyConditionEvent, List<PreferenceBodyConditionRemark> preferenceRemarks, List<Remark> remarks)
        {
            // Builds the display format for a kind and event: "####0" for whole numbers and, for 2
            // decimals, "####0.##". The count comes from GetValueDecimal, so a null count (no
            // usable settings) also gives the whole-number format.
            string formatNumber = "####0";

            int? decimalNumber = GetValueDecimal(bodyConditionKind, bodyConditionEvent, preferenceRemarks, remarks);

            if (decimalNumber.GetValueOrDefault() > 0)
            {
                string value = " ";

                // Trimming the single space leaves an empty string, which PadLeft fills with
                // exactly decimalNumber '#' characters.
                value = value.Trim().PadLeft((int)decimalNumber, '#');
                formatNumber = formatNumber + "." + value;
            }

            return formatNumber;
        }

        /// <summary>
        /// Get Value Decimal
        /// </summary>
        /// <param name="bodyConditionKind"></param>
        /// <param name="bodyConditionEvent"></param>
        /// <param name="preferenceRemarks"></param>
        /// <param name="remarks"></param>
        /// <returns></returns>
        public static int? GetValueDecimal(BodyConditionKind bodyConditionKind, BodyConditionEvent? bodyConditionEvent, List<PreferenceBodyConditionRemark> preferenceRemarks, List<Remark> remarks)
        {
            // The result stays null unless both lists pass the non-empty check; in that case not
            // even the per-kind default is applied.
            int? decimalNumber = null;

            if (preferenceRemarks.IsNotNullOrEmpty() && remarks.IsNotNullOrEmpty())
            {
                List<PreferenceBodyConditionRemark> preferenceRemarkEvents = new List<PreferenceBodyConditionRemark>();

                // With an event, only preferences for that kind and that event count; with a null
                // event, every preference of the kind counts, whatever its event.
                if (bodyConditionEvent != null)
                {
                    preferenceRemarkEvents = preferenceRemarks.Where(item => item.BodyConditionKind == bodyConditionKind && item.BodyConditionEvent == bodyConditionEvent).ToList();
                }
                else
                {
                    preferenceRemarkEvents = preferenceRemarks.Where(item => item.BodyConditionKind == bodyConditionKind).ToList();
                }

                // When no preference matches, the per-kind default from GetDefaultDecimalNumber is
                // used, e.g. 1 for Weight and 0 for Note.
                if (preferenceRemarkEvents.IsNullOrEmpty())
                {
                    decimalNumber = GetDefaultDecimalNumber(bodyConditionKind);
                }
                else
                {
                    // Each matching preference is joined to the first remark whose Id.IsEqual its
                    // RemarkId, and the largest decimal count of any joined FormatText wins.
                    // Example: formats "0.0" and "0.00" give 2, while a FormatText with no '.'
                    // only turns a null count into 0. A preference whose remark is missing or has
                    // no FormatText is skipped, so the result can stay null.
                    foreach (PreferenceBodyConditionRemark preferenceRemark in preferenceRemarkEvents)
                    {
                        Remark remark = remarks.FirstOrDefault(item => item.Id.IsEqual(preferenceRemark.RemarkId));

                        if ((remark != null) && (!string.IsNullOrEmpty(remark.FormatText)))
                        {
                            if (remark.FormatText.Split(new Char[] { '.' }).Count() > 1)
                            {
                                // Split index 1 is the text between the first and second '.', so
                                // its length is the number of decimal places of a format with a
                                // single dot, e.g. 2 for "#0.00".
                                decimalNumber = (decimalNumber == null || decimalNumber < remark.FormatText.Split(new Char[] { '.' })[1].Length) ?
                                                remark.FormatText.Split(new Char[] { '.' })[1].Length : decimalNumber;
                            }
                            else
                            {
                                decimalNumber = (decimalNumber != null) ? decimalNumber : 0;
                            }
                        }
                    }
                }
            }
            return decimalNumber;
        }

        /// <summary>
        /// Get Average Decimal Number
        /// </summary>
        /// <param name="bodyConditionKind"></param>
        /// <returns></returns>
        private static int GetAverageDecimalNumber(BodyConditionKind bodyConditionKind)
        {
            // The average of a born-alive count keeps one decimal where the count itself has none;
            // a kind with no default becomes 0 here instead of null.
            return GetDefaultDecimalNumber(bodyConditionKind, true) ?? 0;
        }

        /// <summary>
        /// Get Default Decimal Number
        /// </summary>
        /// <param name="bodyConditionKind"></param>
        /// <param name="isAverageValue"></param>
        /// <returns></returns>
        private static int? GetDefaultDecimalNumber(BodyConditionKind bodyConditionKind, bool isAverageValue = false)
        {
            // Any kind not tested below has no default and gives null.
            int? decimalNumber = null;

            if (bodyConditionKind == BodyConditionKind.Weight)
            {
                decimalNumber = 1;
            }
            else if (bodyConditionKind == BodyConditionKind.RearFat)
            {
                decimalNumber = 1;
            }
            else if (bodyConditionKind == BodyConditionKind.Note)
            {
                decimalNumber = 0;
            }
            else if (bodyConditionKind == BodyConditionKind.ParityTotalBornAlive)
            {
                // ParityTotalBornAlive is the only kind whose default depends on isAverageValue: 1
                // decimal for an average, 0 for a plain count.
                decimalNumber = isAverageValue ? 1 : 0;
            }
            return decimalNumber;
        }

        #endregion

        #region Gestion des clé de valeur

        /// <summary>
        /// Create sow breeder body conditions Key value
        /// </summary>
        /// <param name="productionUnitId"></param>
        /// <param name="breederId"></param>
        /// <returns></returns>
        public static string CreateBodyConditionBreederKey(Guid productionUnitId, Guid breederId)
        {
            // Guid.ToString with a null format uses the "D" form, 36 characters with hyphens, so
            // the key is the two ids side by side, 72 characters long, production unit first and
            // with no separator.
            return productionUnitId.ToString(null, System.Globalization.CultureInfo.InvariantCulture)
                   + breederId.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Create sow breeder body conditions Key value
        /// </summary>
        /// <param name="breeder"></param>
        /// <returns></returns>
        public static string CreateBodyConditionBreederKey(BodyConditionBreeder breeder)
        {
            // Rejects a null breeder, then delegates with the breeder's production unit and its
            // own Id, so both overloads give the same key for the same pair of ids.
            Lanlavik.Requires.NotNull(breeder, "breeder");
            return CreateBodyConditionBreederKey(breeder.ProductionUnitId, breeder.Id);
        }

        /// <summary>
        /// Create sow body conditions Key value
        /// </summary>
        /// <param name="breederId"></param>
        /// <param name="breedingEventId"></param>
        /// <param name="conditionKind"></param>
        /// <param name="conditionEvent"></param>
        /// <returns></returns>
        public static string CreateBodyConditionValueKey(Guid breederId, Guid breedingEventId, string conditionKind, string conditionEvent)
        {
            // The two ids give a fixed 72-character prefix in "D" form; the kind and event strings
            // follow as given, with no separator, and a null string adds nothing to the
            // concatenation.
            return breederId.ToString(null, System.Globalization.CultureInfo.InvariantCulture) +
                                    breedingEventId.ToString(null, System.Globalization.CultureInfo.InvariantCulture) + conditionKind + conditionEvent;
        }

        /// <summary>
        /// Détermine la liste de clé
        /// </summary>
        /// <returns></returns>
        public static List<BodyConditionPerformance> GetListPerformanceKey()
        {
            // Produces one performance per kind and criterion: 4 kinds times 11 criteria gives 44
            // entries, grouped by kind in the order Weight, RearFat, ParityTotalBornAlive, Note,
            // with each group's criteria in GetListPerformanceCriterion order. Only the kind and
            // criterion of each key are set; everything else keeps what the constructors give.
            List<BodyConditionPerformance> performances = new List<BodyConditionPerformance>();
            List<BodyConditionCriterion> criterions = GetListPerformanceCriterion();

            List<BodyConditionKind> bodyConditionKinds = new List<BodyConditionKind>();
            bodyConditionKinds.Add(BodyConditionKind.Weight);
            bodyConditionKinds.Add(BodyConditionKind.RearFat);
            bodyConditionKinds.Add(BodyConditionKind.ParityTotalBornAlive);
            bodyConditionKinds.Add(BodyConditionKind.Note);

            foreach (BodyConditionKind bodyConditionKind in bodyConditionKinds)
            {
                foreach (BodyConditionCriterion criterion in criterions)
                {
                    performances.Add(new BodyConditionPerformance { Key = new BodyConditionKey { BodyConditionKind = bodyConditionKind, BodyConditionCriterion = criterion } });
                }
            }

            return performances;
        }

        /// <summary>
        /// Get List Performance Criterion
        /// </summary>
        /// <returns></returns>
        private static List<BodyConditionCriterion> GetListPerformanceCriterion()
        {
            // A new list is built on each call, so a caller may change it without affecting later
            // calls; the order of the eleven criteria sets the order of the keys built from it.
            List<BodyConditionCriterion> criterions = new List<BodyConditionCriterion>();

            criterions.AddRange(new List<BodyConditionCriterion>
                                    {BodyConditionCriterion.Average,
                                    BodyConditionCriterion.MaxValue,
                                    BodyConditionCriterion.NumberAboveTarget,
                                    BodyConditionCriterion.NumberUnderTarget,
                                    BodyConditionCriterion.MinValue,
                                    BodyConditionCriterion.GapMaxMin, 
                                    BodyConditionCriterion.NumberAboveTargetPercentage, 
                                    BodyConditionCriterion.NumberTarget,
                                    BodyConditionCriterion.NumberTargetPercentage, 
                                    BodyConditionCriterion.NumberUnderTargetPercentage, 
                                    BodyConditionCriterion.CoveringNumberValue});

            return criterions;
        }

        #endregion

        #region GetMaxScaleForColumnWithLine

        /// <summary>
        /// GetMaxScaleForColumnWithLine
        /// </summary>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        public static int GetMaxScaleForColumnWithLine(decimal? maxValue)
        {
            // A null or zero maximum gets 1 from the helper and is returned unchanged.
            int maxScale = GetMaxScaleLineOrNumberValue(maxValue);

            if (maxScale != 1)
            {
                // Any other scale is raised by half and rounded to a whole number with the Up
                // kind, e.g. 8 becomes 12; the product is a double because maxScale is an int and
                // 1.50 a double literal.
                maxScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.Up), (maxScale * 1.50), 0);
            }

            return maxScale;
        }

        /// <summary>
        /// GetMaxScaleLineOrNumberValue
        /// </summary>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        public static int GetMaxScaleLineOrNumberValue(decimal? maxValue)
        {
            // A maxValue up to 99 is brought to a step of 2 by halving, rounding to a whole number
            // with the Up kind and doubling, so the scale is even: 8 gives 8. Above 99 the step is
            // 10 instead: 150 gives 150.
            int maxLine = 9;
            int maxScale2 = 99;

            int maxScale = 0;

            // GetValueOrDefault maps null to 0, so null and zero share the scale 1.
            if (maxValue.GetValueOrDefault() == 0)
            {
                maxScale = 1;
            }
            else
            {
                if (maxValue <= maxLine)
                {
                    maxScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.Up), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)maxValue / 2, 0) * 2, 0);
                }
                else if (maxValue <= maxScale2)
                {
                    maxScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.Up), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)maxValue / 2, 0) * 2, 0);
                }
                else
                {
                    maxScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.Up), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Up, (decimal)maxValue / 10, 0) * 10, 0);
                }
            }
            return maxScale;
        }
        #endregion

        #region GetMinScaleLineOrNumberValue

        /// <summary>
        /// GetMinScaleLineOrNumberValue
        /// </summary>
        /// <param name="minValue"></param>
        /// <returns></returns>
        public static int GetMinScaleLineOrNumberValue(decimal? minValue)
        {
            // Mirrors GetMaxScaleLineOrNumberValue but rounds with the ToInferior kind and uses
            // strict bands: below 100 the step is 2, from 100 up it is 10. Examples: 6 gives 6 and
            // 120 gives 120; null and zero give 0. A value between 99 and 100 thus gets step 10
            // for the maximum but step 2 for the minimum.
            int maxLine = 10;
            int maxScale2 = 100;

            int minScale = 0;

            if (minValue.GetValueOrDefault() == 0)
            {
                minScale = 0;
            }
            else
            {
                if (minValue < maxLine)
                {
                    minScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.ToInferior), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, (decimal)minValue / 2, 0) * 2, 0);
                }
                else if (minValue < maxScale2)
                {
                    minScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.ToInferior), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, (decimal)minValue / 2, 0) * 2, 0);
                }
                else
                {
                    minScale = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.ToInferior), Lanlavik.Math.Round(Lanlavik.Math.RoundKind.ToInferior, (decimal)minValue / 10, 0) * 10, 0);
                }
            }
            return minScale;
        }
        #endregion

        #region GetChartInterval

        /// <summary>
        /// GetChartInterval
        /// </summary>
        /// <param name="axisMinimum"></param>
        /// <param name="axisMaximum"></param>
        /// <returns></returns>
        public static int GetChartInterval(int axisMinimum, int axisMaximum)
        {
            // Works on the axis range, maximum minus minimum; a zero range is treated as 1, so
            // every divisor chosen below is non-zero.
            int axisInterval = 1;
            int validInterval = axisMaximum - axisMinimum;

            if (validInterval == 0)
            {
                validInterval = 1;
            }

            // A range up to 5, including a reversed and therefore negative range, is its own
            // divisor, so the result is 1.
            if (validInterval <= 5)
            {
                axisInterval = validInterval;
            }
            else if (validInterval <= 26 && validInterval % 5 > 0)
            {
                // Ranges from 6 to 26 that are not multiples of 5 are split roughly in half with
                // the Near kind; for an even range such as 12 the divisor is 6 and the result is
                // 2.
                axisInterval = (int)Lanlavik.Math.Round((Lanlavik.Math.RoundKind.Near), (decimal)validInterval / 2, 0);
            }
            else if (validInterval % 10 == 0)
            {
                // Every other range takes the first divisor from 10, 5, 9, 8, 6 and 4 that divides
                // it evenly, else 2: 30 gives divisor 10 and result 3, 25 gives 5 and 5, 36 gives
                // 9 and 4, and 37 gives 2 and 18.
                axisInterval = 10;
            }
            else if (validInterval % 5 == 0)
            {
                axisInterval = 5;
            }
            else if (validInterval % 9 == 0)
            {
                axisInterval = 9;
            }
            else if (validInterval % 8 == 0)
            {
                axisInterval = 8;
            }
            else if (validInterval % 6 == 0)
            {
                axisInterval = 6;
            }
            else if (validInterval % 4 == 0)
            {
                axisInterval = 4;
            }
            else
            {
                axisInterval = 2;
            }
            // Integer division: the returned value is the range over the chosen divisor,
            // truncated, as with 37 / 2 = 18.
            return (validInterval) / axisInterval;
        }
        #endregion

        #endregion
    }
}
