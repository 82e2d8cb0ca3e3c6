/*
 * Loads, for one domain and a set of production units, the breeding events behind a sow period
 * result, then fills them in with figures from per-kind detail tables. LoadG3TPeriodEvents runs a
 * chain of queries inside one data access session. It first loads the livestock rows that match
 * the filter, keyed by production unit and breeder. It then reads every event of those sows,
 * grouped per sow and kept or dropped by the gilt rule, and fills in farrowing, weaning, adoptive
 * weaning, abortion and output details through a shared event index. Nursing-robot weanings are
 * added only when no sow filter is active, and the list is finally ordered by production unit.
 * LoadObservationDate separately takes, per unit, the later of the last livestock event date and
 * the last artificial weaning date.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Microsoft.SqlServer.Server;

#region using IW
using Lanlavik;
#endregion using IW

#endregion using

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	/// <summary>
	/// Représente la classe d'accès aux données liées au résultat de période d'une truie ou d'une laie.
	/// </summary>
	static internal class PeriodResultDal
	{
		#region Methods

		#region Internal Methods

		/// <summary>
		/// Méthode permettant de récupérer les évènements d'une opération Période que le cheptel ait des évènements sur une Truie.
		/// </summary>
		/// <param name="domainId">L'identifiant de la structure.</param>
		/// <param name="filter">Le filtre des résultats de période.</param>
		/// <param name="isOnlyValidCareerSow">Si true, on récupère seulement les truies avec carrière valide, sinon toutes les truies seront récupérées.</param>
		/// <returns><see cref="BusinessResult{T}"/>La valeur de retour est une liste 
		/// d'évènements pour une truie trié par Production Unit et identifiant .</returns>
		public static BusinessResult<List<SowCareerResultBreedingEvent>> LoadG3TPeriodEvents(int domainId, FilterPeriodResultColumn filter, bool isOnlyValidCareerSow = true)
		{
			// The result is handed to the session below, and its IsSuccess flag gates every later
			// query.
			BusinessResult<List<SowCareerResultBreedingEvent>> result = new BusinessResult<List<SowCareerResultBreedingEvent>>();
			// Value starts as an empty list, so callers get a list even when nothing matches.
			result.Value = new List<SowCareerResultBreedingEvent>();
			// Holds one livestock row per (ProductionUnitId, BreederId) pair from the first query.
			// The event query later finds each sow here. Dictionary.Add throws if the same pair is
			// read twice.
			Dictionary<SowPeriodResultBreeder, SowPeriodResult> sowPeriodResultDico = new Dictionary<SowPeriodResultBreeder, SowPeriodResult>();

			// One session covers every query of this method. Complete is reached only at the very
			// end, and only when every step has succeeded.
			using (PODataAccessSession dal = new PODataAccessSession(result))
			{
				using (DataAccessCommand command = dal.CreateSqlCommand(string.Empty))
				{
					// {0} receives the extra JOINs and {1} the extra WHERE conditions built from
					// the filter below. A livestock stay is kept when it overlaps the window. A
					// still-present animal has a null OutputDate, which is replaced by
					// DateTime.MaxValue so it always passes the lower bound, and the entry must be
					// on or before DateTo. Rows come back ordered by breeder.
					string commandText = @"
                        SELECT b.AdditionalNo, b.Sex, b.BirthDate
                            , p.Id AS ProductionUnitId
                            , l.BreederId, l.OutputDate, l.EntryNature
                        FROM @typeTableProductionUnit p
                        INNER JOIN PO.LiveStock l ON p.DomainId = l.DomainId AND p.Id = l.ProductionUnitId
                        INNER JOIN PO.Breeder b ON l.DomainId = b.DomainId AND l.BreederId = b.Id
                        
                        {0}

	                    WHERE l.DomainId = @domainId AND IsNull(l.OutputDate, @infinityDateSql) >= @debG3TSql AND l.EntryDate <= @finG3TSql
                        
                        {1}
	                    
                        ORDER BY l.BreederId ";

					// Both clauses start empty, so each placeholder disappears from the SQL when
					// no filter adds anything to it.
					string joinClause = string.Empty;
					string whereClause = string.Empty;

					command.SetParam("domainId", domainId);
					// The production unit ids go to SQL as a structured table parameter and are
					// joined as @typeTableProductionUnit.
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowFilterResult.ProductionUnitIds,
						"typeTableProductionUnit"));

					// Example: with DateFrom on day D, a sow that left on or after day D minus 115
					// is still loaded, so her earlier events can be read.
					command.SetParam("debG3TSql", filter.DateFrom.Value.AddDays(-115)); // On soustrait la longueur d'un cycle reproductif pour bien interprétter les données.
					command.SetParam("finG3TSql", filter.DateTo);
					command.SetParam("infinityDateSql", DateTime.MaxValue);
					// @sex is always declared, but only the conditions appended below use it, and
					// each of them limits breeders to females.
					command.SetParam("sex", EnumHelper.GetDataValue(Sex.Female));

					// Presence values other than these three add no condition, so both present and
					// departed animals are loaded.
					switch (filter.SowFilterResult.Presence)
					{
						case SowFilterPresence.SowPresent:
							// si la filtre portait sur une présence (truies non sorties)
							whereClause += " AND l.OutputDate IS NULL AND b.Sex = @sex ";
							break;
						case SowFilterPresence.SowAbsent:
							// si la filtre portait sur une absence (truie sorties)
							whereClause += " AND l.OutputDate IS NOT NULL AND b.Sex = @sex ";
							break;
						// Besides this SQL condition, gilts in department are checked again per
						// sow with SowRule.IsGilt when the events are read.
						case SowFilterPresence.GiltInDepartment:
							// Récupérer que les gilles présentes (non sorties)
							whereClause += " AND l.OutputDate IS NULL AND l.EntryParity = 0 AND b.Sex = @sex ";
							break;
					}

					// The group filter applies only when an operator is set, exactly one
					// production unit is selected and at least one group id is given. With several
					// units the group ids are ignored.
					if (filter.SowFilterResult.OperatorGroup != null
						&& filter.SowFilterResult.ProductionUnitIds.Count == 1
                        && !filter.SowFilterResult.SowsGroupIds.IsNullOrEmpty())
					{
						// Eq keeps breeders that belong to any of the listed groups on the same
						// domain and unit. Any other operator keeps breeders that belong to none
						// of them.
						if (filter.SowFilterResult.OperatorGroup == CompareOperator.Eq)
						{
							// Gestion du filtre qui concerne l'appartenance à un groupe de truies
							whereClause += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
						}
						else
						{
							// Gestion du filtre qui concerne la non appartenance à un groupe de truies
							whereClause += @" AND l.BreederId NOT IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
						}

						// The @sowsGroupIds table is added only in this branch, which is also the
						// only place where SQL text that refers to it is appended.
						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowFilterResult.SowsGroupIds,
							"sowsGroupIds"));
					}

					// The breed filter is an INNER JOIN on the id table, so only breeders whose
					// BreedId is in the list remain. A null or empty list skips it.
					if (filter.SowFilterResult.BreedIds != null && filter.SowFilterResult.BreedIds.Count > 0)
					{
						joinClause += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId AND br.Id = b.BreedId AND b.Sex = @sex ";

						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowFilterResult.BreedIds, "breedIds"));
					}

					// Both entry date bounds are inclusive and set independently, so giving only
					// one leaves the other side open.
					if (filter.SowFilterResult.EntryDateMin != null)
					{
						whereClause += " AND l.EntryDate >= @entryDateMin AND b.Sex = @sex ";

						command.SetParam("entryDateMin", filter.SowFilterResult.EntryDateMin.Value);
					}

					if (filter.SowFilterResult.EntryDateMax != null)
					{
						whereClause += " AND l.EntryDate <= @entryDateMax AND b.Sex = @sex ";

						command.SetParam("entryDateMax", filter.SowFilterResult.EntryDateMax.Value);
					}

					// Uses the same JOIN pattern as the breed filter, keyed on the breeder's
					// BirthThirdId.
					if (filter.SowFilterResult.BirthThirdIds != null && filter.SowFilterResult.BirthThirdIds.Count > 0)
					{
						joinClause += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId AND b.BirthThirdId = bt.Id AND b.Sex = @sex ";

						command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowFilterResult.BirthThirdIds, "birthThirdIds"));
					}

					// With the default true, breeders whose career is not flagged valid are
					// excluded.
					if (isOnlyValidCareerSow)
					{
						whereClause += " AND b.IsValidCareer = 1 ";
					}

					// The invariant culture keeps the formatted SQL text independent of the thread
					// culture.
					command.CommandText = string.Format(CultureInfo.InvariantCulture, commandText, joinClause, whereClause);

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						SowPeriodResult entity = null;

						while (reader.Read())
						{
							// The same breeder can appear under several units, and each (unit,
							// breeder) pair becomes its own entry.
							entity = CreateSowPeriodResultEntity(reader);
							sowPeriodResultDico.Add(new SowPeriodResultBreeder
													{
														ProductionUnitId = entity.ProductionUnitId,
														BreederId = entity.BreederId
													}, entity);
						}
					}
				}

				// Init des évènements dont on a besoin pour la truie et ses informations sur l'UP
				Dictionary<SowPeriodResultEvent, SowCareerResultBreedingEvent> eventSowDico = new Dictionary<SowPeriodResultEvent, SowCareerResultBreedingEvent>();

				// Skipped when the first query failed, which leaves result.Value empty for every
				// later step.
				if (result.IsSuccess)
				{
					// This snapshot of the loaded sows goes back to SQL as @tableIds of type
					// TypeTableLivestock, with each sow's entry nature.
					List<SowPeriodResult> lstSowPeriod = sowPeriodResultDico.Values.ToList();

					using (DataAccessCommand command2 = dal.CreateSqlCommand(string.Empty))
					{
						// Loads every career event of each loaded sow on any unit, because the
						// join uses the breeder only. SequenceNumberForSorting orders events that
						// share parity and date. For a sow that entered by purchase ({0}), events
						// on the result's unit come first (1) and events on other units second
						// (2); otherwise the order is reversed. EventInUP is 1 for events on the
						// result's unit unless Kind is Disease ({2}) and Nature is Declaration
						// ({3}). For example, a Disease/Declaration event on the unit gives 0.
						string selectCommandText =
							@"
                                SELECT t.ProductionUnitId
                                    , be.ProductionUnitId as ProductionUnitEventId, be.BreederId,  be.Id AS Id, be.EventDate, be.Kind, be.Nature, be.Parity
                                    , be.BatchId, be.IsReal, be.LocalizationId
                                    , CASE WHEN t.EntryNature = '{0}' THEN (CASE WHEN t.ProductionUnitId = be.ProductionUnitId THEN 1 ELSE 2 END) 
		                                ELSE (CASE WHEN t.ProductionUnitId = be.ProductionUnitId THEN 2 ELSE 1 END) END AS SequenceNumberForSorting 
		                            , Cast(CASE WHEN (be.ProductionUnitId=t.ProductionUnitId AND (be.Kind!='{2}' OR be.Nature != '{3}')) THEN 1 ELSE 0 END AS bit) AS EventInUP                                                     --  à vrai SSI évènement saisi sur l UP
                                FROM @tableIds t
	                            INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.BreederId = be.BreederId   -- Evènements de toute la carrière des truies
                                {1}
                                WHERE be.DomainId = @domainId                                
                                ORDER BY ProductionUnitId, be.BreederId, be.Parity, be.EventDate, SequenceNumberForSorting, be.Kind";

						string joinClause = string.Empty;
						command2.SetParam("domainId", domainId);
						command2.Parameters.Add(CreateTableIdSowPeriodResultSqlParameter(domainId, lstSowPeriod, "tableIds"));

						// Filtre sur l'origine
						if (filter.SowFilterResult.OriginThirdIds != null && filter.SowFilterResult.OriginThirdIds.Count > 0)
						{
							// When origin thirds are given, a sow row must have an Entry event on
							// the result's unit whose BreedingEntry origin third is in
							// @originThirdIds. A sow without such an entry gets no events from
							// this query.
							joinClause += string.Format(CultureInfo.InvariantCulture, @"
                                    INNER JOIN PO.BreedingEvent eventEntry 
                                        ON t.DomainId = eventEntry.DomainId 
                                        AND t.ProductionUnitId = eventEntry.ProductionUnitId 
                                        AND t.BreederId = eventEntry.BreederId   -- Evènement Entrée sur l'UP
                                        AND eventEntry.Kind = '{0}'
                                    INNER JOIN PO.BreedingEntry bEntry 
                                        ON eventEntry.DomainId = bEntry.DomainId 
                                        AND eventEntry.Id = bEntry.BreedingEventId
                                    INNER JOIN @originThirdIds ot 
                                        ON bEntry.DomainId = ot.DomainId 
                                        AND bEntry.OriginThirdId = ot.Id ", EnumHelper.GetDataValue(BreedingEventKind.Entry));

							command2.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowFilterResult.OriginThirdIds,
								"originThirdIds"));
						}

						// The placeholders take the stored data values of the EntryPurchase
						// nature, the optional origin joins, the Disease kind and the Declaration
						// nature, in that order.
						command2.CommandText = string.Format(CultureInfo.InvariantCulture, selectCommandText,
							EnumHelper.GetDataValue(BreedingEventNature.EntryPurchase), joinClause,
							EnumHelper.GetDataValue(BreedingEventKind.Disease), EnumHelper.GetDataValue(BreedingEventNature.Declaration));

						// Rows are sorted by unit, breeder, parity, date, sequence number and
						// kind, so a sow's events arrive as consecutive runs. The loop groups
						// consecutive rows and moves each finished group into result.Value.
						using (DataAccessReaderResult reader2 = command2.ExecuteReader())
						{
							//Pour rappel : on trie par productionUnit

							//On détermine le SowPeriodResultBreeder pour faire le lien entre les événements et la truie
							Guid? breederId = null;
							// Together with breederId, this is the key of the group being built:
							// the breeder and the production unit of the last event read. Each new
							// row is compared with it to detect a change of group.
							Guid? productionUnitId = null;
							SowPeriodResult sowPeriodResult = null;
							SowCareerResultBreedingEvent eventSow = null;
							// Holds the events of the current group until the group is complete,
							// so the gilt rule can keep or drop them all at once.
							List<SowCareerResultBreedingEvent> eventSowSortedList = new List<SowCareerResultBreedingEvent>();

							bool? isGilt = null;
							// Set once any event of the group has Kind Disease, then passed to
							// SowRule.IsGilt together with the sow's entry parity.
							bool isEventSowDirectOrIndirectEntry = false;

							while (reader2.Read())
							{
								// There is nothing to move before the first row, while breederId
								// is still null.
								if (breederId != null)
								{
									// Si on n'est plus sur la même truie
									if (!breederId.IsEqual(reader2.GetGuidValue("BreederId"))
										|| !productionUnitId.IsEqual(reader2.GetGuidValue("ProductionUnitEventId")))
									{
										// The previous group has just ended. Its events are
										// appended unless the filter asks for gilts in department
										// and this sow is not a gilt that is still present (null
										// OutputDate).
										isGilt = SowRule.IsGilt(sowPeriodResult.EntryParity, isEventSowDirectOrIndirectEntry);

										// On ajoute à la liste initiale sauf si c'est une gilles que l'on recherche et pas de sortie
										if (filter.SowFilterResult.Presence != SowFilterPresence.GiltInDepartment
											|| (isGilt == true && sowPeriodResult.OutputDate == null))
										{
											result.Value.AddRange(eventSowSortedList);
										}
									}
								}

								// A new group starts here. Its SowPeriodResult is looked up and
								// the per-group list and flags are reset. The lookup uses the
								// table's ProductionUnitId, while the group key uses the event's
								// unit.
								if (breederId == null || !breederId.IsEqual(reader2.GetGuidValue("BreederId"))
									|| !productionUnitId.IsEqual(reader2.GetGuidValue("ProductionUnitEventId")))
								{
									// The lookup finds every row, because both key values come
									// from @tableIds rows that were built from this same
									// dictionary.
									sowPeriodResult = sowPeriodResultDico[new SowPeriodResultBreeder
																{
																	BreederId = reader2.GetGuidValue("BreederId"),
																	ProductionUnitId = reader2.GetGuidValue("ProductionUnitId")
																}];

									// A fresh list is needed because the previous list object has
									// already been handed to AddRange.
									eventSowSortedList = new List<SowCareerResultBreedingEvent>();
									isEventSowDirectOrIndirectEntry = false;
									isGilt = null;
								}

								// The entity's concrete type follows the event kind and nature, so
								// the detail queries below can fill the fields specific to that
								// kind.
								eventSow = CreateSowCareerResultBreedingEventEntity(reader2);

								// Sow-level data from the livestock row is copied onto every
								// event.
								eventSow.Sex = sowPeriodResult.Sex;
								eventSow.BirthDate = sowPeriodResult.BirthDate;
								eventSow.AdditionalNo = sowPeriodResult.AdditionalNo;
								eventSow.OutputDate = sowPeriodResult.OutputDate;

								// Ajouté à un dico au cas où il y a a des évènements supplementaires pour enrichir les infos
								eventSowSortedList.Add(eventSow);
								// Every event is indexed by (ProductionUnitId, EventId), including
								// events of groups the gilt rule later drops. The detail queries
								// use this index to find the entity to update, and Add throws on a
								// repeated pair.
								eventSowDico.Add(new SowPeriodResultEvent
												 {
													 ProductionUnitId = eventSow.ProductionUnitId,
													 EventId = eventSow.Id
												 }, eventSow);

								// Met à jour le marqueur
								if (eventSow.Kind == BreedingEventKind.Disease)
								{
									isEventSowDirectOrIndirectEntry = true;
								}

								// Stores this row's key for the group-change test on the next row.
								breederId = reader2.GetGuidValue("BreederId");
								productionUnitId = reader2.GetGuidValue("ProductionUnitEventId");
							}

							// The last group has no following row to trigger its move, so it is
							// handled here with the same gilt rule. This is skipped when the query
							// returned no rows.
							if (breederId != null)
							{
								isGilt = SowRule.IsGilt(sowPeriodResult.EntryParity, isEventSowDirectOrIndirectEntry);

								// On ajoute à la liste initiale sauf si c'est une gilles que l'on recherche et pas de sortie
								if (filter.SowFilterResult.Presence != SowFilterPresence.GiltInDepartment
									|| (isGilt == true && sowPeriodResult.OutputDate == null))
								{
									result.Value.AddRange(eventSowSortedList);
								}
							}
						}
					}
				}

				// Alimentation avec les données des tables filles
				if (result.IsSuccess)
				{
					// Farrowing details: only the farrowing events already kept in result.Value
					// are sent as @tableIds, and each returned row is matched back through
					// eventSowDico by unit and event id.
					using (DataAccessCommand command3 =
						dal.CreateSqlCommand(@"
                        SELECT t.ProductionUnitId, BreedingEventId, bf.LiveBorn, bf.MaleLiveBorn, bf.StillBorn, bf.Mummified, bf.Adopted AS WeaningAdopted, bf.Removed AS WeaningRemoved
                            , bf.Kept, bf.LiveBornWeight, bf.Dead
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingFarrowing bf ON t.DomainId = bf.DomainId AND t.Id = bf.BreedingEventId
                            WHERE bf.DomainId = @domainId"))
					{
						command3.SetParam("domainId", domainId);

						// This must run after the event loop, which fills both result.Value and
						// eventSowDico. An empty selection gives a null table value.
						command3.Parameters.Add(CreateTableIdSowPeriodResultEventSqlParameter(domainId,
							result.Value.Where(item => item.Kind == BreedingEventKind.Farrowing).ToList(), "tableIds"));

						using (DataAccessReaderResult reader3 = command3.ExecuteReader())
						{
							while (reader3.Read())
							{
								SowCareerResultBreedingEvent sowCareerResultBreedingEvent =
									eventSowDico[new SowPeriodResultEvent
												 {
													 ProductionUnitId = reader3.GetGuidValue("ProductionUnitId"),
													 EventId = reader3.GetGuidValue("BreedingEventId")
												 }];

								// The factory writes the farrowing fields onto the same object
								// that result.Value already holds, so the list sees the update.
								sowCareerResultBreedingEvent = SowCareerResultBreedingEventFactory(BreedingEventKind.Farrowing,
									BreedingEventNature.None, reader3, sowCareerResultBreedingEvent);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Sow weaning details come from BreedingWeaning, for weaning events of any
					// nature except TransferWeaning.
					using (DataAccessCommand command4 =
						dal.CreateSqlCommand(@"
                        SELECT t.ProductionUnitId, BreedingEventId, bw.WeanedBy, bw.WeanedOf, bw.WeanedTotalWeight
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingWeaning bw ON t.DomainId = bw.DomainId AND t.Id = bw.BreedingEventId
                            WHERE bw.DomainId = @domainId"))
					{
						command4.SetParam("domainId", domainId);

						command4.Parameters.Add(CreateTableIdSowPeriodResultEventSqlParameter(domainId,
							result.Value.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature != BreedingEventNature.TransferWeaning).ToList(), "tableIds"));

						using (DataAccessReaderResult reader4 = command4.ExecuteReader())
						{
							while (reader4.Read())
							{
								SowCareerResultBreedingEvent sowCareerResultBreedingEvent =
									eventSowDico[new SowPeriodResultEvent
												 {
													 ProductionUnitId = reader4.GetGuidValue("ProductionUnitId"),
													 EventId = reader4.GetGuidValue("BreedingEventId")
												 }];

								// The event's own Nature is passed, so the factory fills it only
								// for WeaningSow or NursingRobotWeaning. Any other nature leaves
								// the event unchanged.
								sowCareerResultBreedingEvent = SowCareerResultBreedingEventFactory(BreedingEventKind.Weaning,
									sowCareerResultBreedingEvent.Nature, reader4, sowCareerResultBreedingEvent);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Transfer weaning details come from their own table. The Adoptive-prefixed
					// aliases must match the Columns names that the factory reads.
					using (DataAccessCommand command5 = dal.CreateSqlCommand(@"
                        SELECT t.ProductionUnitId, BreedingEventId, baw.WeanedBy as AdoptiveWeanedBy, WeanedAverageAge, baw.WeanedTotalWeight as AdoptiveWeanedTotalWeight
	                        , baw.Adopted as AdoptiveWeaningAdopted, baw.Removed as AdoptiveWeaningRemoved, baw.Dead 
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingAdoptiveWeaning baw ON t.DomainId = baw.DomainId AND t.Id = baw.BreedingEventId
                            WHERE baw.DomainId = @domainId"))
					{
						command5.SetParam("domainId", domainId);

						command5.Parameters.Add(CreateTableIdSowPeriodResultEventSqlParameter(domainId,
							result.Value.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.TransferWeaning)
								.ToList(), "tableIds"));

						using (DataAccessReaderResult reader5 = command5.ExecuteReader())
						{
							while (reader5.Read())
							{
								SowCareerResultBreedingEvent sowCareerResultBreedingEvent =
									eventSowDico[new SowPeriodResultEvent
												 {
													 ProductionUnitId = reader5.GetGuidValue("ProductionUnitId"),
													 EventId = reader5.GetGuidValue("BreedingEventId")
												 }];

								sowCareerResultBreedingEvent = SowCareerResultBreedingEventFactory(BreedingEventKind.Weaning,
									BreedingEventNature.TransferWeaning, reader5, sowCareerResultBreedingEvent);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Abortion details: only the runt count is read.
					using (DataAccessCommand command6 = dal.CreateSqlCommand(@"
                        SELECT t.ProductionUnitId, BreedingEventId, ba.Runt
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingAbortion ba ON t.DomainId = ba.DomainId AND t.Id = ba.BreedingEventId
                            WHERE ba.DomainId = @domainId"))
					{
						command6.SetParam("domainId", domainId);

						command6.Parameters.Add(CreateTableIdSowPeriodResultEventSqlParameter(domainId,
							result.Value.Where(item => item.Kind == BreedingEventKind.Abortion).ToList(), "tableIds"));

						using (DataAccessReaderResult reader6 = command6.ExecuteReader())
						{
							while (reader6.Read())
							{
								SowCareerResultBreedingEvent sowCareerResultBreedingEvent =
									eventSowDico[new SowPeriodResultEvent
												 {
													 ProductionUnitId = reader6.GetGuidValue("ProductionUnitId"),
													 EventId = reader6.GetGuidValue("BreedingEventId")
												 }];

								// The event's stored Nature is passed through; the factory's
								// abortion branch fills Runt whatever the nature.
								sowCareerResultBreedingEvent = SowCareerResultBreedingEventFactory(BreedingEventKind.Abortion,
									sowCareerResultBreedingEvent.Nature, reader6, sowCareerResultBreedingEvent);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					// Output details: pregnancy state, leaving reason and culling cause.
					using (DataAccessCommand command7 =
						dal.CreateSqlCommand(@"
                        SELECT t.ProductionUnitId, BreedingEventId, Pregnancy, bo.LeavingReason, bo.CullingCauseId	    -- Attributaire évènementiel réforme
                        FROM @tableIds t
	                        INNER JOIN PO.BreedingOutput bo ON t.DomainId = bo.DomainId AND t.Id = bo.BreedingEventId
                            WHERE bo.DomainId = @domainId"))
					{
						command7.SetParam("domainId", domainId);

						command7.Parameters.Add(CreateTableIdSowPeriodResultEventSqlParameter(domainId,
							result.Value.Where(item => item.Kind == BreedingEventKind.Output).ToList(), "tableIds"));

						using (DataAccessReaderResult reader7 = command7.ExecuteReader())
						{
							while (reader7.Read())
							{
								SowCareerResultBreedingEvent sowCareerResultBreedingEvent =
									eventSowDico[new SowPeriodResultEvent
												 {
													 ProductionUnitId = reader7.GetGuidValue("ProductionUnitId"),
													 EventId = reader7.GetGuidValue("BreedingEventId")
												 }];

								sowCareerResultBreedingEvent = SowCareerResultBreedingEventFactory(BreedingEventKind.Output,
									sowCareerResultBreedingEvent.Nature, reader7, sowCareerResultBreedingEvent);
							}
						}
					}
				}

				// Ajout des sevrages artificiels correspondant au filtre
				if (result.IsSuccess && !PeriodResultRule.IsActiveFilter(filter.SowFilterResult)) // On ne rajoute pas les nurses lorsqu'il y a un filtre actif
				{
					// Nursing-robot weanings on the selected units are added as extra events.
					// Their window is DateFrom to DateTo inclusive, without the 115-day extension
					// used for livestock. They skip the gilt rule and the detail queries, because
					// each one is built complete from its own row.
					using (
						DataAccessCommand command8 =
							dal.CreateSqlCommand(@"
                        SELECT w.Id, w.NursingRobotId, w.ProductionUnitId, w.BatchId, w.WeaningDate
                            , w.Adopted, w.Removed, w.Dead, w.WeanedBy, w.WeanedAverageAge, w.WeanedTotalWeight
                            , n.Code
                        FROM @typeTableProductionUnit p
	                        INNER JOIN PO.ArtificialWeaning w 
                                ON p.DomainId = w.DomainId AND p.Id = w.ProductionUnitId
	                        INNER JOIN PO.NursingRobot n
                                ON w.DomainId = n.DomainId AND w.NursingRobotId = n.Id
                        WHERE w.DomainId = @domainId
                            AND w.WeaningDate >= @debG3TSql AND w.WeaningDate <= @finG3TSql
                        ORDER BY w.ProductionUnitId, w.NursingRobotId, w.WeaningDate"))
					{
						command8.SetParam("domainId", domainId);
						command8.SetParam("debG3TSql", filter.DateFrom);
						command8.SetParam("finG3TSql", filter.DateTo);
						command8.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowFilterResult.ProductionUnitIds,
							"typeTableProductionUnit"));

						using (DataAccessReaderResult reader8 = command8.ExecuteReader())
						{
							while (reader8.Read())
							{
								// These rows are appended after all sow events.
								result.Value.Add(CreateArtificialWeaning(reader8));
							}
						}
					}
				}

				// Tri de tous de la liste des évènements en fonction ou P pour ProdUnit du resultat de la période
				if (result.IsSuccess)
				{
					// LINQ OrderBy is stable, so within one unit the sow events keep their SQL
					// order and the artificial weanings, appended last, stay after them.
					result.Value = result.Value.OrderBy(item => item.ProductionUnitId).ToList();
					dal.Complete();
				}
			}

			return result;
		}

		#endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// Méthode permettant de créer une entity SowCareerResultBreedingEvent de type nursing weaning.
		/// </summary>
		private static SowCareerResultBreedingEvent CreateArtificialWeaning(DataAccessReaderResult dataReader)
		{
			// BreederId is filled with the NursingRobotId, and both AdditionalNo and RegisterNo
			// with the robot Code. Sex, birth date and output date stay null because the row has
			// no sow data.
			var item = new SowCareerResultBreedingAdoptiveWeaning
					   {
						   Id = dataReader.GetGuidValue(Columns.Id.ToString()),
						   BreederId = dataReader.GetGuidValue(Columns.NursingRobotId.ToString()),
						   Sex = null,
						   BirthDate = null,
						   AdditionalNo = dataReader.GetStringValue(Columns.Code.ToString()),
						   RegisterNo = dataReader.GetStringValue(Columns.Code.ToString()),
						   OutputDate = null,
						   ProductionUnitId = dataReader.GetGuidValue(Columns.ProductionUnitId.ToString())
					   };

			// The event is recorded on its own unit, so ProductionUnitEventId equals
			// ProductionUnitId and EventInUP is true. Kind Weaning with Nature TransferWeaning
			// makes it pass the same Kind/Nature tests as adoptive weaning events.
			item.ProductionUnitEventId = item.ProductionUnitId;
			item.EventInUP = true;
			item.EventDate = dataReader.GetValue<DateTime>(Columns.WeaningDate.ToString());
			item.Kind = BreedingEventKind.Weaning;
			item.Nature = BreedingEventNature.TransferWeaning;
			item.IsReal = true;
			item.BatchId = dataReader.GetNullableValue<Guid>(Columns.BatchId.ToString());
			// Parity is fixed at 0 because the row carries none.
			item.Parity = 0;
			// WeanedBy, Adopted, Removed and Dead are read as non-nullable shorts. Average age and
			// total weight may be null.
			item.WeanedByNumber = dataReader.GetValue<short>(Columns.WeanedBy.ToString());
			item.WeanedAverageAge = dataReader.GetNullableValue<short>(Columns.WeanedAverageAge.ToString());
			item.WeanedTotalWeight = dataReader.GetNullableValue<decimal>(Columns.WeanedTotalWeight.ToString());
			item.AdoptedNumber = dataReader.GetValue<short>(Columns.Adopted.ToString());
			item.RemovedNumber = dataReader.GetValue<short>(Columns.Removed.ToString());
			item.DeadNumber = dataReader.GetValue<short>(Columns.Dead.ToString());

			return item;
		}

		/// <summary>
		/// Méthode permettant de créer une entity SowPeriodResult.
		/// </summary>
		private static SowPeriodResult CreateSowPeriodResultEntity(DataAccessReaderResult dataReader)
		{
			// Column names come from the Columns enum names, so they must match the aliases of the
			// first query. Sex and EntryNature are parsed from their stored data values.
			return new SowPeriodResult
					{
						ProductionUnitId = dataReader.GetGuidValue(Columns.ProductionUnitId.ToString()),
						BreederId = dataReader.GetGuidValue(Columns.BreederId.ToString()),
						AdditionalNo = dataReader.GetStringValue(Columns.AdditionalNo.ToString()),
						Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue(Columns.Sex.ToString())),
						BirthDate = dataReader.GetValue<DateTime>(Columns.BirthDate.ToString()),
						OutputDate = dataReader.GetNullableValue<DateTime>(Columns.OutputDate.ToString()),
						EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue(Columns.EntryNature.ToString()))
					};
		}

		/// <summary>
		/// Crée une table à 4 colonnes avec ses informations qui seront utilisés dans une requete en Sql Server avec l'utilisation des Types Defini par l'utilisateur.
		/// </summary>
		public static SqlParameter CreateTableIdSowPeriodResultSqlParameter(int domainId, List<SowPeriodResult> sows, string parameterName)
		{
			#region Get ParameterName

			// A null name throws ArgumentNullException before anything is built.
			if (parameterName == null)
			{
				throw new ArgumentNullException("parameterName");
			}

			// On mets le parametre sous forme "@variableSQLASERVER"
			string parameterNameFormatted = parameterName;

			// A name without the leading @ gets one, so "tableIds" and "@tableIds" give the same
			// parameter.
			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				parameterNameFormatted = "@" + parameterName;
			}

			#endregion Get ParameterName

			SqlParameter sqlParameter = new SqlParameter(parameterNameFormatted, SqlDbType.Structured);
			sqlParameter.Direction = ParameterDirection.Input;
			// Records must follow the column order of [PO].[TypeTableLivestock]: domain, unit,
			// breeder, and a one-character entry nature.
			sqlParameter.TypeName = "[PO].[TypeTableLivestock]";

			// SqlClient does not accept an empty SqlDataRecord list for a structured parameter, so
			// a null or empty list leaves Value null instead.
			if (sows != null && sows.Count > 0)
			{
				List<SqlDataRecord> records = new List<SqlDataRecord>();

				// Utilisation de la classe dto REF
				SqlMetaData[] tableColumns =
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("EntryNature", SqlDbType.Char, 1)
				};

				foreach (SowPeriodResult sow in sows)
				{
					SqlDataRecord record = new SqlDataRecord(tableColumns);

					record.SetInt32(0, domainId);
					record.SetGuid(1, sow.ProductionUnitId);
					record.SetGuid(2, sow.BreederId);
					// EntryNature is sent as its stored data value, the same form the event query
					// compares with the EntryPurchase value.
					record.SetString(3, EnumHelper.GetDataValue(sow.EntryNature));

					records.Add(record);
				}

				sqlParameter.Value = records;
			}
			else
			{
				sqlParameter.Value = null;
			}

			return sqlParameter;
		}

		/// <summary>
		/// Crée une table à 3 colonnes avec ses informations qui seront utilisés dans une requete en Sql Server avec l'utilisation des Types Defini par l'utilisateur.
		/// </summary>
		public static SqlParameter CreateTableIdSowPeriodResultEventSqlParameter(int domainId, List<SowCareerResultBreedingEvent> events, string parameterName)
		{
			#region Get ParameterName

			if (parameterName == null)
			{
				throw new ArgumentNullException("parameterName");
			}

			// On mets le parametre sous forme "@variableSQLASERVER"
			string parameterNameFormatted = parameterName;

			if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
			{
				parameterNameFormatted = "@" + parameterName;
			}

			#endregion Get ParameterName

			SqlParameter sqlParameter = new SqlParameter(parameterNameFormatted, SqlDbType.Structured);
			sqlParameter.Direction = ParameterDirection.Input;
			// The three columns match [PO].[TypeTableProductionUnitId]: domain, the event's
			// ProductionUnitId and the event Id. The detail queries read them as
			// t.ProductionUnitId and t.Id.
			sqlParameter.TypeName = "[PO].[TypeTableProductionUnitId]";

			// An empty event selection gives a null Value, for the same reason as in the livestock
			// table builder.
			if (events != null && events.Count > 0)
			{
				List<SqlDataRecord> records = new List<SqlDataRecord>();

				// Utilisation de la classe dto REF
				SqlMetaData[] tableColumns =
				{
					new SqlMetaData("DomainId", SqlDbType.Int),
					new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
					new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
				};

				foreach (SowCareerResultBreedingEvent item in events)
				{
					SqlDataRecord record = new SqlDataRecord(tableColumns);

					record.SetInt32(0, domainId);
					record.SetGuid(1, item.ProductionUnitId);
					record.SetGuid(2, item.Id);

					records.Add(record);
				}

				sqlParameter.Value = records;
			}
			else
			{
				sqlParameter.Value = null;
			}

			return sqlParameter;
		}

		/// <summary>
		/// Méthode permettant de créer une entity SowCareerResultBreedingEvent.
		/// </summary>
		private static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventEntity(DataAccessReaderResult dataReader)
		{
			// Kind and nature are parsed from their stored data values before the concrete type is
			// chosen.
			var kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue(Columns.Kind.ToString()));
			var nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue(Columns.Nature.ToString()));


			// Kinds not listed below, and weanings of any other nature, keep this base instance,
			// so no detail query fills anything on them.
			SowCareerResultBreedingEvent item = new SowCareerResultBreedingEvent();

			switch (kind)
			{
				case BreedingEventKind.Farrowing:
					item = new SowCareerResultBreedingFarrowing();
					break;
				case BreedingEventKind.Weaning:
					// WeaningSow and NursingRobotWeaning share the sow weaning type, because both
					// take their details from BreedingWeaning.
					if (nature == BreedingEventNature.WeaningSow || nature == BreedingEventNature.NursingRobotWeaning)
					{
						item = new SowCareerResultBreedingWeaning();
					}
					else if (nature == BreedingEventNature.TransferWeaning)
					{
						item = new SowCareerResultBreedingAdoptiveWeaning();
					}

					break;
				case BreedingEventKind.Output:
					item = new SowCareerResultBreedingOutput();
					break;
				case BreedingEventKind.Abortion:
					item = new SowCareerResultBreedingAbortion();
					break;
			}

			// Column names must match the aliases of the event query, including
			// ProductionUnitEventId and EventInUP.
			item.Id = dataReader.GetGuidValue(Columns.Id.ToString());
			item.BreederId = dataReader.GetGuidValue(Columns.BreederId.ToString());
			item.ProductionUnitId = dataReader.GetGuidValue(Columns.ProductionUnitId.ToString());
			item.ProductionUnitEventId = dataReader.GetGuidValue(Columns.ProductionUnitEventId.ToString());
			item.EventInUP = dataReader.GetValue<bool>(Columns.EventInUP.ToString());
			item.EventDate = dataReader.GetValue<DateTime>(Columns.EventDate.ToString());
			item.Kind = kind;
			item.Nature = nature;
			item.IsReal = dataReader.GetValue<bool>(Columns.IsReal.ToString());
			item.BatchId = dataReader.GetNullableValue<Guid>(Columns.BatchId.ToString());
			// A null parity becomes 0.
			item.Parity = dataReader.GetNullableValue<short>(Columns.Parity.ToString()) ?? 0;
			item.LocalizationId = dataReader.GetNullableValue<Guid>(Columns.LocalizationId.ToString());

			return item;
		}

		/// <summary>
		/// Méthode permettant d'enrichir un SowCareerResultBreedingEvent en fonction du type de l'évènement.
		/// </summary>
		private static SowCareerResultBreedingEvent SowCareerResultBreedingEventFactory(BreedingEventKind kind, BreedingEventNature nature,
			DataAccessReaderResult dataReader, SowCareerResultBreedingEvent eventSow)
		{
			// eventSow is updated in place through a cast to the subtype that
			// CreateSowCareerResultBreedingEventEntity chose. Kinds not handled here return it
			// unchanged.
			var item = eventSow;

			switch (kind)
			{
				case BreedingEventKind.Farrowing:
					// The as-cast gives null if the object is not a farrowing entity, so this
					// relies on the kind-to-type mapping made at creation.
					var bFar = eventSow as SowCareerResultBreedingFarrowing;
					bFar.LivebornNumber = dataReader.GetValue<short>(Columns.LiveBorn.ToString());
					bFar.LivebornTotalWeight = dataReader.GetNullableValue<decimal>(Columns.LiveBornWeight.ToString());
					bFar.MaleLivebornNumber = dataReader.GetNullableValue<short>(Columns.MaleLiveBorn.ToString());
					// The female count is derived only when the male count is known. For example,
					// 12 live born with 5 males gives 7 females; otherwise the female count stays
					// unset.
					if (bFar.MaleLivebornNumber != null) bFar.FemaleLivebornNumber = bFar.LivebornNumber - (bFar.MaleLivebornNumber);
					bFar.StillbornNumber = dataReader.GetValue<short>(Columns.StillBorn.ToString());
					// Total born counts live and stillborn piglets only. For example, 12 live born
					// and 1 stillborn give 13, and mummified piglets are not added.
					bFar.TotalBornNumber = bFar.LivebornNumber + bFar.StillbornNumber;
					bFar.MummifiedNumber = dataReader.GetNullableValue<short>(Columns.Mummified.ToString());
					bFar.AdoptedNumber = dataReader.GetValue<short>(Columns.WeaningAdopted.ToString());
					bFar.RemovedNumber = dataReader.GetValue<short>(Columns.WeaningRemoved.ToString());
					bFar.KeptNumber = dataReader.GetNullableValue<short>(Columns.Kept.ToString());
					bFar.DeadNumber = dataReader.GetValue<short>(Columns.Dead.ToString());

					item = bFar;
					break;
				case BreedingEventKind.Weaning:
					// The nature passed in decides which weaning subtype and which column aliases
					// are read.
					if (nature == BreedingEventNature.WeaningSow || nature == BreedingEventNature.NursingRobotWeaning)
					{
						(eventSow as SowCareerResultBreedingWeaning).WeanedByNumber = dataReader.GetValue<short>(Columns.WeanedBy.ToString());
						(eventSow as SowCareerResultBreedingWeaning).WeanedOfNumber = dataReader.GetNullableValue<short>(Columns.WeanedOf.ToString());
						(eventSow as SowCareerResultBreedingWeaning).WeanedTotalWeight = dataReader.GetNullableValue<decimal>(Columns.WeanedTotalWeight.ToString());

						item = eventSow as SowCareerResultBreedingWeaning;
					}
					else if (nature == BreedingEventNature.TransferWeaning)
					{
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).WeanedByNumber = dataReader.GetValue<short>(Columns.AdoptiveWeanedBy.ToString());
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).WeanedAverageAge = dataReader.GetNullableValue<short>(Columns.WeanedAverageAge.ToString());
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).WeanedTotalWeight = dataReader.GetNullableValue<decimal>(Columns.AdoptiveWeanedTotalWeight.ToString());
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).AdoptedNumber = dataReader.GetValue<short>(Columns.AdoptiveWeaningAdopted.ToString());
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).RemovedNumber = dataReader.GetValue<short>(Columns.AdoptiveWeaningRemoved.ToString());
						(eventSow as SowCareerResultBreedingAdoptiveWeaning).DeadNumber = dataReader.GetValue<short>(Columns.Dead.ToString());

						item = eventSow as SowCareerResultBreedingAdoptiveWeaning;
					}

					break;
				case BreedingEventKind.Output:
				{
					(eventSow as SowCareerResultBreedingOutput).PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(dataReader.GetStringValue(Columns.Pregnancy.ToString()));
					(eventSow as SowCareerResultBreedingOutput).LeavingReason = dataReader.GetNullableValue<int>(Columns.LeavingReason.ToString()) == null
						? LeavingMode.Other
						: EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetNullableValue<int>(Columns.LeavingReason.ToString()).Value);
					(eventSow as SowCareerResultBreedingOutput).CullingCauseId = dataReader.GetNullableValue<Guid>(Columns.CullingCauseId.ToString());

					item = eventSow as SowCareerResultBreedingOutput;
					break;
				}
				case BreedingEventKind.Abortion:
					(eventSow as SowCareerResultBreedingAbortion).Runt = dataReader.GetNullableValue<short>(Columns.Runt.ToString());

					item = eventSow as SowCareerResultBreedingAbortion;
					break;
			}

			return item;
		}

		#endregion Private Methods

		/// <summary>
		/// For each requested production unit that has data, returns the later of its last
		/// livestock event date and its last artificial weaning date. Units with neither date are
		/// left out of the dictionary.
		/// </summary>
		internal static BusinessResult<Dictionary<Guid, DateTime?>> LoadObservationDate(int domainId, List<Guid> productionUnitIds)
		{
			BusinessResult<Dictionary<Guid, DateTime?>> result = new BusinessResult<Dictionary<Guid, DateTime?>>();
			result.Value = new Dictionary<Guid, DateTime?>();
			// GROUP BY pu.Id gives each unit at most one row per query, so these Add calls never
			// see a repeated key.
			Dictionary<Guid, DateTime> observationBreederEventDico = new Dictionary<Guid, DateTime>();
			Dictionary<Guid, DateTime> observationNurseEventDico = new Dictionary<Guid, DateTime>();

			using (PODataAccessSession dal = new PODataAccessSession(result))
			{
				// Takes the largest LastEventDateInUP over all livestock rows of each requested
				// unit.
				using (DataAccessCommand command = dal.CreateSqlCommand(@"
                    SELECT max(l.LastEventDateInUP) as ObservationDate, pu.Id
                    FROM @typeTableProductionUnit pu
                    INNER JOIN PO.Livestock l ON pu.DomainId = l.DomainId AND pu.Id = l.ProductionUnitId
                    WHERE l.DomainId = @domainId
                    Group By pu.Id"))
				{
					command.SetParam("domainId", domainId);
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "typeTableProductionUnit"));

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							Guid productionUnitId = reader.GetGuidValue("Id");
							observationBreederEventDico.Add(productionUnitId, reader.GetValue<DateTime>("ObservationDate"));
						}
					}
				}

				// Takes the latest artificial weaning date of each requested unit.
				using (DataAccessCommand command = dal.CreateSqlCommand(@"
                    SELECT max(be.WeaningDate) as ObservationDate, pu.Id 
                    FROM @typeTableProductionUnit pu
                        INNER JOIN PO.ArtificialWeaning be 
                            ON pu.DomainId = be.DomainId 
                            AND pu.Id = be.ProductionUnitId
                    WHERE be.DomainId = @domainId
                    Group By pu.Id"))
				{
					command.SetParam("domainId", domainId);
					command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "typeTableProductionUnit"));

					using (DataAccessReaderResult reader = command.ExecuteReader())
					{
						while (reader.Read())
						{
							Guid productionUnitId = reader.GetGuidValue("Id");
							observationNurseEventDico.Add(productionUnitId, reader.GetValue<DateTime>("ObservationDate"));
						}
					}

				}

				// Completed before the merge loop, which only reads the two in-memory
				// dictionaries.
				dal.Complete();

				// The loop walks the requested ids rather than the query rows. A repeated id in
				// productionUnitIds makes result.Value.Add throw.
				foreach (Guid productionUnitId in productionUnitIds)
				{
					DateTime? observationDate = null;

					// The livestock date is the starting value and stays null when the unit has no
					// livestock row.
					if (observationBreederEventDico.ContainsKey(productionUnitId))
					{
						observationDate = observationBreederEventDico[productionUnitId];
					}

					// The nurse date replaces the current value only when
					// DateHelper.IsGreaterThan, comparing dates only, reports it as greater.
					if (observationNurseEventDico.ContainsKey(productionUnitId) && DateHelper.IsGreaterThan(observationNurseEventDico[productionUnitId], observationDate, DateComparisonType.DateOnly))
					{
						observationDate = observationNurseEventDico[productionUnitId];
					}

					// A unit with a date from neither query gets no entry, rather than a null one.
					if (observationDate != null)
					{
						result.Value.Add(productionUnitId, observationDate);
					}
				}
			}
			return result;
		}
		#endregion Methods
	}
}
