using System;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    /// <summary>
    /// Définit un éleveur d'export
    /// </summary>
    public class ExportGeneticBreeder
    {
        /// <summary>
        /// Obtient ou définit l'id de l'éleveur
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro additionnel
        /// </summary>
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le sexe de l'éleveur
        /// </summary>
        public Sex Sex { get; set; }
        
        /// <summary>
        /// Obtient ou définit la date de naissance de l'éleveur
        /// </summary>
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Obtient ou définit la référence spécifique 
        /// </summary>
        public string SpecificNo { get; set; }

        /// <summary>
        /// Breed of the breeder as an id. The repository code on the next line is a separate string
        /// for the same breed.
        /// </summary>
        public Guid? BreedId { get; set; }
        public string RepositoryBreedCode { get; set; }
        /// <summary>
        /// The father and mother are identified by additional number, each with its breed as an id
        /// and as a repository code.
        /// </summary>
        public string FatherAdditionalNo { get; set; }
        public Guid? FatherBreedId { get; set; }
        public string FatherRepositoryBreedCode { get; set; }
        public string MotherAdditionalNo { get; set; }
        public Guid? MotherBreedId { get; set; }
        public string MotherRepositoryBreedCode { get; set; }

        /// <summary>
        /// Obtient ou définit si l'éleveur est issu d'une paillete connue
        /// </summary>
        public bool? IsBoarAI { get; set; }

        #region Constructor
        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportGeneticBreeder()
        {
        }
        #endregion
    }
}
