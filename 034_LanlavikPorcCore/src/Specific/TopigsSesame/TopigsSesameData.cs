using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
    /// <summary>
    /// Classe d'entité décrivant les informations d'une truie à exporter.
    /// </summary>
    public class TopigsSesameData
    {
        /// <summary>
        /// Propriété TopigsId (System.String)
        /// </summary>
        [Key]
        public string TopigsId { get; set; }

        /// <summary>
        /// Propriété TopigsCode (System.String)
        /// </summary>
        public string TopigsCode { get; set; }
    }
}
