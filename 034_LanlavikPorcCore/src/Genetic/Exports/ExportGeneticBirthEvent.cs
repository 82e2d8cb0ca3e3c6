using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    /// <summary>
    /// Définit un événement de mise bas d'export
    /// </summary>
    public class ExportGeneticBirthEvent
    {
        /// <summary>
        /// Obtient ou définit l'id de la mise bas
        /// </summary>
        public Guid FarrowingId { get; set; }

        /// <summary>
        /// Obtient ou définit l'id de la race de l'enfant
        /// </summary>
        public Guid? ChildBreedId { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la race de l'enfant
        /// </summary>
        public string RepositoryBreedCode { get; set; }

        /// <summary>
        /// Obtient ou définit la date de naissance
        /// </summary>
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la truie
        /// </summary>
        public Guid SowId { get; set; }

        /// <summary>
        /// Obitent ou définit les identifiants des verrats de sélection possibles
        /// </summary>
        public HashSet<Guid> BoarIds { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du verrat connu, null si pas de verrat connu
        /// </summary>
        public Guid? FatherBreedId { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la race du verrat connu, null si pas de verrat connu
        /// </summary>
        public string FatherRepositoryBreedCode { get; set; }

        #region Constructor
        /// <summary>
        /// A birth event can list several candidate boars. FatherBreedId and
        /// FatherRepositoryBreedCode are null when no known boar applies.
        /// </summary>
        public ExportGeneticBirthEvent()
        {
            // A HashSet, so adding the same boar twice keeps it only once.
            BoarIds = new HashSet<Guid>();
        }
        #endregion
    }
}
