using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Représente la sélection de l'état corporel et de la remarque.
    /// </summary>
    public class PreferenceBodyConditionRemarkSelection
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de l'état corporel.
        /// </summary>
        [Key()]
        public BodyConditionKey BodyConditionKey { get; set; }

        /// <summary>
        /// Obtient ou définit le code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Obtient le nom.
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
