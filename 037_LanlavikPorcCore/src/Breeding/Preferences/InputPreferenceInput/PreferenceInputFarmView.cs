using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInput
{
	/// <summary>
	/// Définit une vue pour modifier les préférences en entrée élevage
	/// </summary>
	public partial class PreferenceInputFarmView : EntityViewBase<PreferenceInputFarm>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<PreferenceInputFarm, PreferenceInputFarmView> PreferenceInputFarmViewInstance = new EntityInstanceProperty<PreferenceInputFarm, PreferenceInputFarmView>();

		/// <summary>
		/// Gets or sets an <see cref="bool?" /> representing the <see cref="PreferenceInputFarm.IsInputAdditionalNo">IsInputAdditionalNo</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsInputAdditionalNo
		{
			get
			{
				return GetValue(IsInputAdditionalNoProperty);
			}
			set
			{
				SetValue(IsInputAdditionalNoProperty, value);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?> IsInputAdditionalNoProperty = new EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?>("IsInputAdditionalNo");
		/// <summary>
		/// Gets or sets an <see cref="IdentificationKind" /> representing the <see cref="PreferenceInputFarm.IdentificationKind">IdentificationKind</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.IdentificationKind IdentificationKind
		{
			get
			{
				return GetValue(IdentificationKindProperty);
			}
			set
			{
				SetValue(IdentificationKindProperty, value);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, Lanlavik.Porc.Core.Breeding.IdentificationKind> IdentificationKindProperty = new EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, Lanlavik.Porc.Core.Breeding.IdentificationKind>("IdentificationKind");
		/// <summary>
		/// Gets or sets an <see cref="bool?" /> representing the <see cref="PreferenceInputFarm.IsInputOriginNo">IsInputOriginNo</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsInputOriginNo
		{
			get
			{
				return GetValue(IsInputOriginNoProperty);
			}
			set
			{
				SetValue(IsInputOriginNoProperty, value);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?> IsInputOriginNoProperty = new EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?>("IsInputOriginNo");
		/// <summary>
		/// Gets or sets an <see cref="bool?" /> representing the <see cref="PreferenceInputFarm.IsInputTransfer">IsInputTransfer</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsInputTransfer
		{
			get
			{
				return GetValue(IsInputTransferProperty);
			}
			set
			{
				SetValue(IsInputTransferProperty, value);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?> IsInputTransferProperty = new EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?>("IsInputTransfer");
		/// <summary>
		/// Gets or sets an <see cref="bool?" /> representing the <see cref="PreferenceInputFarm.IsInputSpecificNo">IsInputSpecificNo</see> property value.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsInputSpecificNo
		{
			get
			{
				return GetValue(IsInputSpecificNoProperty);
			}
			set
			{
				SetValue(IsInputSpecificNoProperty, value);
			}
		}
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?> IsInputSpecificNoProperty = new EntityValueProperty<PreferenceInputFarm, PreferenceInputFarmView, bool?>("IsInputSpecificNo");

		static PreferenceInputFarmView()
		{

			PreferenceInputFarmViewInstance.Validating += PreferenceInputFarmViewInstance_Validating;

			IdentificationKindProperty.Changing += IdentificationKindProperty_Changing;
		}

		public PreferenceInputFarmView()
		{
		}

		private static void IdentificationKindProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PreferenceInputFarm, PreferenceInputFarmView, IdentificationKind> e)
		{
			if (e.ProposedValue == IdentificationKind.Tattooing && LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Porc.Common.Administration.LicenseModule.RadioFrequency))
			{
				if (!Progiciel.Windows.Controls.SavCodeForm.AskSavCode() || DialogBox.Confirm("Core.Breeding.Preferences.InputPreferenceInputForm.ConfirmTattooingDelete") != MessageBoxResult.OK)
				{
					e.CancelValue = true;
				}
			}
			e.EntityView.BeginEdit();
		}

		private static void PreferenceInputFarmViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PreferenceInputFarm, PreferenceInputFarmView> e)
		{
			BusinessResult<List<PreferenceDefinition>> preferenceDefintion = e.EntityView.Module.InstanceFor<PreferenceDataProvider>().LoadPreferenceDefinitions();
			if (e.EntityView.CheckBusinessResult(preferenceDefintion))
			{
				e.EntityView.CheckBusinessResult(PreferenceRule.ValidateEntityMandatory(preferenceDefintion.Value, e.EntityView.UpdatingEntity));
			}
		}
	}
}
