/*
 * Shared work for the message windows: confirming an HTML-to-text switch, validating recipient
 * addresses, and the HTML fragments for blank lines and line breaks used when building message
 * bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Messaging;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Classe helper pour récupérer du travail commun entre les fenetre de Messages
	/// </summary>
	static class MessageHelper
	{
		/// <summary>
		///Valide le changement de format d'un message html vers un message texte
		/// </summary>
		/// <param name="htmlContent">Html du message en cours</param>
		/// <returns>OK si changement validé.</returns>
		public static bool ValidateContentFormatChange(string htmlContent)
		{
			// Stays true for a null or empty body, where nothing is lost; only a Cancel answer to
			// the confirmation turns it false.
			bool res = true;

			if (!string.IsNullOrEmpty(htmlContent))
			{
				// Affiche un warning si le message n'est pas vide
				MessageBoxResult warningResult = DialogBox.Confirm(ApplicationResources.Instance.GetString("Messaging.MessageEditForm.HtmlToTextConfirm"));
				if (warningResult == MessageBoxResult.Cancel)
				{
					res = false;
				}
			}

			return res;
		}

		public static BusinessResult CheckEmailsFormat(IEnumerable<string> receiversEmailsToCheck, out List<string> emailInErrors)
		{
			Requires.NotNull(receiversEmailsToCheck, "receiversEmailsToCheck");
			emailInErrors = new List<string>();
			var result = new BusinessResult();

			foreach (var receiver in receiversEmailsToCheck)
			{
				BusinessResult checkEmailResult;
				// Each address is trimmed before checking, but the untrimmed form is what goes
				// into emailInErrors.
				BusinessHelper.CheckEmail(receiver.Trim(), out checkEmailResult);
				if (checkEmailResult.HasViolations(BusinessErrorKinds.Rule.EmailFormat))
				{
					emailInErrors.Add(receiver);
					// Format violations are removed from the per-address result, iterating a
					// ToList copy while removing, so they are reported once below as a single
					// error; other violations are merged as they are.
					foreach (var violation in checkEmailResult.Violations.ToList())
					{
						if (violation.ErrorKind == BusinessErrorKinds.Rule.EmailFormat)
						{
							checkEmailResult.Violations.Remove(violation);
						}
					}
				}
				result.Merge(checkEmailResult);
			}

			if (emailInErrors.Any())
			{
				string contactsList = null;
				foreach (var entry in emailInErrors)
				{
					// Builds a comma-separated list, e.g. "a" and "b@" give "a, b@", which becomes
					// the argument of the single FormatEmailIncorrect error.
					contactsList = string.IsNullOrEmpty(contactsList) ? entry : contactsList + ", " + entry;
				}
				result.AddError(BusinessErrorKinds.Rule.EmailFormat,
					ResourceTypes.Message, "Messaging.MessageEditForm.FormatEmailIncorrect", contactsList);
			}
			return result;
		}

		public static readonly string SpaceHtml = "&nbsp;";
		public static readonly string HtmlLineJumpWithPTag = String.Format(System.Globalization.CultureInfo.CurrentCulture, "<P>{0}</P>", SpaceHtml);
		public static readonly string HtmlLineBreakWithBrTag = "<BR>";
		/// <summary>
		/// Resolves to "&lt;BR&gt;&lt;BR&gt;", while HtmlLineJumpWithPTag above resolves to
		/// "&lt;P&gt;&amp;nbsp;&lt;/P&gt;".
		/// </summary>
		public static readonly string HtmlLineJumpWithBrTag = String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{0}", HtmlLineBreakWithBrTag);
	}
}
