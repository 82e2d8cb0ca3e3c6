namespace Lanlavik.Zenrolin.Support.GestionConnexionReseau
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class CarteReseauView : EntityViewBase<Lanlavik.Zenrolin.Support.CarteReseau>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView> CarteReseauViewInstance = new EntityInstanceProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView, string> NomProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView, string>("Nom");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Nom
        {
            get
            {
                return this.GetValue(NomProperty);
            }
            set
            {
                this.SetValue(NomProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView, string> AdresseIPProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView, string>("AdresseIP");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdresseIP
        {
            get
            {
                return this.GetValue(AdresseIPProperty);
            }
            set
            {
                this.SetValue(AdresseIPProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView, System.Nullable<bool>> IPFixeProperty = new EntityValueProperty<Lanlavik.Zenrolin.Support.CarteReseau, CarteReseauView, System.Nullable<bool>>("IPFixe");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IPFixe
        {
            get
            {
                return this.GetValue(IPFixeProperty);
            }
            set
            {
                this.SetValue(IPFixeProperty, value);
            }
        }
    }
}
