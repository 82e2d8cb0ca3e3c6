using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Modèle de message.
    /// </summary>
    public class MessageModel
    {
        public Guid Id { get; set; }

        /// <summary>Nom du modèle, unique.</summary>
        public string Label { get; set; }

        public string Title { get; set; }

        /// <summary>Contenu, HTML ou texte selon <see cref="IsHtml"/>.</summary>
        public string Content { get; set; }

        /// <summary>Un modèle par défaut ne peut être ni remplacé ni supprimé.</summary>
        public bool IsDefault { get; set; }

        public bool IsHtml { get; set; }
    }
}
