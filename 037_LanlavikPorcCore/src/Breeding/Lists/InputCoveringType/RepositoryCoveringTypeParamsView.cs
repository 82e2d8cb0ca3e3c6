using System;
using System.Linq.Expressions;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCoveringType
{
    public class RepositoryCoveringTypeParamsView : EntityViewBase<RepositoryCoveringTypeParams>
    {
      /// <summary>
        /// RepositoryId
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid RepositoryId
        {
            get { return GetValue(RepositoryIdProperty); }
            set { SetValue(RepositoryIdProperty, value); }
        }

        /// <summary>
        /// Code
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        /// <summary>
        /// Name
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// BoarOrigins
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin> BoarOrigins
        {
            get { return GetValue(BoarOriginsProperty); }
            set { SetValue(BoarOriginsProperty, value); }
        }

        /// <summary>
        /// ElementsToHide
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToHide
        {
            get { return GetValue(ElementsToHideProperty); }
            set { SetValue(ElementsToHideProperty, value); }
        }

        /// <summary>
        /// ElementsToShow
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.List<global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> ElementsToShow
        {
            get { return GetValue(ElementsToShowProperty); }
            set { SetValue(ElementsToShowProperty, value); }
        }

        /// <summary>
        /// Utilization
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Utilization Utilization
        {
            get { return GetValue(UtilizationProperty); }
            set { SetValue(UtilizationProperty, value); }
        }

        /// <summary>
        /// Description of the <see cref="RepositoryCoveringTypeParams"/> instance property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView> RepositoryCoveringTypeParamsViewInstance = new EntityInstanceProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView>();

        /// <summary>
        /// Description of the <see cref="RepositoryId"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.Guid> RepositoryIdProperty = new EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.Guid>("RepositoryId");

        /// <summary>
        /// Description of the <see cref="Code"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.String> CodeProperty = new EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.String>("Code");

        /// <summary>
        /// Description of the <see cref="Name"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.String> NameProperty = new EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.String>("Name");

        /// <summary>
        /// Description of the <see cref="BoarOrigins"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin> BoarOriginsProperty = new EntityListPrimitiveProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin>("BoarOrigins");

        /// <summary>
        /// Description of the <see cref="ElementsToHide"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> ElementsToHideProperty = new EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("ElementsToHide");

        /// <summary>
        /// Description of the <see cref="ElementsToShow"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>> ElementsToShowProperty = new EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, System.Collections.Generic.List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey>>("ElementsToShow");

        /// <summary>
        /// Description of the <see cref="Utilization"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, Lanlavik.Porc.Core.Breeding.Utilization> UtilizationProperty = new EntityValueProperty<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, Lanlavik.Porc.Core.Breeding.Utilization>("Utilization");
      
      static RepositoryCoveringTypeParamsView ()
        {
          RepositoryIdProperty.Changed += RepositoryIdProperty_Changed;
        }
        
       private static void RepositoryIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<RepositoryCoveringTypeParams, RepositoryCoveringTypeParamsView, Guid> e)
       {
            var farmId = e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            e.EntityView.CheckBusinessResult( ServiceProviderHelper<IRepositoryService>.Instance.SaveLastRepository( farmId, e.CurrentValue, RepositoryKind.General ) );
       }
   }
}
