namespace Lanlavik.Zenrolin.Support.GestionConnexionReseau
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class ReseauUIView : EntityViewBase<Lanlavik.Zenrolin.Support.ReseauUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView> ReseauUIViewInstance = new EntityInstanceProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView, Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView> CartesReseauProperty = new EntityListProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView, Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView>("CartesReseau");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<CarteReseauView> CartesReseau
        {
            get
            {
                return this.GetValue(CartesReseauProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView, Lanlavik.Zenrolin.Support.PortsUI, PortsUIView> PortsProperty = new EntityListProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView, Lanlavik.Zenrolin.Support.PortsUI, PortsUIView>("Ports");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<PortsUIView> Ports
        {
            get
            {
                return this.GetValue(PortsProperty);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView, System.Nullable<bool>> ConcordanceAdressesIPProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.ReseauUI, ReseauUIView, System.Nullable<bool>>("ConcordanceAdressesIP");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ConcordanceAdressesIP
        {
            get
            {
                return this.GetValue(ConcordanceAdressesIPProperty);
            }
            set
            {
                this.SetValue(ConcordanceAdressesIPProperty, value);
            }
        }
    }
}
