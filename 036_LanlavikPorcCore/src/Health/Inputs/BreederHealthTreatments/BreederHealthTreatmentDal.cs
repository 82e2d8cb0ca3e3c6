/*
 * Reads and writes rows of the PO.BreederHealthTreatment table for one domain, pairing each
 * treatment with the breeder's presence data and, for females, with the batch the sow belonged to
 * on the treatment date. Searches build SQL text from the filter's optional fields, pass id lists
 * as table-valued parameters, and map each reader row through two private factory methods. Female
 * batch ids are resolved afterwards by LoadBreederHealthTreatmentBatchId from each sow's dated
 * breeding events. Every method opens a PODataAccessSession over its BusinessResult and merges
 * nested loads into it, and several call Complete only while the result is still successful.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;

#endregion

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
	/// <summary>
	/// Classe "PO.BreederHealthTreatment" DAL (Data Access Layer)
	/// </summary>
	internal static class BreederHealthTreatmentDal
	{
		#region Search

		/// <summary>
		/// Charger la liste des traitements.
		/// </summary>
		public static BusinessResult<BreederHealthTreatmentLoaded> LoadBreederHealthTreatments(Int32 domainId, Guid productionUnitId, HealthTreatmentFilter filter, BreederHealthTreatmentPart part)
		{
			// The result carries this container from the start, so a caller gets whatever was
			// gathered so far even when a later step adds an error.
			BreederHealthTreatmentLoaded loaded = new BreederHealthTreatmentLoaded();
			BusinessResult<BreederHealthTreatmentLoaded> result = new BusinessResult<BreederHealthTreatmentLoaded>();
			result.Value = loaded;

			// NOTE : la recherche sur le champ "filter.EndDate" est volontairement omise pour l'instant.
			// Cette notion est purement calculée à partir de la date de traitement et de la durée du traitement, alors qu'on souhaiterait la stocker en base.
			// De plus, le besoin métier exclu cette notion de la date du traitement mensualisé, donc un calcul et un cast en base n'est pas envisageable.

			// On récupère les identifiants des truies si la recherche s'effectue à partir d'un lot.
			List<Guid> breederIds = new List<Guid>();
			// Batch filtering goes through the breeders of the batch only when the Treatment part
			// is asked for; the same condition is repeated below to choose the join, the
			// production unit clause and the parameters, so all these places must change together.
			if (filter.BatchId.HasValue && part.HasFlag(BreederHealthTreatmentPart.Treatment))
			{
				// Merging keeps any load error in the result; on error breederIds stays empty and
				// the whole query block below is skipped.
				BusinessResult<List<Guid>> breederIdsResult = BreederDAL.LoadBreederIdsFromBatch(domainId, filter.BatchId.Value);
				result.Merge(breederIdsResult);
				if (result.IsSuccess)
				{
					breederIds = breederIdsResult.Value;
				}
			}

			if (result.IsSuccess)
			{
				// The session is built over result, and Complete is called at the end only while
				// result is still successful.
				using (PODataAccessSession session = new PODataAccessSession(result))
				{
					// Init.
					HashSet<SowHealthTreatmentKey> sowHealthTreatmentKeys = new HashSet<SowHealthTreatmentKey>();
					// Breeder presence entities keyed by breeder id; one is built from the first
					// row seen for each breeder and later used to fill loaded.Breeders for the
					// treatments that survive filtering.
					Dictionary<Guid, HealthTreatmentBreeder> bred = new Dictionary<Guid, HealthTreatmentBreeder>();

					// The select brings the treatment columns together with the breeder, its
					// register number, its Livestock row and the last event of its last parity, so
					// one reader row feeds both factory methods.
					string sql = @"
                        SELECT bht.Id, bht.BreederId, bht.OperatorThirdId, bht.PrescriberThirdId, bht.HealthReasonId, bht.VeterinaryProductId
                             , bht.TreatmentDate, bht.WithdrawalPeriod, bht.ChineWithdrawalPeriod, bht.Comment, bht.DoseLevel, bht.HealthUnitId, bht.UnitFactorId
                             , bht.AdministrationRouteId, bht.Duration, bht.MedicationInterval, bht.PrescriptionNo, bht.TreatmentKind, bht.TreatmentNature
                             , b.Sex, b.AdditionalNo, b.SpecificNo, b.BreedId, pub.RegisterNo, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate    
                             , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                             , be.Kind AS LastEventLastParityKind
                             , be.Nature AS LastEventLastParityNature
                             , be.Parity AS LastEventLastParityParity
                        FROM PO.BreederHealthTreatment bht ";

					if (filter.BatchId.HasValue && part.HasFlag(BreederHealthTreatmentPart.Treatment))
					{
						// In batch mode the table parameter restricts rows to the batch's
						// breeders, and its DomainId and ProductionUnitId columns carry the
						// production unit constraint that the WHERE clause leaves out in this
						// mode.
						sql += @"INNER JOIN @tableIds t ON bht.DomainId = t.DomainId AND bht.ProductionUnitId = t.ProductionUnitId AND bht.BreederId = t.Id ";
					}

					// Inner joins drop treatments that have no matching Livestock,
					// ProductionUnitBreeder or Breeder row; the breeding event is a left join, so
					// breeders without a last event still appear, with null event columns.
					sql += @" 
                        INNER JOIN PO.Livestock l
                          ON l.DomainId = bht.DomainId AND l.ProductionUnitId = bht.ProductionUnitId AND l.BreederId = bht.BreederId
                        INNER JOIN PO.ProductionUnitBreeder pub
                          ON pub.DomainId = l.DomainId AND pub.ProductionUnitId = l.ProductionUnitId AND pub.BreederId = l.BreederId
                        INNER JOIN PO.Breeder b
                          ON pub.DomainId = b.DomainId AND pub.BreederId = b.Id
                        LEFT JOIN PO.BreedingEvent be 
                          ON be.DomainId = l.DomainId AND be.BreederId = l.BreederId AND be.Id = l.LastEventLastParityId 
                    WHERE bht.DomainId = @domainId ";

					// Outside batch mode the production unit is filtered directly here, matching
					// the productionUnitId parameter that is set below only in that case.
					if (!(filter.BatchId.HasValue && part.HasFlag(BreederHealthTreatmentPart.Treatment)))
					{
						sql += @"AND bht.ProductionUnitId = @productionUnitId ";
					}

					// Each optional filter adds its clause only when it has a value; the
					// parameters for absent filters are still set below even though no clause
					// refers to them.
					if (filter.DateFrom.HasValue)
					{
						sql += @"AND bht.TreatmentDate >= @firstDate ";
					}

					if (filter.DateTo.HasValue)
					{
						sql += @"AND bht.TreatmentDate <= @lastDate ";
					}

					if (filter.HealthReasonId.HasValue)
					{
						sql += @"AND bht.HealthReasonId = @healthReasonId ";
					}

					if (filter.VeterinaryProductId.HasValue)
					{
						sql += @"AND bht.VeterinaryProductId = @veterinaryProductId ";
					}

					// A null or empty register number adds no clause; when present the match is
					// exact, not a prefix as in LoadBreederHealthTreatmentBreeders.
					if (!string.IsNullOrEmpty(filter.RegisterNo))
					{
						sql += @"AND pub.RegisterNo = @registerNo ";
					}

					// Ordonne par date de début de traitement
					sql += @"ORDER BY bht.TreatmentDate DESC, pub.RegisterNo, bht.HealthReasonId, bht.VeterinaryProductId ";

					// Init.
					BreederHealthTreatment treatment;
					using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
					{
						// The join above reads DomainId, ProductionUnitId and Id from this table,
						// which is built from the same three inputs: domain, production unit and
						// the batch's breeder ids.
						if (filter.BatchId.HasValue && part.HasFlag(BreederHealthTreatmentPart.Treatment))
						{
							// Alimentation de la table des identifiants de la requete.
							cmd.Parameters.Add(
								POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
									productionUnitId,
									breederIds,
									"tableIds"));
						}
						else
						{
							cmd.SetParam("productionUnitId", productionUnitId);
						}

						cmd.SetParam("domainId", domainId);
						cmd.SetParam("firstDate", filter.DateFrom);
						cmd.SetParam("lastDate", filter.DateTo);
						cmd.SetParam("healthReasonId", filter.HealthReasonId);
						cmd.SetParam("veterinaryProductId", filter.VeterinaryProductId);
						// An empty register number is sent as null, the same as a missing one.
						cmd.SetParam("registerNo", string.IsNullOrEmpty(filter.RegisterNo) ? null : filter.RegisterNo);

						using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									// Each row becomes a treatment first; its Sex then drives the
									// filters and the key collection below.
									treatment = CreateBreederHealthTreatmentEntity(dataReader);

									// With a batch filter, male treatments are dropped before
									// anything is recorded for them, since only females get a
									// batch id later; for example a batch search returning one
									// male row and two female rows keeps the two female rows.
									if (filter.BatchId.HasValue && treatment.Sex == Sex.Male)
									{
										continue;
									}

									loaded.Treatments.Add(treatment);

									// Only the first row of each breeder builds its presence
									// entity; filter.Today must have a value here, and it is the
									// reference date that decides whether the breeder's output is
									// shown.
									if (!bred.ContainsKey(treatment.BreederId.Value))
									{
										bred.Add(treatment.BreederId.Value,
											CreateBreederHealthTreatmentBreederEntity(dataReader,
												productionUnitId,
												filter.Today.Value));
									}

									// Keys are collected only when the Treatment part is asked
									// for, because batch ids are resolved below only in that case.
									if (treatment.Sex == Sex.Female && part.HasFlag(BreederHealthTreatmentPart.Treatment))
									{
										// On fait du ménage pour ne pas dupliquer la recherche des lots origines (REQ #35054).
										SowHealthTreatmentKey key = new SowHealthTreatmentKey
										{
											SowId = treatment.BreederId.Value,
											TreatmentDate = treatment.TreatmentDate.Value,
										};

										// The set keeps one key per sow and treatment date, as
										// judged by the key type's equality, so several products
										// given to one sow on one day need a single batch lookup.
										if (!sowHealthTreatmentKeys.Contains(key))
										{
											sowHealthTreatmentKeys.Add(key);
										}
									}
								}
							}
						}
					}

					// Without the Treatment part, BatchId stays as the factory left it and the
					// batch filter below is not applied either.
					if (result.IsSuccess && part.HasFlag(BreederHealthTreatmentPart.Treatment))
					{
						// On recherche les lots origines des truies.
						BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>> loadBatchIdsResult =
							LoadBreederHealthTreatmentBatchId(domainId,
								productionUnitId,
								sowHealthTreatmentKeys.ToList());
						result.Merge(loadBatchIdsResult);

						// On force le champ BatchId sur chacun des traitements
						if (result.IsSuccess)
						{
							foreach (BreederHealthTreatment item in loaded.Treatments)
							{
								if (item.Sex == Sex.Female)
								{
									SowHealthTreatmentKey key = new SowHealthTreatmentKey
									{
										SowId = item.BreederId.Value,
										TreatmentDate = item.TreatmentDate.Value,
									};

									// Every female treatment in the list had its key collected
									// above, and the lookup returns an entry for each distinct
									// key, so the indexer finds the key; the value is null when no
									// batch was found for that date.
									item.BatchId = loadBatchIdsResult.Value[key];
								}
							}
						}

						// Si on filtre sur un lot, alors on retire les traitements de truie qui n'appartiennent pas au lot.
						//      En fait, les traitements de truies sont candidats au filtre s'il y a un lot d'origine.
						if (result.IsSuccess)
						{
							// Treatments whose resolved BatchId does not match the filter batch
							// per GuidHelper.IsEqual are removed; males are already gone at this
							// point, so only sow treatments are judged here.
							if (filter.BatchId.HasValue)
							{
								loaded.Treatments.RemoveAll(trt => !GuidHelper.IsEqual(trt.BatchId, filter.BatchId));
							}
						}
					}

					// Breeders are listed once each, and only those that still have a treatment,
					// so a breeder whose treatments were all filtered out is not returned.
					if (result.IsSuccess)
					{
						// On alimente la liste des cheptels correspondant aux traitements retenus.
						foreach (Guid? breederId in loaded.Treatments.Select(trt => trt.BreederId).Distinct())
						{
							// L'identifiant est non-null, sinon il existe un bug dans l'implémentation.
							Guid pathObjectId = breederId.Value;
							// bred has an entry for every breeder left in Treatments, because an
							// entry was added for each kept row and the later steps only remove
							// treatments.
							loaded.Breeders.Add(bred[pathObjectId]);
						}
					}

					if (result.IsSuccess)
					{
						// Reached only when the query, the batch resolution and the filtering all
						// succeeded.
						session.Complete();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Charge la liste des traitement avec les ids données
		/// </summary>
		/// <param name="domainId">Identifiant du domaine</param>
		/// <param name="breederHealthTreatmentIds">liste des identifiants de traitements</param>
		/// <returns>liste des traitements avec les ids données</returns>
		public static BusinessResult<List<BreederHealthTreatment>> LoadBreederHealthTreatments(Int32 domainId, Guid productionUnitId, IEnumerable<Guid> breederHealthTreatmentIds)
		{
			// The list is attached to the result before loading, so rows read so far stay visible
			// to the caller even if batch resolution fails.
			List<BreederHealthTreatment> treatments = new List<BreederHealthTreatment>();
			BusinessResult<List<BreederHealthTreatment>> result = new BusinessResult<List<BreederHealthTreatment>>()
			{
				Value = treatments
			};

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// Unlike the search, this list is not deduplicated;
				// LoadBreederHealthTreatmentBatchId removes duplicate keys itself.
				List<SowHealthTreatmentKey> sowHealthTreatmentKeys = new List<SowHealthTreatmentKey>();
				BreederHealthTreatment treatment = new BreederHealthTreatment();

				// Rows are selected through the id table joined on DomainId and Id only, so the
				// production unit plays no part in which treatments are read and unknown ids
				// simply give no row; productionUnitId only affects batch resolution below.
				string sql = @"
                    SELECT bht.Id, bht.BreederId, bht.OperatorThirdId, bht.PrescriberThirdId, bht.HealthReasonId, bht.VeterinaryProductId
                         , bht.TreatmentDate, bht.WithdrawalPeriod, bht.ChineWithdrawalPeriod, bht.Comment, bht.DoseLevel, bht.HealthUnitId, bht.UnitFactorId
                         , bht.AdministrationRouteId, bht.Duration, bht.MedicationInterval, bht.PrescriptionNo, bht.TreatmentKind, bht.TreatmentNature
                         , b.Sex, b.AdditionalNo, pub.RegisterNo, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate    
                         , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                         , be.Kind AS LastEventLastParityKind
                         , be.Nature AS LastEventLastParityNature
                         , be.Parity AS LastEventLastParityParity
                    FROM @tableIds t
                    INNER JOIN PO.BreederHealthTreatment bht
                      ON t.DomainId = bht.DomainId AND t.Id = bht.Id
                    INNER JOIN PO.Livestock l
                      ON l.DomainId = bht.DomainId AND l.ProductionUnitId = bht.ProductionUnitId AND l.BreederId = bht.BreederId
                    INNER JOIN PO.ProductionUnitBreeder pub
                      ON pub.DomainId = l.DomainId AND pub.ProductionUnitId = l.ProductionUnitId AND pub.BreederId = l.BreederId
                    INNER JOIN PO.Breeder b
                      ON pub.DomainId = b.DomainId AND pub.BreederId = b.Id
                    LEFT JOIN PO.BreedingEvent be 
                      ON be.DomainId = l.DomainId AND be.BreederId = l.BreederId AND be.Id = l.LastEventLastParityId					
                    ORDER BY bht.TreatmentDate DESC, pub.RegisterNo, bht.HealthReasonId, bht.VeterinaryProductId ";

				// Init.
				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.SetParam("domainId", domainId);
					// Alimentation de la table des identifiants de la requete.
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederHealthTreatmentIds, "tableIds"));

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						while (dataReader.Read())
						{
							treatment = CreateBreederHealthTreatmentEntity(dataReader);

							treatments.Add(treatment);

							// Keys are collected for any sex other than Male, which covers every
							// Female treatment that receives a BatchId below, so each lookup key
							// is present in the dictionary.
							if (treatment.Sex != Sex.Male)
							{
								sowHealthTreatmentKeys.Add(
									new SowHealthTreatmentKey
									{
										SowId = treatment.BreederId.Value,
										TreatmentDate = treatment.TreatmentDate.Value
									});
							}
						}
					}
				}

				//On cherche les id des batch pour les trt des truie
				if (result.IsSuccess && !sowHealthTreatmentKeys.IsNullOrEmpty())
				{
					// On recherche les lots origines des truies.
					BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>> loadBatchIdsResult =
						LoadBreederHealthTreatmentBatchId(domainId,
							productionUnitId,
							sowHealthTreatmentKeys);
					// A failed lookup adds its errors here and the BatchId assignment below is
					// skipped.
					result.Merge(loadBatchIdsResult);

					// On force le champ BatchId sur chacun des traitements
					if (result.IsSuccess)
					{
						foreach (BreederHealthTreatment item in treatments)
						{
							if (item.Sex == Sex.Female)
							{
								SowHealthTreatmentKey key = new SowHealthTreatmentKey
								{
									SowId = item.BreederId.Value,
									TreatmentDate = item.TreatmentDate.Value,
								};

								// A sow with no resolvable batch on that date gets a null BatchId.
								item.BatchId = loadBatchIdsResult.Value[key];
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Completed only when both the read and the batch resolution succeeded.
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Méthode de chargement des traitements médicamenteux par rapport a une liste de cheptel et de produit vétérinaire
		/// </summary>
		/// <param name="domainid">Idenifiant logique</param>
		/// <param name="breederIds">Liste d'identifiant logique de cheptel</param>
		/// <param name="veterinaryProductIds">Liste d'identifiant logique de produit vétérianire</param>
		/// <param name="treatmentDateMin">date minimale de recherche de traitement</param>
		/// <param name="treatmentDateMax">date maximale de recherche de traitement</param>
		/// <returns>Business result contenant la liste de traitements médicamenteux</returns>
		public static BusinessResult<List<BreederHealthTreatment>> LoadBreederHealthTreatments(Int32 domainId,
																							   IEnumerable<Guid> breederIds,
																							   IEnumerable<Guid> veterinaryProductIds,
																							   DateTime? treatmentDateMin,
																							   DateTime? treatmentDateMax)
		{
			BusinessResult<List<BreederHealthTreatment>> result = new BusinessResult<List<BreederHealthTreatment>>();

			// Alimentation du résultat de la méthode.
			result.Value = new List<BreederHealthTreatment>();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// The command is created empty because its text is only known after the optional
				// join and date clauses are chosen; parameters can be added before the text is
				// set.
				using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
				{
					// {0} receives the optional product table join and {1} the date clauses; the
					// health reason is a left join so treatments without a reason are kept, and
					// breeders come only from the @table ids, with no production unit restriction.
					string sql = @"
                        SELECT bht.Id, bht.BreederId, bht.ProductionUnitId, bht.OperatorThirdId, bht.PrescriberThirdId, bht.HealthReasonId, bht.VeterinaryProductId
                             , bht.TreatmentDate, bht.WithdrawalPeriod, bht.ChineWithdrawalPeriod, bht.Comment, bht.DoseLevel, bht.HealthUnitId, bht.UnitFactorId
                             , bht.AdministrationRouteId, bht.Duration, bht.MedicationInterval, bht.PrescriptionNo, bht.TreatmentKind, bht.TreatmentNature
                             , b.Sex
                        FROM @table t 
                            INNER JOIN PO.Breeder b
                                ON t.DomainId = b.DomainId AND t.Id = b.Id
                            INNER JOIN PO.BreederHealthTreatment bht
                                ON t.DomainId = bht.DomainId AND t.Id = bht.BreederId
                            INNER JOIN PO.VeterinaryProduct vp 
                                ON vp.DomainId = bht.DomainId AND vp.Id = bht.VeterinaryProductId
                            {0}
                            LEFT OUTER JOIN PO.HealthReason hr 
                                ON hr.DomainId = bht.DomainId AND hr.Id = bht.HealthReasonId
                        WHERE bht.DomainId = @domainId
                            {1}
                        ORDER BY bht.TreatmentDate DESC, hr.Name, vp.Name";

					string tableVeterinaryProduct = string.Empty;
					string filter = string.Empty;

					// A null or empty product list adds no join, so every product is returned;
					// otherwise only treatments whose product id is in the list remain.
					if (!veterinaryProductIds.IsNullOrEmpty())
					{
						tableVeterinaryProduct += @" INNER JOIN @tableVeterinaryProduct tv 
                                   ON vp.DomainId = tv.DomainId AND vp.Id = tv.Id ";
						cmd.Parameters.Add(
							POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
								veterinaryProductIds,
								"tableVeterinaryProduct"));
					}
					// Both bounds are inclusive; for example a minimum of 1 March and a maximum of
					// 31 March keeps treatments dated 1 March and 31 March.
					if (treatmentDateMin.HasValue)
					{
						filter += " AND TreatmentDate >= @treatmentDateMin";
						cmd.SetParam("treatmentDateMin", treatmentDateMin);
					}
					if (treatmentDateMax.HasValue)
					{
						filter += " AND TreatmentDate <= @treatmentDateMax";
						cmd.SetParam("treatmentDateMax", treatmentDateMax);
					}
					// Format only injects the fixed snippets built above; every value travels as a
					// parameter.
					cmd.CommandText = string.Format(sql, tableVeterinaryProduct, filter);

					cmd.SetParam("domainId", domainId);

					// Alimentation de la table des identifiants de la requete.
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
						breederIds,
						"table"));

					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								// Rows from this query carry no presence columns, so only the
								// treatment factory is used, and no batch id is resolved for these
								// treatments.
								result.Value.Add(CreateBreederHealthTreatmentEntity(dataReader));
							}
						}
					}
				}

				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Créer une entité "PO.BreederHealthTreatment" à partir du lecteur de données courant.
		/// </summary>
		private static BreederHealthTreatment CreateBreederHealthTreatmentEntity(DataAccessReaderResult dataReader)
		{
			// Maps one reader row by column name, so every query that calls this must select each
			// bht column read here plus b.Sex under these names; reading a missing column would
			// fail here, not in SQL.
			BreederHealthTreatment entity = new BreederHealthTreatment();
			entity.Id = dataReader.GetGuidValue("Id");
			entity.BreederId = dataReader.GetGuidValue("BreederId");
			// Sex, TreatmentKind and TreatmentNature are read as strings and turned into enums by
			// EnumHelper.GetValueOfEnum, the reverse of the GetDataValue calls used when writing.
			entity.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
			// The columns read with GetNullableValue match the fields the table parameter writer
			// leaves unset when the entity has no value.
			entity.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
			entity.PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId");
			entity.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
			entity.VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId");
			entity.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
			entity.WithdrawalPeriod = dataReader.GetValue<Int32>("WithdrawalPeriod");
			entity.ChineWithdrawalPeriod = dataReader.GetNullableValue<Int32>("ChineWithdrawalPeriod");
			entity.Comment = dataReader.GetStringValue("Comment");
			entity.DoseLevel = dataReader.GetValue<Decimal>("DoseLevel");
			entity.HealthUnitId = dataReader.GetValue<Int16>("HealthUnitId");
			entity.UnitFactorId = dataReader.GetNullableValue<Int16>("UnitFactorId");
			entity.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
			entity.Duration = dataReader.GetValue<Int16>("Duration");
			entity.MedicationInterval = dataReader.GetNullableValue<Int16>("MedicationInterval");
			entity.PrescriptionNo = dataReader.GetStringValue("PrescriptionNo");
			entity.Kind = EnumHelper.GetValueOfEnum<TreatmentKind>(dataReader.GetStringValue("TreatmentKind"));
			entity.Nature = EnumHelper.GetValueOfEnum<TreatmentNature>(dataReader.GetStringValue("TreatmentNature"));
			return entity;
		}

		/// <summary>
		/// Looks up at most nb breeders of the production unit whose register number starts with or
		/// equals text, as present at treatmentDate or, when it is absent, as of today; each row
		/// becomes a presence entity through the same factory the search uses.
		/// </summary>
		internal static BusinessResult<List<HealthTreatmentBreeder>> LoadBreederHealthTreatmentBreeders(Int32 domainId,
			Guid productionUnitId,
			String text,
			Int32 nb,
			DateTime? treatmentDate,
			DateTime today)
		{
			BusinessResult<List<HealthTreatmentBreeder>> result = new BusinessResult<List<HealthTreatmentBreeder>>();

			// Resultat par défaut de la méthode.
			result.Value = new List<HealthTreatmentBreeder>();

			// A production unit id judged empty by IsNullOrEmpty records an error and skips the
			// query, so the value stays an empty list.
			if (productionUnitId.IsNullOrEmpty())
			{
				result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Common.Errors.ProductionUnitIdNeeded");
			}

			if (result.IsSuccess)
			{
				// With a treatment date, the breeder must have entered on or before it and either
				// still be present with a prefix match, have left after it with a prefix match, or
				// have left on or after it with an exact match; for example a breeder 1234 that
				// left on the treatment date is found by 1234 but not by 12. Without a date,
				// present breeders match by prefix and breeders that left match only by exact
				// number. Both branches leave one parenthesis open, closed by the shared ")" that
				// follows.
				using (PODataAccessSession session = new PODataAccessSession(result))
				{
					// DEV #21303 Rapidité des recherches dans tout ce qui concerne les animaux - Vitesse.
					// Pour le calcul de la reproduction, on part du principe que si la période de césure entre deux entrées est supérieure à 6 mois
					// alors c'est qu'il y a eu une femelle présente sans parité. Ceci est la seule explication selon nous à ne pas avoir une cohérence sur les dates
					// d'entree et de sortie.
					string sql = @"
                        SELECT TOP(@nb) b.Id AS BreederId, b.AdditionalNo, b.SpecificNo, b.Sex, b.BreedId, p.RegisterNo
                            , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
                            , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                            , be.Kind AS LastEventLastParityKind
                            , be.Nature AS LastEventLastParityNature
                            , be.Parity AS LastEventLastParityParity
                        FROM PO.Livestock l
                            INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId 
                                AND p.ProductionUnitId = l.ProductionUnitId 
                                AND p.BreederId = l.BreederId
                            INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                                AND b.Id = l.BreederId
                            LEFT JOIN PO.BreedingEvent be on be.DomainId = l.DomainId
                                AND be.BreederId = l.BreederId
                                AND be.Id = l.LastEventLastParityId						
                        WHERE l.DomainId = @domainId
                            AND l.ProductionUnitId = @productionUnitId " + (treatmentDate.HasValue ? @"AND (l.EntryDate <= @treatmentDate 
                                                             AND ( (l.OutputDate IS NULL AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text)
                                                                OR (l.OutputDate > @treatmentDate AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text)
                                                                OR (l.OutputDate >= @treatmentDate AND p.RegisterNo = @text))" : @" AND ((l.OutputDate IS NULL AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text) 
                                                            OR (DATEDIFF(MONTH, l.OutputDate, @treatmentDate) <= 6 AND p.RegisterNo = @text) ") + @")
                        ORDER BY p.RegisterNo ";

					// Init.
					using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
					{
						cmd.SetParam("domainId", domainId);
						cmd.SetParam("productionUnitId", productionUnitId);
						// Prefix matching compares the first LEN(@text) characters of RegisterNo
						// with text; for example text 12 matches 1203 and 12 but not 312.
						cmd.SetParam("text", text);
						// TOP(@nb) caps the rows after the ORDER BY on register number, so the
						// first nb matches in register order are returned.
						cmd.SetParam("nb", nb);
						// @treatmentDate falls back to today, which is what the DATEDIFF(MONTH)
						// window of the no-date branch measures against; DATEDIFF counts month
						// boundaries, so an output on 31 January still counts as within 6 months
						// on 1 July.
						cmd.SetParam("treatmentDate", treatmentDate.HasValue ? treatmentDate.Value : today);

						using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dataReader.Read())
								{
									// The same fallback date is passed to the factory, so an
									// output dated after it does not appear on the entity's
									// OutputDate.
									result.Value.Add(CreateBreederHealthTreatmentBreederEntity(dataReader,
										productionUnitId,
										treatmentDate.HasValue ? treatmentDate.Value : today));
								}
							}
						}
					}

					if (result.IsSuccess)
					{
						session.Complete();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Créer une entité "POI.HealthTreatmentBreeder" à partir du lecteur de données courant.
		/// </summary>
		private static HealthTreatmentBreeder CreateBreederHealthTreatmentBreederEntity(DataAccessReaderResult dataReader, Guid productionUnitId, DateTime treatmentDate)
		{
			// Builds a presence entity from the current row; it needs BreederId, the breeder and
			// Livestock columns and the LastEventLastParity aliases, which both callers' queries
			// select.
			HealthTreatmentBreeder entity = new HealthTreatmentBreeder();
			entity.Id = dataReader.GetGuidValue("BreederId");
			entity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
			entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
			entity.SpecificNo = dataReader.GetStringValue("SpecificNo");
			entity.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
			entity.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
			entity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
			entity.EntryParity = dataReader.GetNullableValue<Int16>("EntryParity");

			DateTime? outputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
			string outputNature = dataReader.GetStringValue("OutputNature");

			// The entity shows an output only when it happened on or before the reference date, so
			// a breeder leaving later looks present; for example an output on 10 March with a
			// reference date of 1 March leaves OutputDate and OutputNature unset.
			if (outputDate.HasValue && outputDate.IsLessThanOrEqualTo(treatmentDate))
			{
				entity.OutputDate = outputDate;
				if (!string.IsNullOrEmpty(outputNature))
				{
					entity.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
				}
			}

			DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
			// Only whether a first covering date exists is kept, not the date itself.
			entity.HasCovering = firstCoveringDate.HasValue;

			string lastEventLastParityKind = dataReader.GetStringValue("LastEventLastParityKind");
			// A null or empty kind, as when the left join finds no event, leaves
			// LastEventLastParityKind unset; the nature below follows the same rule.
			if (!string.IsNullOrEmpty(lastEventLastParityKind))
			{
				entity.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventLastParityKind);
			}

			string lastEventLastParityNature = dataReader.GetStringValue("LastEventLastParityNature");
			if (!string.IsNullOrEmpty(lastEventLastParityNature))
			{
				entity.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventLastParityNature);
			}

			entity.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
			entity.LastEventLastParityParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");

			// BreederRangePresence always receives the raw output date and nature, unlike
			// OutputDate above, and a missing entry parity becomes 0 through GetValueOrDefault.
			entity.BreederRangePresence.ProductionUnitId = productionUnitId;
			entity.BreederRangePresence.EntryDate = entity.EntryDate;
			entity.BreederRangePresence.EntryParity = entity.EntryParity.GetValueOrDefault();
			entity.BreederRangePresence.OutputDate = outputDate;
			if (!string.IsNullOrEmpty(outputNature))
			{
				entity.BreederRangePresence.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
			}

			return entity;
		}

		/// <summary>
		/// Charger les lots d'origine des truies à la date de leurs traitements.
		/// </summary>
		public static BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>> LoadBreederHealthTreatmentBatchId(Int32 domainId, Guid productionUnitId, List<SowHealthTreatmentKey> sowHealthTreatmentKeys)
		{
			BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>> result = new BusinessResult<Dictionary<SowHealthTreatmentKey, Guid?>>();

			// Domaine d'indices, s'il y a des doublons, alors on les supprime.
			result.Value = sowHealthTreatmentKeys.Distinct().ToDictionary(item => item, item => new Guid?());

			// Events are loaded once for all distinct sows, ordered by date, rather than once per
			// treatment.
			List<Guid> sowIds = sowHealthTreatmentKeys.Select(key => key.SowId).Distinct().ToList();
			BusinessResult<Dictionary<Guid, List<BreedingEvent>>> loadResult = BreedingEventDal.LoadBreedersBreedingEvents(domainId,
				sowIds,
				BreedingEventSort.ByDate);
			result.Merge(loadResult);
			// If loading failed or returned nothing, every value stays null; a failure is still
			// carried in the result by the merge above.
			if (loadResult.IsSuccess && !loadResult.Value.IsNullOrEmpty())
			{
				// The original list is walked, so a duplicated key is simply resolved again and
				// writes the same value.
				foreach (SowHealthTreatmentKey sowHealthTreatmentKey in sowHealthTreatmentKeys)
				{
					if (loadResult.Value.ContainsKey(sowHealthTreatmentKey.SowId) && loadResult.Value[sowHealthTreatmentKey.SowId].Any())
					{
						// SowRule.GetPhysiologicalHerd picks from the sow's dated events the one
						// that governs the treatment date; a null result or no reference event
						// leaves the value null.
						PhysiologicalHerdResult physioResult =
							SowRule.GetPhysiologicalHerd(loadResult.Value[sowHealthTreatmentKey.SowId], sowHealthTreatmentKey.TreatmentDate);
						if (physioResult != null && physioResult.ReferenceEvent != null)
						{
							// For production unit U, a reference event recorded on U gives its
							// BatchId, while an event recorded on any other unit gives its
							// TransferBatchId.
							if (GuidHelper.IsEqual(productionUnitId, physioResult.ReferenceEvent.ProductionUnitId))
							{
								result.Value[sowHealthTreatmentKey] = physioResult.ReferenceEvent.BatchId;
							}
							else
							{
								result.Value[sowHealthTreatmentKey] = physioResult.ReferenceEvent.TransferBatchId;
							}
						}
					}
				}
			}

			return result;
		}
		#endregion

		#region Write

		/// <summary>
		/// Ajouter des entités "PO.BreederHealthTreatment".
		/// </summary>
		public static BusinessResult AddBreederHealthTreatments(Int32 domainId, Guid productionUnitId, List<BreederHealthTreatment> breederHealthTreatments)
		{
			BusinessResult result = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// All rows go in one INSERT ... SELECT from the table parameter; DomainId and
				// ProductionUnitId come from the arguments, not the entities, so every treatment
				// in the list is stored under the same unit.
				string sql = @"
                        INSERT INTO PO.BreederHealthTreatment (DomainId, Id, ProductionUnitId, BreederId, OperatorThirdId, PrescriberThirdId, HealthReasonId
                            , VeterinaryProductId, TreatmentDate, WithdrawalPeriod, ChineWithdrawalPeriod, Comment, DoseLevel, HealthUnitId, UnitFactorId
                            , AdministrationRouteId, Duration, MedicationInterval, PrescriptionNo, TreatmentKind, TreatmentNature)
                        SELECT DomainId, Id, ProductionUnitId, BreederId, OperatorThirdId, PrescriberThirdId, HealthReasonId
                            , VeterinaryProductId, TreatmentDate, WithdrawalPeriod, ChineWithdrawalPeriod, Comment, DoseLevel, HealthUnitId, UnitFactorId
                            , AdministrationRouteId, Duration, MedicationInterval, PrescriptionNo, TreatmentKind, TreatmentNature
                        FROM @tableBreederHealthTreatments";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.Parameters.Add(CreateTableBreederHealthTreatmentSqlParameter(domainId,
						productionUnitId,
						breederHealthTreatments,
						"tableBreederHealthTreatments"));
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
		/// Mettre à jour les entités "PO.BreederHealthTreatment".
		/// </summary>
		public static BusinessResult UpdateBreederHealthTreatments(Int32 domainId, Guid productionUnitId, List<BreederHealthTreatment> breederHealthTreatments)
		{
			BusinessResult result = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// Rows are matched on DomainId and Id only; ProductionUnitId and BreederId are not
				// in the SET list, so this update never moves a treatment to another breeder or
				// unit, and ids without a row change nothing.
				string sql = @"
                        UPDATE bht
                        SET OperatorThirdId = t.OperatorThirdId, PrescriberThirdId = t.PrescriberThirdId
                          , HealthReasonId = t.HealthReasonId, VeterinaryProductId = t.VeterinaryProductId
                          , TreatmentDate = t.TreatmentDate, WithdrawalPeriod = t.WithdrawalPeriod
                          , ChineWithdrawalPeriod = t.ChineWithdrawalPeriod, Comment = t.Comment
                          , DoseLevel = t.DoseLevel, HealthUnitId = t.HealthUnitId, UnitFactorId = t.UnitFactorId
                          , AdministrationRouteId = t.AdministrationRouteId, Duration = t.Duration
                          , MedicationInterval = t.MedicationInterval, PrescriptionNo = t.PrescriptionNo
                          , TreatmentKind = t.TreatmentKind, TreatmentNature = t.TreatmentNature
                        FROM PO.BreederHealthTreatment bht
                            INNER JOIN @tableBreederHealthTreatments t ON bht.DomainId = t.DomainId AND bht.Id = t.Id";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.Parameters.Add(CreateTableBreederHealthTreatmentSqlParameter(domainId,
						productionUnitId,
						breederHealthTreatments,
						"tableBreederHealthTreatments"));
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
		/// Supprimer les entités "PO.BreederHealthTreatment".
		/// </summary>
		public static BusinessResult DeleteBreederHealthTreatments(Int32 domainId, List<Guid> breederHealthTreatmentIds)
		{
			BusinessResult result = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// Deletes by id within the domain; ids with no row are ignored by the join.
				string sql = @"
                        DELETE bht
                        FROM PO.BreederHealthTreatment bht
                            INNER JOIN @tableIds t ON bht.DomainId = t.DomainId AND bht.Id = t.Id";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
						breederHealthTreatmentIds,
						"tableIds"));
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
		/// Supprimer les entités "PO.BreederHealthTreatment".
		/// </summary>
		internal static BusinessResult DeleteBreederHealthTreatments(Int32 domainId, Guid productionUnitId, Dictionary<Guid, DateTime> inputDateBreederIds, CompareOperator compareOperator)
		{
			BusinessResult result = new BusinessResult();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty))
				{
					// Alimentation de la table des identifiants de la requete.
					cmd.Parameters.Add(CreateTableBreederEntryDateSqlParameter(domainId,
						productionUnitId,
						inputDateBreederIds,
						"tableIds"));

					// {0} is one of two fixed comparisons chosen below, both strict, so a
					// treatment dated exactly on the breeder's date is kept; with LessThan and a
					// date of 10 May, a treatment of 9 May is deleted and one of 10 May stays.
					string sql = @"
                        DELETE b
                        FROM PO.BreederHealthTreatment b
                            INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.ProductionUnitId = t.ProductionUnitId AND b.BreederId = t.BreederId 
                        WHERE {0}";

					string compareValue = string.Empty;
					// Any operator other than LessThan is treated as greater-than.
					if (compareOperator == CompareOperator.LessThan)
					{
						compareValue = " b.TreatmentDate < t.EventDate ";
					}
					else
					{
						compareValue = " b.TreatmentDate > t.EventDate ";
					}

					cmd.CommandText = string.Format(CultureInfo.InvariantCulture, sql, compareValue);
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
		/// Créer le paramètre SQL qui encapsule la liste des traitements médicamenteux.
		/// </summary>
		private static SqlParameter CreateTableBreederHealthTreatmentSqlParameter(Int32 domainId, Guid productionUnitId, List<BreederHealthTreatment> breederHealthTreatments, String parameterName)
		{
			// Initialisation du nom du paramètre.
			String paramName = parameterName;
			// The name is prefixed with @ when missing, so callers may pass it either way.
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				paramName = "@" + parameterName;
			}

			// Alimentation du paramètre.
			SqlParameter result = new SqlParameter(paramName, SqlDbType.Structured);
			result.Direction = ParameterDirection.Input;
			// TypeName must name the server table type whose column order matches
			// columnsStructure; values are set by ordinal, so the metadata, the type and the Set
			// calls below must stay in the same order.
			result.TypeName = "[PO].[TypeTableBreederHealthTreatment]";

			// Si des champs sont renseignées.
			if (breederHealthTreatments != null && breederHealthTreatments.Count > 0)
			{
				List<SqlDataRecord> rows = new List<SqlDataRecord>();
				// Types and lengths here, such as NVarChar 200 for Comment, Decimal 19,4 for
				// DoseLevel and single characters for the codes, must agree with the server table
				// type.
				SqlMetaData[] columnsStructure = new SqlMetaData[]{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("PrescriberThirdId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("HealthReasonId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("VeterinaryProductId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("TreatmentDate", SqlDbType.Date),
					new SqlMetaData("WithdrawalPeriod", SqlDbType.Int),
					new SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int),
					new SqlMetaData("Comment", SqlDbType.NVarChar,200),
					new SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4),
					new SqlMetaData("HealthUnitId", SqlDbType.SmallInt),
					new SqlMetaData("UnitFactorId", SqlDbType.SmallInt),
					new SqlMetaData("AdministrationRouteId", SqlDbType.Char,1),
					new SqlMetaData("Duration", SqlDbType.SmallInt),
					new SqlMetaData("MedicationInterval", SqlDbType.SmallInt),
					new SqlMetaData("PrescriptionNo", SqlDbType.NVarChar,20),
					new SqlMetaData("TreatmentKind", SqlDbType.Char,1),
					new SqlMetaData("TreatmentNature", SqlDbType.Char,1)};

				foreach (BreederHealthTreatment breederHealthTreatment in breederHealthTreatments)
				{
					// Fields that are null on the entity are not set, so their record column stays
					// null.
					SqlDataRecord row = new SqlDataRecord(columnsStructure);

					row.SetInt32(0, domainId);
					row.SetGuid(1, breederHealthTreatment.Id);
					row.SetGuid(2, productionUnitId);
					// BreederId, VeterinaryProductId, TreatmentDate, WithdrawalPeriod, DoseLevel,
					// HealthUnitId and Duration are read through .Value without a check, so each
					// must have a value before a write; AdministrationRouteId is also set without
					// a null test.
					row.SetGuid(3, breederHealthTreatment.BreederId.Value);
					if (breederHealthTreatment.OperatorThirdId.HasValue)
					{
						row.SetGuid(4, breederHealthTreatment.OperatorThirdId.Value);
					}
					if (breederHealthTreatment.PrescriberThirdId.HasValue)
					{
						row.SetGuid(5, breederHealthTreatment.PrescriberThirdId.Value);
					}
					if (breederHealthTreatment.HealthReasonId.HasValue)
					{
						row.SetGuid(6, breederHealthTreatment.HealthReasonId.Value);
					}
					row.SetGuid(7, breederHealthTreatment.VeterinaryProductId.Value);
					row.SetDateTime(8, breederHealthTreatment.TreatmentDate.Value);
					row.SetInt32(9, breederHealthTreatment.WithdrawalPeriod.Value);
					if (breederHealthTreatment.ChineWithdrawalPeriod.HasValue)
					{
						row.SetInt32(10, breederHealthTreatment.ChineWithdrawalPeriod.Value);
					}
					if (breederHealthTreatment.Comment != null)
					{
						row.SetString(11, breederHealthTreatment.Comment);
					}
					row.SetDecimal(12, breederHealthTreatment.DoseLevel.Value);
					// HealthUnitId, UnitFactorId, Duration and MedicationInterval are cast to
					// Int16 to fit the SmallInt columns.
					row.SetInt16(13, (Int16)breederHealthTreatment.HealthUnitId.Value);
					if (breederHealthTreatment.UnitFactorId.HasValue)
					{
						row.SetInt16(14, (Int16)breederHealthTreatment.UnitFactorId.Value);
					}
					row.SetString(15, breederHealthTreatment.AdministrationRouteId);
					row.SetInt16(16, (Int16)breederHealthTreatment.Duration.Value);
					if (breederHealthTreatment.MedicationInterval.HasValue)
					{
						row.SetInt16(17, (Int16)breederHealthTreatment.MedicationInterval.Value);
					}
					if (breederHealthTreatment.PrescriptionNo != null)
					{
						row.SetString(18, breederHealthTreatment.PrescriptionNo);
					}
					// Enums are written as their data values through EnumHelper.GetDataValue, the
					// form read back by GetValueOfEnum when loading.
					row.SetString(19, EnumHelper.GetDataValue<TreatmentKind>(breederHealthTreatment.Kind));
					row.SetString(20, EnumHelper.GetDataValue<TreatmentNature>(breederHealthTreatment.Nature));

					rows.Add(row);
				}

				result.Value = rows;
			}
			else
			{
				// A null or empty list sets the value to null rather than to an empty record list.
				result.Value = null;
			}

			return result;
		}

		/// <summary>
		/// Retourne les dates de traitements min et max en fonction des identifants de cheptels.
		/// </summary>
		/// <param name="domainId">Identifiant du domaine de l'exploitation.</param>
		/// <param name="productionUnitId">Identifiant de l'exploitation.</param>
		/// <param name="breederIds">Liste des identifiants logiques des truies.</param>
		/// <returns>Retourne la liste des dates min et max.</returns>
		public static BusinessResult<Dictionary<Guid, HealthTreatmentDate>> GetHealthTreatmentLimitBreeder(Int32 domainId, Guid productionUnitId, List<Guid> breederIds)
		{
			// Returns, for each breeder of the given unit that has at least one treatment, the
			// aggregated treatment and slaughter limit dates; breeders without treatments get no
			// entry.
			BusinessResult<Dictionary<Guid, HealthTreatmentDate>> result = new BusinessResult<Dictionary<Guid, HealthTreatmentDate>>();
			result.Value = new Dictionary<Guid, HealthTreatmentDate>();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// EndLastTrtDate is TreatmentDate plus Duration minus one day; a zero withdrawal
				// gives the treatment date itself, otherwise TreatmentDate plus Duration plus the
				// withdrawal. For example a treatment on 1 January lasting 3 days with a
				// withdrawal of 10 ends on 3 January and gives 14 January; MAX then takes the
				// latest over the breeder's treatments. A null or zero ChineWithDrawalPeriod is
				// handled like a zero withdrawal.
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT BreederId, Min(bht.TreatmentDate) as FirstTrtDate, Max(bht.TreatmentDate) as LastTrtDate, Max(DATEADD(DAY,bht.Duration-1,bht.TreatmentDate)) as EndLastTrtDate
                        , Max(CASE WHEN bht.WithDrawalPeriod=0 THEN bht.TreatmentDate ELSE DATEADD(DAY,bht.Duration+bht.WithDrawalPeriod,bht.TreatmentDate) END ) as SlaughterDateMin
                        , Max(CASE WHEN bht.ChineWithDrawalPeriod IS NULL or bht.ChineWithDrawalPeriod=0 THEN bht.TreatmentDate ELSE DATEADD(DAY,bht.Duration+bht.ChineWithDrawalPeriod,bht.TreatmentDate) END ) as ChineSlaughterDateMin
                    FROM @tableIds t
                    INNER JOIN PO.BreederHealthTreatment bht
                        ON t.DomainId = bht.DomainId AND t.ProductionUnitId = bht.ProductionUnitId AND t.Id = bht.BreederId
                    GROUP BY BreederId"))
				{
					// The id table carries the production unit, so only that unit's treatments are
					// aggregated.
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

					using (DataAccessReaderResult reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// GROUP BY BreederId yields one row per breeder, so Add never meets
							// the same key twice.
							result.Value.Add(reader.GetGuidValue("BreederId"), new HealthTreatmentDate()
							{
								ProductionUnitId = productionUnitId,
								FirstTreatmentDate = reader.GetNullableValue<DateTime>("FirstTrtDate"),
								LastTreatmentDate = reader.GetNullableValue<DateTime>("LastTrtDate"),
								EndLastTreatmentDate = reader.GetNullableValue<DateTime>("EndLastTrtDate"),
								SlaughterDateMin = reader.GetNullableValue<DateTime>("SlaughterDateMin"),
								ChineSlaughterDateMin = reader.GetNullableValue<DateTime>("ChineSlaughterDateMin"),
							});
						}
					}
				}

				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Retourne les dates de traitements min et max en fonction des identifants de cheptels.
		/// </summary>
		/// <param name="domainId">Identifiant du domaine de l'exploitation.</param>
		/// <param name="breederIds">Liste des identifiants logiques des truies.</param>
		/// <returns>Retourne la liste des dates en fonction des identifiants de cheptels.</returns>
		public static BusinessResult<Dictionary<Guid, List<HealthTreatmentDate>>> GetHealthTreatmentLimitBreeder(Int32 domainId, List<Guid> breederIds)
		{
			// Same aggregates per breeder and per production unit across all units of the domain,
			// but zero withdrawals are not handled apart, so they give TreatmentDate plus
			// Duration; a null ChineWithDrawalPeriod makes that treatment's DATEADD null, which
			// MAX skips, and the column is null when all are null.
			BusinessResult<Dictionary<Guid, List<HealthTreatmentDate>>> result = new BusinessResult<Dictionary<Guid, List<HealthTreatmentDate>>>();
			result.Value = new Dictionary<Guid, List<HealthTreatmentDate>>();
			Guid breederId = new Guid();
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT BreederId, bht.ProductionUnitId, Min(bht.TreatmentDate) as FirstTrtDate, Max(bht.TreatmentDate) as LastTrtDate, Max(DATEADD(DAY,bht.Duration-1,bht.TreatmentDate)) as EndLastTrtDate
                        , Max(DATEADD(DAY,bht.Duration+bht.WithDrawalPeriod,bht.TreatmentDate)) as SlaughterDateMin, Max(DATEADD(DAY,bht.Duration+bht.ChineWithDrawalPeriod,bht.TreatmentDate)) as ChineSlaughterDateMin
                    FROM @tableIds t
                    INNER JOIN PO.BreederHealthTreatment bht
                        ON t.DomainId = bht.DomainId AND t.Id = bht.BreederId
                    GROUP BY BreederId, bht.ProductionUnitId
                    ORDER BY BreederId, bht.ProductionUnitId"))
				{
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));
					using (DataAccessReaderResult reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// The first row of a breeder creates its list and each later row, for
							// another production unit, is appended, so each list holds one
							// HealthTreatmentDate per unit.
							breederId = reader.GetGuidValue("BreederId");
							if (!result.Value.IsNullOrEmpty() && result.Value.ContainsKey(breederId))
							{
								result.Value[breederId].Add(new HealthTreatmentDate()
								{
									ProductionUnitId = reader.GetGuidValue("ProductionUnitId"),
									FirstTreatmentDate = reader.GetNullableValue<DateTime>("FirstTrtDate"),
									LastTreatmentDate = reader.GetNullableValue<DateTime>("LastTrtDate"),
									EndLastTreatmentDate = reader.GetNullableValue<DateTime>("EndLastTrtDate"),
									SlaughterDateMin = reader.GetNullableValue<DateTime>("SlaughterDateMin"),
									ChineSlaughterDateMin = reader.GetNullableValue<DateTime>("ChineSlaughterDateMin"),
								});
							}
							else
							{
								result.Value.Add(reader.GetGuidValue("BreederId"), new List<HealthTreatmentDate>
								{
									new HealthTreatmentDate()
									{
										ProductionUnitId = reader.GetGuidValue("ProductionUnitId"),
										FirstTreatmentDate = reader.GetNullableValue<DateTime>("FirstTrtDate"),
										LastTreatmentDate = reader.GetNullableValue<DateTime>("LastTrtDate"),
										EndLastTreatmentDate = reader.GetNullableValue<DateTime>("EndLastTrtDate"),
										SlaughterDateMin = reader.GetNullableValue<DateTime>("SlaughterDateMin"),
										ChineSlaughterDateMin = reader.GetNullableValue<DateTime>("ChineSlaughterDateMin"),
									}
								});
							}
						}
					}
				}
				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Créer le paramètre SQL qui encapsule la liste des dates d'évènement par cheptel.
		/// </summary>
		private static SqlParameter CreateTableBreederEntryDateSqlParameter(Int32 domainId, Guid productionUnitId, Dictionary<Guid, DateTime> entryDateBreederIds, String parameterName)
		{
			// Initialisation du nom du paramètre.
			String paramName = parameterName;
			// Same naming rule as the treatment table builder.
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				paramName = "@" + parameterName;
			}

			// Alimentation du paramètre.
			SqlParameter result = new SqlParameter(paramName, SqlDbType.Structured);
			result.Direction = ParameterDirection.Input;
			// Rows follow [PO].[TypeTableBreederEventDate]: domain, production unit, breeder and
			// its date, set by ordinal in this order.
			result.TypeName = "[PO].[TypeTableBreederEventDate]";

			// Si des champs sont renseignées.
			if (!entryDateBreederIds.IsNullOrEmpty())
			{
				List<SqlDataRecord> rows = new List<SqlDataRecord>();
				SqlMetaData[] columnsStructure = new SqlMetaData[]{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("EventDate", SqlDbType.DateTime)};

				// One row per dictionary key, so each breeder has exactly one cutoff date, and all
				// rows share the given production unit.
				foreach (Guid breederId in entryDateBreederIds.Keys)
				{
					SqlDataRecord row = new SqlDataRecord(columnsStructure);

					row.SetInt32(0, domainId);
					row.SetGuid(1, productionUnitId);
					row.SetGuid(2, breederId);
					row.SetDateTime(3, entryDateBreederIds[breederId]);

					rows.Add(row);
				}

				result.Value = rows;
			}
			else
			{
				result.Value = null;
			}

			return result;
		}
		#endregion

		/// <summary>
		/// Recherche du dernier traitement
		/// </summary>
		/// <param name="domainId">Identifiant du domaine</param>
		/// <returns>le traitement correspondant aux paramètres</returns>
		public static BusinessResult<BreederHealthTreatment> GetLastBreederHealthTreatment(Int32 domainId, Guid productionUnitId)
		{
			// Résultat par défaut de la méthode.
			BusinessResult<BreederHealthTreatment> result = new BusinessResult<BreederHealthTreatment>()
			{
				Value = null
			};
			// Value stays null when the unit has no treatment at all.
			List<Guid> ids = new List<Guid>();

			// On récupère les identifiants des traitements de notre date maximum
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// The inner MAX gives the latest treatment date in the unit and every treatment on
				// that date is selected, so several ids may come back.
				string sql = @"
                    SELECT Id
                    FROM PO.BreederHealthTreatment bht
                    WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId
                    AND bht.TreatmentDate IN (
                        SELECT Max(TreatmentDate) 
                        FROM PO.BreederHealthTreatment 
                        WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId)
                    ORDER BY bht.TreatmentDate Desc";

				using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
				{
					cmd.SetParam("domainId", domainId);
					cmd.SetParam("productionUnitId", productionUnitId);
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						while (dataReader.Read())
						{
							ids.Add(dataReader.GetValue<Guid>("Id"));
						}
					}
				}
				// This session is completed before the reload below, which opens its own session.
				session.Complete();
			}

			// On charge les trt correspondant aux identifiants et parmi ces traitements on attribue le batchId
			if (!ids.IsNullOrEmpty())
			{
				// Reloading by id also resolves the batch id of each sow treatment for this unit.
				BusinessResult<List<BreederHealthTreatment>> loadTreatmentResult = LoadBreederHealthTreatments(domainId,
					productionUnitId,
					ids);
				result.Merge(loadTreatmentResult);

				// Distinct batch ids among the reloaded treatments; treatments without a batch are
				// not counted.
				List<Guid> allBatchIdList = loadTreatmentResult.Value.Where(item => item.BatchId.HasValue).Select(item => item.BatchId.Value).Distinct().ToList();

				//Cas 1 : 1 seul résultat dans le cas ids on ne peut déja pas avoir plusieurs batch différent
				//Cas 2 : la date max est unique dans la liste des batchs différent
				if (!loadTreatmentResult.Value.IsNullOrEmpty()
					&& (ids.Count == 1 || allBatchIdList.IsNullOrEmpty() || allBatchIdList.Count == 1))
				{
					// With a single candidate or at most one distinct batch, the first treatment
					// in reload order is returned; for example two treatments on the last date,
					// both in batch B or neither in a batch, return the one with the lower
					// register number.
					result.Value = loadTreatmentResult.Value[0];
				}
				else
				{
					// Recherche de la méta information sur les batchs
					BusinessResult<List<Batch>> loadBatchResult = BatchDal.LoadBatches(domainId, allBatchIdList);
					// Batch metadata supplies the EventDate used to break ties between treatments
					// of the same day.
					result.Merge(loadBatchResult);

					if (result.IsSuccess)
					{
						// The treatment whose batch has the latest EventDate wins; the test is
						// strict, so on a tie the earlier treatment in the list is kept, and
						// treatments without a loaded batch are never picked. For example batches
						// dated 1 May and 8 May make the 8 May batch's treatment the result.
						DateTime maxDateLastHealthTrtBatch = DateTime.MinValue;
						foreach (BreederHealthTreatment treatment in loadTreatmentResult.Value)
						{
							Batch loadBatch = loadBatchResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, treatment.BatchId));
							if (loadBatch != null && loadBatch.EventDate.IsGreaterThan(maxDateLastHealthTrtBatch))
							{
								result.Value = treatment;
								maxDateLastHealthTrtBatch = loadBatch.EventDate;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Récupère la date maximal des derniers traitements par exploitation en fonction des exploitations passées en paramètre.
		/// </summary>
		/// <param name="domainId">identifiant du domaine.</param>
		/// <param name="productionUnitIds">Liste des identifiants logiques des exploitations.</param>
		/// <returns>La date du dernier traitement médicamenteux.</returns>
		internal static BusinessResult<Dictionary<Guid, DateTime>> GetLastDatesOfBreederHealthTreatment(Int32 domainId, List<Guid> productionUnitIds)
		{
			// Résultat par défaut de la méthode.
			BusinessResult<Dictionary<Guid, DateTime>> result = new BusinessResult<Dictionary<Guid, DateTime>>();

			// Units with no treatment get no entry, so callers must check for the key.
			result.Value = new Dictionary<Guid, DateTime>();

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// One row per production unit listed in the id table, holding its latest treatment
				// date.
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT h.ProductionUnitId, MAX(h.TreatmentDate) as MaxTreatmentDate
                    FROM @tablesIds t
                        INNER JOIN PO.BreederHealthTreatment h
                            ON h.DomainId = t.DomainId AND h.ProductionUnitId = t.Id
                    WHERE h.DomainId = @domainId
                    GROUP BY h.ProductionUnitId"))
				{
					cmd.SetParam("domainId", domainId);

					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tablesIds"));
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
								DateTime treatmentDate = dataReader.GetValue<DateTime>("MaxTreatmentDate");
								result.Value.Add(productionUnitId, treatmentDate);
							}
						}
					}
				}
				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Recherche de l'existence des traitements
		/// </summary>
		/// <param name="domainId">Identifiant du domaine.</param>
		/// <param name="breederHealthTreatmentIds">identifiants des traitements à chercher.</param>
		/// <returns>Liste des identifiants des traitements trouvés.</returns>
		internal static BusinessResult<HashSet<Guid>> ExistBreederHealthTreatments(Int32 domainId, List<Guid> breederHealthTreatmentIds)
		{
			// Résultat par défaut de la méthode.
			BusinessResult<HashSet<Guid>> result = new BusinessResult<HashSet<Guid>>()
			{
				Value = new HashSet<Guid>()
			};

			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// Returns the subset of the given ids that exist in the domain; missing ids are
				// absent from the set and duplicates in the input collapse into one entry.
				using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT bht.Id
                    FROM @tableIds t
                        INNER JOIN PO.BreederHealthTreatment bht
                          ON t.DomainId = bht.DomainId AND t.Id = bht.Id "))
				{
					cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederHealthTreatmentIds, "tableIds"));
					using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								result.Value.Add(dataReader.GetGuidValue("Id"));
							}
						}
					}
				}
				if (result.IsSuccess)
				{
					session.Complete();
				}
			}

			return result;
		}
	}
}
