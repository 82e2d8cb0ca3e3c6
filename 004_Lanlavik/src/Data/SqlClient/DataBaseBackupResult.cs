namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Une ligne du contrôle des sauvegardes d'une instance : la base, sa dernière sauvegarde et ce qui y fut relevé,
    /// en texte tel que l'écran l'affiche.
    /// </summary>
    public class DataBaseBackupResult
    {
        /// <summary>Nom de la base.</summary>
        public string BddName { get; set; }

        /// <summary>Fichier de la sauvegarde.</summary>
        public string BackUpFile { get; set; }

        /// <summary>Date de la sauvegarde (aaaa-MM-jj ; 1900-01-01 sans sauvegarde).</summary>
        public string BackupDate { get; set; }

        /// <summary>Taille de la sauvegarde en Mo (-1 quand inconnue).</summary>
        public string BackupSizeMb { get; set; }

        /// <summary>Gravité : 0 rien à signaler, 1 attention, 2 danger.</summary>
        public string Severity { get; set; }

        /// <summary>Constat pour l'utilisateur.</summary>
        public string Note { get; set; }

        /// <summary>Détail technique du constat.</summary>
        public string TechnicalNote { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Join("\t", BddName, BackUpFile, BackupDate, BackupSizeMb, Severity, Note, TechnicalNote);
        }
    }
}
