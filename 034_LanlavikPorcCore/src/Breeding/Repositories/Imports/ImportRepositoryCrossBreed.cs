using Lanlavik.Data;
using Lanlavik.Porc.Core.Genetic.Lists;
using System;

namespace Lanlavik.Porc.Core.Breeding.Repositories.Imports
{
    /// <summary>
    /// Représente les listes des races croisées utilisées pour les des requêtes en base de données.
    /// </summary>
    public class ImportRepositoryCrossBreed
    {
        #region Properties

        /// <summary>
        /// Obtient ou définit la clé de la race croisée.
        /// </summary>
        [Key()]
        public Guid Id { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la race résultante de la race croisée.
        /// </summary>
        public Guid ChildBreedId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la race mâle de la race croisée.
        /// </summary>
        public Guid FatherBreedId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la race femelle de la race croisée.
        /// </summary>
        public Guid MotherBreedId { get; set; }

        /// <summary>
        /// Obtient ou définit l'option semi-automatique pour le tatouage des truies de la race croisée.
        /// </summary>
        public bool FemalesTattooing { get; set; }

        /// <summary>
        /// Obtient ou définit l'option semi-automatique pour le tatouage des mâles de la race croisée.
        /// </summary>
        public bool MalesTattooing { get; set; }

        /// <summary>
        /// Obtient ou définit l'option semi-automatique pour le tatouage des nés morts de la race croisée.
        /// </summary>
        public bool StillbornsTattooing { get; set; }

        /// <summary>
        /// Obtient ou définit si la race croisée est une race pure, par croisement (CT1/CT2) ou par artificiel .
        /// </summary>
        public CoveringCondition CoveringCondition { get; set; }

        /// <summary>
        /// Obtient ou définit le premier numéro de tatouage de la race croisée.
        /// </summary>
        public string FirstTattooing { get; set; }

        /// <summary>
        /// Obtient ou définit le dernier numéro de tatouage de la race croisée.
        /// </summary>
        public string LastTattooing { get; set; }

        /// <summary>
        /// Obtient ou définit le masque de tatouage de la race croisée.
        /// </summary>
        public string TattooingMask { get; set; }

        /// <summary>
        /// Obtient ou définit l'option de remise à 1 de l'incrément annuel du tatouage de la race croisée.
        /// </summary>
        public bool TattooingNewYearIncrement { get; set; }

        /// <summary>
        /// Obtient ou définit le premier numéro d'identification de la race croisée.
        /// </summary>
        public string FirstSpecificNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le dernier numéro d'identification de la race croisée.
        /// </summary>
        public string LastSpecificNumber { get; set; }

        /// <summary>
        /// Obtient ou définit le masque d'identification de la race croisée.
        /// </summary>
        public string SpecificNumberMask { get; set; }

        /// <summary>
        /// Obtient ou définit l'option sur le contrôle des tétines de la race croisée.
        /// </summary>
        public bool TeatsTest { get; set; }

        /// <summary>
        /// Obtient ou définit l'option sur le contrôle des droits et des gauches de la race croisée.
        /// </summary>
        public bool LeftRightTeatsTest { get; set; }

        /// <summary>
        /// Obtient ou définit l'option sur le contrôle des bonnes et des mauvaises tétines de la race croisée.
        /// </summary>
        public bool BadGoodTeatsTest { get; set; }

        #endregion
    }
}
