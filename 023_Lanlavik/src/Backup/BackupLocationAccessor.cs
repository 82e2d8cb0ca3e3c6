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
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }
            try
            {
                using (var connection = new ConnectBase(ConnectionType.BackupConnections))
                using (SqlCommand command = connection.CreateSqlCommand(string.Format(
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
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        return reader.Read() ? SqlReaderToBackupLocation(reader, br) : null;
                    }
                }
            }
            catch (SqlException exception)
            {
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsLoadError, BusinessViolationLevel.Warning, ResourceTypes.FrameworkV2, "Backup.ServerErrors.SomeValuesCouldNotBeRead", exception.Message);
                return null;
            }
        }

        /// <summary>
        /// Construit l'emplacement de la ligne courante du lecteur : un répertoire (chemin, machine) ou un stockage
        /// web (adresse du service, identité du client, type web).
        /// </summary>
        public static BackupLocation SqlReaderToBackupLocation(SqlDataReader reader, BusinessResult br)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            var kind = (BackupLocationKind)reader.GetValue<int>(BackupLocationNamesHelper.LocationTypeColumnName);
            string path = reader.GetValue<string>(BackupLocationNamesHelper.PathColumnName);
            string computerName = reader.GetValue<string>(BackupLocationNamesHelper.ComputerNameColumnName);
            string label = reader.GetValue<string>(BackupLocationNamesHelper.LabelColumnName);
            BackupLocationDescription description;
            if (kind == BackupLocationKind.Web)
            {
                var webType = (WebLocationType)reader.GetValue<int>(BackupLocationNamesHelper.WebLocationTypeColumnName, 0);
                description = new BackupLocationDescriptionWeb(label, path, computerName, webType);
            }
            else
            {
                description = new BackupLocationDescriptionPath(label, computerName, path);
            }
            return new BackupLocation(reader.GetGuidValue(BackupLocationNamesHelper.IdColumnName), kind, description);
        }
    }
}
