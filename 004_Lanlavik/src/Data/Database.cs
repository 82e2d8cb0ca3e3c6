using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// La base de données courante : le dossier de données sur lequel l'application travaille.
    /// The database counts as active while a data path is set; every change of the path raises
    /// ActiveChanged.
    /// </summary>
    public sealed class Database
    {
        private static readonly Database _instance = new Database();
        private string _dataPath = String.Empty;

        private Database()
        {
        }

        /// <summary>
        /// The one current database of the process.
        /// </summary>
        public static Database Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Raised after DataPath has changed, so after the database was opened, closed or switched
        /// to another folder.
        /// </summary>
        public event EventHandler ActiveChanged;

        /// <summary>
        /// Path of the folder of the current database; empty when no database is open. A null value
        /// is kept as empty, and setting the same path again raises nothing.
        /// </summary>
        public string DataPath
        {
            get { return _dataPath; }
            set
            {
                string newPath = value ?? String.Empty;
                if (String.Equals(newPath, _dataPath, StringComparison.Ordinal))
                {
                    return;
                }

                _dataPath = newPath;
                EventHandler handler = ActiveChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True while a database is open, i.e. while DataPath is not empty.
        /// </summary>
        public bool Active
        {
            get { return _dataPath.Length != 0; }
        }
    }
}
