/*
 * Tests difference finding for repository imports. DifferenceHelper.GetDifferences compares a
 * current list with an imported one through a comparer and sorts the items into added, updated and
 * deleted; HasDifferences tells whether any were found. The breed and localized-resource comparers
 * are checked for which key matches items and which property changes count. The last test reads a
 * remark repository import with the converters from ImportRepositoryHelper and checks the concrete
 * type, the enum values and the date it yields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Repositories;
using Lanlavik.Porc.Core.Breeding.Repositories.Imports;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.ServiceModel.Web;
using Xunit;

namespace Lanlavik.Tests.PorcServer
{
    public class ImportRepositoryDifferencesTests
    {
        /// <summary>
        /// The same id appears as text in the theory's third data row, so the new organization in
        /// that row equals this value.
        /// </summary>
        private static readonly Guid Organization = new Guid("5c0d2f4e-43a1-4d0b-9a55-0f3f6b1c2a01");

        /// <summary>
        /// Builds a breed from short values. The id is left-padded with zeros to the 32 hex digits
        /// that Guid accepts, so "1" gives a Guid whose last digit is 1 and whose other digits are
        /// all 0. The end of use defaults to a far-off day and the organization to none.
        /// </summary>
        private static ImportRepositoryBreed Breed(string id, string code, string endOfUse = "2030-12-31", Guid? organization = null)
        {
            return new ImportRepositoryBreed
            {
                Id = new Guid(id.PadLeft(32, '0')),
                Code = code,
                EndOfUse = DateTime.Parse(endOfUse),
                PigBreedingOrganizationId = organization,
            };
        }

        // A repository import of breeds: the new list against the current one, items matched by their key.
        [Fact]
        public void BreedsAreSortedIntoAddedUpdatedAndDeleted()
        {
            // Ids 1, 2 and 3 are current. In the import, id 1 comes back with only the case of its
            // code changed, id 2 gains an organization, id 3 is missing and id 4 is new.
            var current = new List<ImportRepositoryBreed> { Breed("1", "LW"), Breed("2", "LR"), Breed("3", "PI") };
            var imported = new List<ImportRepositoryBreed> { Breed("1", "lw"), Breed("2", "LR", organization: Organization), Breed("4", "DU") };

            ItemDifferences<ImportRepositoryBreed> differences = DifferenceHelper.GetDifferences(current, imported, new ImportRepositoryBreedComparer());

            // Id 4 exists only in the imported list, so DU is added. Id 3 exists only in the
            // current list, so PI is deleted.
            Assert.Equal(new[] { "DU" }, differences.AddedItems.Select(item => item.Code));
            // Only id 2 counts as updated, because its organization goes from none to
            // Organization. Id 1's code differs only in case, which the comparer ignores. The
            // updated entry must be the imported instance itself.
            Assert.Same(imported[1], Assert.Single(differences.UpdatedItems));
            Assert.Equal(new[] { "PI" }, differences.DeletedItems.Select(item => item.Code));
            Assert.True(DifferenceHelper.HasDifferences(differences));
        }

        // The breed comparer ignores the case of the code and the time of the end of use; each real change is listed once.
        [Theory]
        [InlineData("LW", "2020-05-01", null, "lw", "2020-05-01 18:30", null, "")]
        [InlineData("LW", "2020-05-01", null, "LR", "2020-05-02", null, "Code EndOfUse")]
        [InlineData("LW", "2020-05-01", null, "LW", "2020-05-01", "5c0d2f4e-43a1-4d0b-9a55-0f3f6b1c2a01", "PigBreedingOrganizationId")]
        public void BreedComparerListsTheChangedProperties(string oldCode, string oldEnd, string oldOrg, string newCode, string newEnd, string newOrg, string expected)
        {
            // In the first data row the code changes only in case and the end of use moves to a
            // later hour of the same day, so there is no difference. In the second row both the
            // code and the day change, so both property names are listed. In the third row only
            // the organization goes from none to a value.
            ComparerResult result = new ImportRepositoryBreedComparer().Compare(
                Breed("1", oldCode, oldEnd, oldOrg == null ? (Guid?)null : new Guid(oldOrg)),
                Breed("1", newCode, newEnd, newOrg == null ? (Guid?)null : new Guid(newOrg)));

            // Property names are joined with single spaces, so an empty expected string means no
            // difference was listed. IsEqual must then be true, and false otherwise.
            Assert.Equal(expected, string.Join(" ", result.Differences.Select(item => item.PropertyName)));
            Assert.Equal(expected.Length == 0, result.IsEqual);
        }

        // Localized texts are keyed by id, country and language together: a text in another language is a new item.
        [Fact]
        public void LocalizedResourcesAreMatchedOnTheirWholeKey()
        {
            // Between the current and the imported fr texts only the case of the text changes, and
            // this is asserted not to be an update. The en entry shares its id and country but not
            // its language, so it counts as added.
            var current = new List<ImportLocalizedResource> { new ImportLocalizedResource { Id = "R1", Country = "FR", Language = "fr", Text = "Truie" } };
            var imported = new List<ImportLocalizedResource>
            {
                new ImportLocalizedResource { Id = "R1", Country = "FR", Language = "fr", Text = "TRUIE" },
                new ImportLocalizedResource { Id = "R1", Country = "FR", Language = "en", Text = "Sow" },
            };

            ItemDifferences<ImportLocalizedResource> differences = DifferenceHelper.GetDifferences(current, imported, new ImportLocalizedResourceComparer());

            Assert.Equal("en", Assert.Single(differences.AddedItems).Language);
            Assert.Empty(differences.UpdatedItems);
            Assert.Empty(differences.DeletedItems);
        }

        [Fact]
        public void NoChangeAndNoListGiveNoDifference()
        {
            var breeds = new List<ImportRepositoryBreed> { Breed("1", "LW") };

            // ToList makes a new list holding the same instances, so every item matches itself and
            // nothing differs. HasDifferences also accepts null and returns false for it.
            Assert.False(DifferenceHelper.HasDifferences(DifferenceHelper.GetDifferences(breeds, breeds.ToList(), new ImportRepositoryBreedComparer())));
            Assert.False(DifferenceHelper.HasDifferences<ImportRepositoryBreed>(null));
        }

        // A repository import file read as the streaming import reads it: the kind (stored letter) picks the loaded
        // type, the remarks' kinds and the category's operator (a number) become enum values, dates come back as written.
        [Fact]
        public void RemarkRepositoryImportIsReadWithItsConverters()
        {
            // The asserts below fix which enum value each stored letter or number in this text
            // must produce. The date is written without a zone so that it can be compared as
            // written.
            const string json = "{\"Id\":\"5c0d2f4e-43a1-4d0b-9a55-0f3f6b1c2a02\",\"CreationDate\":\"2020-03-05T14:07:09\",\"Version\":3,\"Kind\":\"E\","
                + "\"Remarks\":[{\"Code\":\"LAME\",\"Kind\":\"N\",\"ConceptKind\":\"B\",\"SubConceptKind\":\"1\"}],"
                + "\"RemarksCategories\":[{\"Code\":\"LEGS\",\"Kind\":\"S\",\"ConceptKind\":\"E\",\"SubConceptKind\":\"\",\"Operator\":7,\"ControlField\":null}]}";
            // Deserialize reports failure through these out values, so the first assert passes
            // error as its failure message.
            bool isValid;
            string error;

            // The text is read as the base ImportRepository type. IsType then checks that the
            // converters chose the remark-specific subtype from Kind.
            var loaded = Assert.IsType<ImportRepositoryRemarkLoaded>(JsonHelper.Deserialize<ImportRepository>(json, ImportRepositoryHelper.GetJavascriptConverters(), out isValid, out error));

            Assert.True(isValid, error);
            Assert.Equal(RepositoryKind.Remark, loaded.Kind);
            // The creation date must come back with the same clock time as written, with no
            // time-zone shift.
            Assert.Equal(new DateTime(2020, 3, 5, 14, 7, 9), loaded.CreationDate);
            Assert.Equal(RemarkKind.Numeric, Assert.Single(loaded.Remarks).Kind);
            Assert.Equal(RemarkSubConceptKind.Sow, loaded.Remarks[0].SubConceptKind);
            Assert.Equal(CompareOperator.Between, Assert.Single(loaded.RemarksCategories).Operator);
            // A null control field in the JSON must stay null after reading.
            Assert.Null(loaded.RemarksCategories[0].ControlField);
        }
    }
}
