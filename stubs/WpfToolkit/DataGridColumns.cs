// Stand-in for the WPF Toolkit's DataGrid columns (template, text, check box, combo box, hyperlink) (Microsoft.Windows.Controls, WPFToolkit.dll), handing on to .NET 4.8's
// System.Windows.Controls.DataGridColumn; the toolkit's own hierarchy is kept so that its columns stay toolkit columns.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Microsoft.Windows.Controls
{
    /// <summary>The toolkit column: .NET's column, its owner grid given out publicly.</summary>
    [System.Windows.Markup.RuntimeNameProperty("Name")]
    public abstract class DataGridColumn : System.Windows.Controls.DataGridColumn
    {
        /// <summary>The column's name (its x:Name in markup).</summary>
        public string Name { get; set; }

        /// <summary>The grid the column belongs to (internal in .NET).</summary>
        public DataGrid DataGridOwner
        {
            get { return DataGridOwnerOf(this) as DataGrid; }
        }

        /// <summary>Whether the column is shown.</summary>
        public bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
        }

        /// <summary>The grid that holds <paramref name="column"/>, read through .NET's internal owner.</summary>
        internal static System.Windows.Controls.DataGrid DataGridOwnerOf(System.Windows.Controls.DataGridColumn column)
        {
            var property = typeof(System.Windows.Controls.DataGridColumn).GetProperty("DataGridOwner",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            return (System.Windows.Controls.DataGrid)property.GetValue(column, null);
        }
    }

    /// <summary>The toolkit column bound to one value of the row's item.</summary>
    public abstract class DataGridBoundColumn : DataGridColumn
    {
        private BindingBase _binding;

        /// <summary>The style of the element shown when not editing.</summary>
        public static readonly DependencyProperty ElementStyleProperty =
            DependencyProperty.Register("ElementStyle", typeof(Style), typeof(DataGridBoundColumn), new FrameworkPropertyMetadata(null));

        /// <summary>The style of the element shown when editing.</summary>
        public static readonly DependencyProperty EditingElementStyleProperty =
            DependencyProperty.Register("EditingElementStyle", typeof(Style), typeof(DataGridBoundColumn), new FrameworkPropertyMetadata(null));

        /// <summary>The binding of the cells' content to the row's item.</summary>
        public virtual BindingBase Binding
        {
            get { return _binding; }
            set
            {
                if (_binding != value)
                {
                    BindingBase oldBinding = _binding;
                    _binding = value;
                    if (ClipboardContentBinding == null || ClipboardContentBinding == oldBinding)
                    {
                        ClipboardContentBinding = value;
                    }
                    OnBindingChanged(oldBinding, value);
                }
            }
        }

        /// <summary>Style of the element shown when not editing.</summary>
        public Style ElementStyle
        {
            get { return (Style)GetValue(ElementStyleProperty); }
            set { SetValue(ElementStyleProperty, value); }
        }

        /// <summary>Style of the element shown when editing.</summary>
        public Style EditingElementStyle
        {
            get { return (Style)GetValue(EditingElementStyleProperty); }
            set { SetValue(EditingElementStyleProperty, value); }
        }

        /// <summary>Called when the binding changed.</summary>
        protected virtual void OnBindingChanged(BindingBase oldBinding, BindingBase newBinding)
        {
            NotifyPropertyChanged("Binding");
        }

        /// <summary>Puts the column's binding on the target property of the element.</summary>
        internal void ApplyBinding(DependencyObject target, DependencyProperty property)
        {
            if (_binding != null)
            {
                BindingOperations.SetBinding(target, property, _binding);
            }
            else
            {
                BindingOperations.ClearBinding(target, property);
            }
        }

        /// <summary>Puts the style on the element, or clears it.</summary>
        internal static void ApplyStyle(FrameworkElement element, Style style)
        {
            if (style != null)
            {
                element.Style = style;
            }
            else
            {
                element.ClearValue(FrameworkElement.StyleProperty);
            }
        }
    }

    /// <summary>The toolkit template column: its cells show the row's item through the cell template, or through the
    /// editing template (the cell template when none) while editing.</summary>
    public class DataGridTemplateColumn : DataGridColumn
    {
        /// <summary>The template of the cells.</summary>
        public static readonly DependencyProperty CellTemplateProperty =
            DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(DataGridTemplateColumn), new FrameworkPropertyMetadata(null));

        /// <summary>The template of the cells while editing.</summary>
        public static readonly DependencyProperty CellEditingTemplateProperty =
            DependencyProperty.Register("CellEditingTemplate", typeof(DataTemplate), typeof(DataGridTemplateColumn), new FrameworkPropertyMetadata(null));

        /// <summary>The template of the cells.</summary>
        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        /// <summary>The template of the cells while editing.</summary>
        public DataTemplate CellEditingTemplate
        {
            get { return (DataTemplate)GetValue(CellEditingTemplateProperty); }
            set { SetValue(CellEditingTemplateProperty, value); }
        }

        /// <summary>The item shown through the cell template.</summary>
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return Present(CellTemplate);
        }

        /// <summary>The item shown through the editing template.</summary>
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return Present(CellEditingTemplate ?? CellTemplate);
        }

        private static FrameworkElement Present(DataTemplate template)
        {
            var presenter = new ContentPresenter { ContentTemplate = template };
            presenter.SetBinding(ContentPresenter.ContentProperty, new Binding());
            return presenter;
        }
    }

    /// <summary>The toolkit text column: a text block shown, a text box when editing.</summary>
    public class DataGridTextColumn : DataGridBoundColumn
    {
        /// <summary>A text block bound to the value.</summary>
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            var textBlock = new TextBlock();
            ApplyStyle(textBlock, ElementStyle);
            ApplyBinding(textBlock, TextBlock.TextProperty);
            return textBlock;
        }

        /// <summary>A text box bound to the value.</summary>
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            var textBox = new TextBox();
            ApplyStyle(textBox, EditingElementStyle);
            ApplyBinding(textBox, TextBox.TextProperty);
            return textBox;
        }

        /// <summary>Selects the text box's text when editing starts.</summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            var textBox = editingElement as TextBox;
            if (textBox == null)
            {
                return null;
            }
            textBox.Focus();
            string originalValue = textBox.Text;
            textBox.SelectAll();
            return originalValue;
        }

        /// <summary>Puts the text back when editing is cancelled.</summary>
        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            var textBox = editingElement as TextBox;
            if (textBox != null)
            {
                textBox.Text = uneditedValue as string;
            }
        }

        /// <summary>Pushes the text box's value to the source.</summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            var textBox = editingElement as TextBox;
            if (textBox == null)
            {
                return true;
            }
            BindingExpression expression = textBox.GetBindingExpression(TextBox.TextProperty);
            if (expression != null)
            {
                expression.UpdateSource();
                return !Validation.GetHasError(textBox);
            }
            return true;
        }
    }

    /// <summary>The toolkit check box column: a read-only check box shown, an active one when editing.</summary>
    public class DataGridCheckBoxColumn : DataGridBoundColumn
    {
        /// <summary>Whether the check box has a third (null) state.</summary>
        public static readonly DependencyProperty IsThreeStateProperty =
            DependencyProperty.Register("IsThreeState", typeof(bool), typeof(DataGridCheckBoxColumn), new FrameworkPropertyMetadata(false));

        /// <summary>Whether the check box has a third (null) state.</summary>
        public bool IsThreeState
        {
            get { return (bool)GetValue(IsThreeStateProperty); }
            set { SetValue(IsThreeStateProperty, value); }
        }

        /// <summary>A check box bound to the value that does not take clicks.</summary>
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            CheckBox checkBox = GenerateCheckBox(false);
            ApplyStyle(checkBox, ElementStyle);
            return checkBox;
        }

        /// <summary>A check box bound to the value.</summary>
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            CheckBox checkBox = GenerateCheckBox(true);
            ApplyStyle(checkBox, EditingElementStyle);
            return checkBox;
        }

        /// <summary>Takes the focus and gives the value before the edit.</summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            var checkBox = editingElement as CheckBox;
            if (checkBox == null)
            {
                return null;
            }
            checkBox.Focus();
            return checkBox.IsChecked;
        }

        /// <summary>Puts the value back when editing is cancelled.</summary>
        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            var checkBox = editingElement as CheckBox;
            if (checkBox != null)
            {
                checkBox.IsChecked = (bool?)uneditedValue;
            }
        }

        /// <summary>Pushes the check box's value to the source.</summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            var checkBox = editingElement as CheckBox;
            BindingExpression expression = checkBox == null ? null : checkBox.GetBindingExpression(ToggleButton.IsCheckedProperty);
            if (expression != null)
            {
                expression.UpdateSource();
                return !Validation.GetHasError(checkBox);
            }
            return true;
        }

        private CheckBox GenerateCheckBox(bool isEditing)
        {
            var checkBox = new CheckBox { IsThreeState = IsThreeState, IsHitTestVisible = isEditing, Focusable = isEditing };
            ApplyBinding(checkBox, ToggleButton.IsCheckedProperty);
            return checkBox;
        }
    }

    /// <summary>The toolkit combo box column: the selected item of a list shown, a combo box when editing.</summary>
    public class DataGridComboBoxColumn : DataGridColumn
    {
        private BindingBase _selectedItemBinding;

        /// <summary>The items offered.</summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(DataGridComboBoxColumn), new FrameworkPropertyMetadata(null));

        /// <summary>The path of the text of an item.</summary>
        public static readonly DependencyProperty DisplayMemberPathProperty =
            DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(DataGridComboBoxColumn), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>The items offered.</summary>
        public System.Collections.IEnumerable ItemsSource
        {
            get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>The path of the text of an item.</summary>
        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>The binding of the selected item to the row's item.</summary>
        public virtual BindingBase SelectedItemBinding
        {
            get { return _selectedItemBinding; }
            set
            {
                if (_selectedItemBinding != value)
                {
                    BindingBase oldBinding = _selectedItemBinding;
                    _selectedItemBinding = value;
                    if (ClipboardContentBinding == null || ClipboardContentBinding == oldBinding)
                    {
                        ClipboardContentBinding = value;
                    }
                    NotifyPropertyChanged("SelectedItemBinding");
                }
            }
        }

        /// <summary>A combo box that only shows the selected item.</summary>
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            ComboBox comboBox = GenerateComboBox();
            comboBox.IsHitTestVisible = false;
            comboBox.Focusable = false;
            return comboBox;
        }

        /// <summary>A combo box bound to the value.</summary>
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            return GenerateComboBox();
        }

        /// <summary>Takes the focus and gives the item before the edit.</summary>
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            var comboBox = editingElement as ComboBox;
            if (comboBox == null)
            {
                return null;
            }
            comboBox.Focus();
            return comboBox.SelectedItem;
        }

        /// <summary>Puts the item back when editing is cancelled.</summary>
        protected override void CancelCellEdit(FrameworkElement editingElement, object uneditedValue)
        {
            var comboBox = editingElement as ComboBox;
            if (comboBox != null)
            {
                comboBox.SelectedItem = uneditedValue;
            }
        }

        /// <summary>Pushes the selected item to the source.</summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            var comboBox = editingElement as ComboBox;
            BindingExpression expression = comboBox == null ? null : comboBox.GetBindingExpression(Selector.SelectedItemProperty);
            if (expression != null)
            {
                expression.UpdateSource();
                return !Validation.GetHasError(comboBox);
            }
            return true;
        }

        private ComboBox GenerateComboBox()
        {
            var comboBox = new ComboBox { ItemsSource = ItemsSource, DisplayMemberPath = DisplayMemberPath };
            if (_selectedItemBinding != null)
            {
                BindingOperations.SetBinding(comboBox, Selector.SelectedItemProperty, _selectedItemBinding);
            }
            return comboBox;
        }
    }

    /// <summary>The toolkit hyperlink column: a link to the value's address, a text box when editing.</summary>
    public class DataGridHyperlinkColumn : DataGridBoundColumn
    {
        /// <summary>A link whose address and text are the value.</summary>
        protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            var link = new System.Windows.Documents.Hyperlink();
            ApplyBinding(link, System.Windows.Documents.Hyperlink.NavigateUriProperty);
            var text = new System.Windows.Documents.Run();
            ApplyBinding(text, System.Windows.Documents.Run.TextProperty);
            link.Inlines.Add(text);
            var textBlock = new TextBlock(link);
            ApplyStyle(textBlock, ElementStyle);
            return textBlock;
        }

        /// <summary>A text box bound to the value.</summary>
        protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            var textBox = new TextBox();
            ApplyStyle(textBox, EditingElementStyle);
            ApplyBinding(textBox, TextBox.TextProperty);
            return textBox;
        }

        /// <summary>Pushes the text box's value to the source.</summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            var textBox = editingElement as TextBox;
            BindingExpression expression = textBox == null ? null : textBox.GetBindingExpression(TextBox.TextProperty);
            if (expression != null)
            {
                expression.UpdateSource();
                return !Validation.GetHasError(textBox);
            }
            return true;
        }
    }
}
