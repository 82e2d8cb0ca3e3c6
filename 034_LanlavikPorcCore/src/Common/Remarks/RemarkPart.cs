using System;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Catégorie de Référentiels
    /// </summary>
    [Flags]
    public enum RemarkPart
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
        Undefined = None,
        Unspecified = None,
    }
}
