using Lanlavik.Data;
using System;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Categorie de Référentiels
    /// </summary>
    [Flags]
    public enum RemarksCategoryPart
    {
        /// <summary>
        /// Aucun
        /// </summary>
        None = 0,
        /// <summary>
        /// Vrai seulement si Repository
        /// </summary>
        Repository = 1,
        /// <summary>
        /// Vrai dans tous les cas
        /// </summary>
        All = 1,
        /// <summary>Lien au référentiel.</summary>
        RepositoryConceptLink = Repository,
        /// <summary>Liens aux concepts.</summary>
        ConceptLinks = 2,
    }
}
