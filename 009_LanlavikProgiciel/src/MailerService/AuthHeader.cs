namespace Lanlavik.Progiciel.MailerService {
    /// <summary>
    /// SOAP header of the mailer web service: the account the call is made with.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="wsMailer")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="wsMailer", IsNullable=false)]
    public class AuthHeader {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Login { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Password { get; set; }
    }
}
