namespace Lanlavik.Progiciel.MailerService {
    /// <summary>
    /// Subject and body (HTML or plain text) of a mail sent through the mailer web service.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="wsMailer")]
    public class cMessage {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Objet { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MessageHTML { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string MessageTEXT { get; set; }
    }
}
