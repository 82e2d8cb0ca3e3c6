using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener
{
	/// <summary>
	/// List of the traces gathered by <see cref="QTTraceListener"/>: each line with its number, its delay and its
	/// text; separators as rules; block marks as empty rows.
	/// </summary>
	public class QTTraceListenerControl : UserControl
	{
		public QTTraceListenerControl()
		{
			ListBox list = new ListBox();
			list.ItemsSource = QTTraceListener.Instance.Traces;
			list.ItemTemplateSelector = new TraceItemTemplateSelector
			{
				FilledTemplate = BuildFilledTemplate(),
				LineTemplate = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(Separator)) },
				EmptyTemplate = new DataTemplate { VisualTree = new FrameworkElementFactory(typeof(Border)) },
			};
			Content = list;
		}

		private static DataTemplate BuildFilledTemplate()
		{
			FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
			MultiBinding binding = new MultiBinding { StringFormat = "{0}\t{1:0.000} ms\t{2}" };
			binding.Bindings.Add(new Binding("Num"));
			binding.Bindings.Add(new Binding("PreviousTotalMilliseconds"));
			binding.Bindings.Add(new Binding("Description"));
			text.SetBinding(TextBlock.TextProperty, binding);
			text.SetBinding(FrameworkElement.MarginProperty, new Binding("IndentLevel") { Converter = new IndentConverter() });
			return new DataTemplate { VisualTree = text };
		}

		/// <summary>
		/// Left margin of a line: 16 pixels per block level.
		/// </summary>
		private class IndentConverter : IValueConverter
		{
			public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				return new Thickness(16 * (int)value, 0, 0, 0);
			}

			public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				throw new System.NotSupportedException();
			}
		}
	}
}
