/*
 * Options for a database import: five boolean source-kind flags, paths to a database and an
 * executable, login and password, and choices to empty, reorganize, check or clean the database.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    public class UIImportDatabase
    {
        public bool Ediporc { get; set; }
        public bool Isaporc { get; set; }
        public bool Siga { get; set; }
        public bool Farm { get; set; }
        public bool Excel { get; set; }

        public string DatabasePath { get; set; }
        public string ExePath { get; set; }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "On autorise le terme Login")]
        public string Login { get; set; }

        public string Passwd { get; set; }

        public bool EmptyDomainDatabase { get; set; }
        public bool ReorganizationDatabase { get; set; }
        public bool CheckingDatabase { get; set; }
        public bool CleaningDatabase { get; set; }
        /// <summary>
        /// Nullable, so a cleaning date can be left unset even when the cleaning flag is on.
        /// </summary>
        public DateTime? CleaningDateDatabase { get; set; }
    }

}
