using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    /// <summary>
    /// Filter panel of the body condition form (its fields are bound through FilterBodyConditionModule).
    /// </summary>
    public partial class FilterBodyConditionControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBodyConditionControl"/> class.
        /// </summary>
        public FilterBodyConditionControl()
        {
            InitializeComponent();
        }
    }
}
