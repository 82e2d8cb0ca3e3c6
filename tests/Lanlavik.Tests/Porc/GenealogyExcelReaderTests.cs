/*
 * Tests the genealogy spreadsheet reader on workbooks built in memory with the Open XML SDK. A
 * helper writes the fixed header row and the given data rows as shared-string cells on a single
 * sheet, then returns the rewound stream. Each test passes that stream to Initialize and then
 * reads the genealogies. The first test checks that numbers and breed codes come out upper-cased
 * and that a father becomes an entry of his own. The second checks that a row without an animal
 * number makes the read fail.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Genetic.Imports.Genealogies;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class GenealogyExcelReaderTests
    {
        // A genealogy workbook (header row, then animal, breed, father, father breed, mother, mother breed) as a breeder would send it.
        private static MemoryStream Workbook(params string[][] rows)
        {
            // The stream is not in a using block because it must outlive the document and is
            // handed back to the caller.
            var stream = new MemoryStream();
            // The parts are written into the stream when the document is disposed at the end of
            // this block, so the stream is read only after it.
            using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                var strings = workbookPart.AddNewPart<SharedStringTablePart>();
                strings.SharedStringTable = new SharedStringTable();
                var sheetData = new SheetData();
                uint rowIndex = 1;
                // The header row always comes first, so data rows start at row 2.
                foreach (string[] values in new[] { new[] { "Animal", "Breed", "Father", "FatherBreed", "Mother", "MotherBreed" } }.Concat(rows))
                {
                    var row = new Row { RowIndex = rowIndex };
                    for (int column = 0; column < values.Length; column++)
                    {
                        // A null value writes no cell at all, which leaves that column empty in
                        // the sheet.
                        if (values[column] == null) continue;
                        // Every value appends a new shared string, even a repeated one; its index
                        // is the table size minus one, so the first header, Animal, gets index 0.
                        strings.SharedStringTable.AppendChild(new SharedStringItem(new Text(values[column])));
                        // The column letter is 'A' plus the position, which holds for up to 26
                        // columns; position 1 of the first data row gives B2.
                        row.AppendChild(new Cell
                        {
                            CellReference = (char)('A' + column) + rowIndex.ToString(),
                            DataType = CellValues.SharedString,
                            CellValue = new CellValue((strings.SharedStringTable.Count() - 1).ToString())
                        });
                    }
                    sheetData.AppendChild(row);
                    rowIndex++;
                }
                var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet(sheetData);
                workbookPart.Workbook.AppendChild(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = "Genealogy" }));
            }
            // Rewound so that the reader starts at the first byte of the package.
            stream.Position = 0;
            return stream;
        }

        [Fact]
        public void ReadsAnimalsAndTheirParentsFromTheFirstSheet()
        {
            using (var reader = new GenealogyExcelReader())
            {
                // The animal and breed are in lower case, the father has a breed, and there is no
                // mother.
                reader.Initialize(Workbook(new[] { "fr12345", "lw", "FR111", "PP", null, null }));
                Assert.True(reader.Check().IsSuccess);
                var read = reader.ReadGenealogies(new ImportGenealogySetting());

                Assert.True(read.IsSuccess);
                // Both values come back upper-cased, and the empty mother columns add no entry,
                // which leaves the animal followed by its father.
                Assert.Equal(new[] { "FR12345/LW", "FR111/PP" }, read.Value.Select(item => item.AdditionalNo + "/" + item.BreedCode));
                Assert.Equal(Sex.Male, read.Value[1].Sex);
            }
        }

        [Fact]
        public void RowWithoutAnimalNumberStopsTheImport()
        {
            using (var reader = new GenealogyExcelReader())
            {
                // The animal column is null, so the row's first cell is B2; ReadGenealogies is
                // called here without Check.
                reader.Initialize(Workbook(new[] { null, "LW", "FR111", "PP" }));
                Assert.False(reader.ReadGenealogies(new ImportGenealogySetting()).IsSuccess);
            }
        }
    }
}
