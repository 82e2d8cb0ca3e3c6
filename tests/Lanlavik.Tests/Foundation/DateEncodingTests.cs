/*
 * Checks that a date encoded into a Guid by DateEncoding is not the empty Guid and decodes back to
 * the same date.
 */
using System;
using Lanlavik.Security;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class DateEncodingTests
    {
        [Fact]
        public void LicenceDateSurvivesTheGuidRoundTrip()
        {
            var date = new DateTime(2026, 12, 13);
            Guid encoded = DateEncoding.EncodeDateToGuid(date);
            Assert.NotEqual(Guid.Empty, encoded);
            Assert.Equal(date, DateEncoding.DecodeGuidToDate(encoded));
        }
    }
}
