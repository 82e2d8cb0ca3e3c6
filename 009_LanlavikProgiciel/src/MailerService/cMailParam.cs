/*
 * Carries one mail for the mailer web service. XmlType puts the type in the "wsMailer" XML
 * namespace, and each Order value fixes where its element appears when serialized, from
 * Application first to Message last.
 */
namespace Lanlavik.Progiciel.MailerService {
    /// <summary>
    /// The mail handed to the mailer web service: sending application, sender, recipients and message.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="wsMailer")]
    public class cMailParam {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Application { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public cContact Emetteur { get; set; }

        /// <summary>
        /// The three address lists are serialized as wrapper elements holding one item per string.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public string[] Destinataires { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public string[] Ccs { get; set; }

        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public string[] Bccs { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public cMessage Message { get; set; }
    }
}
