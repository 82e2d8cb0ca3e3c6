using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Défini une instance d'un serveur SQL.
    /// </summary>
    public class SqlServerInstance
    {
        /// <summary>
        /// Versions.
        /// </summary>
        private static readonly Hashtable _versionsReference = new Hashtable()
        {
            {"10.5","2008 R2"},
            {"13.0","2016"}
        };

        /// <summary>
        /// Table des correspondances Version Produit<->Version commercialisée.
        /// </summary>
        public static Hashtable VersionsReference
        {
            get { return _versionsReference; }
        }

        /// <summary>
        /// Obtient ou définit le nom de l'instance du serveur.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Obtient ou définit la version (objet <see cref="Version"/>) de l'instance du serveur.
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Obtient ou définit la version (chaîne) de l'instance du serveur.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                if (Version == null) return string.Empty;
                return Version.ToString();
            }
            set
            {
                // A null or badly formed string makes the Version constructor throw, and Version
                // is left unchanged.
                Version = new Version(value);
            }
        }

        /// <summary>
        /// Obtient la version commercial du serveur.
        /// </summary>
        public string CommercialVersion
        {
            get
            {
                // The first four characters are the lookup key: for example "13.0.1601.5" gives
                // "13.0" and then "2016".
                if (string.IsNullOrEmpty(ProductVersion) || ProductVersion.Length < 4) return string.Empty;
                // A key absent from the table, such as "11.0", gives an empty string, not null.
                return VersionsReference[ProductVersion.Substring(0, 4)] as string ?? string.Empty;
            }
        }

        /// <summary>
        /// Surcharge de la méthode de <see cref="Object.ToString()"/>.
        /// </summary>
        /// <returns> Une chaîne avec le nom et la version de l'instance.</returns>
        public override string ToString()
        {
            // With no known commercial version the output ends in "(Version: )".
            return Name + " (Version: " + CommercialVersion + ")";
        }
    }

    /// <summary>
    /// Comparateur définissant l'ordre des SqlServerInstance au sein d'une liste (pour un .Sort() par ex).
    /// </summary>
    public class SqlServerInstanceComparison : IComparer<SqlServerInstance>
    {
        #region IComparer<SqlServerInstance> Members

        /// <summary>
        /// Méthode définissant l'ordre des SqlServerInstance au sein d'une liste (pour un .Sort() par ex).
        /// </summary>
        /// <param name="x">Premier objet à comparer.</param>
        /// <param name="y">Second objet à comparer.</param>
        /// <returns>Valeur signée indiquant la relation d'ordre entre les objets d'instance comparés.</returns>
        public int Compare(SqlServerInstance x, SqlServerInstance y)
        {
            // Vérification des arguments fournis
            if (x == null) throw new ArgumentNullException("x");
            if (y == null) throw new ArgumentNullException("y");

            // Compares only up to the given part count of the versions; nulls in Version are left
            // to VersionHelper.
            return VersionHelper.CompareTo(x.Version, y.Version, 2);
        }

        #endregion
    }
}
