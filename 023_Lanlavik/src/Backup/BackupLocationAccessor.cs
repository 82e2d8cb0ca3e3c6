/*
 * Reads and writes backup locations in IP.BackupLocation through the backup connection.
 * FindBackupLocation and SaveBackupLocation build their SQL from the column names of
 * BackupLocationNamesHelper and pass every value as a parameter; SqlReaderToBackupLocation turns a
 * row into a location. Directory and web locations share the Path and ComputerName columns, so
 * saving and reading must map them the same way. Database errors are caught as SqlException and
 * reported in the BusinessResult instead of being thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Lecture des emplacements de sauvegarde enregistrés (table IP.BackupLocation).
    /// </summary>
    public static class BackupLocationAccessor
    {
        /// <summary>
        /// Cherche l'emplacement enregistré du type donné (null s'il n'y en a pas ; une erreur d'accès à la base
        /// devient un avertissement dans <paramref name="br"/>).
        /// </summary>
        public static BackupLocation FindBackupLocation(BackupLocationKind kind, BusinessResult br)
        {
            // Checked before the try because the catch writes into br.
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            try
            {
                // The location-type column is both selected and used as the WHERE filter, which is
                // why it appears twice in the format string.
                using (var connection = new ConnectBase(ConnectionType.BackupConnections))
                using (var command = connection.CreateSqlCommand(string.Format(
                    CultureInfo.InvariantCulture,
                    "SELECT TOP 1 {0}, {1}, {2}, {3}, {4}, {5} FROM IP.BackupLocation WHERE {1} = @LocationType",
                    BackupLocationNamesHelper.IdColumnName,
                    BackupLocationNamesHelper.LocationTypeColumnName,
                    BackupLocationNamesHelper.WebLocationTypeColumnName,
                    BackupLocationNamesHelper.PathColumnName,
                    BackupLocationNamesHelper.ComputerNameColumnName,
                    BackupLocationNamesHelper.LabelColumnName)))
                {
                    command.Parameters.Add("@LocationType", SqlDbType.Int).Value = (int)kind;
                    using (var reader = command.ExecuteReader())
                    {
                        // No row of that kind gives null with no violation, so the return value
                        // alone does not tell it apart from a read error; only br shows the
                        // warning.
                        return reader.Read() ? SqlReaderToBackupLocation(reader, br) : null;
                    }
                }
            }
            catch (SqlException exception)
            {
                // Only SqlException becomes a violation, here a warning; any other exception
                // leaves the method.
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsLoadError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.SomeValuesCouldNotBeRead", exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Enregistre l'emplacement (mis à jour s'il existe, créé sinon) ; une erreur d'accès à la base devient une
        /// erreur dans <paramref name="br"/>. L'emplacement est partagé par les paramètres de tous les domaines : le
        /// domaine n'est pas enregistré avec lui.
        /// </summary>
        public static void SaveBackupLocation(BackupLocation location, int idDomain, BusinessResult br)
        {
            if (location == null)
            {
                throw new ArgumentNullException("location");
            }
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            // At most one of these casts succeeds; a null description or another subtype leaves
            // both null, and then Path, ComputerName and WebLocationType are stored as NULL.
            var path = location.LocationDescription as BackupLocationDescriptionPath;
            var web = location.LocationDescription as BackupLocationDescriptionWeb;
            try
            {
                // Upsert in one batch: the UPDATE matches on the Id, and only when it touched no
                // row does the INSERT run with the same parameters; the location type is rewritten
                // as well, so a saved Id can change kind.
                using (var connection = new ConnectBase(ConnectionType.BackupConnections))
                using (var command = connection.CreateSqlCommand(string.Format(
                    CultureInfo.InvariantCulture,
                    "UPDATE IP.BackupLocation SET {1} = @LocationType, {2} = @WebLocationType, {3} = @Path, {4} = @ComputerName, {5} = @Label WHERE {0} = @Id;"
                    + " IF @@ROWCOUNT = 0 INSERT INTO IP.BackupLocation ({0}, {1}, {2}, {3}, {4}, {5}) VALUES (@Id, @LocationType, @WebLocationType, @Path, @ComputerName, @Label);",
                    BackupLocationNamesHelper.IdColumnName,
                    BackupLocationNamesHelper.LocationTypeColumnName,
                    BackupLocationNamesHelper.WebLocationTypeColumnName,
                    BackupLocationNamesHelper.PathColumnName,
                    BackupLocationNamesHelper.ComputerNameColumnName,
                    BackupLocationNamesHelper.LabelColumnName)))
                {
                    command.Parameters.Add("@Id", SqlDbType.UniqueIdentifier).Value = location.Id;
                    command.Parameters.Add("@LocationType", SqlDbType.Int).Value = (int)location.LocationKind;
                    command.Parameters.Add("@WebLocationType", SqlDbType.Int).Value = web == null ? (object)DBNull.Value : (int)web.WebLocationType;
                    // A directory's path and a web location's service address share the Path
                    // column, and its computer name and the client identity share ComputerName;
                    // SqlReaderToBackupLocation reads them back in the same pairing.
                    command.Parameters.Add("@Path", SqlDbType.NVarChar, -1).Value = (object)(path != null ? path.Path : web != null ? web.LinkWebService : null) ?? DBNull.Value;
                    command.Parameters.Add("@ComputerName", SqlDbType.NVarChar, -1).Value = (object)(path != null ? path.ComputerName : web != null ? web.ClientIdentity : null) ?? DBNull.Value;
                    // Nulls are sent as DBNull because a parameter whose Value is null is not sent
                    // at all.
                    command.Parameters.Add("@Label", SqlDbType.NVarChar, -1).Value = (object)(location.LocationDescription == null ? null : location.LocationDescription.Label) ?? DBNull.Value;
                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException exception)
            {
                // A save failure is reported at Error level, where a failed read is only a
                // Warning.
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorLocationUpdateCanceledError, BusinessViolationLevel.Error, ResourceTypes.FrameworkV2, "Backup.ServerErrors.SettingsSaveError", exception.Message);
            }
        }

        /// <summary>
        /// Construit l'emplacement de la ligne courante du lecteur : un répertoire (chemin, machine) ou un stockage
        /// web (adresse du service, identité du client, type web).
        /// </summary>
        public static BackupLocation SqlReaderToBackupLocation(System.Data.Common.DbDataReader reader, BusinessResult br)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            // Columns are read by name, so the order of the SELECT list in FindBackupLocation does
            // not matter.
            var kind = (BackupLocationKind)reader.GetValue<int>(BackupLocationNamesHelper.LocationTypeColumnName);
            string path = reader.GetValue<string>(BackupLocationNamesHelper.PathColumnName);
            string computerName = reader.GetValue<string>(BackupLocationNamesHelper.ComputerNameColumnName);
            string label = reader.GetValue<string>(BackupLocationNamesHelper.LabelColumnName);
            BackupLocationDescription description;
            if (kind == BackupLocationKind.Web)
            {
                // The web type is read only for Web rows, with 0 passed as the fallback value.
                var webType = (WebLocationType)reader.GetValue<int>(BackupLocationNamesHelper.WebLocationTypeColumnName, 0);
                description = new BackupLocationDescriptionWeb(label, path, computerName, webType);
            }
            else
            {
                // Every kind other than Web becomes a path description; the argument order differs
                // from the web constructor, with the computer name before the path here and the
                // path before the computer name there.
                description = new BackupLocationDescriptionPath(label, computerName, path);
            }
            return new BackupLocation(reader.GetGuidValue(BackupLocationNamesHelper.IdColumnName), kind, description);
        }
    }
}
