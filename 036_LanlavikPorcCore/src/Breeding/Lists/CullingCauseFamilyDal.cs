using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Couche d'accès aux données pour les familles de causes de réforme
	/// </summary>
	internal static class CullingCauseFamilyDal
	{
		#region Méthode(s) privée(s)

		/// <summary>
		/// Création d'une famille 
		/// </summary>
		/// <param name="dataReader">Data reader</param>
		/// <returns>Famille de causes de réforme</returns>
		private static CullingCauseFamily CreateEntity(DataAccessReaderResult dataReader)
		{
			// Column names must match the SELECT lists that use this method: Id, Name and Visible.
			return new CullingCauseFamily
			{
				Id = dataReader.GetGuidValue("Id"),
				Name = dataReader.GetStringValue("Name"),
				Visible = dataReader.GetValue<bool>("Visible")
			};
		}

		/// <summary>
		/// Création d'une famille d'origine référentiel
		/// </summary>
		/// <param name="dataReader">Data reader</param>
		/// <returns>Famille de causes de réforme du référentiel</returns>
		private static RepositoryCullingCauseFamily CreateRepositoryEntity(DataAccessReaderResult dataReader)
		{
			// The key pairs the family Id with its RepositoryId. The Name is the one already
			// resolved by the query.
			return new RepositoryCullingCauseFamily
			{
				Key = new RepositoryConceptEntityKey { Id = dataReader.GetGuidValue("Id"), RepositoryId = dataReader.GetGuidValue("RepositoryId") },
				Name = dataReader.GetStringValue("Name")
			};
		}

		/// <summary>
		/// Création de SqlParameter de type table pour les familles de causes de réforme
		/// </summary>
		/// <param name="cullingCauseFamilies">Liste de familles</param>
		/// <param name="parameterName">Nom du paramètre</param>
		/// <returns>SqlParameter de type table pour les familles de causes de réforme</returns>
		private static SqlParameter CreateTableCullingCauseFamilySqlParameter(int domainId, Guid farmId, List<CullingCauseFamily> cullingCauseFamilies, string parameterName)
		{
			// The table parameter needs a name starting with "@". A bare name such as "table"
			// therefore becomes "@table", and a name that already has the prefix stays as it is.
			string name = parameterName;
			//La paramètre doit commencer par @ (sinon il y aura une erreur quand le code sera appelé depuis une connexion distante)
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				name = "@" + parameterName;
			}

			SqlParameter result = new SqlParameter(name, System.Data.SqlDbType.Structured);
			result.Direction = System.Data.ParameterDirection.Input;
			// The column order, types and NVarChar(100) length below must match the
			// [PO].[TypeTableCullingCauseFamily] type on the server, because the records are set
			// by ordinal.
			result.TypeName = "[PO].[TypeTableCullingCauseFamily]";

			List<SqlDataRecord> dataRecordList = new List<SqlDataRecord>();

			// Every record shares this one metadata array, and the indexes used in SetInt32,
			// SetGuid, SetString and SetBoolean refer to its positions: 0 DomainId, 1 Id, 2
			// FarmId, 3 Name, 4 Visible.
			SqlMetaData[] sqlMetaDataList = new SqlMetaData[]
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
					new SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("Name", SqlDbType.NVarChar, 100),
					new SqlMetaData("Visible", SqlDbType.Bit)
				};

			// Every row gets the same domainId and farmId, whatever the family objects hold. Only
			// Id, Name and Visible come from each family.
			foreach (CullingCauseFamily cullingCauseFamily in cullingCauseFamilies)
			{
				SqlDataRecord dataRecord = new SqlDataRecord(sqlMetaDataList);
				dataRecord.SetInt32(0, domainId);
				dataRecord.SetGuid(1, cullingCauseFamily.Id);
				dataRecord.SetGuid(2, farmId);
				dataRecord.SetString(3, cullingCauseFamily.Name);
				dataRecord.SetBoolean(4, cullingCauseFamily.Visible);
				dataRecordList.Add(dataRecord);
			}

			// An empty list is sent as a null value, which the server reads as a table with no
			// records, so the INSERT ... SELECT that uses it inserts nothing.
			result.Value = dataRecordList.Count > 0 ? dataRecordList : null;
			return result;
		}

		#endregion

		#region Publics

		/// <summary>
		/// Récupère une famille de cause de réforme
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="id">Identifiant</param>
		/// <returns>un résultat métier avec la famille de cause de réforme</returns>
		public static BusinessResult<CullingCauseFamily> LoadCullingCauseFamily(int domainId, Guid id)
		{
			BusinessResult<CullingCauseFamily> businessResult = new BusinessResult<CullingCauseFamily>();

			CullingCauseFamily cullingCauseFamily = null;
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT Id, Name, Visible
                    FROM PO.CullingCauseFamily
                    WHERE DomainId = @domainId AND Id = @id "))
				{
					cmd.SetParam("domainId", domainId);
					cmd.SetParam("id", id);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						// Only the first row is read. When no row is found, a
						// CullingCauseFamilyIdNotFound error is added and the value stays null.
						if (dataReader.Read())
						{
							cullingCauseFamily = CreateEntity(dataReader);
						}
						else
						{
							businessResult.AddError(BusinessErrorKindsCore.CullingCauseFamilyIdNotFound, "//Core.Breeding.Errors.CullingCauseFamilyIdNotFound");
						}
					}
				}

				// On any error, including one reported by the session, the caller gets a null
				// value rather than a partial entity.
				if (!businessResult.IsSuccess)
				{
					cullingCauseFamily = null;
				}

				// The session is completed even on failure here. Nothing is written, so this only
				// closes a read.
				session.Complete();
			}

			businessResult.Value = cullingCauseFamily;
			return businessResult;
		}

		/// <summary>
		/// Récupère une liste de famille de cause de réforme
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <returns>un résultat métier avec la liste de famille de cause de réforme</returns>
		public static BusinessResult<List<CullingCauseFamily>> LoadCullingCauseFamilies(int domainId, Guid farmId)
		{
			BusinessResult<List<CullingCauseFamily>> businessResult = new BusinessResult<List<CullingCauseFamily>>();
			List<CullingCauseFamily> cullingCauseFamilies = new List<CullingCauseFamily>();

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, Name, Visible
                        FROM PO.CullingCauseFamily
                        WHERE DomainId = @domain AND FarmId = @farmId 
                        ORDER BY Name"))
				{
					cmd.SetParam("domain", domainId);
					cmd.SetParam("farmId", farmId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						// Reading stops as soon as the session reports an error. The list is then
						// cleared below, so a failure never returns a partial list.
						while (dataReader.Read() && businessResult.IsSuccess)
						{
							cullingCauseFamilies.Add(CreateEntity(dataReader));
						}
					}
				}

				if (!businessResult.IsSuccess)
				{
					cullingCauseFamilies.Clear();
				}

				session.Complete();
			}

			businessResult.Value = cullingCauseFamilies;
			return businessResult;
		}

		/// <summary>
		/// Ajoute une famille de cause de réforme en base
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="farmId">Exploitation</param>
		/// <param name="family">Famille</param>
		/// <returns>Résultat metier avec le statut de succès de l'opération</returns>
		public static BusinessResult AddCullingCauseFamily(int domainId, Guid farmId, CullingCauseFamily family)
		{
			BusinessResult businessResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.CullingCauseFamily(Id, FarmId, DomainId, Name, Visible)
                        VALUES (@id, @farmId, @domainId, @name, @visible) "))
				{
					cmd.SetParam("domainId", domainId);
					cmd.SetParam("farmId", farmId);
					cmd.SetParam("id", family.Id);
					cmd.SetParam("name", family.Name);
					cmd.SetParam("visible", family.Visible);
					cmd.ExecuteNonQuery();
				}

				// The session is completed only when no error was recorded, so a failed insert is
				// not committed.
				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Ajoute des familles de causes de réforme en base
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="farmId">Exploitation</param>
		/// <param name="families">Familles</param>
		/// <returns>Résultat metier avec le statut de succès de l'opération</returns>
		public static BusinessResult AddCullingCauseFamilies(int domainId, Guid farmId, List<CullingCauseFamily> families)
		{
			BusinessResult businessResult = new BusinessResult();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        INSERT INTO PO.CullingCauseFamily(DomainId, Id, FarmId, Name, Visible)
                        SELECT DomainId, Id, FarmId, Name, Visible
                        FROM @table "))
				{
					cmd.Parameters.Add(CreateTableCullingCauseFamilySqlParameter(domainId, farmId, families, "table"));
					cmd.ExecuteNonQuery();
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Modifie une famille de cause de réforme en base
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="family">Famille</param>
		/// <returns>Résultat metier avec le statut de succès de l'opération</returns>
		public static BusinessResult UpdateCullingCauseFamily(int domainId, CullingCauseFamily family)
		{
			BusinessResult businessResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    UPDATE PO.CullingCauseFamily
                    SET Name = @name, Visible = @visible
                    WHERE DomainId = @domainId And Id = @id "))
				{
					cmd.SetParam("domainId", domainId);
					cmd.SetParam("id", family.Id);
					cmd.SetParam("name", family.Name);
					cmd.SetParam("visible", family.Visible);
					cmd.ExecuteNonQuery();
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Supprime une famille de causes de réforme
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="id">Identifiant</param>
		/// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public static BusinessResult DeleteCullingCauseFamily(int domainId, Guid id)
		{
			BusinessResult businessResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    DELETE FROM PO.CullingCauseFamily
                    WHERE DomainId = @domainId AND Id = @id "))
				{
					cmd.SetParam("domainId", domainId);
					cmd.SetParam("id", id);
					cmd.ExecuteNonQuery();
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Supprime une liste de familles de causes de réforme
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="ids">Identifiant des familles</param>
		/// <returns>un résultat métier avec la liste des identifiants déjà utilisés avant suppression</returns>
		public static BusinessResult<List<Guid>> DeleteCullingCauseFamilies(int domainId, List<Guid> ids)
		{
			BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();

			List<Guid> usedIds = new List<Guid>();
			// The families already referenced by causes are looked up first, so that they can be
			// excluded from the delete.
			BusinessResult<List<Guid>> usedIdsResult = UsedCullingCauseFamilies(domainId, ids);
			businessResult.Merge(usedIdsResult);
			if (businessResult.IsSuccess)
			{
				usedIds = usedIdsResult.Value;
			}

			if (businessResult.IsSuccess)
			{
				// Example: ids {A, B, C} with B used gives A and C to delete, and B is returned to
				// the caller.
				List<Guid> usedIdsTobeDeleted = ids.Except(usedIds).ToList();

				// When every id is used, or the list is empty, no delete session is opened and the
				// used ids are still returned.
				if (usedIdsTobeDeleted.Count > 0 && businessResult.IsSuccess)
				{
					using (PODataAccessSession session = new PODataAccessSession(businessResult))
					{
						using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                            DELETE ccf
                            FROM PO.CullingCauseFamily ccf
                                INNER JOIN @tableIds t ON ccf.Id = t.Id AND ccf.DomainId = t.DomainId "))
						{
							cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, usedIdsTobeDeleted, "tableIds"));
							cmd.ExecuteNonQuery();
						}

						if (businessResult.IsSuccess)
						{
							session.Complete();
						}
						else
						{
							// If the delete fails, the used-id list is cleared so that the caller
							// does not act on a partial outcome.
							usedIds.Clear();
						}
					}
				}
			}

			businessResult.Value = usedIds;
			return businessResult;
		}

		/// <summary>
		/// Supprime toutes les familles de causes de réforme d'une liste d'exploitations
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="farmIds">Identifiants des exploitations</param>
		/// <returns>Résultat métier avec le statut de succès de l'opération</returns>
		public static BusinessResult DeleteCullingCauseFamiliesOfFarms(int domainId, List<Guid> farmIds)
		{
			BusinessResult businessResult = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    -- Suppression des familles de cause de réforme
                    DELETE ccf
                    FROM PO.CullingCauseFamily ccf
                        INNER JOIN @tableIds t ON ccf.FarmId = t.Id AND ccf.DomainId = t.DomainId "))
				{
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
					cmd.ExecuteNonQuery();
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}

			return businessResult;
		}

		/// <summary>
		/// Vérifie si la famille est déjà associée aux causes de réformes
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="id">Identifiant de la famille</param>
		/// <returns>un résultat métier avec le statut de succès de l'opération</returns>
		public static BusinessResult<bool> IsUsedCullingCauseFamily(int domainId, Guid id)
		{
			BusinessResult<bool> businessResult = new BusinessResult<bool>();

			BusinessResult<List<Guid>> usedIdsResult = UsedCullingCauseFamilies(domainId, new List<Guid> { id });
			// Any failure of the lookup reads as "not used". The returned result never carries
			// that lookup's errors.
			businessResult.Value = usedIdsResult.IsSuccess && usedIdsResult.Value != null && usedIdsResult.Value.Count > 0;

			return businessResult;
		}

		/// <summary>
		/// Récupère les familles déjà associées à des causes de réforme
		/// </summary>
		/// <param name="domainId">Domaine</param>
		/// <param name="ids">Identifiants des familles</param>
		/// <returns>un résultat métier avec la liste des identifiants des familles utilisées</returns>
		public static BusinessResult<List<Guid>> UsedCullingCauseFamilies(int domainId, List<Guid> ids)
		{
			BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();

			List<Guid> usedIds = new List<Guid>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT distinct cc.CullingCauseFamilyId
                    FROM PO.CullingCause cc
                        INNER JOIN @tableIds t ON cc.CullingCauseFamilyId = t.Id AND cc.DomainId = t.DomainId "))
				{
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						// Rows are read only if opening the reader left no error.
						if (businessResult.IsSuccess)
						{
							while (dataReader.Read() && businessResult.IsSuccess)
							{
								usedIds.Add(dataReader.GetGuidValue("CullingCauseFamilyId"));
							}
						}
					}
				}

				// On failure, Value is left unset (default) rather than given an empty list.
				if (businessResult.IsSuccess)
				{
					businessResult.Value = usedIds;
				}

				session.Complete();
			}

			return businessResult;
		}

		/// <summary>
		/// Récupère une liste de référentiels de familles de causes de réforme
		/// </summary>
		/// <param name="repositoryId">Établissement du référentiel</param>
		/// <returns>un résultat métier avec la liste des familles de causes de réforme contenues dans cet établissement</returns>
		public static BusinessResult<List<RepositoryCullingCauseFamily>> LoadRepositoryCullingCauseFamilies(Guid repositoryId, string language, string country)
		{
			BusinessResult<List<RepositoryCullingCauseFamily>> dalResult = new BusinessResult<List<RepositoryCullingCauseFamily>>();
			// Value starts as an empty list, so the caller gets a list even when reading fails or
			// nothing is found.
			dalResult.Value = new List<RepositoryCullingCauseFamily>();

			using (PODataAccessSession session = new PODataAccessSession(dalResult))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT f.Id, f.RepositoryId
                            , ISNULL(IW.GetResourceString(f.NameResourceId, @language, @country), IW.GetResourceString(f.NameResourceId, r.LanguageId, r.CountryId)) as Name
                        FROM PO.RepositoryCullingCauseFamily f
                            INNER JOIN PO.Repository r
                                ON r.Id = f.RepositoryId
                        WHERE r.Id = @repositoryId"))
				{
					cmd.SetParam("repositoryId", repositoryId);
					cmd.SetParam("language", language);
					cmd.SetParam("country", country);

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (dalResult.IsSuccess)
						{
							while (dataReader.Read())
							{
								dalResult.Value.Add(CreateRepositoryEntity(dataReader));
							}
						}
					}
				}

				session.Complete();
			}

			return dalResult;
		}

		#endregion
	}
}
