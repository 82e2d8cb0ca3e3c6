using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common.SaisieGestionWPF
{
    /// <summary>
    /// Vue représentant les paramètres d'affichage WPF modifiables
    /// </summary>
    public class GestionWPFView : Lanlavik.Windows.Data.EntityViewBase<GestionWPF>
    {
        /// <summary>
        /// Propriété instance du GestionWPFView
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<GestionWPF, GestionWPFView> GestionWPFViewInstance = new EntityInstanceProperty<GestionWPF, GestionWPFView>();

        /// <summary>
        /// La propriété RenderMode représente le mode choisi pour le rendu de l'application
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestionWPF, GestionWPFView, string> RenderModeProperty = new EntityValueProperty<GestionWPF, GestionWPFView, string>("RenderMode");

        static GestionWPFView()
        {
            GestionWPFViewInstance.SetDefaultValues += GestionWPFViewInstance_SetDefaultValues;
        }

        private static void GestionWPFViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<GestionWPF, GestionWPFView> e)
        {
            e.NewEntity.RenderMode = Lanlavik.CommandLineHelper.GetBooleanFlag("softwareMode", false) ? "Software" : "Auto";
        }

        /// <summary>
        /// Recupère ou définit le mode d'affichage choisi pour l'application
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RenderMode
        {
            get
            {
                return this.GetValue<string>(RenderModeProperty);
            }
            set
            {
                this.SetValue<string>(RenderModeProperty, value);
            }
        }
    }
}
