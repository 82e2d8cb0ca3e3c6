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
        /// le#170079 : [UT] Var ERP - Les référentiels de porcIS qui ne sont pas partagés sur un ERP ne doivent pas s'afficher.
        /// Vrai seulement si Repository
        /// </summary>
        Repository = 1,
        /// <summary>
        /// le#170079 : [UT] Var ERP - Les référentiels de porcIS qui ne sont pas partagés sur un ERP ne doivent pas s'afficher.
        /// Vrai dans tous les cas
        /// </summary>
        All = 1,
        /// <summary>Lien au référentiel.</summary>
        RepositoryConceptLink = Repository,
        /// <summary>Liens aux concepts.</summary>
        ConceptLinks = 2,
    }
}
