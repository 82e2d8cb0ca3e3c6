using Lanlavik.Progiciel.Data.Backup;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Turns the entries of a base's backup history into the entities that the history viewer lists.
    /// </summary>
    public static class BackupEntitiesHelper
    {
        /// <summary>
        /// The history entity of a backup: its description's id, date, user, domain and base, and its file.
        /// </summary>
        public static DescriptionEntity GetDescriptionEntity(BackupFileInfo entry)
        {
            var entity = new DescriptionEntity { FileName = entry.FileName };
            var description = entry.ContainerRootDescription;
            if (description != null)
            {
                entity.Id = description.Id;
                entity.GeneratedDate = description.GeneratedDate;
                entity.UserName = description.UserName;
            }
            var backupDescription = entry.BackupDescription;
            if (backupDescription != null)
            {
                entity.IdDomain = backupDescription.IdDomain;
                entity.BaseLabel = backupDescription.BaseLabel;
            }
            return entity;
        }
    }
}
