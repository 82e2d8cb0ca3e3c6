using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Common.Repositories
{
    public class RepositoryParams
    {
        /// <summary>
        /// Paramètres de récupération du référentiel
        /// </summary>
        public RepositoryKind Kind { get; set; }

        /// <summary>
        /// Restricts the lookup to these repositories; may be null.
        /// </summary>
        public List<Guid> RepositoryIds { get; set; }

        /// <summary>
        /// Unité de production, non utilisé en V3, préparer aux référentiels techniques par production
        /// </summary>
        public Guid? ProductionUnitId { get; set; }
    }
}
