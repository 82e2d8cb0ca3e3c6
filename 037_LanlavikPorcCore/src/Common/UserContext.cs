using System;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Specifications;

namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// Utilisateur connecté (session du poste) : son compte, son profil et la spécification courante.
    /// Renseigné à la sélection du domaine, vidé à la déconnexion.
    /// </summary>
    public class UserContext
    {
        private static UserContext _current = new UserContext();

        /// <summary>
        /// Contexte de l'utilisateur connecté.
        /// </summary>
        public static UserContext Current
        {
            get { return _current; }
        }

        /// <summary>
        /// Vide le contexte (déconnexion).
        /// </summary>
        public static void Clear()
        {
            _current = new UserContext();
        }

        /// <summary>
        /// Identifiant de l'utilisateur.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Groupement de l'utilisateur.
        /// </summary>
        public Guid? UserFarmGroupId { get; set; }

        /// <summary>
        /// Indique si l'utilisateur est administrateur.
        /// </summary>
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Profil de l'utilisateur.
        /// </summary>
        public POProfile Profile { get; set; }

        /// <summary>
        /// Spécification courante.
        /// </summary>
        public Specification Specification { get; set; }
    }
}
