/*
 * Reads, writes and deletes treatment reports and their keyed information lines in the database,
 * returning a BusinessResult for each operation. Loads build a SELECT by hand: a fixed column list
 * joined to the treatment type and to two localized resource-string rows, plus an optional OUTER
 * APPLY/PIVOT that turns the requested information lines into one column each, named by their ids.
 * ConstructTreatmentReport then reads those columns back by the same ids, so the id list passed to
 * the SQL builders and to the row reader must match. Writes and deletes go through stored
 * procedures. Each operation opens its own DataAccessInternalSession and completes it only when
 * its result still reports success.
 */
namespace Lanlavik.Progiciel.Treatment
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.Data.SqlClient;
    using static Lanlavik.Progiciel.ToolsDbDescription;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text;
    using static Lanlavik.ToolsDbDescriptionBase;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Classe d'accès aux logs de traitements.
    /// </summary>
    public static class TreatmentReportAccessor
    {
        #region méthodes public

        /// <summary>
        /// Méthode Load d'un objet TreatmentReport
        /// </summary>
        /// <param name="treatmentReportTypeId">Identifiant du type de log / trace (= type de traitement).</param>
        /// <param name="treatmentReportId">Identifiant du log / trace.</param>
        /// <param name="treatmentReportInformationToLoad">Identifiants des informations à charger</param>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="language">Language</param>
        /// <param name="country">Country</param>
        /// <returns>Objet résultat.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "5")]
        public static BusinessResult<TreatmentReport> Load(int domainId, short treatmentReportTypeId, Guid treatmentReportId, string language, string country, Collection<string> treatmentReportInformationToLoad)
        {
            // The result object is handed to the session below, which reports into it; it is
            // checked after the read to decide whether to complete the session.
            BusinessResult<TreatmentReport> resultLoadTreatmentReport = new BusinessResult<TreatmentReport>();

            // Si vide, on charge tout
            Collection<string> linesIds = new Collection<string>();
            // The caller's ids are copied into a new collection, so the caller's instance is never
            // passed on. When none are given, linesIds stays empty, no PIVOT is generated and the
            // report comes back with an empty information list rather than every line.
            if (!EnumerableHelper.IsNullOrEmpty(treatmentReportInformationToLoad))
            {
                foreach (string lineId in treatmentReportInformationToLoad)
                {
                    linesIds.Add(lineId);
                }
            }

            // The statement is the shared SELECT/FROM/OUTER APPLY text followed by a WHERE that
            // matches one report by id, domain and type and restricts both resource-string joins
            // to the given language and country.
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultLoadTreatmentReport))
            using (DataAccessCommand command = session.CreateSqlCommand(GetSqlSelectTreatmentReport(linesIds) + BuildSqlSelectTreatmentReportWhereClause(language, country)))
            {
                // This binds the parameters named in the WHERE clause built on the line above, so
                // the two must keep using the same field descriptions.
                SetParamsSelectTreatmentInformationReport(command, domainId, treatmentReportId, treatmentReportTypeId);

                using (DataAccessReaderResult reader = command.ExecuteReader())
                {
                    // Only the first row is read. When nothing matches, Value is left as the
                    // result's default and no error is recorded.
                    if (reader.Read())
                    {
                        resultLoadTreatmentReport.Value = ConstructTreatmentReport(reader, linesIds);
                    }
                }

                // The session is completed only on success; a failure reported into the result
                // during the read leaves it uncompleted.
                if (resultLoadTreatmentReport.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultLoadTreatmentReport;
        }

        /// <summary>
        /// Loads the by query.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>Résultat de l'exécution.</returns>
        public static BusinessResult<Collection<TreatmentReport>> LoadByQuery(TreatmentReportFilter filter)
        {
            // A null information list means the load list is taken from the filter's information
            // criteria, if it has any.
            return LoadByQuery(filter, null);
        }

        /// <summary>
        /// Loads the by query.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="treatmentReportInformationToLoad">Identifiants des informations à charger</param>
        /// <returns>Résultat de l'exécution.</returns>
        public static BusinessResult<Collection<TreatmentReport>> LoadByQuery(TreatmentReportFilter filter, Collection<string> treatmentReportInformationToLoad)
        {
            // The filter is required, and so is a non-zero domain, because the WHERE clause always
            // starts with an equality on the domain parameter.
            Requires.NotNull(filter, "filter");
            if (filter.DomainId == 0)
            {
                throw new ArgumentException("DomainId has to be different from 0");
            }

            // Value is set to an empty collection up front, so a query with no matching rows
            // returns an empty collection rather than null.
            BusinessResult<Collection<TreatmentReport>> resultTreatmentReport = new BusinessResult<Collection<TreatmentReport>>();
            resultTreatmentReport.Value = new Collection<TreatmentReport>();

            // When the caller asks for no information columns but the filter has information
            // criteria, those criteria's ids become the columns to load. The PIVOT then creates
            // the T columns that the WHERE clause tests. If the caller passed an empty but
            // non-null collection, the ids are added to that same instance.
            if (EnumerableHelper.IsNullOrEmpty(treatmentReportInformationToLoad)
                && !EnumerableHelper.IsNullOrEmpty(filter.FilterTreatmentReportInformations))
            {
                if (treatmentReportInformationToLoad == null)
                {
                    treatmentReportInformationToLoad = new Collection<string>();
                }

                foreach (TreatmentReportInformation treatmentReportInformation in filter.FilterTreatmentReportInformations)
                {
                    treatmentReportInformationToLoad.Add(treatmentReportInformation.Id);
                }
            }

            // The SELECT is built from the load list and the WHERE clause from the filter, so
            // every T.[id] used in the WHERE must also be in the load list.
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultTreatmentReport))
            using (DataAccessCommand command = session.CreateSqlCommand(GetSqlSelectTreatmentReport(treatmentReportInformationToLoad) + BuildSqlSelectTreatmentReportByQueryWhereClause(filter)))
            {
                // Binds the domain and every unique-value filter whose property maps to a column.
                // Set and interval filters are written as literals in the WHERE clause and need no
                // parameter.
                SetParamsSelectTreatmentReportByQuery(command, filter);

                using (DataAccessReaderResult reader = command.ExecuteReader())
                {
                    // Every returned row becomes a report, and each report's information lines are
                    // read from the same pivoted columns.
                    while (reader.Read())
                    {
                        resultTreatmentReport.Value.Add(ConstructTreatmentReport(reader, treatmentReportInformationToLoad));
                    }
                }

                if (resultTreatmentReport.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultTreatmentReport;
        }

        /// <summary>
        /// Permet d'insérer une entité TreatmentReport et ses Informations dans la base.
        /// </summary>
        /// <param name="treatmentReport">TreatmentReport objet à insérer, il doit être rempli.</param>
        /// <returns>Résultat de l'exécution.</returns>
        public static BusinessResult Add(TreatmentReport treatmentReport)
        {
            // With no connection given, AddOrUpdateTreatmentReport creates a default one.
            return Add(treatmentReport, null);
        }

        /// <summary>
        /// Permet d'insérer une entité TreatmentReport et ses Informations dans la base avec un objet de connection spécifié (pour transaction).
        /// </summary>
        /// <param name="treatmentReport">TreatmentReport objet à insérer, il doit être rempli.</param>
        /// <param name="connect"> Objet de connection.</param>
        /// <returns>Résultat de l'exécution.</returns>
        internal static BusinessResult Add(TreatmentReport treatmentReport, ConnectBase connect)
        {
            Requires.NotNull(treatmentReport, "treatmentReport");
            
            // Add and Update share one path because the stored procedure used there both inserts
            // and updates.
            BusinessResult resultAdd = AddOrUpdateTreatmentReport(treatmentReport, connect);

            return resultAdd;
        }

        /// <summary>
        /// Update d'un objet TreatmentReport et ses Informations
        /// </summary>
        /// <param name="treatmentReport">Informations sur le traitement.</param>
        /// <returns>Business Result.</returns>
        public static BusinessResult Update(TreatmentReport treatmentReport)
        {
            Requires.NotNull(treatmentReport, "treatmentReport");

            BusinessResult resultAdd = AddOrUpdateTreatmentReport(treatmentReport, null);

            return resultAdd;
        }

        /// <summary>
        /// Fonction AddOrUpdateTreatmentReport
        /// </summary>
        /// <param name="treatmentReport">Informations sur le traitement.</param>
        /// <param name="connect">objet connect.</param>
        /// <returns>Business Result.</returns>
        private static BusinessResult AddOrUpdateTreatmentReport(TreatmentReport treatmentReport, ConnectBase connect)
        {
            // Both the header write and the information-line writes report into this one result,
            // and the session's completion depends on it.
            BusinessResult businessResult = new BusinessResult();
            // The caller's connection object lets the write join the caller's transaction. Without
            // one, a connection of undefined type is created here.
            if (connect == null)
            {
                connect = new ConnectBase(ConnectionType.undefined);
            }

            // TransactionScopeOption.Required joins an ambient transaction if there is one and
            // otherwise starts a new one, so the header and its information lines are written
            // under one scope.
            using (var session = new DataAccessInternalSession(connect, System.Transactions.TransactionScopeOption.Required, businessResult, ConnectionAccess.Sole))
            {
                // One stored-procedure call writes all header fields. TreatmentType must not be
                // null, because its Id is read here.
                using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportMAJ]"))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", treatmentReport.DomainId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentTypeId", treatmentReport.TreatmentType.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eId", treatmentReport.Id));
                    // The state is sent as a short. ConstructTreatmentReport reads it back as a
                    // byte before casting it to the enum, so values must fit both types.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentStateId", (short)treatmentReport.TreatmentState));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eStartDt", treatmentReport.StartDate));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eEndDt", treatmentReport.EndDate));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eTitle", treatmentReport.Title));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eFunctionalId", treatmentReport.FunctionalId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eGrouping", treatmentReport.Grouping));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eUserCode", treatmentReport.UserCode));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eComputerName", treatmentReport.ComputerName));
                    // Comment is held as a char array on the entity and is turned into a string
                    // for the parameter. ConstructTreatmentReport does the reverse with
                    // ToCharArray.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eComment", new string(treatmentReport.Comment)));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@eVersionApplication", treatmentReport.VersionApplication));
                    command.ExecuteNonQuery();
                }

                // Information lines are written only after the header call left the result
                // successful. Their result is merged back in, so a failure there also stops the
                // session below from completing.
                if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(treatmentReport.TreatmentReportInformations))
                {
                    businessResult.Merge(AddOrUpdateTreatmentReportInformations(treatmentReport.TreatmentReportInformations, treatmentReport.DomainId, treatmentReport.Id, treatmentReport.TreatmentType.Id));
                }

                // The outer session is completed only when both the header and every information
                // line succeeded.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Permet d'ajouter des Informations de log / trace d'un type de traitement dans la base.
        /// </summary>
        /// <param name="treatmentReportInformations">Informations de log / trace d'un type de traitement à ajouter, il doit être remplie.</param>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="treatmentReportId">Identifiant du log / trace.</param>
        /// <param name="treatmentTypeId">Identifiant du type de log / trace (= type de traitement).</param>
        /// <returns>Résultat de l'exécution.</returns>
        public static BusinessResult AddTreatmentReportInformations(
            Collection<TreatmentReportInformation> treatmentReportInformations,
            int domainId,
            Guid treatmentReportId,
            short treatmentTypeId)
        {
            Requires.NotNull(treatmentReportInformations, "treatmentReportInformations");

            BusinessResult businessResult = AddOrUpdateTreatmentReportInformations(treatmentReportInformations, domainId, treatmentReportId, treatmentTypeId);
            return businessResult;
        }

        /// <summary>
        /// Permet d'ajouter ou de remplacer des Informations de log / trace d'un type de traitement dans la base.
        /// </summary>
        /// <param name="treatmentReportInformations">Informations de log / trace d'un type de traitement à ajouter, il doit être remplie.</param>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="treatmentReportId">Identifiant du log / trace.</param>
        /// <param name="treatmentTypeId">Identifiant du type de log / trace (= type de traitement).</param>
        /// <returns>BusinessResult.</returns>
        private static BusinessResult AddOrUpdateTreatmentReportInformations(
            Collection<TreatmentReportInformation> treatmentReportInformations,
            int domainId,
            Guid treatmentReportId,
            short treatmentTypeId)
        {
            // Each line is written by its own stored-procedure call inside one session. The result
            // is checked before each call, so the loop stops at the first reported failure and the
            // session is not completed.
            BusinessResult resultAdd = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultAdd))
            {
                foreach (TreatmentReportInformation treatmentReportInformation in treatmentReportInformations)
                {
                    if (!resultAdd.IsSuccess)
                    {
                        break;
                    }

                    // The domain, type and report id are the same for every line; only the line's
                    // Id and Comment change. This ties every line to the one report.
                    using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportInformationMAJ]"))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", domainId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentTypeId", treatmentTypeId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentReportId", treatmentReportId));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eId", treatmentReportInformation.Id));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@eComment", treatmentReportInformation.Comment));

                        command.ExecuteNonQuery();
                    }                        
                }

                if (resultAdd.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultAdd;
        }

        /// <summary>
        /// Met à jour le commentaire Log.
        /// </summary>
        /// <param name="comment">le commentaire.</param>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="treatmentReportId">Identifiant du log / trace.</param>
        /// <param name="treatmentTypeId">Identifiant du type de log / trace (= type de traitement).</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult CompleteComment(
            char[] comment,
            int domainId,
            Guid treatmentReportId,
            short treatmentTypeId)
        {
            // Rewrites only the report's comment, identified by domain, type and id, without
            // touching the other header fields or the information lines.
            BusinessResult resultAdd = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultAdd))
            using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportUpdateComment]"))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter("@eDomainId", domainId));
                command.Parameters.Add(SqlParameterHelper.GetParameter("@eTreatmentTypeId", treatmentTypeId));
                command.Parameters.Add(SqlParameterHelper.GetParameter("@eId", treatmentReportId));
                // The char array is turned into a string here, the same way as in
                // AddOrUpdateTreatmentReport.
                command.Parameters.Add(SqlParameterHelper.GetParameter("@eComment", new string(comment)));

                command.ExecuteNonQuery();

                if (resultAdd.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultAdd;
        }

        /// <summary>
        /// Delete d'un traitement
        /// </summary>
        /// <param name="treatmentReportId">L'identifiant du log / trace.</param>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <returns>Le résultat d'execution</returns>
        public static BusinessResult DeleteTreatmentReport(int domainId, Guid treatmentReportId)
        {
            // Deletes one report by domain and id through a single stored-procedure call. The
            // session is completed only when the result reports success.
            BusinessResult resultBase = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultBase))
            using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportDeleteOne]"))
            {
                command.SetParam("@eDomaineId", domainId);
                command.SetParam("@eTreatmentReportId", treatmentReportId);

                command.ExecuteNonQuery();

                if (resultBase.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultBase;
        }

        /// <summary>
        /// Delete d'un ou plusieurs traitements
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="grouping">The grouping.</param>
        /// <param name="treatmentReportTypeIds">les identifiant des traitements à supprimer.</param>
        /// <returns>Le résultat d'execution</returns>
        public static BusinessResult DeleteTreatmentReports(int domainId, string grouping, IEnumerable<short> treatmentReportTypeIds)
        {
            // Deletes reports by domain, grouping and a list of type ids in one stored-procedure
            // call.
            BusinessResult resultBase = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultBase))
            using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportDeleteGrouping]"))
            {
                command.SetParam("@eDomainId", domainId);
                command.SetParam("@eGrouping", grouping);
                // The type ids are joined into one comma-separated string; for example {1, 5, 12}
                // is sent as "1,5,12". An empty sequence is sent as an empty string.
                command.SetParam("@eTreatmentTypeIdList", string.Join(",", treatmentReportTypeIds));

                command.ExecuteNonQuery();

                if (resultBase.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultBase;
        }

        /// <summary>
        /// Delete d'un ou plusieurs traitements
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="treatmentReportIds">les identifiants des traitements à supprimer.</param>
        /// <returns>Le résultat d'execution</returns>
        public static BusinessResult DeleteTreatmentReports(int domainId, IEnumerable<Guid> treatmentReportIds)
        {
            Requires.NotNull(treatmentReportIds, "treatmentReportIds");
            // All ids go into a single table parameter, so every report in the list is deleted by
            // one stored-procedure call.
            BusinessResult resultBase = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultBase))
            {
                // Each row of the table parameter pairs the one domain id with a report id.
                DataAccessTableParameterDomainGuid parameterTable = new DataAccessTableParameterDomainGuid("etTraitmentReportID");
                foreach (Guid treatmentReportId in treatmentReportIds)
                {
                    parameterTable.AddLine(domainId, treatmentReportId);
                }

                using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportDeleteList]"))
                {
                    // The table parameter is built in full before the command is created, and is
                    // added as its only parameter.
                    command.Parameters.Add(parameterTable.CreateSqlParameter());
                    command.ExecuteNonQuery();
                }

                if (resultBase.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultBase;
        }

        /// <summary>
        /// Delete d'un ou plusieurs traitements
        /// </summary>
        /// <param name="treatmentReportIds">les identifiants des traitements à supprimer.</param>
        /// <returns>Le résultat d'execution</returns>
        public static BusinessResult DeleteTreatmentReports(Dictionary<int, IEnumerable<Guid>> treatmentReportIds)
        {
            Requires.NotNull(treatmentReportIds, "treatmentReportIds");
            BusinessResult resultBase = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultBase))
            {
                // Same table parameter and stored procedure as the overload above, but each
                // dictionary key supplies the domain for its ids. For example, {1: [g1, g2], 2:
                // [g3]} gives the three rows (1, g1), (1, g2) and (2, g3).
                DataAccessTableParameterDomainGuid parameterTable = new DataAccessTableParameterDomainGuid("etTraitmentReportID");
                foreach (KeyValuePair<int, IEnumerable<Guid>> domaintreatmentSituationLinesIds in treatmentReportIds)
                {
                    foreach (Guid treatmentReportId in domaintreatmentSituationLinesIds.Value)
                    {
                        parameterTable.AddLine(domaintreatmentSituationLinesIds.Key, treatmentReportId);
                    }
                }

                // All domains go to the database in one call, so the deletion across several
                // domains is covered by one session completion.
                using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportDeleteList]"))
                {
                    command.Parameters.Add(parameterTable.CreateSqlParameter());
                    command.ExecuteNonQuery();
                }

                if (resultBase.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultBase;
        }

        /// <summary>
        /// Permet de supprimer des Informations de log / trace d'un type de traitement en base.
        /// </summary>
        /// <param name="treatmentReportInformationIds">Liste des Identifiants des Informations de log / trace d'un type de traitement à supprimer.</param>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="treatmentReportId">Identifiant du log / trace.</param>
        /// <param name="treatmentReportTypeId">Identifiant du type de log / trace (= type de traitement).</param>
        /// <returns>Résultat de l'exécution.</returns>
        public static BusinessResult DeleteTreatmentReportInformations(Collection<string> treatmentReportInformationIds, int domainId, Guid treatmentReportId, short treatmentReportTypeId)
        {
            // Deletes the listed information lines of one report, one stored-procedure call per
            // id, stopping at the first reported failure. An empty list runs no command and
            // completes the session.
            Requires.NotNull(treatmentReportInformationIds, "treatmentReportInformationIds");
            
            BusinessResult resultAdd = new BusinessResult();
            using (DataAccessInternalSession session = new DataAccessInternalSession(resultAdd))
            {
                foreach (string treatmentReportInformationId in treatmentReportInformationIds)
                {
                    if (!resultAdd.IsSuccess)
                    {
                        break;
                    }

                    using (DataAccessCommand command = session.CreateStoredProcCommand("[IP].[PSTreatmentReportInformationDelete]"))
                    {
                        command.SetParam("@eDomainId", domainId);
                        // The type id is widened to int here, as in
                        // SetParamsSelectTreatmentInformationReport;
                        // AddOrUpdateTreatmentReportInformations passes it as a short.
                        command.SetParam("@eTreatmentTypeId", (int)treatmentReportTypeId);
                        command.SetParam("@eTreatmentReportId", treatmentReportId);
                        command.SetParam("@eId", treatmentReportInformationId);

                        command.ExecuteNonQuery();
                    }
                }

                if (resultAdd.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultAdd;
        }

        #endregion

        #region méthode internes

        /// <summary>
        /// Méthode ConstructTreatmentReport
        /// </summary>
        /// <param name="reader">Objet lecteur contenant des données</param>
        /// <param name="treatmentReportInformationToLoad">Les ids des informations à charger</param>
        /// <returns>Un objet TreatmentReport</returns>
        internal static TreatmentReport ConstructTreatmentReport(DataAccessReaderResult reader, Collection<string> treatmentReportInformationToLoad)
        {
            // Builds one report from the current reader row. TreatmentType and the information
            // list are created first so that neither is ever null, even when no information is
            // requested.
            TreatmentReport treatmentReport = new TreatmentReport();
            treatmentReport.TreatmentType = new TreatmentType();
            treatmentReport.TreatmentReportInformations = new Collection<TreatmentReportInformation>();

            // The default passed for Id and DomainId is the value from the new object, which is
            // used when the column gives no value.
            treatmentReport.Id = reader.GetValue(IP.TreatmentReport.Id, treatmentReport.Id);
            treatmentReport.DomainId = reader.GetValue(IP.TreatmentReport.DomainId, treatmentReport.DomainId);
            // The state column is read as a byte and cast to TreatmentState, which matches the
            // short sent on write only while values stay within a byte.
            treatmentReport.TreatmentState = (TreatmentState)reader.GetValue<byte>(IP.TreatmentReport.TreatmentStateId);
            treatmentReport.StartDate = reader.GetValue<DateTime>(IP.TreatmentReport.StartDate);
            // EndDate and FunctionalId are read as nullable. Text fields fall back to an empty
            // string, so Title, Grouping and the others are never null after a load.
            treatmentReport.EndDate = reader.GetNullableValue<DateTime>(IP.TreatmentReport.EndDate);
            treatmentReport.Title = reader.GetValue(IP.TreatmentReport.Title, string.Empty);
            treatmentReport.FunctionalId = reader.GetNullableValue<Guid>(IP.TreatmentReport.FunctionalId);
            treatmentReport.Grouping = reader.GetValue(IP.TreatmentReport.Grouping, string.Empty);
            treatmentReport.UserCode = reader.GetValue(IP.TreatmentReport.UserCode, string.Empty);
            treatmentReport.ComputerName = reader.GetValue(IP.TreatmentReport.ComputerName, string.Empty);
            treatmentReport.VersionApplication = reader.GetValue(IP.TreatmentReport.VersionApplication, string.Empty);
            
            // The comment is stored as text and kept on the entity as a char array; an absent
            // value becomes an empty array.
            treatmentReport.Comment = reader.GetValue(IP.TreatmentReport.Comment, string.Empty).ToCharArray();
            
            treatmentReport.TreatmentType.Id = reader.GetValue<short>(IP.TreatmentReport.TreatmentTypeId);
            // These four names are the column aliases given in GetSqlSelectTreatmentReport, so
            // renaming an alias there requires the same change here.
            treatmentReport.TreatmentType.TreatmentTypeKey = reader.GetStringValue("Type.ResourceId");
            treatmentReport.TreatmentType.TreatmentTypeValue = reader.GetStringValue("Type.Text");
            treatmentReport.TreatmentType.TreatmentApplicationKey = reader.GetStringValue("Application.ResourceId");
            treatmentReport.TreatmentType.TreatmentApplicationValue = reader.GetStringValue("Application.Text");

            // Each requested id is read back as a column of that exact name, the pivoted column
            // created by the OUTER APPLY. A report without that line gets an information entry
            // whose Comment is whatever the reader returns for a null column.
            if (!EnumerableHelper.IsNullOrEmpty(treatmentReportInformationToLoad))
            {
                foreach (string lineId in treatmentReportInformationToLoad)
                {
                    TreatmentReportInformation treatmentReportInformations = new TreatmentReportInformation
                    {
                        Id = lineId,
                        Comment = reader.GetStringValue(lineId)
                    };

                    treatmentReport.TreatmentReportInformations.Add(treatmentReportInformations);
                }
            }

            return treatmentReport;
        }

        /// <summary>
        /// Méthode GetSqlSelectTreatmentReport
        /// </summary>
        /// <param name="treatmentReportInformationToLoad">Les identifiants des informations à charger.</param>
        /// <returns>Une requête SQL</returns>
        private static string GetSqlSelectTreatmentReport(Collection<string> treatmentReportInformationToLoad)
        {
            // The query is built in three parts: the column list, the joins, then the optional
            // pivot. Callers append the WHERE clause after it.
            StringBuilder sqlQuery = new StringBuilder();
            // Placeholder {16} sits out of order so that VersionApplication comes right after the
            // state column. The information columns from
            // GetSelectClauseFieldsTreatmentReportInformations are appended with a leading comma,
            // for example ", [A],[B]" as ",[A],[B]" after 'Type.Text'.
            sqlQuery.AppendFormat(
                CultureInfo.CurrentCulture,
                "SELECT {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {16}, \r\n                {12} as 'Application.ResourceId', {13} as 'Application.Text', \r\n                {14} as 'Type.ResourceId', {15} as 'Type.Text'" + GetSelectClauseFieldsTreatmentReportInformations(treatmentReportInformationToLoad, true),
                IP.TreatmentReport.DomainId.SqlName,
                IP.TreatmentReport.Id.SqlName,
                IP.TreatmentReport.StartDate.SqlName,
                IP.TreatmentReport.EndDate.SqlName,
                IP.TreatmentReport.Title.SqlName,
                IP.TreatmentReport.FunctionalId.SqlName,
                IP.TreatmentReport.Grouping.SqlName,
                IP.TreatmentReport.UserCode.SqlName,
                IP.TreatmentReport.ComputerName.SqlName,
                IP.TreatmentReport.Comment.SqlName,
                IP.TreatmentReport.TreatmentTypeId.SqlName,
                IP.TreatmentReport.TreatmentStateId.SqlName,
                "Application." + IW.ResourceString.ResourceId.Name,
                "Application." + IW.ResourceString.Text.Name,
                "Type." + IW.ResourceString.ResourceId.Name,
                "Type." + IW.ResourceString.Text.Name,
                IP.TreatmentReport.VersionApplication.SqlName);

            // ResourceString is joined twice, under the aliases Application and Type: once through
            // the type's application resource id and once through its type resource id. The WHERE
            // clauses and the reader refer to these aliases.
            sqlQuery.AppendFormat(
                CultureInfo.CurrentCulture,
                " FROM {0} JOIN {1} ON {2} = {3} JOIN {4} Application ON Application.{5} = {6} JOIN {7} Type ON Type.{8} = {9}",
                IP.TreatmentReport.SqlName,
                IP.TreatmentType.SqlName,
                IP.TreatmentType.Id.SqlName,
                IP.TreatmentReport.TreatmentTypeId.SqlName,
                IW.ResourceString.SqlName,
                IW.ResourceString.ResourceId.Name, 
                IP.TreatmentType.ResourceIdApplication.SqlName,
                IW.ResourceString.SqlName,
                IW.ResourceString.ResourceId.Name,
                IP.TreatmentType.ResourceIdType.SqlName);

            // The pivot is added only when information ids are requested; otherwise the SELECT
            // list has no information columns either, so the two stay consistent.
            if (!EnumerableHelper.IsNullOrEmpty(treatmentReportInformationToLoad))
            {
                // For each report, the inner query takes its information rows (matched on domain,
                // report id and type), and PIVOT with MAX(comment) turns them into one row with a
                // column per requested id. OUTER APPLY keeps reports that have none of those rows,
                // with null columns. The result is aliased T for the WHERE clause.
                sqlQuery.AppendFormat(
                    CultureInfo.CurrentCulture,
                    " OUTER APPLY (SELECT " + GetSelectClauseFieldsTreatmentReportInformations(treatmentReportInformationToLoad, false) + " FROM ( SELECT {0} as 'comment', {1} as 'id' FROM {2} WHERE {3} = {4} AND {5} = {6} AND {7} = {8}) AS SourceTable PIVOT( MAX(comment) FOR id IN (" + GetSelectClauseFieldsTreatmentReportInformations(treatmentReportInformationToLoad, false) + ")) AS PivotTable) T",
                    IP.TreatmentReportInformation.Comment.SqlName,
                    IP.TreatmentReportInformation.Id.SqlName,
                    IP.TreatmentReportInformation.SqlName,
                    IP.TreatmentReportInformation.DomainId.SqlName,
                    IP.TreatmentReport.DomainId.SqlName,
                    IP.TreatmentReportInformation.TreatmentReportId.SqlName,
                    IP.TreatmentReport.Id.SqlName,
                    IP.TreatmentReportInformation.TreatmentTypeId.SqlName,
                    IP.TreatmentReport.TreatmentTypeId.SqlName);
            }

            return sqlQuery.ToString();
        }

        /// <summary>
        /// Permet d'initialiser les paramètres d'un Select TreatmentReport By Query.
        /// </summary>
        /// <param name="command">Obligatoire.</param>
        /// <param name="filter">Obligatoire.</param>
        private static void SetParamsSelectTreatmentReportByQuery(DataAccessCommand command, TreatmentReportFilter filter)
        {
            // Both arguments are checked even though LoadByQuery has already validated the filter,
            // because this method can be called on its own.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // The domain parameter is always bound, to match the WHERE clause, which always starts
            // with the domain condition.
            command.SetParam(IP.TreatmentReport.DomainId, filter.DomainId);

            object value = null;
            DataAccessFieldDescription dbDescription = null;
            // Keys that map to no column are skipped, mirroring FilterOnUniqueValue. A parameter
            // is also bound for keys whose value is null, even though that condition is written as
            // IS NULL and never uses it.
            foreach (TreatmentReportProperty filterValueKey in filter.FiltersValues.Keys)
            {
                dbDescription = GetFieldCorrespondingToEnumTreatmentReportProperty(filterValueKey);
                if (dbDescription != null && filter.FiltersValues.TryGetValue(filterValueKey, out value))
                {
                    command.SetParam(dbDescription, value);
                }
            }
        }

        /// <summary>
        /// Construction de la condition du The Select treatment Situation rapports by query.
        /// </summary>
        /// <param name="language">Language</param>
        /// <param name="country">Country</param>
        /// <returns>Condition du The Select treatment Situation rapports by query.</returns>
        private static string BuildSqlSelectTreatmentReportWhereClause(string language, string country)
        {
            // Id, domain and type are bound parameters. Language and country are placed between
            // quotes as literals, with apostrophes doubled, and are applied to both the Type and
            // Application resource joins. Placeholders {6} to {9} are used twice each.
            return new StringBuilder().AppendFormat(
                CultureInfo.CurrentCulture,
                " WHERE {0} = {1} AND {2} = {3} AND {4} = {5} \r\n                        AND Type.{6} = '{7}' AND Type.{8} = '{9}' \r\n                        AND Application.{6} = '{7}' AND Application.{8} = '{9}'",
                IP.TreatmentReport.Id.SqlName,
                IP.TreatmentReport.Id.ParameterName,
                IP.TreatmentReport.DomainId.SqlName,
                IP.TreatmentReport.DomainId.ParameterName,
                IP.TreatmentReport.TreatmentTypeId.SqlName,
                IP.TreatmentReport.TreatmentTypeId.ParameterName,
                IW.ResourceString.LanguageId.Name,
                EscapeSqlLiteral(language),
                IW.ResourceString.CountryId.Name,
                EscapeSqlLiteral(country)).ToString();
        }

        /// <summary>
        /// Get the correct TreatmentReportDbDescription field accordingly to the TreatmentReportProperty
        /// </summary>
        /// <param name="property">Enum value pointing on an enum of db property of a TreatmentReport</param>
        /// <returns>The DbDescription</returns>
        private static DataAccessFieldDescription GetFieldCorrespondingToEnumTreatmentReportProperty(TreatmentReportProperty property)
        {
            // Maps a filter property to its report column. Any property not listed, such as one
            // without a case here, gives null, and every caller skips a null field. The domain is
            // not mapped because it is always filtered separately.
            var treatmentReportDbDescription = IP.TreatmentReport;
            DataAccessFieldDescription field = null;

            switch (property)
            {
                case TreatmentReportProperty.ComputerName:
                    field = treatmentReportDbDescription.ComputerName;
                    break;
                case TreatmentReportProperty.EndDT:
                    field = treatmentReportDbDescription.EndDate;
                    break;
                case TreatmentReportProperty.FunctionalId:
                    field = treatmentReportDbDescription.FunctionalId;
                    break;
                case TreatmentReportProperty.Grouping:
                    field = treatmentReportDbDescription.Grouping;
                    break;
                case TreatmentReportProperty.StartDT:
                    field = treatmentReportDbDescription.StartDate;
                    break;
                case TreatmentReportProperty.Title:
                    field = treatmentReportDbDescription.Title;
                    break;
                case TreatmentReportProperty.TreatmentState:
                    field = treatmentReportDbDescription.TreatmentStateId;
                    break;
                case TreatmentReportProperty.UserCode:
                    field = treatmentReportDbDescription.UserCode;
                    break;
                case TreatmentReportProperty.TreatmentTypeId:
                    field = treatmentReportDbDescription.TreatmentTypeId;
                    break;
                case TreatmentReportProperty.VersionApplication:
                    field = treatmentReportDbDescription.VersionApplication;
                    break;
            }

            return field;
        }

        /// <summary>
        /// Construction de la condition du The Select TreatmentReport By Query.
        /// </summary>
        /// <param name="filter">Critères de recherche.</param>
        /// <returns>Condition de la requête.</returns>
        private static string BuildSqlSelectTreatmentReportByQueryWhereClause(TreatmentReportFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The domain equality always comes first, so every condition that follows can start
            // with " AND".
            StringBuilder whereClause = new StringBuilder();
            var treatmentReportDbDescription = IP.TreatmentReport;
            whereClause.AppendFormat(
              CultureInfo.CurrentCulture,
              " WHERE {0} = {1}",
              treatmentReportDbDescription.DomainId.SqlName,
              treatmentReportDbDescription.DomainId.ParameterName);

            // The three filter kinds are appended in a fixed order: single values, then sets, then
            // date intervals. Each helper returns the same builder it was given.
            whereClause = FilterOnUniqueValue(filter, whereClause);
            whereClause = FilterOnSetOfValues(filter, whereClause);
            whereClause = FilterOnIntervalOfDates(filter, whereClause);

            // Les critères sur les lignes "Informations des rapports de Log".
            if (!EnumerableHelper.IsNullOrEmpty(filter.FilterTreatmentReportInformations))
            {
                // Information criteria test the pivoted T columns. They only resolve when
                // LoadByQuery has placed the same ids in the load list.
                foreach (TreatmentReportInformation treatmentReportInformation in filter.FilterTreatmentReportInformations)
                {
                    // A non-null comment is compared as a quoted literal with apostrophes doubled,
                    // and the column name is bracketed.
                    if (treatmentReportInformation.Comment != null)
                    {
                        whereClause.AppendFormat(
                            CultureInfo.CurrentCulture,
                            " AND T.{0} = {1}",
                            QuoteSqlIdentifier(treatmentReportInformation.Id),
                            "'" + EscapeSqlLiteral(treatmentReportInformation.Comment) + "'");
                    }
                    else
                    {
                        // A null comment matches reports that lack that information line, because
                        // OUTER APPLY leaves the pivoted column null for them.
                        whereClause.AppendFormat(
                            CultureInfo.CurrentCulture,
                            " AND T.{0} IS NULL",
                            QuoteSqlIdentifier(treatmentReportInformation.Id));
                    }
                }
            }

            return whereClause.ToString();
        }

        /// <summary>
        /// Filters the on unique value.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <returns>StringBuilder.</returns>
        private static StringBuilder FilterOnUniqueValue(TreatmentReportFilter filter, StringBuilder whereClause)
        {
            // Turns each entry of FiltersValues that maps to a column into one condition. Null
            // gives IS NULL, a DateTime gives a same-day match and any other value gives an
            // equality on the field's parameter.
            object filterValue = null;
            DataAccessFieldDescription dbDescription = null;
            // The condition text is passed to AppendFormat as the format string with no arguments,
            // so it is appended through formatting rather than copied raw.
            foreach (TreatmentReportProperty filterValueKey in filter.FiltersValues.Keys)
            {
                dbDescription = GetFieldCorrespondingToEnumTreatmentReportProperty(filterValueKey);
                if (dbDescription != null && filter.FiltersValues.TryGetValue(filterValueKey, out filterValue))
                {
                    whereClause.AppendFormat(
                    CultureInfo.CurrentCulture,
                    AddConditionToLoadReportByQueryWhereClause(dbDescription, filterValue));
                }
            }

            return whereClause;
        }

        /// <summary>
        /// Filters the on set of values.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <returns>StringBuilder.</returns>
        private static StringBuilder FilterOnSetOfValues(TreatmentReportFilter filter, StringBuilder whereClause)
        {
            DataAccessFieldDescription dbDescription = null;
            IEnumerable<object> informations = null;
            // Each entry of SetOfFiltersValues becomes an IN list of quoted literals. Its value is
            // typed as a sequence, so it always reaches the set branch of
            // AddConditionToLoadReportByQueryWhereClause.
            foreach (TreatmentReportProperty setInformations in filter.SetOfFiltersValues.Keys)
            {
                dbDescription = GetFieldCorrespondingToEnumTreatmentReportProperty(setInformations);
                if (dbDescription != null && filter.SetOfFiltersValues.TryGetValue(setInformations, out informations))
                {
                    whereClause.AppendFormat(
                          CultureInfo.CurrentCulture,
                          AddConditionToLoadReportByQueryWhereClause(dbDescription, informations));
                }
            }

            return whereClause;
        }
        
        /// <summary>
        /// Filters the on interval of dates.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <returns>StringBuilder.</returns>
        private static StringBuilder FilterOnIntervalOfDates(TreatmentReportFilter filter, StringBuilder whereClause)
        {
            DataAccessFieldDescription dbDescription = null;
            TreatmentReportFilterDateInterval dateInterval = null;
            // Each entry of DateIntervalFiltersValues becomes a BETWEEN over the interval's start
            // and end, written as literals, so no parameter is bound for it.
            foreach (TreatmentReportProperty dateIntervalProperty in filter.DateIntervalFiltersValues.Keys)
            {
                dbDescription = GetFieldCorrespondingToEnumTreatmentReportProperty(dateIntervalProperty);
                if (dbDescription != null && filter.DateIntervalFiltersValues.TryGetValue(dateIntervalProperty, out dateInterval))
                {
                    whereClause.AppendFormat(
                          CultureInfo.CurrentCulture,
                          AddConditionToLoadReportByQueryWhereClause(dbDescription, dateInterval));
                }
            }

            return whereClause;
        }

        /// <summary>
        /// Adds the condition to load report by query where clause.
        /// </summary>
        /// <param name="FieldName">Name of the field.</param>
        /// <param name="value">The value.</param>
        /// <returns>String added to the where clause.</returns>
        private static string AddConditionToLoadReportByQueryWhereClause(DataAccessFieldDescription FieldName, object value)
        {
            // Returns one " AND ..." fragment and picks the case from the runtime type of value.
            // Sequences are tested before the date interval; any remaining type falls through to a
            // parameter equality.
            StringBuilder whereClause = new StringBuilder();
            // A null value becomes IS NULL on the column, whatever dictionary it came from.
            if (value == null)
            {
                whereClause.AppendFormat(CultureInfo.CurrentCulture, " AND {0} IS NULL", FieldName.SqlName);
            }
            //// Cas date = seulement partie date (pas date et heure)
            else if (value is DateTime)
            {
                // DATEDIFF in days equals 0 when the column and the parameter fall on the same
                // calendar day, so a stored value at any hour of that day matches a parameter with
                // no time part.
                whereClause.AppendFormat(CultureInfo.CurrentCulture, " AND DATEDIFF(DAY,{0},{1}) = 0", FieldName.SqlName, FieldName.ParameterName);
            }
            else
            {
                // Strings are not IEnumerable<object>, so a plain string value skips this branch
                // and becomes an equality.
                IEnumerable<object> valueArray = value as IEnumerable<object>;

                // cas d'un ensemble
                if (valueArray != null)
                {
                    // Each item is converted with the current culture, escaped and quoted. The
                    // closing parenthesis is written after the item equal to Last(); for example,
                    // items 1 and 2 give " AND col IN ('1','2')".
                    whereClause.AppendFormat(CultureInfo.CurrentCulture, " AND {0} IN (", FieldName.SqlName);
                    foreach (object valueItem in valueArray)
                    {
                        // The item is compared with Last() by reference, and Last() re-enumerates
                        // the sequence on each pass.
                        if (valueItem != valueArray.Last())
                        {
                            whereClause.AppendFormat(CultureInfo.CurrentCulture, "'{0}',", EscapeSqlLiteral(Convert.ToString(valueItem, CultureInfo.CurrentCulture)));
                        }
                        else
                        {
                            whereClause.AppendFormat(CultureInfo.CurrentCulture, "'{0}')", EscapeSqlLiteral(Convert.ToString(valueItem, CultureInfo.CurrentCulture)));
                        }
                    }
                }
                else
                {
                    // An interval becomes an inclusive BETWEEN. Both ends are formatted
                    // "yyyy-MM-dd HH:mm:ss", so they compare to the second.
                    TreatmentReportFilterDateInterval dateInterval = value as TreatmentReportFilterDateInterval;
                    if (dateInterval != null)
                    {
                        whereClause.AppendFormat(CultureInfo.CurrentCulture, " AND {0} BETWEEN '{1}' AND '{2}'", FieldName.SqlName, dateInterval.StartDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture), dateInterval.EndDT.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.CurrentCulture));
                    }
                    else
                    {
                        // The remaining case is an equality with the field's parameter, which
                        // SetParamsSelectTreatmentReportByQuery binds from the same FiltersValues
                        // entry.
                        whereClause.AppendFormat(CultureInfo.CurrentCulture, " AND {0} = {1}", FieldName.SqlName, FieldName.ParameterName);
                    }
                }
            }

            return whereClause.ToString();
        }

        /// <summary>
        /// Méthode SetParamsSelectTreatmentInformationReport
        /// </summary>
        /// <param name="command">Commande à compléter</param>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="treatmentReportId">Le log / trace à charger</param>
        /// <param name="treatmentReportTypeId">Le type de log / trace à charger</param>
        private static void SetParamsSelectTreatmentInformationReport(DataAccessCommand command, int domainId, Guid treatmentReportId, short treatmentReportTypeId)
        {
            // Binds the three parameters used by BuildSqlSelectTreatmentReportWhereClause, plus
            // three more declared from the TreatmentReportInformation descriptions.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // The type id is widened to int for both type parameters.
            command.SetParam(IP.TreatmentReport.DomainId, domainId);
            command.SetParam(IP.TreatmentReport.TreatmentTypeId, (int)treatmentReportTypeId);
            command.SetParam(IP.TreatmentReport.Id, treatmentReportId);
            command.SetParam(IP.TreatmentReportInformation.DomainId, domainId);
            command.SetParam(IP.TreatmentReportInformation.Id, treatmentReportId);
            command.SetParam(IP.TreatmentReportInformation.TreatmentTypeId, (int)treatmentReportTypeId);
        }

        /// <summary>
        /// Gets the treatment report information ids.
        /// </summary>
        /// <param name="treatmentReportInformationIds">The treatment report information ids.</param>
        /// <param name="isPrecedeByComma">if set to <c>true</c> [is precede by comma].</param>
        /// <returns>String of treatmentreport information to request separated by space "," space</returns>
        private static string GetSelectClauseFieldsTreatmentReportInformations(Collection<string> treatmentReportInformationIds, bool isPrecedeByComma)
        {
            // Produces the bracketed, comma-separated id list used in the outer SELECT and twice
            // in the pivot. For ids A and B it gives ",[A],[B]" with a leading comma and "[A],[B]"
            // without one. Null or empty input gives an empty string.
            string selectClauseFieldsTreatmentReportInformations = string.Empty;
            if (EnumerableHelper.IsNullOrEmpty(treatmentReportInformationIds))
            {
                return selectClauseFieldsTreatmentReportInformations;
            }

            // The leading comma is only wanted when the list follows other columns in the outer
            // SELECT, not inside the pivot's SELECT or IN list.
            if (isPrecedeByComma)
            {
                selectClauseFieldsTreatmentReportInformations += ",";
            }

            // Every id is followed by a comma; the one after the last id is removed below.
            foreach (string treatmenreportinfoId in treatmentReportInformationIds)
            {
                selectClauseFieldsTreatmentReportInformations += QuoteSqlIdentifier(treatmenreportinfoId) + ",";
            }

            // This drops the last character, which is always the trailing comma left by the loop,
            // since the method returned early when the list was empty.
            selectClauseFieldsTreatmentReportInformations = selectClauseFieldsTreatmentReportInformations.Remove(selectClauseFieldsTreatmentReportInformations.Length - 1, 1);

            return selectClauseFieldsTreatmentReportInformations;
        }

        /// <summary>
        /// Échappe une valeur littérale insérée entre apostrophes dans une requête SQL.
        /// </summary>
        /// <param name="value">La valeur.</param>
        /// <returns>La valeur échappée.</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each apostrophe so that the value stays inside the surrounding quotes; for
            // example it's becomes it''s. Null is returned as null, which AppendFormat writes as
            // nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Encadre un identifiant de colonne entre crochets en échappant son contenu.
        /// </summary>
        /// <param name="identifier">L'identifiant.</param>
        /// <returns>L'identifiant encadré.</returns>
        private static string QuoteSqlIdentifier(string identifier)
        {
            // Doubling each closing bracket keeps the name inside one bracketed identifier; for
            // example a]b becomes [a]]b]. A null identifier becomes [].
            return "[" + (identifier ?? string.Empty).Replace("]", "]]") + "]";
        }
        #endregion
    }
}
