/*
 * Reads, validates, saves and deletes rows of PO.Localization, which form a parent-child tree of
 * locations inside each production unit. Each method creates a BusinessResult, hands it to a new
 * PODataAccessSession, runs its SQL, and tests IsSuccess before reading rows or calling Complete.
 * Write methods call Complete only while the result still reports success. Read methods empty
 * their returned collection on failure. Lists of ids travel as table-valued parameters built by
 * POSqlParameterHelper, and full rows travel through CreateTableLocalizationSqlParameter.
 * SaveLocalizations runs CheckLocalizations before it writes anything, and both LoadLocalizations
 * and DeleteLocalization depend on UsedLocalizations to tell locations held by a breeder from
 * those that appear only in breeding events.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Lanlavik.Porc.Core.Common.Localizations
{
	/// <summary>
	/// Holds no fields. Every method opens its own PODataAccessSession and reports through a
	/// BusinessResult that it creates itself.
	/// </summary>
	internal static class LocalizationDal
	{
		/// <summary>
		/// Inserts five fixed localization rows for one production unit. Each row gets a fresh
		/// NEWID() id, is visible, and has no parent, code or name. The type columns take the
		/// literal codes written in the VALUES list. The statement does not look for rows that
		/// already exist, so a second call for the same unit inserts a second set.
		/// </summary>
		internal static BusinessResult InitializeLocalizations(Int32 domainId, Guid productionUnitId)
		{
			BusinessResult businessResult = new BusinessResult();
			// The session receives businessResult. The IsSuccess test after the insert is what
			// keeps Complete from being called when the command failed.
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
					INSERT INTO PO.Localization (DomainId, Id, ProductionUnitId, StageType, SubStageType, GrowFinishStageType, BuildingLocationType, Visible)
					VALUES (@domainId, NEWID(), @productionUnitId, 'A', 'A', 'A', 'A', 1)
						  ,(@domainId, NEWID(), @productionUnitId, 'A', 'B', 'A', 'A', 1) 
						  ,(@domainId, NEWID(), @productionUnitId, 'A', 'C', 'A', 'A', 1)
						  ,(@domainId, NEWID(), @productionUnitId, 'A', 'D', 'A', 'A', 1)
						  ,(@domainId, NEWID(), @productionUnitId, 'A', 'E', 'B', 'A', 1) "))
				{
					command.SetParam("domainId", domainId);
					command.SetParam("productionUnitId", productionUnitId);

					command.ExecuteNonQuery();
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Removes every localization of every listed production unit in one statement. The Id
		/// column of the table parameter carries production unit ids here, and the join matches
		/// them against ProductionUnitId, not against the localization Id.
		/// </summary>
		internal static BusinessResult DeleteLocalizations(Int32 domainId, List<Guid> productionUnitIds)
		{
			BusinessResult businessResult = new BusinessResult();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
							DELETE l
							FROM PO.Localization l
								INNER JOIN @tableIds t ON l.DomainId = t.DomainId AND l.ProductionUnitId = t.Id "))
				{
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
					command.ExecuteNonQuery();
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Classifies localizations by use. An id maps to false when a ProductionUnitBreeder row
		/// points at it, and to true when only BreedingEvent rows do. Unused ids are left out of
		/// the map. Callers read true as deletable. Example: A is assigned to a breeder and also
		/// appears in events, B appears only in events, and C is referenced nowhere; the result is
		/// {A:false, B:true}.
		/// </summary>
		private static BusinessResult<Dictionary<Guid, Boolean>> UsedLocalizations(Int32 domainId, List<Guid> localizationIds)
		{
			BusinessResult<Dictionary<Guid, Boolean>> businessResult = new BusinessResult<Dictionary<Guid, Boolean>>();
			businessResult.Value = new Dictionary<Guid, Boolean>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				// Vérifie d'abord les emplacements attribués directement à un animal
				using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT t.Id 
						FROM @tableIds t
						WHERE EXISTS(SELECT 1 
									 FROM PO.ProductionUnitBreeder pub 
									 WHERE pub.DomainId = t.DomainId AND pub.LocalizationId = t.Id) "))
				{
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, localizationIds, "tableIds"));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						// Rows are read only while the shared result reports success, so a failed
						// reader or a failure raised during the loop stops the reading.
						if (businessResult.IsSuccess)
						{
							while (reader.Read() && businessResult.IsSuccess)
							{
								businessResult.Value.Add(reader.GetGuidValue("Id"), false);
							}
						}
					}
				}

				// Ids found by the first query are dropped before the second query. Without this,
				// Dictionary.Add would throw on an id found twice. It also lets the breeder
				// classification (false) take precedence over the event classification.
				if (businessResult.IsSuccess)
				{
					// Les emplacements déjà trouvés sont retirés de la recherche suivante
					localizationIds = localizationIds.Except(businessResult.Value.Keys).ToList();

					// Vérifie ensuite les emplacements dans les évènements de vie
					using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT t.Id 
						FROM @tableIds t
						WHERE EXISTS(SELECT 1 
									 FROM PO.BreedingEvent be
									 WHERE be.DomainId = t.DomainId AND be.LocalizationId = t.Id) "))
					{
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, localizationIds, "tableIds"));
						using (DataAccessReaderResult reader = command.ExecuteReader())
						{
							if (businessResult.IsSuccess)
							{
								while (reader.Read() && businessResult.IsSuccess)
								{
									businessResult.Value.Add(reader.GetGuidValue("Id"), true);
								}
							}
						}
					}
				}

				// On failure the caller gets an empty map rather than a partial classification.
				if (!businessResult.IsSuccess)
				{
					businessResult.Value.Clear();
				}

				session.Complete();
			}
			return businessResult;
		}

		/// <summary>
		/// Maps one reader row to a Localization. Every column named here must appear in the
		/// SELECT, and each load query in this class selects them all. Type columns are stored as
		/// strings and converted with EnumHelper.GetValueOfEnum. GrowFinishStageType is parsed as a
		/// StageType. ParentId, Surface and PlaceNumber may be NULL.
		/// </summary>
		private static Localization CreateEntity(DataAccessReaderResult dataReader)
		{
			return new Localization()
			{
				Id = dataReader.GetGuidValue("Id"),
				ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
				ParentId = dataReader.GetNullableValue<Guid>("ParentId"),
				Code = dataReader.GetStringValue("Code"),
				Name = dataReader.GetStringValue("Name"),
				StageType = EnumHelper.GetValueOfEnum<StageType>(dataReader.GetStringValue("StageType")),
				SubStageType = EnumHelper.GetValueOfEnum<SubStageType>(dataReader.GetStringValue("SubStageType")),
				GrowFinishStageType = EnumHelper.GetValueOfEnum<StageType>(dataReader.GetStringValue("GrowFinishStageType")),
				BuildingLocationType = EnumHelper.GetValueOfEnum<BuildingLocationType>(dataReader.GetStringValue("BuildingLocationType")),
				Surface = dataReader.GetNullableValue<Decimal>("Surface"),
				PlaceNumber = dataReader.GetNullableValue<Int32>("PlaceNumber"),
				Visible = dataReader.GetValue<Boolean>("Visible")
			};
		}

		/// <summary>
		/// Returns every localization of one production unit, keyed by Id. The dictionary is empty
		/// when the unit has none or when the read fails.
		/// </summary>
		internal static BusinessResult<Dictionary<Guid, Localization>> LoadProductionUnitLocalizations(Int32 domainId, Guid productionUnitId)
		{
			BusinessResult<Dictionary<Guid, Localization>> businessResult = new BusinessResult<Dictionary<Guid, Localization>>();
			businessResult.Value = new Dictionary<Guid, Localization>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT Id, ProductionUnitId, ParentId, Code, Name, StageType, SubStageType, GrowFinishStageType, BuildingLocationType, PlaceNumber, Surface, Visible
						FROM PO.Localization l WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId "))
				{
					command.SetParam("domainId", domainId);
					command.SetParam("productionUnitId", productionUnitId);
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						if (businessResult.IsSuccess)
						{
							while (reader.Read() && businessResult.IsSuccess)
							{
								Localization item = CreateEntity(reader);
								businessResult.Value.Add(item.Id, item);
							}
						}
					}
				}

				if (!businessResult.IsSuccess)
				{
					businessResult.Value.Clear();
				}

				session.Complete();
			}
			return businessResult;
		}

		/// <summary>
		/// Loads every localization of every production unit on the farm. When localizationPart
		/// carries the Usage flag, it then marks which of them are in use.
		/// </summary>
		public static BusinessResult<List<Localization>> LoadLocalizations(Int32 domainId, Guid farmId, LocalizationPart localizationPart)
		{
			BusinessResult<List<Localization>> businessResult = new BusinessResult<List<Localization>>();
			businessResult.Value = new List<Localization>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT l.Id, l.ProductionUnitId, l.ParentId, l.Code, l.Name, l.StageType, l.SubStageType
							 , l.GrowFinishStageType, l.BuildingLocationType, l.PlaceNumber, l.Surface, l.Visible
						FROM PO.ProductionUnit pu
							INNER JOIN PO.Localization l ON l.DomainId = pu.DomainId AND l.ProductionUnitId = pu.Id
						WHERE pu.DomainId = @domainId AND pu.FarmId = @farmId "))
				{
					command.SetParam("domainId", domainId);
					command.SetParam("farmId", farmId);
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						if (businessResult.IsSuccess)
						{
							while (reader.Read() && businessResult.IsSuccess)
							{
								businessResult.Value.Add(CreateEntity(reader));
							}
						}
					}
				}

				if (businessResult.IsSuccess)
				{
					if (localizationPart.HasFlag(LocalizationPart.Usage))
					{
						// All loaded ids go to UsedLocalizations in a single call. Merge copies
						// that call's errors into the returned result.
						BusinessResult<Dictionary<Guid, Boolean>> usedResult = UsedLocalizations(domainId, businessResult.Value.Select(l => l.Id).ToList());
						businessResult.Merge(usedResult);
						if (usedResult.IsSuccess)
						{
							// Localizations missing from the usage map keep whatever values
							// Localization gives IsUsed and IsDeletable by default.
							if (!EnumerableHelper.IsNullOrEmpty(usedResult.Value))
							{
								foreach (Localization localization in businessResult.Value)
								{
									if (usedResult.Value.ContainsKey(localization.Id))
									{
										localization.IsUsed = true;
										// An id held by a breeder gives IsUsed true and
										// IsDeletable false. An id that appears only in breeding
										// events gives IsUsed true and IsDeletable true.
										localization.IsDeletable = usedResult.Value[localization.Id];
									}
								}
							}
						}
					}
				}

				if (!businessResult.IsSuccess)
				{
					businessResult.Value.Clear();
				}

				session.Complete();
			}
			return businessResult;
		}

		private static SqlParameter CreateTableLocalizationSqlParameter(Int32 domainId, List<Localization> localizations, String parameterName)
		{
			String actualParameterName = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				actualParameterName = "@" + parameterName;
			}
			SqlParameter parameter = new SqlParameter(actualParameterName, System.Data.SqlDbType.Structured);
			parameter.Direction = System.Data.ParameterDirection.Input;
			parameter.TypeName = "[PO].[TypeTableLocalization]";
			if (localizations != null && localizations.Count > 0)
			{
				List<SqlDataRecord> valueTable = new List<SqlDataRecord>();
				// The indexes 0 to 12 used by the Set calls below follow this array. Inserting a
				// column here means shifting every later index.
				SqlMetaData[] metaDatas = new SqlMetaData[13]
				{
					new SqlMetaData("DomainId", System.Data.SqlDbType.Int)
					, new SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier)
					, new SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier)
					, new SqlMetaData("ParentId", System.Data.SqlDbType.UniqueIdentifier)
					, new SqlMetaData("Code", System.Data.SqlDbType.NVarChar, 10)
					, new SqlMetaData("Name", System.Data.SqlDbType.NVarChar, 100)
					, new SqlMetaData("StageType", System.Data.SqlDbType.Char, 1)
					, new SqlMetaData("SubStageType", System.Data.SqlDbType.Char, 1)
					, new SqlMetaData("GrowFinishStageType", System.Data.SqlDbType.Char, 1)
					, new SqlMetaData("BuildingLocationType", System.Data.SqlDbType.Char, 1)
					, new SqlMetaData("PlaceNumber", System.Data.SqlDbType.Int)
					, new SqlMetaData("Surface", System.Data.SqlDbType.Decimal, 19, 4)
					, new SqlMetaData("Visible", System.Data.SqlDbType.Bit)
				};
				foreach (Localization item in localizations)
				{
					// Fields left unset in a new SqlDataRecord are sent as NULL. That is how a
					// missing ParentId, Code, Name, PlaceNumber or Surface reaches the table.
					SqlDataRecord row = new SqlDataRecord(metaDatas);
					row.SetInt32(0, domainId);
					row.SetGuid(1, item.Id);
					row.SetGuid(2, item.ProductionUnitId);
					if (item.ParentId.HasValue)
					{
						row.SetGuid(3, item.ParentId.Value);
					}
					if (item.Code != null)
					{
						row.SetString(4, item.Code);
					}
					if (item.Name != null)
					{
						row.SetString(5, item.Name);
					}
					// EnumHelper.GetDataValue is the reverse of the GetValueOfEnum calls in
					// CreateEntity. It produces the one-character code stored in the Char(1)
					// columns.
					row.SetString(6, EnumHelper.GetDataValue(item.StageType));
					row.SetString(7, EnumHelper.GetDataValue(item.SubStageType));
					row.SetString(8, EnumHelper.GetDataValue(item.GrowFinishStageType));
					row.SetString(9, EnumHelper.GetDataValue(item.BuildingLocationType));
					if (item.PlaceNumber.HasValue)
					{
						row.SetInt32(10, item.PlaceNumber.Value);
					}
					if (item.Surface.HasValue)
					{
						row.SetDecimal(11, item.Surface.Value);
					}
					row.SetBoolean(12, item.Visible);

					valueTable.Add(row);
				}
				parameter.Value = valueTable;
			}
			else
			{
				// A null list or an empty list sends null rather than an empty record list,
				// because ADO.NET rejects an empty SqlDataRecord enumeration for a structured
				// parameter. Null sends a table with no rows.
				parameter.Value = null;
			}
			return parameter;
		}
		/// <summary>
		/// Validates a batch before it is saved. The method loads the stored localizations of each
		/// production unit in the batch and overlays the batch onto them. It then checks parents
		/// and code/name uniqueness against that combined picture. Problems are added as errors on
		/// the result; no data is written. The localizations list must not be null.
		/// </summary>
		private static BusinessResult CheckLocalizations(Int32 domainId, List<Localization> localizations)
		{
			BusinessResult businessResult = new BusinessResult();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				#region Check entities feasibility
				if (businessResult.IsSuccess)
				{
					// dicResult holds one inner dictionary per production unit in the batch.
					// Lookups by item.ProductionUnitId below therefore always find a key, and so
					// do the rows returned by the query, which is joined on those same unit ids.
					List<Guid> productionUnitIds = localizations.Select(l => l.ProductionUnitId).Distinct().ToList();
					Dictionary<Guid, Dictionary<Guid, Localization>> dicResult = productionUnitIds.ToDictionary(pui => pui, pui => new Dictionary<Guid, Localization>());

					using (DataAccessCommand command = session.CreateSqlCommand(@"
								SELECT l.ProductionUnitId, l.Id, l.ParentId, l.Code, l.Name, l.BuildingLocationType
								FROM @tableIds t
								INNER JOIN PO.Localization l 
									ON t.DomainId = l.DomainId AND t.Id = l.ProductionUnitId "))
					{
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
						using (DataAccessReaderResult reader = command.ExecuteReader())
						{
							while (reader.Read())
							{
								if (businessResult.IsSuccess)
								{
									// Only the columns the checks need are read. These objects
									// never leave the method.
									Localization localization = new Localization();
									localization.ProductionUnitId = reader.GetGuidValue("ProductionUnitId");
									localization.Id = reader.GetGuidValue("Id");
									localization.Code = reader.GetStringValue("Code");
									localization.Name = reader.GetStringValue("Name");
									localization.ParentId = reader.GetNullableValue<Guid>("ParentId");
									localization.BuildingLocationType = EnumHelper.GetValueOfEnum<BuildingLocationType>(reader.GetStringValue("BuildingLocationType"));
									dicResult[localization.ProductionUnitId].Add(localization.Id, localization);
								}
							}
						}
					}

					if (businessResult.IsSuccess)
					{
						// Merge des emplacements
						foreach (Localization item in localizations)
						{
							// For a stored row, the pending Code, Name and ParentId are copied in
							// so the checks see the values about to be saved. A new item is added
							// as the incoming object itself, so a parent or sibling created in the
							// same batch already counts.
							if (dicResult[item.ProductionUnitId].ContainsKey(item.Id))
							{
								dicResult[item.ProductionUnitId][item.Id].Code = item.Code;
								dicResult[item.ProductionUnitId][item.Id].Name = item.Name;
								dicResult[item.ProductionUnitId][item.Id].ParentId = item.ParentId;
							}
							else
							{
								dicResult[item.ProductionUnitId].Add(item.Id, item);
							}
						}

						// Vérifie la possibilité de l'enregistrement
						// * Contrôle d'unicité sur le code et sur le nom de l'emplacement
						// * Les cases doivent avoir une salle comme parent
						// * Les salles doivent avoir un bâtiment comme parent
						// * Les bâtiments doivent avoir un sous-stade comme parent
						foreach (Localization item in localizations)
						{
							// A parent must exist among the stored or batch localizations of the
							// same production unit. The error message depends on the item's type,
							// and other types with an unknown parent raise no error.
							if (item.ParentId.HasValue)
							{
								if (!dicResult[item.ProductionUnitId].ContainsKey(item.ParentId.Value))
								{
									switch (item.BuildingLocationType)
									{
										case BuildingLocationType.Pen:
											businessResult.AddError(BusinessErrorKindsCore.Localization.ParentIdUnknown, "Core.Common.Localizations.Messages.MandatoryRoom");
											break;

										case BuildingLocationType.Room:
											businessResult.AddError(BusinessErrorKindsCore.Localization.ParentIdUnknown, "Core.Common.Localizations.Messages.MandatoryBarn");
											break;

										case BuildingLocationType.Barn:
											businessResult.AddError(BusinessErrorKindsCore.Localization.ParentIdUnknown, "Core.Common.Localizations.Messages.MandatorySubStageType");
											break;
									}
								}
							}

							// Items with neither a code nor a name skip the uniqueness checks
							// entirely.
							if (!String.IsNullOrEmpty(item.Code) || !String.IsNullOrEmpty(item.Name))
							{
								// Every other merged localization is a candidate, meaning one with
								// a different Id whose type compares greater than
								// UndefinedLocation and that carries a code or a name.
								foreach (Localization mergedItem in dicResult[item.ProductionUnitId].Values)
								{
									// Unicité du code
									if (mergedItem.BuildingLocationType > BuildingLocationType.UndefinedLocation
										&& !GuidHelper.IsEqual(mergedItem.Id, item.Id))
									{
										if (!String.IsNullOrEmpty(mergedItem.Code) || !String.IsNullOrEmpty(mergedItem.Name))
										{
											// A barn is compared with every barn of the production
											// unit. Any other type is compared only with siblings
											// that have the same ParentId. Example: two rooms
											// coded "R1" under different barns pass, but under the
											// same barn they fail.
											if (item.BuildingLocationType == BuildingLocationType.Barn)
											{
												if (mergedItem.BuildingLocationType != BuildingLocationType.Barn)
												{
													continue;
												}
											}
											else
											{
												if (!GuidHelper.IsEqual(mergedItem.ParentId, item.ParentId))
												{
													continue;
												}
											}
											// Codes are compared with ==, which is ordinal and
											// case-sensitive. Names go through
											// POStringHelper.AreEqual. Two conflicting items
											// inside the same batch are each found from the other
											// side, so they report two errors, while a clash with
											// a stored row reports one. The message follows the
											// candidate's type and quotes the candidate's value.
											if (!String.IsNullOrEmpty(item.Code) && mergedItem.Code == item.Code)
											{
												switch (mergedItem.BuildingLocationType)
												{
													case BuildingLocationType.Pen:
														businessResult.AddError(BusinessErrorKindsCore.Localization.CodeAlreadyUsed, "Core.Common.Localizations.Messages.PenCodeAlreadyExists", mergedItem.Code);
														break;

													case BuildingLocationType.Room:
														businessResult.AddError(BusinessErrorKindsCore.Localization.CodeAlreadyUsed, "Core.Common.Localizations.Messages.RoomCodeAlreadyExists", mergedItem.Code);
														break;

													case BuildingLocationType.Barn:
														businessResult.AddError(BusinessErrorKindsCore.Localization.CodeAlreadyUsed, "Core.Common.Localizations.Messages.BarnCodeAlreadyExists", mergedItem.Code);
														break;

												}
											}
											// Unicité de libellé
											if (!String.IsNullOrEmpty(item.Name) && POStringHelper.AreEqual(mergedItem.Name, item.Name))
											{
												switch (mergedItem.BuildingLocationType)
												{
													case BuildingLocationType.Pen:
														businessResult.AddError(BusinessErrorKindsCore.Localization.NameAlreadyUsed, "Core.Common.Localizations.Messages.PenNameAlreadyExists", mergedItem.Name);
														break;

													case BuildingLocationType.Room:
														businessResult.AddError(BusinessErrorKindsCore.Localization.NameAlreadyUsed, "Core.Common.Localizations.Messages.RoomNameAlreadyExists", mergedItem.Name);
														break;

													case BuildingLocationType.Barn:
														businessResult.AddError(BusinessErrorKindsCore.Localization.NameAlreadyUsed, "Core.Common.Localizations.Messages.BarnNameAlreadyExists", mergedItem.Name);
														break;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				#endregion

				// Errors found above travel back in businessResult, and SaveLocalizations tests
				// that result before it writes.
				session.Complete();
			}
			return businessResult;
		}
		/// <summary>
		/// Upserts a batch keyed on (DomainId, Id). When any check in CheckLocalizations fails, no
		/// session is opened and the errors are returned.
		/// </summary>
		public static BusinessResult SaveLocalizations(Int32 domainId, List<Localization> localizations)
		{
			BusinessResult businessResult = new BusinessResult();
			businessResult.Merge(CheckLocalizations(domainId, localizations));
			if (businessResult.IsSuccess)
			{
				using (PODataAccessSession session = new PODataAccessSession(businessResult))
				{
					// A matched row only has Code, Name, SubStageType, PlaceNumber, Surface and
					// Visible changed. ProductionUnitId, ParentId, StageType, GrowFinishStageType
					// and BuildingLocationType are written only when a row is inserted.
					using (DataAccessCommand command = session.CreateSqlCommand(@"
						MERGE PO.Localization AS target
						USING (SELECT DomainId, Id, ProductionUnitId, ParentId, Code, Name, StageType, SubStageType
									, GrowFinishStageType, BuildingLocationType, PlaceNumber, Surface, Visible 
							   FROM @tableLocalization)
							AS source (DomainId, Id, ProductionUnitId, ParentId, Code, Name, StageType, SubStageType
									 , GrowFinishStageType, BuildingLocationType, PlaceNumber, Surface, Visible)
							ON target.DomainId = source.DomainId AND target.Id = source.Id
						WHEN MATCHED THEN
							UPDATE SET target.Code = source.Code, target.Name = source.Name, target.SubStageType = source.SubStageType
									 , target.PlaceNumber = source.PlaceNumber, target.Surface = source.Surface, target.Visible = source.Visible
						WHEN NOT MATCHED BY target THEN
							INSERT (DomainId, Id, ProductionUnitId, ParentId, Code, Name, StageType, SubStageType
								  , GrowFinishStageType, BuildingLocationType, PlaceNumber, Surface, Visible)
							VALUES (source.DomainId, source.Id, source.ProductionUnitId, source.ParentId, source.Code, source.Name, source.StageType, source.SubStageType
								  , source.GrowFinishStageType, source.BuildingLocationType, source.PlaceNumber, source.Surface, source.Visible)
						; "))
					{
						// DomainId for every row comes from the method argument, not from the
						// Localization objects. An empty list becomes a null table, and the MERGE
						// then touches nothing.
						command.Parameters.Add(CreateTableLocalizationSqlParameter(domainId, localizations, "tableLocalization"));
						command.ExecuteNonQuery();
					}

					if (businessResult.IsSuccess)
					{
						session.Complete();
					}
				}
			}
			return businessResult;
		}


		/// <summary>
		/// Deletes a localization and as many of the given descendants as usage allows, and returns
		/// the ids actually deleted. childIds lists direct children. grandChildIds maps each
		/// grandchild id to the id of its parent child. The tree comes from the caller and is not
		/// read from the database.
		/// </summary>
		public static BusinessResult<List<Guid>> DeleteLocalization(Int32 domainId, Guid localizationId, List<Guid> childIds, Dictionary<Guid, Guid> grandChildIds)
		{
			BusinessResult<List<Guid>> businessResult = new BusinessResult<List<Guid>>();
			businessResult.Value = new List<Guid>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				// Prépare la liste des emplacements à supprimer
				HashSet<Guid> useParents = new HashSet<Guid>();
				List<Guid> localizationsToDelete = new List<Guid> { localizationId };
				if (!EnumerableHelper.IsNullOrEmpty(childIds))
				{
					localizationsToDelete.AddRange(childIds);
				}
				if (!EnumerableHelper.IsNullOrEmpty(grandChildIds))
				{
					localizationsToDelete.AddRange(grandChildIds.Keys);
				}

				// Vérifie l'utilisation d'un emplacement
				BusinessResult<Dictionary<Guid, Boolean>> usedResult = UsedLocalizations(domainId, localizationsToDelete);
				businessResult.Merge(usedResult);
				if (usedResult.IsSuccess && usedResult != null)
				{
					// Supprime d'abord les petits enfants qui ne sont pas utilisés afin de savoir si certains parent intermédiaires sont utilisés (ils ont forcément un petit enfant)
					if (!EnumerableHelper.IsNullOrEmpty(grandChildIds))
					{
						foreach (Guid childId in grandChildIds.Keys)
						{
							// A grandchild held by a breeder (false) is kept and marks its parent
							// as in use. A grandchild that is unused or appears only in events is
							// queued for deletion.
							if (usedResult.Value.ContainsKey(childId) && !usedResult.Value[childId])
							{
								if (!useParents.Contains(grandChildIds[childId]))
								{
									useParents.Add(grandChildIds[childId]);
								}
							}
							else
							{
								businessResult.Value.Add(childId);
							}
						}
					}

					// Supprime ensuite les enfants si certains parents intermédiaires ne sont plus utilisés
					if (!EnumerableHelper.IsNullOrEmpty(childIds))
					{
						foreach (Guid childId in childIds)
						{
							// A child already marked by a held grandchild is kept. Otherwise it is
							// deleted when unused or events-only, and kept and marked when a
							// breeder holds it.
							if (!useParents.Contains(childId))
							{
								if (!usedResult.Value.ContainsKey(childId) || usedResult.Value[childId])
								{
									businessResult.Value.Add(childId);
								}
								else
								{
									useParents.Add(childId);
								}
							}
						}
					}

					// Si aucun parent n'est utilisé, on propose de supprimer le site
					if (EnumerableHelper.IsEmpty(useParents))
					{
						// The root is deleted only when no child was marked and the root itself is
						// not held by a breeder.
						if (!usedResult.Value.ContainsKey(localizationId) || usedResult.Value[localizationId])
						{
							businessResult.Value.Add(localizationId);
						}
					}
				}

				if (businessResult.IsSuccess)
				{
					// Réinitialise les évènements de vie (au cas ou, car certains ne peuvent être modifié)
					using (DataAccessCommand command = session.CreateSqlCommand(@"
							UPDATE be
							SET LocalizationId = null
							FROM PO.BreedingEvent be
								INNER JOIN @tableIds t ON be.DomainId = t.DomainId AND be.LocalizationId = t.Id "))
					{
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, businessResult.Value, "tableIds"));
						command.ExecuteNonQuery();
					}
				}


				if (businessResult.IsSuccess)
				{
					// Supprime les emplacements
					using (DataAccessCommand command = session.CreateSqlCommand(@"
							DELETE l
							FROM PO.Localization l
								INNER JOIN @tableIds t ON l.DomainId = t.DomainId AND l.Id = t.Id "))
					{
						// Unlike DeleteLocalizations, this delete matches rows on the localization
						// Id.
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, businessResult.Value, "tableIds"));
						command.ExecuteNonQuery();
					}
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
				else
				{
					// On failure the returned list is emptied, so the caller treats nothing as
					// deleted.
					businessResult.Value.Clear();
				}

			}
			return businessResult;
		}
		/// <summary>
		/// Loads localizations by id. Distinct keeps a repeated id from producing duplicate rows.
		/// Ids with no stored row are simply absent, and the rows come back in query order, not in
		/// input order.
		/// </summary>
		internal static BusinessResult<List<Localization>> LoadLocalizations(Int32 domainId, List<Guid> localizationIds)
		{
			BusinessResult<List<Localization>> businessResult = new BusinessResult<List<Localization>>();
			businessResult.Value = new List<Localization>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
						SELECT s.Id, s.ProductionUnitId, s.ParentId, s.Code, s.Name, s.StageType, s.SubStageType
							, s.GrowFinishStageType, s.BuildingLocationType, s.Surface, s.PlaceNumber, s.Visible
						FROM @tableIds t 
							INNER JOIN PO.Localization s 
								ON t.DomainId = s.DomainId 
								AND t.Id = s.Id "))
				{
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, localizationIds.Distinct(), "tableIds"));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						if (businessResult.IsSuccess)
						{
							while (reader.Read())
							{
								businessResult.Value.Add(CreateEntity(reader));
							}
						}
					}
				}

				if (businessResult.IsSuccess)
				{
					session.Complete();
				}
				else
				{
					businessResult.Value.Clear();
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Wraps the list overload for a single id. It returns the breeders found for that id, or
		/// an empty list when there are none.
		/// </summary>
		internal static BusinessResult<List<ProductionUnitBreeder>> GetLocalizationUniquePlace(Int32 domainId, Guid localizationId)
		{
			BusinessResult<List<ProductionUnitBreeder>> businessResult = new BusinessResult<List<ProductionUnitBreeder>>();
			businessResult.Value = new List<ProductionUnitBreeder>();
			List<Guid> localizationIds = new List<Guid>();
			localizationIds.Add(localizationId);
			BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> result = GetLocalizationUniquePlace(domainId, localizationIds);
			if (result.IsSuccess == true)
			{
				if (result.Value.Any() == true && result.Value.ContainsKey(localizationId))
				{
					businessResult.Value.AddRange(result.Value[localizationId]);
				}
			}
			return businessResult;
		}
		/// <summary>
		/// For each listed localization whose stored PlaceNumber is 1, returns the breeders
		/// assigned to it whose Livestock row in the same production unit has no OutputDate.
		/// Results are grouped by localization id. One id may hold several breeders, and ids with
		/// no match are absent from the dictionary.
		/// </summary>
		internal static BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> GetLocalizationUniquePlace(Int32 domainId, List<Guid> localizationIds)
		{
			BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> businessResult = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
			businessResult.Value = new Dictionary<Guid, List<ProductionUnitBreeder>>();
			using (PODataAccessSession session = new PODataAccessSession(businessResult))
			{
				using (DataAccessCommand command = session.CreateSqlCommand(@"
					SELECT t.Id, pub.BreederId, pub.RegisterNo
					FROM @tableIds t 
					INNER JOIN PO.Localization loc
						ON t.DomainId = loc.DomainId 
							AND t.Id = loc.Id 
					INNER JOIN PO.ProductionUnitBreeder pub
						ON pub.DomainId = loc.DomainId
							AND pub.ProductionUnitId = loc.ProductionUnitId
							AND pub.LocalizationId = loc.Id
					INNER JOIN PO.Livestock l
						ON l.DomainId = pub.DomainId 
							AND l.ProductionUnitId = pub.ProductionUnitId
							AND l.BreederId = pub.BreederId
					WHERE loc.PlaceNumber = 1 
						AND l.OutputDate IS NULL
					"))
				{
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, localizationIds.Distinct(), "tableIds"));
					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						if (businessResult.IsSuccess)
						{

							while (reader.Read())
							{
								// A new list is built for every row but is stored only the first
								// time its localization id is seen. Later rows append to that
								// stored list.
								List<ProductionUnitBreeder> list = new List<ProductionUnitBreeder>();
								Guid localizationId = reader.GetGuidValue("Id");
								ProductionUnitBreeder item = new ProductionUnitBreeder();
								item.Id = reader.GetGuidValue("BreederId");
								item.RegisterNo = reader.GetStringValue("RegisterNo");
								item.LocalizationId = reader.GetGuidValue("Id");
								if (!businessResult.Value.ContainsKey(localizationId))
								{
									businessResult.Value.Add(localizationId, list);
								}
								businessResult.Value[localizationId].Add(item);
							}
						}
					}
				}
				session.Complete();
				if (!businessResult.IsSuccess)
				{
					businessResult.Value.Clear();
				}
			}
			return businessResult;
		}

		/// <summary>
		/// Only the given objects with PlaceNumber 1 are checked, and the query also requires
		/// PlaceNumber 1 in the stored row, so both values must be 1. A null or empty input, or one
		/// with no such item, returns an empty successful result. Otherwise the query's result is
		/// returned as it stands.
		/// </summary>
		public static BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> CheckMonoPlaceLocalizations(Int32 domainId, List<Localization> localizations)
		{
			BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> businessResult = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
			businessResult.Value = new Dictionary<Guid, List<ProductionUnitBreeder>>();
			List<Guid> localizationIds = new List<Guid>();
			if (!EnumerableHelper.IsNullOrEmpty(localizations))
			{
				localizationIds = localizations.Where(item => item.PlaceNumber == 1).Select(item => item.Id).ToList();
			}
			if (localizationIds.Any())
			{
				businessResult = GetLocalizationUniquePlace(domainId, localizationIds);
			}
			return businessResult;
		}


	}
}
