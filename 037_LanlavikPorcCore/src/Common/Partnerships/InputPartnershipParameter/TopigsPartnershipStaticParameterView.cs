using System;
using Lanlavik.Porc.Core.Specific.Topigs;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
    public class TopigsPartnershipStaticParameterView : PartnershipStaticParameterView<TopigsPartnershipStaticParameter>
    {
        #region Static instances
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView> TopigsPartnershipStaticParameterViewInstance = new EntityInstanceProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView>();
        #endregion Static instances

        #region Properties
        #region EntityView
        #region Property FTPServerAddress
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FTPServerAddress
        {
            get
            {
                return this.GetValue<string>(TopigsPartnershipStaticParameterView.FTPServerAddressProperty);
            }
            set
            {
                this.SetValue<string>(TopigsPartnershipStaticParameterView.FTPServerAddressProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String> FTPServerAddressProperty = new EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String>("FTPServerAddress");
        #endregion Property FTPServerAddress
        #region Property FTPServerLogOn
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FTPServerLogOn
        {
            get
            {
                return this.GetValue<string>(TopigsPartnershipStaticParameterView.FTPServerLogOnProperty);
            }
            set
            {
                this.SetValue<string>(TopigsPartnershipStaticParameterView.FTPServerLogOnProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String> FTPServerLogOnProperty = new EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String>("FTPServerLogOn");
        #endregion Property FTPServerLogOn
        #region Property FTPServerPassword
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FTPServerPassword
        {
            get
            {
                return this.GetValue<string>(TopigsPartnershipStaticParameterView.FTPServerPasswordProperty);
            }
            set
            {
                this.SetValue<string>(TopigsPartnershipStaticParameterView.FTPServerPasswordProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String> FTPServerPasswordProperty = new EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String>("FTPServerPassword");
        #endregion Property FTPServerPassword
        #region Property FTPServerDestinationPath
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FTPServerDestinationPath
        {
            get
            {
                return this.GetValue<string>(TopigsPartnershipStaticParameterView.FTPServerDestinationPathProperty);
            }
            set
            {
                this.SetValue<string>(TopigsPartnershipStaticParameterView.FTPServerDestinationPathProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String> FTPServerDestinationPathProperty = new EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.String>("FTPServerDestinationPath");
        #endregion Property FTPServerDestinationPath
        #region Property FTPServerUseSSL
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> FTPServerUseSSL
        {
            get
            {
                return this.GetValue<System.Nullable<System.Boolean>>(TopigsPartnershipStaticParameterView.FTPServerUseSSLProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Boolean>>(TopigsPartnershipStaticParameterView.FTPServerUseSSLProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.Nullable<System.Boolean>> FTPServerUseSSLProperty = new EntityValueProperty<TopigsPartnershipStaticParameter, TopigsPartnershipStaticParameterView, System.Nullable<System.Boolean>>("FTPServerUseSSL");
        #endregion Property FTPServerUseSSL
        #endregion EntityView
        #endregion Properties

        #region Constructors

        // Public constructors
        public TopigsPartnershipStaticParameterView() :
            base()
        {
        }


        #endregion Constructors


    }


}
