/*
 * Picks a data template for a trace item by runtime type. Begin and end bloc markers share
 * EmptyTemplate, line items get LineTemplate, and every other item falls back to FilledTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Diagnostics;

#pragma warning disable 1591
namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener
{
    public class TraceItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FilledTemplate
        {
            get; set;
        }

        public DataTemplate EmptyTemplate
        {
            get; set;
        }

        public DataTemplate LineTemplate
        {
            get; set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Both bloc markers map to the same template, so this selector cannot tell an opening
            // marker from a closing one.
            if (item is TraceItemEndIndentedBloc || item is TraceItemBeginIndentedBloc)
            {
                return EmptyTemplate;
            }
            if (item is TraceItemLine)
            {
                return LineTemplate;
            }
            return FilledTemplate;
        }
    }
}
#pragma warning restore 1591
