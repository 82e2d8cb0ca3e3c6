/*
 * Cleans and validates one imported delivery breeder in place, using the farm's input preference
 * to choose between two identification schemes. Normalize rewrites the breeder's numbers, codes
 * and site numbers, and caps parity and ear-tag length. CheckImportDelivery then clears an
 * out-of-range weight or delivery number, runs the mandatory-value check and, while that result
 * stays successful, validates the breeder's identifiers. Only missing mandatory values and an
 * invalid breeder AdditionalNo end in a failed result with ErrorKind set. Invalid secondary
 * numbers, parents or covering boar are nulled or emptied instead, so the breeder can still be
 * imported.
 */
#region Imports

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Imports;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Resources;
using Direction = System.ComponentModel.ListSortDirection;
using Val = Lanlavik.Porc.Core.Common.Constants;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
using Lanlavik.Porc.Core.Common.DataExchange;

#endregion

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// ImportDelivery business rules (check)
    /// </summary>
    public static class ImportDeliveryRule
    {
        #region Public methods - UPDATE

        /// <summary>
        /// Normalize import delivery breeder
        /// </summary>
        /// <param name="breeder">Breeder to normalize</param>
        /// <param name="country">Country of sender</param>
        /// <param name="preferenceInputFarm">preference.</param>
        /// <exception cref="ArgumentNullException">breeder or preferenceInputFarm  is a null reference</exception>
        public static void Normalize(ImportDeliveryBreeder breeder, CountryCode country, PreferenceInputFarm preferenceInputFarm)
        {
            // Both arguments are dereferenced below. Country is not checked and is passed as is to
            // each normalization helper.
            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }
            if (preferenceInputFarm == null)
            {
                throw new ArgumentNullException("preferenceInputFarm");
            }

            // The preference selects the identification scheme. With IsInputAdditionalNo, the four
            // numbers are normalized against IdentificationKind; otherwise each is treated as a
            // register number. CheckImportDelivery branches on the same flag, so both methods must
            // stay aligned.
            if (preferenceInputFarm.IsInputAdditionalNo)
            {
                breeder.AdditionalNo = ImportRule.NormalizeAdditionalNo(breeder.AdditionalNo, preferenceInputFarm.IdentificationKind);
                breeder.CoveringBoarAdditionalNo = ImportRule.NormalizeAdditionalNo(breeder.CoveringBoarAdditionalNo, preferenceInputFarm.IdentificationKind);
                breeder.Father.AdditionalNo = ImportRule.NormalizeAdditionalNo(breeder.Father.AdditionalNo, preferenceInputFarm.IdentificationKind);
                breeder.Mother.AdditionalNo = ImportRule.NormalizeAdditionalNo(breeder.Mother.AdditionalNo, preferenceInputFarm.IdentificationKind);
            }
            else
            {
                breeder.AdditionalNo = ImportRule.NormalizeRegisterNo(breeder.AdditionalNo);
                breeder.CoveringBoarAdditionalNo = ImportRule.NormalizeRegisterNo(breeder.CoveringBoarAdditionalNo);
                breeder.Father.AdditionalNo = ImportRule.NormalizeRegisterNo(breeder.Father.AdditionalNo);
                breeder.Mother.AdditionalNo = ImportRule.NormalizeRegisterNo(breeder.Mother.AdditionalNo);
            }

            // Parity must lie between 0 and 99 inclusive: 120 or -1 becomes null, while 0 and 99
            // are kept. A null parity fails both comparisons and stays null.
            if (breeder.CoveringParity > 99 || breeder.CoveringParity < 0)
            {
                breeder.CoveringParity = null;
            }

            // Normalize Var Port
            breeder.BreedCode = ImportRule.NormalizeCode(breeder.BreedCode, country);

            // Normalize Var character string
            breeder.OriginNo = ImportRule.Normalize(breeder.OriginNo, Val.OriginNoMaxLength, true);
            breeder.SpecificNo = ImportRule.Normalize(breeder.SpecificNo, Val.SpecificNoMaxLength, true);
            if (!String.IsNullOrEmpty(breeder.EarTagNo) && breeder.EarTagNo.Length > Val.EarTagNoMaxLength)
            {
                // An over-long ear tag keeps its rightmost EarTagNoMaxLength characters. Substring
                // starts at Length minus the maximum, so the leading characters are dropped before
                // the generic Normalize call sees the value.
                breeder.EarTagNo = breeder.EarTagNo.Substring(breeder.EarTagNo.Length - Val.EarTagNoMaxLength, Val.EarTagNoMaxLength);
            }
            breeder.EarTagNo = ImportRule.Normalize(breeder.EarTagNo, Val.EarTagNoMaxLength, true);
            breeder.RegisterNo = ImportRule.Normalize(breeder.RegisterNo, Val.RegisterNoMaxLength, true);

            // Normalize Site number
            if (!String.IsNullOrEmpty(breeder.OriginSiteNumber) && breeder.OriginSiteNumber.Length > 2)
            {
                // For an origin site number longer than two characters, its first two characters
                // are mapped to a country through POCountryHelper. That country, not the sender's,
                // drives normalization. Shorter or empty values fall back to the sender country.
                breeder.OriginSiteNumber = ImportRule.NormalizeSiteNumber(breeder.OriginSiteNumber, POCountryHelper.GetCountryCode(breeder.OriginSiteNumber.Substring(0, 2)));
            }
            else
            {
                breeder.OriginSiteNumber = ImportRule.NormalizeSiteNumber(breeder.OriginSiteNumber, country);
            }
            // The breeder's current site and the parents' breed codes and origin sites always use
            // the sender country, with no prefix lookup.
            breeder.SiteNumber = ImportRule.NormalizeSiteNumber(breeder.SiteNumber, country);
            breeder.Father.BreedCode = ImportRule.NormalizeCode(breeder.Father.BreedCode, country);
            breeder.Father.OriginSiteNumber = ImportRule.NormalizeSiteNumber(breeder.Father.OriginSiteNumber, country);
            breeder.Mother.BreedCode = ImportRule.NormalizeCode(breeder.Mother.BreedCode, country);
            breeder.Mother.OriginSiteNumber = ImportRule.NormalizeSiteNumber(breeder.Mother.OriginSiteNumber, country);
        }

        /// <summary>
        /// Tests the import delivery.
        /// </summary>
        /// <param name="breeder">The breeder.</param>
        /// <param name="preferenceInputFarm">The preference input farm.</param>
        /// <param name="countries">The countries.</param>
        /// <param name="today">the today date</param>
        /// <returns></returns>
        public static BusinessResult CheckImportDelivery(ImportDeliveryBreeder breeder, PreferenceInputFarm preferenceInputFarm, List<Lanlavik.Progiciel.Data.PostalAddress.Country> countries, DateTime today)
        {
            // brResult only holds intermediate results of the optional-number checks; the value
            // returned is brTestOK.
            BusinessResult brResult = new BusinessResult();
            if (breeder == null)
            {
                throw new ArgumentNullException("breeder");
            }
            if (preferenceInputFarm == null)
            {
                throw new ArgumentNullException("preferenceInputFarm");
            }
            // Mandatory values are checked first. That result is the one returned, and every later
            // identification check runs only while it is still successful.
            BusinessResult brTestOK = ImportDeliveryRule.CheckImportDeliveryMandatoryValues(breeder);

            // Weight and DeliveryNo are cleaned whatever the mandatory check found. A weight
            // outside 0 to 99999.9, such as 100000 or -2, is cleared to null; a null weight is
            // left as is.
            if (breeder.Weight < 0 || breeder.Weight > 99999.9m)
            {
                breeder.Weight = null;
            }

            // Check DeliveryNo
            if (!EnumerableHelper.IsNullOrEmpty(breeder.DeliveryNo))
            {
                // A delivery number longer than 20 characters is dropped rather than truncated;
                // exactly 20 characters is kept.
                if (breeder.DeliveryNo.Length > 20)
                {
                    breeder.DeliveryNo = null;
                }
            }

            // An invalid SpecificNo, EarTagNo or RegisterNo is only cleared to null. Its failed
            // result is not merged, so it never fails the import.
            if (brTestOK.IsSuccess)
            {
                // Check SpecificNo
                if (!String.IsNullOrEmpty(breeder.SpecificNo))
                {
                    brResult = BreederRule.CheckSpecificNo(breeder.SpecificNo);
                    if (!brResult.IsSuccess)
                    {
                        breeder.SpecificNo = null;
                    }
                }

                // Check EarTagNo
                if (!String.IsNullOrEmpty(breeder.EarTagNo))
                {
                    brResult = BreederRule.CheckEarTagNo(breeder.EarTagNo);
                    if (!brResult.IsSuccess)
                    {
                        breeder.EarTagNo = null;
                    }
                }

                // Check RegisterNo
                if (!String.IsNullOrEmpty(breeder.RegisterNo))
                {
                    brResult = BreederRule.CheckRegisterNo(breeder.RegisterNo);
                    if (!brResult.IsSuccess)
                    {
                        breeder.RegisterNo = null;
                        // warning not raised here for updating breeder with this info only
                    }
                }
            }

            // This is the same flag as in Normalize. With IsInputAdditionalNo, identifiers are
            // validated by CheckAdditionalNo against IdentificationKind, the given countries and
            // today. Otherwise they are validated by CheckRegisterNo.
            if (preferenceInputFarm.IsInputAdditionalNo)
            {
                // Check breeder AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    // Only the breeder's own AdditionalNo can fail the result here. Its errors are
                    // merged into brTestOK and ErrorKind is set, and the parent and covering-boar
                    // checks below are then skipped because brTestOK is no longer successful.
                    brResult = BreederRule.CheckAdditionalNo(breeder.AdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, true, null, null, null, null, false);
                    if (!brResult.IsSuccess)
                    {
                        breeder.ErrorKind = ImportDeliveryErrorKind.AdditionNoInvalid;
                        brTestOK.Merge(brResult);
                    }
                }

                // Check breeder Father AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (breeder.Father != null)
                    {
                        // A parent with an empty or invalid AdditionalNo is removed entirely by
                        // setting it to null. This call differs from the breeder's own check by
                        // passing true as its last argument.
                        if (EnumerableHelper.IsNullOrEmpty(breeder.Father.AdditionalNo)
                            || !BreederRule.CheckAdditionalNo(breeder.Father.AdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, true, null, null, null, null, true).IsSuccess)
                        {
                            breeder.Father = null;
                            // warning not raised here for updating breeder with this info only
                        }
                    }
                }

                // Check breeder Mother AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (breeder.Mother != null)
                    {
                        if (EnumerableHelper.IsNullOrEmpty(breeder.Mother.AdditionalNo)
                            || !BreederRule.CheckAdditionalNo(breeder.Mother.AdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, true, null, null, null, null, true).IsSuccess)
                        {
                            breeder.Mother = null;
                            // warning not raised here for updating breeder with this info only
                        }
                    }
                }

                // Check CoveringBoarAdditionalNo AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (!EnumerableHelper.IsNullOrEmpty(breeder.CoveringBoarAdditionalNo))
                    {
                        // An invalid covering boar number is replaced by an empty string, not
                        // null. An already empty one is not checked.
                        if (!BreederRule.CheckAdditionalNo(breeder.CoveringBoarAdditionalNo, preferenceInputFarm.IdentificationKind, countries, today, true, null, null, null, null, true).IsSuccess)
                        {
                            breeder.CoveringBoarAdditionalNo = String.Empty;
                        }
                    }
                }
            }
            else // without FR
            {
                // Check breeder AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (!preferenceInputFarm.IsInputAdditionalNo)
                    {
                        // Without the preference, the breeder's AdditionalNo must pass the
                        // register-number rule. A failure merges its errors and sets ErrorKind, as
                        // in the other branch.
                        brResult = BreederRule.CheckRegisterNo(breeder.AdditionalNo);
                        if (!brResult.IsSuccess)
                        {
                            breeder.ErrorKind = ImportDeliveryErrorKind.AdditionNoInvalid;
                            brTestOK.Merge(brResult);
                        }
                    }
                }

                // Check breeder Father AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (breeder.Father != null)
                    {
                        // Parents and covering boar follow the same clear-on-failure rules as in
                        // the other branch, but use CheckRegisterNo.
                        if (EnumerableHelper.IsNullOrEmpty(breeder.Father.AdditionalNo)
                            || !BreederRule.CheckRegisterNo(breeder.Father.AdditionalNo).IsSuccess)
                        {
                            breeder.Father = null;
                            // warning not raised here for updating breeder with this info only
                        }
                    }
                }

                // Check breeder Mother AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (breeder.Mother != null)
                    {
                        if (EnumerableHelper.IsNullOrEmpty(breeder.Mother.AdditionalNo)
                            || !BreederRule.CheckRegisterNo(breeder.Mother.AdditionalNo).IsSuccess)
                        {
                            breeder.Mother = null;
                            // warning not raised here for updating breeder with this info only
                        }
                    }
                }

                // Check CoveringBoarAdditionalNo AdditionalNo
                if (brTestOK.IsSuccess)
                {
                    if (!EnumerableHelper.IsNullOrEmpty(breeder.CoveringBoarAdditionalNo))
                    {
                        if (!BreederRule.CheckRegisterNo(breeder.CoveringBoarAdditionalNo).IsSuccess)
                        {
                            breeder.CoveringBoarAdditionalNo = String.Empty;
                        }
                    }
                }
            }

            // Success means the mandatory values are present and the breeder's own AdditionalNo is
            // valid. The breeder may still have been modified in place.
            return brTestOK;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Control of mandatory values 
        /// </summary>
        /// <param name="breeder">The breeder</param>
        /// <returns>Business Result</returns>
        private static BusinessResult CheckImportDeliveryMandatoryValues(ImportDeliveryBreeder breeder)
        {
            // Each missing value adds its own error, so one call can report up to three. ErrorKind
            // keeps only the last kind assigned: with both AdditionalNo and Sex missing, it ends
            // as SexUnknow.
            BusinessResult brResult = new BusinessResult();

            if (String.IsNullOrEmpty(breeder.AdditionalNo))
            {
                brResult.AddError<String>(() => breeder.AdditionalNo, BusinessErrorKindsCore.ImportDelivery.AdditionalNoMandatory, "Core.Breeding.ImportDeliveries.Errors.AdditionalNoMandatory");
                breeder.ErrorKind = ImportDeliveryErrorKind.AdditionNoInvalid;
            }

            if (String.IsNullOrEmpty(breeder.OriginSiteNumber))
            {
                brResult.AddError<String>(() => breeder.OriginSiteNumber, BusinessErrorKindsCore.ImportDelivery.OriginSiteNumberMandatory, "Core.Breeding.ImportDeliveries.Errors.OriginSiteNumberMandatory");
                breeder.ErrorKind = ImportDeliveryErrorKind.Others;
            }

            // Only a missing sex is rejected; any present value passes.
            if (!breeder.Sex.HasValue)
            {
                brResult.AddError<String>(() => breeder.AdditionalNo, BusinessErrorKindsCore.ImportDelivery.ImportDeliverySexUnknow, "Core.Breeding.ImportDeliveries.Errors.SexUnknow");
                breeder.ErrorKind = ImportDeliveryErrorKind.SexUnknow;
            }

            return brResult;
        }
        #endregion
    }
}
