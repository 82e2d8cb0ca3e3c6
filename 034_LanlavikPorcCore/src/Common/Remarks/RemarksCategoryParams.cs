namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Représentation des paramètres de filtrage des catégories de remarques.
    /// </summary>
    public class RemarksCategoryParams
    {
        /// <summary>
        /// Obtient ou définit le concept de la remarque.
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le sous-concept de la remarque.
        /// </summary>
        public RemarkSubConceptKind SubConceptKind { get; set; }
    }
}
