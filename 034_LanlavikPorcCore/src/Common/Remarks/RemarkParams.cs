namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Représentation des paramètres de filtrage des remarques.
    /// </summary>
    public class RemarkParams
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RemarkParams"/>.
        /// </summary>
        public RemarkParams()
        {
            // The list starts empty, so a filter built in code excludes nothing until ids are
            // added. Duplicate ids are not removed here.
            this.ExcludeRemarkIds = new List<Guid>();
        }

        /// <summary>
        /// Obtient ou définit le concept de la remarque.
        /// </summary>
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit le sous-concept de la remarque.
        /// </summary>
        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit la liste des identifiants de remarques à exclure.
        /// </summary>        
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> ExcludeRemarkIds { get; set; }

        /// <summary>
        /// Obtient ou définit le type de la remarque.
        /// </summary>
        public RemarkKind? RemarkKind { get; set; }

        /// <summary>
        /// Obtient ou définit le texte de formatage de la remarque.
        /// </summary>
        public string RemarkFormatText { get; set; }
    }
}
