namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;

    /// <summary>
    /// Parametres de recherche sur les spécialités 
    /// </summary>
    public class VeterinaryProductParams
    {
        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="VeterinaryProductParams"/>.
        /// </summary>
        public VeterinaryProductParams()
        {
            // All four flags are set explicitly. With both IsVaccine and IsNoVaccine true, the
            // default search covers vaccines and non-vaccines alike, and OnlyVisible keeps hidden
            // products out. Clearing both vaccine flags leaves a filter that matches neither kind.
            this.OnlyVisible = true;
            this.IsVaccine = true;
            this.IsNoVaccine = true;
            // Repository products are not added unless the caller asks for them.
            this.AddRepository = false;
        }

        #endregion Constructeur

        /// <summary>
        /// Assesseurs DateOfUse
        /// </summary>
        public DateTime? DateOfUse { get; set; }

        /// <summary>
        /// Assesseurs OnlyVisible
        /// </summary>
        public bool OnlyVisible { get; set; }

        /// <summary>
        /// Assesseurs IsVaccine
        /// </summary>
        public bool IsVaccine { get; set; }

        /// <summary>
        /// Assesseurs IsNoVaccine
        /// </summary>
        public bool IsNoVaccine { get; set; }

        /// <summary>
        /// Assesseurs AddRepository
        /// </summary>
        public bool AddRepository { get; set; }
    }
}
