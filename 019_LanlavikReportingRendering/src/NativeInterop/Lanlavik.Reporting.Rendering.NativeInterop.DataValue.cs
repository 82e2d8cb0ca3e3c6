using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Valeur brute d'un champ.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct DataValue
    {
        /// <summary>
        /// Type de la donnée.
        /// </summary>
        public DataType DataType { get; set; }
        
        /// <summary>
        /// Valeur brute d'alphanumerique
        /// </summary>
        public string AlphanumericData { get; set; }

        /// <summary>
        /// Valeur brute de date/heure
        /// </summary>
        public DateTime? DateTimeData { get; set; }

        /// <summary>
        /// Valeur brute d'image
        /// </summary>
        public string ImageData { get; set; }

        /// <summary>
        /// Valeur brute de numérique
        /// </summary>
        public double? NumericData { get; set; }

        /// <summary>
        /// Valeur brute de libellé de wording
        /// </summary>
        public string WordingData { get; set; }

        /// <summary>
        /// Valeur vectorielle
        /// </summary>
        public string VectorData { get; set; }

        /// <summary>
        /// Valeur de la tuile
        /// </summary>
        public int? TileData { get; set; }
    }
}
