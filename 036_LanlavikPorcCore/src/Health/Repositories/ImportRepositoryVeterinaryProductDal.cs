/*
 * Reads and writes the import-repository copies of veterinary products, together with their
 * therapeutic classes, administration routes and health unit factors. It also handles the links
 * that tie these to project concepts and pushes imported values onto project veterinary products.
 * Each public method opens its own PODataAccessSession bound to a BusinessResult, runs one SQL
 * batch, and reports errors through that result; write methods complete the session only while the
 * result reports success, while loads complete it in every case. Lists go to SQL Server as
 * table-valued parameters built by the private Create...SqlParameter helpers, and rows come back
 * through the private Create... mappers. UpdateOtherConceptLinks instead chains
 * VeterinaryProductDal and HealthProtocolDal calls to recompute health protocol withdrawal
 * periods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Health.Repositories.Imports;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.Porc.Core.Health.Repositories
{
	/// <summary>
	/// Called in BF Level, Do not called this class in BM Level
	/// </summary>
	static internal class ImportRepositoryVeterinaryProductDal
	{
		/// <summary>
		/// Returns every veterinary product stored under repositoryId, each mapped by
		/// CreateRepositoryVeterinaryProduct. The list is created before the query, so Value is
		/// never null: an unknown repositoryId, or a query that leaves the result unsuccessful,
		/// gives an empty list rather than a missing one.
		/// </summary>
		public static BusinessResult<List<ImportRepositoryVeterinaryProduct>> LoadRepositoryVeterinaryProducts(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryVeterinaryProduct>>();
			result.Value = new List<ImportRepositoryVeterinaryProduct>();
			// The result is handed to the session, and success is tested only after ExecuteReader,
			// so rows are read only if building and executing the command left the result
			// successful.
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT vp.RepositoryId, vp.Id, vp.Code, vp.ShortName, vp.Name, vp.LongName, vp.Comment
                        , vp.StartUseDate, vp.EndUseDate, vp.WithdrawalPeriod, vp.ChineWithdrawalPeriod, vp.MarketingAuthorizationNo, vp.DoseLevel
                        , vp.HealthUnitFactorId, vp.AdministrationRouteId, vp.TherapeuticClassId
                        , vp.Duration, vp.MedicationInterval, vp.InstructionLink
                    FROM PO.RepositoryVeterinaryProduct vp
                    WHERE vp.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							// Each row becomes one object, in the order the server returns them;
							// the query has no ORDER BY, so callers must not rely on any order.
							while (dataReader.Read())
							{
								result.Value.Add(CreateRepositoryVeterinaryProduct(dataReader));
							}
						}
					}
				}
				// Loads complete the session whether or not the query succeeded; only the write
				// methods below make Complete depend on IsSuccess.
				session.Complete();
			}
			return result;
		}

		public static BusinessResult DeleteRepositoryVeterinaryProducts(Guid repositoryId, IEnumerable<Guid> veterinaryProductIds)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				// RepositoryLink rows are matched on either end, so a link goes whether the
				// product is its first or its second concept. Link and concept-link rows are
				// deleted before the product rows, so no row is left pointing at a product that is
				// gone.
				const string commandText = @"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE v
                FROM PO.RepositoryVeterinaryProduct v
                    INNER JOIN @table t 
                        ON v.RepositoryId = t.RepositoryId
                        AND v.Id = t.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					// The parameter name "table" is turned into "@table" by the builder, matching
					// the name used three times in the batch.
					cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, veterinaryProductIds, "table"));
					cmd.ExecuteNonQuery();
				}
				// Complete is reached only when the delete left the result successful.
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts the given products as new rows of PO.RepositoryVeterinaryProduct. Each record
		/// takes its RepositoryId from the argument, not from the product object, so the whole
		/// batch lands in one repository.
		/// </summary>
		public static BusinessResult AddRepositoryVeterinaryProducts(Guid repositoryId, IEnumerable<ImportRepositoryVeterinaryProduct> veterinaryProducts)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    INSERT INTO PO.RepositoryVeterinaryProduct(RepositoryId, Id, Code, Name, ShortName, LongName, StartUseDate, EndUseDate
                        , WithdrawalPeriod, ChineWithdrawalPeriod, MarketingAuthorizationNo, DoseLevel, Duration, MedicationInterval
                        , InstructionLink, Comment, HealthUnitFactorId, TherapeuticClassId, AdministrationRouteId)
                    SELECT t.RepositoryId, t.Id, t.Code, t.Name, t.ShortName, t.LongName, t.StartUseDate, t.EndUseDate
                        , t.WithdrawalPeriod, t.ChineWithdrawalPeriod, t.MarketingAuthorizationNo, t.DoseLevel, t.Duration, t.MedicationInterval
                        , t.InstructionLink, t.Comment, t.HealthUnitFactorId, t.TherapeuticClassId, t.AdministrationRouteId
                        FROM @tableVeterinaryProducts t ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					// The table name passed here must stay equal to the @tableVeterinaryProducts
					// used in the INSERT text.
					cmd.Parameters.Add(CreateRepositoryVeterinaryProductsSqlParameter(repositoryId, veterinaryProducts, "tableVeterinaryProducts"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Overwrites every non-key column of the rows whose (RepositoryId, Id) pair is in the
		/// table. Products not yet stored match nothing and are ignored, so this method never
		/// inserts. Optional values that are null or empty in the objects are sent as NULL and
		/// clear the stored value.
		/// </summary>
		public static BusinessResult UpdateRepositoryVeterinaryProducts(Guid repositoryId, IEnumerable<ImportRepositoryVeterinaryProduct> veterinaryProducts)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    UPDATE r
                        SET   r.Code = t.Code
                            , r.Name = t.Name
                            , r.ShortName = t.ShortName
                            , r.LongName = t.LongName
                            , r.StartUseDate = t.StartUseDate
                            , r.EndUseDate = t.EndUseDate
                            , r.WithdrawalPeriod = t.WithdrawalPeriod
                            , r.ChineWithdrawalPeriod = t.ChineWithdrawalPeriod
                            , r.MarketingAuthorizationNo = t.MarketingAuthorizationNo
                            , r.DoseLevel = t.DoseLevel
                            , r.Duration = t.Duration
                            , r.MedicationInterval = t.MedicationInterval
                            , r.InstructionLink = t.InstructionLink
                            , r.Comment = t.Comment
                            , r.HealthUnitFactorId = t.HealthUnitFactorId
                            , r.TherapeuticClassId = t.TherapeuticClassId
                            , r.AdministrationRouteId = t.AdministrationRouteId
                        FROM PO.RepositoryVeterinaryProduct r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					// Uses the same builder as AddRepositoryVeterinaryProducts, so both statements
					// depend on the column layout of [PO].[TypeTableRepositoryVeterinaryProduct].
					cmd.Parameters.Add(CreateRepositoryVeterinaryProductsSqlParameter(repositoryId, veterinaryProducts, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// CheckPossibleRepositoryLink
		/// </summary>
		public static BusinessResult<List<ImportRepositoryLink>> CheckPossibleRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
		{
			// Keeps only the links whose far end is a stored repository veterinary product.
			// CreateTableRepositoryLinkSqlParameter turns each link so that side 1 belongs to
			// repositoryId, and the SQL joins side 2 against PO.RepositoryVeterinaryProduct.
			// Example: for repositoryId R1, the link (R2, c2, R1, c1) is sent and returned as (R1,
			// c1, R2, c2), and only if (R2, c2) is a stored product.
			var result = new BusinessResult<List<ImportRepositoryLink>>();
			result.Value = new List<ImportRepositoryLink>();
			using (var session = new PODataAccessSession(result))
			{
				// The join puts no condition on repositoryId for v, so the far end may be a
				// product of any repository.
				const string commandText = @"
                    SELECT t.RepositoryId1, t.RepositoryConceptId1, t.RepositoryId2, t.RepositoryConceptId2
                    FROM PO.RepositoryVeterinaryProduct v
                        INNER JOIN @table t 
                            ON t.RepositoryId2 = v.RepositoryId AND t.RepositoryConceptId2 = v.Id ";

				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableRepositoryLinkSqlParameter(repositoryId, links, "table"));
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								// Rows are mapped by the shared
								// ImportRepositoryDal.CreateRepositoryLink, so they carry the
								// turned orientation sent in the table.
								result.Value.Add(ImportRepositoryDal.CreateRepositoryLink(dataReader));
							}
						}
					}
				}
				// Completed unconditionally, like the other loads.
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Updates withdrawal periods, therapeutic class and end of use date of the veterinary products linked to the repository
		/// </summary>
		public static BusinessResult UpdateWeakLinks(ImportRepositoryVeterinaryProductLoaded repository, List<ImportRepositoryConceptLink> weakLinks)
		{
			// Copies from the repository products only the withdrawal periods, the therapeutic
			// class and the end-of-use date onto the project products named by the links; names,
			// dosage and the other columns are left alone. A link whose RepositoryConceptId is not
			// among repository.VeterinaryProducts contributes no row. The therapeutic class
			// written is the project id of the import-default link, or NULL when there is none,
			// and that NULL replaces the stored value.
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				// The join key is the link's DomainId and ConceptId as placed in the record, so
				// the update targets project products, not repository rows.
				const string commandText = @"
                        UPDATE v
                        SET   v.WithdrawalPeriod = t.WithdrawalPeriod
                            , v.ChineWithdrawalPeriod = t.ChineWithdrawalPeriod
                            , v.TherapeuticClassId = t.TherapeuticClassId
                            , v.EndUseDate = t.EndUseDate
                        FROM PO.VeterinaryProduct v
                            INNER JOIN @table t
                                ON t.DomainId = v.DomainId AND t.Id = v.Id ";

				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					// Note the argument order of this builder: links first, then the loaded
					// repository.
					cmd.Parameters.Add(CreateVeterinaryProductsSqlParameter(weakLinks, repository, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// UpdateStrongLinks
		/// </summary>
		public static BusinessResult UpdateStrongLinks(ImportRepositoryVeterinaryProductLoaded repository, List<ImportRepositoryConceptLink> strongLinks)
		{
			// Uses the same table as UpdateWeakLinks but overwrites nearly every descriptive
			// column. Any column left unset in a record, such as a product without DoseLevel or a
			// health unit factor without a matching link, arrives as NULL and replaces the project
			// value. FarmId, HealthReasonId and Visible are in the table but not in the SET list,
			// so the fixed Guid.Empty and false placed there never reach PO.VeterinaryProduct.
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    UPDATE v
                    SET   v.Name = t.name
                        , v.ShortName = t.shortName
                        , v.StartUseDate = t.startUseDate
                        , v.EndUseDate = t.endUseDate
                        , v.WithdrawalPeriod = t.withdrawalPeriod
                        , v.ChineWithdrawalPeriod = t.chineWithdrawalPeriod
                        , v.MarketingAuthorizationNo = t.marketingAuthorizationNo
                        , v.Comment = t.comment
                        , v.DoseLevel = t.doseLevel
                        , v.HealthUnitId = t.healthUnitId
                        , v.UnitFactorId = t.unitFactorId
                        , v.AdministrationRouteId = t.administrationRouteId
                        , v.Duration = t.duration
                        , v.MedicationInterval = t.medicationInterval
                        , v.TherapeuticClassId = t.therapeuticClassId
                    FROM PO.VeterinaryProduct v
                        INNER JOIN @table t
                            ON t.DomainId = v.DomainId AND t.Id = v.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateVeterinaryProductsSqlParameter(strongLinks, repository, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// UpdateOtherConceptLinks
		/// </summary>
		public static BusinessResult UpdateOtherConceptLinks(ImportRepositoryVeterinaryProductLoaded repository, List<ImportRepositoryConceptLink> links)
		{
			// Both arguments are dereferenced below, so they are checked before anything else
			// runs.
			Requires.NotNull(repository, "repository");
			Requires.NotNull(links, "links");

			var result = new BusinessResult();
			// Collects the ids of links that point at a product present in the loaded repository.
			// Because the match is on equality, each collected id equals that link's
			// RepositoryConceptId. Links with no match add nothing, and duplicate links add the
			// same id twice.
			var veterinaryProductIds = new List<Guid>();
			foreach (var link in links)
			{
				var veterinaryProduct = repository.VeterinaryProducts.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, link.RepositoryConceptId));
				if (veterinaryProduct != null)
				{
					veterinaryProductIds.Add(veterinaryProduct.Id);
				}
			}

			// When no link matches a repository product, no session is opened and the fresh result
			// is returned with no update made.
			if (veterinaryProductIds.IsNotNullOrEmpty())
			{
				//mise a jour du délai d'attente des protocoles sanitaires concernés
				using (var session = new PODataAccessSession(result))
				{
					// Accumulates, per health protocol id, the protocol veterinary products to
					// update across all links. Example: if the first link yields P1 → [a] and the
					// second yields P1 → [b] and P2 → [c], the dictionary ends as P1 → [a, b], P2
					// → [c].
					var updateWithdrawalPeriodVeterinaryProducts = new Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>();
					foreach (var link in links)
					{
						// Each link queries its own DomainId with the full id list, not only its
						// own id. Links sharing a DomainId repeat the same load and append their
						// protocol entries again under the same keys.
						var veterinaryProductsReImport = VeterinaryProductDal.LoadVeterinaryProducts(link.DomainId, veterinaryProductIds);
						result.Merge(veterinaryProductsReImport);

						// Starts as an empty result and is replaced only when the load succeeded
						// and returned products to check.
						var healthProtocolVeterinaryProductToUpdate = new BusinessResult<Dictionary<Guid, List<HealthProtocolVeterinaryProduct>>>();
						if (result.IsSuccess && veterinaryProductsReImport.Value.IsNotNullOrEmpty())
						{
							healthProtocolVeterinaryProductToUpdate = HealthProtocolDal.ComputeHealthProtocolVeterinaryProductToUpdate(link.DomainId, veterinaryProductsReImport.Value);
							result.Merge(healthProtocolVeterinaryProductToUpdate);

							if (result.IsSuccess && healthProtocolVeterinaryProductToUpdate.Value.IsNotNullOrEmpty())
							{
								// When a protocol id was already seen for an earlier link, its new
								// entries are appended to the existing list rather than replacing
								// it.
								foreach (var healthProtocolId in healthProtocolVeterinaryProductToUpdate.Value.Keys)
								{
									if (!updateWithdrawalPeriodVeterinaryProducts.ContainsKey(healthProtocolId))
										updateWithdrawalPeriodVeterinaryProducts.Add(healthProtocolId, new List<HealthProtocolVeterinaryProduct>());

									updateWithdrawalPeriodVeterinaryProducts[healthProtocolId].AddRange(healthProtocolVeterinaryProductToUpdate.Value[healthProtocolId]);
								}
							}
						}
					}

					//mise à jour du délai d'attente des protocoles sanitaires
					if (result.IsSuccess)
					{
						// The withdrawal-period update runs once, after every link has been
						// gathered, and only if the result still reports success after all the
						// merges; it receives both the links and the merged dictionary.
						var loadedHealthProtocols = HealthProtocolDal.UpdateWithdrawalPeriodVeterinaryProducts(links, updateWithdrawalPeriodVeterinaryProducts);
						result.Merge(loadedHealthProtocols);
					}

					if (result.IsSuccess)
					{
						// Complete is reached only if the whole chain of loads, computations and
						// updates kept the result successful.
						session.Complete();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// For each (DomainId, ConceptId) key, returns the project veterinary product together with
		/// the farm and farm group that own it. The inner joins drop keys with no product, no farm
		/// or no farm group, so the list can be shorter than the input. A key given twice yields
		/// its row twice.
		/// </summary>
		public static BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> conceptKeys)
		{
			var result = new BusinessResult<List<ImportUserConcept>>();
			result.Value = new List<ImportUserConcept>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT v.DomainId, v.Id, f.Id as FarmId, fg.Id as FarmGroupId, fg.Type
                    FROM @table t
	                    INNER JOIN PO.VeterinaryProduct v
		                    ON v.DomainId = t.DomainId AND v.Id = t.Value
	                    INNER JOIN PO.Farm f
		                    ON v.DomainId = f.DomainId AND v.FarmId = f.Id
	                    INNER JOIN PO.FarmGroup fg
		                    ON fg.DomainId = f.DomainId AND fg.Id = f.FarmGroupId ";

				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					// The table parameter is named "table" to match @table in the SQL, which reads
					// the concept id as t.Value. conceptKeys is enumerated once here, before the
					// command runs.
					var table = new DataAccessTableParameterDomainGuid("table");
					foreach (ConceptKey conceptKey in conceptKeys)
					{
						table.AddLine(conceptKey.DomainId, conceptKey.ConceptId);
					}
					cmd.Parameters.Add(table.CreateSqlParameter());

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(CreateUserConcept(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Same load pattern as LoadRepositoryVeterinaryProducts: Id, Code and ResourceId of each
		/// therapeutic class in the repository, with ResourceId mapped to NameResourceId.
		/// </summary>
		public static BusinessResult<List<ImportRepositoryTherapeuticClass>> LoadRepositoryTherapeuticClasses(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryTherapeuticClass>>();
			result.Value = new List<ImportRepositoryTherapeuticClass>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT t.Id, t.Code, t.ResourceId
                    FROM PO.RepositoryTherapeuticClass t
                    WHERE t.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(CreateRepositoryTherapeuticClass(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Returns the project concept links of the repository's therapeutic classes.
		/// PO.RepositoryProjectConceptLink also holds administration route links, so the join to
		/// PO.RepositoryTherapeuticClass keeps only rows whose RepositoryConceptId is a therapeutic
		/// class of this repository.
		/// </summary>
		internal static BusinessResult<List<ImportRepositoryProjectConceptLink>> LoadRepositoryTherapeuticClassLinks(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryProjectConceptLink>>();
			result.Value = new List<ImportRepositoryProjectConceptLink>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT l.ProjectConceptId, l.RepositoryConceptId, l.IsImportDefault, l.IsExportDefault
                    FROM PO.RepositoryProjectConceptLink l
                        INNER JOIN PO.RepositoryTherapeuticClass t 
                            ON t.RepositoryId = l.RepositoryId AND t.Id = l.RepositoryConceptId
                    WHERE t.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							// Unlike the product load, the loop tests IsSuccess on each row as
							// well, so it stops early if the result turns unsuccessful while
							// reading.
							while (dataReader.Read() && result.IsSuccess)
							{
								result.Value.Add(CreateRepositoryProjectConceptLink(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Same three-step delete as DeleteRepositoryVeterinaryProducts, except that the middle
		/// step clears PO.RepositoryProjectConceptLink instead of PO.RepositoryConceptLink.
		/// </summary>
		public static BusinessResult DeleteRepositoryTherapeuticClasses(Guid repositoryId, IEnumerable<Guid> therapeuticClassIds)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryProjectConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE tc
                FROM PO.RepositoryTherapeuticClass tc
                    INNER JOIN @table t 
                        ON tc.RepositoryId = t.RepositoryId
                        AND tc.Id = t.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, therapeuticClassIds, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts the classes under repositoryId. An empty or null list sends a null table value
		/// instead of records.
		/// </summary>
		public static BusinessResult AddRepositoryTherapeuticClasses(Guid repositoryId, IEnumerable<ImportRepositoryTherapeuticClass> therapeuticClasses)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        INSERT INTO PO.RepositoryTherapeuticClass(RepositoryId, Id, Code, ResourceId)
                        SELECT t.RepositoryId, t.Id, t.Code, t.ResourceId
                        FROM @table t ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					// This builder is shared with UpdateRepositoryTherapeuticClasses; every record
					// takes RepositoryId from the argument.
					cmd.Parameters.Add(CreateTableTherapeuticClassesSqlParameter(repositoryId, therapeuticClasses, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Only Code and ResourceId are rewritten, for classes whose (RepositoryId, Id) pair
		/// already exists; any other id matches nothing.
		/// </summary>
		public static BusinessResult UpdateRepositoryTherapeuticClasses(Guid repositoryId, IEnumerable<ImportRepositoryTherapeuticClass> therapeuticClasses)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        UPDATE r
                        SET   r.Code = t.Code
                            , r.ResourceId = t.ResourceId
                        FROM PO.RepositoryTherapeuticClass r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableTherapeuticClassesSqlParameter(repositoryId, therapeuticClasses, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		#region RepositoryAdministrationRoute

		/// <summary>
		/// Same load pattern as the therapeutic classes, reading PO.RepositoryAdministrationRoute.
		/// </summary>
		public static BusinessResult<List<ImportRepositoryAdministrationRoute>> LoadRepositoryAdministrationRoutes(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryAdministrationRoute>>();
			result.Value = new List<ImportRepositoryAdministrationRoute>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT a.Id, a.Code, a.ResourceId
                    FROM PO.RepositoryAdministrationRoute a
                    WHERE a.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(CreateRepositoryAdministrationRoute(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Same as LoadRepositoryTherapeuticClassLinks, but the join to
		/// PO.RepositoryAdministrationRoute keeps only the route links from the shared link table.
		/// </summary>
		internal static BusinessResult<List<ImportRepositoryProjectConceptLink>> LoadRepositoryAdministrationRouteLinks(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryProjectConceptLink>>();
			result.Value = new List<ImportRepositoryProjectConceptLink>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT l.ProjectConceptId, l.RepositoryConceptId, l.IsImportDefault, l.IsExportDefault
                    FROM PO.RepositoryProjectConceptLink l
                        INNER JOIN PO.RepositoryAdministrationRoute t 
                            ON t.RepositoryId = l.RepositoryId AND t.Id = l.RepositoryConceptId
                    WHERE t.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read() && result.IsSuccess)
							{
								result.Value.Add(CreateRepositoryProjectConceptLink(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Add project concept link from repository concept: IsImportDefault
		/// </summary>
		public static BusinessResult AddRepositoryProjectConceptLinks(Guid repositoryId, IEnumerable<ImportRepositoryProjectConceptLink> links)
		{
			// Inserts the links as given under repositoryId, whatever kind of concept each
			// RepositoryConceptId names. Therapeutic class and administration route links
			// therefore both go through this one method. ProjectConceptId is sent in a
			// one-character column of the table type.
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        INSERT INTO PO.RepositoryProjectConceptLink(RepositoryId, RepositoryConceptId, ProjectConceptId, IsImportDefault, IsExportDefault)
                        SELECT t.RepositoryId, t.RepositoryConceptId, t.ProjectConceptId, t.IsImportDefault, t.IsExportDefault
                        FROM @table t ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableTableRepositoryProjectConceptLinkSqlParameter(repositoryId, links, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Takes no id list: it clears every project concept link of the repository at once,
		/// therapeutic class and administration route links together.
		/// </summary>
		public static BusinessResult DeleteRepositoryProjectConceptLinks(Guid repositoryId)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        DELETE PO.RepositoryProjectConceptLink
                        WHERE RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Same three-step delete as for therapeutic classes, ending with
		/// PO.RepositoryAdministrationRoute.
		/// </summary>
		public static BusinessResult DeleteRepositoryAdministrationRoutes(Guid repositoryId, IEnumerable<Guid> administrationRouteIds)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryProjectConceptLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryConceptId = t.Id

                DELETE ar
                FROM PO.RepositoryAdministrationRoute ar
                    INNER JOIN @table t 
                        ON ar.RepositoryId = t.RepositoryId
                        AND ar.Id = t.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, administrationRouteIds, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts the routes under repositoryId using the route table type.
		/// </summary>
		public static BusinessResult AddRepositoryAdministrationRoutes(Guid repositoryId, IEnumerable<ImportRepositoryAdministrationRoute> administrationRoutes)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        INSERT INTO PO.RepositoryAdministrationRoute(RepositoryId, Id, Code, ResourceId)
                        SELECT t.RepositoryId, t.Id, t.Code, t.ResourceId
                        FROM @table t ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableAdministrationRoutesSqlParameter(repositoryId, administrationRoutes, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Only Code and ResourceId are rewritten, for routes already stored under repositoryId.
		/// </summary>
		public static BusinessResult UpdateRepositoryAdministrationRoutes(Guid repositoryId, IEnumerable<ImportRepositoryAdministrationRoute> administrationRoutes)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        UPDATE r
                        SET   r.Code = t.Code
                            , r.ResourceId = t.ResourceId
                        FROM PO.RepositoryAdministrationRoute r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableAdministrationRoutesSqlParameter(repositoryId, administrationRoutes, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		#endregion

		#region RepositoryHealthUnitFactor

		/// <summary>
		/// Same load pattern as the other concept kinds, reading PO.RepositoryHealthUnitFactor.
		/// </summary>
		public static BusinessResult<List<ImportRepositoryHealthUnitFactor>> LoadRepositoryHealthUnitFactors(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryHealthUnitFactor>>();
			result.Value = new List<ImportRepositoryHealthUnitFactor>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT u.Id, u.Code, u.ResourceId
                    FROM PO.RepositoryHealthUnitFactor u
                    WHERE u.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(CreateRepositoryHealthUnitFactor(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}


		/// <summary>
		/// PO.RepositoryHealthUnitFactorLink carries RepositoryId itself, so it is filtered
		/// directly without a join. Each row gives a project HealthUnitId, an optional UnitFactorId
		/// and the two default flags.
		/// </summary>
		internal static BusinessResult<List<ImportRepositoryHealthUnitFactorLink>> LoadRepositoryHealthUnitFactorLinks(Guid repositoryId)
		{
			var result = new BusinessResult<List<ImportRepositoryHealthUnitFactorLink>>();
			result.Value = new List<ImportRepositoryHealthUnitFactorLink>();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                    SELECT l.HealthUnitId, l.UnitFactorId, l.RepositoryHealthUnitFactorId, l.IsImportDefault, l.IsExportDefault
                    FROM PO.RepositoryHealthUnitFactorLink l
                    WHERE l.RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read() && result.IsSuccess)
							{
								result.Value.Add(CreateRepositoryHealthUnitFactorLink(dataReader));
							}
						}
					}
				}
				session.Complete();
			}
			return result;
		}

		/// <summary>
		/// Same three-step delete as for the other kinds, but factor links are matched on
		/// RepositoryHealthUnitFactorId rather than a generic concept id.
		/// </summary>
		public static BusinessResult DeleteRepositoryHealthUnitFactors(Guid repositoryId, IEnumerable<Guid> healthUnitFactorIds)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                DELETE l
                FROM PO.RepositoryLink l
                    INNER JOIN @table t 
                        ON  (l.RepositoryId1 = t.RepositoryId AND l.RepositoryConceptId1 = t.Id)
                            OR (l.RepositoryId2 = t.RepositoryId AND l.RepositoryConceptId2 = t.Id)

                DELETE l
                FROM PO.RepositoryHealthUnitFactorLink l
                    INNER JOIN @table t 
                        ON  l.RepositoryId = t.RepositoryId AND l.RepositoryHealthUnitFactorId = t.Id

                DELETE u
                FROM PO.RepositoryHealthUnitFactor u
                    INNER JOIN @table t 
                        ON u.RepositoryId = t.RepositoryId
                        AND u.Id = t.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableIdSqlParameter(repositoryId, healthUnitFactorIds, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts the factors under repositoryId using the health unit factor table type.
		/// </summary>
		public static BusinessResult AddRepositoryHealthUnitFactors(Guid repositoryId, IEnumerable<ImportRepositoryHealthUnitFactor> healthUnitFactors)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        INSERT INTO PO.RepositoryHealthUnitFactor(RepositoryId, Id, Code, ResourceId)
                        SELECT t.RepositoryId, t.Id, t.Code, t.ResourceId
                        FROM @table t ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableHealthUnitFactorsSqlParameter(repositoryId, healthUnitFactors, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Only Code and ResourceId are rewritten, for factors already stored under repositoryId.
		/// </summary>
		public static BusinessResult UpdateRepositoryHealthUnitFactors(Guid repositoryId, IEnumerable<ImportRepositoryHealthUnitFactor> healthUnitFactors)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        UPDATE r
                        SET   r.Code = t.Code
                            , r.ResourceId = t.ResourceId
                        FROM PO.RepositoryHealthUnitFactor r
                            INNER JOIN @table t
                                ON t.RepositoryId = r.RepositoryId AND t.Id = r.Id ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableHealthUnitFactorsSqlParameter(repositoryId, healthUnitFactors, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Inserts factor links under repositoryId. A link without UnitFactorId is stored with NULL
		/// there.
		/// </summary>
		public static BusinessResult AddRepositoryHealthUnitFactorLinks(Guid repositoryId, IEnumerable<ImportRepositoryHealthUnitFactorLink> links)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        INSERT INTO PO.RepositoryHealthUnitFactorLink(RepositoryId, RepositoryHealthUnitFactorId, HealthUnitId, UnitFactorId, IsImportDefault, IsExportDefault)
                        SELECT t.RepositoryId, t.RepositoryHealthUnitFactorId, t.HealthUnitId, t.UnitFactorId, t.IsImportDefault, t.IsExportDefault
                        FROM @table t ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.Parameters.Add(CreateTableTableRepositoryHealthUnitFactorLinkSqlParameter(repositoryId, links, "table"));
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Clears every health unit factor link of the repository in one statement.
		/// </summary>
		public static BusinessResult DeleteRepositoryHealthUnitFactorLinks(Guid repositoryId)
		{
			var result = new BusinessResult();
			using (var session = new PODataAccessSession(result))
			{
				const string commandText = @"
                        DELETE PO.RepositoryHealthUnitFactorLink
                        WHERE RepositoryId = @repositoryId ";
				using (DataAccessCommand cmd = session.CreateSqlCommand(commandText))
				{
					cmd.SetParam("repositoryId", repositoryId);
					cmd.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Maps one row of the LoadRepositoryVeterinaryProducts query. The selected RepositoryId
		/// column is not mapped. WithdrawalPeriod is read as a non-nullable int, while dates,
		/// ChineWithdrawalPeriod, DoseLevel and the three reference ids are read as nullable.
		/// </summary>
		private static ImportRepositoryVeterinaryProduct CreateRepositoryVeterinaryProduct(DataAccessReaderResult dataReader)
		{
			var repositoryVeterinaryProduct = new ImportRepositoryVeterinaryProduct
			{
				Id = dataReader.GetGuidValue("Id"),
				Code = dataReader.GetStringValue("Code"),
				Name = dataReader.GetStringValue("Name"),
				ShortName = dataReader.GetStringValue("ShortName"),
				LongName = dataReader.GetStringValue("LongName"),
				Comment = dataReader.GetStringValue("Comment"),
				StartUseDate = dataReader.GetNullableValue<DateTime>("StartUseDate"),
				EndUseDate = dataReader.GetNullableValue<DateTime>("EndUseDate"),
				WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod"),
				ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod"),
				MarketingAuthorizationNo = dataReader.GetStringValue("MarketingAuthorizationNo"),
				DoseLevel = dataReader.GetNullableValue<decimal>("DoseLevel"),
				HealthUnitFactorId = dataReader.GetNullableValue<Guid>("HealthUnitFactorId"),
				AdministrationRouteId = dataReader.GetNullableValue<Guid>("AdministrationRouteId"),
				TherapeuticClassId = dataReader.GetNullableValue<Guid>("TherapeuticClassId"),
			};
			// Duration and MedicationInterval are read as nullable short, matching the SmallInt
			// columns used when writing them back.
			var duration = dataReader.GetNullableValue<short>("Duration");
			repositoryVeterinaryProduct.Duration = duration;
			var medicationInterval = dataReader.GetNullableValue<short>("MedicationInterval");
			repositoryVeterinaryProduct.MedicationInterval = medicationInterval;
			repositoryVeterinaryProduct.InstructionLink = dataReader.GetStringValue("InstructionLink");
			return repositoryVeterinaryProduct;
		}

		/// <summary>
		/// The three concept mappers share this shape, and each puts the ResourceId column into
		/// NameResourceId.
		/// </summary>
		private static ImportRepositoryTherapeuticClass CreateRepositoryTherapeuticClass(DataAccessReaderResult dataReader)
		{
			return new ImportRepositoryTherapeuticClass
			{
				Id = dataReader.GetGuidValue("Id"),
				Code = dataReader.GetStringValue("Code"),
				NameResourceId = dataReader.GetStringValue("ResourceId"),
			};
		}

		private static ImportRepositoryAdministrationRoute CreateRepositoryAdministrationRoute(DataAccessReaderResult dataReader)
		{
			return new ImportRepositoryAdministrationRoute
			{
				Id = dataReader.GetGuidValue("Id"),
				Code = dataReader.GetStringValue("Code"),
				NameResourceId = dataReader.GetStringValue("ResourceId"),
			};
		}

		private static ImportRepositoryHealthUnitFactor CreateRepositoryHealthUnitFactor(DataAccessReaderResult dataReader)
		{
			return new ImportRepositoryHealthUnitFactor
			{
				Id = dataReader.GetGuidValue("Id"),
				Code = dataReader.GetStringValue("Code"),
				NameResourceId = dataReader.GetStringValue("ResourceId"),
			};
		}

		/// <summary>
		/// ProjectConceptId is read as a string; the writing builder declares it as one character.
		/// </summary>
		private static ImportRepositoryProjectConceptLink CreateRepositoryProjectConceptLink(DataAccessReaderResult dataReader)
		{
			return new ImportRepositoryProjectConceptLink
			{
				RepositoryConceptId = dataReader.GetGuidValue("RepositoryConceptId"),
				ProjectConceptId = dataReader.GetStringValue("ProjectConceptId"),
				IsImportDefault = dataReader.GetValue<bool>("IsImportDefault"),
				IsExportDefault = dataReader.GetValue<bool>("IsExportDefault"),
			};
		}

		/// <summary>
		/// HealthUnitId is a required short and UnitFactorId an optional one, matching the SmallInt
		/// columns of the link table type.
		/// </summary>
		private static ImportRepositoryHealthUnitFactorLink CreateRepositoryHealthUnitFactorLink(DataAccessReaderResult dataReader)
		{
			return new ImportRepositoryHealthUnitFactorLink
			{
				RepositoryHealthUnitFactorId = dataReader.GetGuidValue("RepositoryHealthUnitFactorId"),
				HealthUnitId = dataReader.GetValue<short>("HealthUnitId"),
				UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId"),
				IsImportDefault = dataReader.GetValue<bool>("IsImportDefault"),
				IsExportDefault = dataReader.GetValue<bool>("IsExportDefault"),
			};
		}

		/// <summary>
		/// Builds a [PO].[TypeTableRepositoryConceptKey] table with one (Id, RepositoryId) row per
		/// id, every row carrying the same repositoryId. SqlDataRecord fields are set by ordinal,
		/// so this metadata order, Id then RepositoryId, must follow the SQL type's column order,
		/// not the RepositoryId-first order of the other builders.
		/// </summary>
		private static SqlParameter CreateTableIdSqlParameter(Guid repositoryId, IEnumerable<Guid> ids, string parameterName)
		{
			// A name given without the @ prefix gets one: "table" becomes "@table", matching the
			// SQL, while "@table" is kept as is.
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryConceptKey]",
			};
			// SqlClient rejects a structured parameter whose record list is empty, so no ids gives
			// a null value rather than an empty list.
			if (!ids.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier), 
					};
				foreach (var id in ids)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, id);
					record.SetGuid(1, repositoryId);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Builds [PO].[TypeTableRepositoryTherapeuticClass] rows of (RepositoryId, Id, Code,
		/// ResourceId). The metadata limits Code to 10 characters and ResourceId to 100. Both
		/// strings are set on every record, unlike the optional strings of the product builder.
		/// </summary>
		private static SqlParameter CreateTableTherapeuticClassesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryTherapeuticClass> therapeuticClasses, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryTherapeuticClass]",
			};
			if (!therapeuticClasses.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
						new Microsoft.SqlServer.Server.SqlMetaData("ResourceId", SqlDbType.VarChar, 100),
					};
				foreach (var therapeuticClass in therapeuticClasses)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, repositoryId);
					record.SetGuid(1, therapeuticClass.Id);
					record.SetString(2, therapeuticClass.Code);
					record.SetString(3, therapeuticClass.NameResourceId);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Same layout and rules as the therapeutic class builder, under the
		/// [PO].[TypeTableRepositoryAdministrationRoute] type name.
		/// </summary>
		private static SqlParameter CreateTableAdministrationRoutesSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryAdministrationRoute> administrationRoutes, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryAdministrationRoute]",
			};
			if (!administrationRoutes.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
						new Microsoft.SqlServer.Server.SqlMetaData("ResourceId", SqlDbType.VarChar, 100),
					};
				foreach (var administrationRoute in administrationRoutes)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, repositoryId);
					record.SetGuid(1, administrationRoute.Id);
					record.SetString(2, administrationRoute.Code);
					record.SetString(3, administrationRoute.NameResourceId);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Same layout and rules again, under the [PO].[TypeTableRepositoryHealthUnitFactor] type
		/// name.
		/// </summary>
		private static SqlParameter CreateTableHealthUnitFactorsSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryHealthUnitFactor> units, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryHealthUnitFactor]",
			};
			if (!units.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
						new Microsoft.SqlServer.Server.SqlMetaData("ResourceId", SqlDbType.VarChar, 100),
					};
				foreach (var unit in units)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, repositoryId);
					record.SetGuid(1, unit.Id);
					record.SetString(2, unit.Code);
					record.SetString(3, unit.NameResourceId);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Builds one record per product in the column order of
		/// [PO].[TypeTableRepositoryVeterinaryProduct]; the ordinals 0 to 18 below must stay in
		/// step with the metadata array. Fields left unset stay NULL in the record, so null or
		/// empty optional strings and missing dates, numbers and ids all reach the database as
		/// NULL.
		/// </summary>
		private static SqlParameter CreateRepositoryVeterinaryProductsSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryVeterinaryProduct> veterinaryProducts, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryVeterinaryProduct]",
			};
			if (!veterinaryProducts.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Code", SqlDbType.NVarChar, 10),
						new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 200),
						new Microsoft.SqlServer.Server.SqlMetaData("ShortName", SqlDbType.NVarChar, 10),
						new Microsoft.SqlServer.Server.SqlMetaData("LongName", SqlDbType.NVarChar, 200),
						new Microsoft.SqlServer.Server.SqlMetaData("StartUseDate", SqlDbType.Date),
						new Microsoft.SqlServer.Server.SqlMetaData("EndUseDate", SqlDbType.Date),
						new Microsoft.SqlServer.Server.SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
						new Microsoft.SqlServer.Server.SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
						new Microsoft.SqlServer.Server.SqlMetaData("MarketingAuthorizationNo", SqlDbType.NVarChar, 30),
						new Microsoft.SqlServer.Server.SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4),
						new Microsoft.SqlServer.Server.SqlMetaData("Duration", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("InstructionLink", SqlDbType.NVarChar, 500),
						new Microsoft.SqlServer.Server.SqlMetaData("Comment", SqlDbType.NVarChar, 200),
						new Microsoft.SqlServer.Server.SqlMetaData("HealthUnitFactorId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("TherapeuticClassId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("AdministrationRouteId", SqlDbType.UniqueIdentifier),
					};
				foreach (var veterinaryProduct in veterinaryProducts)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, repositoryId);
					record.SetGuid(1, veterinaryProduct.Id);
					// An empty Code is treated like a null one and left unset, so "" is stored as
					// NULL; the same holds for the other optional strings below.
					if (!veterinaryProduct.Code.IsNullOrEmpty()) record.SetString(2, veterinaryProduct.Code);
					// Name is set on every record, without the empty check the other strings get.
					record.SetString(3, veterinaryProduct.Name);
					if (!veterinaryProduct.ShortName.IsNullOrEmpty()) record.SetString(4, veterinaryProduct.ShortName);
					if (!veterinaryProduct.LongName.IsNullOrEmpty()) record.SetString(5, veterinaryProduct.LongName);
					if (veterinaryProduct.StartUseDate.HasValue)
						record.SetDateTime(6, veterinaryProduct.StartUseDate.Value);
					if (veterinaryProduct.EndUseDate.HasValue)
						record.SetDateTime(7, veterinaryProduct.EndUseDate.Value);
					// WithdrawalPeriod is always set, so it is never sent as NULL.
					record.SetInt32(8, veterinaryProduct.WithdrawalPeriod);
					if (veterinaryProduct.ChineWithdrawalPeriod.HasValue)
						record.SetInt32(9, veterinaryProduct.ChineWithdrawalPeriod.Value);
					if (!veterinaryProduct.MarketingAuthorizationNo.IsNullOrEmpty()) record.SetString(10, veterinaryProduct.MarketingAuthorizationNo);
					if (veterinaryProduct.DoseLevel.HasValue)
						record.SetDecimal(11, veterinaryProduct.DoseLevel.Value);
					// Duration and MedicationInterval are cast to short to fit the SmallInt
					// columns.
					if (veterinaryProduct.Duration.HasValue)
						record.SetInt16(12, (short)veterinaryProduct.Duration.Value);
					if (veterinaryProduct.MedicationInterval.HasValue)
						record.SetInt16(13, (short)veterinaryProduct.MedicationInterval.Value);
					if (!veterinaryProduct.InstructionLink.IsNullOrEmpty()) record.SetString(14, veterinaryProduct.InstructionLink);
					if (!veterinaryProduct.Comment.IsNullOrEmpty()) record.SetString(15, veterinaryProduct.Comment);
					// Each reference id is set only when GuidHelper.IsNullOrEmpty reports a usable
					// value; otherwise the column stays NULL.
					if (!GuidHelper.IsNullOrEmpty(veterinaryProduct.HealthUnitFactorId))
						record.SetGuid(16, veterinaryProduct.HealthUnitFactorId.Value);
					if (!GuidHelper.IsNullOrEmpty(veterinaryProduct.TherapeuticClassId))
						record.SetGuid(17, veterinaryProduct.TherapeuticClassId.Value);
					if (!GuidHelper.IsNullOrEmpty(veterinaryProduct.AdministrationRouteId))
						record.SetGuid(18, veterinaryProduct.AdministrationRouteId.Value);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Turns links into [PO].[TypeTableVeterinaryProduct] rows describing the project products
		/// to overwrite. The key is the link's DomainId and ConceptId, and the values come from the
		/// repository product whose Id equals the link's RepositoryConceptId. Coded concepts are
		/// translated into project ids through the repository's loaded link lists. Links without a
		/// matching product are skipped, and when none match the parameter value becomes null.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static SqlParameter CreateVeterinaryProductsSqlParameter(IEnumerable<ImportRepositoryConceptLink> links, ImportRepositoryVeterinaryProductLoaded repository, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableVeterinaryProduct]",
			};
			if (!links.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				// Column 3, HealthReasonId, is never set below, so it always goes as NULL.
				// AdministrationRouteId and TherapeuticClassId are one-character project codes
				// here, not Guids.
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
						new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("FarmId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("HealthReasonId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("Name", SqlDbType.NVarChar, 200),
						new Microsoft.SqlServer.Server.SqlMetaData("ShortName", SqlDbType.NVarChar, 10),
						new Microsoft.SqlServer.Server.SqlMetaData("Visible", SqlDbType.Bit),
						new Microsoft.SqlServer.Server.SqlMetaData("StartUseDate", SqlDbType.Date),
						new Microsoft.SqlServer.Server.SqlMetaData("EndUseDate", SqlDbType.Date),
						new Microsoft.SqlServer.Server.SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
						new Microsoft.SqlServer.Server.SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
						new Microsoft.SqlServer.Server.SqlMetaData("MarketingAuthorizationNo", SqlDbType.NVarChar, 30),
						new Microsoft.SqlServer.Server.SqlMetaData("Comment", SqlDbType.NVarChar, 200),
						new Microsoft.SqlServer.Server.SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4),
						new Microsoft.SqlServer.Server.SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("AdministrationRouteId", SqlDbType.NVarChar, 1),
						new Microsoft.SqlServer.Server.SqlMetaData("Duration", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("TherapeuticClassId", SqlDbType.NVarChar, 1),
					};
				foreach (var link in links)
				{
					// A linear search per link using GuidHelper.IsEqual; with n links and m
					// products this takes up to n·m comparisons.
					var veterinaryProduct = repository.VeterinaryProducts.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, link.RepositoryConceptId));
					if (veterinaryProduct != null)
					{
						var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
						record.SetInt32(0, link.DomainId);
						// ConceptId, not RepositoryConceptId, is the key, so the row points at the
						// project product in the link's domain.
						record.SetGuid(1, link.ConceptId);
						record.SetGuid(2, Guid.Empty);//Is already provide in FarmMap
						if (!veterinaryProduct.Name.IsNullOrEmpty()) record.SetString(4, veterinaryProduct.Name);
						if (!veterinaryProduct.ShortName.IsNullOrEmpty()) record.SetString(5, veterinaryProduct.ShortName);
						record.SetBoolean(6, false);//Is already provide in FarmMap if visible == false
						if (veterinaryProduct.StartUseDate.HasValue)
							record.SetDateTime(7, veterinaryProduct.StartUseDate.Value);
						if (veterinaryProduct.EndUseDate.HasValue)
							record.SetDateTime(8, veterinaryProduct.EndUseDate.Value);
						record.SetInt32(9, veterinaryProduct.WithdrawalPeriod);
						if (veterinaryProduct.ChineWithdrawalPeriod.HasValue)
							record.SetInt32(10, veterinaryProduct.ChineWithdrawalPeriod.Value);
						if (!veterinaryProduct.MarketingAuthorizationNo.IsNullOrEmpty()) record.SetString(11, veterinaryProduct.MarketingAuthorizationNo);
						if (!veterinaryProduct.Comment.IsNullOrEmpty()) record.SetString(12, veterinaryProduct.Comment);
						if (veterinaryProduct.DoseLevel.HasValue)
							record.SetDecimal(13, veterinaryProduct.DoseLevel.Value);

						// The first link whose RepositoryHealthUnitFactorId matches is used, with
						// no IsImportDefault filter, unlike the two lookups below. When none
						// matches, HealthUnitId and UnitFactorId stay NULL.
						if (veterinaryProduct.HealthUnitFactorId.HasValue)
						{
							var healthUnitFactorLink = repository.HealthUnitFactorLinks.FirstOrDefault(item => GuidHelper.IsEqual(item.RepositoryHealthUnitFactorId, veterinaryProduct.HealthUnitFactorId));
							if (healthUnitFactorLink != null)
							{
								record.SetInt16(14, healthUnitFactorLink.HealthUnitId);
								if (healthUnitFactorLink.UnitFactorId.HasValue)
									record.SetInt16(15, healthUnitFactorLink.UnitFactorId.Value);
							}
						}
						if (veterinaryProduct.AdministrationRouteId.HasValue)
						{
							// Only an import-default link counts. Example: links (route A → "X",
							// not default) and (route A → "Y", default) give "Y". With no default
							// link, column 16 stays NULL.
							var administrationRouteLink = repository.AdministrationRouteLinks.FirstOrDefault(item =>
								GuidHelper.IsEqual(item.RepositoryConceptId, veterinaryProduct.AdministrationRouteId)
								&& item.IsImportDefault);
							if (administrationRouteLink != null)
							{
								record.SetString(16, administrationRouteLink.ProjectConceptId);
							}
						}
						if (veterinaryProduct.Duration.HasValue)
							record.SetInt16(17, (short)veterinaryProduct.Duration.Value);
						if (veterinaryProduct.MedicationInterval.HasValue)
							record.SetInt16(18, (short)veterinaryProduct.MedicationInterval.Value);
						if (veterinaryProduct.TherapeuticClassId.HasValue)
						{
							// Same import-default rule as for the route: a class with no
							// import-default link leaves column 19 NULL.
							var therapeuticClassLink = repository.TherapeuticClassLinks.FirstOrDefault(item =>
								GuidHelper.IsEqual(item.RepositoryConceptId, veterinaryProduct.TherapeuticClassId)
								&& item.IsImportDefault);
							if (therapeuticClassLink != null)
							{
								record.SetString(19, therapeuticClassLink.ProjectConceptId);
							}
						}
						records.Add(record);
					}
				}
				// records can be empty even though links was not, when no link matched a product,
				// so the empty-list rule for structured parameters applies here too.
				sqlParameter.Value = records.IsNullOrEmpty() ? null : records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Turns each link so that columns 0 and 1 hold the end belonging to repositoryId and
		/// columns 2 and 3 the other end. A link whose first end is not repositoryId is swapped,
		/// even if neither end is repositoryId.
		/// </summary>
		internal static SqlParameter CreateTableRepositoryLinkSqlParameter(Guid repositoryId, List<ImportRepositoryLink> links, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryLink]",
			};
			if (!links.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId1", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId1", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId2", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId2", SqlDbType.UniqueIdentifier),
					};
				foreach (var link in links)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					// Example: with repositoryId R1, (R1, a, R2, b) is kept as is, while (R2, b,
					// R1, a) is written as (R1, a, R2, b).
					if (GuidHelper.IsEqual(link.RepositoryId1, repositoryId))
					{
						record.SetGuid(0, link.RepositoryId1);
						record.SetGuid(1, link.RepositoryConceptId1);
						record.SetGuid(2, link.RepositoryId2);
						record.SetGuid(3, link.RepositoryConceptId2);
					}
					else
					{
						record.SetGuid(0, link.RepositoryId2);
						record.SetGuid(1, link.RepositoryConceptId2);
						record.SetGuid(2, link.RepositoryId1);
						record.SetGuid(3, link.RepositoryConceptId1);
					}
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Builds [PO].[TypeTableRepositoryProjectConceptLink] rows. RepositoryId comes from the
		/// argument for every link, ProjectConceptId is declared as one character, and both flags
		/// are always set.
		/// </summary>
		private static SqlParameter CreateTableTableRepositoryProjectConceptLinkSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryProjectConceptLink> links, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryProjectConceptLink]",
			};
			if (!links.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryConceptId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("ProjectConceptId", SqlDbType.Char, 1),
						new Microsoft.SqlServer.Server.SqlMetaData("IsImportDefault", SqlDbType.Bit),
						new Microsoft.SqlServer.Server.SqlMetaData("IsExportDefault", SqlDbType.Bit),
					};
				foreach (var link in links)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, repositoryId);
					record.SetGuid(1, link.RepositoryConceptId);
					record.SetString(2, link.ProjectConceptId);
					record.SetBoolean(3, link.IsImportDefault);
					record.SetBoolean(4, link.IsExportDefault);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Builds [PO].[TypeTableRepositoryHealthUnitFactorLink] rows. UnitFactorId is the only
		/// optional column, while HealthUnitId and the two default flags are always set.
		/// </summary>
		private static SqlParameter CreateTableTableRepositoryHealthUnitFactorLinkSqlParameter(Guid repositoryId, IEnumerable<ImportRepositoryHealthUnitFactorLink> links, string parameterName)
		{
			var nameId = parameterName;
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				nameId = "@" + parameterName;
			}
			var sqlParameter = new SqlParameter(
				nameId,
				SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableRepositoryHealthUnitFactorLink]",
			};
			if (!links.IsNullOrEmpty())
			{
				var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
				var metaData = new Microsoft.SqlServer.Server.SqlMetaData[]
					{
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("RepositoryHealthUnitFactorId", SqlDbType.UniqueIdentifier),
						new Microsoft.SqlServer.Server.SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
						new Microsoft.SqlServer.Server.SqlMetaData("IsImportDefault", SqlDbType.Bit),
						new Microsoft.SqlServer.Server.SqlMetaData("IsExportDefault", SqlDbType.Bit),
					};
				foreach (var link in links)
				{
					var record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);
					record.SetGuid(0, repositoryId);
					record.SetGuid(1, link.RepositoryHealthUnitFactorId);
					record.SetInt16(2, link.HealthUnitId);
					if (link.UnitFactorId.HasValue)
						record.SetInt16(3, link.UnitFactorId.Value);
					record.SetBoolean(4, link.IsImportDefault);
					record.SetBoolean(5, link.IsExportDefault);
					records.Add(record);
				}
				sqlParameter.Value = records;
			}
			else
				sqlParameter.Value = null;
			return sqlParameter;
		}

		/// <summary>
		/// Maps one LoadUserConcepts row. The concept id is read from the Id column, and the farm
		/// group's integer Type is converted to FarmGroupType with GetValueOfEnum.
		/// </summary>
		internal static ImportUserConcept CreateUserConcept(DataAccessReaderResult dataReader)
		{
			return new ImportUserConcept
			{
				DomainId = dataReader.GetValue<int>("DomainId"),
				ConceptId = dataReader.GetGuidValue("Id"),
				FarmId = dataReader.GetGuidValue("FarmId"),
				FarmGroupId = dataReader.GetGuidValue("FarmGroupId"),
				FarmGroupKind = dataReader.GetValue<int>("Type").GetValueOfEnum<FarmGroupType>(),
			};
		}
	}
}
