/*
 * Loads the live-stock lists of sows and boars for one production unit. Each SQL query is built by
 * filling a format string with enum data values and with optional join and filter fragments chosen
 * from the filter object, while user values are bound as parameters. For sows, the query returns
 * one row per breeding event in a chosen parity window, ordered by breeder. The reader loop groups
 * those rows per breeder, computes herd and gilt status through SowRule, and pages on breeder id.
 * For boars, two queries in one session load unit boars and AI boars, merge them by breeder id,
 * then filter the merged list in memory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
	class LiveStockListDal
	{
		/// <param name="today">date nécessaire pour le calcul du numéro de rang des évènements</param>
		internal static PaginatedBusinessResult<Guid?, List<LiveStockListSow>> LoadLiveStockListSowsPaginated(int domainId, Guid farmId, FilterLiveStockListSow filter, int nbMax, 
			Guid? firstBreederId, DateTime today)
		{
			// Value starts as an empty list, so a failed or empty read still returns a non-null
			// list.
			var result = new PaginatedBusinessResult<Guid?, List<LiveStockListSow>>() { Value = new List<LiveStockListSow>() };

			// The session receives the result object, and rows are only read further down when
			// result.IsSuccess still holds after ExecuteReader.
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				// The command text is assigned only after all optional fragments are known, just
				// before execution.
				using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
				{
					sqlCommand.SetParam("domainId", domainId);
					sqlCommand.SetParam("productionUnitId", filter.ProductionUnitId);
					sqlCommand.SetParam("farmId", farmId);
					// @today is used only by the optional 'days since last event' clauses, which
					// keep a row when today is on or after the event date plus the given number of
					// days.
					sqlCommand.SetParam("today", today);
					sqlCommand.SetParam("nbMax", nbMax);

					// Keyset paging: when null, the clause @breederId IS NULL passes every
					// breeder. Otherwise it keeps breeders with an id greater than or equal to
					// this one, so the key returned by the previous page is included again as the
					// first sow.
					sqlCommand.SetParam("breederId", firstBreederId);

					// ATTENTION si c'est une saillie ou chaleur ou écho alors rangPrécédent sinon rangSuivant
					const string query = @"
                    SELECT l.BreederId, pb.RegisterNo, b.AdditionalNo, b.SpecificNo, pb.EarTagNo, pb.LocalizationId, b.OriginNo, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature
                        , b.BreedId, b.BirthThirdId, b.BirthDate, b.TeatsNumber, bEntry.OriginThirdId
                        , Father.AdditionalNo as AdditionalNoFather, Mother.AdditionalNo as AdditionalNoMother
	                    , lastEventLastParity.EventDate as LastEventLastParityDate, lastEventLastParity.Kind as LastEventLastParityKind
	                    , lastEventLastParity.Nature as LastEventLastParityNature, lastEventLastParity.Parity as LastEventLastParityParity
	                    , CASE WHEN lastEventLastParity.ProductionUnitId = @productionUnitId THEN lastEventLastParity.BatchId ELSE lastEventLastParity.TransferBatchId END as BatchId
	                    , AllEvents.EventDate, AllEvents.Kind, AllEvents.Nature, AllEvents.Parity
                    FROM PO.Breeder b
	                    INNER JOIN PO.ProductionUnitBreeder pb
		                    ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
	                    INNER JOIN PO.Livestock l
		                    ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId 

	                    LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
		                    AND l.BreederId = lastEventLastParity.BreederId 
		                    AND l.LastEventLastParityId = lastEventLastParity.Id 

	                    INNER JOIN PO.BreedingEvent be ON l.DomainId = be.DomainId AND l.BreederId = be.BreederId 
		                    AND (l.ProductionUnitId = be.ProductionUnitId OR l.EntryNature <> '{1}') AND be.Kind = '{0}' AND be.Nature = '{1}'
	                    INNER JOIN PO.BreedingEntry bEntry ON be.DomainId = bEntry.DomainId AND be.Id = bEntry.BreedingEventId
                        
                        LEFT OUTER JOIN 
                            (SELECT bM.DomainId, gm.BreederId as BreederId, bM.AdditionalNo 
                            FROM PO.Genealogy gM
                                INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                            WHERE bm.DomainId = @domainId AND bm.FarmId = @farmId AND bM.Sex = '{2}') AS Father
                            ON Father.DomainId = b.DomainId and Father.BreederId = b.Id
                        LEFT OUTER JOIN 
                            (SELECT bF.DomainId, gF.BreederId as BreederId, bF.AdditionalNo 
                            FROM PO.Genealogy gF
                                INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                            WHERE bf.DomainId = @domainId AND bf.FarmId = @farmId AND bF.Sex = '{3}') AS Mother
                            ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id
		
                        INNER JOIN PO.BreedingEvent AllEvents ON l.DomainId = AllEvents.DomainId AND l.BreederId = AllEvents.BreederId 
                    
                            {4}

                    WHERE l.DomainId = @domainId AND l.ProductionUnitId = @productionUnitId AND b.Sex = '{3}'
                        
                        -- Chargement des évènements du rang courant et [du rang précédent si le dernier évt est une saillie ou chaleur ou écho] ou [du rang suivant sinon]
                        AND ((l.LastEventLastParityId IS NULL AND AllEvents.Parity = l.EntryParity)
                          OR (l.LastEventLastParityId IS NOT NULL AND (AllEvents.Parity = lastEventLastParity.Parity 
                              OR AllEvents.Parity = lastEventLastParity.Parity + CASE WHEN lastEventLastParity.Kind='{5}' OR lastEventLastParity.Kind='{6}' OR lastEventLastParity.Kind='{7}' THEN -1 ELSE 1 END)))
                        AND (@breederId IS NULL OR l.BreederId >= @breederId)

                            {8}

                    ORDER BY AllEvents.BreederId,AllEvents.EventDate,AllEvents.Kind ";

					// Receives the optional INNER JOINs on table-valued id parameters and fills
					// placeholder {4}. An empty string leaves the query unfiltered on those ids.
					string whereBreedDetailMgt = string.Empty;
					// Receives the optional AND clauses and fills placeholder {8}. Each fragment
					// starts with AND, so fragments can be appended in any order after the fixed
					// WHERE.
					string whereMore = string.Empty;

					// Truies présentes
					switch (filter.Presence)
					{
						// Present sows are those whose live-stock row has no output date.
						case SowFilterPresence.Present:
							whereMore += " AND l.OutputDate IS NULL ";
							break;
						case SowFilterPresence.Exit:
							whereMore += " AND l.OutputDate IS NOT NULL ";
							break;
						// Sows still present whose entry parity is 0. The reader loop then also
						// requires a gilt status other than None.
						case SowFilterPresence.OutsideEntering:
							whereMore += " AND l.OutputDate IS NULL AND l.EntryParity = 0 ";
							break;
					}

					////////////////// Join des identifiants ///////////////////

					if ((filter.BreedIds != null) && (filter.BreedIds.Count > 0))
					{
						// Only a breed listed in @breedIds survives this inner join, and the same
						// pattern filters birth third, origin third and localization below.
						whereBreedDetailMgt += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId ANd br.Id = b.BreedId ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
					}

					if ((filter.BirthThirdIds != null) && (filter.BirthThirdIds.Count > 0))
					{
						whereBreedDetailMgt += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
					}

					if ((filter.OriginThirdIds != null) && (filter.OriginThirdIds.Count > 0))
					{
						// Joins on bEntry, the entry event's detail row, so the origin filter
						// applies to the third recorded at entry, not to the breeder itself.
						whereBreedDetailMgt += " INNER JOIN @originThirdIds ot ON bEntry.DomainId = ot.DomainId ANd bEntry.OriginThirdId = ot.Id ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
					}

					if (filter != null && !filter.LocalizationIds.IsNullOrEmpty())
					{
						whereBreedDetailMgt += " INNER JOIN @localizationIds loc ON loc.DomainId = pb.DomainId AND loc.Id = pb.LocalizationId ";
						// Unlike the other id tables, this overload also receives the production
						// unit id, since localizations are matched against pb.LocalizationId of
						// that unit.
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitId, filter.LocalizationIds, "localizationIds"));
					}

					////////////////// fin  Join des identifiants ///////////////////

					// dernier évènement
					switch (filter.LastEventKind)
					{
						// Entry as last event means a present sow with no recorded event for its
						// last parity. Her date filters therefore use EntryDate.
						case BreedingEventKind.Entry:
							{
								// lastEventLastParity.Kind IS NULL holds when the left join to the
								// last event found nothing, that is when LastEventLastParityId is
								// null.
								whereMore += " AND l.OutputDate IS NULL AND lastEventLastParity.Kind IS NULL AND l.EntryDate IS NOT NULL";

								if (filter.LastEventMin.HasValue)
								{
									whereMore += " AND l.EntryDate >= @dateLastEventMin ";
									sqlCommand.SetParam("dateLastEventMin", filter.LastEventMin);
								}

								if (filter.LastEventMax.HasValue)
								{
									whereMore += " AND l.EntryDate <= @dateLastEventMax ";
									sqlCommand.SetParam("dateLastEventMax", filter.LastEventMax);
								}

								if (filter.LastEventDays.HasValue)
								{
									// Example: with LastEventDays = 21, a sow that entered 30 days
									// before today is kept, and one that entered 10 days before is
									// dropped.
									whereMore += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.EntryDate) ";
									sqlCommand.SetParam("sinceLastEvent", filter.LastEventDays.Value);
								}
							} break;

						// Output keeps only sows that have left, and its min, max and days filters
						// apply to OutputDate.
						case BreedingEventKind.Output:
							{
								whereMore += " AND l.OutputDate IS NOT NULL ";

								if (filter.LastEventMin.HasValue)
								{
									whereMore += " AND l.OutputDate >= @dateLastEventMin ";
									sqlCommand.SetParam("dateLastEventMin", filter.LastEventMin);
								}

								if (filter.LastEventMax.HasValue)
								{
									whereMore += " AND l.OutputDate <= @dateLastEventMax ";
									sqlCommand.SetParam("dateLastEventMax", filter.LastEventMax);
								}

								if (filter.LastEventDays.HasValue)
								{
									whereMore += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.OutputDate) ";
									sqlCommand.SetParam("sinceLastEvent", filter.LastEventDays.Value);
								}
							} break;

						// None adds no clause, so sows are not filtered on their last event.
						case BreedingEventKind.None: break;

						// Any other kind keeps present sows whose last event of the last parity
						// has that kind and is not earlier than their entry date.
						default:
							{
								whereMore += " AND l.OutputDate IS NULL AND l.EntryDate <= lastEventLastParity.EventDate AND lastEventLastParity.Kind = @lastEventKind ";
								// Enum values are stored in the database as data values, so the
								// filter enum is converted with EnumHelper.GetDataValue before
								// binding.
								sqlCommand.SetParam("lastEventKind", EnumHelper.GetDataValue(filter.LastEventKind));

								// Nature is optional. With None, any nature of the chosen kind
								// matches.
								if (filter.LastEventNature != BreedingEventNature.None)
								{
									whereMore += " AND lastEventLastParity.Nature = @lastEventNature ";
									sqlCommand.SetParam("lastEventNature", EnumHelper.GetDataValue(filter.LastEventNature));
								}

								//L'extraction se fait sur la date du dernier évènement du rang précédent normalement
								if (filter.LastEventMin.HasValue)
								{
									// Date bounds here compare against the last event of the last
									// parity, not the entry or output date.
									whereMore += " AND lastEventLastParity.EventDate >= @dateLastEventMin ";
									sqlCommand.SetParam("dateLastEventMin", filter.LastEventMin);
								}

								if (filter.LastEventMax.HasValue)
								{
									whereMore += " AND lastEventLastParity.EventDate <= @dateLastEventMax ";
									sqlCommand.SetParam("dateLastEventMax", filter.LastEventMax);
								}

								if (filter.LastEventDays.HasValue)
								{
									whereMore += " AND @today >= DATEADD(DAY,@sinceLastEvent,lastEventLastParity.EventDate) ";
									sqlCommand.SetParam("sinceLastEvent", filter.LastEventDays.Value);
								}
							}
							break;
					}

					// rang
					sqlCommand.SetParam("parity", filter.Parity);
					// The effective parity compared below is EntryParity when the sow has no last
					// event, otherwise the parity of that last event. Example: no events yet and
					// entry parity 2 gives 2, and with Parity = 1 under GreaterThan the sow is
					// kept.
					if (filter.OperatorParity.HasValue && filter.Parity.HasValue && filter.OperatorParity.HasValue)
						switch (filter.OperatorParity.GetValueOrDefault())
						{
							case CompareOperator.GreaterThanOrEqualTo: whereMore +=
									@" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity "; break;
							case CompareOperator.LesserThan: whereMore +=
									@" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END < @parity "; break;
							case CompareOperator.LesserThanOrEqualTo: whereMore +=
									@" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parity "; break;
							case CompareOperator.Different: whereMore +=
									@" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END != @parity "; break;
							case CompareOperator.Equal: whereMore +=
									@"  AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END = @parity "; break;
							case CompareOperator.GreaterThan: whereMore +=
									@" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END > @parity "; break;
							// Between is inclusive at both ends and needs ParityMax. Without
							// ParityMax it adds no clause, so parity is then not filtered.
							case CompareOperator.Between:
								{
									if (filter.Parity.HasValue && filter.ParityMax.HasValue)
									{
										whereMore +=
												@" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity 
                                        AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parityMax ";

										sqlCommand.SetParam("parityMax", filter.ParityMax);
									}
								}
								break;
						}

					// Batch
					if (!filter.BatchId.IsNullOrEmpty())
					{
						// Uses the same rule as the BatchId column of the SELECT. The batch is
						// BatchId when the last event happened in this production unit, otherwise
						// TransferBatchId.
						whereMore += @" AND ((lastEventLastParity.ProductionUnitId = @productionUnitId AND lastEventLastParity.BatchId = @batchId) 
                                            OR (lastEventLastParity.ProductionUnitId != @productionUnitId AND lastEventLastParity.TransferBatchId = @batchId)) ";
						sqlCommand.SetParam("batchId", filter.BatchId);
					}

					// Filtre sur les lots
					if ((filter.SowsGroupIds != null) && (filter.SowsGroupIds.Count > 0))
					{
						// Keeps sows that belong to any of the selected sow groups within this
						// domain and production unit.
						whereMore += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
					}

					// string.Format fills the nine placeholders in order. Any literal brace added
					// to the query text would have to be doubled to survive the formatting.
					sqlCommand.CommandText = string.Format(CultureInfo.InvariantCulture, query, 
						// Param 1:0
						EnumHelper.GetDataValue(BreedingEventKind.Entry),
					// Param 1:1
					EnumHelper.GetDataValue(BreedingEventNature.Normal),
					// Param 2:2
					EnumHelper.GetDataValue(Sex.Male),
					// Param 3:3
					EnumHelper.GetDataValue(Sex.Female),
					// Param 4:4
					whereBreedDetailMgt,
					// Param 5:5
					EnumHelper.GetDataValue(BreedingEventKind.Pregnant),
					// Param 6:6
					EnumHelper.GetDataValue(BreedingEventKind.SuspectedHeat),
					// Param 7:7
					EnumHelper.GetDataValue(BreedingEventKind.Covering),
					// Param 8:8
					whereMore);

					// Each row is one event of one sow. Rows of the same breeder arrive together
					// because of ORDER BY AllEvents.BreederId, and the grouping below depends on
					// that ordering.
					using (DataAccessReaderResult rdr = sqlCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							// The sow currently being filled from consecutive rows, with idEnCours
							// holding her breeder id.
							LiveStockListSow sow = null;
							Guid? idEnCours = null;
							// Events of the current sow only, passed to SowRule once all her rows
							// are read.
							List<BreedingEvent> events = new List<BreedingEvent>();
							// Set when any loaded event of the current sow has kind Pregnant, and
							// reset for each new sow.
							bool isGiltPregnant = false;

							while (rdr.Read())
							{
								// A new group starts on the first row or when the breeder id
								// changes. The previous sow is then finalized before the new one
								// is created.
								if ((sow == null) || !GuidHelper.IsEqual(idEnCours, rdr.GetGuidValue("BreederId")))
								{
									// on a fini de charger une truie, on la calcule
									if (events.Count > 0)
									{
										// Physiological herd is computed only for sows without an
										// output date, so exited sows keep the default value.
										if (!sow.OutputDate.HasValue)
										{
											// Seulement pour les truies présentes
											sow.PhysiologicalHerd = SowRule.GetPhysiologicalHerd(events, today).PhysiologicalHerd;
										}
										// Gilt status comes from entry parity, the last event's
										// parity and whether a pregnancy event was seen.
										sow.GiltStatus = SowRule.GetGiltStatus(sow.EntryParity, sow.EventParity, isGiltPregnant);
										// The OutsideEntering list keeps only sows with a gilt
										// status, which cannot be tested in SQL because it is
										// computed here.
										if (filter.Presence == SowFilterPresence.OutsideEntering)
										{
											if (sow.GiltStatus != GiltStatus.None && !sow.OutputDate.HasValue)
											{
												result.Value.Add(sow);
											}
										}
										else
										{
											result.Value.Add(sow);
										}
									}
									// Checked after adding the previous sow and before reading the
									// new one. Example: with nbMax = 2, once A and B are added the
									// first row of C stops the loop and NextKey becomes C. An
									// nbMax of 0 or less stops on the very first row with an empty
									// list.
									if (result.Value.Count >= nbMax)
									{
										// Clearing sow skips the final block after the loop, so
										// the sow whose row triggered the stop is neither built
										// nor added.
										sow = null;
										result.NextKey = rdr.GetGuidValue("BreederId");
										break;
									}
									// puis on stocke la nouvelle truie
									idEnCours = rdr.GetGuidValue("BreederId");
									// Sow columns repeat on every row of the same breeder, so they
									// are read once from that breeder's first row.
									sow = CreateLiveStockListSow(rdr);
									events = new List<BreedingEvent>();
									isGiltPregnant = false;
								}

								// alimentations de l'état de la truie
								BreedingEvent evt = new BreedingEvent();
								evt.EventDate = rdr.GetValue<DateTime>("EventDate");
								// Kind and nature are stored as data values and converted back to
								// the enums.
								evt.Kind = rdr.GetStringValue("Kind").GetValueOfEnum<BreedingEventKind>();
								evt.Nature = rdr.GetStringValue("Nature").GetValueOfEnum<BreedingEventNature>();
								evt.Parity = rdr.GetValue<short>("Parity");
								if (evt.Kind == BreedingEventKind.Pregnant)
									isGiltPregnant = true;
								events.Add(evt);
							}

							// Finalizes the last sow when the reader ran out of rows instead of
							// stopping on nbMax. In that case NextKey stays unset, marking the
							// last page.
							if (sow != null && events.Count > 0)
							{
								// on calcule le dernier enregistrement et on l'ajoute à la liste
								if (!sow.OutputDate.HasValue)
								{
									// Seulement pour les truies présentes
									sow.PhysiologicalHerd = SowRule.GetPhysiologicalHerd(events, today).PhysiologicalHerd;
								}
								sow.GiltStatus = SowRule.GetGiltStatus(sow.EntryParity, sow.EventParity, isGiltPregnant);
								// The OutsideEntering SQL clause already requires no output date,
								// so only the gilt status decides here.
								if (filter.Presence != SowFilterPresence.OutsideEntering || sow.GiltStatus != GiltStatus.None)
								{
									result.Value.Add(sow);
								}
							}
						}
					}
				}

				// Completed after reading, whether or not result reports success.
				session.Complete();
			}

			return result;
		}

		/// <summary>
		/// Maps the breeder-level columns of a sow row. Event rows are read separately by the loop
		/// in LoadLiveStockListSowsPaginated.
		/// </summary>
		private static LiveStockListSow CreateLiveStockListSow(DataAccessReaderResult dataReader)
		{
			LiveStockListSow sow = new LiveStockListSow();
			sow.BreederId = dataReader.GetGuidValue("BreederId");
			// Gestion
			sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
			sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
			sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
			sow.OriginNo = dataReader.GetStringValue("OriginNo");
			sow.SpecificNo = dataReader.GetStringValue("SpecificNo");
			// Localization, breed, birth and origin thirds, output date, event parity, event date,
			// batch and teats number are read as nullable values and stay null when the column is
			// null.
			sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

			// Détail
			sow.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
			sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
			sow.EntryParity = dataReader.GetValue<short>("EntryParity");

			sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
			// Output nature is converted only when present. For a sow still on site it keeps its
			// default value.
			string nature = dataReader.GetStringValue("OutputNature");
			if (!string.IsNullOrEmpty(nature))
				sow.OutputNature = nature.GetValueOfEnum<BreedingEventNature>();
			sow.BreedId = dataReader.GetNullableValue<Guid>("BreedId");

			sow.AdditionalNoFather = dataReader.GetStringValue("AdditionalNoFather");
			sow.AdditionalNoMother = dataReader.GetStringValue("AdditionalNoMother");

			sow.BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId");

			sow.OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId");

			// Evenement courant et batch rattaché
			sow.EventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");

			string evtKind = dataReader.GetStringValue("LastEventLastParityKind");
			if (!string.IsNullOrEmpty(evtKind))
				sow.EventKind = evtKind.GetValueOfEnum<BreedingEventKind>();

			string evtNature = dataReader.GetStringValue("LastEventLastParityNature");
			if (!string.IsNullOrEmpty(evtNature))
				sow.EventNature = evtNature.GetValueOfEnum<BreedingEventNature>();

			sow.EventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");

			// Already resolved in SQL between BatchId and TransferBatchId, depending on the
			// production unit of the last event.
			sow.BatchId = dataReader.GetNullableValue<Guid>("BatchId");

			sow.TeatsNumber = dataReader.GetNullableValue<short>("TeatsNumber");

			return sow;
		}

		/// <param name="today">date nécessaire pour le calcul du numéro de rang des évènements</param>
		internal static BusinessResult<List<LiveStockListBoar>> LoadLiveStockListBoars(int domainId, Guid farmId, FilterLiveStockListBoar filter, DateTime today)
		{
			var result = new BusinessResult<List<LiveStockListBoar>>() { Value = new List<LiveStockListBoar>() };
			using (PODataAccessSession session = new PODataAccessSession(result))
			{
				using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
				{
					sqlCommand.SetParam("domainId", domainId);
					sqlCommand.SetParam("productionUnitId", filter.ProductionUnitId);
					sqlCommand.SetParam("farmId", farmId);

					// Boars with a live-stock row in the production unit, each joined to its entry
					// event and entry detail. MaxCoveringDate is the latest covering date of the
					// boar across all production units, or null when he never covered.
					const string queryInternal = @"
                    SELECT b.Id, b.AdditionalNo, b.OriginNo, b.SpecificNo, b.Name, b.BirthThirdId, pb.RegisterNo, b.BreedId, b.BirthDate
                            , l.EntryDate, l.OutputDate, bEntry.OriginThirdId
                            , Father.AdditionalNo as AdditionalNoFather, Mother.AdditionalNo as AdditionalNoMother
                            , CoveringBoar.MaxCoveringDate
                    FROM PO.ProductionUnitBreeder pb
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                        LEFT OUTER JOIN 
                        (SELECT MAX(e.EventDate) as MaxCoveringDate, c.DomainId, c.BreederId FROM PO.BreedingCoveringBoar c 
			                    INNER JOIN PO.BreedingEvent e ON e.DomainId = c.DomainId AND e.Id = c.BreedingEventId
			                    GROUP BY c.DomainId, c.BreederId) AS CoveringBoar
			                    ON CoveringBoar.DomainId = b.DomainId AND CoveringBoar.BreederId = b.Id

                        INNER JOIN PO.BreedingEvent be ON l.DomainId = be.DomainId AND l.BreederId = be.BreederId 
                            AND l.ProductionUnitId = be.ProductionUnitId AND be.Kind = '{0}'
                        INNER JOIN PO.BreedingEntry bEntry ON be.DomainId = bEntry.DomainId AND be.Id = bEntry.BreedingEventId

                        LEFT OUTER JOIN 
                            (SELECT bM.DomainId, gm.BreederId as BreederId, bM.AdditionalNo 
                            FROM PO.Genealogy gM
                                INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                            WHERE bm.DomainId = @domainId AND bm.FarmId = @farmId AND bM.Sex = '{1}') AS Father
                            ON Father.DomainId = b.DomainId and Father.BreederId = b.Id
                        LEFT OUTER JOIN 
                            (SELECT bF.DomainId, gF.BreederId as BreederId, bF.AdditionalNo 
                            FROM PO.Genealogy gF
                                INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                            WHERE bf.DomainId = @domainId AND bf.FarmId = @farmId AND bF.Sex = '{2}') AS Mother
                            ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id
                    
                        {3}

                    WHERE pb.DomainId = @domainId 
                    AND pb.ProductionUnitId = @productionUnitId
                    AND b.Sex = '{1}'

                        {4}

                    ";
					// Both fragments fill placeholders {3} and {4} in the same way as in the sow
					// query.
					string whereBreedDetailMgt = string.Empty;
					string whereMore = string.Empty;

					////////////////// Join des identifiants ///////////////////

					if ((filter.BreedIds != null) && (filter.BreedIds.Count > 0))
					{
						whereBreedDetailMgt += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId ANd br.Id = b.BreedId ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
					}

					if ((filter.BirthThirdIds != null) && (filter.BirthThirdIds.Count > 0))
					{
						whereBreedDetailMgt += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
					}

					if ((filter.OriginThirdIds != null) && (filter.OriginThirdIds.Count > 0))
					{
						whereBreedDetailMgt += " INNER JOIN @originThirdIds ot ON bEntry.DomainId = ot.DomainId ANd bEntry.OriginThirdId = ot.Id ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
					}

					////////////////// fin  Join des identifiants ///////////////////

					sqlCommand.CommandText = string.Format(CultureInfo.InvariantCulture, queryInternal, EnumHelper.GetDataValue(BreedingEventKind.Entry), // Param 1:0
						EnumHelper.GetDataValue(Sex.Male), // Param 2:1
						EnumHelper.GetDataValue(Sex.Female), // Param 3:2
						whereBreedDetailMgt, // Param 4:3
						whereMore); // Param 5:4

					// Each row becomes a unit boar with its kind set to Boar.
					using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								LiveStockListBoar verrat = CreateLiveStockListBoar(dataReader, BoarKind.Boar);
								verrat.Kind = BoarKind.Boar;
								result.Value.Add(verrat);
							}
						}
					}
				}

				// ** Verrats 
				using (DataAccessCommand sqlCommand = session.CreateSqlCommand(string.Empty))
				{
					sqlCommand.SetParam("domainId", domainId);
					sqlCommand.SetParam("productionUnitId", filter.ProductionUnitId);
					sqlCommand.SetParam("farmId", farmId);

					// AI boars of the farm. The inner join on CoveringBoar, restricted to
					// coverings in this production unit, keeps only AI boars that covered at least
					// once here. The parent subqueries here carry no farm restriction.
					const string queryVa = @"
                            SELECT b.Id, b.AdditionalNo, b.Name, b.SpecificNo, b.BreedId, b.BirthDate, b.OriginNo, b.BirthThirdId
                                    , Father.AdditionalNo as AdditionalNoFather, Mother.AdditionalNo as AdditionalNoMother
                                    , a.StartProductionDate, a.EndProductionDate, a.CenterAIThirdId, a.ThirdFarmAIId
                                    , CoveringBoar.MaxCoveringDate
                            FROM PO.BoarAI a
                                INNER JOIN PO.Breeder b ON b.DomainId = a.DomainId AND b.Id = a.BreederId
                                
	                            LEFT OUTER JOIN 
		                            (SELECT gM.DomainId, gM.BreederId, bM.AdditionalNo 
		                            FROM PO.Genealogy gM
			                            INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
		                            WHERE bM.Sex = '{0}') AS Father
		                            ON Father.DomainId = b.DomainId and Father.BreederId = b.Id
	                            LEFT OUTER JOIN 
		                            (SELECT gF.DomainId, gF.BreederId, bF.AdditionalNo 
		                            FROM PO.Genealogy gF
			                            INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
		                            WHERE bF.Sex = '{1}') AS Mother
		                            ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id
		
                                INNER JOIN 
                                (SELECT MAX(e.EventDate) as MaxCoveringDate, c.DomainId, c.BreederId FROM PO.BreedingCoveringBoar c 
			                            INNER JOIN PO.BreedingEvent e ON e.DomainId = c.DomainId AND e.Id = c.BreedingEventId AND e.ProductionUnitId = @productionUnitId
			                            GROUP BY c.DomainId, c.BreederId) AS CoveringBoar
			                            ON CoveringBoar.DomainId = b.DomainId AND CoveringBoar.BreederId = b.Id

                                {2}

                            WHERE b.DomainId = @domainId
                            AND b.FarmId = @farmId
                            AND b.Sex = '{0}'

                                {3}

                            ";
					string whereBreedDetailMgt = string.Empty;
					string whereMore = string.Empty;

					////////////////// Join des identifiants ///////////////////

					if ((filter.BreedIds != null) && (filter.BreedIds.Count > 0))
					{
						whereBreedDetailMgt += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId ANd br.Id = b.BreedId ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
					}

					if ((filter.BirthThirdIds != null) && (filter.BirthThirdIds.Count > 0))
					{
						whereBreedDetailMgt += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
						sqlCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
					}

					// There is no origin-third join here, since this query selects no entry row.
					// The origin filter is applied in memory after the merge.
					sqlCommand.CommandText = string.Format(CultureInfo.InvariantCulture, queryVa, EnumHelper.GetDataValue(Sex.Male), // Param 1:0
						EnumHelper.GetDataValue(Sex.Female), // Param 2:1
						whereBreedDetailMgt, // Param 3:2
						whereMore); // Param 4:3

					using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
					{
						if (result.IsSuccess)
						{
							while (dataReader.Read())
							{
								LiveStockListBoar boarAi = CreateLiveStockListBoar(dataReader, BoarKind.BoarAi);
								// Breeder id links both lists. A breeder found by both queries is
								// updated in place rather than added twice.
								LiveStockListBoar existingBoar = result.Value.Find(item => item.BreederId.IsEqual(boarAi.BreederId));
								if (existingBoar == null)
								{
									// An AI boar that is not in the unit list is added with kind
									// BoarAi and no entry or output dates.
									boarAi.Kind = BoarKind.BoarAi;
									result.Value.Add(boarAi);
								}
								else
								{
									// on modifie le verrat en ajoutant les dates AI
									existingBoar.StartProductionDate = boarAi.StartProductionDate;
									existingBoar.EndProductionDate = boarAi.EndProductionDate;
									existingBoar.CenterAIThirdId = boarAi.CenterAIThirdId;
									existingBoar.FarmAIId = boarAi.FarmAIId;
									// For a breeder in both lists the kind is recomputed by
									// BoarRule from entry, output, last covering date and the true
									// flag. The kind may then differ from both Boar and BoarAi.
									existingBoar.Kind = BoarRule.GetBoarKind(existingBoar.EntryDate, existingBoar.OutputDate, boarAi.LastCoveringDate, true, today);
								}

							}
						}
					}

					// Kind filters keep only items whose kind equals the requested one. Other
					// filter kinds leave the list unchanged.
					if (filter.Kind == BoarKind.Boar)
					{
						result.Value.RemoveAll(item => item.Kind != BoarKind.Boar);
					}

					// CAS 480N ajout du filtre sur le type "Reproducteur AI"
					if (filter.Kind == BoarKind.BoarAi)
					{
						result.Value.RemoveAll(item => item.Kind != BoarKind.BoarAi);
					}

					// Filtre sur les verrats présents et sortis
					if (filter.Presence != BoarPresence.None)
					{
						// Items to drop are gathered first, because removing from result.Value
						// inside the foreach would break the enumeration.
						List<LiveStockListBoar> exceptBoars = new List<LiveStockListBoar>();
						foreach (LiveStockListBoar boar in result.Value)
						{
							if (filter.Presence == BoarPresence.Present)
							{
								// Verrats
								if (boar.Kind == BoarKind.Boar)
								{
									// A present unit boar has entered on or before today and has
									// either no output or an output not before today. Example: an
									// output one day before today removes him from the Present
									// list.
									if (DateHelper.IsGreaterThan(boar.EntryDate, today)
										|| (boar.OutputDate.HasValue && DateHelper.IsLessThan(boar.OutputDate, today)))
									{
										exceptBoars.Add(boar);
									}
								}

								// Verrats AI
								if (boar.Kind == BoarKind.BoarAi)
								{
									// AI boars use their production period instead: a start after
									// today or an end before today removes them.
									if (DateHelper.IsGreaterThan(boar.StartProductionDate, today)
										|| (boar.EndProductionDate.HasValue && DateHelper.IsLessThan(boar.EndProductionDate, today)))
									{
										exceptBoars.Add(boar);
									}
								}
							}

							if (filter.Presence == BoarPresence.Exit)
							{
								// Verrats
								if (boar.Kind == BoarKind.Boar)
								{
									// Exit keeps only boars whose output date is before today.
									// Example: an output equal to today counts as still present
									// and is removed from the Exit list.
									if ((!boar.OutputDate.HasValue) || DateHelper.IsGreaterThanOrEqualTo(boar.OutputDate, today))
									{
										exceptBoars.Add(boar);
									}
								}

								// Verrats AI
								if (boar.Kind == BoarKind.BoarAi)
								{
									if ((!boar.EndProductionDate.HasValue) || DateHelper.IsGreaterThanOrEqualTo(boar.EndProductionDate, today))
									{
										exceptBoars.Add(boar);
									}
								}
							}
						}

						result.Value.RemoveAll(item => exceptBoars.Contains(item));
					}

					// Filtre le lieu de naissance
					if (filter.OriginThirdIds != null && filter.OriginThirdIds.Count > 0)
					{
						// Done in memory so that both lists are covered. AI-only boars have no
						// OriginThirdId, so any origin filter removes them.
						result.Value.RemoveAll(item => !item.OriginThirdId.HasValue || !filter.OriginThirdIds.Contains(item.OriginThirdId.Value));
					}

					// Completes the session after both commands and all in-memory filters have
					// run.
					session.Complete();
				}
			}

			return result;
		}

		/// <summary>
		/// Maps one boar row. The boarKind argument selects which extra columns to read, because
		/// each of the two queries selects a different column set.
		/// </summary>
		private static LiveStockListBoar CreateLiveStockListBoar(DataAccessReaderResult dataReader, BoarKind boarKind)
		{
			LiveStockListBoar verrat = new LiveStockListBoar();
			verrat.BreederId = dataReader.GetGuidValue("Id");

			verrat.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
			verrat.OriginNo = dataReader.GetStringValue("OriginNo");
			verrat.SpecificNo = dataReader.GetStringValue("SpecificNo");
			verrat.Name = dataReader.GetStringValue("Name");
			verrat.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
			verrat.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
			verrat.AdditionalNoFather = dataReader.GetStringValue("AdditionalNoFather");
			verrat.AdditionalNoMother = dataReader.GetStringValue("AdditionalNoMother");
			verrat.BirthThirdId = dataReader.GetNullableValue<Guid>("BirthThirdId");
			// Null when the boar never covered, which only the unit-boar query can return because
			// of its left join.
			verrat.LastCoveringDate = dataReader.GetNullableValue<DateTime>("MaxCoveringDate");

			if (boarKind == BoarKind.Boar)
			{
				// Register number, origin third and entry and output dates exist only in the
				// unit-boar query. Reading them for an AI row would ask for columns that query
				// does not select.
				verrat.RegisterNo = dataReader.GetStringValue("RegisterNo");

				// Entrées-Sorties

				verrat.OriginThirdId = dataReader.GetNullableValue<Guid>("OriginThirdId");
				verrat.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
				verrat.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
			}

			if (boarKind == BoarKind.BoarAi)
			{
				// Production dates, AI center and AI farm exist only in the AI query, where they
				// are read from the ThirdFarmAIId column.
				verrat.StartProductionDate = dataReader.GetNullableValue<DateTime>("StartProductionDate");
				verrat.EndProductionDate = dataReader.GetNullableValue<DateTime>("EndProductionDate");
				verrat.CenterAIThirdId = dataReader.GetNullableValue<Guid>("CenterAIThirdId");
				verrat.FarmAIId = dataReader.GetNullableValue<Guid>("ThirdFarmAIId");
			}

			// The caller sets Kind, since this method does not assign it.
			return verrat;
		}
	}
}
