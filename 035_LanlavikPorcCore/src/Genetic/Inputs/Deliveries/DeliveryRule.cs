/*
 * Validates delivery records and their tattooed animals, builds tattooing entities from delivery
 * lines, and decides which tattooings a selection filter keeps. CheckDelivery is the main entry
 * point. It runs each field check, wraps each sub-result with the property expression it concerns,
 * and merges them all into one BusinessResult, so every violation is gathered and none stops the
 * others. The carrier lookup hands its matched Third to the driver and registration checks.
 * CheckTattooings runs CheckTattooing on each line against the whole list for uniqueness and
 * teat-count rules. IsTattooingSelectable, CanDelete, CreateTattooingEntity and MatchFilter each
 * work on their own arguments; the class is static and keeps no fields.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Genetic.Inputs;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Thirds;

#endregion

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// DeliveryRule
    /// </summary>
    public static class DeliveryRule
    {
        #region Methods

        /// <summary>
        /// Checks the filter delivery.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public static BusinessResult CheckFilterDelivery(FilterDelivery filter)
        {
            BusinessResult result = new BusinessResult();

            if (result.IsSuccess)
            {
                // Both ends of the period must be set for the order check; a filter with one bound
                // or none passes without error.
                if (filter.DateFrom != null && filter.DateTo != null)
                {
                    // The comparison uses DateComparisonType.DateOnly, so it looks at the date
                    // part. Only a DateTo on an earlier day than DateFrom is flagged, and a
                    // same-day pair passes whatever the clock times.
                    if (Lanlavik.DateHelper.IsLessThan(filter.DateTo.Value, filter.DateFrom, Lanlavik.DateComparisonType.DateOnly))
                    {
                        // The error is tied to DateTo through the property expression, so the
                        // violation points at the end-date field rather than at the filter as a
                        // whole.
                        result.AddError(() => filter.DateTo,
                            BusinessErrorKindsCore.FilterPeriodDateInvalid,
                            "//Core.Common.Errors.InvalidDateTo");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the default filter delivery.
        /// </summary>
        /// <returns></returns>
        public static FilterDelivery LoadDefaultFilterDelivery(DateTime? mostRecentDeliveryDate)
        {
            // A new filter starts with no bounds; only DateFrom may be filled below, and DateTo
            // stays unset.
            FilterDelivery filterDelivery = new FilterDelivery();
            // With no known most recent delivery, the filter is returned with no date restriction
            // at all.
            if (mostRecentDeliveryDate.HasValue)
            {
                // This opens a window starting six months before the most recent delivery, with no
                // upper bound. AddMonths keeps the day of the month where it can and otherwise
                // clamps to the last day of the target month, so a date on the 31st steps back to
                // the last day of a shorter month.
                filterDelivery.DateFrom = mostRecentDeliveryDate.Value.AddMonths(-6);
            }

            return filterDelivery;
        }

        /// <summary>
        /// Checks the delivery.
        /// </summary>
        /// <param name="delivery">The delivery.</param>
        /// <param name="thirds">The thirds.</param>
        /// <returns></returns>
        public static BusinessResult CheckDelivery(Delivery delivery, List<Third> thirds, int tattooingTeatsMin, int tattooingTeatsMax, IdentificationKind identificationKind)
        {
            // Only delivery is checked up front. thirds may be null as long as no recipient or
            // carrier id needs to be looked up; otherwise the lookup methods throw.
            if (delivery == null)
            {
                throw new ArgumentNullException("delivery");
            }

            // Collects the violations of every sub-check. None of them short-circuits the others,
            // so one call reports every invalid field of the delivery at once.
            BusinessResult result = new BusinessResult();

            // Each sub-check returns its own result. Wrapping it with the property expression
            // before merging ties its violations to that delivery property.
            BusinessResult deliveryNoResult = CheckDeliveryNo(delivery.DeliveryNo);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.DeliveryNo,
                deliveryNoResult));

            BusinessResult deliveryDateResult = CheckDeliveryDate(delivery.DeliveryDate);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.DeliveryDate,
                deliveryDateResult));

            BusinessResult loadingTimeResult = CheckLoadingTime(delivery.LoadingTime);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.LoadingTime,
                loadingTimeResult));

            // When the delivery is used for export, the recipient is neither required nor looked
            // up, so thirds is not read for it.
            if (!delivery.IsUsedForExport)
            {
                BusinessResult recipientThirdResult = CheckRecipientThirdId(delivery.RecipientThirdId, thirds);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.RecipientThirdId,
                    recipientThirdResult));
            }

            // The carrier check returns a typed result. Its Value holds the matching Third only
            // when the carrier id is present, found in thirds and allowed.
            BusinessResult<Third> carrierThirdResult = CheckCarrierThirdId(delivery.CarrierThirdId, thirds);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.CarrierThirdId,
                carrierThirdResult));

            // Driver and registration ids are checked only against the selected carrier's own
            // lists. When the carrier is missing, unknown or not allowed, Value is null and these
            // two ids go unchecked.
            if (carrierThirdResult.IsSuccess && carrierThirdResult.Value != null)
            {
                BusinessResult driverResult = CheckDriver(delivery.ThirdDriverId, carrierThirdResult.Value.ThirdDrivers);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.ThirdDriverId,
                    driverResult));

                BusinessResult registrationResult = CheckRegistration(delivery.ThirdRegistrationId, carrierThirdResult.Value.ThirdRegistrations);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.ThirdRegistrationId,
                    registrationResult));
            }

            // Tattooing lines are checked whatever the earlier checks found; a null or empty list
            // is itself reported as an error.
            BusinessResult tattooingsResult = CheckTattooings(delivery.Tattooings, tattooingTeatsMin, tattooingTeatsMax, identificationKind);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => delivery.Tattooings,
                tattooingsResult));

            return result;
        }

        /// <summary>
        /// Checks the delivery no.
        /// </summary>
        /// <param name="deliveryNo">The delivery no.</param>
        /// <returns></returns>
        private static BusinessResult CheckDeliveryNo(string deliveryNo)
        {
            BusinessResult result = new BusinessResult();

            // A null or empty delivery number is the only failure here; no format or uniqueness
            // rule is applied.
            if (deliveryNo.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.DeliveryNoMandatory,
                    "Core.Genetic.Inputs.Deliveries.Errors.DeliveryNoMandatory");
            }

            return result;
        }

        /// <summary>
        /// Checks the delivery date.
        /// </summary>
        /// <param name="deliveryDate">The delivery date.</param>
        /// <returns></returns>
        public static BusinessResult CheckDeliveryDate(DateTime? deliveryDate)
        {
            BusinessResult result = new BusinessResult();

            // A missing date is an error, and the upper-bound check runs only when a value is
            // present.
            if (deliveryDate == null)
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.DeliveryDateMandatory,
                    "Core.Genetic.Inputs.Deliveries.Errors.DeliveryDateMandatory");
            }
            else
            {
                // The limit moves with the current day: it is one calendar month after today's
                // local date.
                DateTime oneMonthNextDate = DateTime.Today.AddMonths(1);

                // Only dates after the limit fail, compared on the date part, so a delivery dated
                // exactly one month ahead passes. There is no lower bound, and any past date is
                // accepted.
                if (Lanlavik.DateHelper.IsGreaterThan(deliveryDate.Value, oneMonthNextDate, Lanlavik.DateComparisonType.DateOnly))
                {
                    // The limit date is passed as a message argument, so the error text can show
                    // the latest date that would be accepted.
                    result.AddError(BusinessErrorKindsCore.InputDelivery.DeliveryDateInvalid,
                        "Core.Genetic.Inputs.Deliveries.Errors.DeliveryDateInvalid",
                        oneMonthNextDate);
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the loading time.
        /// </summary>
        /// <param name="loadingTime">The loading time.</param>
        /// <returns></returns>
        public static BusinessResult CheckLoadingTime(decimal? loadingTime)
        {
            BusinessResult result = new BusinessResult();

            // Null means no value and is accepted. Exactly 1440 passes and anything larger fails.
            // There is no lower bound, so zero and negative values pass this check.
            if (loadingTime != null && loadingTime.Value > 1440M)
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.LoadingTimeInvalid,
                    "Core.Genetic.Inputs.Deliveries.Errors.LoadingTimeInvalid");
            }

            return result;
        }

        /// <summary>
        /// Checks the recipient third.
        /// </summary>
        /// <param name="recipientThirdId">The recipient third id.</param>
        /// <param name="thirds">The thirds.</param>
        /// <returns></returns>
        private static BusinessResult CheckRecipientThirdId(Guid? recipientThirdId, List<Third> thirds)
        {
            BusinessResult result = new BusinessResult();

            // With no recipient id, the mandatory error is raised and thirds is never read, so a
            // null list is harmless in that case.
            if (recipientThirdId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.RecipientThirdMandatory,
                    "Core.Genetic.Inputs.Deliveries.Errors.RecipientThirdMandatory");
            }
            else
            {
                // A recipient id with no list to search is treated as a caller error and throws,
                // rather than being reported as a validation failure.
                if (thirds == null)
                {
                    throw new ArgumentNullException("thirds");
                }

                //Recipient third could be : breeding or breeding and provider
                Third recipientThird = thirds.FirstOrDefault(t => t.Id.IsEqual(recipientThirdId.Value));
                // The first Third whose id matches is used; an id absent from the list is reported
                // as unknown.
                if (recipientThird == null)
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.RecipientThirdUnknown,
                        "Core.Genetic.Inputs.Deliveries.Errors.RecipientThirdUnknown");
                }
                else if (
                    recipientThird.ThirdType != ThirdType.Company ||
                    (!recipientThird.ThirdFunctions.Contains(ThirdFunction.Breeding) &&
                    !recipientThird.ThirdFunctions.Contains(ThirdFunction.NotSet)
                    )
                    )
                {
                    // A recipient passes only if it is a company whose functions include Breeding
                    // or NotSet. For example, a company whose only function is Carrier is refused,
                    // and so is any non-company Third, whatever its functions.
                    result.AddError(BusinessErrorKindsCore.InputDelivery.RecipientThirdNotAllowed,
                        "Core.Genetic.Inputs.Deliveries.Errors.RecipientThirdNotAllowed");
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the carrier third id.
        /// </summary>
        /// <param name="carrierThirdId">The carrier third id.</param>
        /// <param name="thirds">The thirds.</param>
        /// <returns></returns>
        private static BusinessResult<Third> CheckCarrierThirdId(Guid? carrierThirdId, List<Third> thirds)
        {
            // Value stays unset unless the carrier passes every test; CheckDelivery relies on this
            // to decide whether drivers and registrations can be checked.
            BusinessResult<Third> result = new BusinessResult<Third>();

            // Unlike the recipient, the carrier is optional: with no id, the result has no
            // violations and a null Value.
            if (!carrierThirdId.IsNullOrEmpty())
            {
                if (thirds == null)
                {
                    throw new ArgumentNullException("thirds");
                }

                Third carrierThird = thirds.FirstOrDefault(t => t.Id.IsEqual(carrierThirdId.Value));
                if (carrierThird == null)
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.CarrierThirdUnknown,
                        "Core.Genetic.Inputs.Deliveries.Errors.CarrierThirdUnknown");
                }
                else if (carrierThird.ThirdType != ThirdType.Company ||
                         !carrierThird.ThirdFunctions.Contains(ThirdFunction.Carrier)
                         )
                {
                    // A carrier must be a company whose functions include Carrier; Breeding or
                    // NotSet alone do not qualify here.
                    result.AddError(BusinessErrorKindsCore.InputDelivery.CarrierThirdNotAllowed,
                        "Core.Genetic.Inputs.Deliveries.Errors.CarrierThirdNotAllowed");
                }
                else
                {
                    result.Value = carrierThird;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the driver.
        /// </summary>
        /// <param name="thirdDriverId">The third driver id.</param>
        /// <param name="thirdDrivers">The third drivers.</param>
        /// <returns></returns>
        private static BusinessResult CheckDriver(Guid? thirdDriverId, List<ThirdDriver> thirdDrivers)
        {
            BusinessResult result = new BusinessResult();

            // The driver is optional. An id that is given must appear in the carrier's driver
            // list, and a null list with an id throws.
            if (!thirdDriverId.IsNullOrEmpty())
            {
                if (thirdDrivers == null)
                {
                    throw new ArgumentNullException("thirdDrivers");
                }

                // Only membership is tested: any driver entry with a matching id passes.
                if (!thirdDrivers.Any(t => t.Id.IsEqual(thirdDriverId.Value)))
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.ThirdDriverUnknown,
                        "Core.Genetic.Inputs.Deliveries.Errors.ThirdDriverUnknown");
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the registration.
        /// </summary>
        /// <param name="thirdRegistrationId">The third registration id.</param>
        /// <param name="thirdRegistrations">The third registrations.</param>
        /// <returns></returns>
        private static BusinessResult CheckRegistration(Guid? thirdRegistrationId, List<ThirdRegistration> thirdRegistrations)
        {
            BusinessResult result = new BusinessResult();

            // Follows the same rule as the driver check: the registration is optional, but a given
            // id must be in the carrier's registration list.
            if (!thirdRegistrationId.IsNullOrEmpty())
            {
                if (thirdRegistrations == null)
                {
                    throw new ArgumentNullException("thirdRegistrations");
                }

                if (!thirdRegistrations.Any(t => t.Id.IsEqual(thirdRegistrationId.Value)))
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.ThirdRegistrationUnknown,
                        "Core.Genetic.Inputs.Deliveries.Errors.ThirdRegistrationUnknown");
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the tattooings.
        /// </summary>
        /// <param name="tattooings">The tattooings.</param>
        /// <param name="tattooingTeatsMin">The tattooing teats min.</param>
        /// <param name="tattooingTeatsMax">The tattooing teats max.</param>
        /// <returns></returns>
        private static BusinessResult CheckTattooings(List<DeliveryTattooing> tattooings, int tattooingTeatsMin, int tattooingTeatsMax, IdentificationKind identificationKind)
        {
            BusinessResult result = new BusinessResult();

            // A delivery needs at least one tattooing line; a null list and an empty list give the
            // same error.
            if (tattooings.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.TattooingNumberInvalid,
                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingNumberInvalid");
            }
            else
            {
                // Each line is checked against the full list, itself included. A repeated number
                // is therefore reported on every line that carries it: two lines sharing one ear
                // tag give two NumberNotUnique errors.
                foreach (DeliveryTattooing deliveryTattooing in tattooings)
                {
                    // Line results are merged without a property wrapper, because CheckTattooing
                    // already ties its errors to the line's own properties.
                    result.Merge(CheckTattooing(deliveryTattooing, tattooings, tattooingTeatsMin, tattooingTeatsMax, identificationKind));
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the tattooing, for use with tattooing's list.
        /// </summary>
        /// <param name="tattooing">The tattooing.</param>
        /// <param name="tattooings">The tattooings.</param>
        /// <param name="tattooingTeatsMin">The tattooing teats min.</param>
        /// <param name="tattooingTeatsMax">The tattooing teats max.</param>
        /// <param name="identificationKind">Kind of the identification.</param>
        /// <returns></returns>
        public static BusinessResult CheckTattooing(DeliveryTattooing tattooing, List<DeliveryTattooing> tattooings, int tattooingTeatsMin, int tattooingTeatsMax, IdentificationKind identificationKind)
        {
            // The list is needed for the three uniqueness checks; a null list throws before any
            // check runs.
            if (tattooings == null)
            {
                throw new ArgumentNullException("tattooings");
            }

            BusinessResult result = new BusinessResult();

            // A missing id is reported on the Id property, and the remaining checks still run.
            if (tattooing.Id.IsNullOrEmpty())
            {
                result.AddError(() => tattooing.Id, BusinessErrorKindsCore.InputDelivery.TattooingNoMandatory,
                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingNoMandatory");
            }

            // The ear tag, specific and register numbers are each checked for uniqueness in the
            // same way. Each comparison skips entries carrying this tattooing's id.
            BusinessResult earNoResult = CheckEarTagNo(tattooing.EarTagNo, tattooing.Id, tattooings);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooing.EarTagNo,
                earNoResult));

            BusinessResult specificNoResult = CheckSpecificNo(tattooing.SpecificNo, tattooing.Id, tattooings);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooing.SpecificNo,
                specificNoResult));

            BusinessResult registerNoResult = CheckRegisterNo(tattooing.RegisterNo, tattooing.Id, tattooings);
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => tattooing.RegisterNo,
                registerNoResult));

            // The consistency check needs all three good-teat values; if any one is null, the
            // totals are not compared. Example: a total of 14 with right 7 and left 6 gives a
            // calculated 13, so an error is raised on GoodTeatsNumber with the formatted tattooing
            // number.
            if ((tattooing.GoodTeatsNumber != null) && (tattooing.GoodRightTeatsNumber != null) && (tattooing.GoodLeftTeatsNumber != null))
            {
                int? calcGoodTotal = tattooing.GoodRightTeatsNumber + tattooing.GoodLeftTeatsNumber;

                if (tattooing.GoodTeatsNumber != calcGoodTotal)
                {
                    result.AddError(() => tattooing.GoodTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                        "Core.Genetic.Inputs.Deliveries.Errors.GoodTeatsInvalid",
                        TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, identificationKind));
                }
            }
            // Applies the same consistency rule to bad teats, and reports it on BadTeatsNumber.
            if ((tattooing.BadTeatsNumber != null) && (tattooing.BadRightTeatsNumber != null) && (tattooing.BadLeftTeatsNumber != null))
            {
                int? calcBadTotal = tattooing.BadRightTeatsNumber + tattooing.BadLeftTeatsNumber;

                if (tattooing.BadTeatsNumber != calcBadTotal)
                {
                    result.AddError(() => tattooing.BadTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                        "Core.Genetic.Inputs.Deliveries.Errors.BadTeatsInvalid",
                        TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, identificationKind));
                }
            }

            // The total is the good part plus the bad part. Each part uses its entered total when
            // present; otherwise it sums left and right, counting a null side as zero. Example:
            // good total null, left 6, right 7, and bad total 2 give 6 + 7 + 2 = 15. An entered
            // total wins over its sides, even when the two disagree.
            int tattooingTeatsTotal = ((tattooing.GoodTeatsNumber == null) ? tattooing.GoodLeftTeatsNumber.GetValueOrDefault() + tattooing.GoodRightTeatsNumber.GetValueOrDefault() : tattooing.GoodTeatsNumber.Value)
                                        + (tattooing.BadTeatsNumber == null ? tattooing.BadLeftTeatsNumber.GetValueOrDefault() + tattooing.BadRightTeatsNumber.GetValueOrDefault() : tattooing.BadTeatsNumber.Value);
            // A total of zero is taken as no teat data and skips both range checks. Below the
            // minimum, the error goes on each entered field behind the total: the good total if
            // set, otherwise whichever good sides are set, then the same for bad. Example: good
            // left 5 and right 5 with no bad values and a minimum of 12 give a total of 10 and two
            // errors.
            if ((tattooingTeatsTotal != 0) && (tattooingTeatsTotal < tattooingTeatsMin))
            {
                if (tattooing.GoodTeatsNumber != null)
                {
                    result.AddError(() => tattooing.GoodTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                        "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMin",
                        tattooingTeatsMin);
                }
                else
                {
                    if (tattooing.GoodLeftTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.GoodLeftTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMin",
                            tattooingTeatsMin);
                    }
                    if (tattooing.GoodRightTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.GoodRightTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMin",
                            tattooingTeatsMin);
                    }
                }
                if (tattooing.BadTeatsNumber != null)
                {
                    result.AddError(() => tattooing.BadTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                        "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMin",
                        tattooingTeatsMin);
                }
                else
                {
                    if (tattooing.BadLeftTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.BadLeftTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMin",
                            tattooingTeatsMin);
                    }
                    if (tattooing.BadRightTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.BadRightTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMin",
                            tattooingTeatsMin);
                    }
                }
            }
            // This mirrors the minimum check, with the same placement of errors. Both bounds are
            // inclusive, so a total equal to either one passes. Both checks fire together only
            // when the minimum exceeds the maximum.
            if ((tattooingTeatsTotal != 0) && (tattooingTeatsTotal > tattooingTeatsMax))
            {
                if (tattooing.GoodTeatsNumber != null)
                {
                    result.AddError(() => tattooing.GoodTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                        "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMax",
                        tattooingTeatsMax);
                }
                else
                {
                    if (tattooing.GoodLeftTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.GoodLeftTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMax",
                            tattooingTeatsMax);
                    }
                    if (tattooing.GoodRightTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.GoodRightTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMax",
                            tattooingTeatsMax);
                    }
                }
                if (tattooing.BadTeatsNumber != null)
                {
                    result.AddError(() => tattooing.BadTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                        "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMax",
                        tattooingTeatsMax);
                }
                else
                {
                    if (tattooing.BadLeftTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.BadLeftTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMax",
                            tattooingTeatsMax);
                    }
                    if (tattooing.BadRightTeatsNumber != null)
                    {
                        result.AddError(() => tattooing.BadRightTeatsNumber, BusinessErrorKindsCore.InputDelivery.TeatsError,
                            "Core.Genetic.Inputs.Deliveries.Errors.TattooingTotalTeatsMax",
                            tattooingTeatsMax);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks the register no.
        /// </summary>
        /// <param name="registerNo">The register no.</param>
        /// <param name="tattooings">The tattooings.</param>
        /// <returns></returns>
        public static BusinessResult CheckRegisterNo(string registerNo, Guid tattooingId, List<DeliveryTattooing> tattooings)
        {
            BusinessResult result = new BusinessResult();
            // A blank register number is never compared. Otherwise it must not match the number on
            // any other line, ignoring case under ordinal rules. Lines whose id equals tattooingId
            // are skipped, so the list may contain the tattooing itself. Example: "R7" and "r7" on
            // lines with different ids conflict.
            if (!registerNo.IsNullOrEmpty()
                && tattooings.Any(item => String.Equals(item.RegisterNo, registerNo, StringComparison.OrdinalIgnoreCase) && !item.Id.Equals(tattooingId)))
            {
                // The conflicting number is passed as the message argument so the error can name
                // it.
                result.AddError(BusinessErrorKindsCore.InputDelivery.NumberNotUnique,
                    "Core.Genetic.Inputs.Deliveries.Errors.RegisterNoNotUnique",
                    registerNo);
            }

            return result;
        }

        /// <summary>
        /// Checks the ear tag no.
        /// </summary>
        /// <param name="earTagNo">The ear tag no.</param>
        /// <param name="tattooings">The tattooings.</param>
        /// <returns></returns>
        public static BusinessResult CheckEarTagNo(string earTagNo, Guid tattooingId, List<DeliveryTattooing> tattooings)
        {
            BusinessResult result = new BusinessResult();
            // Applies the same rule as CheckRegisterNo to ear tag numbers: ordinal
            // case-insensitive match on another id, and blanks are skipped.
            if (!earTagNo.IsNullOrEmpty()
                && tattooings.Any(item => String.Equals(item.EarTagNo, earTagNo, StringComparison.OrdinalIgnoreCase) && !item.Id.Equals(tattooingId)))
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.NumberNotUnique,
                    "Core.Genetic.Inputs.Deliveries.Errors.EarTagNoNotUnique",
                    earTagNo);
            }

            return result;
        }

        /// <summary>
        /// Checks the specific no.
        /// </summary>
        /// <param name="specificNo">The specific no.</param>
        /// <param name="tattooings">The tattooings.</param>
        /// <returns></returns>
        public static BusinessResult CheckSpecificNo(string specificNo, Guid tattooingId, List<DeliveryTattooing> tattooings)
        {
            BusinessResult result = new BusinessResult();
            // Applies the same rule again to specific numbers.
            if (!specificNo.IsNullOrEmpty()
                && tattooings.Any(item => String.Equals(item.SpecificNo, specificNo, StringComparison.OrdinalIgnoreCase) && !item.Id.Equals(tattooingId)))
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.NumberNotUnique,
                    "Core.Genetic.Inputs.Deliveries.Errors.SpecificNoNotUnique",
                    specificNo);
            }

            return result;
        }

        /// <summary>
        /// Checks the number of the teats.
        /// </summary>
        /// <param name="teatsNumber">The teats number.</param>
        /// <param name="tattooingTeatsMax">The tattooing teats max.</param>
        /// <returns></returns>
        public static BusinessResult CheckTeatsNumber(int? teatsNumber, int tattooingTeatsMax)
        {
            BusinessResult result = new BusinessResult();
            // Only an inclusive upper bound is applied; null passes, and no minimum is checked
            // here.
            if (teatsNumber != null && teatsNumber > tattooingTeatsMax)
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.TeatsError,
                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingTeatsMax",
                    tattooingTeatsMax);
            }

            return result;
        }

        /// <summary>
        /// Determines whether [is tattooing selectable] [the specified tattooing].
        /// </summary>
        /// <param name="tattooing">The tattooing.</param>
        /// <param name="birthDates">The birthDates.</param>
        /// <param name="delivery">The delivery.</param>
        /// <returns></returns>
        public static BusinessResult IsTattooingSelectable(Tattooing tattooing, Dictionary<Guid, DateTime> birthDates, Delivery delivery, int deliveryAgeMin, int deliveryAgeMax, IdentificationKind identificationKind)
        {
            if (tattooing == null)
            {
                throw new ArgumentNullException("tattooing");
            }

            if (birthDates == null)
            {
                throw new ArgumentNullException("birthDates");
            }

            if (delivery == null)
            {
                throw new ArgumentNullException("delivery");
            }

            BusinessResult result = new BusinessResult();

            #region Check status

            // The status checks are independent, so one tattooing can collect several status
            // errors. Each error carries the tattooing number formatted for the identification
            // kind.
            if (tattooing.IsDead || tattooing.IsStillborn)
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.TattooingStatusError,
                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingIsDead",
                TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, identificationKind));
            }

            if (tattooing.IsCastrated)
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.TattooingStatusError,
                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingIsCastrated",
                    TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, identificationKind));
            }

            if (tattooing.IsRenewal)
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.TattooingStatusError,
                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingIsRenewal",
                    TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, identificationKind));
            }

            // A tattooing already linked to a delivery is selectable only for that same delivery;
            // one with no delivery link passes this check.
            if (!tattooing.DeliveryId.IsNullOrEmpty())
            {
                if (!tattooing.DeliveryId.Value.IsEqual(delivery.Id))
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.TattooingStatusError,
                        "Core.Genetic.Inputs.Deliveries.Errors.TattooingInOtherDelivery",
                        TattooingRule.GetFmtTattooingNo(tattooing.TattooingNo, identificationKind));
                }
            }

            #endregion

            #region Check Age

            // Birth dates are keyed by tattooing id. Without an entry, no age can be computed, and
            // a FarrowingNotFound error takes the place of the age check.
            if (!birthDates.ContainsKey(tattooing.Id))
            {
                result.AddError(BusinessErrorKindsCore.InputDelivery.FarrowingNotFound,
                                   "Core.Genetic.Inputs.Deliveries.Errors.FarrowingNotFound");
            }
            else
            {
                // Age is counted in whole days: the delivery date minus the birth date, with any
                // part of a day dropped. Example: born 30 days before the delivery, with limits 21
                // and 35, it passes. A delivery with no date falls back to the default DateTime,
                // which gives a negative age and so the too-young error.
                int age = (delivery.DeliveryDate.GetValueOrDefault() - birthDates[tattooing.Id]).Days;

                // Both bounds are inclusive, and at most one of the too-young and too-old errors
                // is raised.
                if (age < deliveryAgeMin)
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.AgeError,
                                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingTooYoung");
                }
                else if (age > deliveryAgeMax)
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.AgeError,
                                    "Core.Genetic.Inputs.Deliveries.Errors.TattooingTooOld");
                }
            }

            #endregion

            return result;
        }

        /// <summary>
        /// Determines whether this instance can delete the specified delivery.
        /// </summary>
        /// <param name="delivery">The delivery to delete.</param>
        /// <param name="noDeleteAsWarning">if set to <c>true</c> [no delete as warning].</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">delivery</exception>
        public static BusinessResult CanDelete(Delivery delivery, bool noDeleteAsWarning)
        {
            if (delivery == null)
            {
                throw new ArgumentNullException("delivery");
            }

            BusinessResult result = new BusinessResult();

            // Only an edited delivery is blocked. The flag only decides whether the same NoDelete
            // message is added as a warning or as an error.
            if (delivery.IsEdited)
            {
                if (noDeleteAsWarning)
                {
                    result.AddWarning(BusinessErrorKindsCore.InputDelivery.NoDelete,
                        "Core.Genetic.Inputs.Deliveries.Errors.NoDelete");
                }
                else
                {
                    result.AddError(BusinessErrorKindsCore.InputDelivery.NoDelete,
                        "Core.Genetic.Inputs.Deliveries.Errors.NoDelete");
                }
            }

            return result;
        }

        /// <summary>
        /// Creates from the delivery tattooing, the tattooing entity.
        /// </summary>
        /// <param name="deliveryTattooing">The delivery tattooing.</param>
        /// <param name="deliveryId">The delivery id.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">deliveryTattooing</exception>
        public static Tattooing CreateTattooingEntity(DeliveryTattooing deliveryTattooing, Guid deliveryId)
        {

            if (deliveryTattooing == null)
            {
                throw new ArgumentNullException("deliveryTattooing");
            }

            // The entity takes the deliveryId argument and starts in a sold state, with the dead,
            // stillborn, castrated and renewal flags all false and the mortality fields cleared. A
            // missing sex becomes the enum's default value. Teat counts and remarks are copied as
            // they are, with no consistency check here.
            Tattooing tattooing = new Tattooing
                {
                    Id = deliveryTattooing.Id,
                    BreedingEventId = deliveryTattooing.BreedingEventId,
                    DeliveryId = deliveryId,
                    TattooingNo = deliveryTattooing.TattooingNo,
                    RegisterNo = deliveryTattooing.RegisterNo,
                    EarTagNo = deliveryTattooing.EarTagNo,
                    SpecificNo = deliveryTattooing.SpecificNo,                    
                    Sex = deliveryTattooing.Sex.GetValueOrDefault(),
                    IsDead = false,
                    IsStillborn = false,
                    IsCastrated = false, 
                    IsRenewal = false, 
                    IsSold = true,

                    PigletMortalityId = null,
                    PigletMortalityDate = null,

                    GoodTeatsNumber = deliveryTattooing.GoodTeatsNumber,
                    GoodLeftTeatsNumber = deliveryTattooing.GoodLeftTeatsNumber,
                    GoodRightTeatsNumber = deliveryTattooing.GoodRightTeatsNumber,

                    BadTeatsNumber = deliveryTattooing.BadTeatsNumber,
                    BadLeftTeatsNumber = deliveryTattooing.BadLeftTeatsNumber,
                    BadRightTeatsNumber = deliveryTattooing.BadRightTeatsNumber,

                    RemarkValues = deliveryTattooing.RemarkValues   
                };

            return tattooing;
        }

        /// <summary>
        /// Matches the filter.
        /// </summary>
        /// <param name="tattooing">The tattooing.</param>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// tattooing
        /// or
        /// filter
        /// </exception>
        public static bool MatchFilter(DeliveryTattooing tattooing, TattooingSelectionParams filter)
        {
            if (tattooing == null)
            {
                throw new ArgumentNullException("tattooing");
            }

            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // delivery tattooing ids
            if (!filter.DeliveryTattooingIds.IsNullOrEmpty() && filter.DeliveryTattooingIds.Contains(tattooing.Id))
            {
                // A line whose id is in DeliveryTattooingIds is rejected. This list excludes,
                // while BreedIds and BatchIds must contain the line's value.
                return false;
            }

            // BreedIds
            if (!filter.BreedIds.IsNullOrEmpty() && !filter.BreedIds.Contains(tattooing.BreedId))
            {
                // A null or empty BreedIds list means no breed restriction.
                return false;
            }

            // SexId
            if (filter.Sex != null)
            {
                // A set Sex must equal the line's sex exactly; a null Sex lets every sex through.
                if (!tattooing.Sex.Equals(filter.Sex.Value))
                {
                    return false;
                }
            }

            // BirthDateMin BirthDateMax + age
            if (filter.AgeMin != null || filter.AgeMax != null)
            {
                // Age is whole days from the birth date to the filter's delivery date. When either
                // age bound is set, BirthDateMin and BirthDateMax are ignored. Example: born 40
                // days before, with AgeMin 21 and AgeMax 35, gives 40 > 35, so the line is
                // rejected.
                int tattooingAge = (filter.DeliveryDate - tattooing.BirthDate.Value).Days;

                // AgeMin
                if (filter.AgeMin != null)
                {
                    // Both age bounds are inclusive, and either one may be set on its own.
                    if (tattooingAge < filter.AgeMin.Value)
                    {
                        return false;
                    }
                }

                // AgeMax
                if (filter.AgeMax != null)
                {
                    if (tattooingAge > filter.AgeMax.Value)
                    {
                        return false;
                    }
                }
            }
            else
            {
                // BirthDateMin BirthDateMax            
                if (filter.BirthDateMin != null || filter.BirthDateMax != null)
                {
                    if (filter.BirthDateMin != null)
                    {
                        // The birth-date bounds compare date parts only and are inclusive. They
                        // apply only when no age bound is set.
                        if (DateHelper.ComparesDates(tattooing.BirthDate.Value, filter.BirthDateMin, DateComparisonType.DateOnly) < 0)
                        {
                            return false;
                        }
                    }

                    if (filter.BirthDateMax != null)
                    {
                        if (DateHelper.ComparesDates(tattooing.BirthDate.Value, filter.BirthDateMax, DateComparisonType.DateOnly) > 0)
                        {
                            return false;
                        }
                    }
                }
            }

            // additional number
            if (!filter.MotherAdditionalNo.IsNullOrEmpty())
            {
                // The match ignores case under current-culture rules, unlike the ordinal
                // comparison used by the uniqueness checks; an empty filter value skips this test.
                if (!String.Equals(tattooing.MotherAdditionalNo, filter.MotherAdditionalNo, StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
            }

            // Batch
            if (!filter.BatchIds.IsNullOrEmpty())
            {
                // A null or empty BatchIds list means no batch restriction; otherwise the line's
                // batch must be in the list.
                if (!filter.BatchIds.Contains(tattooing.BatchId.Value))
                {
                    return false;
                }
            }
            // Reached only when no criterion rejected the line, so a filter with nothing set
            // accepts every line.
            return true;
        }

        #endregion
    }
}
