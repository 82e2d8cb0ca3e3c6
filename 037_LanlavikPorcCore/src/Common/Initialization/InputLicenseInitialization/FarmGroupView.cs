using System;
using System.CodeDom.Compiler;

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Common.Initialization.InputLicenseInitialization
{
    public class FarmGroupView : EntityViewBase<FarmGroup>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FarmGroup, FarmGroupView> FarmGroupViewInstance = new EntityInstanceProperty<FarmGroup, FarmGroupView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, Guid> IdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, string> NameProperty = new EntityValueProperty<FarmGroup, FarmGroupView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, FarmGroupType> FarmGroupTypeProperty = new EntityValueProperty<FarmGroup, FarmGroupView, FarmGroupType>("FarmGroupType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, Guid?> IntegratedProfileIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, Guid?>("IntegratedProfileId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, string> ClientIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, string>("ClientId");

        static FarmGroupView()
        {
            FarmGroupViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FarmGroup, FarmGroupView>>(FarmGroupViewInstance_Validating);

            NameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<FarmGroup, FarmGroupView, string>>(NameProperty_Changing);
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
        }
        
        private static void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FarmGroup, FarmGroupView, string> e)
        {
            //Ne permet pas de donner à un groupe de fermes le nom d'un autre groupe de fermes
            var currentFarmGroup = e.EntityView.UpdatingEntity;
            var farmGroupList = e.EntityView.Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroups();
            e.EntityView.CheckBusinessResult(farmGroupList);
            if (farmGroupList.IsSuccess && farmGroupList.Value.Exists(farmGroup => (!GuidHelper.IsEqual(farmGroup.Id, currentFarmGroup.Id) && POStringHelper.AreEqual(farmGroup.Name, e.ProposedValue))))
                e.EntityView.CheckBusinessError<string>(() => e.EntityView.UpdatingEntity.Name, BusinessErrorKindsCore.FarmGroupExist, "//Core.Company.Errors.FarmGroupExist", e.ProposedValue);

        }

        private static void FarmGroupViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FarmGroup, FarmGroupView> e)
        {
            var rightCheckResult = InitializationRule.CheckFarmGroup(LicenseHelper.HasLicenseModule(Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.MultiExploitation), e.EntityView.UpdatingEntity);
            e.EntityView.CheckBusinessResult(rightCheckResult);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return base.GetValue<string>(NameProperty); }
            set { base.SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmGroupType FarmGroupType
        {
            get { return base.GetValue<FarmGroupType>(FarmGroupTypeProperty); }
            set { base.SetValue<FarmGroupType>(FarmGroupTypeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? IntegratedProfileId
        {
            get { return base.GetValue<Guid?>(IntegratedProfileIdProperty); }
            set { base.SetValue<Guid?>(IntegratedProfileIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ClientId
        {
            get { return base.GetValue<string>(ClientIdProperty); }
            set { base.SetValue<string>(ClientIdProperty, value); }
        }
    }
}
