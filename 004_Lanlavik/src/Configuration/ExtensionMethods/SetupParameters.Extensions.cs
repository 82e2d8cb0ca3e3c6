using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Configuration.ExtensionMethods
{
    /// <summary>
    /// Contient les méthodes d'extension pour les paramètres
    /// </summary>
    public static class SetupParametersExtensions
    {
        /// <summary>
        /// Retourne le tableau des instances SQL Server configurées
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public static String[] GetSqlServerInstances(this ServiceSection section)
        {
            // Returns null, not an empty array, when the section or its value is missing.
            if (section != null && !String.IsNullOrEmpty(section.SqlServerInstances))
            {
                // Instances are separated by ';' and empty entries are dropped, so "A;;B;" gives
                // two instances.
                return section.SqlServerInstances.Split(new []{';'},StringSplitOptions.RemoveEmptyEntries);
            }

            return null;
        }
    }
}
