using System;
using System.Globalization;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Une ligne du contrôle des sauvegardes d'une instance : la base, sa dernière sauvegarde et ce qui y fut relevé.
    /// </summary>
    public class DataBaseBackupResult
    {
        /// <summary>Nom de la base.</summary>
        public string BddName { get; set; }

        /// <summary>Fichier de la sauvegarde.</summary>
        public string BackUpFile { get; set; }

        /// <summary>Date de la sauvegarde (DateTime.MinValue sans sauvegarde).</summary>
        public DateTime BackupDate { get; set; }

        /// <summary>Taille de la sauvegarde en Mo (négative quand inconnue).</summary>
        public decimal BackupSizeMb { get; set; }

        /// <summary>Gravité : 0 rien à signaler, 1 avertissement, 2 erreur.</summary>
        public int Severity { get; set; }

        /// <summary>Constat pour l'utilisateur.</summary>
        public string Note { get; set; }

        /// <summary>Détail technique du constat.</summary>
        public string TechnicalNote { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Join("\t", BddName, BackUpFile, BackupDate.ToString(CultureInfo.CurrentCulture), BackupSizeMb.ToString(CultureInfo.CurrentCulture), Severity.ToString(CultureInfo.CurrentCulture), Note, TechnicalNote);
        }
    }
}
