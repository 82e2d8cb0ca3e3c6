using System;

namespace Lanlavik.Porc.Core.Administration.Delegations
{
    /// <summary>
    /// Constantes pour les fonctionnalités déléguables 
    /// </summary>
    [Flags]
    public enum DelegationFunctionalSet
    {
        /// <summary>
        /// Pas de fonctionnalité déléguée
        /// </summary>
        None = 0,
        /// <summary>
        /// Fonctionnalité délégué (juste pour qu'il y ait quelque chose après le None)
        /// </summary>
        NoAccess = 1,
        /// <summary>
        /// Fonctionnalités d'élevage
        /// </summary>
        Breeding = 2,
        /// <summary>
        /// Fonctionnalités d'amélioration génétique
        /// </summary>
        Genetic = 4,
        /// <summary>
        /// Fonctionnalités de gestion de la croissance
        /// </summary>
        Growth = 8,
        /// <summary>
        /// Fonctionnalités de gestion économique
        /// </summary>
        Economic = 16,
        /// <summary>
        /// Fonctionnalités de gestion sanitaire
        /// </summary>
        Sanitary = 32,
        /// <summary>
        /// Fonctionnalités d'échanges (imports et exports)
        /// </summary>
        Exchange = 64,
    }
}
