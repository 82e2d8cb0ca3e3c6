using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Query;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Company.InputFarmGroup
{
    /// <summary>
    /// This class has the properties for the edition screen
    /// </summary>
    public class FarmGroupView : EntityViewBase<FarmGroup>
    {

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FarmGroup, FarmGroupView> FarmGroupViewInstance = new EntityInstanceProperty<FarmGroup, FarmGroupView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.Guid> IdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.String> NameProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.String>("Name");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, FarmGroupType> FarmGroupTypeProperty = new EntityValueProperty<FarmGroup, FarmGroupView, FarmGroupType>("FarmGroupType");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.Nullable<System.Guid>> IntegratedProfileIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.Nullable<System.Guid>>("IntegratedProfileId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.String> ClientIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.String>("ClientId");

        /// <summary>
        /// This class is the ViewController of all the FarmGroups entities.
        /// </summary>
        static FarmGroupView()
        {
            FarmGroupViewInstance.SetDefaultValues += new EventHandler <EntityInstancePropertySetDefaultValuesEventArgs<FarmGroup,FarmGroupView>>(FarmGroupViewInstance_SetDefaultValues);
            FarmGroupViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<FarmGroup, FarmGroupView>>(FarmGroupViewInstance_Validating);
            NameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<FarmGroup, FarmGroupView, string>>(NameProperty_Changing);
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
        }

        /// <summary>
        /// Performs validation on the name property.
        /// </summary>
        private static void NameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<FarmGroup, FarmGroupView, string> e)
        {
            FarmGroup currentFarmGroup = e.EntityView.Entity;

            if ( string.IsNullOrEmpty(e.ProposedValue) )       // Validates an empty value 
            {     
                e.EntityView.CheckBusinessError(() => currentFarmGroup.Name, BusinessErrorKindsCore.FarmGroupMandatoryValue, "Core.Company.Errors.FarmGroupMandatoryValue");
                return;
            }

            BusinessResult<List<FarmGroup>> result = e.EntityView.Module.InstanceFor(FarmGroupDataProvider.Description).LoadFarmGroups();
            if( e.EntityView.CheckBusinessResult(result) )
            {

                // Validation that the farm group name is not a duplicate
                if ( result.Value.Exists(farmGroup => !GuidHelper.IsEqual(farmGroup.Id, currentFarmGroup.Id) && POStringHelper.AreEqual(farmGroup.Name, e.ProposedValue) ) )
                {
                    e.EntityView.CheckBusinessError(() => currentFarmGroup.Name, BusinessErrorKindsCore.FarmGroupExist, "//Core.Company.Errors.FarmGroupExist", new object[] { e.ProposedValue });
                }
            }
        }


        private static void FarmGroupViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FarmGroup, FarmGroupView> e)
        {
            FarmGroup currentEntity = e.EntityView.Entity;
            if (string.IsNullOrEmpty(e.EntityView.Name))
            {
                e.EntityView.CheckBusinessError(() => currentEntity.Name, BusinessErrorKindsCore.FarmGroupMandatoryValue, "Core.Company.Errors.FarmGroupMandatoryValue");
            }
        }

        private static void FarmGroupViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<FarmGroup, FarmGroupView> e)
        {
            e.NewEntity.Id = System.Guid.NewGuid();
            e.NewEntity.Name = string.Empty;
                e.NewEntity.FarmGroupType = FarmGroupType.POStandard;
                e.NewEntity.ClientId = ClientContext.Current.InstalledLicence.ClientId;
        }



        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return GetValue(NameProperty);
            }
            set
            {
                SetValue(NameProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmGroupType FarmGroupType
        {
            get
            {
                return GetValue(FarmGroupTypeProperty);
            }
            set
            {
                SetValue(FarmGroupTypeProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> IntegratedProfileId
        {
            get
            {
                return GetValue(IntegratedProfileIdProperty);
            }
            set
            {
                SetValue(IntegratedProfileIdProperty, value);
            }
        }


        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ClientId
        {
            get
            {
                return GetValue(ClientIdProperty);
            }
            set
            {
                SetValue(ClientIdProperty, value);
            }
        }


    }
}
