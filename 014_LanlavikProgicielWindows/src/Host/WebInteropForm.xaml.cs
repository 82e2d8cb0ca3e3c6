using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Progiciel.Windows.Host
{
    /// <summary>
    /// Interaction logic for WebInteropForm.xaml
    /// </summary>
    public partial class WebInteropForm
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public WebInteropForm()
        {
            this.InitializeComponent();

            // The Loaded handler is empty. Any code added there should allow for WPF raising
            // Loaded again whenever the form re-enters the visual tree.
            this.Loaded += new RoutedEventHandler(InteropWeb_Loaded);
        }

        /// <summary>
        /// Gestion de l'évènement Loaded de la vue.
        /// </summary>
        /// <param name="sender">Le sender.</param>
        /// <param name="e">Les paramètres de chargement.</param>
        private void InteropWeb_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
