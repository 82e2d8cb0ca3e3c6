/*
 * Reads and writes maintenance planning rows in SQL Server through DataAccessInternalSession. Each
 * method creates a result object, hands it to its session, and calls session.Complete only when
 * that result still reports success. Reads format table and column names from
 * ToolsDbDescriptionBase.IW.MaintenancePlanning into placeholders, bind values as parameters, and
 * map each row to a MaintenancePlanning, casting the stored integers back to MaintenanceState and
 * MaintenanceType. Inserts and updates go through one stored procedure. UpdateMaintenanceState
 * chains a lookup by id and a write inside one outer session, passing null connections to both.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.Maintenance;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Maintenance
{
    /// <summary>
    /// Holds no state: every method builds its own session and result, so calls share nothing but
    /// the database.
    /// </summary>
    internal static class MaintenancePlanningAccessor
    {
        #region Methodes publiques

        /// <summary>
        /// Reports whether a table named MaintenancePlanning exists in the connected database; the
        /// caller must open the connection first, as MaintenancePlanningHelper does.
        /// </summary>
        public static BusinessResult<bool> IsMaintenanceSupported(ConnectBase connection)
        {
            var result = new BusinessResult<bool>();
            // Assigned on both branches below, but copied into result.Value only on success, so on
            // failure Value keeps the bool default, false.
            bool exist;

            // Définition d'un session d'accès aux données SQL
            using (var session = new DataAccessInternalSession(connection, TransactionScopeOption.Required, result, ConnectionAccess.ReadOnly))
            {
                // Création d'une commande
                using (var cmd = session.CreateSqlCommand(@"SELECT * FROM INFORMATION_SCHEMA.TABLES 
           WHERE TABLE_NAME ='{0}'", "MaintenancePlanning"))
                {
                    // INFORMATION_SCHEMA.TABLES returns one row per matching table, so a first
                    // successful Read means the table exists and no row means it does not.
                    using (var reader = cmd.ExecuteReader())
                    {
                        // la lecture de la table n'a pas provoquée d'erreur 
                        if (!reader.IsClosed && result.IsSuccess)
                        {
                            // Lancement de la lecture de l'enregistrement
                            exist = reader.Read();
                        }
                        else
                        {
                            exist = false;
                        }
                    }
                }

                // control db access success
                if (result.IsSuccess)
                {
                    result.Value = exist;

                    // Validate all actions made by the session
                    session.Complete();
                }
            }

            // Renvoi de la réponse
            return result;
        }

        /// <summary>
        /// Loads a planning by id, changes State (and PlannedEnd when ending), then writes it back.
        /// The outer session wraps both calls and is completed only if the merged result succeeded,
        /// so a failed write leaves it uncompleted.
        /// </summary>
        internal static BusinessResult UpdateMaintenanceState(Guid maintenancePlanningId, MaintenanceState state)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new DataAccessInternalSession(null, TransactionScopeOption.Required, result, ConnectionAccess.ReadOnly))
            {
                // With a null connection, GetMaintenancePlanningById skips its own Open and Close
                // and hands null to its session, just as this method's session was given null.
                var maintenancePlanningResult = GetMaintenancePlanningById(null, maintenancePlanningId);
                result.Merge(maintenancePlanningResult);

                // Value is non-null here even when no row matched, because on success
                // GetMaintenancePlanningById returns a freshly constructed object in that case.
                if (maintenancePlanningResult.IsSuccess)
                {
                    var maintenancePlanning = maintenancePlanningResult.Value;

                    maintenancePlanning.State = state;
                    // Ending a maintenance moves PlannedEnd to the application's local now: a
                    // planning due to end at 18:00 and ended at 16:30 is saved with PlannedEnd
                    // 16:30, while every other state keeps the stored end.
                    if (state == MaintenanceState.Ended)
                        maintenancePlanning.PlannedEnd = DateTime.Now;
                    result.Merge(UpdateMaintenancePlanning(null, maintenancePlanning));
                }
                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads every row of the planning table, unfiltered and in whatever order the server
        /// returns them. The connection must be non-null; it is opened before the session and
        /// closed on the normal return path.
        /// </summary>
        public static BusinessResult<List<MaintenancePlanning>> GetListMaintenancePlannings(ConnectBase connection)
        {
            BusinessResult<List<MaintenancePlanning>> result = new BusinessResult<List<MaintenancePlanning>>();

            var maintenanceList = new List<MaintenancePlanning>();

            connection.Open();

            // Définition d'un session d'accès aux données SQL
            using (var session = new DataAccessInternalSession(connection, TransactionScopeOption.Required, result, ConnectionAccess.ReadOnly))
            {
                // Création de la commande
                using (var command = session.CreateSqlCommand(@"SELECT {1},{2},{3},{4},{5},{6} FROM {0}"
                , ToolsDbDescriptionBase.IW.MaintenancePlanning.SqlName, ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedBegin.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedEnd.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedDuration.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.State.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.Type.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.Id.Name))
                using (var reader = command.ExecuteReader())
                    if (!reader.IsClosed && result.IsSuccess)
                        while (reader.Read())
                        {
                            // Each row gets its own object. The integer State and Type columns are
                            // cast straight to the enums, and C# performs such casts without
                            // checking that the value is a defined member.
                            var maintenance = new MaintenancePlanning();
                            maintenance.Id = reader.GetGuidValue(ToolsDbDescriptionBase.IW.MaintenancePlanning.Id);
                            maintenance.PlannedBegin = reader.GetValue<DateTime>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedBegin);
                            maintenance.PlannedEnd = reader.GetValue<DateTime>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedEnd);
                            maintenance.PlannedDuration = reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedDuration);
                            maintenance.State = (MaintenanceState)reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.State);
                            maintenance.Type = (MaintenanceType)reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.Type);

                            maintenanceList.Add(maintenance);
                        }

                // Vérification du résultat
                if (result.IsSuccess)
                {
                    // Mise resultat
                    result.Value = maintenanceList;
                    // Validate transaction
                    session.Complete();
                }
                connection.Close();

                // Returns from inside the using block, so the session is disposed after Value is
                // set and Complete is called.
                return result;
            }
        }
        
        /// <summary>
        /// Fetches one planning by id. The id is bound as a parameter named by Id.ParameterName,
        /// and that same name is formatted into the WHERE clause as placeholder {7}. A null
        /// connection is allowed: Open and Close are skipped and null goes to the session.
        /// </summary>
        public static BusinessResult<MaintenancePlanning> GetMaintenancePlanningById(ConnectBase connection, Guid maintenanceId)
        {
            BusinessResult<MaintenancePlanning> result = new BusinessResult<MaintenancePlanning>();

            if (connection != null)
                connection.Open();

            // Définition d'un session d'accès aux données SQL
            using (var session = new DataAccessInternalSession(connection, TransactionScopeOption.Required, result, ConnectionAccess.ReadOnly))
            {
                // Created before the query, so a missing row yields this empty object rather than
                // null: with no match, Read returns false and result.Value becomes a
                // MaintenancePlanning with default fields.
                MaintenancePlanning maintenancePlanning = new MaintenancePlanning();

                // Création d'une commande
                using (var cmd = session.CreateSqlCommand(@"SELECT {1},{2},{3},{4},{5},{6} FROM {0} WHERE {6}={7}"
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.SqlName
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedBegin.Name
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedEnd.Name
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedDuration.Name
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.State.Name
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.Type.Name
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.Id.Name
                    , ToolsDbDescriptionBase.IW.MaintenancePlanning.Id.ParameterName))
                {
                    // Ajout du paramètre
                    cmd.SetParam(ToolsDbDescriptionBase.IW.MaintenancePlanning.Id.ParameterName
                        , maintenanceId);
                    // Exécute la requete SQL
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Test si la base renvoi une erreur et que l'exploitation de ses messages 
                        if (!reader.IsClosed && result.IsSuccess)
                            // Lecture de la requête SQL
                            if (reader.Read())
                            {
                                maintenancePlanning.Id = reader.GetGuidValue(ToolsDbDescriptionBase.IW.MaintenancePlanning.Id);
                                maintenancePlanning.PlannedBegin = reader.GetValue<DateTime>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedBegin);
                                maintenancePlanning.PlannedEnd = reader.GetValue<DateTime>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedEnd);
                                maintenancePlanning.PlannedDuration = reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedDuration);
                                maintenancePlanning.State = (MaintenanceState)reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.State);
                                maintenancePlanning.Type = (MaintenanceType)reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.Type);
                            }
                    }
                }
                // Vérification du résultat
                if (result.IsSuccess)
                {
                    // Mise resultat
                    result.Value = maintenancePlanning;
                    // Validate transaction
                    session.Complete();
                }

                // Only a connection this method opened is closed; with null, nothing was opened
                // here.
                if (connection != null)
                    connection.Close();

                return result;
            }
        }

        /// <summary>
        /// Takes the same path as InsertMaintenancePlanning: both call the one stored procedure
        /// with every field, so whether a row is inserted or updated is not decided in this class.
        /// </summary>
        public static BusinessResult UpdateMaintenancePlanning(ConnectBase connection, MaintenancePlanning maintenancePlanning)
        {
            return AddOrUpdateMaintenancePlanning(connection,maintenancePlanning);
        }

        public static BusinessResult InsertMaintenancePlanning(ConnectBase connection, MaintenancePlanning maintenancePlanning)
        {
            return AddOrUpdateMaintenancePlanning(connection, maintenancePlanning);
        }

        /// <summary>
        /// Sends all six fields of the planning to [IW].[PSMaintenancePlanningMAJ], with the enums
        /// passed as integers to match how the read methods cast them back. maintenancePlanning
        /// must be non-null, since every field is read without a check.
        /// </summary>
        private static BusinessResult AddOrUpdateMaintenancePlanning(ConnectBase connection, MaintenancePlanning maintenancePlanning) 
        {
            // Creation du résultat émis par la méthode web
            BusinessResult result = new BusinessResult();

            // Définition d'un session d'accès aux données SQL
            using (var session = new DataAccessInternalSession(connection, TransactionScopeOption.Required, result, ConnectionAccess.ReadOnly))
            {
                // Création de la commande
                using (var command = session.CreateStoredProcCommand("[IW].[PSMaintenancePlanningMAJ]"))
                {
                    // Appel de la procédure stockée de mise à Jour ou d'insertion
                    command.SetParam("@eId", maintenancePlanning.Id);
                    command.SetParam("@ePlannedBegin", maintenancePlanning.PlannedBegin, true);
                    command.SetParam("@ePlannedEnd", maintenancePlanning.PlannedEnd);
                    command.SetParam("@ePlannedDuration", maintenancePlanning.PlannedDuration);
                    // Integer casts tie stored numbers to enum members; renumbering
                    // MaintenanceState or MaintenanceType would change what existing rows mean.
                    command.SetParam("@eState", (int)maintenancePlanning.State);
                    command.SetParam("@eType", (int)maintenancePlanning.Type);

                    // Exécute la requete SQL
                    using (command.ExecuteNonQuery())
                    {
                    }
                }

                // Vérification du résultat
                if (result.IsSuccess)
                    // Validate transaction
                    session.Complete();
            }

            // Renvoi de la réponse
            return result;
        }

        /// <summary>
        /// SuppressMessage is Conditional on CODE_ANALYSIS, so it is kept only because of the
        /// #define at the top of the file; it silences the rule that a parameterless Get method
        /// should be a property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public static BusinessResult<MaintenancePlanning> GetActiveMaintenance()
        {
            // Selects plannings whose State is Scheduled and whose PlannedEnd is at or after the
            // database server's GETDATE(); a planning ending at 10:00 still matches at 09:59
            // server time and no longer at 10:01.
            var result = new BusinessResult<MaintenancePlanning>();

            // Stays null when no row matches; each matching row replaces it with a new object, so
            // with several matches the last one read is returned.
            MaintenancePlanning planning = null;
            // Définition d'un session d'accès aux données SQL
            using (var session = new DataAccessInternalSession(null, TransactionScopeOption.Required, result, ConnectionAccess.ReadOnly))
            {

                // Création de la commande
                using (var command = session.CreateSqlCommand(@"
SELECT {1},{2},{3},{4},{5},{6}
FROM {0}
WHERE ({4} = {7}) AND ({2}>=GETDATE())"
                , ToolsDbDescriptionBase.IW.MaintenancePlanning.SqlName, ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedBegin.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedEnd.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedDuration.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.State.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.Type.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.Id.Name, ToolsDbDescriptionBase.IW.MaintenancePlanning.State.ParameterName))
                {
                    // Ajout des paramètres
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ToolsDbDescriptionBase.IW.MaintenancePlanning.State.ParameterName, (int?)MaintenanceState.Scheduled));

                    // Exécute la requete SQL
                    using (var reader = command.ExecuteReader())
                        if (result.IsSuccess)
                            while (reader.Read())
                            {
                                planning = new MaintenancePlanning();
                                planning.Id = reader.GetGuidValue(ToolsDbDescriptionBase.IW.MaintenancePlanning.Id);
                                planning.PlannedBegin = reader.GetValue<DateTime>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedBegin);
                                planning.PlannedEnd = reader.GetValue<DateTime>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedEnd);
                                planning.PlannedDuration = reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.PlannedDuration);
                                planning.State = (MaintenanceState)reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.State);
                                planning.Type = (MaintenanceType)reader.GetValue<int>(ToolsDbDescriptionBase.IW.MaintenancePlanning.Type);
                            }
                }
                // Vérification du résultat
                if (result.IsSuccess)
                {
                    // Mise resultat
                    result.Value = planning;
                    // Validate transaction
                    session.Complete();
                }

                // Renvoi de la réponse
                return result;
            }
        }

        #endregion
    }
}
