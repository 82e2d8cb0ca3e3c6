/*
 * Reads genealogy rows from the first worksheet of an Excel workbook, held in a stream, into a
 * flat list of ImportGenealogyData. Initialize takes the stream, Check tests that it opens as a
 * spreadsheet package, and ReadGenealogies walks each row after the header. It maps columns A to F
 * to the animal's number and breed code and to its father's and mother's numbers and breed codes.
 * After each animal it appends a separate entry for each parent whose number is present, so one
 * row can give up to three entries. The reader holds the stream, and both Initialize and Dispose
 * close it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    public class GenealogyExcelReader : IGenealogyReader
    {
        /// <summary>
        /// Set by Initialize, read by Check and ReadGenealogies, and closed on re-initialization or
        /// disposal.
        /// </summary>
        private Stream _stream;

        #region Properties

        public string RepositoryEditorName
        {
            // This reader always returns the empty string.
            get { return string.Empty; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any previously held stream is closed before the new one is stored, so a caller must not
        /// reuse a stream after passing a replacement.
        /// </summary>
        public void Initialize(Stream stream)
        {
            if (_stream != null)
            {
                _stream.Close();
            }

            _stream = stream;
        }

        /// <summary>
        /// Only checks that the stream parses as an OpenXML spreadsheet package. Any exception from
        /// opening becomes an ImportDataInvalid error instead of propagating, and the row contents
        /// are not inspected.
        /// </summary>
        public BusinessResult Check()
        {
            BusinessResult result = new BusinessResult();
            try
            {
                SpreadsheetDocument document = SpreadsheetDocument.Open(_stream, isEditable:false);
            }
            catch(Exception)
            {
                result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
            }
            return result;
        }

        public BusinessResult<List<ImportGenealogyData>> ReadGenealogies(ImportGenealogySetting setting)
        {
            BusinessResult<List<ImportGenealogyData>> result = new BusinessResult<List<ImportGenealogyData>>();
            result.Value = new List<ImportGenealogyData>();
            ImportGenealogyData importedGenealogy = null;

            using (SpreadsheetDocument spreadSheet = SpreadsheetDocument.Open(_stream, isEditable: false))
            {
                WorkbookPart workbook = spreadSheet.WorkbookPart;
                // This is null when the workbook has no shared string table, and it is passed as
                // it is to ExcelHelper.GetValue.
                SharedStringTablePart stringTable = workbook.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                // Only the first sheet in workbook order is read. ElementAt(0) throws if the
                // workbook declares no sheet.
                Sheet firstSheet = workbook.Workbook.Descendants<Sheet>().ElementAt(0);
                WorksheetPart workSheet = workbook.GetPartById(firstSheet.Id) as WorksheetPart;

                SheetData data = workSheet.Worksheet.Elements<SheetData>().First();

                // Rows with no RowIndex are skipped along with the header row.
                foreach (Row row in data.Elements<Row>())
                {
                    // First row is header
                    if (row.RowIndex.HasValue && row.RowIndex.Value > 1)
                    {
                        // The entry is added to the result before its cells are read, so a row
                        // rejected further down still stays in the list.
                        importedGenealogy = new ImportGenealogyData();
                        result.Value.Add(importedGenealogy);

                        // Cells are matched by column letter rather than by position, so sparse
                        // rows with missing cells still map correctly, and columns after F are
                        // ignored.
                        foreach (Cell cell in row.Elements<Cell>())
                        {
                            // Convert "D3" to "D"
                            string cellReference = new string(cell.CellReference.Value.Where(c => c >= 'A' && c <= 'Z').ToArray());

                            // Each non-null value is upper-cased with the invariant culture, so
                            // "ab12" is stored as "AB12". An absent or empty cell leaves its field
                            // null.
                            if (string.Equals(cellReference, "A"))
                            {
                                object cellValue = ExcelHelper.GetValue(cell, stringTable);
                                if (cellValue != null)
                                {
                                    importedGenealogy.AdditionalNo = ((string)cellValue).ToUpperInvariant();
                                }
                            }

                            if (string.Equals(cellReference, "B"))
                            {
                                object cellValue = ExcelHelper.GetValue(cell, stringTable);
                                if (cellValue != null)
                                {
                                    importedGenealogy.BreedCode = ((string)cellValue).ToUpperInvariant();
                                }
                            }

                            if (string.Equals(cellReference, "C"))
                            {
                                object cellValue = ExcelHelper.GetValue(cell, stringTable);
                                if (cellValue != null)
                                {
                                    importedGenealogy.FatherAdditionalNo = ((string)cellValue).ToUpperInvariant();
                                }
                            }

                            if (string.Equals(cellReference, "D"))
                            {
                                object cellValue = ExcelHelper.GetValue(cell, stringTable);
                                if (cellValue != null)
                                {
                                    importedGenealogy.FatherBreedCode = ((string)cellValue).ToUpperInvariant();
                                }
                            }

                            if (string.Equals(cellReference, "E"))
                            {
                                object cellValue = ExcelHelper.GetValue(cell, stringTable);
                                if (cellValue != null)
                                {
                                    importedGenealogy.MotherAdditionalNo = ((string)cellValue).ToUpperInvariant();
                                }
                            }

                            if (string.Equals(cellReference, "F"))
                            {
                                object cellValue = ExcelHelper.GetValue(cell, stringTable);
                                if (cellValue != null)
                                {
                                    importedGenealogy.MotherBreedCode = ((string)cellValue).ToUpperInvariant();
                                }
                            }
                        }

                        // A row with no number in column A adds an error and stops reading the
                        // remaining rows. Entries already collected, including this incomplete
                        // one, stay in Value.
                        if (string.IsNullOrEmpty(importedGenealogy.AdditionalNo))
                        {
                            result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
                            break;
                        }

                        // Each parent becomes its own entry, flagged ManualAdd, with the sex
                        // implied by its column and only its number and breed code. A parent named
                        // on several rows is added once per row, so the list can hold duplicates.
                        if (!string.IsNullOrEmpty(importedGenealogy.FatherAdditionalNo))
                        {
                            result.Value.Add(
                                new ImportGenealogyData
                                {
                                    AdditionalNo = importedGenealogy.FatherAdditionalNo,
                                    Sex = Sex.Male,
                                    BreedCode = importedGenealogy.FatherBreedCode,
                                    ManualAdd = true
                                });
                        }

                        if (!string.IsNullOrEmpty(importedGenealogy.MotherAdditionalNo))
                        {
                            result.Value.Add(
                                new ImportGenealogyData
                                {
                                    AdditionalNo = importedGenealogy.MotherAdditionalNo,
                                    Sex = Sex.Female,
                                    BreedCode = importedGenealogy.MotherBreedCode,
                                    ManualAdd = true
                                });
                        }
                    }
                }
            }

            return result;
        }

        public void Dispose()
        {
            // Delegates to Dispose(true), which closes and releases the stream.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Clearing the field after closing makes a second Dispose call do nothing.
            if(disposing && _stream != null)
            {
                _stream.Close();
                _stream = null;
            }
        }

        #endregion
    }
}
