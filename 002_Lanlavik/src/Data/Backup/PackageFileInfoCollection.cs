using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Backup files found in a location; those the search's filter let through are also in <see cref="NotFilteredPackages"/>.
    /// </summary>
    public class PackageFileInfoCollection : Collection<PackageFileInfo>
    {
        private readonly List<PackageFileInfo> _notFilteredPackages = new List<PackageFileInfo>();

        /// <summary>The files the filter let through.</summary>
        public IEnumerable<PackageFileInfo> NotFilteredPackages
        {
            get { return _notFilteredPackages; }
        }

        /// <summary>Number of files the filter let through.</summary>
        public int NotFilteredPackagesCount
        {
            get { return _notFilteredPackages.Count; }
        }

        /// <summary>Adds a file found, let through by the filter or not.</summary>
        public void Add(PackageFileInfo item, bool passedFilter)
        {
            Add(item);
            if (passedFilter)
            {
                _notFilteredPackages.Add(item);
            }
        }
    }
}
