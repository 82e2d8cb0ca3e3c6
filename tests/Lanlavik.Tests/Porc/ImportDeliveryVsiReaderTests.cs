using System.IO;
using System.Text;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.ImportDeliveries.Readers;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    // The delivery import's file step: the data exchange provider keeps the reader whose Check accepts the chosen file.
    public class ImportDeliveryVsiReaderTests
    {
        private static MemoryStream Xml(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        // A VSI file whose root is followed by a delivery (BRD) is accepted, and the stream is rewound for the reading.
        [Fact]
        public void VsiDeliveryFileIsAccepted()
        {
            var stream = Xml("<?xml version=\"1.0\"?><VSIGTTT Concepteur=\"X\"><BRD TypeMvt=\"REPRO\" IdentifOri=\"123456\"><ANI NoNat=\"FR1\" Sexe=\"F\"/></BRD></VSIGTTT>");
            using (var reader = new ImportDeliveryVSIReader())
            {
                reader.Initialize(stream);

                var result = reader.Check();

                Assert.True(result.IsSuccess);
                Assert.Equal(0, stream.Position);
            }
        }

        // Another XML file (no delivery under the root, or another root) and a file that is not XML are refused as an invalid format.
        [Theory]
        [InlineData("<?xml version=\"1.0\"?><VSIGTTT><ANI NoNat=\"FR1\"/></VSIGTTT>")]
        [InlineData("<?xml version=\"1.0\"?><Other><BRD/></Other>")]
        [InlineData("NoNat;Sexe\nFR1;F")]
        public void OtherFilesAreRefused(string content)
        {
            using (var reader = new ImportDeliveryVSIReader())
            {
                reader.Initialize(Xml(content));

                var result = reader.Check();

                Assert.False(result.IsSuccess);
                Assert.Contains(result.Violations, v => v.ErrorKind == BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidFormat);
            }
        }
    }
}
