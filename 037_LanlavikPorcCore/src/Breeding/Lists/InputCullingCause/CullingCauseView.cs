using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using System.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCullingCause
{
    public class CullingCauseView : EntityViewBase<CullingCause>
    {
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<CullingCause, CullingCauseView> CullingCauseViewInstance = new EntityInstanceProperty<CullingCause, CullingCauseView>();
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Guid> IdProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Guid>("Id");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, string> CodeProperty = new EntityValueProperty<CullingCause, CullingCauseView, string>("Code");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, string> NameProperty = new EntityValueProperty<CullingCause, CullingCauseView, string>("Name");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>> IsUsedForSowProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>>("IsUsedForSow");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>> IsUsedForBoarProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>>("IsUsedForBoar");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Guid>> FamilyIdProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Guid>>("FamilyId");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, Lanlavik.Porc.Core.Breeding.LeavingMode> ModeProperty = new EntityValueProperty<CullingCause, CullingCauseView, Lanlavik.Porc.Core.Breeding.LeavingMode>("Mode");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>> VisibleProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>>("Visible");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>> IsUsedInSowOutputProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>>("IsUsedInSowOutput");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>> IsUsedInBoarOutputProperty = new EntityValueProperty<CullingCause, CullingCauseView, System.Nullable<System.Boolean>>("IsUsedInBoarOutput");
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<CullingCause, CullingCauseView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView> RepositoryConceptLinksProperty = new EntityReferenceProperty<CullingCause, CullingCauseView, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks, Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>("RepositoryConceptLinks");
		static CullingCauseView()
        { 
			CullingCauseViewInstance.SetDefaultValues += CullingCauseViewInstance_SetDefaultValues;
            CullingCauseViewInstance.Validating += CullingCauseViewInstance_Validating;
			POValuePropertyDescriptorHelper.SetInputProperty(CodeProperty, POPropertyType.Code);
			POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
			IsUsedForBoarProperty.Changing += RepositoryConceptLinksView.MinimalAttributePropertyChanging;
			IsUsedForBoarProperty.Changed += RepositoryConceptLinksView.MinimalAttributePropertyChanged;
			IsUsedForSowProperty.Changing += RepositoryConceptLinksView.MinimalAttributePropertyChanging;
			IsUsedForSowProperty.Changed += RepositoryConceptLinksView.MinimalAttributePropertyChanged;
		}
		public CullingCauseView()
		{
		}
		private static void CullingCauseViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<CullingCause, CullingCauseView> e)
        {
            BusinessResult result = new BusinessResult();
			CullingCauseRule.IsValid(e.EntityView.UpdatingEntity, result);
            if (! result.IsSuccess)
            {
				e.EntityView.CheckBusinessResult(result);
            }
		}
		private static void CullingCauseViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<CullingCause, CullingCauseView> e)
        {
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.Mode = LeavingMode.Inside;
			e.NewEntity.IsUsedInBoarOutput = false;
			e.NewEntity.IsUsedInSowOutput = false;
			e.NewEntity.IsUsedForBoar = true;
			e.NewEntity.IsUsedForSow = true;
			e.NewEntity.Visible = true;
			BusinessResult<List<Repository>> repositoryConceptLinksResult = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description)
							.LoadRepositories(RepositoryKind.LinkCullingCause, null, null, null);
			e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(repositoryConceptLinksResult.Value);
			e.EntityView.CheckBusinessResult(repositoryConceptLinksResult);
        }		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id 
		{ 
			get { return GetValue<System.Guid>(IdProperty); } 
			set { SetValue<System.Guid>(IdProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code 
		{ 
			get { return GetValue<string>(CodeProperty); } 
			set { SetValue<string>(CodeProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name 
		{ 
			get { return GetValue<string>(NameProperty); } 
			set { SetValue<string>(NameProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsUsedForSow 
		{ 
			get { return GetValue<System.Nullable<System.Boolean>>(IsUsedForSowProperty); } 
			set { SetValue<System.Nullable<System.Boolean>>(IsUsedForSowProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsUsedForBoar 
		{ 
			get { return GetValue<System.Nullable<System.Boolean>>(IsUsedForBoarProperty); } 
			set { SetValue<System.Nullable<System.Boolean>>(IsUsedForBoarProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FamilyId 
		{ 
			get { return GetValue<System.Nullable<System.Guid>>(FamilyIdProperty); } 
			set { SetValue<System.Nullable<System.Guid>>(FamilyIdProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.LeavingMode Mode 
		{ 
			get { return GetValue<Lanlavik.Porc.Core.Breeding.LeavingMode>(ModeProperty); } 
			set { SetValue<Lanlavik.Porc.Core.Breeding.LeavingMode>(ModeProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> Visible 
		{ 
			get { return GetValue<System.Nullable<System.Boolean>>(VisibleProperty); } 
			set { SetValue<System.Nullable<System.Boolean>>(VisibleProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsUsedInSowOutput 
		{ 
			get { return GetValue<System.Nullable<System.Boolean>>(IsUsedInSowOutputProperty); } 
			set { SetValue<System.Nullable<System.Boolean>>(IsUsedInSowOutputProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsUsedInBoarOutput 
		{ 
			get { return GetValue<System.Nullable<System.Boolean>>(IsUsedInBoarOutputProperty); } 
			set { SetValue<System.Nullable<System.Boolean>>(IsUsedInBoarOutputProperty, value); } 
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView RepositoryConceptLinks 
		{ 
			get { return GetValue<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinksView>(RepositoryConceptLinksProperty); } 
		}	
		
		[DependOn("Code")]
		[DependOn("Name")]
		[DependOn("IsUsedForBoar")]
		[DependOn("IsUsedForSow")] 
		public bool IsRepositoryColumnEnabled
        {
            get
            {
                return (!string.IsNullOrEmpty(Code) && !string.IsNullOrEmpty(Name) && (IsUsedForBoar == true || IsUsedForSow == true));
            }
        }


        public Rights.RightType LeavingModeCellRightType
        {
            get { return IsUsedInSowOutput == true || IsUsedInBoarOutput == true ? RightType.Enabled : RightType.Hidden; }
        }


        [DependOn("RepositoryConceptLinks.HasLockedLink")]
        public Rights.RightType IsUsedForSowCellRightType
        {
            get
            {
                if (!RepositoryConceptLinks.HasLockedLink && IsUsedInSowOutput != true) { return RightType.Hidden; }
                return RightType.Enabled;
            }
        }


        [DependOn("RepositoryConceptLinks.HasLockedLink")]
        public Rights.RightType IsUsedForBoarCellRightType
        {
            get
            {
                if (!RepositoryConceptLinks.HasLockedLink && IsUsedInBoarOutput != true) { return RightType.Hidden; }
                return RightType.Enabled;
            }
        }

    }
}
