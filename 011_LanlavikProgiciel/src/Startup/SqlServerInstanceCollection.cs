/*
 * A list of SQL Server instances with version helpers: lookup by name, filtering by a minimum
 * version, and ordering from oldest to newest with SqlServerInstanceComparison. Sorting always
 * works on a copy, so these members never change the collection's own order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Lanlavik.Progiciel.Startup
{
	public class SqlServerInstanceCollection : List<SqlServerInstance>
	{
		public SqlServerInstanceCollection()
		{}

		public SqlServerInstanceCollection(IEnumerable<SqlServerInstance> listDataSources) : base(listDataSources)
		{}

		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		public Version GetVersion(string dataSourceName)
		{
			// Names match case-insensitively under the invariant culture, and the first match
			// wins. A null or empty name throws ArgumentNullException, and an unknown name throws
			// ArgumentOutOfRangeException.
			if (string.IsNullOrEmpty(dataSourceName))
			{
				throw new ArgumentNullException("dataSourceName");
			}

			SqlServerInstance result = null;
			foreach (SqlServerInstance item in this)
			{
				if (item.Name.Equals(dataSourceName, StringComparison.InvariantCultureIgnoreCase))
				{
					result = item;
					break;
				}
			}
			if (result == null)
			{
				throw new ArgumentOutOfRangeException("dataSourceName");
			}
			return result.Version;
		}

		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public SqlServerInstanceCollection GetAvailablesVersions(Version minVersion)
		{
			// A null minimum returns this same collection, unsorted. Any other minimum returns a
			// new collection that is sorted and filtered.
			if (minVersion == null)
			{
				return this;
			}
			return new SqlServerInstanceCollection(GetMinToMaxVersions().
				Where(item => VersionHelper.CompareTo(item.Version, minVersion, 2) >= 0));
		}

		public Version GetMaxVersion
		{
			get
			{
				// Last throws InvalidOperationException when the collection is empty.
				return GetMinToMaxVersions().Last().Version;
			}
		}

		public IEnumerable<SqlServerInstance> GetMinToMaxVersions()
		{
			List<SqlServerInstance> result = new List<SqlServerInstance>(this);
			result.Sort(new SqlServerInstanceComparison());
			return result;
		}

		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public static SqlServerInstanceCollection MakeMinToMaxCollection(IEnumerable<SqlServerInstance> listDataSources)
		{
			List<SqlServerInstance> result = new List<SqlServerInstance>(listDataSources);
			result.Sort(new SqlServerInstanceComparison());
			return new SqlServerInstanceCollection(result);
		}
	}
}
