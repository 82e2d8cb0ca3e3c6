namespace Lanlavik.Zenrolin.Support
{
    using System.Windows.Controls;

    /// <summary>
    /// Form of the services diagnostic: the text of its module.
    /// </summary>
    public class GestionServicesForm : Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GestionServicesForm"/> class.
        /// </summary>
        public GestionServicesForm()
        {
            this.Module = new GestionServicesModule();
            this.Content = new TextBox { IsReadOnly = true, Text = this.Module.Diagnostic };
        }

        /// <summary>
        /// Gets the module.
        /// </summary>
        public GestionServicesModule Module { get; private set; }
    }
}
