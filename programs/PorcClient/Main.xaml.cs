using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Client
{
    /// <summary>
    /// Main menu of the Porc client.
    /// </summary>
    public partial class Main : Action
    {
        public Main()
        {
            InitializeComponent();
        }
    }
}
