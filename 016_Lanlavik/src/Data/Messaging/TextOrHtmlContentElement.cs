using System.Runtime.Serialization;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Contenu texte et/ou HTML (d'un message, d'une signature), que l'éditeur HTML convertit d'un format à l'autre.
    /// </summary>
    [DataContract]
    public class TextOrHtmlContentElement
    {
        [DataMember]
        public string ContentText { get; set; }

        [DataMember]
        public string ContentHtml { get; set; }
    }
}
