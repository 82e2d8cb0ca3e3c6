using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Représente une truie pour la suivi des mises bas et des sevrées
	/// </summary>
	[DataContract()]
	public class GestationFlowSow
	{
		/// <summary>
		/// Id du groupe de truies
		/// </summary>
		[DataMember()]
		[Key()]
		public int GroupId { get; set; }

		/// <summary>
		/// Id du producteur
		/// </summary>
		[DataMember()]
		[Key()]
		public Guid BreederId { get; set; }

		/// <summary>
		/// Date d'entrée de la truie dans le lot
		/// </summary>
		[DataMember()]
		[Key()]
		public DateTime BatchEntryDate { get; set; }

		/// <summary>
		/// Ordre de la semaine pour l'indexation aux effectifs
		/// </summary>
		[DataMember()]
		public int WeekOrder { get; set; }

		/// <summary>
		/// N° d'ordre de la truie
		/// </summary>
		[DataMember()]
		public string RegisterNo { get; set; }

		/// <summary>
		/// N° de bleu de la truie
		/// </summary>
		[DataMember()]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// N°BT
		/// </summary>
		[DataMember()]
		public string EarTagNo { get; set; }

		/// <summary>
		/// Id de la race
		/// </summary>
		[DataMember()]
		public Guid? BreedId { get; set; }

		/// <summary>
		/// Groupe de truies (dernier évènement)
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>
		[DataMember()]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<Guid> SowsGroupIds { get; set; }

		/// <summary>
		/// Lot (dernier évènement)
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>
		[DataMember()]
		public Guid? BatchId { get; set; }

		/// <summary>
		/// Date de début de saillie (dernier évènement)
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>
		[DataMember()]
		public DateTime? CoveringStartDate { get; set; }

		/// <summary>
		/// Date de fin de saillie (dernier évènement)
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>		
		[DataMember()]
		public DateTime? CoveringEndDate { get; set; }

		/// <summary>
		/// Date du dernier évènement
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>
		[DataMember()]
		public DateTime LastEventDate { get; set; }

		/// <summary>
		/// Parité du dernier évènement
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>
		[DataMember()]
		public int LastEventParity { get; set; }

		/// <summary>
		/// Nature du dernier évènement
		/// Dénormalisé pour accélérer les calculs dans le suivi des mires bas/sevrées
		/// </summary>
		[DataMember()]
		public BreedingEventKind LastEventKind { get; set; }

		/// <summary>
		/// Genre du dernier évènement
		/// Dénormalisé pour accélérer les calculs dans le suivi des mises bas/sevrées
		/// </summary>
		[DataMember()]
		public BreedingEventNature LastEventNature { get; set; }

		/// <summary>
		/// Motif de sortie des truies
		/// </summary>
		[DataMember()]
		public BatchExitKind? BatchExitKind { get; set; }

		/// <summary>
		/// Réforme effectif des truies prévue
		/// </summary>
		[DataMember()]
		public bool ToCull { get; set; }

		/// <summary>
		/// Nombre de jours de gestation en date du suivi mise bas/sevrée
		/// Sert pour indiquer les truies gestantes sur le suivi mise bas/sevrée pour les périodes 2,3,4
		/// </summary>
		[DataMember()]
		public int? PregnancyDays { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public GestationFlowSow()
		{
			// Only this list is initialised; nullable fields such as BatchId, the covering dates
			// and PregnancyDays stay null until the sow's last event supplies them.
			this.SowsGroupIds = new List<Guid>();
		}
	}
}
