using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Administration.InputUIFarmGroup;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Administration.InputUIFarmGroup
{
    /// <summary>
    /// Vue d'entity FarmGroup, top-level du groupe d'exploitations.
    /// </summary>
    public class FarmGroupView : EntityViewBase<FarmGroup>
    {
        /// <summary>
        /// .ctor
        /// </summary>
        public FarmGroupView()
        {
            LookupPOProfileModule.LookupEvents[IntegratedProfileIdProperty]
                .Initialize += this.FarmGroupView_Initialize;
        }
        private void FarmGroupView_Initialize(object sender,
           InitializeLookupModuleEventArgs<POProfileParams> e)
        {
            e.Params.ProfileType = POProfileType.DefaultFarmGroup;
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FarmGroup, FarmGroupView> FarmGroupViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.String> NameProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, Lanlavik.Porc.Core.Company.FarmGroupType> FarmGroupTypeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.Nullable<System.Guid>> IntegratedProfileIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.String> ClientIdProperty;
        static FarmGroupView()
        {
            FarmGroupViewInstance = new EntityInstanceProperty<FarmGroup, FarmGroupView>();
            IdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.Guid>("Id");
            NameProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.String>("Name");
            FarmGroupTypeProperty = new EntityValueProperty<FarmGroup, FarmGroupView, Lanlavik.Porc.Core.Company.FarmGroupType>("FarmGroupType");
            IntegratedProfileIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.Nullable<System.Guid>>("IntegratedProfileId");
            ClientIdProperty = new EntityValueProperty<FarmGroup, FarmGroupView, System.String>("ClientId");
            IntegratedProfileIdProperty.IsNullable = false;
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(FarmGroupView.IdProperty);
            }
            set
            {
                this.SetValue(FarmGroupView.IdProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String Name
        {
            get
            {
                return this.GetValue(FarmGroupView.NameProperty);
            }
            set
            {
                this.SetValue(FarmGroupView.NameProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Company.FarmGroupType FarmGroupType
        {
            get
            {
                return this.GetValue(FarmGroupView.FarmGroupTypeProperty);
            }
            set
            {
                this.SetValue(FarmGroupView.FarmGroupTypeProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> IntegratedProfileId
        {
            get
            {
                return this.GetValue(FarmGroupView.IntegratedProfileIdProperty);
            }
            set
            {
                this.SetValue(FarmGroupView.IntegratedProfileIdProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String ClientId
        {
            get
            {
                return this.GetValue(FarmGroupView.ClientIdProperty);
            }
            set
            {
                this.SetValue(FarmGroupView.ClientIdProperty, value);
            }
        }
    }
}
