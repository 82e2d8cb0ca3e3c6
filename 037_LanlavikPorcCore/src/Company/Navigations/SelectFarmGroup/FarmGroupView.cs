using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroup
{
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public class FarmGroupView : EntityViewBase<FarmGroup>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FarmGroup, FarmGroupView> FarmGroupViewInstance = new EntityInstanceProperty<FarmGroup, FarmGroupView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, Guid> IdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, string> NameProperty = new EntityValueProperty<FarmGroup, FarmGroupView, string>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, FarmGroupType> FarmGroupTypeProperty = new EntityValueProperty<FarmGroup, FarmGroupView, FarmGroupType>("FarmGroupType");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmGroupType FarmGroupType
        {
            get { return GetValue(FarmGroupTypeProperty); }
            set { SetValue(FarmGroupTypeProperty, value); }
        }
        /// <summary>
        /// Profil correspondant dans IW
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, Nullable<Guid>> IntegratedProfileIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, Nullable<Guid>>("IntegratedProfileId");
        /// <summary>
        /// Profil correspondant dans IW
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<Guid> IntegratedProfileId
        {
            get { return GetValue(IntegratedProfileIdProperty); }
            set { SetValue(IntegratedProfileIdProperty, value); }
        }
        /// <summary>
        /// Code client IW correspondant au groupe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, string> ClientIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, string>("ClientId");
        /// <summary>
        /// Code client IW correspondant au groupe
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ClientId
        {
            get { return GetValue(ClientIdProperty); }
            set { SetValue(ClientIdProperty, value); }
        }
    }
}
