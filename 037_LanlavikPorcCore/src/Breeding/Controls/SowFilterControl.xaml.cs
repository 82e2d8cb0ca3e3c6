using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Controls
{
    /// <summary>
    /// The sows' filter placed in the sow selection forms (its module is the form's).
    /// </summary>
    public partial class SowFilterControl : UIControl
    {
        public SowFilterControl()
        {
            InitializeComponent();
        }
    }
}
