using System.Windows;
using System.Windows.Controls;

namespace MemoryAudit.UI
{
    /// <summary>
    /// Interaction logic for ObjectCell.xaml
    /// </summary>
    public partial class ObjectCell : UserControl
    {
        /// <summary>
        /// Defaults to an empty string, so an unset cell shows nothing rather than null.
        /// </summary>
        public string Adress
        {
            get { return (string)GetValue(AdressProperty); }
            set { SetValue(AdressProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Adress.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AdressProperty =
            DependencyProperty.Register("Adress", typeof(string), typeof(ObjectCell), new PropertyMetadata(string.Empty));

        public string ObjectName
        {
            get { return (string)GetValue(ObjectNameProperty); }
            set { SetValue(ObjectNameProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ObjectName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ObjectNameProperty =
            DependencyProperty.Register("ObjectName", typeof(string), typeof(ObjectCell), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Setting DataContext to the control itself lets the XAML bind straight to Adress and
        /// ObjectName; a DataContext set by the grid on this control would be overwritten.
        /// </summary>
        public ObjectCell()
        {
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
