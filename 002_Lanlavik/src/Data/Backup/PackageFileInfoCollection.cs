using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Backup files found in a location; those the search's filter let through are also in <see cref="NotFilteredPackages"/>.
    /// </summary>
    public class PackageFileInfoCollection : Collection<PackageFileInfo>
    {
        /// <summary>The files the filter let through (each one's mark, which a copy of the collection keeps).</summary>
        public IEnumerable<PackageFileInfo> NotFilteredPackages
        {
            get { return this.Where(p => p.NotFiltered); }
        }

        /// <summary>Number of files the filter let through.</summary>
        public int NotFilteredPackagesCount
        {
            get { return NotFilteredPackages.Count(); }
        }

        /// <summary>Adds a file found, let through by the filter or not.</summary>
        public void Add(PackageFileInfo item, bool passedFilter)
        {
            item.NotFiltered = passedFilter;
            Add(item);
        }
    }
}
