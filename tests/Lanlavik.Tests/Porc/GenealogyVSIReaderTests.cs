/*
 * Tests the VSI genealogy reader on an XML document holding one animal, with the root TypeInfo
 * attribute set by each test. The helper passes the document to Initialize as a UTF-8 stream. The
 * tests then call Check, and ReadGenealogies, which returns the animal followed by entries for its
 * parents.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Imports.Genealogies;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class GenealogyVSIReaderTests
    {
        private static GenealogyVSIReader Open(string typeInfo)
        {
            // As the assertions show, NoNat gives AdditionalNo, Sexe "F" gives Female, DateNaiss
            // gives BirthDate and NoNatPere gives FatherAdditionalNo, while the parents' numbers
            // and breeds make up the added entries.
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<VSIGTTT TypeInfo=\"" + typeInfo + "\"><COORD>" +
                "<ANI NoNat=\"FR12345\" Sexe=\"F\" DateNaiss=\"2023-05-04\" Ctg=\"LW\" NoNatPere=\"FR111\" CtgPere=\"PP\" NoNatMere=\"FR222\" CtgMere=\"LR\" />" +
                "</COORD></VSIGTTT>";
            var reader = new GenealogyVSIReader();
            reader.Initialize(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            return reader;
        }

        // As the genealogy import does it: check the file, then read the animals and their parents.
        [Fact]
        public void ReadsAnAnimalAndAddsItsParents()
        {
            using (var reader = Open("GENEA"))
            {
                Assert.True(reader.Check().IsSuccess);
                var read = reader.ReadGenealogies(new ImportGenealogySetting());

                Assert.True(read.IsSuccess);
                var animal = read.Value[0];
                Assert.Equal("FR12345", animal.AdditionalNo);
                Assert.Equal(Sex.Female, animal.Sex);
                Assert.Equal(new DateTime(2023, 5, 4), animal.BirthDate);
                Assert.Equal("FR111", animal.FatherAdditionalNo);
                // The parents come after the animal and are flagged ManualAdd: first the father as
                // Male with PP, then the mother as Female with LR.
                Assert.Equal(new[] { "FR111/Male/PP", "FR222/Female/LR" },
                    read.Value.Skip(1).Where(item => item.ManualAdd).Select(item => item.AdditionalNo + "/" + item.Sex + "/" + item.BreedCode));
            }
        }

        /// <summary>
        /// GENEA in the test above, and CIA and BRD here, pass Check, while MVT is refused.
        /// </summary>
        [Theory]
        [InlineData("CIA", true)]
        [InlineData("BRD", true)]
        [InlineData("MVT", false)]
        public void CheckAcceptsOnlyGenealogyMovementKinds(string typeInfo, bool accepted)
        {
            using (var reader = Open(typeInfo))
            {
                Assert.Equal(accepted, reader.Check().IsSuccess);
            }
        }
    }
}
