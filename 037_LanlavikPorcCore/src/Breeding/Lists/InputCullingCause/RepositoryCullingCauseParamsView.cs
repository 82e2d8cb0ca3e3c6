using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCullingCause
{
    public class RepositoryCullingCauseParamsView : EntityViewBase<RepositoryCullingCauseParams>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView> RepositoryCullingCauseParamsViewInstance = new EntityInstanceProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, Guid> RepositoryIdProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, Guid>("RepositoryId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, string> CodeProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, string>("Code");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, string> NameProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, string>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?> IsUsedOnlyForBoarProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?>("IsUsedOnlyForBoar");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?> IsUsedOnlyForSowProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?>("IsUsedOnlyForSow");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?> IsUsedForBoarProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?>("IsUsedForBoar");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?> IsUsedForSowProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, bool?>("IsUsedForSow");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, List<RepositoryConceptEntityKey>> FamilyIdsProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, List<RepositoryConceptEntityKey>>("FamilyIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, List<RepositoryConceptEntityKey>> ElementsToHideProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, List<RepositoryConceptEntityKey>>("ElementsToHide");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, List<RepositoryConceptEntityKey>> ElementsToShowProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, List<RepositoryConceptEntityKey>>("ElementsToShow");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, Utilization> UtilizationProperty = new EntityValueProperty<RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, Utilization>("Utilization");

        static RepositoryCullingCauseParamsView()
        {
            RepositoryIdProperty.Changed += KeyProperty_Changed;
        }

        private static void KeyProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.Porc.Core.Breeding.Lists.RepositoryCullingCauseParams, RepositoryCullingCauseParamsView, Guid> e)
        {
            //when key changes FamilyIds must be updated 
            e.EntityView.FamilyIds = new List<Common.Repositories.RepositoryConceptEntityKey>();
            Guid farmId = e.EntityView.Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>
                (Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
            e.EntityView.CheckBusinessResult( Lanlavik.ServiceModel.ServiceProviderHelper
                <Lanlavik.Porc.Core.Common.Repositories.IRepositoryService>.Instance.SaveLastRepository(farmId, e.CurrentValue, RepositoryKind.CullingCause));
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid RepositoryId
        {
            get { return GetValue<Guid>(RepositoryIdProperty); }
            set { SetValue<Guid>(RepositoryIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedOnlyForBoar
        {
            get { return GetValue<bool?>(IsUsedOnlyForBoarProperty); }
            set { SetValue<bool?>(IsUsedOnlyForBoarProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedOnlyForSow
        {
            get { return GetValue<bool?>(IsUsedOnlyForSowProperty); }
            set { SetValue<bool?>(IsUsedOnlyForSowProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForBoar
        {
            get { return GetValue<bool?>(IsUsedForBoarProperty); }
            set { SetValue<bool?>(IsUsedForBoarProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsedForSow
        {
            get { return GetValue<bool?>(IsUsedForSowProperty); }
            set { SetValue<bool?>(IsUsedForSowProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> FamilyIds
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(FamilyIdsProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(FamilyIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToHide
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(ElementsToHideProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(ElementsToHideProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToShow
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(ElementsToShowProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(ElementsToShowProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Utilization Utilization
        {
            get { return GetValue<Utilization>(UtilizationProperty); }
            set { SetValue<Utilization>(UtilizationProperty, value); }
        }
    }
}
