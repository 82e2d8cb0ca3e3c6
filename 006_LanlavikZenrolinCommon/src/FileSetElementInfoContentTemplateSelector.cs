using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary />
    public class FileSetElementInfoContentTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// return the DataTemplate for the given element
        /// </summary>
        /// <param name="item">The item to select the DataTemplate for</param>
        /// <param name="container">Container instance</param>
        /// <returns> the dataTemplate</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            string templateKey = null;
            FileSetElementInfoView content = item as FileSetElementInfoView;

            if (content != null)
            {
                // Every element view gets the same template key, whatever its name or type.
                templateKey = "ReportIFMContentTemplate";
            }

            // The key is set only for a FileSetElementInfoView, so any other item, or null,
            // returns null.
            if (!string.IsNullOrEmpty(templateKey))
            {
                // The lookup uses only application resources, never the container's; a missing key
                // yields null.
                return ApplicationBase.Current.Resources[templateKey] as DataTemplate;
            }

            return null;
        }
    }
}
