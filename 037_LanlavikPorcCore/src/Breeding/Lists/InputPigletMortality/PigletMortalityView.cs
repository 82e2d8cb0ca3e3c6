using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality
{
    /// <summary>
    /// Implémentation partielle de la classe PigletMortality
    /// pour UI.
    /// </summary>
    public class PigletMortalityView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Lists.PigletMortality>
    {
        #region Static

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView> PigletMortalityViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView>();

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.Guid> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.Guid>("Id");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.String> CodeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.String>("Code");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.String> NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.String>("Name");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.Nullable<global::System.Boolean>> VisibleProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::System.Nullable<global::System.Boolean>>("Visible");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");
        
        [Lanlavik.Data.DependOn( "Code" )]
        [Lanlavik.Data.DependOn( "Name" )]
        public Boolean IsRepositoryColumnEnabled
        {
            get
            {
                return !String.IsNullOrEmpty(this.Code) && 
                       !String.IsNullOrEmpty(this.Name);
            }
        }

        static PigletMortalityView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty( CodeProperty, POPropertyType.Code );
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
            LookupRepositoryPigletMortalityModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryPigletParity_Initialize;

            PigletMortalityViewInstance.SetDefaultValues += PigletMortalityViewInstance_SetDefaultValues;
            PigletMortalityViewInstance.Validating += PigletMortalityViewInstance_Validating;
        }

        private static void LookupRepositoryPigletParity_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<RepositoryPigletMortalitiesParams> e)
        {
            var rcl = sender as RepositoryConceptLinkView;
            if(rcl != null)
                e.Params.RepositoryId = rcl.RepositoryId;
        }

        private static void PigletMortalityViewInstance_SetDefaultValues( Object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView> e )
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Visible = true;
            var repositoryResult = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.PigletMortality);
            e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(repositoryResult.Value);
            e.EntityView.CheckBusinessResult(repositoryResult);
        }

        private static void PigletMortalityViewInstance_Validating( Object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Breeding.Lists.PigletMortality, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.PigletMortalityView> e )
        {
            e.EntityView.CheckBusinessResult(PigletMortalityRule.CheckPigletMortality(e.EntityView.UpdatingEntity));
        }

        #endregion

        #region Id

        /// <summary>
        /// Chaîne d'accès à la valeur de Id : Clé
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid Id
        {
            get
            {
                return this.GetValue<global::System.Guid>(IdProperty);
            }

            set
            {
                this.SetValue<global::System.Guid>(IdProperty, value);
            }
        }

        #endregion Id

        #region Code

        /// <summary>
        /// Chaîne d'accès à la valeur de Code : Code
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String Code
        {
            get
            {
                return this.GetValue<global::System.String>(CodeProperty);
            }

            set
            {
                this.SetValue<global::System.String>(CodeProperty, value);
            }
        }

        #endregion Code

        #region Name

        /// <summary>
        /// Chaîne d'accès à la valeur de Name : Libellé long
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.String Name
        {
            get
            {
                return this.GetValue<global::System.String>(NameProperty);
            }

            set
            {
                this.SetValue<global::System.String>(NameProperty, value);
            }
        }

        #endregion Name

        #region Visible

        /// <summary>
        /// Chaîne d'accès à la valeur de Visible
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Boolean> Visible
        {
            get
            {
                return this.GetValue<global::System.Nullable<global::System.Boolean>>(VisibleProperty);
            }

            set
            {
                this.SetValue<global::System.Nullable<global::System.Boolean>>(VisibleProperty, value);
            }
        }

        #endregion Visible

        #region RepositoryConceptLinks

        /// <summary>
        /// Chaîne d'accès à la valeur de RepositoryConceptLinks
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView RepositoryConceptLinks
        {
            get
            {
                return this.GetValue<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>(RepositoryConceptLinksProperty);
            }
        }

        #endregion RepositoryConceptLinks

    }
}
