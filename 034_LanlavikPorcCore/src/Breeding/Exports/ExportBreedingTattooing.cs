using System;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Tatouage à la naissance
    /// </summary>
    public class ExportBreedingTattooing
    {
        /// <summary>
        /// Identifiers of a piglet tattooed at birth. The breed can be given by id and by
        /// repository code.
        /// </summary>
        public string TattooingNo { get; set; }

        public string EarTagNo { get; set; }

        public string SpecificNo { get; set; }

        public Sex Sex { get; set; }

        public bool IsStillborn { get; set; }

        public bool IsCastrated { get; set; }

        /// <summary>
        /// Race
        /// </summary>
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Code de la race dans le repository
        /// </summary>
        public string RepositoryBreedCode { get; set; }
    }
}
