namespace Lanlavik.Progiciel.Backup
{
  /// <summary>
  /// Helper de définition des noms de colonnes relatives aux paramètres de sauvegarde
  /// </summary>
  public static class BackupSettingsNamesHelper
  {
    /// <summary>
    /// Paramètre représentant l'identifiant.
    /// </summary>
    public static readonly string IdParam = "ID";
    /// <summary>
    /// Paramètre représentant l'identifiant du domaine.
    /// </summary>
    public static readonly string DomainIdParam = "DOMAINID";
    /// <summary>
    /// Paramètre représentant la date de fin de domaine.
    /// </summary>
    public static readonly string EndDomainTurnOverParam = "ENDDOMAINTURNOVER";
    /// <summary>
    /// Paramètre représentant les autorisations.
    /// </summary>
    public static readonly string AuthorisationsParam = "AUTHORISATIONS";
    /// <summary>
    /// Paramètre représentant l'identifiant du lieu.
    /// </summary>
    public static readonly string LocationIdParam = "LOCATIONID";
    /// <summary>
    /// Paramètre représentant l'identifiant des paramètres de SAV.
    /// </summary>
    public static readonly string SettingsIdParam = "SETTINGSID";
    /// <summary>
    /// Paramètre représentant le type de lieu des paramètres de SAV.
    /// </summary>
    public static readonly string SettingLocationTypeParam = "SETTINGLOCATIONTYPE";
    /// <summary>
    /// Paramètre représentant si la sauvegarde de fin de domaine est active ou pas.
    /// </summary>
    public static readonly string IsEndDomainBackupActiveParam = "ISENDDOMAINACTIVE";

    /// <summary>
    /// Nom de colonne représentant l'identifiant de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string IdColumnName = "Id";
    /// <summary>
    /// Nom de colonne représentant l'identifiant du domaine de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string DomainIdColumnName = "DomainId";
    /// <summary>
    /// Nom de colonne représentant la date de fin de domaine de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string EndDomainTurnOverColumnName = "EndDomainTurnOver";
    /// <summary>
    /// Nom de colonne représentant les authorisations de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string AuthorisationsColumnName = "Authorisations";
    /// <summary>
    /// Nom de colonne représentant l'identifiant du lieu de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string LocationIdColumnName = "LocationId";
    /// <summary>
    /// Nom de colonne représentant l'identifiant des paramètres de sauvegarde de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string SettingsIdColumnName = "SettingsId";
    /// <summary>
    /// Nom de colonne représentant le type de lieu des paramètres de sauvegarde de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string SettingLocationTypeColumnName = "SettingLocationType";
    /// <summary>
    /// Nom de colonne représentant si la sauvegarde de fin de domaine est active de l'objet <see cref="Lanlavik.Progiciel.Data.BackupSettings"/>.
    /// </summary>
    public static readonly string IsEndDomainActiveColumnName = "IsEndDomainActive";
  }
}
