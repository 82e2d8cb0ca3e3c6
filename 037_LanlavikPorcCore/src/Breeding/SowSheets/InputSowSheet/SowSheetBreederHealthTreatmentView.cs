namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreederHealthTreatmentView : SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>
    {
        public static readonly ViewValueProperty<SowSheetBreederHealthTreatmentView, int?> ParityProperty = new ViewValueProperty<SowSheetBreederHealthTreatmentView, int?>("Parity");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> SowSheetBreederHealthTreatmentViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView>();

        /// <summary>
        /// Propriété "Nature" de la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView, global::Lanlavik.Porc.Core.Health.TreatmentNature> NatureProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView, global::Lanlavik.Porc.Core.Health.TreatmentNature>("Nature");

        static SowSheetBreederHealthTreatmentView()
        {
            SowSheetBreederHealthTreatmentViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView>>(SowSheetBreederHealthTreatmentViewInstance_SetDefaultValues);
        }

        private static void SowSheetBreederHealthTreatmentViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> e)
        {
            e.NewEntity.Id = System.Guid.NewGuid();
            e.NewEntity.Kind = global::Lanlavik.Porc.Core.Health.TreatmentKind.Traitement;
            e.NewEntity.Nature = global::Lanlavik.Porc.Core.Health.TreatmentNature.Unplanned;
            e.NewEntity.ProductionUnitId = e.EntityView.Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value;
        }

        /// <summary>
        /// Parité de la truie sur le traitement.
        /// </summary>
        public int? Parity
        {
            get { return this.GetValue(ParityProperty); }
            set { this.SetValue(ParityProperty, value); }
        }

        /// <summary>
        /// Propriété "Nature" de la vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Health.TreatmentNature Nature
        {
            get
            {
                return this.GetValue(NatureProperty);
            }
            set
            {
                this.SetValue(NatureProperty, value);
            }
        }
    }
}
