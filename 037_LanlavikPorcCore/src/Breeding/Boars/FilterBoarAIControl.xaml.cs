/*
 * WPF code-behind deriving from UIControl; its content comes solely from the paired XAML markup.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// Logique d'interaction pour FilterBoarAIControl.xaml
    /// </summary>
    public partial class FilterBoarAIControl : UIControl
    {
        public FilterBoarAIControl()
        {
            // Loads the XAML markup; named elements stay null until this call has run.
            this.InitializeComponent();
        }
    }
}
