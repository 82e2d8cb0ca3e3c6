/*
 * Stores, replaces, deletes and reads image bytes in the PO.Image table, always filtered by both
 * image id and domain id. Each method creates its own BusinessResult and passes it to a
 * PODataAccessSession, so failures from opening the session or running the command are collected
 * there instead of being thrown. The session is completed only while that result is still
 * successful, and the result is returned to the caller to merge. Incoming streams are buffered
 * fully in memory before being sent as one binary parameter. Loaded bytes come back wrapped in a
 * new MemoryStream that the caller must dispose. A separate helper builds a table-valued
 * SqlParameter of the PO TypeTableRepositoryId type from a key dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Images
{
	/// <summary>
	/// Image dal 
	/// </summary>
	internal static class ImageDal
	{
		/// <summary>
		/// Suppression d'une image
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="imageId">The image id.</param>
		/// <returns>The business result</returns>
		internal static Lanlavik.Data.BusinessResult DeleteImage(int domainId, Guid imageId)
		{
			// The result is handed to the session constructor, so a failure to open the session is
			// already recorded here before any command is created.
			BusinessResult br = new BusinessResult();

			using (PODataAccessSession dataAccessSession = new PODataAccessSession(br))
			{
				// When opening the session failed, br is unsuccessful and no SQL is sent at all.
				if (br.IsSuccess)
				{
					// Only a row matching both the id and the current domain is removed; when
					// nothing matches, zero rows are affected and br still reports success.
					using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
						@"
                        DELETE
                        FROM PO.Image
                        WHERE Id = @id 
                            AND DomainId = @domainId"))
					{
						cmd.SetParam("id", imageId);
						cmd.SetParam("domainId", domainId);
						cmd.ExecuteNonQuery();
					}
				}

				if (br.IsSuccess)
				{
					// The session is completed only when every step succeeded, so a failure
					// recorded in br skips completion.
					dataAccessSession.Complete();
				}
			}

			return br;
		}
		/// <summary>
		/// Update an image
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="imageId">The image id.</param>
		/// <param name="stream">The stream of the image.</param>
		/// <returns></returns>
		/// <remarks>Une image est toujours liée à une concept lié au repository ou alors un default product liée aux concepts génériques</remarks>
		internal static Lanlavik.Data.BusinessResult UpdateImage(int domainId, Guid imageId, Stream stream)
		{
			BusinessResult br = new BusinessResult();

			using (PODataAccessSession dataAccessSession = new PODataAccessSession(br))
			{
				if (br.IsSuccess)
				{
					// The domain filter limits the update to this domain's row; an unknown id
					// updates zero rows without turning br into a failure.
					using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
						@"
                        UPDATE PO.Image
                        SET Data = @data
                        WHERE Id = @id 
                            AND DomainId = @domainId "))
					{
						cmd.SetParam("id", imageId);
						cmd.SetParam("domainId", domainId);

						using (MemoryStream memoryStream = new MemoryStream())
						{
							// The input is copied in 32 KB chunks until Read returns 0; for
							// example, a 70,000-byte stream takes reads of 32768, 32768 and 4464
							// bytes, then a final 0. Reading starts at the stream's current
							// position, and the stream is left open for its owner.
							byte[] buffer = new byte[32768];
							int read;

							// Lire la stream d'entrée
							while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
							{
								memoryStream.Write(buffer, 0, read);
							}

							// ToArray returns the whole buffered content as one array, which
							// becomes the value of the data parameter.
							cmd.SetParam("data", memoryStream.ToArray());
						}

						cmd.ExecuteNonQuery();
					}
				}

				if (br.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Add an image
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="imageId">The image id.</param>
		/// <param name="stream">The stream of the image.</param>
		/// <returns>The business result</returns>
		/// <remarks>Une image est toujours liée à une concept lié au repository ou alors un default product liée aux concepts génériques</remarks>
		internal static Lanlavik.Data.BusinessResult AddImage(int domainId, Guid imageId, Stream stream)
		{
			BusinessResult br = new BusinessResult();

			using (PODataAccessSession dataAccessSession = new PODataAccessSession(br))
			{
				if (br.IsSuccess)
				{
					// The caller supplies the new row's id; the row is stored under the domain
					// passed in.
					using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
						@"
                        INSERT INTO PO.Image(Id, DomainId, Data)
                        VALUES(@id, @domainId, @data) "))
					{
						cmd.SetParam("id", imageId);
						cmd.SetParam("domainId", domainId);

						using (MemoryStream memoryStream = new MemoryStream())
						{
							// Same 32 KB chunked copy as in UpdateImage: the whole stream is read
							// from its current position into memory before the insert runs.
							byte[] buffer = new byte[32768];
							int read;

							// Lire la stream d'entrée
							while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
							{
								memoryStream.Write(buffer, 0, read);
							}

							cmd.SetParam("data", memoryStream.ToArray());
						}

						cmd.ExecuteNonQuery();
					}
				}

				if (br.IsSuccess)
				{
					dataAccessSession.Complete();
				}
			}

			return br;
		}

		/// <summary>
		/// Chargement d'une image block
		/// </summary>
		/// <param name="domainId">The domain id.</param>
		/// <param name="imageId">The image id.</param>
		/// <returns>The image stream</returns>
		/// <remarks>Le stream retourné doit être disposé !</remarks>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type MemoryStream ne peut être libérée car elle est renvoyée en retour de la méthode")]
		internal static BusinessResult<Stream> LoadImage(int domainId, Guid imageId)
		{
			BusinessResult<Stream> br = new BusinessResult<Stream>();

			// The stream stays null when no row matches or when Data is NULL, so a successful
			// result with a null Value means no image data was found.
			MemoryStream image = null;

			using (PODataAccessSession dataAccessSession = new PODataAccessSession(br))
			{
				if (br.IsSuccess)
				{
					using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(
						@"
                        SELECT Data
                        FROM PO.Image 
                        WHERE Id = @id 
                            AND DomainId = @domainId "))
					{
						// Parameters are set by name, so their order here does not need to match
						// the order in the SQL text.
						cmd.SetParam("domainId", domainId);
						cmd.SetParam("id", imageId);

						using (DataAccessReaderResult reader = cmd.ExecuteReader())
						{
							// Only the first returned row is used, and only while br is still
							// successful.
							if (br.IsSuccess
								 && reader.Read()
								 && reader["Data"] != DBNull.Value)
							{
								// Tampon mémoire qui sera rechargé par la suite
								image = new MemoryStream((byte[])reader["Data"]);
							}
						}
					}
				}

				// Unlike the write methods, this read completes the session whatever the outcome.
				dataAccessSession.Complete();
			}

			// On failure any stream already built is dropped, so callers never receive data
			// together with an error.
			if (!br.IsSuccess)
			{
				image = null;
			}

			br.Value = image;

			return br;
		}

		/// <summary>
		/// Création d'un SqlParameter de type TypeTableRepositoryId pour assigner à une commande SQL les clés des enregistrements issus le référentiel en cours d'initialisation
		/// </summary>
		/// <param name="keys">Dictionnaire des clés à insérer dans le SqlParameter</param>
		/// <param name="parameterName">Nom du paramètre</param>
		/// <returns>SqlParameter</returns>
		internal static SqlParameter CreateTableRepositoryIdSqlParameter(Dictionary<RepositoryConceptEntityKey, Guid> keys, string parameterName)
		{
			// The parameter name is prefixed with "@" when it lacks one: "keys" becomes "@keys",
			// while "@keys" is kept as is.
			string tableParamName = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				tableParamName = "@" + parameterName;
			}

			// Ajouter la collection des clés des races à récupérer
			SqlParameter tableParam = new SqlParameter(tableParamName, SqlDbType.Structured);
			tableParam.Direction = ParameterDirection.Input;
			// The server-side table type must exist under this name with three uniqueidentifier
			// columns in the same order as the metadata below.
			tableParam.TypeName = "[PO].[TypeTableRepositoryId]";

			if (keys != null
				&& keys.Count > 0)
			{
				// Générer les enregistrements
				List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

				// The record layout follows the table type column by column: RepositoryId, Id,
				// NewId.
				Microsoft.SqlServer.Server.SqlMetaData[] recordDefinition = new Microsoft.SqlServer.Server.SqlMetaData[] { 
					new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier), 
					new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier), 
					new Microsoft.SqlServer.Server.SqlMetaData("NewId", SqlDbType.UniqueIdentifier), 
				};

				// Each dictionary entry becomes one row: the key's RepositoryId and Id, followed
				// by the mapped Guid as NewId.
				foreach (RepositoryConceptEntityKey entityKey in keys.Keys)
				{
					// Un seul record, le fichier est structuré ligne par ligne
					Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(recordDefinition);

					// Générer les records
					record.SetGuid(0, entityKey.RepositoryId);
					record.SetGuid(1, entityKey.Id);
					record.SetGuid(2, keys[entityKey]);

					records.Add(record);
				}

				// Assigner les enregistrements à la table virtuelle
				tableParam.Value = records;
			}
			else
			{
				// A null or empty dictionary produces a parameter whose value is null rather than
				// a list with no rows.
				tableParam.Value = null;
			}

			return tableParam;
		}
	}

}
