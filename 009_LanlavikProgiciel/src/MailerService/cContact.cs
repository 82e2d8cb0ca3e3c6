namespace Lanlavik.Progiciel.MailerService {
    /// <summary>
    /// A mail address with its display name, for the mailer web service.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="wsMailer")]
    public class cContact {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Email { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DisplayName { get; set; }
    }
}
