namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;

    /// <summary>
    /// Représentation d'une remarques provisoire.
    /// </summary>
    public class PreviewedRemarkValue
    {
        /// <summary>
        /// Obtient ou définit l'identifiant de la remarque.
        /// </summary>
        public Guid RemarkId { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la remarque.
        /// </summary>
        public string RemarkName { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la catégorie de remarque
        /// </summary> 
        public Guid? CategoryId { get; set; }

        /// <summary>
        /// Obtient ou définit le nom de la catégorie de remarque
        /// </summary> 
        public string CategoryName { get; set; }

        /// <summary>
        /// Obtient ou définit le texte format de la valeur
        /// </summary> 
        public string FormatText { get; set; }

        /// <summary>
        /// Obtient ou définit le type de la remarque
        /// </summary> 
        public RemarkKind Kind { get; set; }

        /// <summary>
        /// Obtient ou définit la valeur de la remarque
        /// </summary> 
        public object DefaultValue { get; set; }
    }
}
