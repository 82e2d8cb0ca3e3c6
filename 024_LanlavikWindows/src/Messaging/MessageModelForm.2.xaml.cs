using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Interop;
using System.Runtime.InteropServices.ComTypes;

using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// WebBrowser nécessaire pour le contrôle du rendu HTML via la propriété Browser.Html.
	/// Internet Explorer est utilisé au travers de ce contrôle.
	/// </summary>
	// Ajout de la propriété attachée Html sur le WebBrowser
	public class BrowserBehavior
	{
		/// <summary>
		/// Only the static attached-property members are used; no instances are made.
		/// </summary>
		private BrowserBehavior()
		{
		}

		// Nouvelle propriété attachée
		public static readonly DependencyProperty HtmlProperty =
			// Ajoute la propriété Html
			DependencyProperty.RegisterAttached(
				"Html", // Nom de la propriété
				typeof(string),
				typeof(BrowserBehavior),
				// Surcharge du WPF pour la mise à jour. Désigne une méthode à appeler lors du changement de la valeur
				new FrameworkPropertyMetadata(OnHtmlChanged));

		// Permet de récupérer la valeur du getter
		[System.Windows.AttachedPropertyBrowsableForType(typeof(DependencyObject))]
		public static string GetHtml(DependencyObject dependencyObject)
		{
			// Anything other than a WebBrowser reads as an empty string, and SetHtml ignores it.
			WebBrowser webBrowser = dependencyObject as WebBrowser;
			if (webBrowser != null)
			{
				return (string)webBrowser.GetValue(HtmlProperty);
			}
			else
			{
				return String.Empty;
			}
		}

		public static void SetHtml(DependencyObject dependencyObject, string value)
		{
			WebBrowser webBrowser = dependencyObject as WebBrowser;
			if (webBrowser != null)
			{
				webBrowser.SetValue(HtmlProperty, value);
			}

		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Controls.WebBrowser.NavigateToString(System.String)")]
		private static void OnHtmlChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
		{
			WebBrowser webBrowser = dependencyObject as WebBrowser;
			if (webBrowser != null)
			{
				// The meta tag declares UTF-8 for the string passed to NavigateToString. A null
				// value concatenates as empty, so only the meta tag is shown.
				string newVersion = "<meta http-equiv='Content-Type' content='text/html;charset=UTF-8'>" + e.NewValue;
				webBrowser.NavigateToString(newVersion ?? MessageHelper.SpaceHtml);
			}
		}
	}
}
