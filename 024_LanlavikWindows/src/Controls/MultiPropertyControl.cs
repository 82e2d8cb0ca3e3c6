using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Shows one text box for each property nested in <see cref="Property"/>, bound to that property of
    /// <see cref="Source"/> under the descriptor's path.
    /// </summary>
    public class MultiPropertyControl : ContentControl
    {
        /// <summary>The object the properties are read on.</summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(object), typeof(MultiPropertyControl), new PropertyMetadata(null, OnSourceOrPropertyChanged));

        /// <summary>The descriptor of the properties shown.</summary>
        public static readonly DependencyProperty PropertyProperty =
            DependencyProperty.Register("Property", typeof(PropertyDescriptor), typeof(MultiPropertyControl), new PropertyMetadata(null, OnSourceOrPropertyChanged));

        /// <summary>The object the properties are read on.</summary>
        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>The descriptor of the properties shown.</summary>
        public PropertyDescriptor Property
        {
            get { return (PropertyDescriptor)GetValue(PropertyProperty); }
            set { SetValue(PropertyProperty, value); }
        }

        private static void OnSourceOrPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (MultiPropertyControl)d;
            var panel = new StackPanel();
            if (control.Source != null && control.Property != null)
            {
                string path = control.Property.GetBindingPath(null);
                foreach (PropertyDescriptor property in control.Property.Properties)
                {
                    var textBox = new ExtendedTextBox();
                    textBox.SetBinding(TextBox.TextProperty, new Binding(property.GetBindingPath(path)) { Source = control.Source });
                    panel.Children.Add(textBox);
                }
            }
            control.Content = panel;
        }
    }
}
