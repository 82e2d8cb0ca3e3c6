using System;

namespace Lanlavik.Porc.Core.Mobility.InputMobileConnectionParameter
{
    // Defines the user interface model
    public class MobileConnectionParameterView : Lanlavik.Windows.Data.EntityViewBase<MobileConnectionParameter>
    {
        public string SyncVersion { get { return Lanlavik.ApplicationResources.Instance.GetString("Core.Mobility.InputMobileConnectionParameterForm.SyncVersion", Entity.SynchronisationVersion); } }
        //
        //  Define UI properties.
        //
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String ComputerName
        {
            get
            {
                return this.GetValue(ComputerNameProperty);
            }
            set
            {
                this.SetValue(ComputerNameProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String ApplicationVersion
        {
            get
            {
                return this.GetValue(ApplicationVersionProperty);
            }
            set
            {
                this.SetValue(ApplicationVersionProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String SynchronisationVersion
        {
            get
            {
                return this.GetValue(SynchronisationVersionProperty);
            }
            set
            {
                this.SetValue(SynchronisationVersionProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String ApplicationRadical
        {
            get
            {
                return this.GetValue(ApplicationRadicalProperty);
            }
            set
            {
                this.SetValue(ApplicationRadicalProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Address
        {
            get
            {
                return this.GetValue(AddressProperty);
            }
            set
            {
                this.SetValue(AddressProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Int32> Port
        {
            get
            {
                return this.GetValue(PortProperty);
            }
            set
            {
                this.SetValue(PortProperty, value);
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileConnectionParameterView"/> class.
        /// </summary>
        public MobileConnectionParameterView()
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<MobileConnectionParameter, MobileConnectionParameterView> MobileConnectionParameterViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<MobileConnectionParameter, MobileConnectionParameterView>();
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String> ComputerNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String>("ComputerName");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String> ApplicationVersionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String>("ApplicationVersion");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String> SynchronisationVersionProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String>("SynchronisationVersion");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String> ApplicationRadicalProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String>("ApplicationRadical");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String> AddressProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, String>("Address");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, System.Nullable<Int32>> PortProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MobileConnectionParameter, MobileConnectionParameterView, System.Nullable<Int32>>("Port");
    }
}
