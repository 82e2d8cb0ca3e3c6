using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Historique des sauvegardes des domaines en base (table IP.BackupHistory, celle de l'état des processus de
    /// sauvegarde) : la ligne du processus de la sauvegarde (IdProcess : son identifiant) garde aussi son domaine, son
    /// contenu, sa taille et le fichier de sauvegarde en XML (contrat de données).
    /// </summary>
    internal static class BackupHistoryAccessor
    {
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(BackupFileInfo), new[] { typeof(BackupDescription) });

        /// <summary>
        /// Historique du domaine (tous les domaines sans filtre), du plus récent au plus ancien.
        /// </summary>
        public static Collection<BackupFileInfo> LoadHistory(DomainFilter domainFilter, BusinessResult br)
        {
            var history = new Collection<BackupFileInfo>();
            Run(br, command =>
            {
                command.CommandText = "SELECT FileInfo FROM IP.BackupHistory WHERE FileInfo IS NOT NULL AND (@DomainId IS NULL OR DomainId = @DomainId) ORDER BY GeneratedDate DESC";
                command.SetParam("@DomainId", DomainId(domainFilter));
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        using (var xml = XmlReader.Create(new StringReader(reader.GetString(0))))
                        {
                            history.Add((BackupFileInfo)Serializer.ReadObject(xml));
                        }
                    }
                }
            });
            return history;
        }

        /// <summary>
        /// Taille (octets) de la dernière sauvegarde du domaine de ce type de contenu ; null sans historique ou
        /// sans taille connue.
        /// </summary>
        public static long? GetSizeLastBackupHistoryEntry(DomainFilter domainFilter, BackupContentType contentType, BusinessResult br)
        {
            long? size = null;
            Run(br, command =>
            {
                command.CommandText = "SELECT TOP 1 Size FROM IP.BackupHistory WHERE FileInfo IS NOT NULL AND (@DomainId IS NULL OR DomainId = @DomainId) AND ContentType = @ContentType ORDER BY GeneratedDate DESC";
                command.SetParam("@DomainId", DomainId(domainFilter));
                command.SetParam("@ContentType", (int)contentType);
                object value = command.ExecuteScalar();
                size = value == null || value is DBNull ? (long?)null : (long)value;
            });
            return size;
        }

        /// <summary>
        /// Ajoute ou met à jour la ligne d'historique de la sauvegarde, avec son état ; la taille est celle du
        /// fichier quand il est lisible d'ici.
        /// </summary>
        public static void SaveBackupHistoryEntry(BackupFileInfo backupInfo, BackupStatusInfo statusInfo, BusinessResult br)
        {
            BackupDescription description = backupInfo.BackupDescription;
            var text = new System.Text.StringBuilder();
            using (var xml = XmlWriter.Create(text))
            {
                Serializer.WriteObject(xml, backupInfo);
            }
            long? size = !string.IsNullOrEmpty(backupInfo.FileName) && File.Exists(backupInfo.FileName) ? new FileInfo(backupInfo.FileName).Length : (long?)null;
            Run(br, command =>
            {
                command.CommandText = "UPDATE IP.BackupHistory SET DomainId = @DomainId, ContentType = @ContentType, GeneratedDate = @GeneratedDate, Size = @Size, State = ISNULL(@State, State), FileInfo = @FileInfo WHERE IdProcess = @Id;"
                    + " IF @@ROWCOUNT = 0 INSERT INTO IP.BackupHistory (IdProcess, State, Rate, LastRequest, DomainId, ContentType, GeneratedDate, Size, FileInfo) VALUES (@Id, ISNULL(@State, 0), 0, 0, @DomainId, @ContentType, @GeneratedDate, @Size, @FileInfo)";
                command.SetParam("@Id", (Guid?)backupInfo.Id);
                command.SetParam("@DomainId", description == null ? (int?)null : description.IdDomain);
                command.SetParam("@ContentType", description == null ? (int?)null : (int)description.ContentType);
                command.SetParam("@GeneratedDate", backupInfo.ContainerRootDescription == null ? null : backupInfo.ContainerRootDescription.GeneratedDate);
                command.SetParam("@Size", size);
                command.SetParam("@State", statusInfo == null ? (int?)null : (int)statusInfo.Status);
                command.SetParam("@FileInfo", text.ToString());
                command.ExecuteNonQuery();
            });
        }

        private static int? DomainId(DomainFilter domainFilter)
        {
            return domainFilter != null && domainFilter.IdDomain > 0 ? domainFilter.IdDomain : (int?)null;
        }

        private static void Run(BusinessResult br, Action<ExtendedSqlCommand> action)
        {
            try
            {
                using (Connect connection = new Connect(ConnectionType.BackupConnections))
                {
                    connection.Open();
                    using (ExtendedSqlCommand command = new ExtendedSqlCommand(connection, br))
                    {
                        action(command);
                    }
                }
            }
            catch (SqlException exception)
            {
                SqlExceptionHandler.Analyze(exception, br);
            }
        }
    }
}
