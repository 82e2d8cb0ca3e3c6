/*
 * Flattens a FlowDocument into one FormattedText and keeps each run's font. Only Paragraph blocks
 * and Run inlines are read; other blocks and inlines are skipped. A first pass joins the run
 * texts, with a newline between paragraphs. The document's own font gives the defaults, and a
 * second pass applies each run's family, style, weight, stretch and size over that run's character
 * range. The foreground colour is taken from the document only.
 */
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace System.Windows.Documents
{
    /// <summary>
    /// Extensions pour l'objet <see cref="FlowDocument"/>.
    /// </summary>
    public static class FlowDocumentExtensions
    {
        /// <summary>
        /// Retourne le texte du document mis en forme run par run, une ligne par paragraphe.
        /// </summary>
        public static FormattedText GetFormattedText(this FlowDocument document)
        {
            // The run lists are built once, so both passes walk the same runs in the same order.
            var runs = document.Blocks.OfType<Paragraph>().Select(p => p.Inlines.OfType<Run>().ToList()).ToList();
            var text = new StringBuilder();
            foreach (var paragraph in runs)
            {
                // Adds a separator only between paragraphs, never before the first one.
                if (text.Length > 0)
                    text.Append('\n');
                paragraph.ForEach(r => text.Append(r.Text));
            }

            var output = new FormattedText(text.ToString(), CultureInfo.CurrentCulture, document.FlowDirection,
                new Typeface(document.FontFamily, document.FontStyle, document.FontWeight, document.FontStretch), document.FontSize, document.Foreground);
            int offset = 0;
            foreach (var paragraph in runs)
            {
                foreach (Run run in paragraph)
                {
                    int count = run.Text.Length;
                    output.SetFontFamily(run.FontFamily, offset, count);
                    output.SetFontStyle(run.FontStyle, offset, count);
                    output.SetFontWeight(run.FontWeight, offset, count);
                    output.SetFontStretch(run.FontStretch, offset, count);
                    output.SetFontSize(run.FontSize, offset, count);
                    offset += count;
                }
                // Skips the newline added between paragraphs. For example, paragraphs "ab" and "c"
                // give "ab\nc"; the first run covers 0 to 2 and the second starts at 3.
                offset++;
            }
            return output;
        }
    }
}
