/*
 * Chooses which data template displays a trace item from the item's runtime type. End-of-bloc
 * items, begin-of-bloc items and line items each get their own template, and anything else gets
 * DefaultTemplate. The four templates are plain properties, usually set from XAML; a template left
 * unset comes back as null.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Diagnostics;

#pragma warning disable 1591
namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener
{
    public class TraceItemIndentationTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate
        {
            get;
            set;
        }

        public DataTemplate BeginTemplate
        {
            get;
            set;
        }

        public DataTemplate EndTemplate
        {
            get;
            set;
        }

        public DataTemplate LineTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Checks run in order and the first match wins, so an item that matches more than one
            // of these types gets the earliest template.
            if (item is TraceItemEndIndentedBloc)
            {
                return EndTemplate;
            }
            if (item is TraceItemBeginIndentedBloc)
            {
                return BeginTemplate;
            }
            if (item is TraceItemLine)
            {
                return LineTemplate;
            }
            return DefaultTemplate;
        }
    }
}
#pragma warning restore 1591
