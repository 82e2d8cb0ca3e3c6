using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Core services used by the IP application initialization process to provide application information.
    /// </summary>
    public interface IApplicationInitializationDataProvider
    {
        /// <summary>
        /// Gets the LocalDB instances list with '.\LANLAVIK_DATA*' label.
        /// </summary>
        /// <returns>Returns a list of connection strings to default local DB instances (For exemple : Server=.\LANLAVIK_DATA_RGO10;Integrated Security=SSPI;)</returns>
        /// <remarks>
        /// Exemple to use for the method signature : 
        /// <para>
        /// [C#]
        /// IEnumerable&lt;String&gt; GetSqlServerInstances(out BusinessResult br);
        /// </para>
        /// </remarks>
        IEnumerable<string> GetSqlServerInstances(out BusinessResult br);

        /// <summary>
        /// Gets the LocalDB instances list with '.\LANLAVIK_DATA*' label.
        /// </summary>
        /// <returns>Returns a list of connection strings to default local DB instances (For exemple : Server=.\LANLAVIK_DATA_RGO10;Integrated Security=SSPI;)</returns>
        BusinessResult<ReadOnlyCollection<SqlServerInstance>> GetSqlServerInstances();


        /// <summary>
        /// Gets the default LocalDB instance.
        /// </summary>
        /// <remarks>
        /// Exemple to use for the method signature : 
        /// <para>
        ///  [C#]
        ///  SqlServerInstance GetCurrentSqlServerInstance(out BusinessResult br);
        /// </para>
        /// </remarks>
        /// <returns>Returns the default local DB instance (For exemple : Server=.\LANLAVIK_DATA_RGO10;Integrated Security=SSPI;)</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        BusinessResult<SqlServerInstance> GetCurrentSqlServerInstance();

    }
}
