/*
 * Loads the weaning log for one domain from three sources: sow weanings that are natural or
 * deleted, adoptive weanings, and artificial weanings done by a nursing robot. Each loader first
 * validates the filter and returns an empty list when the requested weaning kinds exclude it. It
 * then builds its SQL text piece by piece from the filter, adding a table-valued parameter for
 * each list it filters on. It reads the rows through a shared factory method and attaches remarks
 * where the source has them. The session is completed only while the result is still successful,
 * and the lists from the three loaders never overlap by kind.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Remarks;
    
    /// <summary>
    /// Holds only static methods and no fields, so the three loaders share no state and can be
    /// called in any order.
    /// </summary>
    internal class LogBreedingWeaningDal {
        #region LoadLogBreedingWeanings
        
        /// <summary>
        /// Charge la liste des sevrages naturels et supprimés.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="filter">Filtre.</param>
        /// <returns>Objet BusinessResult, la valeur est une liste de LogBreedingWeaning.</returns>
        internal static BusinessResult<List<LogBreedingWeaning>> LoadLogBreedingWeanings(int domainId, FilterLogBreedingWeaning filter) {
            // The list is created before any check, so every early return below hands back an
            // empty list rather than a null value.
            BusinessResult<List<LogBreedingWeaning>> result = new BusinessResult<List<LogBreedingWeaning>>();
            result.Value = new List<LogBreedingWeaning>();

            // Check rules.
            result.Merge(LogBreedingWeaningRule.CheckLogBreedingWeaningFilter(filter));
            // A filter that fails the rule check returns its errors with the empty list, and no
            // session is opened.
            if (!result.IsSuccess) {
                return result;
            }

            // Vérifie que les sevrages naturels soient présents dans le Kind recherché.
            if (!EnumerableHelper.IsNullOrEmpty(filter.WeaningKinds) && !filter.WeaningKinds.Contains(BreedingWeaningKind.Natural) && !filter.WeaningKinds.Contains(BreedingWeaningKind.Deleted)) {
                return result;
            }
            
            // Only the session's Complete call at the end depends on result.IsSuccess. The reader
            // loop also tests result.IsSuccess after ExecuteReader, so rows are read only while no
            // error has been recorded.
            using (PODataAccessSession session = new PODataAccessSession(result)) {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty)) {
                    // The placeholders {0} to {4} are filled by string.Format further down, so any
                    // text appended later must not contain literal braces. WeanedAverageAge is the
                    // day difference from the farrowing event to the weaning event: a farrowing on
                    // the 1st and a weaning on the 22nd give 21. The Number column is null for
                    // natural weanings and 1 for all other rows.
                    string commandText = @"
                            SELECT be.Id, be.BreederId, be.ProductionUnitId, be.EventDate, be.Parity, be.BatchId, be.IsReal, be.Nature
                                 , be.LocalizationId
                                 , DATEDIFF(day,mba.EventDate,be.EventDate) AS WeanedAverageAge
                                 , bf.BreedingEventId AS FarrowingId, bf.Adopted, bf.Removed, bf.Dead
                                 , bw.WeanedBy, bw.WeanedTotalWeight, bw.OperatorThirdId
                                 , p.RegisterNo, p.EarTagNo
                                 , b.AdditionalNo, b.BreedId, b.SpecificNo
                                 , case when be.Nature = '{2}' then null else 1 end AS Number
                            FROM @tableProductionUnitIds pu 
                                INNER JOIN PO.BreedingEvent be
                                    ON be.DomainId = pu.DomainId AND be.ProductionUnitId = pu.Id
                            ";

                    // Every weaning event must match a row of this production unit table, so the
                    // unit list is what bounds the query.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));

                    // Filtre sur la bande
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds)) {
                        // The optional joins must be appended before the WHERE clause added
                        // further down, which is why they are built in this order. An empty batch
                        // list adds no join and so does not restrict by batch.
                        commandText += @"INNER JOIN @tableBatchIds ba 
                                        ON ba.DomainId = be.DomainId AND ba.Id = be.BatchId 
                                    ";
                        
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    // These inner joins drop any weaning event that has no breeder, no production
                    // unit breeder or no BreedingWeaning row.
                    commandText += @"INNER JOIN PO.Breeder b
                                    ON b.DomainId = be.DomainId AND b.Id = be.BreederId
                                INNER JOIN PO.ProductionUnitBreeder p
                                    ON p.DomainId = be.DomainId AND p.ProductionUnitId = be.ProductionUnitId AND p.BreederId = be.BreederId
                                INNER JOIN PO.BreedingWeaning bw
                                    ON be.DomainId = bw.DomainId AND be.Id = bw.BreedingEventId
                                ";

                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds)) {
                        // Restricts events to the requested localizations, and only when some are
                        // given.
                        commandText += @"INNER JOIN @tableLocalizationIds lo ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";

                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // Filtre sur le mode opérateur.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.OperatorThirdIds)) {
                        // The join refers to bw, so it has to come after the BreedingWeaning join
                        // appended above.
                        commandText += @"INNER JOIN @tableOperatorThirdIds rt 
                                        ON rt.DomainId = bw.DomainId AND rt.Id = bw.OperatorThirdId 
                                    ";
                        
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OperatorThirdIds, "tableOperatorThirdIds"));
                    }

                    // mba is the farrowing event of the same breeder, unit and parity, and bf
                    // supplies FarrowingId and the Adopted, Removed and Dead counts. Because both
                    // joins are inner joins, a weaning with no farrowing in its parity is left
                    // out.
                    commandText += @"
                                INNER JOIN PO.BreedingEvent mba
                                    ON mba.DomainId = be.DomainId AND mba.BreederId = be.BreederId AND mba.ProductionUnitId = be.ProductionUnitId AND mba.Parity = be.Parity
                                INNER JOIN PO.BreedingFarrowing bf
	                                ON mba.DomainId = bf.DomainId AND mba.Id = bf.BreedingEventId 
                            WHERE be.DomainId = @domainId AND be.Kind = '{0}'
                                AND mba.Kind = '{1}'
                            ";

                    // The date bounds are inclusive. Their parameters are set further down whether
                    // or not they are used here.
                    if (filter.DateFrom.HasValue) {
                        commandText += " AND be.EventDate >= @dateStart ";
                    }

                    if (filter.DateTo.HasValue) {
                        commandText += " AND be.EventDate <= @dateEnd ";
                    }

                    // Maps the kinds to a Nature test. An empty list or { Natural, Deleted } keeps
                    // every nature except Adopted, and { Natural } keeps only Natural. Any other
                    // list reaching this point has passed the check above without Natural, so it
                    // must contain Deleted. For example, { Deleted, Adoptive } keeps Deleted only,
                    // and the adoptive rows come from the next loader.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.WeaningKinds)) {
                        // Both
                        if (filter.WeaningKinds.Contains(BreedingWeaningKind.Natural)) {
                            // Natural + Deleted
                            if (filter.WeaningKinds.Contains(BreedingWeaningKind.Deleted)) {
                                commandText += " AND be.Nature <> '{4}' ";
                            }
                            // Natural only
                            else {
                                commandText += " AND be.Nature = '{2}' ";
                            }
                        }
                        // Deleted only
                        else {
                            commandText += " AND be.Nature = '{3}' ";
                        }
                    }
                    // No filter
                    else {
                        commandText += " AND be.Nature <> '{4}' ";
                    }

                    // Keeps only breeders that belong to one of the given sow groups in the same
                    // production unit. The subquery uses the outer pu alias to tie the group to
                    // the unit.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds)) {
                        commandText += @"
                                AND be.BreederId IN 
                                    (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs 
				                            ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = pu.DomainId AND grp.ProductionUnitId = pu.Id
		                            ) ";

                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Results come grouped by unit, with the newest weaning first and then by
                    // register number.
                    commandText += " ORDER BY be.ProductionUnitId, be.EventDate DESC, p.RegisterNo ";

                    // The argument order must match the placeholder indices: {0} is the weaning
                    // kind, {1} the farrowing kind, {2} Natural, {3} Deleted and {4} Adopted.
                    cmd.CommandText = string.Format(CultureInfo.CurrentCulture,
                                                    commandText,
                                                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                                                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                                                    EnumHelper.GetDataValue(BreedingEventNature.Natural),
                                                    EnumHelper.GetDataValue(BreedingEventNature.Deleted),
                                                    EnumHelper.GetDataValue(BreedingEventNature.Adopted));

                    // domainId is referenced in the WHERE clause. The two date parameters are set
                    // even when they are null and unused.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("dateStart", filter.DateFrom);
                    cmd.SetParam("dateEnd", filter.DateTo);

                    using (DataAccessReaderResult DataReader = cmd.ExecuteReader()) {
                        if (result.IsSuccess) {
                            while (DataReader.Read()) {
                                // Each row is turned into an entity by the factory that the
                                // adoptive loader also uses.
                                LogBreedingWeaning logBreedingWeaning = CreateLogBreedingWeaningEntity(DataReader);
                                result.Value.Add(logBreedingWeaning);
                            }
                        }
                    }
                }

                // Weaning remarks are keyed by the weaning event id.
                var ids = result.Value.Select(item => item.Id).ToList();
                var commentData = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.BreedingEvent, ids);
                result.Merge(commentData);

                // Piglet remarks are keyed by farrowing id. Distinct is needed because several
                // weanings of one parity can share a farrowing.
                var femaleIds = result.Value.Where(item => item.FarrowingId.HasValue).Select(item => item.FarrowingId.Value).Distinct().ToList();
                var pigletsCommentData = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Piglets, RemarkSubConceptKind.Weaning, femaleIds);
                result.Merge(pigletsCommentData);

                // Remarks are assigned only when both remark loads succeeded. A weaning with no
                // stored remark keeps whatever RemarkValues the entity starts with.
                if (result.IsSuccess) {
                    foreach (LogBreedingWeaning w in result.Value) {
                        // Commentaire du sevrage.
                        if (commentData.Value.ContainsKey(w.Id)) {
                            w.RemarkValues = commentData.Value[w.Id];
                        }

                        // Commentaire des porcelets.
                        if (pigletsCommentData.Value.ContainsKey(w.FarrowingId.Value)) {
                            w.PigletsRemarkValues = pigletsCommentData.Value[w.FarrowingId.Value];
                        }
                    }
                }
                // The session is committed only when the query and both remark loads left no
                // error.
                if (result.IsSuccess) {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion LoadLogBreedingWeanings
        #region LoadLogBreedingAdoptiveWeanings
        
        /// <summary>
        /// Charge la liste des sevrages adoptifs.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="filter">Filtre.</param>
        /// <returns>Objet BusinessResult, la valeur est une liste de LogBreedingWeaning.</returns>
        internal static BusinessResult<List<LogBreedingWeaning>> LoadLogBreedingAdoptiveWeanings(int domainId, FilterLogBreedingWeaning filter) {
            // Follows the same steps as the natural loader, but the source tables, numbering and
            // remark keys differ.
            BusinessResult<List<LogBreedingWeaning>> result = new BusinessResult<List<LogBreedingWeaning>>();
            result.Value = new List<LogBreedingWeaning>();

            // Check rules.
            result.Merge(LogBreedingWeaningRule.CheckLogBreedingWeaningFilter(filter));
            if (!result.IsSuccess) {
                return result;
            }

            // Vérifie que les sevrages adoptifs soient présents dans le Kind recherché.
            if (!EnumerableHelper.IsNullOrEmpty(filter.WeaningKinds) && !filter.WeaningKinds.Contains(BreedingWeaningKind.Adoptive)) {
                return result;
            }
            
            using (PODataAccessSession session = new PODataAccessSession(result)) {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty)) {
                    // FarrowingId is selected as null because an adoptive weaning is not linked to
                    // a farrowing here. The stored average age is cast to int so it reads the same
                    // way as the natural query's DATEDIFF value. Number is 2 when sevnm1 finds no
                    // earlier adoptive weaning of the same breeder and parity, and 3 when it does.
                    // Rows are scoped to the domain through the join chain from pu to Livestock to
                    // BreedingEvent.
                    string commandText = @"
                            SELECT be.Id, null as FarrowingId, be.BreederId, be.ProductionUnitId, be.EventDate, be.Parity, be.BatchId, be.isReal, be.Nature
                                 , be.LocalizationId
                                 , CAST(baw.WeanedAverageAge AS int) WeanedAverageAge, baw.Adopted, baw.Removed, baw.Dead, baw.WeanedBy, baw.WeanedTotalWeight, baw.OperatorThirdId
                                 , p.RegisterNo, p.EarTagNo
                                 , b.AdditionalNo, b.BreedId, b.SpecificNo
                                 , CASE WHEN sevnm1.Id IS NULL THEN 2 ELSE 3 END AS Number
                            FROM @tableProductionUnitIds pu 
                            INNER JOIN PO.Livestock l
                                ON l.DomainId = pu.DomainId AND l.ProductionUnitId = pu.Id 
                            INNER JOIN PO.BreedingEvent be
                                ON be.DomainId = l.DomainId AND be.BreederId = l.BreederId AND be.ProductionUnitId = l.ProductionUnitId
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                            INNER JOIN PO.ProductionUnitBreeder p
                                ON p.DomainId = l.DomainId AND p.ProductionUnitId = l.ProductionUnitId AND p.BreederId = l.BreederId
                            INNER JOIN PO.BreedingAdoptiveWeaning baw
                                ON be.DomainId = baw.DomainId AND be.Id = baw.BreedingEventId
                            LEFT JOIN PO.BreedingEvent sevnm1
	                            ON sevnm1.DomainId = be.DomainId AND sevnm1.BreederId = be.BreederId AND sevnm1.Parity = be.Parity AND sevnm1.Kind = be.Kind 
	                               AND sevnm1.Nature = be.Nature AND sevnm1.EventDate < be.EventDate
                            ";

                    // The production unit table drives the Livestock join, which in turn limits
                    // the breeders considered.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));

                    // Filtre sur la bande
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds)) {
                        // As in the natural loader, the optional joins are appended before the
                        // WHERE clause.
                        commandText += "INNER JOIN @tableBatchIds ba ON ba.DomainId = be.DomainId AND ba.Id = be.BatchId ";
                        
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds)) {
                        commandText += "INNER JOIN @tableLocalizationIds lo ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";

                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // Filtre sur le mode opérateur.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.OperatorThirdIds)) {
                        // Here the operator filter applies to the adoptive weaning row baw.
                        commandText += "INNER JOIN @tableOperatorThirdIds rt ON rt.DomainId = baw.DomainId AND rt.Id = baw.OperatorThirdId ";
                        
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OperatorThirdIds, "tableOperatorThirdIds"));
                    }

                    // Only weaning events of Adopted nature are kept, so natural and deleted
                    // weanings never appear in this list.
                    commandText += @"
                            WHERE be.Kind = '{0}'
                                AND be.Nature = '{1}' ";

                    // The date bounds are inclusive on the event date.
                    if (filter.DateFrom.HasValue) {
                        commandText += " AND be.EventDate >= @dateStart ";
                    }

                    if (filter.DateTo.HasValue) {
                        commandText += " AND be.EventDate <= @dateEnd ";
                    }

                    // Uses the same sow group restriction as the natural loader, tied to the outer
                    // production unit.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds)) {
                        commandText += @"
                                AND be.BreederId IN 
                                    (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs 
				                            ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = pu.DomainId AND grp.ProductionUnitId = pu.Id
		                            ) ";

                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    commandText += " ORDER BY be.ProductionUnitId, be.EventDate DESC, p.RegisterNo ";

                    // Only {0} and {1} appear in this text, so two arguments are enough: the
                    // weaning kind and the Adopted nature.
                    cmd.CommandText = string.Format(CultureInfo.CurrentCulture, commandText,
                                                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                                                    EnumHelper.GetDataValue(BreedingEventNature.Adopted));

                    // No domainId parameter is set because this query does not use @domainId.
                    cmd.SetParam("dateStart", filter.DateFrom);
                    cmd.SetParam("dateEnd", filter.DateTo);
                    using (DataAccessReaderResult DataReader = cmd.ExecuteReader()) {
                        if (result.IsSuccess) {
                            while (DataReader.Read()) {
                                LogBreedingWeaning logBreedingWeaning = CreateLogBreedingWeaningEntity(DataReader);
                                result.Value.Add(logBreedingWeaning);
                            }
                        }
                    }
                }
                
                // These event ids key both remark loads below.
                var ids = result.Value.Select(item => item.Id).ToList();

                var commentData = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.BreedingEvent, ids);
                result.Merge(commentData);

                // With no farrowing id available, piglet remarks for adoptive weanings are looked
                // up by the weaning event id itself.
                var pigletsCommentData = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Piglets, RemarkSubConceptKind.Weaning, ids);
                result.Merge(pigletsCommentData);

                if (result.IsSuccess) {
                    foreach (LogBreedingWeaning w in result.Value) {
                        // Commentaire du sevrage.
                        if (commentData.Value.ContainsKey(w.Id)) {
                            w.RemarkValues = commentData.Value[w.Id];
                        }

                        // Commentaire des porcelets.
                        if (pigletsCommentData.Value.ContainsKey(w.Id)) {
                            w.PigletsRemarkValues = pigletsCommentData.Value[w.Id];
                        }
                    }
                }
                // The session is completed only after the query and both remark loads succeeded.
                if (result.IsSuccess) {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion LoadLogBreedingAdoptiveWeanings
        #region LoadLogArtificialWeanings
        
        /// <summary>
        /// Charge la liste des sevrages artificials
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="filter">Filtre.</param>
        /// <returns>Objet BusinessResult, la valeur est une liste de LogBreedingWeaning.</returns>
        internal static BusinessResult<List<LogBreedingWeaning>> LoadLogArtificialWeanings(int domainId, FilterLogBreedingWeaning filter) {
            BusinessResult<List<LogBreedingWeaning>> result = new BusinessResult<List<LogBreedingWeaning>>();
            result.Value = new List<LogBreedingWeaning>();

            // Check rules.
            result.Merge(LogBreedingWeaningRule.CheckLogBreedingWeaningFilter(filter));
            if (!result.IsSuccess) {
                return result;
            }

            // Vérifie que les sevrages artificiels soient présents dans le Kind recherché.
            if (!EnumerableHelper.IsNullOrEmpty(filter.WeaningKinds) && !filter.WeaningKinds.Contains(BreedingWeaningKind.Artificial)) {
                return result;
            }
            
            // Pas de localisation, d'opérateur ni de groupe de truies pour le sevrage artificiel.
            if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) || !EnumerableHelper.IsNullOrEmpty(filter.OperatorThirdIds) || !EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds)) {
                return result;
            }
            
            using (PODataAccessSession session = new PODataAccessSession(result)) {
                using (DataAccessCommand cmd = session.CreateSqlCommand(string.Empty)) {
                    // The inner join to NursingRobot leaves out artificial weanings that have no
                    // matching robot. These rows have no breeder or parity columns, which is why
                    // they use their own factory.
                    string commandText = @"
                            SELECT aw.Id, aw.ProductionUnitId, aw.WeaningDate, aw.AdoptionDate, aw.BatchId
                                 , aw.WeanedAverageAge, aw.Adopted, aw.Removed, aw.Dead, aw.WeanedBy, aw.WeanedTotalWeight
                                 , n.Code
                            FROM @tableProductionUnitIds pu 
                                INNER JOIN PO.ArtificialWeaning aw
                                    ON aw.DomainId = pu.DomainId AND aw.ProductionUnitId = pu.Id
                                INNER JOIN PO.NursingRobot n
                                    ON n.DomainId = aw.DomainId AND n.Id = aw.NursingRobotId
                            ";

                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));

                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds)) {
                        // Filters on the batch only when batch ids are given.
                        commandText += "INNER JOIN @tableBatchIds ba ON ba.DomainId = aw.DomainId AND ba.Id = aw.BatchId ";
                        
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }
                    
                    // "WHERE 1=1" lets each optional date condition start with AND, whether or not
                    // the other one is present.
                    commandText += "WHERE 1=1 ";

                    if (filter.DateFrom.HasValue) {
                        commandText += "AND aw.WeaningDate >= @dateStart ";

                        // Unlike the other loaders, each date parameter is set only when its
                        // condition is added.
                        cmd.SetParam("dateStart", filter.DateFrom);
                    }
                    if (filter.DateTo.HasValue) {
                        commandText += "AND aw.WeaningDate <= @dateEnd ";

                        cmd.SetParam("dateEnd", filter.DateTo);
                    }

                    // The text has no placeholders, so it is used as built, without string.Format.
                    cmd.CommandText = commandText;
                    using (DataAccessReaderResult DataReader = cmd.ExecuteReader()) {
                        if (result.IsSuccess) {
                            while (DataReader.Read()) {
                                // Uses the artificial factory, which also gives each entity empty
                                // remark containers.
                                LogBreedingWeaning logBreedingWeaning = CreateLogArtificialWeaningEntity(DataReader);
                                result.Value.Add(logBreedingWeaning);
                            }
                        }
                    }
                }

                // No remarks are loaded for artificial weanings, so only the query's outcome
                // decides whether the session completes.
                if (result.IsSuccess) {
                    session.Complete();
                }
            }
            
            return result;
        }
        #endregion LoadLogArtificialWeanings
        #region Utilitaires
        
        /// <summary>
        /// Crée un objet LogBreedingWeaning à partir du lecteur en entrée.
        /// </summary>
        /// <param name="dataReader">Utilisé pour avoir les valeurs nécessaires pour remplir LogBreedingWeaning.</param>
        /// <returns>Un LogBreedingWeaning.</returns>
        internal static LogBreedingWeaning CreateLogBreedingWeaningEntity(DataAccessReaderResult dataReader) {
            // Serves both the natural/deleted and the adoptive queries. It therefore relies on
            // both queries selecting the same column aliases, including FarrowingId and Number.
            LogBreedingWeaning l = new LogBreedingWeaning();
            l.Id = dataReader.GetGuidValue("Id");

            // Only the Adopted, Natural and Deleted natures are mapped. Both calling queries
            // restrict Nature to these values, so WeaningKind is always set.
            BreedingEventNature breedingEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            switch (breedingEventNature) {
                case BreedingEventNature.Adopted:
                    l.WeaningKind = BreedingWeaningKind.Adoptive;
                    break;
                case BreedingEventNature.Natural:
                    l.WeaningKind = BreedingWeaningKind.Natural;
                    break;
                case BreedingEventNature.Deleted:
                    l.WeaningKind = BreedingWeaningKind.Deleted;
                    break;
            }
            // This is null for adoptive rows and set for natural and deleted rows.
            l.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");
            l.BreederId = dataReader.GetGuidValue("BreederId");
            l.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            l.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            l.RegisterNo = dataReader.GetStringValue("RegisterNo");
            l.SpecificNo = dataReader.GetStringValue("SpecificNo");
            l.EarTagNo = dataReader.GetStringValue("EarTagNo");
            l.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            l.WeaningDate = dataReader.GetValue<DateTime>("EventDate");
            l.Parity = dataReader.GetNullableValue<short>("Parity");
            // Natural weanings get null counts even though the query returns farrowing counts.
            // Deleted rows keep their farrowing's counts, and adoptive rows keep their own.
            if (l.WeaningKind == BreedingWeaningKind.Natural) {
                l.Adopted = null;
                l.Removed = null;
                l.Dead = null;
            }
            else {
                l.Adopted = dataReader.GetValue<short>("Adopted");
                l.Removed = dataReader.GetValue<short>("Removed");
                l.Dead = dataReader.GetValue<short>("Dead");
            }
            // These columns are read from BreedingWeaning for natural and deleted rows and from
            // BreedingAdoptiveWeaning for adoptive rows.
            l.WeanedBy = dataReader.GetValue<short>("WeanedBy");
            l.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");
            l.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            l.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            // Both queries deliver an int here: DATEDIFF returns int, and the adoptive query casts
            // its column.
            l.WeanedAverageAge = dataReader.GetNullableValue<int>("WeanedAverageAge");
            // WeaningNo takes the query's Number: null for natural, 1 for deleted, and 2 or 3 for
            // adoptive depending on whether an earlier adoptive weaning exists in the same parity.
            l.WeaningNo = dataReader.GetNullableValue<int>("Number");
            l.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return l;
        }

        /// <summary>
        /// Crée un objet LogBreedingWeaning à partir du lecteur en entrée.
        /// </summary>
        /// <param name="dataReader">Utilisé pour avoir les valeurs nécessaires pour remplir LogBreedingWeaning.</param>
        /// <returns>Un LogBreedingWeaning.</returns>
        internal static LogBreedingWeaning CreateLogArtificialWeaningEntity(DataAccessReaderResult dataReader) {
            // Builds an artificial entity with no breeder, parity, localization or operator. The
            // robot code and adoption date are set only here. The average age is read as short,
            // unlike the int read in the other factory.
            LogBreedingWeaning l = new LogBreedingWeaning { 
                Id = dataReader.GetGuidValue("Id"),
                WeaningKind = BreedingWeaningKind.Artificial,
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                NursingRobotCode = dataReader.GetStringValue("Code"),
                WeaningDate = dataReader.GetValue<DateTime>("WeaningDate"),
                AdoptionDate = dataReader.GetNullableValue<DateTime>("AdoptionDate"),
                Adopted = dataReader.GetValue<short>("Adopted"),
                Removed = dataReader.GetValue<short>("Removed"),
                Dead = dataReader.GetValue<short>("Dead"),
                WeanedBy = dataReader.GetValue<short>("WeanedBy"),
                WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge")
            };
            // The loader fetches no remarks for artificial weanings, so empty containers are set
            // here so that the remark properties are not null.
            l.RemarkValues = new RemarkValues();
            l.PigletsRemarkValues = new RemarkValues();
            return l;
        }
        #endregion Utilitaires
    }
}
