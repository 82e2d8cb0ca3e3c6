/*
 * Holds one edited connection string, how it signs in to SQL Server and its credentials.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common.ConnectionStringEditor
{
    /// <summary>
    /// Entity shown by its view.
    /// </summary>
    public class ConnectionInfo
    {
        public ConnectionStringName Name { get; set; }
        public string ConnectionString { get; set; }
        public ConnectionMode ConnectionMode { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new object can be filled without a null check.
        /// </summary>
        public List<InstanceInfo> Instances { get; set; } = new List<InstanceInfo>();
    }
}
