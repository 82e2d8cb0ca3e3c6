namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Noms des colonnes de la table des emplacements de sauvegarde (IP.BackupLocation).
    /// </summary>
    public static class BackupLocationNamesHelper
    {
        /// <summary>Identifiant de l'emplacement.</summary>
        public static readonly string IdColumnName = "Id";

        /// <summary>Type d'emplacement (<see cref="BackupLocationKind"/>).</summary>
        public static readonly string LocationTypeColumnName = "LocationType";

        /// <summary>Type d'emplacement web (<see cref="WebLocationType"/>).</summary>
        public static readonly string WebLocationTypeColumnName = "WebLocationType";

        /// <summary>Chemin du répertoire ou adresse du service web.</summary>
        public static readonly string PathColumnName = "Path";

        /// <summary>Machine du répertoire ou identité du client sur le web.</summary>
        public static readonly string ComputerNameColumnName = "ComputerName";

        /// <summary>Libellé de l'emplacement.</summary>
        public static readonly string LabelColumnName = "Label";
    }
}
