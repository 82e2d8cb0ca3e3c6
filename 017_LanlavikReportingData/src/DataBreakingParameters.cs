namespace Lanlavik.Reporting.Data
{
    using System;

    /// <summary>
    /// Couple : mode de coupure de donnees (taille maximum ou duree)
    /// + la valeur du mode de coupure.
    /// (ou encore methode de coupure + valeur de coupure)
    /// </summary>
    public class DataBreakingParameters
    {
        #region Public properties

        /// <summary>
        /// Duree (TimeSpan) au bout de laquelle les donnees doivent etre coupees.
        /// </summary>
        public TimeSpan? TimeOut { get; set; }

        /// <summary>
        /// Taille maximum (Nb d'octets) des donnees avant de les couper.
        /// Taille mini de données (en octets) pour découper : 4096.
        /// </summary>
        public long? MaxSize { get; set; }

        /// <summary>
        /// Taille minimum de données (en octets) pour définir un découpage forcé.
        /// </summary>
        public static long MinDataSize
        {
            get
            {
                // 4096 bytes; this is a fixed value with no setter and is independent of MaxSize.
                return 4096;
            }
        }

        #endregion Public properties

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataBreakingParameters()
        {
            // Both null means no breaking criterion is set.
            TimeOut = null;
            MaxSize = null;
        }

        #endregion Constructors
    }
}
