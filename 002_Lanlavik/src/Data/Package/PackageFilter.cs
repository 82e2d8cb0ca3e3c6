using System.Runtime.Serialization;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Filter of the backup files a search keeps; this base filter lets every description through.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Lanlavik.Progiciel.Data.Backup.BackupFilter))]
    public class PackageFilter
    {
        /// <summary>
        /// Tells whether the backup of this description passes the filter: an error excludes it, a warning only tells
        /// why it may not suit.
        /// </summary>
        public virtual BusinessResult PassFilter(ContainerRootDescription containerRootDescription)
        {
            return new BusinessResult();
        }
    }
}
