/*
 * Data contract for one help-video link: an integer id, a title, a URL and a player-dependent
 * attribute string, each a plain get/set over a backing field and each marked DataMember so
 * serializers carry all four.
 */
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.HelpVideos
{
    /// <summary>
    /// Classe représentant un lien "Video d'aide" associé à un manuel
    /// </summary>
    [DataContract()]
    public class VideoLink
    {
        /// <summary>
        /// Starts at 0 until a caller assigns it; this class does not check that ids are unique.
        /// </summary>
        private int _videoId = 0;
        private string _title;
        private string _url;
        /// <summary>
        /// Stored verbatim; this class neither parses nor checks the attribute string.
        /// </summary>
        private string _videoAttributes;

        /// <summary>
        /// Un identifiant unique de vidéo
        /// </summary>
        [DataMember]
        public int VideoId
        {
            get { return _videoId; }
            set { _videoId = value; }
        }

        /// <summary>
        /// Le titre de la vidéo
        /// </summary>
        [DataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// la bonne URL de la Vidéo ( youtube ou autre)
        /// </summary>
        [DataMember]
        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Attributs passés à la video, dépendant du type de lecteur
        /// </summary>
        [DataMember]
        public string VideoAttributes
        {
            get { return _videoAttributes; }
            set { _videoAttributes = value; }
        }
    }
}
