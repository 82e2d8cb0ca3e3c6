using System;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
  /// <summary>
  /// Rapport d'édition : Carnet sanitaire de l'animal.
  /// </summary>
  public interface IHealthTreatmentHistoryReportParameterDetail
  {
    /// <summary>
    /// Masquer Carnet sanitaire OUI/NON.
    /// </summary>
    bool HideHealthHistory { get; set; }

    /// <summary>
    /// Nombre de Parité à editer OUI/NON.
    /// </summary>
    bool HealthHistoryAllParities { get; set; }

    /// <summary>
    /// Numéro de portée ou renvoie la valeur null si pas de numéro de troupeau alloué.
    /// </summary>
    Nullable<int> HealthHistoryParityNumber { get; set; }

    /// <summary>
    /// Affichage données individuelles OUI/NON.
    /// </summary>
    bool ShowIndividualTreatments { get; set; }

    /// <summary>
    /// Affichage données collectives OUI/NON.
    /// </summary>
    bool ShowCollectiveTreatments { get; set; }

    /// <summary>
    /// Affichage données porcelets OUI/NON.
    /// </summary>
    bool ShowPigletTreatments { get; set; }
  }
}
