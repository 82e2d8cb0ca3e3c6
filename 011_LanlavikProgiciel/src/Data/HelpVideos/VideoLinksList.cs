/*
 * Groups the help-video links for one feature, identified by FeatureId, which is marked as the key
 * and serialized with the list.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.HelpVideos
{
    /// <summary>
    /// Classe représentant une liste de lien "Video d'aide"
    /// </summary>
    [DataContract()]
    public class VideoLinksList
    {
        private string _featureId;
        /// <summary>
        /// Initialized to an empty list so a new instance never returns null, though the setter can
        /// still replace it with null.
        /// </summary>
        private List<VideoLink> _videos = new List<VideoLink>();

        [DataMember]
        [Key]
        public string FeatureId
        {
            get { return _featureId; }
            set { _featureId = value; }
        }

        /// <summary>
        /// Une liste de liens "Video d'aide" pour une fonctionnalité
        /// </summary> 
        [DataMember]
        public List<VideoLink> Videos
        {
            get { return _videos; }
            set { _videos = value; }
        }
    }
}
