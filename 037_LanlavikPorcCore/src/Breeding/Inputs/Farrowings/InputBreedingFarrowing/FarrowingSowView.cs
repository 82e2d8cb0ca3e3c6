using System;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
	/// <summary>
	/// Représente la vue de <see cref="FarrowingSow"/> sur sevrages.
	/// </summary>
	public class FarrowingSowView : EntityViewBase<FarrowingSow>
	{
		#region Constructeur
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="FarrowingSowView"/>.
		/// </summary>
		public FarrowingSowView()
			: base()
		{
		}
		#endregion

		#region Membres statiques

		/// <summary>
		/// Référence à une contexte contenant un élément de type <see cref="FarrowingSow"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FarrowingSow, FarrowingSowView> FarrowingSowViewInstance = new EntityInstanceProperty<FarrowingSow, FarrowingSowView>();

		/// <summary>
		/// Description de la propriété <see cref="Id" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingSow, FarrowingSowView, System.Guid> IdProperty =
			new EntityValueProperty<FarrowingSow, FarrowingSowView, System.Guid>("Id");

		/// <summary>
		/// Description de la propriété <see cref="RegisterNo" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingSow, FarrowingSowView, string> RegisterNoProperty =
			new EntityValueProperty<FarrowingSow, FarrowingSowView, string>("RegisterNo");

		/// <summary>
		/// Description de la propriété <see cref="BirthDate" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingSow, FarrowingSowView, System.Nullable<System.DateTime>> BirthDateProperty =
			new EntityValueProperty<FarrowingSow, FarrowingSowView, System.Nullable<System.DateTime>>("BirthDate");

		/// <summary>
		/// Description de la propriété <see cref="SowsGroupIds" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<FarrowingSow, FarrowingSowView, System.Guid> SowsGroupIdsProperty =
			new EntityListPrimitiveProperty<FarrowingSow, FarrowingSowView, System.Guid>("SowsGroupIds");

		/// <summary>
		/// Description de la propriété <see cref="Events" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<FarrowingSow, FarrowingSowView, Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView> EventsProperty =
			new EntityListProperty<FarrowingSow, FarrowingSowView, Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView>("Events");

		/// <summary>
		/// Description de la propriété <see cref="Presences" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<FarrowingSow, FarrowingSowView, Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView> PresencesProperty =
			new EntityListProperty<FarrowingSow, FarrowingSowView, Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView>("Presences");

		/// <summary>
		/// Description de la propriété <see cref="LocalizationId" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingSow, FarrowingSowView, System.Nullable<System.Guid>> LocalizationIdProperty =
			new EntityValueProperty<FarrowingSow, FarrowingSowView, System.Nullable<System.Guid>>("LocalizationId");

		/// <summary>
		/// Description de la propriété <see cref="ToCull" />.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarrowingSow, FarrowingSowView, System.Nullable<bool>> ToCullProperty =
			new EntityValueProperty<FarrowingSow, FarrowingSowView, System.Nullable<bool>>("ToCull");

		#endregion

		#region Membres d'instance
		#region Propriétés
		/// <summary>
		/// Obtient une valeur indiquant la situation à l'intérieur d'un cycle de vie d'une truie en reproduction.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant le dernier état, pour la parité pour finalisation.
		/// </value>
		public string LastEventKindDisplay
		{
			get
			{
				BreedingEvent lastEvent = BreedingFarrowingRule.GetLastEventLastParity(this.Entity.Events);
				BreederRangePresence presenceToUseThroughFarrowing = BreederRule.GetPresence(this.Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Entity.Presences);

				return BreederRule.GetLastEventKindLabel(
					presenceToUseThroughFarrowing.EntryDate,
					(lastEvent != null) ? lastEvent.EventDate : (DateTime?)null,
					(lastEvent != null) ? lastEvent.Kind : (BreedingEventKind?)null,
					(lastEvent != null) ? lastEvent.Nature : (BreedingEventNature?)null,
					presenceToUseThroughFarrowing.OutputDate,
					null);
			}
		}

		/// <summary>
		/// Obtient une valeur indiquant la parité sur le dernier état.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant la parité sur le dernier état.
		/// </value>
		public string LastEventParityDisplay
		{
			get
			{
				BreedingEvent lastEvent = BreedingFarrowingRule.GetLastEventLastParity(this.Entity.Events);
				BreederRangePresence presenceToUseThroughFarrowing = BreederRule.GetPresence(this.Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Entity.Presences);

				bool hasInitialEvent = ((lastEvent != null ? lastEvent.Parity : (int?)presenceToUseThroughFarrowing.EntryParity) > 1) ||
										this.Entity.Events.Exists(item => item.Kind == BreedingEventKind.StandardFarrowingFinalization);

				return SowRule.GetParityLabel(presenceToUseThroughFarrowing.EntryParity, (lastEvent != null ? lastEvent.Parity : (int?)null), hasInitialEvent);
			}
		}

		/// <summary>
		/// Obtient une valeur indiquant la date du dernier état.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.DateTime&gt;"/> représentant la date du dernier état.
		/// </value>
		public DateTime? LastEventDateDisplay
		{
			get
			{
				BreedingEvent lastEvent = BreedingFarrowingRule.GetLastEventLastParity(this.Entity.Events);
				BreederRangePresence presenceToUseThroughFarrowing = BreederRule.GetPresence(this.Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>(Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Entity.Presences);

				return BreederRule.GetLastEventDate((DateTime)presenceToUseThroughFarrowing.EntryDate, (lastEvent != null ? lastEvent.EventDate : (DateTime?)null), presenceToUseThroughFarrowing.OutputDate);
			}
		}

		/// <summary>
		/// Obtient ou définit la référence au métier de la truie.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Guid"/> représentant l'identifiant de la truie.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit le numéro de bague.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.String"/> représentant le numéro de bague.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get
			{
				return GetValue(RegisterNoProperty);
			}
			set
			{
				SetValue(RegisterNoProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la date de naissance.
		/// </summary>
		/// <value>
		/// Un objet <see cref="System.Nullable&lt;System.DateTime&gt;"/> représentant la date de naissance.
		/// </value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BirthDate
		{
			get
			{
				return GetValue(BirthDateProperty);
			}
			set
			{
				SetValue(BirthDateProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit la liste des groupes de truies associés.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<System.Guid> SowsGroupIds
		{
			get
			{
				return GetValue(SowsGroupIdsProperty);
			}
			set
			{
				SetValue(SowsGroupIdsProperty, value);
			}
		}

		/// <summary>
		/// Obtient la liste des événements de la truie en cours de mise bas sur sevrages.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BreedingEventView> Events
		{
			get
			{
				return GetValue(EventsProperty);
			}
		}

		/// <summary>
		/// Obtient la liste des présences des animaux au sein des bandes.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<BreederRangePresenceView> Presences
		{
			get
			{
				return GetValue(PresencesProperty);
			}
		}

		/// <summary>
		/// Obtient ou définit la référence à la localisation de la truie.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get
			{
				return GetValue(LocalizationIdProperty);
			}
			set
			{
				SetValue(LocalizationIdProperty, value);
			}
		}

		/// <summary>
		/// Obtient ou définit une valeur indiquant si la réforme a été effectuée.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ToCull
		{
			get
			{
				return GetValue(ToCullProperty);
			}
			set
			{
				SetValue(ToCullProperty, value);
			}
		}
		#endregion
		#endregion
	}
}
