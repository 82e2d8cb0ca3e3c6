/*
 * Sends a Message by one of three routes and reports expected failures as errors collected in a
 * BusinessResult. SendMail first validates the message against a MessagingParameter with
 * CheckSendMailContext and then routes by account type. Smtp accounts get a mail built with the
 * Limilabs fluent API and sent over a Smtp connection. LanlavikActiveMail accounts go either to
 * the Outlook helper or to an external sender process that reads a SOAP-serialized temp file. Send
 * instead drives the IsafilNet_V2Soap web service through TestConnect, CreateGrpDest and
 * InitAndSend, each running only if the results merged so far are successful.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Data.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;
using Lanlavik.IO;
using Lanlavik.Resources;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.ServiceModel;
using Lanlavik.Security;

using Limilabs.Client.SMTP;
using Limilabs.Mail;
using Limilabs.Mail.Fluent;
using Trace = Lanlavik.Diagnostics.Trace;

namespace Lanlavik.Messaging
{
	/// <summary>
	/// Classe de service offrant des services d'envois de messages.
	/// </summary>
	public static class MessageManager
	{
		/// <summary>
		/// Group name sent with every CreeGroupe call, so each Send goes through a group of this
		/// one name.
		/// </summary>
		private const string ConstGrpName="Grp_Mailing_Mgr";
		/// <summary>
		/// TestFonctionnement must return exactly this value; any other value becomes a
		/// TestConnectError carrying the returned code.
		/// </summary>
		private const int ReturnOKTestFct=50;
		/// <summary>
		/// CreeGroupe and InitEnvoiMonoWithExp succeed when they return at least this value, and
		/// the real id is the result minus it. For example, a result of 137 gives id 37.
		/// </summary>
		private const int ReturnOKCreateGrp=100;
		/// <summary>
		/// StockeDoc succeeds at or above this value, and the stored document id is the result
		/// minus it, as for groups.
		/// </summary>
		private const int ReturnOKAddPj=100;
        private const int ReturnOKCreateMsg = 100;

        /// <summary>
        /// CreeDesti, setDocs, setDocsNotRemove and LanceEnvoi return exactly this on success; the same value
        /// is also passed as an argument to setDocs and setDocsNotRemove.
        /// </summary>
        private const int ResultOkAction = 0;

		/// <summary>
		/// Passed to LanceEnvoi for the two slots that are always sent this way, and as the default
		/// for the mail and SMS slots.
		/// </summary>
		private const string ConstChannelDisabled="T";
		/// <summary>
		/// Replaces the disabled flag in the mail or SMS slot of LanceEnvoi when ChannelToUse
		/// selects that channel.
		/// </summary>
		private const string ConstChannelEnabled="N";
        /// <summary>
        /// Prepended to every receiver address before the MAPI send when the client is an Outlook
        /// older than the Office 2007 check.
        /// </summary>
        private const string OutlookLegacyReceiverEmailPrefix = "smtp:";

        /// <summary>
        /// Selects which external sender executable SendMapiMail starts: ZALNETRO.SendMail.exe when
        /// true, ZALNETRO.SendMail32.exe otherwise.
        /// </summary>
        private static bool _use64BitsMapi = false;
        /// <summary>
        /// The setter is internal, so only code in this assembly can switch which external sender
        /// executable is used.
        /// </summary>
        public static bool Use64BitsMapi
        {
            get { return _use64BitsMapi; }
            internal set { _use64BitsMapi = value; }
        }

		/// <summary>
		/// Compared by plain string equality with MessagingParameter.MessagingClient and with
		/// MessagingHelper.DefaultMessagingClient to decide whether Outlook handles a
		/// LanlavikActiveMail send.
		/// </summary>
		public static readonly string MicrosoftOutlook = "Microsoft Outlook";

		/// <summary>
		/// Holds the registered provider description; RegisterMessagingParametersDataProvider
		/// updates it through TranslateFor rather than replacing the instance.
		/// </summary>
		internal static RefObjectDescription<IMessagingParametersDataProvider> messagingParametersDataProviderDescriptionInternal = new RefObjectDescription<IMessagingParametersDataProvider>();

		/// <summary>
		/// Enregistre le fournisseur de données permettant d'accéder aux paramètres de messagerie
		/// </summary>
		/// <param name="messagingParametersDataProviderDescription">un fournisseur de données permettant d'accéder aux paramètres de messagerie</param>
		public static void RegisterMessagingParametersDataProvider(IObjectDescription messagingParametersDataProviderDescription)
		{
			// The shared instance is updated in place, so code holding a reference to it sees the
			// newly registered provider.
			messagingParametersDataProviderDescriptionInternal.TranslateFor(messagingParametersDataProviderDescription);
		}

		/// <summary>
		/// Envoyer un mail.
		/// </summary>
		/// <param name="message">le message à envoyer.</param>
		/// <param name="messagingParameterId">Identifiant du paramètrage de messagerie.</param>
		/// <returns></returns>
		public static BusinessResult SendMail(Message message, Guid messagingParameterId)
		{
			BusinessResult result = new BusinessResult();

			MessagingParameter messagingParameters;
			// The lookup errors are merged first. If the lookup succeeds but yields null
			// parameters, the method returns that successful result without sending anything.
			result.Merge(MessagingHelper.GetMessagingParameterByMessagingParameterId(messagingParameterId, out messagingParameters));

			if (result.IsSuccess && messagingParameters != null)
			{
				result.Merge(SendMail(message, messagingParameters));
			}

			return result;
		}

		/// <summary>
		/// Envoyer un mail.
		/// </summary>
		/// <param name="message">le message à envoyer.</param>
		/// <param name="messagingParameters">paramètres d'envoi</param>
		/// <returns></returns>
		public static BusinessResult SendMail(Message message, MessagingParameter messagingParameters)
		{
			// Validation collects every error at once, so the caller sees all problems, not just
			// the first.
			BusinessResult result = CheckSendMailContext(message, messagingParameters);

			// Nothing is sent if any violation was recorded, including one added by the
			// account-specific checks.
			if (result.HasViolations())
			{
				return result;
			}

			result.Merge(ProcessMessagingParameterSendMailInternal(message, messagingParameters));

			return result;
		}

		/// <summary>
		/// Processer les paramètres afin de laisser libre cours au développeur d'effectuer les contrôles appropriés à son besoin
		/// </summary>
		/// <param name="message"></param>
		/// <param name="messagingParameters"></param>
		/// <returns></returns>
		internal static BusinessResult ProcessMessagingParameterSendMailInternal(Message message, MessagingParameter messagingParameters)
		{
			BusinessResult result = new BusinessResult();

			// Dispatch is by AccountType alone. An account type other than these two returns an
			// empty result, which counts as success, without sending anything.
			if (messagingParameters.AccountType == AccountType.LanlavikActiveMail)
			{
				result.Merge(SendMapiMail(message, messagingParameters));
			}
			else if (messagingParameters.AccountType == AccountType.Smtp)
			{
				result.Merge(SendSmtpMail(message, messagingParameters));
			}

			return result;
		}

		internal static BusinessResult CheckSendMailContext(Message message, MessagingParameter messagingParameters)
		{
			BusinessResult result = new BusinessResult();

			// Sending mail is refused whenever a service context is active, so this path works
			// only from client code. The check does not stop the other checks below from running.
			if (ServiceContextBase.Current != null)
			{
				result.AddError(BusinessErrorKinds.Message.MessageAuthorization, ResourceTypes.Framework, "Messaging.Common.NoSendMailOnServices");
			}

			if (messagingParameters == null)
			{
				result.AddError(BusinessErrorKinds.Message.MessageContextVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutParameters");
			}

			if (message == null)
			{
				result.AddError(BusinessErrorKinds.Message.MessageVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutMessage");
			}
			else
			{
				// Each attachment path is checked with File.Exists, and each missing file adds its
				// own error naming the path.
				if (message.Attachment != null && message.Attachment.Any())
				{
					foreach (MessageAttachment attachment in message.Attachment)
					{
						if (!File.Exists(attachment.Path))
						{
							result.AddError(BusinessErrorKinds.Message.AttachmentControlError, ResourceTypes.Framework, "Messaging.Common.MessageAttachmentError", attachment.Path);
						}
					}
				}

				// The account-specific checks need both objects, so they run only when the
				// parameters are present too. Any account type other than Smtp gets the MAPI
				// checks.
				if (messagingParameters != null)
				{
					if (messagingParameters.AccountType == AccountType.Smtp)
					{
						result.Merge(ValidateSmtpSendMailContext(message, messagingParameters));
					}
					else
					{
						result.Merge(ValidateMapiSendMailContext(message, messagingParameters));
					}
				}
			}

			return result;
		}

		private static BusinessResult ValidateSmtpSendMailContext(Message message, MessagingParameter messagingParameters)
		{
			BusinessResult result = new BusinessResult();

			// This validation also changes the message: a missing sender or empty sender address
			// is filled in from the account address. SendSmtpMail later relies on Sender.EMail
			// being set.
			if (message.Sender == null || string.IsNullOrEmpty(message.Sender.EMail))
			{
				if (message.Sender == null)
				{
					message.Sender = new Sender();
				}

				message.Sender.EMail = messagingParameters.AccountAddress;
			}

			if (string.IsNullOrEmpty(message.Title))
			{
				result.AddError(BusinessErrorKinds.Message.ObjectVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutObject");
			}

			// At least one address across To, CarbonCopy and BlindCarbonCopy is required; any one
			// list alone is enough.
			if (message.To.Count == 0 && message.CarbonCopy.Count == 0 && message.BlindCarbonCopy.Count == 0)
			{
				result.AddError(BusinessErrorKinds.Message.ReceiverRequired, ResourceTypes.Framework, "Messaging.MessageEditForm.ReceiverRequired");
			}

			return result;
		}

		private static BusinessResult ValidateMapiSendMailContext(Message message, MessagingParameter messagingParameters)
		{
			BusinessResult result = new BusinessResult();

			// Both MAPI checks are skipped when DisplayMessagingWindows is set, so an empty title
			// or recipient list passes in that case.
			if (string.IsNullOrEmpty(message.Title) && !messagingParameters.DisplayMessagingWindows)
			{
				result.AddError(BusinessErrorKinds.Message.ObjectVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutObject");
			}

			if (message.To.Count == 0 && message.CarbonCopy.Count == 0 && message.BlindCarbonCopy.Count == 0 && !messagingParameters.DisplayMessagingWindows)
			{
				result.AddError(BusinessErrorKinds.Message.ReceiverRequired, ResourceTypes.Framework, "Messaging.MessageEditForm.ReceiverRequired");
			}

			return result;
		}
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		private static BusinessResult SendSmtpMail(Message message, MessagingParameter messageParameters)
		{
			// Builds the fluent mail in a fixed order: body, sender, recipients, attachments,
			// subject, Create, then connects and sends. The method returns early after each stage
			// that left errors, except between the three recipient lists.
			BusinessResult result = new BusinessResult();

			IFluentMail fluentMail = null;

			// Without HTML content the plain text body is used and no image processing happens.
			if (string.IsNullOrEmpty(message.ContentHtml))
			{
				try
				{
					fluentMail = Mail.Text(message.ContentText);
					if (fluentMail == null)
					{
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPContentError");
					}
				}
				catch (ArgumentException ex)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPContentException", ex.Message);
					Trace.Write(ex);
				}

				if (!result.IsSuccess)
				{
					return result;
				}
			}
			else
			{
				#region Traitement de la partie HTML

				string html = message.ContentHtml;
				int cpt = 0;
				#region Gérer les images
				Dictionary<string, string> visuals = new Dictionary<string, string>();
				// Matches an img tag whose src value ends with a double quote. prefix keeps
				// everything up to the value, href the value itself, and suffix the closing quote
				// and the rest of the tag.
				string idRegionPattern = "(?<prefix><img[^>]*?src\\s*=\\s*[\"]?)(?<href>.+?)(?<suffix>[\"][^>]*?>)";

				// Rewrites each matched src to a content id. For example, <img src="logo.png"
				// alt="x"> becomes <img src="cid:image1" alt="x">, and visuals maps logo.png to
				// image1.
				string htmlWithCid = Regex.Replace(html, idRegionPattern, match =>
				{
					string href = match.Groups["href"].Value;
					// Ids are numbered in match order starting at 1, for example the second distinct
					// image becomes cid:image2.
					string conidWithoutBlank;
					// A src that appears more than once reuses the content id given to it first.
					if (!visuals.TryGetValue(href, out conidWithoutBlank))
					{
						conidWithoutBlank = "image" + ++cpt;
						visuals.Add(href, conidWithoutBlank);
					}

					return match.Groups["prefix"].Value + "cid:" + conidWithoutBlank + match.Groups["suffix"].Value;
				},

				RegexOptions.Singleline | RegexOptions.IgnoreCase);

				#endregion

				try
				{
					// The HTML body uses the rewritten markup, so every cid in it must be matched
					// by a visual added below with the same content id.
					fluentMail = Mail.Html(htmlWithCid);
					if (fluentMail == null)
					{
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPContentError");
					}
					else
					{
						#region Ajout des images
						// Each distinct src is attached once. data: URIs are decoded inline, file:
						// URIs go through Uri.LocalPath, and any other key is attached only if it
						// names an existing file. A src fitting none of these gets no visual part
						// even though its tag was already rewritten.
						foreach (var visualDic in visuals)
						{
							if (visualDic.Key.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
							{
								// Splits a data URI into its media type, encoding token and
								// payload. For example, "data:image/png;base64,AAAA" gives type
								// image/png and the bytes of AAAA. The payload is always read as
								// base64, whatever the encoding token says.
								var m = Regex.Match(visualDic.Key, @"data:(?<type>.+?);(?<encoding>.+?),(?<data>.+)");

								var type = m.Groups["type"].Value;
								var data = Convert.FromBase64String(m.Groups["data"].Value);
								fluentMail.AddVisual(data)
										  .SetContentId(visualDic.Value)
										  .SetContentType(Limilabs.Mail.Headers.ContentType.Parse(type));
							}

							if (visualDic.Key.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
							{
								//Scheme url handling
								var uri = new Uri(visualDic.Key);
								var path = uri.LocalPath;
								fluentMail.AddVisual(path)
										  .SetContentId(visualDic.Value);
							}
							else if (File.Exists(visualDic.Key))
							{
								fluentMail.AddVisual(visualDic.Key).SetContentId(visualDic.Value);
							}

						}
						#endregion
					}
				}
				catch (ArgumentException ex)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPContentException", ex.Message);
					Trace.Write(ex);
				}

				if (!result.IsSuccess)
				{
					return result;
				}
				#endregion
			}

			#region Expéditeur
			try
			{
				// Sender.EMail is expected to be non-null here, which ValidateSmtpSendMailContext
				// ensures for SMTP accounts.
				fluentMail = fluentMail.From(message.Sender.EMail);
				if (fluentMail == null)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPSenderError", message.Sender.FirstName, message.Sender.EMail);
				}
			}
			catch (ArgumentException ex)
			{
				result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPSenderException", message.Sender.FirstName, message.Sender.EMail, ex.Message);
				Trace.Write(ex);
			}

			if (!result.IsSuccess)
			{
				return result;
			}
			#endregion

			#region Destinataires
			// Recipient errors accumulate across To, Cc and Bcc without an early return, so a
			// single result can report every bad address. The merge after the attachments then
			// stops the send.
			foreach (Receiver receiver in message.To)
			{
				try
				{
					fluentMail = fluentMail.To(receiver.EMail);
					if (fluentMail == null)
					{
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPReceiverError", receiver.FirstName, receiver.EMail);
					}
				}
				catch (ArgumentException ex)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPReceiverException", receiver.FirstName, receiver.EMail, ex.Message);
					Trace.Write(ex);
				}
			}
			#endregion

			#region Destinataires en CC
			foreach (Receiver receiver in message.CarbonCopy)
			{
				try
				{
					fluentMail = fluentMail.Cc(receiver.EMail);
					if (fluentMail == null)
					{
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPReceiverError", receiver.FirstName, receiver.EMail);
					}
				}
				catch (ArgumentException ex)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPReceiverException", receiver.FirstName, receiver.EMail, ex.Message);
					Trace.Write(ex);
				}
			}
			#endregion

			#region Destinataires en BCC
			foreach (Receiver receiver in message.BlindCarbonCopy)
			{
				try
				{
					fluentMail = fluentMail.Bcc(receiver.EMail);
					if (fluentMail == null)
					{
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPReceiverError", receiver.FirstName, receiver.EMail);
					}
				}
				catch (ArgumentException ex)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPReceiverException", receiver.FirstName, receiver.EMail, ex.Message);
					Trace.Write(ex);
				}
			}
			#endregion

			#region PJ
			// The attachment step returns its own result carrying the builder. Its merge also
			// makes any earlier recipient error stop the method here.
			var copyResult = CopyMessageAttachmentsToSmtpMessageTosend(message, fluentMail);
			result.Merge(copyResult);
			if (!result.IsSuccess)
			{
				return result;
			}
			else
			{
				fluentMail = copyResult.Value;
			}
			#endregion

			#region Titre
			try
			{
				fluentMail = fluentMail.Subject(message.Title);
				if (fluentMail == null)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPTitleError");
				}
			}
			catch (ArgumentException ex)
			{
				result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPTitleException", ex.Message);
				Trace.Write(ex);
			}

			if (!result.IsSuccess)
			{
				return result;
			}
			#endregion

			#region Création du mail
			IMail mail = null;
			try
			{
				mail = fluentMail.Create();
				if (fluentMail == null)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPMailError");
				}
			}
			catch (ArgumentException ex)
			{
				result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPMailException", ex.Message);
				Trace.Write(ex);
			}

			if (!result.IsSuccess)
			{
				return result;
			}
			#endregion

			#region Partie connexion
			// Set only after the connect calls return, so a ServerException can be reported as a
			// send failure or as a connection failure.
			bool connectionDone = false;

			try
			{
				using (Smtp smtpSender = new Smtp())
				{
					try
					{
						// ClassicSmtp connects in plain text, SecureSmtp opens SSL from the start,
						// and SecureStarttls connects in plain text and then upgrades with
						// StartTLS. Each case uses the configured server address and port.
						switch (messageParameters.SecurityType)
						{
							case SecurityType.ClassicSmtp:
								smtpSender.Connect(messageParameters.SmtpServerAddress, messageParameters.ServerPort);
								break;
							case SecurityType.SecureSmtp:
								smtpSender.ConnectSSL(messageParameters.SmtpServerAddress, messageParameters.ServerPort);
								break;
							case SecurityType.SecureStarttls:
								smtpSender.Connect(messageParameters.SmtpServerAddress, messageParameters.ServerPort);
								smtpSender.StartTLS();
								break;
						}

						connectionDone = true;

						SmtpResponse smtpResponse;
						if (messageParameters.AuthenticationRequired)
						{
							try
							{
								// The stored SecureString password is converted to a plain string
								// only for this login call.
								smtpSender.UseBestLogin(messageParameters.UserName, Lanlavik.Security.SecureStringHelper.ConvertToString(messageParameters.UserPassword));
							}
							catch (Exception ex)
							{
								result.AddError(BusinessErrorKinds.Message.SmtpSendError, ResourceTypes.Framework, "Messaging.Common.SMTPConnectionError", ex.Message, messageParameters.AccountName);
							}
						}
						smtpResponse = smtpSender.SendMessage(mail);

						// A negative server response is logged with its message and code; the
						// error itself reports the number of response lines, or -1 when there are
						// none.
						if (smtpResponse != null && !smtpResponse.IsPositive)
						{
							result.AddError(BusinessErrorKinds.Message.SmtpSendError, ResourceTypes.Framework, "Messaging.Common.SMTPSendBadResult", smtpResponse.Lines != null ? smtpResponse.Lines.Count : -1);
							Trace.Write(result.GetAllViolationMessages());
							Trace.Write(string.Format(CultureInfo.CurrentCulture, "{0} (code : '{1}')", smtpResponse.Message, smtpResponse.Code));
						}
						else if (smtpResponse == null)
						{
							result.AddError(BusinessErrorKinds.Message.SmtpSendError, ResourceTypes.Framework, "Messaging.Common.SMTPSendBadResult", -1);
						}
					}
					finally
					{
						// Close is called before the using block disposes the client, so the
						// session ends even when login or sending throws.
						smtpSender.Close();
					}
				}
			}
			catch (Limilabs.Client.ServerException ex)
			{
				Trace.Write(ex);
				if (connectionDone)
				{
					result.AddError(BusinessErrorKinds.Message.SmtpSendError, ResourceTypes.Framework, "Messaging.Common.SMTPSendException", ex.Message);
				}
				else
				{
					result.AddError(BusinessErrorKinds.Message.SmtpConnectionError, ResourceTypes.Framework, "Messaging.Common.SMTPConnectException", ex.Message);
				}
			}
			#endregion

			return result;
		}

		/// <summary>
		/// Reads every attachment fully into memory and adds it under the file name taken from its
		/// path. The result's Value is the builder for the caller to continue with.
		/// </summary>
		private static BusinessResult<IFluentMail> CopyMessageAttachmentsToSmtpMessageTosend(Message message, IFluentMail preparingMail)
		{
			var result = new BusinessResult<IFluentMail>();
			result.Value = preparingMail;
			#region Partie PJ
			foreach (MessageAttachment attachment in message.Attachment)
			{
				string fileName = Path.GetFileName(attachment.Path);
				try
				{
					byte[] buffer;
					// FileShare.ReadWrite lets the file be opened while another process still has
					// it open for writing.
					using (Stream input = File.Open(attachment.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						int offset = 0;
						int length = (int)input.Length;
						buffer = new byte[length];
						// Stream.Read may return fewer bytes than asked for, so reading loops
						// until the whole length is filled. A zero read before that means the file
						// got shorter after its length was taken and becomes an
						// EndOfStreamException.
						while (length > 0)
						{
							int nbRead = input.Read(buffer, offset, length);
							if (nbRead == 0)
							{
								throw new EndOfStreamException();
							}

							offset += nbRead;
							length -= nbRead;
						}
					}

					preparingMail = preparingMail.AddAttachment(buffer).SetFileName(fileName);
					if (preparingMail == null)
					{
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPAttachmentException", attachment.Label);
					}
				}
				catch (Exception ex)
				{
					// Only ArgumentException and EndOfStreamException are turned into a
					// per-attachment error, and the loop then goes on to the next file. Any other
					// exception is rethrown to the caller.
					if (ex is ArgumentException || ex is EndOfStreamException)
					{
						Trace.Write(ex);
						result.AddError(BusinessErrorKinds.Message.SmtpPreparationError, ResourceTypes.Framework, "Messaging.Common.SMTPAttachmentException", attachment.Label);
					}
					else
					{
						throw;
					}
				}
			}
			#endregion

			return result;
		}

		/// <summary>
		/// Changes the Receiver objects in place, so the caller's message keeps the prefixed
		/// addresses after the send.
		/// </summary>
		private static void ModifiyReceiverEmailForOutlookLegacy(ReceiverCollection receivers)
		{
			foreach (Receiver receiver in receivers)
			{
				// modifier l'adresse mail pour compatibilité ancien outlook http://support.microsoft.com/kb/948896/fr
				receiver.EMail = OutlookLegacyReceiverEmailPrefix + receiver.EMail;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static BusinessResult SendMapiMail(Message message, MessagingParameter messageParameters)
		{
			BusinessResult result = new BusinessResult();


			// Outlook newer than the Office 2007 check sends directly through OfficeHelperInternal
			// and returns. Older Outlook only gets the address prefix and then continues down the
			// external process path like any other client.
			if (IsClientToUseIsOutlook(messageParameters))
			{
                if (OfficeHelperInternal.IsOutlookMoreRecentThanOffice2007)
				{
                    result.Merge(OfficeHelperInternal.OutlookSendMailExecute(null, message, messageParameters.DisplayMessagingWindows));
					return result;
				}
				else
				{

					// modifier l'adresse mail pour compatibilité ancien outlook http://support.microsoft.com/kb/948896/fr
					ModifiyReceiverEmailForOutlookLegacy(message.To);
					ModifiyReceiverEmailForOutlookLegacy(message.CarbonCopy);
					ModifiyReceiverEmailForOutlookLegacy(message.BlindCarbonCopy);
				}

			}


			TITMapiSerializableParameters mapiParameters = new TITMapiSerializableParameters();

			try
			{
				// The subject is set only for a non-empty title, which ValidateMapiSendMailContext
				// allows to be empty when the messaging window is shown.
				if (!message.Title.IsNullOrEmpty())
				{
					mapiParameters.Subject = message.Title;
					if (string.IsNullOrEmpty(mapiParameters.Subject))
					{
						result.AddError(BusinessErrorKinds.Message.MapiPreparationError, ResourceTypes.Framework, "Messaging.Common.MAPITitleError");
					}
				}
			}
			catch (ArgumentException ex)
			{
				result.AddError(BusinessErrorKinds.Message.MapiPreparationError, ResourceTypes.Framework, "Messaging.Common.MAPITitleException", ex.Message);
				Trace.Write(ex);
			}

			try
			{
				if (!message.ContentText.IsNullOrEmpty() || !message.ContentHtml.IsNullOrEmpty())
				{
					// HTML content takes precedence: it is used as the body whenever it is
					// non-empty, otherwise the plain text is.
					if (string.IsNullOrEmpty(message.ContentHtml))
					{
						mapiParameters.Body = message.ContentText;
					}
					else // html
					{
						mapiParameters.Body = message.ContentHtml;
					}

					if (mapiParameters.Body.Equals(null, StringComparison.OrdinalIgnoreCase))
					{
						result.AddError(BusinessErrorKinds.Message.MapiPreparationError, ResourceTypes.Framework, "Messaging.Common.MAPIContentError");
					}
				}
			}
			catch (ArgumentException ex)
			{
				result.AddError(BusinessErrorKinds.Message.MapiPreparationError, ResourceTypes.Framework, "Messaging.Common.MAPIContentException", ex.Message);
				Trace.Write(ex);
			}

			mapiParameters.ShowDialog = messageParameters.DisplayMessagingWindows;

			mapiParameters.Attachements = new Attachements();
			// Attachments are passed by path only; the external process opens the files itself.
			foreach (MessageAttachment attachment in message.Attachment)
			{
				mapiParameters.Attachements.Add(attachment.Path);
			}

			// The recipients are listed in To, then Cc, then Bcc order, each tagged with its kind
			// by AddRecipient.
			mapiParameters.Recipients = new List<TSerializableMailRecipient>();

			foreach (Receiver receiver in message.To)
			{
				mapiParameters.Recipients.AddRange(AddRecipient(receiver.EMail, "to"));
			}
			foreach (Receiver receiver in message.CarbonCopy)
			{
				mapiParameters.Recipients.AddRange(AddRecipient(receiver.EMail, "cc"));
			}
			foreach (Receiver receiver in message.BlindCarbonCopy)
			{
				mapiParameters.Recipients.AddRange(AddRecipient(receiver.EMail, "bcc"));
			}

			// The parameters are handed to the external process through a SOAP-serialized temp
			// file whose quoted path is the only argument. The file is deleted in the finally
			// block once the process has exited or failed to start.
			string tempFile = Path.GetTempFileName();

			try
			{
				using (Stream stream = File.Create(tempFile))
				{
					SoapFormater.Serialize(mapiParameters, stream);
				}
				
				try
				{
					// WaitForExit blocks this thread until the sender process ends; its exit code
					// is not read.
					if (_use64BitsMapi)
					{
						Process.Start("ZALNETRO.SendMail.exe", string.Format(CultureInfo.CurrentCulture, "\"{0}\"", tempFile)).WaitForExit();
					}
					else
					{
						Process.Start("ZALNETRO.SendMail32.exe", string.Format(CultureInfo.CurrentCulture, "\"{0}\"", tempFile)).WaitForExit();
					}
				}
				catch
				{
					result.AddError(BusinessErrorKinds.Message.MapiSendError, ResourceTypes.Framework, "Messaging.Common.MAPIMessagingClientError");
				}
			}
			catch (ArgumentException ex)
			{
				result.AddError(BusinessErrorKinds.Message.MapiSendError, ResourceTypes.Framework, "Messaging.Common.MAPISendError", ex.Message);
			}
			finally
			{
				File.Delete(tempFile);
			}
			return result;
		}

		/// <summary>
		/// HTML is allowed only when the send goes through the direct Outlook path, that is,
		/// Outlook is the client and newer than the Office 2007 check.
		/// </summary>
		internal static bool IsHtmlAuthorizedWithClientToUse(MessagingParameter messageParameters)
		{
			return IsClientToUseIsOutlook(messageParameters) && OfficeHelperInternal.IsOutlookMoreRecentThanOffice2007;
		}

		private static bool IsClientToUseIsOutlook(MessagingParameter messageParameters)
		{
            // True when the configured client is exactly "Microsoft Outlook", using case-sensitive
            // ordinal equality.
            bool result = !string.IsNullOrEmpty(messageParameters.MessagingClient) && messageParameters.MessagingClient.Equals(MicrosoftOutlook);
            // Also true when the parameters hold the localized "use default client" text and the
            // machine's default client is Outlook, so the match depends on the current resource
            // language.
            result |= MessagingHelper.DefaultMessagingClient.Equals(MicrosoftOutlook) && string.Equals(messageParameters.MessagingClient, Lanlavik.FrameworkResources.Instance.GetString("//Messaging.MessagingConfigurationWizardForm.UseDefaultMessagingClient"));
            return result;
		}

		/// <summary>
		/// Returns a one-item list so callers can AddRange it. "to" and "cc" are matched ignoring
		/// case, and any other value, not only "bcc", gives rkBCC.
		/// </summary>
		private static List<TSerializableMailRecipient> AddRecipient(string addr, string cc)
		{
			List<TSerializableMailRecipient> recipients = new List<TSerializableMailRecipient>();

			TSerializableMailRecipient recipient = new TSerializableMailRecipient();
			recipient.Address = addr;

			if (cc.Equals("to", StringComparison.OrdinalIgnoreCase))
			{
				recipient.Kind = "rkTO";
			}
			else if (cc.Equals("cc", StringComparison.OrdinalIgnoreCase))
			{
				recipient.Kind = "rkCC";
			}
			else
			{
				recipient.Kind = "rkBCC";
			}

			recipients.Add(recipient);

			return recipients;
		}

		/// <summary>
		/// Vérifier si l'envoi des mails est possible.
		/// </summary>
		/// <param name="messageContext">Contexte minimal</param>
		/// <returns></returns>
		public static BusinessResult CanSend(MailingContext messageContext)
		{
			// Only the web service connection test runs here; nothing is sent and the returned
			// service instance is not exposed.
			return TestConnect(messageContext);
		}

		/// <summary>
		/// Envoyer un mail via le serveur Ts*Mailing.
		/// </summary>
		/// <param name="message">le message à envoyer.</param>
		/// <param name="messageContext">le contexte de l'envoi des messages.</param>
		/// <returns></returns>
		public static BusinessResult Send(Message message, MailingContext messageContext)
		{
			BusinessResult result = new BusinessResult();

			// A null message is reported first. A null context is reported only when the message
			// is present, so at most one of the two errors appears.
			if (message == null)
			{
				result.AddError(BusinessErrorKinds.Message.MessageVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutMessage");
			}
			else if (messageContext == null)
			{
				result.AddError(BusinessErrorKinds.Message.MessageContextVoid, ResourceTypes.Framework, "Messaging.Common.NoSendWithoutContext");
			}

			if (!result.IsSuccess)
			{
				return result;
			}

			// Mail and All need HTML content and copy the plain text into ContentHtml when the
			// HTML is empty. For example, a Mail message with only text "Hello" leaves with
			// ContentHtml "Hello". Sms needs only ContentText.
			switch (messageContext.ChannelToUse)
			{
				case MailingChannels.Mail:
					if (string.IsNullOrEmpty(message.ContentHtml))
					{
						message.ContentHtml = message.ContentText;
					}
					if (string.IsNullOrEmpty(message.ContentHtml))
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageVoidContentError, ResourceTypes.Framework, "Messaging.Common.NoMsgToSend");
					}
					break;
				case MailingChannels.Sms:
					if (string.IsNullOrEmpty(message.ContentText))
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageVoidContentError, ResourceTypes.Framework, "Messaging.Common.NoMsgToSendSms");
					}
					break;
				case MailingChannels.All:
					if (string.IsNullOrEmpty(message.ContentHtml))
					{
						message.ContentHtml = message.ContentText;
					}
					if (string.IsNullOrEmpty(message.ContentHtml))
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageVoidContentError, ResourceTypes.Framework, "Messaging.Common.NoMsgToSend");
					}
					break;
				default:
					result.AddError(BusinessErrorKinds.Message.SendMessageChannelError, ResourceTypes.Framework, "Messaging.Common.NoChannelWhereSend");
					break;
			}

			if (!result.IsSuccess)
			{
				return result;
			}

			// Message-level validation runs only after the channel content checks have passed.
			result.Merge(MessageHelper.Validate(message));

			if (!result.IsSuccess)
			{
				return result;
			}

			BusinessResult<IsafilNet_V2Soap> serviceMessaging = TestConnect(messageContext);
			result.Merge(serviceMessaging);

			if (result.IsSuccess)
			{
				// Only the To receivers are placed in the destination group; CarbonCopy and
				// BlindCarbonCopy are not used on this route.
				BusinessResult<int> idGrpDest = CreateGrpDest(serviceMessaging.Value, message.To, messageContext);
				result.Merge(idGrpDest);

				if (result.IsSuccess)
				{
					BusinessResult<int> idMessage = InitAndSend(serviceMessaging.Value, idGrpDest.Value, message, messageContext);
					result.Merge(idMessage);
				}
			}

			return result;
		}

		private static BusinessResult<IsafilNet_V2Soap> TestConnect(MailingContext messageContext)
		{
			// Outside a service context the shared ServiceProviderHelper instance is used. Inside
			// one, a provider is built from the "ConfigToolsMessaging" configuration with a fresh
			// client context.
			bool isNotInServiceContext = ServiceContextBase.Current == null;
			BusinessResult<IsafilNet_V2Soap> result = new BusinessResult<IsafilNet_V2Soap>()
			{
				Value = null
			};

			if (isNotInServiceContext)
			{
				result.Value = ServiceProviderHelper<IsafilNet_V2Soap>.Instance;
			}
			else
			{
				var provider = new ServiceProvider("ConfigToolsMessaging", ServiceModel.Configuration.ConfigurationType.FAH, new ClientContextBase());
				result.Value = provider.GetService<IsafilNet_V2Soap>();
			}

			if (result.Value != null)
			{
				TestFonctionnementRequest testFctRequest = new TestFonctionnementRequest()
				{
					Body = new TestFonctionnementRequestBody(messageContext.UserWebService,
						messageContext.PwdWebService)
				};

				// The web service credentials from the context are checked by this test call
				// before any group or message is created.
				TestFonctionnementResponse testFctResult = result.Value.TestFonctionnement(testFctRequest);
				if (testFctResult == null || testFctResult.Body == null)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.TestConnectNoReturnError");
				}
				else if (testFctResult.Body.TestFonctionnementResult != ReturnOKTestFct)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.TestConnectError", testFctResult.Body.TestFonctionnementResult);
				}
			}
			else
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageWSError, ResourceTypes.Framework, "Messaging.WebServiceIIError.InitializationError");
			}

			return result;
		}

		/// <summary>
		/// Returns the destination group id, or -1 when the service is missing or the group call
		/// fails.
		/// </summary>
		private static BusinessResult<int> CreateGrpDest(IsafilNet_V2Soap serviceMessaging, ReceiverCollection receivers, MailingContext messageContext)
		{
			BusinessResult<int> result = new BusinessResult<int>
			{
				Value = -1
			};

			if (serviceMessaging == null)
			{
				return result;
			}

			CreeGroupeRequest createGrpRequest = new CreeGroupeRequest()
			{
				Body = new CreeGroupeRequestBody(messageContext.UserWebService,
					messageContext.PwdWebService,
					ConstGrpName, 0,
					true)
			};

			CreeGroupeResponse createGrpResult = serviceMessaging.CreeGroupe(createGrpRequest);
			if (createGrpResult == null || createGrpResult.Body == null)
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.LoadGrpDestNoReturnError");
			}
			else if (createGrpResult.Body.CreeGroupeResult < ReturnOKCreateGrp)
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.LoadGrpDestError", createGrpResult.Body.CreeGroupeResult);
			}
			if (!result.IsSuccess)
			{
				return result;
			}
			// Example: a CreeGroupe result of 105 gives group id 5, and that id is used for
			// VideGroupe and every CreeDesti call.
			result.Value = createGrpResult.Body.CreeGroupeResult - ReturnOKCreateGrp;

			VideGroupeRequest viderGrpRequest = new VideGroupeRequest()
			{
				Body = new VideGroupeRequestBody(messageContext.UserWebService,
					messageContext.PwdWebService,
					result.Value, false)
			};
			serviceMessaging.VideGroupe(viderGrpRequest);

			CreeDestiRequest createDestRequest = new CreeDestiRequest();
			// One request object is reused, and its Body is replaced for each receiver. A failed
			// receiver adds an error and the loop goes on, so the result can carry several
			// receiver errors along with a valid group id.
			foreach (Receiver receiver in receivers)
			{
				// Null fields become empty strings before they go into the request body, and this
				// change stays on the caller's Receiver objects.
				InitReceiver(receiver);
				createDestRequest.Body = new CreeDestiRequestBody(
					messageContext.UserWebService,
					messageContext.PwdWebService,
					result.Value,
					receiver.LastName,
					receiver.FirstName,
					string.Empty,
					receiver.Mail,
					string.Empty,
					string.Empty,
					receiver.CityCode,
					receiver.CityName,
					receiver.Country,
					receiver.CallFax,
					receiver.MobileNumber,
					receiver.EMail,
					string.Empty);

				CreeDestiResponse createDestResponse = serviceMessaging.CreeDesti(createDestRequest);
				if (createDestResponse == null || createDestResponse.Body == null)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddDestNoReturnError", receiver.FirstName, receiver.LastName);
				}
				else if (createDestResponse.Body.CreeDestiResult != ResultOkAction)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddDestError", receiver.FirstName, receiver.LastName, createDestResponse.Body.CreeDestiResult);
				}
			}

			return result;
		}

		/// <summary>
		/// Leaves a null receiver untouched; the caller then reads its properties anyway.
		/// </summary>
		private static void InitReceiver(Receiver receiver)
		{
			if (receiver == null)
			{
				return;
			}

			if (receiver.CallFax == null)
			{
				receiver.CallFax = string.Empty;
			}
			if (receiver.CityCode == null)
			{
				receiver.CityCode = string.Empty;
			}
			if (receiver.CityName == null)
			{
				receiver.CityName = string.Empty;
			}
			if (receiver.Country == null)
			{
				receiver.Country = string.Empty;
			}
			if (receiver.EMail == null)
			{
				receiver.EMail = string.Empty;
			}
			if (receiver.FirstName == null)
			{
				receiver.FirstName = string.Empty;
			}
			if (receiver.LastName == null)
			{
				receiver.LastName = string.Empty;
			}
			if (receiver.Mail == null)
			{
				receiver.Mail = string.Empty;
			}
			if (receiver.MobileNumber == null)
			{
				receiver.MobileNumber = string.Empty;
			}
		}
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static BusinessResult<int> InitAndSend(IsafilNet_V2Soap serviceMessaging, int idGrpDest, Message message, MailingContext messageContext)
		{
			BusinessResult<int> result = new BusinessResult<int>
			{
				Value = -1
			};

			if (serviceMessaging == null)
			{
				return result;
			}

			InitEnvoiMonoWithExpRequest initSendRequest = new InitEnvoiMonoWithExpRequest()
			{
				Body = new InitEnvoiMonoWithExpRequestBody(messageContext.UserWebService, messageContext.PwdWebService, idGrpDest, 4, 1, 3, 2, message.Sender.Label, message.Sender.EMail)
			};

			InitEnvoiMonoWithExpResponse initSendResult = serviceMessaging.InitEnvoiMonoWithExp(initSendRequest);
			if (initSendResult == null || initSendResult.Body == null)
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.InitSendNoReturnError");
			}
			else if (initSendResult.Body.InitEnvoiMonoWithExpResult < ReturnOKCreateGrp)
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.InitSendError", initSendResult.Body.InitEnvoiMonoWithExpResult);
			}
			if (!result.IsSuccess)
			{
				return result;
			}
			// The send id uses the same offset as groups. For example, 112 gives send id 12, which
			// setDocs, setDocsNotRemove and LanceEnvoi all receive.
			result.Value = initSendResult.Body.InitEnvoiMonoWithExpResult - ReturnOKCreateGrp;

			int attachmentId = 0;

			bool isFirstPj = true;
			// Each attachment is read whole and stored with StockeDoc, and a failed or too-low
			// StockeDoc result ends the loop. The returned id is then bound to the send along with
			// the title and both content versions.
			foreach (MessageAttachment attachment in message.Attachment)
			{
				StockeDocRequest attRequest = new StockeDocRequest()
				{
					Body = new StockeDocRequestBody(messageContext.UserWebService,
						messageContext.PwdWebService,
						attachment.Label,
						string.Empty, null, true)
				};

				byte[] attContent = null;
				using (FileStream attFile = new FileStream(attachment.Path, FileMode.Open, FileAccess.Read))
				{
					attContent = new byte[attFile.Length];
					StreamHelper.CopyTo(attFile, attContent, 0, attFile.Length);
				}
				attRequest.Body.varContenu = attContent;

				StockeDocResponse attResult = serviceMessaging.StockeDoc(attRequest);
				if (attResult == null || attResult.Body == null)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddAttachmentNoReturnError");
				}
				else if (attResult.Body.StockeDocResult < ReturnOKAddPj)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.InitSendError", attResult.Body.StockeDocResult);
				}
				if (!result.IsSuccess)
				{
					break;
				}

				attachmentId = attResult.Body.StockeDocResult - ReturnOKAddPj;

				// The first attachment goes through setDocs and each later one through
				// setDocsNotRemove, with otherwise identical arguments.
				if (isFirstPj)
				{
					setDocsRequest setDocsRequest = new setDocsRequest()
					{
						Body = new setDocsRequestBody(messageContext.UserWebService,
							messageContext.PwdWebService,
							result.Value,
							0,
							attachmentId, ResultOkAction,
							message.Title,
							message.ContentHtml,
							message.ContentText)
					};

					setDocsResponse setDocsResponse = serviceMessaging.setDocs(setDocsRequest);
					if (setDocsResponse == null || setDocsResponse.Body == null)
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddContentToSendNoReturnError");
					}
					else if (setDocsResponse.Body.setDocsResult != ResultOkAction)
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddContentToSendError", setDocsResponse.Body.setDocsResult);
					}
				}
				else
				{
					setDocsNotRemoveRequest setDocsNotRemoveRequest = new setDocsNotRemoveRequest()
					{
						Body = new setDocsNotRemoveRequestBody(messageContext.UserWebService,
							messageContext.PwdWebService,
							result.Value,
							0,
							attachmentId, ResultOkAction,
							message.Title,
							message.ContentHtml,
							message.ContentText)
					};

					setDocsNotRemoveResponse setDocsNotRemoveResponse = serviceMessaging.setDocsNotRemove(setDocsNotRemoveRequest);
					if (setDocsNotRemoveResponse == null || setDocsNotRemoveResponse.Body == null)
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddContentToSendNoReturnError");
					}
					else if (setDocsNotRemoveResponse.Body.setDocsNotRemoveResult != ResultOkAction)
					{
						result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddContentToSendError", setDocsNotRemoveResponse.Body.setDocsNotRemoveResult);
					}
				}

				isFirstPj = false;
			}

			// isFirstPj is still true when no attachment got through the loop, for example with an
			// empty list. setDocs is then called with document id 0, so title and content are
			// still attached to the send.
			if (isFirstPj)
			{
				setDocsRequest setDocsRequestNoPj = new setDocsRequest()
				{
					Body = new setDocsRequestBody(messageContext.UserWebService,
						messageContext.PwdWebService,
						result.Value, 0,
						0, ResultOkAction,
						message.Title,
						message.ContentHtml,
						message.ContentText)
				};

				setDocsResponse setDocsResponseNoPj = serviceMessaging.setDocs(setDocsRequestNoPj);
				if (setDocsResponseNoPj == null || setDocsResponseNoPj.Body == null)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddContentToSendNoReturnError");
				}
				else if (setDocsResponseNoPj.Body.setDocsResult != ResultOkAction)
				{
					result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.AddContentToSendError", setDocsResponseNoPj.Body.setDocsResult);
				}
			}

			string activateMail = ConstChannelDisabled; // on desactive mail par defaut, sauf si channels Mail ou Duo
			string activateSms = ConstChannelDisabled; // on desactive sms par defaut, sauf si channels Sms ou Duo

			// determine sur quel channels envoyer le message (mail, sms, Duo)
			switch (messageContext.ChannelToUse)
			{
				case MailingChannels.Mail:
					activateMail = ConstChannelEnabled;
					break;
				case MailingChannels.Sms:
					activateSms = ConstChannelEnabled;
					break;
				case MailingChannels.All:
					activateMail = ConstChannelEnabled;
					activateSms = ConstChannelEnabled;
					break;
			}

			// Errors from attachments or content binding stop the method here, before LanceEnvoi
			// is called.
			if (!result.IsSuccess)
			{
				return result;
			}

			LanceEnvoiRequest sendRequest = new LanceEnvoiRequest()
			{
				Body = new LanceEnvoiRequestBody(messageContext.UserWebService,
					messageContext.PwdWebService,
					result.Value,
					ConstChannelDisabled, activateMail,
					ConstChannelDisabled, activateSms)
			};

			LanceEnvoiResponse sendResult = serviceMessaging.LanceEnvoi(sendRequest);
			if (sendResult == null || sendResult.Body == null)
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.SendNoReturnError");
			}
			else if (sendResult.Body.LanceEnvoiResult != ResultOkAction)
			{
				result.AddError(BusinessErrorKinds.Message.SendMessageIIError, ResourceTypes.Framework, "Messaging.WebServiceIIError.SendError", sendResult.Body.LanceEnvoiResult);
			}

			return result;
		}
	}
}
