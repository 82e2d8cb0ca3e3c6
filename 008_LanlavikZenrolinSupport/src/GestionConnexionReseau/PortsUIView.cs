namespace Lanlavik.Zenrolin.Support.GestionConnexionReseau
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class PortsUIView : EntityViewBase<Lanlavik.Zenrolin.Support.PortsUI>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView> PortsUIViewInstance = new EntityInstanceProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string> CibleProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string>("Cible");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Cible
        {
            get
            {
                return this.GetValue(CibleProperty);
            }
            set
            {
                this.SetValue(CibleProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string> IpProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string>("Ip");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Ip
        {
            get
            {
                return this.GetValue(IpProperty);
            }
            set
            {
                this.SetValue(IpProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string> PortProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string>("Port");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Port
        {
            get
            {
                return this.GetValue(PortProperty);
            }
            set
            {
                this.SetValue(PortProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string> ResultatProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.PortsUI, PortsUIView, string>("Resultat");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Resultat
        {
            get
            {
                return this.GetValue(ResultatProperty);
            }
            set
            {
                this.SetValue(ResultatProperty, value);
            }
        }
    }
}
