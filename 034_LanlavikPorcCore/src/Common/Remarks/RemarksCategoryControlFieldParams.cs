namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Représentation des paramètres de récupération des types de notes de champs disponibles pour un filtrage.
    /// </summary>
    public class RemarksCategoryControlFieldParams
    {
        /// <summary>
        /// Obtient ou définit le type du concept de remarques.
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le type du sous concept de remarques.
        /// </summary>
        public RemarkSubConceptKind SubConceptKind { get; set; }
    }
}
