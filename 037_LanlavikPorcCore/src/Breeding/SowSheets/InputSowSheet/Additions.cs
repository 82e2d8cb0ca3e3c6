namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using System.CodeDom.Compiler;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// Vue de saisie d'une transfert breeding physique
	/// </summary>
	public class SowSheetBreedingTransferEntryView : SowSheetBreedingEventView<SowSheetBreedingTransferEntry>
	{
		/// <summary>
		/// Instance de la vue
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView> SowSheetBreedingTransferEntryViewInstance = new EntityInstanceProperty<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView>();

		/// <summary>
		/// PU d'origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView, Guid> OriginProductionUnitIdProperty = new EntityValueProperty<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView, Guid>("OriginProductionUnitId");

		/// <summary>
		/// Poids
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView, decimal?> WeightProperty = new EntityValueProperty<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView, decimal?>("Weight");

		/// <summary>
		/// Constructeur statique
		/// </summary>
		static SowSheetBreedingTransferEntryView()
		{
			WeightProperty.Changing += WeightProperty_Changing;

			#region Prise en charge de l'initialisation de la vue

			Porc.Core.Company.LookupProductionUnitModule.LookupEvents[OriginProductionUnitIdProperty].Initialize += SowSheetBreedingTransferEntryView_Initialize;
			#endregion
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public SowSheetBreedingTransferEntryView()
		{
			#region Traitement des changements des propriétés natures de données des valeurs en entrée
			WeightProperty.SetInputProperty(Common.POPropertyType.Weight);
			#endregion
		}

		/// <summary>
		/// PU d'origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid OriginProductionUnitId
		{
			get
			{
				return base.GetValue<Guid>(OriginProductionUnitIdProperty);
			}

			set
			{
				base.SetValue<Guid>(OriginProductionUnitIdProperty, value);
			}
		}

		/// <summary>
		/// Poids
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? Weight
		{
			get
			{
				return base.GetValue<decimal?>(WeightProperty);
			}

			set
			{
				base.SetValue<decimal?>(WeightProperty, value);
			}
		}

		/// <summary>
		/// Paramétrage du lookup origine PU
		/// </summary>
		/// <param name="sender">Provenance</param>
		/// <param name="e">Evènements envoyés</param>
		private static void SowSheetBreedingTransferEntryView_Initialize(object sender, InitializeLookupModuleEventArgs<Porc.Core.Company.ProductionUnitParams> e)
		{
			//Seulement les numéros de site
			e.Params.OnlySiteNumber = true;
		}

		/// <summary>
		/// Gère la règle de blocage pour le poids des truies
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">argument de l'evennement</param>
		static void WeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferEntry, SowSheetBreedingTransferEntryView, decimal?> e)
		{
			e.EntityView.CheckBusinessResult(SowSheetRule.CheckBreedingTransferWeight(e.ProposedValue, DefaultContext.PreferenceLimit));
		}
	}


	/// <summary>
	/// Evenement breeding physique de transfert
	/// </summary>
	public class SowSheetBreedingTransferOutputView : SowSheetBreedingEventView<SowSheetBreedingTransferOutput>
	{
		#region Solution de contournement ENH-HOUSE_CLIENT-820619 - Il ne faut pas lier les 2 propriétés de la vue
		/// <summary>
		/// Valeur par défaut de la date d'intervention au moment de l'affichage de la vue
		/// </summary>
		private DateTime? _transferDateInitFake;

		/// <summary>
		/// Valeur par défaut de la date d'intervention au moment de l'affichage de la vue
		/// </summary>
		/// <remarks>
		/// Il faut faire en sorte de ne jamais arriver à la valeur nulle à cause d'un bug en interne
		/// </remarks>
		public DateTime? TransferDateInitFake
		{
			get
			{
				return this._transferDateInitFake ?? this.TransferDateInit;
			}

			set
			{
				this._transferDateInitFake = value;
			}
		}

		/// <summary>
		/// Valeur par défaut de la date d'intervention au moment de l'affichage de la vue
		/// </summary>
		public DateTime TransferDateInit
		{
			get
			{
				return DateTime.Today;
			}
		}
		#endregion

		/// <summary>
		/// Instance de la vue
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView> SowSheetBreedingTransferOutputViewInstance = new EntityInstanceProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView>();

		/// <summary>
		/// PU de destination
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, Guid> DestinationProductionUnitIdProperty = new EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, Guid>("DestinationProductionUnitId");

		/// <summary>
		/// Numéro de registre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string> RegisterNoProperty = new EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string>("RegisterNo");

		/// <summary>
		/// Numéro de boucle
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string> EarTagNoProperty = new EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string>("EarTagNo");

		/// <summary>
		/// Poids
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, decimal?> WeightProperty = new EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, decimal?>("Weight");

		/// <summary>
		/// Confirmation de la mise à jour du numéro de registre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, bool?> HasConfirmRegisterNoUpdateProperty = new EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, bool?>("HasConfirmRegisterNoUpdate");

		/// <summary>
		/// Confirmation de la mise à jour du numéro de boucle
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, bool?> HasConfirmEarTagNoUpdateProperty = new EntityValueProperty<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, bool?>("HasConfirmEarTagNoUpdate");

		/// <summary>
		/// Constructeur statique
		/// </summary>
		static SowSheetBreedingTransferOutputView()
		{
			WeightProperty.Changing += WeightProperty_Changing;
			SowSheetBreedingEventView<SowSheetBreedingTransferOutput>.EventDateProperty.Changed += EventDateProperty_Changed;

			#region Prise en charge de l'initialisation de la vue

			Porc.Core.Company.LookupProductionUnitModule.LookupEvents[DestinationProductionUnitIdProperty].Initialize += SowSheetBreedingTransferOutputView_Initialize;
			#endregion
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public SowSheetBreedingTransferOutputView()
		{
			#region Traitement des changements des propriétés natures de données des valeurs en entrée
			WeightProperty.SetInputProperty(Common.POPropertyType.Weight);
			RegisterNoProperty.SetInputProperty(Common.POPropertyType.RegisterNo);
			EarTagNoProperty.SetInputProperty(Common.POPropertyType.EarTagNo);
			#endregion
		}

		/// <summary>
		/// PU de destination
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid DestinationProductionUnitId
		{
			get
			{
				return base.GetValue<Guid>(DestinationProductionUnitIdProperty);
			}

			set
			{
				base.SetValue<Guid>(DestinationProductionUnitIdProperty, value);
			}
		}

		/// <summary>
		/// Numéro de registre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return base.GetValue<string>(RegisterNoProperty);
			}

			set
			{
				base.SetValue<string>(RegisterNoProperty, value);
			}
		}

		/// <summary>
		/// Numéro de boucle
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get
			{
				return base.GetValue<string>(EarTagNoProperty);
			}

			set
			{
				base.SetValue<string>(EarTagNoProperty, value);
			}
		}

		/// <summary>
		/// Poids
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? Weight
		{
			get
			{
				return base.GetValue<decimal?>(WeightProperty);
			}

			set
			{
				base.SetValue<decimal?>(WeightProperty, value);
			}
		}

		/// <summary>
		/// Confirmation de la mise à jour du numéro de registre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? HasConfirmRegisterNoUpdate
		{
			get
			{
				return base.GetValue<bool?>(HasConfirmRegisterNoUpdateProperty);
			}

			set
			{
				base.SetValue<bool?>(HasConfirmRegisterNoUpdateProperty, value);
			}
		}

		/// <summary>
		/// Confirmation de la mise à jour du numéro de boucle
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? HasConfirmEarTagNoUpdate
		{
			get
			{
				return base.GetValue<bool?>(HasConfirmEarTagNoUpdateProperty);
			}

			set
			{
				base.SetValue<bool?>(HasConfirmEarTagNoUpdateProperty, value);
			}
		}

		/// <summary>
		/// Traitement du changement de la date de l'évènement
		/// </summary>
		/// <param name="sender">le sender</param>
		/// <param name="e">les arguments</param>
		static void EventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?> e)
		{
			//On vide les champs de sortie quand la date est effacée
			if (!(e.CurrentValue.HasValue))
			{
				SowSheetBreedingTransferOutputView view = e.EntityView as SowSheetBreedingTransferOutputView;

				view.DestinationProductionUnitId = Guid.Empty;
				view.RegisterNo = null;
				view.EarTagNo = null;
				view.HasConfirmRegisterNoUpdate = false;
				view.HasConfirmEarTagNoUpdate = false;
				view.Weight = null;
			}
		}

		/// <summary>
		/// Paramétrage du lookup destination PU
		/// </summary>
		/// <param name="sender">Provenance</param>
		/// <param name="e">Evènements envoyés</param>
		static void SowSheetBreedingTransferOutputView_Initialize(object sender, InitializeLookupModuleEventArgs<Porc.Core.Company.ProductionUnitParams> e)
		{
			// La recherche est levée avec la vue à laquelle elle est liée comme émetteur.
			var view = sender as SowSheetBreedingTransferOutputView;
			if (view == null)
				return;
			e.Params.Activity = Porc.Core.Company.ProductionUnitActivity.Gestation;
			e.Params.OnlyActive = true;
			//Ne doit pas être égal au PU courant
			e.Params.OnlyNotInList = new List<Guid>() { view.CurrentNavigationContext.ProductionUnitId.Value };
			//Seulement les numéros de site
			e.Params.OnlySiteNumber = true;
		}

		/// <summary>
		/// Gère la règle de blocage pour le poids des truies
		/// </summary>
		/// <param name="sender">Le sender</param>
		/// <param name="e">argument de l'evennement</param>
		static void WeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, decimal?> e)
		{
			e.EntityView.CheckBusinessResult(SowSheetRule.CheckBreedingTransferWeight(e.ProposedValue, DefaultContext.PreferenceLimit));
		}
	}
}
