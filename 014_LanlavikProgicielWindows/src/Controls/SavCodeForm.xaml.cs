namespace Lanlavik.Progiciel.Windows.Controls
{
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Lanlavik.Windows;

   /// <summary>
   /// Fenêtre de saisie d'un code SAV.
   /// </summary>
    public partial class SavCodeForm : UIFormBase
    {
        /// <summary>
        /// Module de gestion du formulaire.
        /// </summary>      
        public SavCodeModule Module
        {
            get { return (SavCodeModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="SavCodeForm"/>.
        /// </summary>
        public SavCodeForm()
        {            
            this.InitializeComponent();
            // The module must be created after InitializeComponent so that the form and its child
            // controls exist when the module is attached.
            this.InitializeModule();
        }

        /// <summary>
        /// Affiche une fenêtre modale de saisie du code SAV.
        /// </summary>
        /// <returns>True si le code est valide, sinon false.</returns>
        public static bool AskSavCode()
        {
            SavCodeForm savCodeForm = new SavCodeForm();
            // The method returns true only when the dialog closes with OK and the module also
            // reports a valid code. Closing with OK on a wrong code still returns false.
            return savCodeForm.ShowDialog() == DialogResult.OK && savCodeForm.Module.IsSavCodeOk;
        }

        private void InitializeModule()
        {
            this.Module = new SavCodeModule();
        }
    }
}
