namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using System.CodeDom.Compiler;
	using System.Linq;
using System.Windows.Media;
	/// <summary>
	/// Vue de saisie des diagnostics gestation
	/// </summary>
	public class SowSheetBreedingUltrasonographyView : SowSheetBreedingEventView<SowSheetBreedingUltrasonography>
	{
		#region Données membres

		#region Solution de contournement ENH-HOUSE_CLIENT-820619 - Il ne faut pas lier les 2 propriétés de la vue
		/// <summary>
		/// Valeur par défaut de la date d'intervention au moment de l'affichage de la vue
		/// </summary>
		private DateTime? _ultrasonographyDateInitFake;
		#endregion


		/// <summary>
		/// Instance de la vue
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowSheetBreedingUltrasonography, SowSheetBreedingUltrasonographyView> SowSheetBreedingUltrasonographyViewInstance = new EntityInstanceProperty<SowSheetBreedingUltrasonography, SowSheetBreedingUltrasonographyView>();

		/// <summary>
		/// Opérateur 3
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<SowSheetBreedingUltrasonography, SowSheetBreedingUltrasonographyView, Guid?> OperatorThirdIdProperty = new EntityValueProperty<SowSheetBreedingUltrasonography, SowSheetBreedingUltrasonographyView, Guid?>("OperatorThirdId");

		/// <summary>
		/// Le constructeur statique
		/// </summary>
		static SowSheetBreedingUltrasonographyView()
		{
			LookupBreedingEventNatureModule.LookupEvents[NatureProperty].Initialize += NatureLookup_Initialize;
			Porc.Core.Thirds.LookupThirdModule.LookupEvents[OperatorThirdIdProperty].Initialize += ThirdLookup_Initialize;
		}
		#endregion


		#region Constructeurs

		/// <summary>
		/// Le constructeur
		/// </summary>
		public SowSheetBreedingUltrasonographyView()
		{
		}
		#endregion


		#region Propriétés publiques et méthodes associées

		/// <summary>
		/// Opérateur 3
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid? OperatorThirdId
		{
			get
			{
				return base.GetValue<Guid?>(OperatorThirdIdProperty);
			}

			set
			{
				base.SetValue<Guid?>(OperatorThirdIdProperty, value);
			}
		}

		/// <summary>
		/// Représentation visuelle normale de l'évènement gestation
		/// </summary>
		[DependOn("Kind")]
		public override DrawingImage EventImage
		{
			get { return Progiciel.Windows.Application.Current.FindResource("IconeDiagnosticGestation") as DrawingImage; }
		}

		/// <summary>
		/// Libellé du détail de l'évènement de gestation
		/// </summary>
		[DependOn("Nature")]
		public string DetailLabel
		{
			get
			{
				return SowSheetRule.GetBreedingEventDetailLabel(this.UpdatingEntity, string.Empty, false);
			}
		}

		#region Solution de contournement ENH-HOUSE_CLIENT-820619 - Il ne faut pas lier les 2 propriétés de la vue
		/// <summary>
		/// Valeur par défaut de la date d'intervention au moment de l'affichage de la vue
		/// </summary>
		/// <remarks>
		/// Il faut faire en sorte de ne jamais arriver à la valeur nulle à cause d'un bug en interne
		/// </remarks>
		public DateTime? UltrasonographyDateInitFake
		{
			get
			{
				return this._ultrasonographyDateInitFake ?? this.UltrasonographyDateInit;
			}

			set
			{
				this._ultrasonographyDateInitFake = value;
			}
		}

		/// <summary>
		/// Valeur par défaut de la date d'intervention au moment de l'affichage de la vue
		/// </summary>
		public DateTime UltrasonographyDateInit
		{
			get
			{
				DateTime ultrasonographyDateInit = DateTime.Today;
			
				//Récupération de la parité de la truie
				UISowSheetView uiSowSheet = this.ParentView as UISowSheetView;

				if (uiSowSheet != null)
				{
					var preferenceAverageValue = DefaultContext.GetPreferenceAverageValue(base.CurrentNavigationContext.ProductionUnitId.Value);
					ultrasonographyDateInit = SowSheetRule.GetUltrasonographyDateParityInit(uiSowSheet.CurrentPUIdentity.UpdatingEntity.Entry.EventDate.Value, 
																															 uiSowSheet.CurrentPUIdentity.UpdatingEntity.Entry.Nature, 
																															 uiSowSheet.UpdatingEntity.BreedingEvents.Where(item => !item.Id.IsEqual(this.Id) && item.Parity == this.Parity).ToList(),
																															 preferenceAverageValue.CoveringUltrasonIntervalAverageValue,
																															 DateTime.Today);
				}

				return ultrasonographyDateInit;
			}
		}
		#endregion
		#endregion


		#region Cablage des évènements
		/// <summary>
		/// Traitement de l'initialisation des paramètres de la liste déroulante des natures
		/// </summary>
		/// <param name="sender">emetteur de l'évènement</param>
		/// <param name="e">arguments passés</param>
		private static void NatureLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BreedingEventNatureParams> e)
		{
			e.Params.Kind = Porc.Core.Breeding.BreedingEventKind.Ultrasonography;

			e.Params.WithoutNoneValue = true;
		}

		/// <summary>
		/// Traitement de l'initialisation des paramètres de la liste déroulante des tiers
		/// </summary>
		/// <param name="sender">emetteur de l'évènement</param>
		/// <param name="e">arguments passés</param>
		private static void ThirdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<Porc.Core.Thirds.ThirdParam> e)
		{
			// La recherche est levée avec la vue à laquelle elle est liée comme émetteur.
			var view = sender as SowSheetBreedingUltrasonographyView;
			if (view == null)
				return;
			e.Params.FarmId = view.CurrentNavigationContext.FarmId.Value;
			e.Params.ThirdTypes = new List<Porc.Core.Thirds.ThirdType>()
			{
				Porc.Core.Thirds.ThirdType.FieldOperator, 
				Porc.Core.Thirds.ThirdType.Veterinary
			};
			e.Params.OnlyVisible = true;
			e.Params.ShowSiteNumber = false;
			e.Params.ShowFirstName = true;
		}
		#endregion
	}
}
