namespace Lanlavik.Porc.Core.Health.Lists
{
    /// <summary>
    /// Représente une spécialité vétérinaire
    /// </summary>
    public class ReportVeterinaryProduct
    {
        /// <summary>
        /// Récupère ou définit le nom
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Récupère ou définit le libellé de l'unité UP associé
        /// </summary>
        public string UnitFactorLabel { get; set; }

        /// <summary>
        /// Récupère ou définit le libellé de la durée
        /// </summary>
        public string DurationLabel { get; set; }

        /// <summary>
        /// Récupère ou définit le code barre
        /// </summary>
        public object QRCode { get; set; }

        /// <summary>
        /// Complement du nom
        /// </summary>
        public string Name2 { get; set; }

        /// <summary>
        /// Complement du libellé de l'unité UP associé
        /// </summary>
        public string UnitFactorLabel2 { get; set; }

        /// <summary>
        /// Complement du libellé de la durée
        /// </summary>
        public string DurationLabel2 { get; set; }

        /// <summary>
        /// Complement du code barre
        /// </summary>
        public object QRCode2 { get; set; }
    }
}
