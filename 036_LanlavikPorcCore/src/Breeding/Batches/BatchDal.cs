/*
 * Reads and writes batch schedules, the batch rows under a schedule and the batch links held by
 * breeding events and artificial weanings for one domain and production unit. Every method opens a
 * PODataAccessSession bound to its BusinessResult, and rows are read only while that result has no
 * error. SaveBatchSchedule loads the current schedule to choose between UPDATE and INSERT, then
 * calls SaveAllBatches to merge the batch rows. AllocateBatchEvents loads the schedule, asks
 * BatchRule to build allocation slots, optionally clears the old links, loads events and weanings,
 * lets BatchRule assign batches and writes them back through table-valued parameters. The sequence
 * queries group a sow's events into sequences that each start at a covering or a starting weaning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings;
using Microsoft.SqlServer.Server;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
	/// <summary>
	/// Accès aux données relatives aux bandes
	/// </summary>
	internal static class BatchDal
	{
		#region Public Methods

		/// <summary>
		/// Charger un paramétrage de bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <returns>Resultat métier Paramétrage de bande</returns>
		internal static BusinessResult<BatchSchedule> LoadBatchSchedule(int domainId, Guid productionUnitId)
		{
			// The result is returned with no Value when the session records an error, because
			// Value is assigned only after the success check further down.
			var result     = new BusinessResult<BatchSchedule>();
			var batchSchedule = (BatchSchedule)null;

			// The session receives the result so that database errors are recorded on it rather
			// than thrown; every later step checks result.IsSuccess before using what was read.
			using (var dac = new PODataAccessSession(result))
			{
				// At most one parameter row is expected per domain and production unit, since only
				// the first row read is used.
				using (var com = dac.CreateSqlCommand(@"
					SELECT ProductionUnitId, BatchFarrowing, GroupNumber, RegularInterval, IrregularInterval
						, IrregularGroupNo, BatchFormat, Increment, DayOfWeek, DayNumber, WeaningAgeRegular
					FROM PO.BatchParameter
					WHERE DomainId = @domainId
						AND ProductionUnitId = @productionUnitId "))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);
					batchSchedule = new BatchSchedule();

					using (var dr = com.ExecuteReader())
					{
						// When the command failed, the reader is not consumed and batchSchedule
						// keeps the empty instance created just above, but it is never copied into
						// the result.
						if (result.IsSuccess)
						{
							if (dr.Read())
							{
								batchSchedule = CreateBatchScheduleEntity(dr);
							}
							else
							{
								// With no stored row, a default schedule is returned: MixGilts
								// farrowing, SlidingWeek increment, all numeric settings null and
								// an empty batch list. SaveBatchSchedule relies on RegularInterval
								// being null here to know that it must INSERT rather than UPDATE.
								batchSchedule = new BatchSchedule
								{
									BatchFarrowing = BatchFarrowing.MixGilts,
									GroupNumber = null,
									RegularInterval = null,
									IrregularInterval = null,
									IrregularGroupNo = null,
									Increment = BatchScheduleIncrement.SlidingWeek,
									DayOfWeek = null,
									BatchFormat = String.Empty,
									DayNumber = null,
									WeaningAgeRegular = null,
									Batches = new List<Batch>()
								};
							}
						}
					}
				}

				// Value is set only on success, so callers must test IsSuccess before reading it.
				if (result.IsSuccess)
				{
					result.Value = batchSchedule;
				}

				dac.Complete();
			}

			return result;
		}

		/// <summary>
		/// Charger une liste de bandes
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant UP du paramétrage de bande</param>
		/// <param name="batchPart">Parties à charger (identité ou action)</param>
		/// <returns>Résultat Métier Liste de Bandes</returns>
		public static BusinessResult<List<Batch>> LoadBatches(int domainId, Guid productionUnitId, BatchPart batchPart)
		{
			// Batches are accumulated in a local list and published only when the whole read
			// succeeded.
			var result = new BusinessResult<List<Batch>>();
			var batches = new List<Batch>();

			// The command text is built after the parameters because its columns and joins depend
			// on the requested BatchPart.
			using (var dac = new PODataAccessSession(result))
			{
				using (var com = dac.CreateSqlCommand(string.Empty))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);
                    // The template takes an extra column at {0} and an extra join at {1}; both are
                    // filled below with either the IsEnded computation or a constant, so IsEnded
                    // always exists for the reader. Rows come back ordered by EventDate, which the
                    // interval and sequence numbering below require.
                    const string cmdTxt = @" 
                    SELECT b.Id, b.ProductionUnitId, b.Name, b.EventDate, b.GroupNo, b.NumberOfCovering, b.NumberOfFarrowing
                        , b.NumberOfWeaning, b.Figure99, b.Figure999, b.Letter, b.CoveredSow, b.FarrowingSow, b.WeanedSow
                    
                        {0}
                        
                    FROM PO.Batch b

                        {1}                    

                    WHERE b.DomainId = @domainId 
                        AND b.ProductionUnitId = @productionUnitId 
                    ORDER BY b.EventDate Asc ";

                    // Both fragments start empty so the template stays valid when the join is not
                    // wanted.
                    var endedBatchCmdText = string.Empty;
				    var whereCmdText = string.Empty;

                    // The flag is tested with a bitwise AND, so ActionOnly is recognised even when
                    // combined with other BatchPart flags.
                    if ((batchPart & BatchPart.ActionOnly) == BatchPart.ActionOnly) // Chargement des actions sur bandes
                    {
                        // A batch counts as ended when no matching row comes from the Events join
                        // and it has at least one covered or weaned sow. For example, CoveredSow
                        // 12, WeanedSow 0 and no live sow pointing at the batch gives IsEnded = 1;
                        // CoveredSow 0 and WeanedSow 0 gives 0 whatever the join returns.
                        endedBatchCmdText = " , Cast(Case When Events.DomainId IS NULL AND (b.CoveredSow > 0 OR b.WeanedSow > 0) Then 1 Else 0 End as bit) as IsEnded";
                        // The derived table lists, for every sow still present in the unit, the
                        // batch of her last event of her last parity, when that event is a
                        // covering, a farrowing, an adoptive output whose nature is not End, or a
                        // weaning of Partial nature. Own-unit events contribute BatchId and
                        // other-unit events TransferBatchId. The enum data values are formatted
                        // into the text while the ids stay SQL parameters.
                        whereCmdText = string.Format(CultureInfo.InvariantCulture, 
						@" LEFT OUTER JOIN (
                                    SELECT distinct be.DomainId
                                        , Case When be.ProductionUnitId = @productionUnitId Then be.batchId ELSE be.TransferBatchId End as BatchId
                                    FROM PO.LiveStock ls 
                                        INNER JOIN PO.BreedingEvent be
                                        ON be.DomainId = ls.DomainId
                                            AND be.BreederId = ls.BreederId
	                                        AND be.Id = ls.LastEventLastParityId
                                    WHERE ls.DomainId = @domainId 
		                                AND ls.ProductionUnitId = @productionUnitId 
		                                AND ls.OutputDate IS NULL 
                                        AND (be.Kind = '{0}' OR be.Kind = '{1}' OR 
                                            (be.Kind = '{2}' AND be.Nature != '{3}') OR
                                            (be.Kind = '{4}' AND be.Nature = '{5}'))) as Events
                                    ON Events.domainId = b.domainId AND Events.batchId = b.Id",
						// saillie, mise bas, sortie adoptif, sevrage
						EnumHelper.GetDataValue(BreedingEventKind.Covering),
						EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
						EnumHelper.GetDataValue(BreedingEventKind.AdoptiveOutput),
						EnumHelper.GetDataValue(BreedingEventNature.End),
						EnumHelper.GetDataValue(BreedingEventKind.Weaning),
						EnumHelper.GetDataValue(BreedingEventNature.Partial)
					);
                    }
                    else
                    {
                        // Without ActionOnly, no join is added and every batch reports IsEnded as
                        // false.
                        endedBatchCmdText = " , Cast (0 as bit) as IsEnded";
                    }

					// The invariant culture keeps the formatting of the SQL text independent of
					// the server's regional settings.
					com.CommandText = string.Format(CultureInfo.InvariantCulture, cmdTxt, endedBatchCmdText, whereCmdText);
					using (var dr = com.ExecuteReader())
					{
					    // These locals carry state between consecutive rows, so the computed
					    // Interval and SequenceNo are only meaningful because the query sorts by
					    // EventDate.
					    Batch item = null;
                        var previousEventDate = (DateTime?)null;
					    var previousGroupNo = 0;
					    var sequenceNo = 1;

						if (result.IsSuccess)
						{
							while (dr.Read())
							{
								// IsEnded, Interval and SequenceNo are not set by
								// CreateBatchEntity; they are filled here from the extra column
								// and from the previous row.
								item = CreateBatchEntity(dr);
                                item.IsEnded = dr.GetValue<bool>("IsEnded");
                                // Interval is the gap to the previous batch in weeks: whole days
                                // divided by 7, rounded to no decimals with RoundKind.AlwaysUp.
                                // The first batch gets 0. Two batches 14 days apart give 14 / 7 =
                                // 2.0, so Interval = 2.
                                item.Interval = previousEventDate == null ? 0 : (int)Math.Round(Math.RoundKind.AlwaysUp, item.EventDate.Subtract(previousEventDate.Value).Days / 7.0, 0);
							    // The sequence number changes whenever GroupNo does not follow the
							    // previous one by exactly 1. With GroupNo 1, 2, 3, 1, 2:
							    // previousGroupNo starts at 0 so 1 keeps sequence 1, then 2 and 3
							    // keep 1, the second 1 (3 + 1 ≠ 1) moves to 2, and the following 2
							    // stays at 2.
							    sequenceNo = previousGroupNo + 1 == item.GroupNo ? sequenceNo : sequenceNo + 1;
							    item.SequenceNo = sequenceNo;
								batches.Add(item);
							    previousEventDate = item.EventDate;
							    previousGroupNo = item.GroupNo;
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// The session is completed only on success here, unlike LoadBatchSchedule,
					// which completes it unconditionally.
					result.Value = batches;
                    dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Charger une liste de bandes
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="batchIds">Liste des identifiants de bande</param>
		/// <returns>Résultat Métier Liste de Bandes</returns>
		internal static BusinessResult<List<Batch>> LoadBatches(int domainId, List<Guid> batchIds)
		{
			// Value starts as an empty list so callers never see a null list, but it is replaced
			// by the read list only on success.
			var result = new BusinessResult<List<Batch>>{Value = new List<Batch>()};
			var batches = new List<Batch>();

			using (var dac = new PODataAccessSession(result))
			{
				using (var com = dac.CreateSqlCommand(@" 
                    SELECT b.Id, b.ProductionUnitId, b.Name, b.EventDate, b.GroupNo, b.NumberOfCovering, b.NumberOfFarrowing
                        , b.NumberOfWeaning, b.Figure99, b.Figure999, b.Letter, b.CoveredSow, b.FarrowingSow, b.WeanedSow
                    FROM @tableIds t
                        INNER JOIN PO.Batch b 
                            ON b.DomainId = t.DomainId AND b.Id = t.Id
                    ORDER BY b.EventDate Asc"))
				{
					// The requested ids are sent as a table parameter paired with the domain and
					// joined on DomainId and Id. Unknown ids simply produce no row, and duplicate
					// ids can produce duplicate batches in the list.
					com.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, batchIds, "tableIds"));

					using (var dr = com.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dr.Read())
							{
								batches.Add(CreateBatchEntity(dr));
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					result.Value = batches;
				}

				dac.Complete();
			}

			return result;
		}

		/// <summary>
		/// Va chercher les derniers identifiants de bandes utilisés
		/// </summary>
		/// <param name="domainId">identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant de l'UP du paramètrage de la bande</param>
		/// <returns>Résultat métier Liste d'Identifiants de Bandes</returns>
		internal static BusinessResult<List<Guid>> LoadLastBatchesUsed(int domainId, Guid productionUnitId)
		{
			// The list is created up front and filled in place, so on failure the caller gets an
			// empty list alongside the errors.
			var result = new BusinessResult<List<Guid>> {Value = new List<Guid>()};
			using (var dac = new PODataAccessSession(result))
			{
				// For each sow still in the unit (OutputDate null), her last event is taken. Its
				// batch comes from BatchId when the event belongs to this unit and from
				// TransferBatchId otherwise, and events without that batch are skipped. DISTINCT
				// and ORDER BY give each used batch id once, sorted.
				using (var com = dac.CreateSqlCommand(@" 
                        SELECT DISTINCT CASE WHEN be.ProductionUnitId = @productionUnitId THEN be.BatchId ELSE be.TransferBatchId END as BatchId
                        FROM PO.Livestock l
		                    INNER JOIN PO.BreedingEvent be
			                    ON be.DomainId=l.DomainId 
			                    AND be.Id = l.LastEventId
                        WHERE l.DomainId=@domainId
	                        AND l.ProductionUnitId=@productionUnitId
	                        AND l.OutputDate IS NULL
	                        AND ((be.ProductionUnitId = @productionUnitId AND be.BatchId IS NOT NULL)
			                    OR (be.ProductionUnitId != @productionUnitId AND be.TransferBatchId IS NOT NULL))
                        ORDER BY BatchId"))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);

					using (var dr = com.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dr.Read())
							{
								// Rows are appended while the session is still open, so a failure
								// mid-read leaves a partial list in Value alongside the recorded
								// error.
								result.Value.Add(dr.GetValue<Guid>("BatchId"));
							}
						}
					}
				}
				dac.Complete();
			}

			return result;
		}

		/// <summary>
		/// Créer l'entité métier à partir du dataReader ayant fait la requete sur la base de données sur les paramétrages de bande
		/// </summary>
		/// <param name="dataReader">résultat de la requete</param>
		/// <returns>Entité métier Paramétrage de Bande</returns>
		private static BatchSchedule CreateBatchScheduleEntity(DataAccessReaderResult dataReader)
		{
			// GroupNumber, RegularInterval and DayOfWeek are read as non-nullable bytes, so a
			// loaded schedule always has a RegularInterval value; SaveBatchSchedule uses that to
			// tell an existing row from a default one. DayOfWeek is cast straight from its byte,
			// so 0 maps to Sunday and 6 to Saturday. The textual enums are parsed through
			// EnumHelper.
			var batchSchedule = new BatchSchedule
			{
			    BatchFarrowing = EnumHelper.GetValueOfEnum<BatchFarrowing>(dataReader.GetStringValue("BatchFarrowing")),
				GroupNumber = dataReader.GetValue<byte>("GroupNumber"),
				RegularInterval = dataReader.GetValue<byte>("RegularInterval"),
				IrregularInterval = dataReader.GetNullableValue<byte>("IrregularInterval"),
				IrregularGroupNo = dataReader.GetNullableValue<byte>("IrregularGroupNo"),
				BatchFormat = dataReader.GetStringValue("BatchFormat"),
				Increment = EnumHelper.GetValueOfEnum<BatchScheduleIncrement>(dataReader.GetStringValue("Increment")),
                DayOfWeek = (DayOfWeek)dataReader.GetValue<byte>("DayOfWeek"),
				DayNumber = dataReader.GetNullableValue<byte>("DayNumber"),
                WeaningAgeRegular = dataReader.GetNullableValue<byte>("WeaningAgeRegular")
			};
			return batchSchedule;
		}

		/// <summary>
		/// Créer l'entité métier à partir du dataReader ayant fait la requete sur la base de données
		/// </summary>
		/// <param name="dataReader">résultat de la requete</param>
		/// <returns>Entité métier Bande</returns>
		private static Batch CreateBatchEntity(DataAccessReaderResult dataReader)
		{
			// Only the stored columns are mapped; IsEnded, Interval and SequenceNo are left for
			// the caller to set, as LoadBatches does.
			var batch = new Batch
			{
				Id = dataReader.GetGuidValue("Id"), 
                Name = dataReader.GetStringValue("Name"),
				EventDate = dataReader.GetValue<DateTime>("EventDate"),
				GroupNo = dataReader.GetValue<byte>("GroupNo"),
				NumberOfCovering = dataReader.GetNullableValue<short>("NumberOfCovering"),
				NumberOfFarrowing = dataReader.GetNullableValue<short>("NumberOfFarrowing"),
				NumberOfWeaning = dataReader.GetNullableValue<short>("NumberOfWeaning"),
				Figure99 = dataReader.GetNullableValue<byte>("Figure99"),
				Figure999 = dataReader.GetNullableValue<short>("Figure999"),
				Letter = dataReader.GetStringValue("Letter"),
				CoveredSow = dataReader.GetValue<short>("CoveredSow"),
				FarrowingSow = dataReader.GetValue<short>("FarrowingSow"),
				WeanedSow = dataReader.GetValue<short>("WeanedSow")
			};
			return batch;
		}
		#endregion

		#region Save
		/// <summary>
		/// Sauvegarder un paramétrage de bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant de l'UP du paramétrage</param>
		/// <param name="batchSchedule">paramètres et bandes du paramétrage</param>
		/// <returns>Résultat métier vide</returns>
		internal static BusinessResult SaveBatchSchedule(int domainId, Guid productionUnitId, BatchSchedule batchSchedule)
		{
			// The method returns an empty result that merges errors from the load, the parameter
			// write and the batch merge.
			var result = new BusinessResult();
			// The current schedule is loaded first only to decide between UPDATE and INSERT; a
			// load error stops the whole save.
			var resultLoad = LoadBatchSchedule(domainId, productionUnitId);
			result.Merge(resultLoad);
			
			if(result.IsSuccess)
			{
				using (var dac = new PODataAccessSession(result))
				{
					using (var com = dac.CreateSqlCommand(string.Empty))
					{
						// sauvegarde du paramétrage de bande
						if (resultLoad.Value.RegularInterval != null)
						{
							// A non-null RegularInterval means the schedule came from a stored row
							// (CreateBatchScheduleEntity always fills it), so the existing
							// parameter row is updated in place.
							com.CommandText = @"
							UPDATE PO.BatchParameter
							SET BatchFarrowing = @batchFarrowing, GroupNumber = @groupNumber, RegularInterval = @regularInterval
								, IrregularInterval = @irregularInterval, IrregularGroupNo = @irregularGroupNo 
								, BatchFormat = @batchFormat, Increment = @increment, DayOfWeek = @dayOfWeek
								, DayNumber = @dayNumber, WeaningAgeRegular = @weaningAgeRegular
							WHERE DomainId = @domainId 
								AND ProductionUnitId = @productionUnitId ";
						}
						else
						{
							// A null RegularInterval means the default schedule was returned
							// because no row exists yet, so a new parameter row is inserted with
							// the same column set.
							com.CommandText = @"
							INSERT INTO PO.BatchParameter(DomainId,ProductionUnitId,BatchFarrowing,GroupNumber,RegularInterval
								,IrregularInterval,IrregularGroupNo,BatchFormat,Increment,DayOfWeek,DayNumber,WeaningAgeRegular)
							VALUES (@domainId,@productionUnitId,@batchFarrowing,@groupNumber,@regularInterval
								,@irregularInterval,@irregularGroupNo,@batchFormat,@increment,@dayOfWeek,@dayNumber,@weaningAgeRegular)";
						}

						com.SetParam("domainId", domainId);
						com.SetParam("productionUnitId", productionUnitId);
						// Enums are stored through their EnumHelper data values, and the byte
						// settings are widened to nullable int so that nulls are written as
						// database nulls.
						com.SetParam("batchFarrowing", EnumHelper.GetDataValue(batchSchedule.BatchFarrowing));
						com.SetParam("groupNumber", (int?)batchSchedule.GroupNumber);
						com.SetParam("regularInterval", (int?)batchSchedule.RegularInterval);
						com.SetParam("irregularInterval", (int?)batchSchedule.IrregularInterval);
						com.SetParam("irregularGroupNo", (int?)batchSchedule.IrregularGroupNo);
						com.SetParam("batchFormat", batchSchedule.BatchFormat);
						com.SetParam("increment", EnumHelper.GetDataValue(batchSchedule.Increment));
						com.SetParam("dayOfWeek", batchSchedule.DayOfWeek);
                        com.SetParam("dayNumber", (int?)batchSchedule.DayNumber);
						com.SetParam("weaningAgeRegular", (int?)batchSchedule.WeaningAgeRegular);

						com.ExecuteNonQuery();
					}

					// The batch rows are merged after the schedule row, inside this session but
					// through SaveAllBatches' own session and result. Its errors are merged here,
					// and any error prevents this outer session from being completed.
					result.Merge(SaveAllBatches(domainId, productionUnitId, batchSchedule.Batches));

					if (result.IsSuccess)
					{
						dac.Complete();
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Sauvegarder toutes les bandes d'un paramétrage
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="batches">Liste de bandes</param>
		/// <param name="productionUnitId">Identifiant de l'UP d'affectation</param>
		/// <returns>Résultat métier vide</returns>
		private static BusinessResult SaveAllBatches(int domainId, Guid productionUnitId, List<Batch> batches)
		{
			var result = new BusinessResult();

			using (var dac = new PODataAccessSession(result))
			{
				// The MERGE makes the stored batches of this domain and unit match the given list
				// exactly: ids found are updated, new ids are inserted and stored batches missing
				// from the list are deleted. The counters CoveredSow, FarrowingSow and WeanedSow
				// are never written here, so matched rows keep their current counts.
				using (var com = dac.CreateSqlCommand(@"
					MERGE PO.BATCH AS target
					USING (SELECT Id, Name, EventDate, GroupNo, NumberOfCovering, NumberOfFarrowing, NumberOfWeaning, Figure99
							, Figure999, Letter FROM @typeTableBatch) 
					AS source (Id, Name, EventDate, GroupNo, NumberOfCovering, NumberOfFarrowing, NumberOfWeaning, Figure99
							, Figure999, Letter)
						ON target.DomainId = @domainId and target.ProductionUnitId = @productionUnitId and target.Id = source.Id
					WHEN MATCHED THEN 
						UPDATE SET target.Name = source.Name, target.EventDate = source.EventDate, target.GroupNo = source.GroupNo, target.NumberOfCovering = source.NumberOfCovering
							, target.NumberOfFarrowing = source.NumberOfFarrowing, target.NumberOfWeaning = source.NumberOfWeaning, target.Figure99 = source.Figure99
							, target.Figure999 = source.Figure999, target.Letter = source.Letter
					WHEN NOT MATCHED BY target THEN
						INSERT (DomainId, ProductionUnitId, Id, Name, EventDate, GroupNo, NumberOfCovering, NumberOfFarrowing, NumberOfWeaning, Figure99
							, Figure999, Letter)
						VALUES (@domainId, @productionUnitId, source.Id, source.Name, source.EventDate, source.GroupNo, source.NumberOfCovering, source.NumberOfFarrowing
							, source.NumberOfWeaning, source.Figure99, source.Figure999, source.Letter)
					WHEN NOT MATCHED BY source and target.DomainId = @domainId and target.ProductionUnitId = @productionUnitId THEN
						DELETE;"))
				{
					// The table parameter is named with an @ prefix here while the other table
					// helpers receive bare names; the SQL refers to it as @typeTableBatch either
					// way.
					com.Parameters.Add(CreateBatchTableParameter(domainId, productionUnitId, batches, "@typeTableBatch"));
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);

					com.ExecuteNonQuery();
				}

				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Créer le sql parameter de type table pour des batch
		/// </summary>
		/// <param name="domainId">identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant de l'UP d'affectation</param>
		/// <param name="batches">Liste de bandes avec les paramètres</param>
		/// <param name="parameterName">nom du paramètre</param>
		/// <returns>le sql paramètre</returns>
		private static SqlParameter CreateBatchTableParameter(int domainId, Guid productionUnitId, List<Batch> batches, string parameterName)
		{
			// The structured parameter must name the server table type [PO].[TypeTableBatch]. The
			// SqlMetaData list below has to match that type's columns in order, name and type, or
			// the command fails.
			var parameter = new SqlParameter(parameterName, SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableBatch]"
			};

			// For a null or empty list, no record is built and the parameter value stays null
			// instead of an empty record list.
			if (!batches.IsNullOrEmpty())
			{
				var dataRecords = new List<SqlDataRecord>();
				// Name is limited to 10 characters and Letter to one character, matching the table
				// type; EventDate is sent as a Date, so any time part is dropped on the server
				// side.
				var itemSchema = new[]
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("Name", SqlDbType.NVarChar, 10),
					new SqlMetaData("EventDate", SqlDbType.Date),
					new SqlMetaData("GroupNo", SqlDbType.TinyInt),
					new SqlMetaData("NumberOfCovering", SqlDbType.SmallInt),
					new SqlMetaData("NumberOfFarrowing", SqlDbType.SmallInt),
					new SqlMetaData("NumberOfWeaning", SqlDbType.SmallInt),
					new SqlMetaData("Figure99", SqlDbType.TinyInt),
					new SqlMetaData("Figure999", SqlDbType.SmallInt),
					new SqlMetaData("Letter", SqlDbType.Char, 1)
				};

				// The record column indexes follow itemSchema: 0 DomainId, 1 Id, 2
				// ProductionUnitId, 3 Name, 4 EventDate, 5 GroupNo, then the optional columns from
				// 6 to 11.
				foreach (var batch in batches)
				{
					var record = new SqlDataRecord(itemSchema);
					record.SetInt32(0, domainId);
					record.SetGuid(1, batch.Id);
					record.SetGuid(2, productionUnitId);
					record.SetString(3, batch.Name);
					record.SetDateTime(4, batch.EventDate);
					record.SetByte(5, batch.GroupNo);
					// Optional values are set only when present; a field left unset in a new
					// SqlDataRecord is sent as a database null.
					if (batch.NumberOfCovering.HasValue)
					{
						record.SetInt16(6, batch.NumberOfCovering.Value);
					}
					if (batch.NumberOfFarrowing.HasValue)
					{
						record.SetInt16(7, batch.NumberOfFarrowing.Value);
					}
					if (batch.NumberOfWeaning.HasValue)
					{
						record.SetInt16(8, batch.NumberOfWeaning.Value);
					}
					if (batch.Figure99.HasValue)
					{
						record.SetByte(9, batch.Figure99.Value);
					}
					if (batch.Figure999.HasValue)
					{
						record.SetInt16(10, batch.Figure999.Value);
					}
					if (batch.Letter != null)
					{
						record.SetString(11, batch.Letter);
					}

					dataRecords.Add(record);
				}
				parameter.Value = dataRecords;
			}
			else
			{
				parameter.Value = null;
			}

			return parameter;
		}
		#endregion

		#region Delete

        /// <summary>
		/// Supprimer un paramétrage de bande et toutes les bandes associées et supprime les bandes ou bande de transfert sur les évènements associé et réinitialise les sevrages artificiels associés
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant UP</param>
		/// <returns>Résultat métier vide</returns>
		internal static BusinessResult DeleteBatchSchedule(int domainId, Guid productionUnitId)
		{
			// The single-unit delete wraps the id in a list so that both entry points run the same
			// multi-statement script.
			return DeleteBatchSchedules(domainId, new List<Guid> { productionUnitId });
		}

		/// <summary>
		/// Supprimer un paramétrage de bande et toutes les bandes associées et supprime les bandes ou bande de transfert sur les évènements associé et réinitialise les sevrages artificiels associés
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitIds">Identifiants UPs</param>
		/// <returns>Résultat métier vide</returns>
		internal static BusinessResult DeleteBatchSchedules(int domainId, List<Guid> productionUnitIds)
		{
			var result = new BusinessResult();

			using (var dac = new PODataAccessSession(result))
			{
				// The statements run in a fixed order. The first two clear BatchId and then
				// TransferBatchId on every breeding event that points at a batch of the listed
				// units. The third clears BatchId on those units' artificial weanings, then the
				// parameter rows and finally the batch rows are deleted. Clearing the references
				// first ensures no event or weaning is left pointing at a removed batch row.
				using (var com = dac.CreateSqlCommand(@"
                    -- On utilise une jointure avec PO.Batch pour l'utilisation optimal des indexes
					UPDATE be
					SET be.BatchId = Null
                    FROM @table t 
                        INNER JOIN PO.Batch ba
                            ON ba.DomainId = t.DomainId AND ba.ProductionUnitId = t.Id
                        INNER JOIN PO.BreedingEvent be 
                            ON be.DomainId = ba.DomainId AND be.BatchId = ba.Id;

                    UPDATE br
                    SET TransferBatchId = Null
                    FROM @table t 
                        INNER JOIN PO.Batch ba
                            ON ba.DomainId = t.DomainId AND ba.ProductionUnitId = t.Id
                        INNER JOIN PO.BreedingEvent br 
                            ON br.DomainId = ba.DomainId AND br.TransferBatchId = ba.Id;
                    
                    -- Mise à blanc des sevrages artificiels
					UPDATE aw
					SET aw.BatchId = Null
                    FROM @table t 
                        INNER JOIN PO.ArtificialWeaning aw
                            ON aw.DomainId = t.DomainId AND aw.ProductionUnitId = t.Id;
                    
					DELETE bp
                    FROM @table t 
					    INNER JOIN PO.BatchParameter bp
                            ON bp.DomainId = t.DomainId AND bp.ProductionUnitId = t.Id;

					DELETE b
                    FROM @table t 
					    INNER JOIN PO.Batch b
					        ON b.DomainId = t.DomainId AND b.ProductionUnitId = t.Id;
                    "))
				{
					// The unit ids are passed as a domain-paired id table, so the whole script
					// handles any number of units in one round trip.
					com.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "table"));
					com.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}
			return result;
		}
		#endregion

		/// <summary>
		/// Verifier si des bandes ont été crée pour un paramétrage donné
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant du paramétrage de bande</param>
		/// <returns>Résultat métier booléen pour savoir si des bandes sont utilisées</returns>
		internal static BusinessResult<bool> IsUsedBatchSchedule(int domainId, Guid productionUnitId)
		{
			var result = new BusinessResult<bool> {Value = false};

			using (var dac = new PODataAccessSession(result))
			{
				// TOP(1) 1 stops at the first batch found, so only existence is tested, not the
				// number of batches.
				using (var com = dac.CreateSqlCommand(@"
								SELECT TOP(1) 1
								FROM PO.Batch
								WHERE DomainId = @domainId
									AND ProductionUnitId = @productionUnitId"))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);
					// ExecuteScalar yields a null CommandResult when no row matched, which becomes
					// false; any batch of the unit makes it true.
					result.Value = com.ExecuteScalar().CommandResult != null;
				}
				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Mettre à jours l'age plus jeune prévu d'une mise bas du paramétrage de bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="deltaCoveringFarrowingAverage">La valeur de l'écart moyen</param>
		/// <param name="averageAgeInTheWeaning">L'âge moyen au sevrage</param>
		/// <returns>Result d'action</returns>
		internal static BusinessResult UpdateWeaningAgeRegular(int domainId, Guid productionUnitId, int deltaCoveringFarrowingAverage, int averageAgeInTheWeaning)
		{
			var result = new BusinessResult();
			using (var dac = new PODataAccessSession(result))
			{
				// The new age is the current WeaningAgeRegular minus @delta, capped at
				// @averageAgeInTheWeaning. With a stored 28, delta 3 and average 21, 28 − 3 = 25
				// exceeds 21, so 21 is stored; with a stored 22, 22 − 3 = 19 is kept. Rows whose
				// age is null or not above 0 are left untouched.
				using (var com = dac.CreateSqlCommand(@"
					UPDATE PO.BatchParameter
					SET WeaningAgeRegular = 
						CASE WHEN WeaningAgeRegular - @delta > @averageAgeInTheWeaning 
						THEN @averageAgeInTheWeaning 
						ELSE WeaningAgeRegular - @delta END
					WHERE DomainId = @domainId 
						AND ProductionUnitId = @productionUnitId
						AND WeaningAgeRegular > 0"))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);

					com.SetParam("averageAgeInTheWeaning", averageAgeInTheWeaning);
					com.SetParam("delta", deltaCoveringFarrowingAverage);

					com.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}
			return result;
		}

		/// <summary>
		/// Affecter les bandes aux evenements
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="batchManagementMode">Mode d'affectation des bandes aux événements</param>
		/// <param name="coveringFarrowingAverageValue">L'écart moyen entre les saillies et les MB</param>
		/// <param name="averageAgeInTheWeaning">L'âge moyen au sevrage</param>
		/// <param name="onlyEventWithoutBatch">Indique si le calcul doit concerner uniquement les évènements n'ayant pas de bande d'affectée</param>
		/// <returns>Résultat métier vide</returns>
		internal static BusinessResult AllocateBatchEvents(int domainId, Guid productionUnitId, Preferences.BatchesManagementMode batchManagementMode, int coveringFarrowingAverageValue, int averageAgeInTheWeaning, bool onlyEventWithoutBatch)
		{
			// Allocation runs in a fixed order inside one session: load the schedule and its
			// batches, build the allocation slots, optionally clear the old links, load events and
			// weanings, assign batches in memory, then write events and weanings back. Each step
			// is guarded by result.IsSuccess.
			var result = new BusinessResult();

			var batchAllocates = new List<BatchAllocate>();
			var breedingEvents = new List<global::Lanlavik.Porc.Core.Breeding.BreedingEvent>();
			var artificialWeanings = new List<global::Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.ArtificialWeaning>();
			var batchSchedule = (BatchSchedule)null;

			using (var dac = new PODataAccessSession(result))
			{
				var referenceBatches = new List<BatchAllocate>();
				// charger le parametre de bande de l'UP passé en parametre
				var resultLoad = LoadBatchSchedule(domainId, productionUnitId);
				// The schedule is loaded through LoadBatchSchedule in its own session; its errors
				// are merged so that the following steps are skipped on failure.
				result.Merge(resultLoad);

				if (result.IsSuccess)
				{
					batchSchedule = resultLoad.Value;

					// charger les informations des bandes de l'UP passé en paramètre
					using (var com = dac.CreateSqlCommand(@"
                                SELECT b.Id, b.GroupNo, b.EventDate
                                FROM PO.Batch b
                                WHERE b.DomainId = @domainId
                                    AND b.ProductionUnitId = @productionUnitId"))
					{
						// Only Id, GroupNo and EventDate are read; they are the reference points
						// BatchRule needs to build the allocation slots.
						com.SetParam("domainId", domainId);
						com.SetParam("productionUnitId", productionUnitId);

						using (var dr = com.ExecuteReader())
						{
							if (result.IsSuccess)
							{
								while (dr.Read())
								{
									var batchAllocate = new BatchAllocate();
									batchAllocate.Id = dr.GetGuidValue("Id");
									batchAllocate.GroupNo = dr.GetValue<byte>("GroupNo");
									batchAllocate.EventDate = dr.GetValue<DateTime>("EventDate");
									referenceBatches.Add(batchAllocate);
								}
							}
						}
					}
				}

				// créer la liste des bandes pour l'affectation des bandes aux évènements
				if (result.IsSuccess)
				{
					// BatchRule builds the allocation slots from the management mode, the
					// schedule, the stored batches and the two averages; every assignment below is
					// made against this list.
					batchAllocates = BatchRule.CreateBatchAllocate(batchManagementMode, batchSchedule, referenceBatches, coveringFarrowingAverageValue, averageAgeInTheWeaning);
				}

				// supprimer les affectations évènements bandes
				if (result.IsSuccess && !onlyEventWithoutBatch)
				{
					// A full recalculation (onlyEventWithoutBatch false) first removes every
					// existing link, so that the events are reassigned from scratch.
					using (var com = dac.CreateSqlCommand(string.Empty))
					{
						// The timeout is raised to 600 seconds because these updates touch every
						// event of the unit's batches.
						com.TimeOut = 600;
						// Four statements run in order: they clear BatchId on events linked to the
						// unit's batches, clear TransferBatchId on events transferred into those
						// batches, clear BatchId on the unit's artificial weanings, and reset the
						// CoveredSow, FarrowingSow and WeanedSow counters of every batch of the
						// unit to zero.
						com.CommandText = string.Format(CultureInfo.InvariantCulture, @"
                                UPDATE be
                                SET  be.BatchId = NULL
                                FROM PO.Batch b
                                    INNER JOIN PO.BreedingEvent be
                                        ON be.DomainId = b.DomainId
                                        AND be.BatchId = b.Id 
                                WHERE b.DomainId = @domainId
                                    AND b.ProductionUnitId = @productionUnitId

                                --Bande de transfert
                                UPDATE be
                                SET  be.TransferBatchId = NULL
                                FROM PO.Batch b
                                    INNER JOIN PO.BreedingEvent be
                                        ON be.DomainId = b.DomainId
                                        AND be.TransferBatchId = b.Id 
                                WHERE b.DomainId = @domainId
                                    AND b.ProductionUnitId = @productionUnitId

                                --Sevrage artificiel
                                UPDATE aw
                                SET  aw.BatchId = NULL
                                FROM PO.ArtificialWeaning aw
                                WHERE aw.DomainId = @domainId
                                    AND aw.ProductionUnitId = @productionUnitId

                                UPDATE PO.Batch
                                    SET CoveredSow = 0,
    	                                FarrowingSow  = 0,
    	                                WeanedSow = 0
                                WHERE DomainId = @domainId
                                    AND ProductionUnitId = @productionUnitId ");
						com.SetParam("domainId", domainId);
						com.SetParam("productionUnitId", productionUnitId);

						com.ExecuteNonQuery();
					}
				}

				// recuperer les evenements
				using (var com = dac.CreateSqlCommand(string.Empty))
				{
					// Both queries return the events of sows having a last event in this unit,
					// excluding input and output kinds, and keep only sows with no output nature
					// or a Normal one unless the event itself belongs to this unit. In incremental
					// mode, the inner derived table first selects the sows that have at least one
					// event without its batch (BatchId for own-unit events, TransferBatchId for
					// others), and all events of only those sows are loaded so that the rules see
					// each sow's full history.
					if (onlyEventWithoutBatch)
					{
						// Chargement des derniers évènements pour chaque évènements de reproduction d'une d'une truie non sortie, n'ayant pas de bandes d'affectée et dont la truie n'a pas un évènement sans bande ou sans bande de transfert
						com.CommandText = string.Format(CultureInfo.InvariantCulture, @"
                        SELECT be.BreederId, be.Parity, be.Id, be.EventDate, be.Kind, be.Nature, be.ProductionUnitId, be.BatchId, be.TransferBatchId
                        FROM (
	                        SELECT distinct be.DomainId, be.BreederId
                            FROM PO.Livestock l
                                INNER JOIN PO.BreedingEvent be
                                    ON l.DomainId = be.DomainId 
                                    AND l.BreederId = be.BreederId
                            WHERE l.DomainId = @domainId
                                AND l.ProductionUnitId = @productionUnitId
                                AND l.LastEventId IS NOT NULL
		                        AND ((be.ProductionUnitId = l.ProductionUnitId AND be.BatchId IS NULL)
				                        OR (be.ProductionUnitId != l.ProductionUnitId AND be.TransferBatchId IS NULL))
                                AND be.Kind != '{0}' AND be.Kind != '{1}' 
                                AND (ISNULL(l.OutputNature, '{2}') = '{2}' OR be.ProductionUnitId = @productionUnitId)
                            ) as BreederWithoutBatch
                            INNER JOIN PO.Livestock l
                                ON l.DomainId = BreederWithoutBatch.DomainId
                                AND l.BreederId = BreederWithoutBatch.BreederId
                            INNER JOIN PO.BreedingEvent be
                                ON BreederWithoutBatch.DomainId = be.DomainId 
                                AND BreederWithoutBatch.BreederId = be.BreederId
                        WHERE l.DomainId = @domainId
                            AND l.ProductionUnitId = @productionUnitId
                            AND be.Kind != '{0}' AND be.Kind != '{1}'
                            AND (ISNULL(l.OutputNature, '{2}') = '{2}' OR be.ProductionUnitId = @productionUnitId) ", EnumHelper.GetDataValue(BreedingEventKind.Input), EnumHelper.GetDataValue(BreedingEventKind.Output), EnumHelper.GetDataValue(BreedingEventNature.Normal));
					}
					else
					{
						// Chargement des derniers évènements pour chaque évènements de reproduction d'une d'une truie non sortie
						com.CommandText = string.Format(CultureInfo.InvariantCulture, @"
                            SELECT be.BreederId, be.Parity, be.Id, be.EventDate, be.Kind, be.Nature, be.ProductionUnitId, be.BatchId, be.TransferBatchId
                            FROM PO.Livestock l
                                INNER JOIN PO.BreedingEvent be
                                    ON l.DomainId = be.DomainId 
                                    AND l.BreederId = be.BreederId
                            WHERE l.DomainId = @domainId
                                AND l.ProductionUnitId = @productionUnitId
                                AND l.LastEventId IS NOT NULL
                                AND be.Kind != '{0}' AND be.Kind != '{1}'
                                AND (ISNULL(l.OutputNature, '{2}') = '{2}' OR be.ProductionUnitId = @productionUnitId)", EnumHelper.GetDataValue(BreedingEventKind.Input), EnumHelper.GetDataValue(BreedingEventKind.Output), EnumHelper.GetDataValue(BreedingEventNature.Normal));
					}
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);

					// The reader is consumed only on success; events are collected into
					// breedingEvents for the in-memory allocation.
					using (var dr = com.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dr.Read())
							{
								var breedingEvent = new global::Lanlavik.Porc.Core.Breeding.BreedingEvent();
								breedingEvent.Id = dr.GetGuidValue("Id");
								breedingEvent.BreederId = dr.GetGuidValue("BreederId");
								breedingEvent.ProductionUnitId = dr.GetGuidValue("ProductionUnitId");
								breedingEvent.Parity = dr.GetValue<short>("Parity");
								breedingEvent.EventDate = dr.GetValue<DateTime>("EventDate");
								breedingEvent.Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dr.GetStringValue("Kind"));
								breedingEvent.Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dr.GetStringValue("Nature"));

								// The event's single BatchId property takes BatchId for events of
								// this unit and TransferBatchId for events of another unit. The
								// write-back below uses the same test to choose the column it
								// updates.
								if (GuidHelper.IsEqual(breedingEvent.ProductionUnitId, productionUnitId))
								{
									breedingEvent.BatchId = dr.GetNullableValue<Guid>("BatchId");
								}
								else
								{
									breedingEvent.BatchId = dr.GetNullableValue<Guid>("TransferBatchId");
								}
								breedingEvents.Add(breedingEvent);
							}
						}
					}
				}
				// charger les sevrages artificiels
				var resultLoadArtificialWeanings = ArtificialWeaningDal.LoadArtificialWeanings(domainId, productionUnitId, null);
				// The weanings are loaded through ArtificialWeaningDal with a null third argument
				// and merged into the result.
				result.Merge(resultLoadArtificialWeanings);

				// Weanings are used only when their load succeeded and returned rows; otherwise
				// artificialWeanings stays the empty list declared at the top.
				if (resultLoadArtificialWeanings.IsSuccess && !resultLoadArtificialWeanings.Value.IsNullOrEmpty())
				{
					if(onlyEventWithoutBatch)
					{
						// In incremental mode, only weanings with no batch or an empty batch id
						// are reallocated, mirroring the event filter above.
						artificialWeanings = resultLoadArtificialWeanings.Value.Where(item => GuidHelper.IsNullOrEmpty(item.BatchId)).ToList();
					}
					else
					{
						artificialWeanings = resultLoadArtificialWeanings.Value;		
					}
				}

				// Mettre à jour l'affectation des bandes sur les évènements
				if (result.IsSuccess && !breedingEvents.IsNullOrEmpty())
				{
					// affectation des bandes sur les évènements
					BatchRule.AllocateBatchBreedingEvents(productionUnitId, batchManagementMode, batchAllocates, breedingEvents, onlyEventWithoutBatch);

					// mettre à jour les évènements
					using (var com = dac.CreateSqlCommand(string.Empty))
					{
						// This block runs only when there are events and every previous step
						// succeeded; BatchRule.AllocateBatchBreedingEvents, called just above, has
						// already set the new BatchId on the events in place.
						com.TimeOut = 600;
						// The table column TransferBatchId carries the new batch of each event: it
						// goes into BatchId for events of this unit and into TransferBatchId for
						// events of another unit, and the other column keeps its value. A null new
						// batch clears that column.
						com.CommandText = string.Format(CultureInfo.InvariantCulture, @"
                                UPDATE be
                                SET   be.BatchId = Case When be.ProductionUnitId = @productionUnitId Then t.TransferBatchId Else be.BatchId End
                                    , be.TransferBatchId = Case When be.ProductionUnitId != @productionUnitId Then t.TransferBatchId Else be.TransferBatchId End
                                FROM @table t
                                    INNER JOIN PO.BreedingEvent be
                                        ON be.DomainId = t.DomainId
                                        AND be.Id = t.BreedingEventId");
						com.SetParam("domainId", domainId);
						com.SetParam("productionUnitId", productionUnitId);
						// Only the events flagged IsReal are put in the table, so any other event
						// from the allocation is never written.
						com.Parameters.Add(CreateBreedingEventBatchTableParameter(domainId, productionUnitId, breedingEvents, "table"));

						com.ExecuteNonQuery();
					}
				}

				// Mettre à jour l'affectation des bandes sur les sevrages artificiels
				if (result.IsSuccess && !artificialWeanings.IsNullOrEmpty())
				{
					// BatchRule returns the weanings whose batch was assigned, and only those are
					// passed to ArtificialWeaningDal for writing; its errors are merged.
					var artificialWeaningUpdated = BatchRule.AllocateBatchArtificialWeanings(batchAllocates, artificialWeanings);
					result.Merge(ArtificialWeaningDal.UpdateArtificialWeanings(domainId, productionUnitId, artificialWeaningUpdated)); 
				}

				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}

		#region Batch Sequences

		/// <summary>
		/// Réaffecter les bandes aux séquences
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="sequences">Liste des séquences sur lesquels on doit remodifier les bandes</param>
		/// <returns>Résultat métier vide</returns>
		internal static BusinessResult ReallocateBatchSequences(int domainId, Guid productionUnitId, List<ReallocateBatchSequence> sequences)
		{
			var result = new BusinessResult();

			using (var dac = new PODataAccessSession(result))
			{
				// Each sequence row rewrites the events of one sow and parity that occur after
				// StartDate, or on StartDate with a kind code that sorts, as text, at or after the
				// covering code. Input, output, heat and weaning events of Start nature are left
				// out. Own-unit events get the new batch in BatchId and other-unit events in
				// TransferBatchId.
				using (var com = dac.CreateSqlCommand(@"
                    UPDATE e
	                    SET e.BatchId = case WHEN e.ProductionUnitId = t.ProductionUnitId then t.BatchId ELSE e.BatchId end
	                      , e.TransferBatchId = case WHEN e.ProductionUnitId != t.ProductionUnitId then t.BatchId ELSE e.TransferBatchId end
                    FROM @table t
	                    INNER JOIN PO.BreedingEvent e
		                    ON e.DomainId = t.DomainId
		                    AND e.BreederId = t.BreederId
                    WHERE (e.EventDate > t.StartDate OR (e.EventDate = t.StartDate AND e.Kind >= '{0}'))
	                    AND e.Parity = t.Parity
                        AND NOT (e.Kind = '{1}'                         -- Entrée
                            OR e.Kind = '{2}'                        -- Sortie
                            OR e.Kind = '{3}'                        -- Chaleur
                            OR (e.Kind = '{4}' AND e.Nature = '{5}')) -- Sevrage adoptif", EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Input), EnumHelper.GetDataValue(BreedingEventKind.Output), EnumHelper.GetDataValue(BreedingEventKind.Heat), EnumHelper.GetDataValue(BreedingEventKind.Weaning), EnumHelper.GetDataValue(BreedingEventNature.Start)))
				{
					// The table rows carry this method's productionUnitId, which the CASE
					// expressions compare with each event's unit.
					com.Parameters.Add(CreateTableReallocateBatchSequenceParameter(domainId, productionUnitId, sequences, "table"));
					com.ExecuteNonQuery();
				}
				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Créer le sql parameter de type table pour la table des séquences de bande
		/// </summary>
		/// <param name="domainId">identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant de l'UP d'affectation</param>
		/// <param name="sequences">Liste de séquences de bande</param>
		/// <param name="parameterName">nom du paramètre</param>
		/// <returns>le sql paramètre</returns>
		private static SqlParameter CreateTableReallocateBatchSequenceParameter(int domainId, Guid productionUnitId, List<ReallocateBatchSequence> sequences, string parameterName)
		{
			// The parameter targets [PO].[TypeTableReallocateBatchSequence]; the metadata below
			// lists its seven columns in order.
			var parameter = new SqlParameter(parameterName, SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableReallocateBatchSequence]"
			};

			// A null or empty list gives a null parameter value and no records.
			if (!sequences.IsNullOrEmpty())
			{
				var dataRecords = new List<SqlDataRecord>();
				var itemSchema = new[]
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BatchId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("StartDate", SqlDbType.Date),
					new SqlMetaData("EndDate", SqlDbType.Date),
					new SqlMetaData("Parity", SqlDbType.SmallInt)
				};

				// Parity is narrowed to short to fit the SmallInt column; BreederId, BatchId and
				// StartDate come from each sequence, while DomainId and ProductionUnitId repeat
				// the method arguments on every row.
				foreach (var sequence in sequences)
				{
					var record = new SqlDataRecord(itemSchema);
					record.SetInt32(0, domainId);
					record.SetGuid(1, productionUnitId);
					record.SetGuid(2, sequence.BreederId);
					record.SetGuid(3, sequence.BatchId);
					record.SetDateTime(4, sequence.StartDate);
					record.SetInt16(6, (short)sequence.Parity);
					
					dataRecords.Add(record);
				}
				parameter.Value = dataRecords;
			}
			else
			{
				parameter.Value = null;
			}

			return parameter;
		}

		/// <summary>
		/// Créer le sql parameter de type table pour la table des séquences de bande
		/// </summary>
		/// <param name="domainId">identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant de l'UP d'affectation</param>
		/// <param name="sequences">Liste de séquences de bande</param>
		/// <param name="parameterName">nom du paramètre</param>
		/// <returns>le sql paramètre</returns>
		private static SqlParameter CreateBreedingEventSequenceTableParameter(int domainId, Guid productionUnitId, List<SequenceReallocate> sequences, string parameterName)
		{
			// It uses the same table type and column layout as the reallocation parameter, but is
			// filled from SequenceReallocate items and also sends EndDate.
			var parameter = new SqlParameter(parameterName, SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableReallocateBatchSequence]"
			};

			if (!sequences.IsNullOrEmpty())
			{
				var dataRecords = new List<SqlDataRecord>();
				var itemSchema = new[]
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BatchId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("StartDate", SqlDbType.Date),
					new SqlMetaData("EndDate", SqlDbType.Date),
					new SqlMetaData("Parity", SqlDbType.SmallInt)
				};

				foreach (var sequence in sequences)
				{
					var record = new SqlDataRecord(itemSchema);
					record.SetInt32(0, domainId);
					record.SetGuid(1, productionUnitId);
					record.SetGuid(2, sequence.BreederId);
					// The batch column is set only when the sequence has a Batch, so a sequence
					// without one is sent with a null BatchId.
					if(sequence.Batch != null)
					{
						record.SetGuid(3, sequence.Batch.Id);	
					}
					record.SetDateTime(4, sequence.StartDate);
					record.SetDateTime(5, sequence.EndDate);
					record.SetInt16(6, (short)sequence.Parity);

					dataRecords.Add(record);
				}
				parameter.Value = dataRecords;
			}
			else
			{
				parameter.Value = null;
			}

			return parameter;
		}

		/// <summary>
		/// Créer le sql parameter de type table pour la table des séquences de bande
		/// </summary>
		/// <param name="domainId">identifiant du secteur</param>
		/// <param name="productionUnitId">identifiant de l'UP d'affectation</param>
		/// <param name="breedingEvents">Liste de séquences de bande</param>
		/// <param name="parameterName">nom du paramètre</param>
		/// <returns>le sql paramètre</returns>
		private static SqlParameter CreateBreedingEventBatchTableParameter(int domainId, Guid productionUnitId, List<global::Lanlavik.Porc.Core.Breeding.BreedingEvent> breedingEvents, string parameterName)
		{
			// The parameter targets [PO].[TypeTableTransferBatchId]: the domain, the event id and
			// the batch to write, under the column name TransferBatchId even for own-unit events.
			var parameter = new SqlParameter(parameterName, SqlDbType.Structured)
			{
				Direction = ParameterDirection.Input,
				TypeName = "[PO].[TypeTableTransferBatchId]"
			};

			if (!breedingEvents.IsNullOrEmpty())
			{
				var dataRecords = new List<SqlDataRecord>();
				var itemSchema = new[]
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("TransferBatchId", SqlDbType.UniqueIdentifier)
				};

				foreach (var breedingEvent in breedingEvents)
				{
					// Events not flagged IsReal are skipped entirely, so their stored batch links
					// are never changed by the update that uses this table.
					if (breedingEvent.IsReal)
					{
						var record = new SqlDataRecord(itemSchema);

						record.SetInt32(0, domainId);
						record.SetGuid(1, breedingEvent.Id);
						// A null or empty BatchId leaves the column unset, which is sent as null;
						// the update then sets that event's batch column to NULL.
						if (!GuidHelper.IsNullOrEmpty(breedingEvent.BatchId))
						{
							record.SetGuid(2, breedingEvent.BatchId.Value);
						}
						dataRecords.Add(record);
					}
				}

				// When every event was skipped, the value becomes null rather than an empty record
				// list.
				if (dataRecords.IsNullOrEmpty())
				{
					parameter.Value = null;
				}
				else
				{
					parameter.Value = dataRecords;
				}
			}
			else
			{
				parameter.Value = null;
			}

			return parameter;
		}
		#endregion

		/// <summary>
		/// Verifier si une date d'un évènement de reproduction impactée est strictement dans l'intervalle de date par défaut d'une bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="regularInterval">Intervalle standard entre les bandes pour un paramétrage de bande (Nullable)</param>
		/// <param name="irregularInterval">Intervalle de groupe irrégulier entre les bandes pour un paramétrage de bande (Nullable)</param>
		/// <param name="batchId">Identifiant de la bande pour laquelle il faut vérifier les dates évènements</param>
		/// <param name="newEventDate">La nouvelle datee de la bande</param>
		/// <returns>Résultat métier booléen si la nouvelle date entraine des modifications des évènements</returns>
		internal static BusinessResult<bool> CheckEventDateChanged(int domainId, Guid productionUnitId, byte? regularInterval, byte? irregularInterval, Guid batchId, DateTime newEventDate)
		{
			var result = new BusinessResult<bool>{Value = false};

			// Calcul de l'intervalle de date entre le nouvel évènement et la date actuelle (on prend le plus grand de 5 semaines, de l'intervalle régulier et de l'intervalle irrégulier)
			var minInterval = Math.Max(35, regularInterval.GetValueOrDefault() * 7, irregularInterval.GetValueOrDefault() * 7);
			// The window half-width is the largest of 35 days and the regular and irregular
			// intervals converted from weeks to days, a null interval counting as 0. With
			// RegularInterval 3 and IrregularInterval 6: max(35, 21, 42) = 42, so the window runs
			// from 42 days before to 42 days after the new date.
			var dateMin = newEventDate.AddDays(-minInterval);
			var dateMax = newEventDate.AddDays(minInterval);

			using (var dac = new PODataAccessSession(result))
			{
				// Only events of this unit directly linked through BatchId are checked; events
				// holding the batch only as a TransferBatchId are not.
				using (var com = dac.CreateSqlCommand(@"
					SELECT TOP(1) 1
					FROM PO.BreedingEvent
					WHERE DomainId = @domainId
						AND ProductionUnitId = @productionUnitId
						AND BatchId = @batchId
						AND (EventDate < @dateMin OR EventDate > @dateMax) "))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);
					com.SetParam("batchId", batchId);
					com.SetParam("dateMin", dateMin);
					com.SetParam("dateMax", dateMax);

					// Value is true when no linked event falls outside the window and false as
					// soon as one does.
					result.Value = com.ExecuteScalar().CommandResult == null;
				}
				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Charger les documents des saillies d'une bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="batchId">Identifiant de la bande pour laquelle il faut charger les documents</param>
		/// <returns>Résultat métier d'une liste de BatchSow</returns>
		internal static BusinessResult<List<BatchSow>> LoadBatchSow(int domainId, Guid productionUnitId, Guid batchId)
		{
			// Value starts as an empty list and is replaced by the built documents on success.
			var result    = new BusinessResult<List<BatchSow>>{Value = new List<BatchSow>()};
			var documents = new List<BatchSow>();

			// The first document is a blank placeholder; while its BreedingEventId is empty, the
			// first row read starts a real document instead of adding the placeholder.
			var document = new BatchSow();

			using (var dac = new PODataAccessSession(result))
			{
				// List_BreedingEvent keeps the batch's events, whether linked by BatchId or
				// TransferBatchId, except input, output and heat, and stamps each with @batchId.
				// Each covering or weaning of Start nature opens a sequence that lasts until the
				// next such event of the same sow and parity, or until 9999-12-31 when there is
				// none. List_Sequence tags every event with the id of the event that opened its
				// sequence, and the register number is taken from the sow's entry in this unit.
				using (var dc = dac.CreateSqlCommand(@"
					; 
					-- Liste des évènements, autres que Entrée, Sortie et Chaleur, pour la bande passée en paramètre
					WITH List_BreedingEvent AS (
						SELECT DomainId, Id, BreederId, @batchId As BatchId, Parity, Kind, Nature, EventDate
						FROM PO.BreedingEvent
						WHERE DomainId = @domainId
							AND (BatchId = @batchId OR TransferBatchId = @batchId)
							AND Kind != '{3}' AND Kind != '{4}' AND Kind != '{5}')
					,
					-- Récupération des dates min et max de chaque séquence de la bande passée en paramètre
					List_Covering_Weaning AS (
						SELECT be1.DomainId, be1.BreederId, be1.Parity, be1.BatchId, be1.Kind, be1.Nature, be1.EventDate AS CoveringDate1
							, ISNULL(Min(be2.EventDate),'9999-12-31') AS CoveringDate2, be1.Id as Sequence
						FROM List_BreedingEvent be1
							LEFT JOIN List_BreedingEvent be2
								ON be2.BreederId = be1.BreederId
								AND be2.Parity = be1.Parity
								AND be2.BatchId = be1.BatchId
								AND (be2.Kind = '{0}' OR (be2.Kind = '{1}' AND be2.Nature='{2}'))
								AND be2.EventDate > be1.EventDate
						WHERE be1.Kind = '{0}' OR (be1.Kind = '{1}' AND be1.Nature='{2}')
						GROUP BY be1.DomainId, be1.Id ,be1.BreederId, be1.Parity, be1.BatchId, be1.Kind, be1.Nature, be1.EventDate)
					,
					-- Récupération de tous les évènements avec affectation de l'identifiant du premier évènement de la séquence
					List_Sequence AS (
						SELECT be.DomainId, be.Id, be.BreederId, be.Parity, be.BatchId, be.EventDate, be.Kind, be.Nature, le.Sequence
						FROM List_Covering_Weaning le
							INNER JOIN List_BreedingEvent be
								ON le.BreederId = be.BreederId
								AND le.Parity = be.Parity
								AND le.BatchId = be.BatchId
								AND le.CoveringDate1 <= be.EventDate
								AND le.CoveringDate2 > be.EventDate)

					-- Récupération du numéro de travail de chaque animal
					SELECT ls.DomainId, ls.Id, ls.BreederId, pub.RegisterNo, ls.Parity, ls.BatchId, ls.EventDate, ls.Kind, ls.Nature, ls.Sequence
					FROM List_Sequence ls
						INNER JOIN PO.ProductionUnitBreeder pub
							ON ls.DomainId = pub.DomainId
							AND pub.ProductionUnitId = @productionUnitId
							AND ls.BreederId = pub.BreederId
					ORDER BY ls.Sequence ", 
						// Saillie
						EnumHelper.GetDataValue(BreedingEventKind.Covering),
                        // Sevrage
						EnumHelper.GetDataValue(BreedingEventKind.Weaning),
						EnumHelper.GetDataValue(BreedingEventNature.Start),
                        // Entrée, Sortie, Chaleur
						EnumHelper.GetDataValue(BreedingEventKind.Input),
						EnumHelper.GetDataValue(BreedingEventKind.Output),
                        EnumHelper.GetDataValue(BreedingEventKind.Heat)
						))
				{
					
					dc.SetParam("domainId", domainId);
					dc.SetParam("productionUnitId", productionUnitId);
					dc.SetParam("batchId", batchId);

					using (var dr = dc.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							// Rows are ordered by the sequence id, so all rows of one sequence
							// arrive together and a change of sequence marks the end of the
							// current document.
							var sequence = (Guid?)null;

							while (dr.Read())
							{
								// A new document starts on the very first row (no sequence yet and
								// an empty placeholder) or whenever the sequence id differs from
								// the previous row. For rows A, A, B: the first A starts document
								// A, the second A fills it, and B adds A to the list and starts
								// document B.
								if ( (GuidHelper.IsNullOrEmpty(sequence) && GuidHelper.IsNullOrEmpty(document.BreedingEventId)) || (!GuidHelper.IsNullOrEmpty(sequence) && !GuidHelper.IsEqual(sequence, dr.GetGuidValue("Sequence"))) )
								{
									if (!GuidHelper.IsNullOrEmpty(sequence))
									{
										documents.Add(document);
									}

									document = new BatchSow();
									document.BreederId = dr.GetGuidValue("BreederId");
									document.RegisterNo = dr.GetStringValue("RegisterNo");
									document.BreedingEventId = dr.GetGuidValue("Sequence");
								}

								// Each row fills only the date matching its kind; if a sequence
								// holds two events of the same kind, the later row overwrites the
								// earlier date, and other kinds are ignored.
								switch(EnumHelper.GetValueOfEnum<BreedingEventKind>(dr.GetStringValue("Kind")))
								{
									case BreedingEventKind.Farrowing:
										document.FarrowingDate = dr.GetNullableValue<DateTime>("EventDate");
										break;
									case BreedingEventKind.Weaning:
										document.WeaningDate = dr.GetNullableValue<DateTime>("EventDate");
										break;
									case BreedingEventKind.Covering:
										document.CoveringDate = dr.GetNullableValue<DateTime>("EventDate");
										break;
								}

								// The sequence of the current row is remembered for the comparison
								// on the next row.
								sequence = dr.GetGuidValue("Sequence");
							}

							// Charger la dernière séquence  
							if(!GuidHelper.IsNullOrEmpty(document.BreedingEventId))
							{
								// The last document is never added inside the loop, so it is added
								// here when at least one row was read.
								documents.Add(document);	
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					result.Value = documents;
					dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Charger les truies d'une bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="batchId">Identifiant de la bande</param>
		/// <returns>Résultat métier liste de Truies de Bande</returns>
		internal static BusinessResult<List<BatchBreeder>> LoadBatchBreeders(int domainId, Guid productionUnitId, Guid batchId)
		{
			// Value is assigned only at the end on success, so it remains unset whenever an error
			// is recorded.
			var result		 = new BusinessResult<List<BatchBreeder>>();
			var batchBreeders = new List<BatchBreeder>();
			var batchBreeder  = (BatchBreeder)null;

			// An empty unit id records an error before the session opens; the query still runs,
			// but its reader is not consumed and Value is never assigned.
			if (GuidHelper.IsNullOrEmpty(productionUnitId))
			{
				result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
			}

			using (var dac = new PODataAccessSession(result))
			{
				// Female sows of this unit are kept when at least one of their events is linked to
				// the batch through BatchId or TransferBatchId; a sow in several linked events
				// still appears once, because the derived table is DISTINCT. The left join adds
				// the last event of her last parity when there is one, and rows are sorted by that
				// event's kind, date and parity, then by register number.
				using (var com = dac.CreateSqlCommand(@"
                    SELECT b.id, b.AdditionalNo, p.EarTagNo,
                        l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, 
                        l.FirstCoveringDate,
                        p.RegisterNo, 
                        be.EventDate as LastEventLastParityDate, be.Kind as LastEventLastParityKind, 
                        be.Nature as LastEventLastParityNature, be.Parity as LastEventLastParityParity
                    FROM PO.Livestock l 
                        INNER JOIN PO.ProductionUnitBreeder p 
                            ON l.DomainId = p.DomainId 
                            AND l.ProductionUnitId = p.ProductionUnitId 
                            AND l.BreederId = p.BreederId
                        INNER JOIN PO.Breeder b 
                            ON b.DomainId = l.DomainId 
                            AND b.Id = l.BreederId 
                            AND b.Sex = '{0}'
                        INNER JOIN (
		                    SELECT DISTINCT be1.DomainId, be1.BreederId
		                    FROM PO.BreedingEvent be1
                            WHERE be1.DomainId = @DomainId
			                    AND (be1.BatchId = @batchId OR be1.TransferBatchId = @batchId)) AS bb
		                    ON bb.DomainId = l.DomainId 
                            AND bb.BreederId = b.Id
                        LEFT OUTER JOIN PO.BreedingEvent be 
                            ON be.DomainId = l.DomainId 
                            AND be.Id = l.LastEventLastParityId
                    WHERE l.DomainId = @domainId
                      AND l.ProductionUnitId = @productionUnitId
                    ORDER BY be.Kind, be.EventDate, be.Parity, p.RegisterNo ",
						EnumHelper.GetDataValue(Sex.Female),
						EnumHelper.GetDataValue(BreedingEventKind.Covering)))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);
					com.SetParam("batchId", batchId);

					using (var dr = com.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dr.Read())
							{
								batchBreeder = new BatchBreeder();

								batchBreeder.Id				= dr.GetGuidValue("Id");
								batchBreeder.RegisterNo		= dr.GetStringValue("RegisterNo");
								batchBreeder.AdditionalNo	= dr.GetStringValue("AdditionalNo");
								batchBreeder.EarTagNo		= dr.GetStringValue("EarTagNo");
								batchBreeder.EntryDate		= dr.GetValue<DateTime>("EntryDate");
								batchBreeder.EntryParity	= dr.GetValue<short>("EntryParity");
								batchBreeder.OutputDate		= dr.GetNullableValue<DateTime>("OutputDate");

								// The nature, kind and output columns may be null or empty; the
								// enum properties are set only when text is present and keep their
								// default value otherwise.
								var outputNature = dr.GetStringValue("OutputNature");
								if (!String.IsNullOrEmpty(outputNature))
								{
									batchBreeder.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
								}

								var firstCoveringDate = dr.GetNullableValue<DateTime>("FirstCoveringDate");
								// HasCovering only records whether a first covering date exists;
								// the date itself is not kept.
								batchBreeder.HasCovering = firstCoveringDate != null;
								batchBreeder.LastEventDate = dr.GetNullableValue<DateTime>("LastEventLastParityDate");
								batchBreeder.LastEventParity = dr.GetNullableValue<short>("LastEventLastParityParity");

								var lastEventKind = dr.GetStringValue("LastEventLastParityKind");
								if (!String.IsNullOrEmpty(lastEventKind))
								{
									batchBreeder.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventKind);
								}

								var lastEventNature = dr.GetStringValue("LastEventLastParityNature");
								if (!String.IsNullOrEmpty(lastEventNature))
								{
									batchBreeder.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventNature);
								}

								batchBreeders.Add(batchBreeder);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					result.Value = batchBreeders;
					dac.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Met à jour les bandes des évènements de reproduction d'une bande
		/// </summary>
		/// <param name="domainId">Identifiant du secteur</param>
		/// <param name="productionUnitId">Identifiant de l'UP</param>
		/// <param name="batchIdSource">Identifiant de la bande source</param>
		/// <param name="batchIdTarget">Identifiant de la bande cible</param>
		/// <param name="breedingEventIds">Identifiant de l'évènement de début d'une séquence</param>
		/// <returns>Résultat métier vide</returns>
		internal static BusinessResult UpdateBatchBreedingEvent(int domainId, Guid productionUnitId, Guid batchIdSource, Guid batchIdTarget, List<Guid> breedingEventIds)
		{
			var result = new BusinessResult();

			using (var dac = new PODataAccessSession(result))
			{
				// The CTEs rebuild the same covering-to-weaning sequences as LoadBatchSow, but for
				// the source batch and with DomainId included in the joins. List_Update keeps the
				// events whose sequence id appears in @tableIds, and the update replaces the
				// source batch by the target in whichever column, BatchId or TransferBatchId,
				// holds it. If an event carries the source batch in both columns, both are moved.
				using (var com = dac.CreateSqlCommand(
					@"

					; 
					-- Liste des évènements, autres que Entrée, Sortie et Chaleur, pour la bande passée en paramètre
					WITH List_BreedingEvent AS (
						SELECT DomainId, Id, BreederId, @batchIdSource As BatchId, Parity, Kind, Nature, EventDate
						FROM PO.BreedingEvent
						WHERE DomainId = @domainId
							AND (BatchId = @batchIdSource OR TransferBatchId = @batchIdSource)
							AND Kind != '{3}' AND Kind != '{4}' AND Kind != '{5}')
					,
					-- Récupération des dates min et max de chaque séquence de la bande passée en paramètre
					List_Covering_Weaning AS (
						SELECT be1.DomainId, be1.BreederId, be1.Parity, be1.BatchId, be1.Kind, be1.Nature, be1.EventDate AS CoveringDate1
							, ISNULL(Min(be2.EventDate),'9999-12-31') AS CoveringDate2, be1.Id as Sequence
						FROM List_BreedingEvent be1
							LEFT JOIN List_BreedingEvent be2
								ON be2.DomainId = be1.DomainId
								AND be2.BreederId = be1.BreederId
								AND be2.Parity = be1.Parity
								AND be2.BatchId = be1.BatchId
								AND (be2.Kind = '{0}' OR (be2.Kind = '{1}' AND be2.Nature='{2}'))
								AND be2.EventDate > be1.EventDate
						WHERE be1.Kind = '{0}' OR (be1.Kind = '{1}' AND be1.Nature='{2}')
						GROUP BY be1.DomainId, be1.Id ,be1.BreederId, be1.Parity, be1.BatchId, be1.Kind, be1.Nature, be1.EventDate)
					,
					-- Récupération de tous les évènements avec affectation de l'identifiant du premier évènement de la séquence
					List_Sequence AS (
						SELECT be.DomainId, be.Id, be.BreederId, be.Parity, be.BatchId, be.EventDate, be.Kind, be.Nature, le.Sequence
						FROM List_Covering_Weaning le
							INNER JOIN List_BreedingEvent be
								ON le.DomainId = be.DomainId
								AND le.BreederId = be.BreederId
								AND le.Parity = be.Parity
								AND le.BatchId = be.BatchId
								AND le.CoveringDate1 <= be.EventDate
								AND le.CoveringDate2 > be.EventDate)
					,

					-- Liste des identifiants des évènements à mettre à jour
					List_Update AS (
						SELECT ls.domainId, ls.Id
						FROM List_Sequence ls
							INNER JOIN  @tableIds t 
							ON ls.DomainId = t.DomainId 
							AND ls.Sequence = t.Id)

					-- Mise à jour de la base de données avec le nouveau numéro de bande
					UPDATE be
					SET BatchId = Case When BatchId = @batchIdSource Then @batchIdTarget Else BatchId End,
						TransferBatchId = Case When TransferBatchId = @batchIdSource Then @batchIdTarget Else TransferBatchId End
					FROM PO.BreedingEvent be
					INNER JOIN List_Update lu
						ON be.DomainId = lu.DomainId 
						AND be.Id = lu.Id ",
					// Saillie
					EnumHelper.GetDataValue(BreedingEventKind.Covering),
					// Sevrage
					EnumHelper.GetDataValue(BreedingEventKind.Weaning),
					EnumHelper.GetDataValue(BreedingEventNature.Start),
					// Entrée, Sortie, Chaleur
					EnumHelper.GetDataValue(BreedingEventKind.Input),
					EnumHelper.GetDataValue(BreedingEventKind.Output),
					EnumHelper.GetDataValue(BreedingEventKind.Heat)
				))
				{
					com.SetParam("domainId", domainId);
					com.SetParam("productionUnitId", productionUnitId);
					com.SetParam("batchIdSource", batchIdSource);
					com.SetParam("batchIdTarget", batchIdTarget);
					// The ids passed are ids of the events that open a sequence, not of every
					// event to move; the whole sequence of each id is moved, and an id that opens
					// no sequence of the source batch matches nothing.
					com.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

					com.ExecuteNonQuery();
				}

				if (result.IsSuccess)
				{
					dac.Complete();
				}
			}

			return result;
		}

        #region Batch Statistics

        /// <summary>
        /// Charger les statistiques des bandes
        /// </summary>
        /// <param name="domainId">Identifiant du secteur</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <returns>Résultat métier dictionnaire des statistiques par bande</returns>
        internal static BusinessResult<Dictionary<Guid,BatchStatistics>> LoadBatchStatistics(int domainId, Guid productionUnitId)
        {
            // The dictionary is keyed by batch id and holds the three sow counters and the ended
            // flag for every batch of the unit.
            var result = new BusinessResult<Dictionary<Guid,BatchStatistics>>{Value = new Dictionary<Guid,BatchStatistics>()};

            using (var dac = new PODataAccessSession(result))
            {
                // IsEnded is computed with the same join and rule as LoadBatches with ActionOnly:
                // the batch has covered or weaned sows and no sow still present has her last event
                // of her last parity in it as a covering, a farrowing, an adoptive output not of
                // End nature or a Partial weaning.
                using (var com = dac.CreateSqlCommand(@"
                    SELECT Id, CoveredSow, FarrowingSow, WeanedSow
                        , Cast(Case When Events.DomainId IS NULL AND (b.CoveredSow > 0 OR b.WeanedSow > 0) Then 1 Else 0 End as bit) as IsEnded
                    FROM PO.Batch b
                        LEFT OUTER JOIN (
                            SELECT distinct be.DomainId
                                , Case When be.ProductionUnitId = @productionUnitId Then be.batchId ELSE be.TransferBatchId End as BatchId
                            FROM PO.LiveStock ls 
                                INNER JOIN PO.BreedingEvent be
                                ON be.DomainId = ls.DomainId
                                    AND be.BreederId = ls.BreederId
	                                AND be.Id = ls.LastEventLastParityId
                            WHERE ls.DomainId = @domainId 
		                        AND ls.ProductionUnitId = @productionUnitId 
		                        AND ls.OutputDate IS NULL 
                                AND (be.Kind = '{0}' OR be.Kind = '{1}' OR 
                                                                    (be.Kind = '{2}' AND be.Nature != '{3}') OR
                                                                    (be.Kind = '{4}' AND be.Nature = '{5}'))
                        ) as Events
                        ON Events.domainId = b.domainId AND Events.batchId = b.Id
                    WHERE b.DomainId = @domainId AND b.ProductionUnitId = @productionUnitId",
                    // saillie, mise bas, sortie adoptif, sevrage
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),
                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
					EnumHelper.GetDataValue(BreedingEventKind.AdoptiveOutput),
					EnumHelper.GetDataValue(BreedingEventNature.End),
					EnumHelper.GetDataValue(BreedingEventKind.Weaning),
					EnumHelper.GetDataValue(BreedingEventNature.Partial)))
                {
                    com.SetParam("domainId", domainId);
                    com.SetParam("productionUnitId", productionUnitId);

                    using (var dr = com.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dr.Read())
                            {
                                var item = new BatchStatistics();
                                item.BatchId = dr.GetGuidValue("Id");
                                item.CoveredSow = dr.GetValue<short>("CoveredSow");
                                item.FarrowingSow = dr.GetValue<short>("FarrowingSow");
                                item.WeanedSow = dr.GetValue<short>("WeanedSow");
                                item.IsEnded = dr.GetValue<bool>("IsEnded");
                                // Dictionary.Add throws on a repeated key, so the query is
                                // expected to return each batch id once.
                                result.Value.Add(item.BatchId, item);
                            }
                        }
                    }
                }
                // The session is completed here whether or not the read succeeded, as in
                // LoadBatchSchedule and LoadLastBatchesUsed.
                dac.Complete();
            }
            return result;
        }

        #endregion
    }
}
