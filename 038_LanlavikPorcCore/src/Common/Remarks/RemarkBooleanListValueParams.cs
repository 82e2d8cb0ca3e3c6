namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Classe d'interface utilisateur utilisé comme paramètre de lecture des repères booléens
    /// </summary>
    public class RemarkBooleanListValueParams
    {
        /// <summary>
        /// Indique si on est en prévisualisation avant impression
        /// </summary>
        public bool IsPreviewed { get; set; }
    }
}
