namespace Lanlavik.Porc.Core.Common.Remarks
{
    using System;

    /// <summary>
    /// Représente les paramètres de filre pour la récupération des valeurs de remarques de type liste.
    /// </summary>
    public class RemarkListValueParams
    {
        /// <summary>
        /// Obtient ou définit le type de concept.
        /// </summary> 
        public RemarkConceptKind ConceptKind { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la remarque.
        /// </summary> 
        public Guid RemarkId { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur booléenne indiquant si il s'agit d'une remarque provisoire ou non.
        /// </summary> 
        public bool IsPreviewed { get; set; }
    }
}
