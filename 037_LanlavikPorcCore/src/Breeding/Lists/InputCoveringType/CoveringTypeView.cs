using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Common;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Rights;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Rights;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCoveringType
{
    public class CoveringTypeView : EntityViewBase<CoveringType>
    {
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
        /// IsUsed
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsed
        {
            get { return GetValue(IsUsedProperty); }
            set { SetValue(IsUsedProperty, value); }
        }

        /// <summary>
        /// Visibility
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Visible
        {
            get { return GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        /// <summary>
        /// BoarOrigin
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CoveringTypeBoarOrigin BoarOrigin
        {
            get { return GetValue(BoarOriginProperty); }
            set { SetValue(BoarOriginProperty, value); }
        }

        /// <summary>
        /// Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// RepositoryConceptLinks
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView RepositoryConceptLinks
        {
            get { return GetValue(RepositoryConceptLinksProperty); }
        }

       
        /// <summary>
        /// Description of the <see cref="CoveringType"/> instance property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CoveringType, CoveringTypeView> CoveringTypeViewInstance = new EntityInstanceProperty<CoveringType, CoveringTypeView>();

        /// <summary>
        /// Description of the <see cref="Id"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringType, CoveringTypeView, System.Guid> IdProperty = new EntityValueProperty<CoveringType, CoveringTypeView, System.Guid>("Id");

        /// <summary>
        /// Description of the <see cref="Code"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringType, CoveringTypeView, System.String> CodeProperty = new EntityValueProperty<CoveringType, CoveringTypeView, System.String>("Code");

        /// <summary>
        /// Description of the <see cref="Name"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringType, CoveringTypeView, System.String> NameProperty = new EntityValueProperty<CoveringType, CoveringTypeView, System.String>("Name");

        /// <summary>
        /// Description of the <see cref="BoarOrigin"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringType, CoveringTypeView, Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin> BoarOriginProperty = new EntityValueProperty<CoveringType, CoveringTypeView, Lanlavik.Porc.Core.Breeding.Lists.CoveringTypeBoarOrigin>("BoarOrigin");

        /// <summary>
        /// Description of the <see cref="Visible"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringType, CoveringTypeView, System.Boolean?> VisibleProperty = new EntityValueProperty<CoveringType, CoveringTypeView, System.Boolean?>("Visible");

        /// <summary>
        /// Description of the <see cref="IsUsed"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CoveringType, CoveringTypeView, System.Boolean?> IsUsedProperty = new EntityValueProperty<CoveringType, CoveringTypeView, System.Boolean?>("IsUsed");

        /// <summary>
        /// Description of the <see cref="RepositoryConceptLinks"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<CoveringType, CoveringTypeView, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<CoveringType, CoveringTypeView, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");

        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        static CoveringTypeView()
        {
          BoarOriginProperty.Changing += RepositoryConceptLinksView.MinimalAttributePropertyChanging;
          BoarOriginProperty.Changed += RepositoryConceptLinksView.MinimalAttributePropertyChanged;
          CoveringTypeViewInstance.Validating += CoveringTypeViewInstance_Validating;
          CoveringTypeViewInstance.SetDefaultValues += CoveringTypeViewInstance_SetDefaultValues;
          
          // PO
          Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(CodeProperty, POPropertyType.Code);
          Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
          
          // Fin PO
        }

        public CoveringTypeView()
        {
            LookupRepositoryCoveringTypeModule.LookupEvents[global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinkView.KeyProperty].Initialize += CoveringTypeView_Initialize;
        }

        void CoveringTypeView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<RepositoryCoveringTypeParams> e)
        {
           var repositoryConceptLinks = sender as global::Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinkView;
           if (repositoryConceptLinks != null)
           {
             e.Params.RepositoryId = repositoryConceptLinks.RepositoryId;
           }
        }

        private static void CoveringTypeViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CoveringType, CoveringTypeView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.BoarOrigin = CoveringTypeBoarOrigin.None;
            e.NewEntity.IsUsed = false;
            e.NewEntity.Visible = true;
            var result = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.General);
            e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(result.Value);
             e.EntityView.CheckBusinessResult(result);
        }

        private static void CoveringTypeViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CoveringType, CoveringTypeView> e)
        {
            CoveringType coveringEntity = e.EntityView.Entity;

            if (string.IsNullOrEmpty(e.EntityView.Code))
            {
                e.EntityView.CheckBusinessError(() => coveringEntity.Code, BusinessErrorKindsCore.CoveringTypeCodeUnknown, "Core.Breeding.Errors.MandatoryCode");
            }

            if (string.IsNullOrEmpty(e.EntityView.Name))
            {
                e.EntityView.CheckBusinessError(() => coveringEntity.Name, BusinessErrorKindsCore.CoveringTypeNameUnknown, "Core.Breeding.Errors.MandatoryName");
            }

            if (e.EntityView.BoarOrigin == CoveringTypeBoarOrigin.None)
            {
                e.EntityView.CheckBusinessError(() => coveringEntity.BoarOrigin, BusinessErrorKindsCore.CoveringTypeBoarOriginMandatory, "Core.Breeding.Errors.CoveringTypeBoarOriginMandatory");
            }
        }

        [Lanlavik.Data.DependOn("IsUsed")]
        [Lanlavik.Data.DependOn("RepositoryConceptLinks.HasLockedLink")]
        public RightType BoarOriginReadOnlyRightType
        {
            get
            {
                return RightTypeHelper.ReadOnlyToRightType(IsUsed.GetValueOrDefault() || RepositoryConceptLinks.HasLockedLink);
            }
        }

        [Lanlavik.Data.DependOn("Code")]
        [Lanlavik.Data.DependOn("Name")]
        public bool IsRepositoryColumnEnabled
        {
            get
            {
                return !(string.IsNullOrEmpty(Code) || string.IsNullOrEmpty(Name));
            }
        }
    }
}
