namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreedingAbortionView : SowSheetBreedingEventView<SowSheetBreedingAbortion>
    {

        /// <summary>
        /// Permet de connaître l'image associée à l'évènement
        /// </summary>
        [Lanlavik.Data.DependOn("Kind")]
        public override System.Windows.Media.DrawingImage EventImage
        {
            get
            {
                return Lanlavik.Progiciel.Windows.Application.Current.FindResource("Icone-31D1353") as System.Windows.Media.DrawingImage;
            }
        }

        /// <summary>
        /// Permet de connaître le libellé détaillé de l'avortement
        /// </summary>
        [Lanlavik.Data.DependOn("Runt")]
        public string DetailLabel
        {
            get
            {
                return SowSheetRule.GetBreedingEventDetailLabel(this.UpdatingEntity, string.Empty, false);
            }
        }

        /// <summary>
        /// Permet de connaître la date d'avortement initialisée
        /// </summary>
        public static System.DateTime AbortionDateInit
        {
            get
            {
                return System.DateTime.Today;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SowSheetBreedingAbortion, SowSheetBreedingAbortionView> SowSheetBreedingAbortionViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SowSheetBreedingAbortion, SowSheetBreedingAbortionView>();

        /// <summary>
        /// Propriété "Runt" de la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowSheetBreedingAbortion, SowSheetBreedingAbortionView, int?> RuntProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowSheetBreedingAbortion, SowSheetBreedingAbortionView, int?>("Runt");

        /// <summary>
        /// Propriété "Runt" de la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Runt
        {
            get
            {
                return this.GetValue(RuntProperty);
            }
            set
            {
                this.SetValue(RuntProperty, value);
            }
        }
    }
}
