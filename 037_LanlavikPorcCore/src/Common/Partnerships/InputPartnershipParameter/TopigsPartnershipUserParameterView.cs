using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Specific.Topigs;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
	public class TopigsPartnershipUserParameterView : PartnershipUserParameterView<TopigsPartnershipUserParameter>
	{
		#region Static instances
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<TopigsPartnershipUserParameter, TopigsPartnershipUserParameterView> TopigsPartnershipUserParameterViewInstance = new EntityInstanceProperty<TopigsPartnershipUserParameter, TopigsPartnershipUserParameterView>();
		#endregion Static instances

		#region Properties
		#region EntityView
		#region Property OwnerNo
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string OwnerNo
		{
			get
			{
				return GetValue<string>(OwnerNoProperty);
			}
			set
			{
				SetValue<string>(OwnerNoProperty, value);
			}
		}
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<TopigsPartnershipUserParameter, TopigsPartnershipUserParameterView, string> OwnerNoProperty = new EntityValueProperty<TopigsPartnershipUserParameter, TopigsPartnershipUserParameterView, string>("OwnerNo");
		#endregion Property OwnerNo
		#region Property MultiplierCode
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MultiplierCode
		{
			get
			{
				return GetValue<string>(MultiplierCodeProperty);
			}
			set
			{
				SetValue<string>(MultiplierCodeProperty, value);
			}
		}
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<TopigsPartnershipUserParameter, TopigsPartnershipUserParameterView, string> MultiplierCodeProperty = new EntityValueProperty<TopigsPartnershipUserParameter, TopigsPartnershipUserParameterView, string>("MultiplierCode");
		#endregion Property MultiplierCode
		#endregion EntityView
		#endregion Properties

		#region Constructors

        public TopigsPartnershipUserParameterView() : base()
		{
            // On déclare le valider des propriétés du TopigsPartnershipUserParameterView associées aux contrôles XAML :
            OwnerNoProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Excluding;
            OwnerNoProperty.FilterChar = "0123456789";
            OwnerNoProperty.MaxLength = 2;

            MultiplierCodeProperty.FilterCharMode = Lanlavik.Windows.Controls.FilterCharMode.Excluding;
            MultiplierCodeProperty.CharacterCasing = System.Windows.Controls.CharacterCasing.Upper;
            MultiplierCodeProperty.FilterChar = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            MultiplierCodeProperty.MaxLength = 10;
		}
		#endregion Constructors
	}
}
