using System;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls.Internal
{
    /// <summary>
    /// Defines a data template selector for the ToolTip of a control
    /// </summary>
    public class ToolTipTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Windows.DataTemplate"/> based on custom logic.
        /// </summary>
        /// <param name="item">The content of the tooltip</param>
        /// <param name="container">The framework element the template will be applied to.</param>
        /// <returns>
        /// Returns a DataTemplate or <see langword="null"/>.
        /// </returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Falls back to the base selection when no rule below applies.
            DataTemplate template = base.SelectTemplate(item, container);

            //si l'objet de type string est en rtf on applique le template riche, sinon le template texte
            string rtf = item as string;
            // Only non-empty strings get a text template, rich or plain depending on whether the
            // content is RTF.
            if (!string.IsNullOrEmpty(rtf))
            {
                if (RTFHelper.IsRtf(rtf))
                {
                    template = Lanlavik.Windows.Themes.ThemeHelper.FindResource("ToolTipRichTextWrapTemplate") as DataTemplate;
                }
                else
                {
                    template = Lanlavik.Windows.Themes.ThemeHelper.FindResource("ToolTipTextWrapTemplate") as DataTemplate;
                }
            }

            // appliquer le template "AppointmentItemTemplate" pour le AppointmentItem
            if (template == null && item != null)
            {
                Type itemType = item.GetType();

                if (itemType.FullName.Contains("AppointmentItem"))
                    template = Lanlavik.Windows.Themes.ThemeHelper.FindResource("AppointmentItemTemplate") as DataTemplate;

            }

            return template;
        }
    }
}
