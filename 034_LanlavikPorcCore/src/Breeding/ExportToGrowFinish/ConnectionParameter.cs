using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region ConnectionParameter
  //-------------------------------------------------------------------------------------------------------------------------------
  /// <summary>
  /// Classe ConnectionParameter
  /// </summary>
  //-------------------------------------------------------------------------------------------------------------------------------
  public class ConnectionParameter
  {
    /// <summary>
    /// Type de mise en service WCF
    /// </summary>
    public int ServiceConfigurationType { get; set; }

    /// <summary>
    /// Nom d'hôte ou adresse IP du serveur WCF
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// Numéro de port du serveur WCF
    /// </summary>
    public int Port { get; set; }

    /// <summary>
    /// Version applicative du WCF
    /// </summary>
    public string ApplicationVersion { get; set; }

    /// <summary>
    /// Code client pour le WCF
    /// </summary>
    public string ClientId { get; set; }

    /// <summary>
    /// Code domaine pour le WCF
    /// </summary>
    public int DomainId { get; set; }

    /// <summary>
    /// Libellé du jeu de données (BD à atteindre)
    /// </summary>
    public string DatasetLabel { get; set; }

    /// <summary>
    /// Login pour la connexion du serveur WCF
    /// </summary>
    public string Logon { get; set; }

    /// <summary>
    /// Mot de passe pour la connexion du serveur WCF
    /// </summary>
    public string Password { get; set; }

    /// <summary>
    /// Correspondances Identifiant de porcherie PO > Identifiant de porcherie GrowFinish
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public Dictionary<Guid, string> ProductionUnits { get; set; }

		/// <summary>
		/// Chemin de l'exécutable
		/// </summary>
		public string BellatroPorcExePath { get; set; }
		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ConnectionParameter()
    {
      // The map is created empty so production units can be added straight away. The key is the
      // breeding-side production unit identifier and the value is the matching GrowFinish
      // identifier. A unit with no entry has no counterpart on the fattening side. Because a
      // dictionary allows only one value per key, each breeding unit maps to at most one
      // GrowFinish unit.
      this.ProductionUnits = new Dictionary<Guid, string>();
    }
    #endregion
  }
	#endregion
}
