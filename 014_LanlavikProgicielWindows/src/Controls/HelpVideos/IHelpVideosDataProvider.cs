using System;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.HelpVideos;

namespace Lanlavik.Progiciel.Windows.Controls.HelpVideos
{
    /// <summary>
    /// Défini un objet capable de fournir un certain jeu de vidéos associés à une fonctionnalité
    /// </summary>
    internal interface IHelpVideosDataProvider
    {
        /// <summary>
        /// Préchargement des aides vidéos pour le contexte courant si une tâche de préchargement n'est pas déjà en cours
        /// </summary>
        void PreloadVideos();

        /// <summary>
        /// Obtient les aides en vidéos pour la fonctionnalité spécifiée 
        /// dépendamment des droits de la personne connectée
        /// </summary>
        /// <param name="featureId">Id de la fonctionnalité</param>
        /// <returns>Aides en vidéos pour la fonctionnalité spécifiée dépendamment des droits de la personne connectée</returns>
        BusinessResult<VideoLinksList> GetVideos(String featureId);

        /// <summary>
        /// Indique que la personne connectée a visionné la vidéo d'identifiant vidéoId
        /// </summary>
        /// <param name="videoId">Identifiant de la vidéo visionnée</param>
        void NotifyVideoViewing(Int32 videoId);

        /// <summary>
        /// Supprime les aides en vidéos préchargées pour le contexte courant
        /// </summary>
        void ClearVideos();
    }
}
