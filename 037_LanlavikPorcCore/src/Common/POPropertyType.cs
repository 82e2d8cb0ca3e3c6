/*
 * Value categories for properties, from codes and names through bounded positive integers, contact
 * details, animal and document numbers, to weight, price, two-decimal values and dose levels.
 */
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common
{
    public enum POPropertyType
    {
        Code,

        Name,

        /// <summary>
        /// Separate members cover positive integers of two, three, four and five digits.
        /// </summary>
        PositiveTwoDigitsIntegerValue,
        PositiveThreeDigitsIntegerValue,
        PositiveFourDigitsIntegerValue,
        PositiveFiveDigitsIntegerValue,

        CompanyNumber,

        Comment,

        Phone,

        Email,

        WebSite,

        SiteNumber,

        LivestockNumber,

        RegisterNo,

        EarTagNo,

        OriginNo,

        AdditionalNo,

        TattooingNo,

        SpecificNo,

        DeliveryNo,

        Weight,

        Price,

        VoucherNumber,

        InvoiceNumber,

        BatchNumber,

        CenterAINumber,

        PositiveDecimalTwoDecimalValue,

        DoseLevel
    }
}
