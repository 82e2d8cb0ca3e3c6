using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Représente un critère 
    /// </summary>
    [DataContract()]
    public class PreferenceBodyConditionClass
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit le type d'état corporel.
        /// </summary>
        [DataMember()]
        public BodyConditionKind BodyConditionKind { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 1.
        /// </summary>
        [DataMember()]
        public decimal MaxGroup1 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 2.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup2 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 3.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup3 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 4.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup4 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 5.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup5 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 6.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup6 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 7.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup7 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 8.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup8 { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur maximale du groupe 9.
        /// </summary>
        [DataMember()]
        public decimal? MaxGroup9 { get; set; }

        #endregion
    }
}
