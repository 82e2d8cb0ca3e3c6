using System;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Act de fournitre des informations sur l'utilisation des champs.
    /// </summary>
    [Serializable]
    public enum ActionOfProvide
    {
        /// <summary>
        /// Pas de collaboration sur l'utilisation des champs.
        /// </summary>
        None,
        /// <summary>
        /// Pour choisir des champs.
        /// </summary>
        ForChosseField,
        /// <summary>
        /// Pour trouver des champs.
        /// </summary>
        ForFindField,
    }
}
