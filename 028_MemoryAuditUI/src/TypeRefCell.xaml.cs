using System.Windows;
using System.Windows.Controls;

namespace MemoryAudit.UI
{
    /// <summary>
    /// Interaction logic for TypeRefCell.xaml
    /// </summary>
    public partial class TypeRefCell : UserControl
    {
        /// <summary>
        /// Defaults to an empty string, so an unset cell shows nothing rather than null.
        /// </summary>
        public string MTAdress
        {
            get { return (string)GetValue(MTAdressProperty); }
            set { SetValue(MTAdressProperty, value); }
        }

        // Using a DependencyProperty as the backing store for MTAdress.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MTAdressProperty =
            DependencyProperty.Register("MTAdress", typeof(string), typeof(TypeRefCell), new PropertyMetadata(string.Empty));

        public string TypeRef
        {
            get { return (string)GetValue(TypeRefProperty); }
            set { SetValue(TypeRefProperty, value); }
        }

        // Using a DependencyProperty as the backing store for TypeRef.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TypeRefProperty =
            DependencyProperty.Register("TypeRef", typeof(string), typeof(TypeRefCell), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Setting DataContext to the control itself lets the XAML bind straight to MTAdress and
        /// TypeRef; a DataContext from the grid would be overwritten.
        /// </summary>
        public TypeRefCell()
        {
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
