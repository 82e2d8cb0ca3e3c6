/*
 * Sends a System.Net.Mail message through the wsMailer SOAP service, or through a substitute
 * IEMailService when one has been set. SendEMail maps the sender, recipient lists, body and
 * subject onto cMailParam and opens a BasicHttpBinding client for a single call. The substitute is
 * static, so it affects every caller in the process.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.ServiceModel;
using Lanlavik.Progiciel.MailerService;

namespace Lanlavik.Progiciel.Net
{
	/// <summary>
	/// Classe permettant d'envoyer un mail à l'aide du Service Lanlavik wsMailer
	/// <seealso cref="Lanlavik.Progiciel.MailerService"/>
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class SendMailFromLanlavikService
	{
		static IEMailService _alternativeEMailService = null;
		/// <summary>
		/// Internal and write-only. While it is non-null, SendEMail hands the whole message to it
		/// and never builds the SOAP request.
		/// </summary>
		internal static IEMailService AlternativeEMailService
		{
			set { _alternativeEMailService = value; }
		}

		/// <summary>
		/// Keeps only each address's Address string and drops display names. An empty collection
		/// yields an empty array, not null.
		/// </summary>
		private static string[] ConvertMailAddresseCollection(MailAddressCollection addressCollection)
		{
			List<String> stringsEmails = new List<string>();
			foreach (MailAddress mailAdress in addressCollection)
			{
				stringsEmails.Add(mailAdress.Address);
			}
			return stringsEmails.ToArray();
		}

		/// <summary>
		/// Envoi un mail
		/// </summary>
		/// <param name="mail">Mail à envoyer</param>
		/// <param name="errorMsg">Message d'erreur en cas d'echec</param>
		/// <returns>Succes oui/non</returns>
		public static Boolean SendEMail(MailMessage mail, out string errorMsg)
		{
			// Assigned first because an out parameter must be set before the early return through
			// the substitute service.
			errorMsg = string.Empty;

			if (_alternativeEMailService != null)
				return _alternativeEMailService.SendEMail(mail);

			AuthHeader authHeader = new AuthHeader();
			authHeader.Login = "wsMailer";
			authHeader.Password = "<MAILER_PASSWORD>";

			cMailParam mailParam = new cMailParam();
			mailParam.Application = "ToolsProgiciel";

			cContact sender = new cContact();
			sender.Email = mail.From.Address;
			sender.DisplayName = mail.From.DisplayName;
			mailParam.Emetteur = sender;

			mailParam.Destinataires = ConvertMailAddresseCollection(mail.To);
			mailParam.Ccs = ConvertMailAddresseCollection(mail.CC);
			mailParam.Bccs = ConvertMailAddresseCollection(mail.Bcc);

			cMessage message = new cMessage();
			mailParam.Message = message;
			// Only one body field is filled, chosen by IsBodyHtml.
			if (mail.IsBodyHtml)
				message.MessageHTML = mail.Body;
			else
				message.MessageTEXT = mail.Body;
			message.Objet = mail.Subject;

			if (mail.Attachments.Count > 0)
				throw new NotImplementedException("Les pièces jointes ne sont pas supportées dans cette version");

			EndpointAddress endpoint = new EndpointAddress("http://mailer.example/wsMailer.asmx");
			System.ServiceModel.Channels.Binding binding = new BasicHttpBinding();
			wsMailerSoapClient client = new wsMailerSoapClient(binding, endpoint);
			try
			{
				return client.EmailEnvoyer(authHeader, mailParam, out errorMsg);
			}
			finally
			{
				// Runs even if EmailEnvoyer throws, so the client is closed on every path once it
				// exists.
				client.Close();
			}
		}
	}
}
