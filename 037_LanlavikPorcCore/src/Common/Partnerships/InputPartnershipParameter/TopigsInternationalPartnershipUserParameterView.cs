using System;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Specific.TopigsInternational;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
    public class TopigsInternationalPartnershipUserParameterView : PartnershipUserParameterView<TopigsInternationalPartnershipUserParameter>
    {
        #region Static instances
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<TopigsInternationalPartnershipUserParameter, TopigsInternationalPartnershipUserParameterView> TopigsInternationalPartnershipUserParameterViewInstance = new EntityInstanceProperty<TopigsInternationalPartnershipUserParameter, TopigsInternationalPartnershipUserParameterView>();
        #endregion Static instances

        #region Properties
        #region EntityView
        #region Property IpgNo
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string IpgNo
        {
            get
            {
                return this.GetValue<string>(TopigsInternationalPartnershipUserParameterView.IpgNoProperty);
            }
            set
            {
                this.SetValue<string>(TopigsInternationalPartnershipUserParameterView.IpgNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<TopigsInternationalPartnershipUserParameter, TopigsInternationalPartnershipUserParameterView, System.String> IpgNoProperty = new EntityValueProperty<TopigsInternationalPartnershipUserParameter, TopigsInternationalPartnershipUserParameterView, System.String>("IpgNo");
        #endregion Property IpgNo
        #endregion EntityView
        #endregion Properties

        #region Constructors

        // Public constructors
        public TopigsInternationalPartnershipUserParameterView() :
            base()
        {
            IpgNoProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Excluding;
            IpgNoProperty.CharacterCasing = CharacterCasing.Upper;
            IpgNoProperty.FilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            IpgNoProperty.MaxLength = 10;
            TopigsInternationalPartnershipUserParameterViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<TopigsInternationalPartnershipUserParameter, TopigsInternationalPartnershipUserParameterView>>(TopigsInternationalPartnershipUserParameterViewInstance_Validating);
        }

        private void TopigsInternationalPartnershipUserParameterViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<TopigsInternationalPartnershipUserParameter, TopigsInternationalPartnershipUserParameterView> e)
        {
            if (ReferenceEquals(e.EntityView, this) && String.IsNullOrWhiteSpace(IpgNo)) { e.EntityView.CheckBusinessError(() => IpgNo, BusinessErrorKindsCore.Partnership.UserParameterValueMandatory, "Core.Common.Partnerships.TopigsInternationalPartnershipUserParameterControl.IpgNoMandatory"); }
        }
        #endregion Constructors


    }


}
