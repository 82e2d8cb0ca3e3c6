using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
    /// <summary>
    /// Classe d'entité reprenant les informations nécessaires à l'export
    /// </summary>
    public class ExportTopigsSesameData
    {
        /// <summary>
        /// Propriété TopigsSesameDatas (Dictionary -Guid, TopigsSesameData-)
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public Dictionary<Guid, TopigsSesameData> TopigsSesameDatas { get; set; }

        #region Constructeur

        /// <summary>
        /// Constructeur de l'entity ExportTopigsSesameData
        /// </summary>
        public ExportTopigsSesameData()
        {
            // The dictionary is keyed by Guid, so each Guid maps to one TopigsSesameData. Adding
            // the same Guid twice with Add throws ArgumentException.
            this.TopigsSesameDatas = new Dictionary<Guid, TopigsSesameData>();
        }

        #endregion
    }
}
