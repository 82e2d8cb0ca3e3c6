/*
 * Manages two id-tagged DIV blocks inside an HTML message body: the sender's signature and the
 * quoted original message. The static GetHtmlContentToLoad builds the initial body around them.
 * AddMessageSignature inserts or replaces the signature in a live HtmlEditorDocument.
 * GetNewHtmlContentForHtmlToTextFormatChange cleans the document while keeping both blocks, and
 * RemoveSpecificContentTags strips their ids. The instance members all read the Document given to
 * the constructor, and every block is produced by BuildHtmlSpecificTag, which only adds an id for
 * the two known names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data.Messaging;

namespace Lanlavik.Windows.Messaging
{
	internal class MessageSpecificContentHelper
	{
		/// <summary>
		/// The original-message block and the signature block are each wrapped in a DIV carrying
		/// an id attribute.
		/// </summary>
		private const string SPECIFIC_CONTENT_TAG_NAME = "DIV";

		private const string SIGNATURE_TAG_ID = "MESSAGE_SIGNATURE";
		private const string ORIGINAL_MESSAGE_TAG_ID = "ORIGINAL_MESSAGE";

		/// <summary>
		/// Prefix of the placeholder text that temporarily takes the place of a block's content,
		/// e.g. CHANGING_FORMAT_MARKER_FOR_MESSAGE_SIGNATURE.
		/// </summary>
		private const string SPECIFIC_CONTENT_MARKER_PREFIX = "CHANGING_FORMAT_MARKER_FOR_";

		/// <summary>
		/// These flags query the document each time they are read, so they reflect edits made after
		/// construction.
		/// </summary>
		public bool HasSpecificContent
		{
			get { return this.HasMessageSignature || this.HasOriginalMessage; }
		}

		public bool HasMessageSignature
		{
			get { return this.Document.ExistHtmlElement(SIGNATURE_TAG_ID); }
		}

		public bool HasOriginalMessage
		{
			get { return this.Document.ExistHtmlElement(ORIGINAL_MESSAGE_TAG_ID); }
		}

		/// <summary>
		/// Contrôle HTML embarqué.
		/// </summary>
		private Lanlavik.Windows.Controls.HtmlEditor.HtmlEditorDocument Document { get; set; }

		public MessageSpecificContentHelper(Lanlavik.Windows.Controls.HtmlEditor.HtmlEditorDocument document)
		{
			this.Document = document;
		}

		/// <summary>
		/// Each block's content is pulled from the untouched document HTML and cleaned on its own,
		/// and a marker takes its place in the working copy. The whole copy is then cleaned, and
		/// each marker is replaced by a new DIV carrying the block's id around the cleaned content.
		/// </summary>
		public string GetNewHtmlContentForHtmlToTextFormatChange()
		{
			Dictionary<string, string> specificContents = new Dictionary<string, string>();
			string documentHtml = this.Document.InnerHtml;
			string htmlContent = documentHtml;

			// Récupération du contenu spécifique de signature (remplacé par un marqueur de signature dans le contenu global)
			string signatureHtmlContent;
			if (this.HasMessageSignature)
			{
				signatureHtmlContent = Lanlavik.Windows.Messaging.HtmlContentParsingHelper.GetHtmlElementContent(documentHtml, SIGNATURE_TAG_ID);
				htmlContent = Lanlavik.Windows.Messaging.HtmlContentParsingHelper.SetHtmlElementContent(htmlContent, SIGNATURE_TAG_ID, SPECIFIC_CONTENT_MARKER_PREFIX + SIGNATURE_TAG_ID);
				signatureHtmlContent = this.Document.ParsingHelper.RemoveHtmlArtefacts(signatureHtmlContent);
				specificContents.Add(SIGNATURE_TAG_ID, signatureHtmlContent);
			}

			// Récupération du contenu spécifique du message original (remplacé par un marqueur de message original dans le contenu global)
			string messageOriginalHtmlContent;
			if (this.HasOriginalMessage)
			{
				messageOriginalHtmlContent = Lanlavik.Windows.Messaging.HtmlContentParsingHelper.GetHtmlElementContent(documentHtml, ORIGINAL_MESSAGE_TAG_ID);
				htmlContent = Lanlavik.Windows.Messaging.HtmlContentParsingHelper.SetHtmlElementContent(htmlContent, ORIGINAL_MESSAGE_TAG_ID, SPECIFIC_CONTENT_MARKER_PREFIX + ORIGINAL_MESSAGE_TAG_ID);
				messageOriginalHtmlContent = this.Document.ParsingHelper.RemoveHtmlArtefacts(messageOriginalHtmlContent);
				specificContents.Add(ORIGINAL_MESSAGE_TAG_ID, messageOriginalHtmlContent);
			}

			string newDocumentHtml = this.Document.ParsingHelper.RemoveHtmlArtefacts(htmlContent);
			string newHtmlContent = newDocumentHtml;

			// Remplace les marqueurs par les contenus spécifiques
			string specificHtmlContent;
			// A block whose cleaned content is empty cannot be rebuilt here, since
			// BuildHtmlSpecificTag requires non-empty content.
			foreach (KeyValuePair<string, string> specificContent in specificContents)
			{
				specificHtmlContent = BuildHtmlSpecificTag(specificContent.Key, specificContent.Value);
				newHtmlContent = newHtmlContent.Replace(SPECIFIC_CONTENT_MARKER_PREFIX + specificContent.Key, specificHtmlContent);
			}

			return newHtmlContent;
		}

		public void AddMessageSignature(MessageSignature messageSignature, MessageContentFormat contentFormat)
		{
			string signatureContent = Document.ParsingHelper.GetHtmlContentFollowingContentFormat(messageSignature, contentFormat);
			string newDocument;

			// An existing signature only has its content replaced, so it keeps its position.
			if (this.HasMessageSignature)
			{
				newDocument = HtmlContentParsingHelper.SetHtmlElementContent(this.Document.InnerHtml,
					SIGNATURE_TAG_ID, signatureContent);
				this.Document.InnerHtml = newDocument;
				return;
			}

			signatureContent = BuildHtmlSpecificTag(SIGNATURE_TAG_ID, signatureContent);

			string signatureSepearator = MessageHelper.HtmlLineBreakWithBrTag;
			string htmlContentToAdd = signatureSepearator + signatureContent;
			// A new signature, preceded by <BR>, goes at the caret when there is one. Otherwise it
			// goes at the start of the quoted original message, with an extra <BR> after it so it
			// sits above the quote. Failing both, it goes at the end of the document.
			if (this.Document.HasCursor)
			{
				this.Document.InsertHtmlContentAtCursorPosition(htmlContentToAdd);
				this.Document.FocusOnCurrentDocument();
			}
			else if (this.HasOriginalMessage)
			{
				string messageSignatureTag = htmlContentToAdd + MessageHelper.HtmlLineBreakWithBrTag;

				this.Document.MoveCursor(Lanlavik.Windows.Controls.HtmlEditor.HtmlContentLocation.AtBegin, ORIGINAL_MESSAGE_TAG_ID);
				this.Document.InsertHtmlContentAtCursorPosition(messageSignatureTag);
			}
			else
			{
				newDocument = this.Document.InnerHtml + htmlContentToAdd;
				this.Document.InnerHtml = newDocument;
			}
		}

		/// <summary>
		/// Reply with content "X" and signature "S" gives
		/// "&lt;BR&gt;&lt;BR&gt;&lt;DIV id=MESSAGE_SIGNATURE&gt;S&lt;/DIV&gt;&lt;BR&gt;&lt;DIV
		/// id=ORIGINAL_MESSAGE&gt;X&lt;/DIV&gt;". Non-reply "Hi" with "S" gives
		/// "&lt;P&gt;Hi&lt;/P&gt;&lt;DIV id=MESSAGE_SIGNATURE&gt;S&lt;/DIV&gt;". With neither reply content nor a
		/// signature, it throws.
		/// </summary>
		public static string GetHtmlContentToLoad(string initialMessageHtmlContent, bool isMailReply, string defaultSignatureHtmlContent)
		{
			string specificContentTag = null;

			// Les balises spécifiques sont différentes selon si c'est un simple message ou un mail (réponseou non) donc ca semble tjs utile de les déclarer ici
			if (!String.IsNullOrEmpty(defaultSignatureHtmlContent))
			{
				specificContentTag = BuildHtmlSpecificTag(SIGNATURE_TAG_ID, defaultSignatureHtmlContent);
			}

			StringBuilder finalHtmlContent = new StringBuilder();

			// A reply with content starts with <BR><BR>, then the signature followed by <BR> if
			// there is one, then the quoted message. A reply with empty content is handled like a
			// plain message.
			if (isMailReply && !String.IsNullOrEmpty(initialMessageHtmlContent))
			{
				string messageOriginalTag = BuildHtmlSpecificTag(ORIGINAL_MESSAGE_TAG_ID, initialMessageHtmlContent);

				finalHtmlContent.Append(MessageHelper.HtmlLineJumpWithBrTag);
				if (!String.IsNullOrEmpty(specificContentTag))
				{
					finalHtmlContent.Append(specificContentTag);
					finalHtmlContent.Append(MessageHelper.HtmlLineBreakWithBrTag);

					finalHtmlContent.Append(messageOriginalTag);
				}
				else
				{
					finalHtmlContent.Append(messageOriginalTag);
				}
			}
			else if (!String.IsNullOrEmpty(specificContentTag))
			{
				if (String.IsNullOrEmpty(initialMessageHtmlContent))
				{
					finalHtmlContent.Append(MessageHelper.HtmlLineJumpWithBrTag);
					finalHtmlContent.Append(specificContentTag);
				}
				else
				{
					// Content already ending with a P tag, in any letter case, is kept as is; e.g.
					// "Hi" becomes "<P>Hi</P>" before the signature DIV is appended.
					if (!initialMessageHtmlContent.EndsWith("P>", StringComparison.CurrentCultureIgnoreCase))
					{
						initialMessageHtmlContent = string.Format(System.Globalization.CultureInfo.CurrentCulture, "<P>{0}</P>", initialMessageHtmlContent);
					}
					finalHtmlContent.Append(initialMessageHtmlContent);
					finalHtmlContent.Append(specificContentTag);
				}
			}
			else
			{
				throw new InvalidOperationException("Cas de chargement d'un message dans la feêntre d'édition de mail non géré");
			}

			return finalHtmlContent.ToString();
		}

		/// <summary>
		/// Removes only the id attributes and leaves the DIVs and their content, so the blocks are
		/// no longer found by ExistHtmlElement or the Has checks.
		/// </summary>
		public static void RemoveSpecificContentTags(ref string htmlContent)
		{
			if (HtmlContentParsingHelper.ExistHtmlElement(htmlContent, SIGNATURE_TAG_ID))
			{
				htmlContent = HtmlContentParsingHelper.RemoveHtmlElementAttribute(htmlContent, SIGNATURE_TAG_ID, "id");
			}
			if (HtmlContentParsingHelper.ExistHtmlElement(htmlContent, ORIGINAL_MESSAGE_TAG_ID))
			{
				htmlContent = HtmlContentParsingHelper.RemoveHtmlElementAttribute(htmlContent, ORIGINAL_MESSAGE_TAG_ID, "id");
			}
		}

		private static string BuildHtmlSpecificTag(string specificContentId, string specificHtmlContent)
		{
			Requires.NotNullOrEmpty(specificContentId, "specificContentId");
			Requires.NotNullOrEmpty(specificHtmlContent, "specificHtmlContent");

			// Only the two known ids are written out, and any other id yields a bare DIV; e.g.
			// ("MESSAGE_SIGNATURE", "S") gives "<DIV id=MESSAGE_SIGNATURE>S</DIV>".
			if (String.Equals(ORIGINAL_MESSAGE_TAG_ID, specificContentId) || String.Equals(SIGNATURE_TAG_ID, specificContentId))
			{
				return String.Format(System.Globalization.CultureInfo.CurrentCulture,
					"<{0} id={1}>{2}</{0}>", SPECIFIC_CONTENT_TAG_NAME, specificContentId, specificHtmlContent);
			}
			else
			{
				return String.Format(System.Globalization.CultureInfo.CurrentCulture,
					"<{0}>{1}</{0}>", SPECIFIC_CONTENT_TAG_NAME, specificHtmlContent);
			}
		}
	}
}
