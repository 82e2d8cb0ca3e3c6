/*
 * Turns the XML read by an XmlDataReader into a DataTable whose columns come from the reader's
 * schema table. ImportXmlDataReaderFile opens a file, wraps it in an XmlReader and an
 * XmlDataReader, and passes that reader to ImportXmlDataReader. It can then delete the file. Each
 * value arrives as an XmlConvertibleString and is converted to its column's type, with special
 * handling for double and decimal.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Xml;
using Lanlavik.Data.Xml;

namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
	/// <summary>
	/// Classe facilitant la manipulation des DataTable
	/// </summary>
	public static class DataTableHelper
	{
		#region ImportXmlDataReader
		/// <summary>
		/// Convertit un Xml Data Reader en DataTable
		/// </summary>
		/// <param name="dataReader">Le XmlDataReader</param>
		/// <returns>Le Datatable généré</returns>
		public static DataTable ImportXmlDataReader(XmlDataReader dataReader)
		{
			DataTable dataTable = new DataTable();
			DataTable schemaTable = dataReader.GetSchemaTable();

			// Convert.ChangeType is later given a null provider, so the current culture drives
			// number parsing for this table.
			dataTable.Locale = CultureInfo.CurrentCulture;

            DataColumn newColumn;
            foreach (DataRow schemaRow in schemaTable.Rows)
            {
                newColumn = new DataColumn();
                newColumn.ColumnName = schemaRow["ColumnName"].ToString();
                newColumn.AllowDBNull = true;
                newColumn.AutoIncrement = false;
                // The "as" cast leaves DataType unset if the schema cell does not hold a Type.
                newColumn.DataType = schemaRow["DataType"] as Type;

                dataTable.Columns.Add(newColumn);
            }

            while (dataReader.Read())
            {
                object[] rowItemArray;
                rowItemArray = new object[dataTable.Columns.Count];

                DataRow rowToAdd;
                rowToAdd = dataTable.NewRow();

                for (int i = 0; i < rowToAdd.ItemArray.Length; i++)
                {
                    if (!dataReader.IsDBNull(i))
                    {
                        // For double and decimal, the text is read as a string and each "."
                        // becomes the current culture's decimal separator before parsing. For
                        // example, "3.5" under a culture using "," becomes "3,5" and parses to
                        // 3.5.
                        if (dataTable.Columns[i].DataType == typeof(double) || dataTable.Columns[i].DataType == typeof(decimal))
                        {
                            string convertedValue;
                            convertedValue = ((XmlConvertibleString)dataReader.GetValue(i)).ToType(typeof(string), null) as string;

                            // If the string conversion yields null, this slot stays null.
                            if (convertedValue != null)
                            {
                                convertedValue = convertedValue.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                                rowItemArray[i] = Convert.ChangeType(convertedValue, dataTable.Columns[i].DataType, null);
                            }
                        }
                        else
                        {
                            rowItemArray[i] = ((XmlConvertibleString)dataReader.GetValue(i)).ToType(dataTable.Columns[i].DataType, null);
                        }
                    }
                    else
                    {
                        // A null slot in ItemArray sets the column to its default value, which is
                        // DBNull here because no DefaultValue is set.
                        rowItemArray[i] = null;
                    }
                }

                rowToAdd.ItemArray = rowItemArray;
                dataTable.Rows.Add(rowToAdd);
            }

			return dataTable;
		}
		#endregion

		#region ImportXmlDataReaderFile

		/// <summary>
		/// Convertit un fichier Xml Data Reader en DataTable
		/// </summary>
		/// <param name="xmlFile">Le fichier Xml XmlData Reader</param>
		/// <param name="deleteFile">
		/// <b>true</b> pour supprimer le fichier <paramref name="xmlFile"/>
		/// <b>false</b> sinon
		/// </param>
		/// <returns>Le Datatable généré</returns>
		public static DataTable ImportXmlDataReaderFile(string xmlFile, bool deleteFile)
		{
			DataTable retour;

			using (System.IO.FileStream fileStream = System.IO.File.Open(xmlFile, FileMode.Open, FileAccess.Read))
			{
				XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
				// Skipping comments, processing instructions and whitespace means the
				// XmlDataReader receives only element and text content.
				xmlReaderSettings.IgnoreComments = true;
				xmlReaderSettings.IgnoreProcessingInstructions = true;
				xmlReaderSettings.IgnoreWhitespace = true;

				using (XmlReader xmlReader = XmlReader.Create(fileStream, xmlReaderSettings))
				{
					// Lancement du fichier xml dans un XmlDataReader
					retour = ImportXmlDataReader(new XmlDataReader(xmlReader));
				}
			}

			// Suppression du fichier renvoyé
			if (deleteFile && !string.IsNullOrEmpty(xmlFile) && File.Exists(xmlFile))
			{
				try
				{
					File.Delete(xmlFile);
				}
				catch (Exception)
				{
					throw;
				}
			}

			return retour;
		}

		#endregion

	}
}
