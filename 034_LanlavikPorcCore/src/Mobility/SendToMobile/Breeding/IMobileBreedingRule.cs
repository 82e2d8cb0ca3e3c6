using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
  /// <summary>
  /// Interface d'une règle de saisie des données de reproduction pour le mobile
  /// </summary>
  public interface IMobileBreedingRule
  {
    #region Properties

    /// <summary>
    /// Identifiant du site de production
    /// </summary>
    Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Mode de saisie des loges
    /// </summary>
    MobileInputKind InputBatch { get; set; }

    /// <summary>
    /// Type de logettes utilisé as référence
    /// </summary>
    string ReferenceBatchKind { get; set; }

    /// <summary>
    /// Age minimum (en jours) autorisé pour les verrats pour ce site
    /// </summary>
    int AgeControlMin { get; set; }

    /// <summary>
    /// Age maximum (en jours) autorisé pour les verrats pour ce site
    /// </summary>
    int AgeControlMax { get; set; }

    /// <summary>
    /// Identifiant du message à afficher si l'age n'est pas compris dans l'intervalle AgeControlMin/AgeControlMax de cette règle (null si aucun message)
    /// </summary>
    MobileMessage AgeControlErrorId { get; set; }

    /// <summary>
    /// Durée maximal (en jours) depuis le dernier événement pour les truies pour ce site
    /// </summary>
    int IntervalLastEventMax { get; set; }

    /// <summary>
    /// Identifiant du message à afficher si l'intervalle entre la date du jour et la date du dernier événement est supérieur à l'intervalle LastEventIntervalMax de cette règle (null si aucun message)
    /// </summary>
    MobileMessage IntervalLastEventMaxErrorId { get; set; }

    /// <summary>
    /// Intervalle minimum (en jours) entre la date de la mise bas ou du sevrage et la mise à la reproduction suivante pour ce site
    /// </summary>
    int IntervalReferenceMin { get; set; }

    /// <summary>
    /// Intervalle maximum (en jours) entre la date de la mise bas ou du sevrage et la mise à la reproduction suivante pour ce site
    /// </summary>
    int IntervalReferenceMax { get; set; }

    /// <summary>
    /// Identifiant du message à afficher si l'intervalle entre la date actuelle et la date du dernier événement est inférieur à l'intervalle IntervalMinReference ou supérieur à l'intervalle IntervalMaxReference (null si aucun message)
    /// </summary>
    MobileMessage IntervalReferenceErrorId { get; set; }

    /// <summary>
    /// Mode de saisie de l'épaisseur du lard
    /// </summary>
    MobileInputKind InputBackfatThickness { get; set; }
    #endregion
  }
}
