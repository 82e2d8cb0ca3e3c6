using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// The SQL Server instances installed on a machine.
    /// </summary>
    public class SqlInstanceList
    {
        public string ServerName { get; set; }
        public IList<string> Instances { get; set; }
    }

    /// <summary>
    /// Gives the SQL Server instances installed on a machine (read from its registry).
    /// </summary>
    public class SqlInstanceDataProvider
    {
        public static readonly IObjectDescription<SqlInstanceDataProvider> Description = new ObjectDescription<SqlInstanceDataProvider>(ObjectScope.Application);

        /// <summary>
        /// Gets the instances of the machine given; none when the machine has none.
        /// </summary>
        public IEnumerable<SqlInstanceList> GetEntities(string serverName, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            string[] instances = SqlHelper.GetServerInstances(serverName);
            if (instances.Length == 0)
            {
                return Enumerable.Empty<SqlInstanceList>();
            }
            return new[] { new SqlInstanceList { ServerName = serverName, Instances = instances.ToList() } };
        }
    }
}
