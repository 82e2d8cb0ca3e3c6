using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// A rule giving the connection string of each <see cref="ConnectionType"/>.
    /// </summary>
    public abstract class ConnectionStringRuleBase
    {
        /// <summary>
        /// Gets the connection string for the connection type.
        /// </summary>
        public abstract string GetConnectionString(ConnectionType connectionType);

        /// <summary>
        /// Gets the connection string for the default connection type.
        /// </summary>
        public string GetConnectionString()
        {
            return GetConnectionString(ConnectionType.Default);
        }

        /// <summary>
        /// Forgets the connection string cached for the current context, if any.
        /// </summary>
        public virtual void ClearCurrentCacheConnectionString()
        {
        }

        /// <summary>
        /// Forgets all the connection strings cached, if any.
        /// </summary>
        public virtual void ClearAllCacheConnectionStrings()
        {
        }

        /// <summary>
        /// Gets the connection strings cached by the rule.
        /// </summary>
        internal virtual IEnumerable<string> GetCachedConnectionStrings()
        {
            return new string[0];
        }
    }
}
