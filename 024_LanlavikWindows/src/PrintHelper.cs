using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace Lanlavik.Windows
{
	/// <summary>
	/// Fournit des méthodes d'aide à l'impression.
	/// </summary>
    public static class PrintHelper
    {
        /// <summary>
        /// A single shared font is used for every page, so line height per page comes from this one
        /// font measured against the printer graphics.
        /// </summary>
        private static readonly Font _font = new Font("Arial", 12);
        private const int _CharPerLines = 80;
        private const char _NewLineChar = '\n';
        private const string _NewLineString = "\n";

		/// <summary>
		/// Imprime le texte spécifié en ouvrant une boîte de dialogue d'impression.
		/// </summary>
		/// <param name="text">Texte à imprimer.</param>
        public static void PrintText(string text)
        {
            PrintText(text, false);
        }

		/// <summary>
		/// Imprime le texte spécifié.
		/// </summary>
		/// <param name="text">Texte à imprimer.</param>
		/// <param name="printWithoutPrompt">Indique si l'impression se fait avec ou sans ouvrir de boîte de dialogue.</param>
        private static void PrintText(string text, bool printWithoutPrompt)
        {
			PrintDocument pd = new PrintDocument();
			PrintDialog dialog = null;
			if (!printWithoutPrompt)
			{
				dialog = new PrintDialog();
				dialog.Document = pd;
			}

			string textToPrint = string.Empty;
			bool isFirstPage = true;
			string remainingTextToPrint = string.Empty;      
			pd.PrintPage +=
				new PrintPageEventHandler(
				(object s, PrintPageEventArgs ev) =>
				{
					// Number of text lines that fit between the top and bottom margins;
					// fractional, so the page-break test compares against a non-integer.
					double LinesPerPage = ev.MarginBounds.Height / _font.GetHeight(ev.Graphics);
                    // The first page starts from the full text; empty input text therefore
                    // prints a blank page.
                    if (isFirstPage)
                    {
                        isFirstPage = false;
                        textToPrint = text;
                        remainingTextToPrint = text;
                    }
                    else
                    {
                        textToPrint = remainingTextToPrint;
                    }
                    int charCounter = _CharPerLines;
                    int currentLinesCounter = 1;
                    // Walks the text in 80-character windows, inserting a line break into any
                    // window that has none so long lines wrap.
                    while (charCounter < textToPrint.Length)
                    {
                        if (!textToPrint.Substring(
                            charCounter - _CharPerLines, _CharPerLines).Contains(_NewLineChar))
                        {
                            // The inserted break shifts the rest of the text by one, hence the
                            // extra increment of charCounter below.
                            textToPrint = textToPrint.Insert(charCounter, _NewLineString);
                            currentLinesCounter += 1;
                            charCounter += 1;
                        }
                        else
                        {
                            // A window already holding breaks adds one line per break it contains,
                            // e.g. two newlines in the window add two lines.
                            currentLinesCounter += textToPrint.Substring(
                                charCounter - _CharPerLines, _CharPerLines).Split(_NewLineChar).Length - 1;
                        }
                        charCounter += _CharPerLines;
                        //chaque page contient 1 à n lignes fonction de la police
                        if (currentLinesCounter > LinesPerPage)
                        {
                            // The cut point adds the line count to the window start; the remainder
                            // becomes the next page's text, which the PrintPage handler picks up
                            // on its next call.
                            int cutIndex = Math.Min(charCounter - _CharPerLines + currentLinesCounter, textToPrint.Length);
                            remainingTextToPrint = textToPrint.Substring(cutIndex);
							textToPrint = textToPrint.Substring(0, cutIndex);
                            // Tells the print system to raise PrintPage again for the remaining
                            // text.
                            ev.HasMorePages = true;
                        }
                    }
					ev.Graphics.DrawString(
						 textToPrint,
						_font,
						Brushes.Black,
						20,
						20);
				});
			// Without a dialog the document prints straight away; with one, only an OK answer
			// prints.
			if ((dialog != null && dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) || (dialog == null))
			{
				pd.Print();
			}
        }
    }
}
