/*
 * Moves tabular data between the database and pipe-delimited text streams. CreateRepositoryFile
 * loads the repositories of a farm group, writes one line per breed, covering type, culling cause
 * or veterinary product into an in-memory UTF-8 stream, and returns that stream. The stream is
 * kept in an instance field until the WCF operation completes, and a handler then closes it.
 * ImportTable reads a stream whose first line holds column names. It fetches the column list of
 * the table type "TypeTable" plus the table name once, then sends batches of SqlDataRecords as a
 * structured parameter to an INSERT ... SELECT. Each batch runs in its own data access session
 * until the reader is exhausted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Sql;
using Lanlavik.Progiciel.ServiceModel;
using Microsoft.SqlServer.Server;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
	/// <summary>
	/// Implémente l'interface IImportDatabaseServiceStreaming
	/// </summary>
	public class ImportDatabaseServiceStreaming : ServiceBase, IImportDatabaseServiceStreaming
	{
		#region Méthodes de services

		/// <summary>
		/// Importation des référentiels de type Repository
		/// </summary>
		/// <param name="parameter">Paramètre d'importation des référentiel</param>
		/// <returns>La liste des référentiels</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ImportDatabaseRepositoryStreamingResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
		public ImportDatabaseRepositoryStreamingResponse CreateRepositoryFile(ImportDatabaseRepositoryParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			// The same result object is attached to the response, so every Merge below shows up in
			// the reply.
			BusinessResult br = new BusinessResult();
			ImportDatabaseRepositoryStreamingResponse response = new ImportDatabaseRepositoryStreamingResponse();
			response.Br = br;

			string lang = ServiceContext.Current.Language.TwoLetterISOLanguageName;
			string country = ServiceContext.Current.Country;
			int domainId = ServiceContext.Current.DomainId;

			// Récupérer les informations requetes
			System.ServiceModel.OperationContext.Current.OperationCompleted += CreateRepositoryFile_OperationCompleted;

			// The OperationCompleted subscription above lets the stream returned below be closed
			// once WCF has finished sending the reply.
			Repositories.RepositoryService rs = new Repositories.RepositoryService();

			// Acquérir la liste des repositories
			BusinessResult<List<Repositories.Repository>> repListResult = rs.LoadRepositories(parameter.FarmGroupId, null, null);

			// The stream is held in a field rather than a local because it is returned to the
			// caller and must be closed later by CreateRepositoryFile_OperationCompleted.
			this._repositoryStream = new MemoryStream();
			// The writer is not disposed, because disposing it would also close the memory stream
			// being returned; Flush below pushes its buffered text into the stream instead.
			StreamWriter sw = new StreamWriter(this._repositoryStream, Encoding.UTF8);

			// Merge
			br.Merge(repListResult);

			// Si succès
			if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(repListResult.Value))
			{
				// The header declares seven pipe-separated fields, and every data line below keeps
				// that width.
				sw.WriteLine("RepositoryKind|RepositoryId|Id|Code|Name|TherapeuticClass|WithdrawalPeriod");

				// Pour chaque repository
				foreach (Repositories.Repository repository in repListResult.Value)
				{
					// Traitement en fonction du type de repository
					switch (repository.Kind)
					{
						// Repository de races
						case Repositories.RepositoryKind.Breed:
							BusinessResult<List<Breeding.Lists.RepositoryBreed>> breeds = Breeding.Lists.BreedDal.LoadRepositoryBreeds(repository.Id, lang, country);
							br.Merge(breeds);

							if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(breeds.Value))
							{
								foreach (Breeding.Lists.RepositoryBreed breed in breeds.Value)
								{
									// List rows fill only the first four fields and leave three
									// empty ones, giving a line such as
									// kind|repositoryId|id|code||| with seven fields like the
									// header.
									string stream = String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|||", EnumHelper.GetDataValue(Repositories.RepositoryKind.Breed), breed.Key.RepositoryId, breed.Key.Id, breed.Code);
									sw.WriteLine(stream);
								}
							}

							break;

						// Repository de types de revêtement
						case Repositories.RepositoryKind.CoveringType:
							BusinessResult<List<Breeding.Lists.RepositoryCoveringType>> coveringTypes = Breeding.Lists.CoveringTypeDal.LoadRepositoryCoveringTypes(repository.Id, lang, country);
							br.Merge(coveringTypes);

							if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(coveringTypes.Value))
							{
								foreach (Breeding.Lists.RepositoryCoveringType coveringType in coveringTypes.Value)
								{
									// Same four-field layout as breeds, with the covering-type
									// kind value in the first field.
									string stream = String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|||", EnumHelper.GetDataValue(Repositories.RepositoryKind.CoveringType), coveringType.Key.RepositoryId, coveringType.Key.Id, coveringType.Code);
									sw.WriteLine(stream);
								}
							}

							break;

						// Repository de les causes de réformes
						case Repositories.RepositoryKind.CullingCause:
							BusinessResult<List<Breeding.Lists.RepositoryCullingCause>> cullingCauses = Breeding.Lists.CullingCauseDal.LoadRepositoryCullingCauses(repository.Id, lang, country);
							br.Merge(cullingCauses);

							if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(cullingCauses.Value))
							{
								foreach (Breeding.Lists.RepositoryCullingCause cullingCause in cullingCauses.Value)
								{
									// Same four-field layout, with the culling-cause kind value in
									// the first field.
									string stream = String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|||", EnumHelper.GetDataValue(Repositories.RepositoryKind.CullingCause), cullingCause.Key.RepositoryId, cullingCause.Key.Id, cullingCause.Code);
									sw.WriteLine(stream);
								}
							}

							break;

						// Repository de produits santé
						case Repositories.RepositoryKind.VeterinaryProduct:
							BusinessResult<List<Health.Lists.RepositoryVeterinaryProduct>> veterinaryProducts = Health.Lists.VeterinaryProductDal.LoadRepositoryVeterinaryProducts(repository.Id, lang, country);
							br.Merge(veterinaryProducts);

							if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(veterinaryProducts.Value))
							{
								foreach (Health.Lists.RepositoryVeterinaryProduct veterinaryProduct in veterinaryProducts.Value)
								{
									// Veterinary products are the only rows that fill all seven
									// fields, including name, therapeutic class and withdrawal
									// period.
									string stream = String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}|{4}|{5}|{6}", EnumHelper.GetDataValue(Repositories.RepositoryKind.VeterinaryProduct), veterinaryProduct.Key.RepositoryId.ToString(), veterinaryProduct.Key.Id.ToString(), veterinaryProduct.Code, veterinaryProduct.Name, veterinaryProduct.ProjectTherapeuticClassId, veterinaryProduct.WithdrawalPeriod.ToString());
									sw.WriteLine(stream);
								}
							}

							break;
					}

					// The first failing repository stops the loop, so later repositories are not
					// read; repository kinds not listed in the switch write no lines.
					if (!br.IsSuccess)
					{
						break;
					}
				}
			}


			// Succès
			if (br.IsSuccess)
			{
				// Flushing before the rewind ensures all text written so far is in the stream the
				// caller receives.
				sw.Flush();
				response.Stream = this._repositoryStream;
				response.Stream.Seek(0, SeekOrigin.Begin);
			}
			// Echec
			else
			{
				// On failure the stream is closed at once and Stream stays unset, so the
				// completion handler finds nothing left to close.
				this._repositoryStream.Close();
				this._repositoryStream = null;
			}

			return response;
		}

		/// <summary>
		/// Runs when WCF reports the operation completed, after the response stream has been
		/// consumed, and releases the stream kept in the field.
		/// </summary>
		void CreateRepositoryFile_OperationCompleted(object sender, EventArgs e)
		{
			if (this._repositoryStream != null)
			{
				this._repositoryStream.Close();
				this._repositoryStream = null;
			}
		}

		/// <summary>
		/// Importation d'une table
		/// </summary>
		/// <param name="parameter">Paramètre d'importation</param>
		/// <returns>Réponse de la méthode</returns>
		public ImportDatabaseResponse ImportTable(ImportDatabaseStreamParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			ImportDatabaseResponse response = new ImportDatabaseResponse();
			BusinessResult br = new BusinessResult();
			List<Column> columns = null;

			// The table type name is derived from the table name: for example, TableName "Breed"
			// gives "TypeTableBreed", looked up in parameter.Schema.
			string tableTypeName = "TypeTable" + parameter.TableName;
			SqlMetaData[] tableDefinitionCache = null;

			// One reader serves every batch, so each call to CreateSqlRecords continues from the
			// line where the previous batch stopped.
			StreamReader sr = new StreamReader(parameter.InStream);

			// The count stays null until a batch is cut at its size limit; the loop repeats only
			// while it holds a value.
			int? rowImportedCount = null;

			do
			{
				// Each batch opens and completes its own session, so batches are completed
				// independently of one another.
				using (PODataAccessSession dataAccessSession = new PODataAccessSession(br))
				{
					// Acquérir définition de la table
					if (EnumerableHelper.IsNullOrEmpty(columns))
					{
						BusinessResult<List<SqlColumn>> columnReplyList = POSqlHelper.GetTypeTableDefinition(parameter.Schema, tableTypeName);

						br.Merge(columnReplyList);

						if (br.IsSuccess)
						{
							// Both lists are built from the same reply, so position i in columns
							// matches position i in the record metadata.
							columns = ImportDatabaseServiceStreaming.Convert(columnReplyList.Value);
							tableDefinitionCache = CreateTypeTableDefinition(columnReplyList.Value);
						}
					}

					// Charger les données avec un import en bloc
					if (br.IsSuccess)
					{
						SqlParameter dataParameter = new SqlParameter("data", SqlDbType.Structured);
						dataParameter.Direction = ParameterDirection.Input;
						// The structured parameter's type name is schema-qualified without
						// brackets, for example "dbo.TypeTableBreed".
						dataParameter.TypeName = parameter.Schema + "." + tableTypeName;

						// The reader may return zero rows, for example on the last pass after an
						// exact batch cut; no command is then executed.
						List<SqlDataRecord> records = CreateSqlRecords(sr, tableDefinitionCache, columns, ref rowImportedCount);

						if (!EnumerableHelper.IsNullOrEmpty(records))
						{
							dataParameter.Value = records;

							using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(CreateInsertHeaderCommand(parameter.Schema, parameter.TableName, columns)))
							{
								// A long command timeout is used because one batch can hold more
								// than 250,000 rows.
								cmd.TimeOut = 600;
								cmd.Parameters.Add(dataParameter);
								cmd.ExecuteNonQuery();
							}
						}
					}

					// Compléter session
					if (br.IsSuccess)
					{
						dataAccessSession.Complete();
					}
				}
			} while (rowImportedCount != null);

			response.Br = br;

			return response;
		}

		/// <summary>
		/// Création de l'entête de la comande SQL pour l'insertion en masse depuis une table virtuelle
		/// </summary>
		/// <param name="tableName">Table à importer</param>
		/// <param name="columns">Collection des colonnes à importer</param>
		/// <returns>Entête de la requete SQL d'insertion</returns>
		private static string CreateInsertHeaderCommand(string schema, string tableName, List<Column> columns)
		{
			// Only columns that are not auto-increment and were found in the file header take
			// part; at least one must qualify, since the trailing comma is removed
			// unconditionally.
			string columnsNames = String.Empty;

			foreach (Column column in columns)
			{
				if (!column.IsAutoIncrement && column.FileIndex != -1)
				{
					columnsNames += String.Format(CultureInfo.InvariantCulture, "[{0}],", EscapeIdentifier(column.Name));
				}
			}

			// Enlever la dernère virgule
			columnsNames = columnsNames.Remove(columnsNames.Length - 1);

			// For example, Schema "dbo", table "Breed" and columns Id (auto-increment), Code and
			// Name give INSERT INTO [dbo].[Breed]([Code],[Name]) SELECT [Code],[Name] FROM @data
			// d.
			return String.Format(CultureInfo.InvariantCulture, @"INSERT INTO [{0}].[{1}]({2})
                                             SELECT {2}
                                             FROM @data d", EscapeIdentifier(schema), EscapeIdentifier(tableName), columnsNames);
		}

		/// <summary>
		/// Protection d'un identifiant SQL placé entre crochets
		/// </summary>
		/// <param name="name">Identifiant</param>
		/// <returns>Identifiant protégé</returns>
		private static string EscapeIdentifier(string name)
		{
			// Doubling "]" keeps a name inside its brackets: "a]b" becomes "a]]b"; null is passed
			// through unchanged.
			return name == null ? null : name.Replace("]", "]]");
		}

		/// <summary>
		/// Création de la collection des record à importer
		/// </summary>
		/// <param name="streamReader">Instance de StreamReader pour parser le fichier à importer</param>
		/// <param name="tableDefinition">Définition de la structure de la table d'insertion</param>
		/// <param name="columns">COllection des colonnes à importer</param>
		/// <param name="index">Index du dernier enregistrement inséré</param>
		/// <returns>Collection des enregistrements</returns>
		private static List<SqlDataRecord> CreateSqlRecords(StreamReader streamReader, SqlMetaData[] tableDefinition, List<Column> columns, ref int? index)
		{
			List<SqlDataRecord> records = new List<SqlDataRecord>();

			string streamLine = streamReader.ReadLine();
			// The header line is parsed only on the first call, when no count has been set yet, so
			// later batches treat every line as data.
			bool isFirstLine = !index.HasValue;

			while (streamLine != null)
			{
				if (isFirstLine)
				{
					// Header names are matched case-insensitively; a table column missing from the
					// header keeps FileIndex -1 and is skipped for both the records and the INSERT
					// column list.
					string[] dataColumns = streamLine.Split('|');

					// Faire les correspondances d'index
					foreach (Column column in columns)
					{
						for (int i = 0; i < dataColumns.Length; i++)
						{
							if (column.Name.ToUpperInvariant().Equals(dataColumns[i].ToUpperInvariant()))
							{
								column.FileIndex = i;
								break;
							}
						}
					}

					isFirstLine = false;
				}
				else
				{
					// Record fields are addressed by their position in columns, which matches the
					// metadata order, not by their position in the file line.
					SqlDataRecord record = new SqlDataRecord(tableDefinition);
					string[] dataValues = streamLine.Split('|');

					for (int i = 0; i < columns.Count; i++)
					{
						Column column = columns[i];

						if (!column.IsAutoIncrement && column.FileIndex != -1)
						{
							// A line shorter than expected yields an empty value for its missing
							// trailing fields.
							string value = column.FileIndex < dataValues.Length ? dataValues[column.FileIndex] : String.Empty;

							// An empty value is left unset for a nullable column; for a
							// non-nullable column it is still passed on, so a conversion failure
							// is logged in SetRecordValue.
							if (!String.IsNullOrEmpty(value) || !column.IsNullable)
							{
								ImportDatabaseServiceStreaming.SetRecordValue(record, i, value, column.DataType);
							}
						}
					}

					records.Add(record);

					// Couper le lot courant au bout de 250 000 lignes
					if (records.Count > 250000)
					{
						index = index.GetValueOrDefault() + records.Count;
						break;
					}
				}

				streamLine = streamReader.ReadLine();
			}

			// An empty batch resets the count to null, which is what ends the do-while loop in
			// ImportTable.
			if (EnumerableHelper.IsNullOrEmpty(records))
			{
				index = null;
			}

			return records;
		}

		/// <summary>
		/// Définir la valeur d'une colonne de l'enregistrement suivant le type SQL de la colonne
		/// </summary>
		/// <param name="record">Enregistrement</param>
		/// <param name="index">Index de la colonne dans l'enregistrement</param>
		/// <param name="value">Valeur de la colonne au format de sérialisation</param>
		/// <param name="sqlType">Type SQL</param>
		private static void SetRecordValue(SqlDataRecord record, int index, string value, SqlDbType sqlType)
		{
			// Any conversion error is only traced as a warning, so the field stays unset and the
			// import goes on; SqlDbType values not listed below also leave it unset.
			try
			{
				switch (sqlType)
				{
					case SqlDbType.BigInt:
						record.SetInt64(index, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.Binary:
					case SqlDbType.VarBinary:
						// Binary columns receive the UTF-8 bytes of the text as it appears in the
						// file, without any further decoding.
						byte[] buffer = Encoding.UTF8.GetBytes(value);
						record.SetBytes(index, 0, buffer, 0, buffer.Length);
						break;
					case SqlDbType.Bit:
						// Only "0" maps to false; "1", "true" or any other non-empty text becomes
						// true.
						record.SetBoolean(index, value == "0" ? false : true);
						break;
					case SqlDbType.DateTime:
					case SqlDbType.SmallDateTime:
					case SqlDbType.Date:
					case SqlDbType.DateTime2:
						record.SetDateTime(index, System.Convert.ToDateTime(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.Decimal:
					case SqlDbType.Money:
						record.SetDecimal(index, System.Convert.ToDecimal(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.Float:
						record.SetDouble(index, System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.Int:
						record.SetInt32(index, System.Convert.ToInt32(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.Char:
					case SqlDbType.NChar:
					case SqlDbType.NText:
					case SqlDbType.NVarChar:
					case SqlDbType.Text:
					case SqlDbType.VarChar:
						record.SetString(index, value);
						break;
					case SqlDbType.Real:
						record.SetFloat(index, System.Convert.ToSingle(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.UniqueIdentifier:
						// The text must be in a format the Guid constructor accepts, otherwise the
						// error is traced and the field stays unset.
						record.SetGuid(index, new Guid(value));
						break;
					case SqlDbType.TinyInt:
						record.SetByte(index, System.Convert.ToByte(value, CultureInfo.InvariantCulture));
						break;
					case SqlDbType.SmallInt:
						record.SetInt16(index, System.Convert.ToInt16(value, CultureInfo.InvariantCulture));
						break;
				}
			} 
			catch (Exception e)
			{
				Trace.WriteLine(e.Message, TraceLevel.Warning);
			}
		}

		/// <summary>
		/// Création de la définition de la structure de la table virtuelle d'insertion
		/// </summary>
		/// <param name="columns">COllection des colonnes de la table</param>
		/// <returns>Tableau de définition de la structure de la table</returns>
		private static SqlMetaData[] CreateTypeTableDefinition(List<SqlColumn> columns)
		{
			List<SqlMetaData> tableDefinition = new List<SqlMetaData>();

			if (!EnumerableHelper.IsNullOrEmpty(columns))
			{
				foreach (SqlColumn column in columns)
				{
					// Character types need a length: a non-negative MaxLength is used as it is,
					// and a negative one becomes SqlMetaData.Max.
					if (column.DataType == SqlDbType.Char ||
						column.DataType == SqlDbType.NChar ||
						column.DataType == SqlDbType.VarChar ||
						column.DataType == SqlDbType.NVarChar)
					{
						if (column.MaxLength >= 0)
						{
							tableDefinition.Add(new SqlMetaData(column.Name, column.DataType, column.MaxLength));
						}
						else
						{
							tableDefinition.Add(new SqlMetaData(column.Name, column.DataType, SqlMetaData.Max));
						}
					}
					else if (column.DataType == SqlDbType.Decimal)
					{
						// Decimal keeps the precision and scale reported for the column; Money and
						// all other types fall to the plain constructor.
						tableDefinition.Add(new SqlMetaData(column.Name, column.DataType, column.Precision, column.Scale));
					}
					else
					{
						tableDefinition.Add(new SqlMetaData(column.Name, column.DataType));
					}
				}
			}

			return tableDefinition.ToArray();
		}

		/// <summary>
		/// Copies each SqlColumn into a mutable Column whose FileIndex starts at -1 and is filled
		/// in later when the file header is read.
		/// </summary>
		private static List<Column> Convert(List<SqlColumn> sqlColumns)
		{
			List<Column> columns = new List<Column>();

			foreach (SqlColumn sqlColumn in sqlColumns)
			{
				Column column = new Column();
				column.Name = sqlColumn.Name;
				column.DataType = sqlColumn.DataType;
				column.MaxLength = sqlColumn.MaxLength;
				column.Scale = sqlColumn.Scale ;
				column.Precision = sqlColumn.Precision;
				column.IsNullable = sqlColumn.IsNullable;
				column.IsAutoIncrement = sqlColumn.IsAutoIncrement;
				column.FileIndex = -1;

				columns.Add(column);
			}

			return columns;
		}

		#endregion

		#region Classes internes

		// Colonne de la table d'importation
		internal class Column
		{
			public String Name
			{
				get;
				set;
			}

			public SqlDbType DataType
			{
				get;
				set;
			}

			public int MaxLength
			{
				get;
				set;
			}

			public Byte Precision
			{
				get;
				set;
			}

			public Byte Scale
			{
				get;
				set;
			}

			/// <summary>
			/// Position of this column in the pipe-separated file line, or -1 when the header does
			/// not name it.
			/// </summary>
			public int FileIndex
			{
				get;
				set;
			}

			public bool IsNullable
			{
				get;
				set;
			}

			public bool IsAutoIncrement
			{
				get;
				set;
			}
		}

		#endregion

		/// <summary>
		/// Holds the generated repository file between CreateRepositoryFile and its completion
		/// handler, so it is shared state of this service instance.
		/// </summary>
		private Stream _repositoryStream;
	}
}
