using System;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    /// <summary>
    /// The IEEE byte converter that native report files use for their numbers.
    /// </summary>
    public class I3EConverterTests
    {
        [Fact]
        public void DoubleIsWrittenWithItsFullMantissa()
        {
            byte[] data = new byte[8];
            I3EConverter.I3EDoubleToBytes(0.1, data);

            Assert.Equal(BitConverter.GetBytes(0.1), data);
            Assert.Equal(0.1, I3EConverter.I3EDoubleFromBytes(data));
        }
    }
}
