using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality
{
    /// <summary>
    /// Implémentation partielle de la classe RepositoryPigletMortalitiesParams
    /// pour UI.
    /// </summary>
    public class RepositoryPigletMortalitiesParamsView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams>
    {
        #region Static

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView> RepositoryPigletMortalitiesParamsViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView>();

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Guid> RepositoryIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Guid>("RepositoryId");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.String> CodeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.String>("Code");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.String> NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.String>("Name");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> ElementsToHideProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("ElementsToHide");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> ElementsToShowProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("ElementsToShow");

        /// <summary>
        /// Description.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::Lanlavik.Porc.Core.Breeding.Utilization> UtilizationProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::Lanlavik.Porc.Core.Breeding.Utilization>("Utilization");

        static RepositoryPigletMortalitiesParamsView()
        {
            RepositoryIdProperty.Changed += RepositoryIdProperty_Changed;
        }

        private static void RepositoryIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Porc.Core.Breeding.Lists.RepositoryPigletMortalitiesParams, global::Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortality.RepositoryPigletMortalitiesParamsView, global::System.Guid> e)
        {
            Guid currentFarmId = e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId ?? Guid.Empty;
            e.EntityView.CheckBusinessResult(
                ServiceProviderHelper<IRepositoryService>
                    .Instance
                    .SaveLastRepository(currentFarmId, e.CurrentValue, RepositoryKind.Paritye));
        }

        #endregion

        #region RepositoryId

        /// <summary>
        /// Chaîne d'accès à la valeur de RepositoryId : Clé technique
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid RepositoryId
        {
            get
            {
                return this.GetValue<global::System.Guid>(RepositoryIdProperty);
            }

            set
            {
                this.SetValue<global::System.Guid>(RepositoryIdProperty, value);
            }
        }

        #endregion RepositoryId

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

        #region ElementsToHide

        /// <summary>
        /// Chaîne d'accès à la valeur de ElementsToHide
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToHide
        {
            get
            {
                return this.GetValue<global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToHideProperty);
            }

            set
            {
                this.SetValue<global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToHideProperty, value);
            }
        }

        #endregion ElementsToHide

        #region ElementsToShow

        /// <summary>
        /// Chaîne d'accès à la valeur de ElementsToShow
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToShow
        {
            get
            {
                return this.GetValue<global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToShowProperty);
            }

            set
            {
                this.SetValue<global::System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>(ElementsToShowProperty, value);
            }
        }

        #endregion ElementsToShow

        #region Utilization

        /// <summary>
        /// Chaîne d'accès à la valeur de Utilization
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.Utilization Utilization
        {
            get
            {
                return this.GetValue<global::Lanlavik.Porc.Core.Breeding.Utilization>(UtilizationProperty);
            }

            set
            {
                this.SetValue<global::Lanlavik.Porc.Core.Breeding.Utilization>(UtilizationProperty, value);
            }
        }

        #endregion Utilization
    }
}
