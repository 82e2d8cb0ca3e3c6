using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
	public class EntryBreederView : EntityViewBase<EntryBreeder>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<EntryBreeder, EntryBreederView> EntryBreederViewInstance = new EntityInstanceProperty<EntryBreeder, EntryBreederView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, System.Guid> IdProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, System.Guid>("Id");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> FatherAdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("FatherAdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>> FatherIdProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>>("FatherId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> FatherMotherAdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("FatherMotherAdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> FatherFatherAdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("FatherFatherAdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> MotherAdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("MotherAdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>> MotherIdProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>>("MotherId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> MotherMotherAdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("MotherMotherAdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> MotherFatherAdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("MotherFatherAdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>>("BreedId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>> BirthThirdIdProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>>("BirthThirdId");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.DateTime>>("BirthDate");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> AdditionalNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("AdditionalNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> RegisterNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("RegisterNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<bool>> IsRegisterNoToRenumberProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<bool>>("IsRegisterNoToRenumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> SpecificNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("SpecificNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> EarTagNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("EarTagNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<bool>> IsEarTagNoToDeleteProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<bool>>("IsEarTagNoToDelete");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Sex> SexProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Sex>("Sex");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> OriginNoProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("OriginNo");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, string> NameProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, string>("Name");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<int>> TeatsNumberProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<int>>("TeatsNumber");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<EntryBreeder, EntryBreederView, Nullable<System.Guid>>("LocalizationId");
		
		static EntryBreederView()
		{
			FatherAdditionalNoProperty.SetInputProperty(POPropertyType.AdditionalNo);
			MotherAdditionalNoProperty.SetInputProperty(POPropertyType.AdditionalNo);
			AdditionalNoProperty.SetInputProperty(POPropertyType.AdditionalNo);
			RegisterNoProperty.SetInputProperty(POPropertyType.RegisterNo);
			SpecificNoProperty.SetInputProperty(POPropertyType.SpecificNo);
			EarTagNoProperty.SetInputProperty(POPropertyType.EarTagNo);
			OriginNoProperty.SetInputProperty(POPropertyType.OriginNo);
			NameProperty.SetInputProperty(POPropertyType.Name);
			TeatsNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
			TeatsNumberProperty.Changing += TeatsNumberProperty_Changing;

			LookupBreedModule.LookupEvents[BreedIdProperty].Initialize += BreedLookup_Initialize;
		}

        /// <summary>
        /// Initialise les paramètres de la recherche de races.
        /// </summary>
        /// <param name="sender">Déclencheur du message</param>
        /// <param name="e">Informations envoyées avec le message</param>
        private static void BreedLookup_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<BreedParam> e)
        {
            e.Params.OnlyVisible = true;
            e.Params.DateOfUse = DateTime.Today;
        }

        /// <summary>
        /// Récupère la valeur calculée du genre.
        /// </summary>
        [DependOn("Sex")]
        public bool IsMale { get { return Sex == Sex.Male; } }

        /// <summary>
        /// Récupère la valeur calculée du genre.
        /// </summary>
        [DependOn("Sex")]
        public bool IsFemale { get { return Sex == Sex.Female; } }

        /// <summary>
        /// Récupère la propriété calculée permettant de trier correctement le numéro d'inscription.
        /// </summary>
        [DependOn("RegisterNo")]
        public string RegisterNoForSort { get { return BreederRule.RegisterNoForSort(RegisterNo); } }

        /// <summary>
        /// Contrôle que la valeur proposée est dans les limites de la plage autorisée.
        /// </summary>
        /// <param name="sender">Déclencheur du message</param>
        /// <param name="e">Informations envoyées avec le message</param>
        private static void TeatsNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, Nullable<int>> e)
        {
            if (e.ProposedValue != null)
            {
                e.EntityView.CheckBusinessResult(SowSheetRule.CheckTeatsNumber(e.ProposedValue.Value, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit));
            }
        }

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get { return GetValue<System.Guid>(IdProperty); }
			set { SetValue<System.Guid>(IdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherAdditionalNo
		{
			get { return GetValue<string>(FatherAdditionalNoProperty); }
			set { SetValue<string>(FatherAdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<System.Guid> FatherId
		{
			get { return GetValue<Nullable<System.Guid>>(FatherIdProperty); }
			set { SetValue<Nullable<System.Guid>>(FatherIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherMotherAdditionalNo
		{
			get { return GetValue<string>(FatherMotherAdditionalNoProperty); }
			set { SetValue<string>(FatherMotherAdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FatherFatherAdditionalNo
		{
			get { return GetValue<string>(FatherFatherAdditionalNoProperty); }
			set { SetValue<string>(FatherFatherAdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherAdditionalNo
		{
			get { return GetValue<string>(MotherAdditionalNoProperty); }
			set { SetValue<string>(MotherAdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<System.Guid> MotherId
		{
			get { return GetValue<Nullable<System.Guid>>(MotherIdProperty); }
			set { SetValue<Nullable<System.Guid>>(MotherIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherMotherAdditionalNo
		{
			get { return GetValue<string>(MotherMotherAdditionalNoProperty); }
			set { SetValue<string>(MotherMotherAdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MotherFatherAdditionalNo
		{
			get { return GetValue<string>(MotherFatherAdditionalNoProperty); }
			set { SetValue<string>(MotherFatherAdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<System.Guid> BreedId
		{
			get { return GetValue<Nullable<System.Guid>>(BreedIdProperty); }
			set { SetValue<Nullable<System.Guid>>(BreedIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<System.Guid> BirthThirdId
		{
			get { return GetValue<Nullable<System.Guid>>(BirthThirdIdProperty); }
			set { SetValue<Nullable<System.Guid>>(BirthThirdIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<System.DateTime> BirthDate
		{
			get { return GetValue<Nullable<System.DateTime>>(BirthDateProperty); }
			set { SetValue<Nullable<System.DateTime>>(BirthDateProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return GetValue<string>(AdditionalNoProperty); }
			set { SetValue<string>(AdditionalNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get { return GetValue<string>(RegisterNoProperty); }
			set { SetValue<string>(RegisterNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> IsRegisterNoToRenumber
		{
			get { return GetValue<Nullable<bool>>(IsRegisterNoToRenumberProperty); }
			set { SetValue<Nullable<bool>>(IsRegisterNoToRenumberProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string SpecificNo
		{
			get { return GetValue<string>(SpecificNoProperty); }
			set { SetValue<string>(SpecificNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get { return GetValue<string>(EarTagNoProperty); }
			set { SetValue<string>(EarTagNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> IsEarTagNoToDelete
		{
			get { return GetValue<Nullable<bool>>(IsEarTagNoToDeleteProperty); }
			set { SetValue<Nullable<bool>>(IsEarTagNoToDeleteProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Sex Sex
		{
			get { return GetValue<Sex>(SexProperty); }
			set { SetValue<Sex>(SexProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string OriginNo
		{
			get { return GetValue<string>(OriginNoProperty); }
			set { SetValue<string>(OriginNoProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get { return GetValue<string>(NameProperty); }
			set { SetValue<string>(NameProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<int> TeatsNumber
		{
			get { return GetValue<Nullable<int>>(TeatsNumberProperty); }
			set { SetValue<Nullable<int>>(TeatsNumberProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<System.Guid> LocalizationId
		{
			get { return GetValue<Nullable<System.Guid>>(LocalizationIdProperty); }
			set { SetValue<Nullable<System.Guid>>(LocalizationIdProperty, value); }
		}
	}
}
