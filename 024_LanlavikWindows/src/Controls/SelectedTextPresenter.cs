using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Part of the lookup template that shows the selected text in a text box bound to the lookup's
    /// <see cref="Lookup.SelectedText"/>. The text box is built from <see cref="CustomTemplate"/> when its root is an
    /// <see cref="ExtendedTextBox"/>, else a plain one; it is built again when the template changes.
    /// </summary>
    public class SelectedTextPresenter : ContentControl
    {
        /// <summary>
        /// Identifies the <see cref="CustomTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomTemplateProperty = DependencyProperty.Register("CustomTemplate", typeof(DataTemplate),
            typeof(SelectedTextPresenter), new PropertyMetadata(null, (d, e) => ((SelectedTextPresenter)d).CreateInternalTextBox()));

        public SelectedTextPresenter()
        {
            Focusable = false;
            CreateInternalTextBox();
        }

        /// <summary>
        /// The template of the text box (its root an <see cref="ExtendedTextBox"/>), or null for the default one.
        /// </summary>
        public DataTemplate CustomTemplate
        {
            get { return (DataTemplate)GetValue(CustomTemplateProperty); }
            set { SetValue(CustomTemplateProperty, value); }
        }

        /// <summary>
        /// The text box showing the selected text.
        /// </summary>
        internal ExtendedTextBox InternalTextBox { get; private set; }

        /// <summary>
        /// Raised when the text box was built again.
        /// </summary>
        internal event EventHandler InternalTextBoxChanged;

        private void CreateInternalTextBox()
        {
            ExtendedTextBox textBox = (CustomTemplate == null ? null : CustomTemplate.LoadContent() as ExtendedTextBox) ?? new ExtendedTextBox();
            textBox.SetBinding(TextBox.TextProperty, new Binding("SelectedText")
            {
                RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Lookup), 1),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
            InternalTextBox = textBox;
            Content = textBox;
            if (InternalTextBoxChanged != null)
                InternalTextBoxChanged(this, EventArgs.Empty);
        }
    }
}
