using Lanlavik.Porc.Core.Common.Results;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
	/// <summary>
	/// Représente un détail pour une ligne du suivi d'activité
	/// </summary>
	[DataContract()]
	public class ActivityFollowUpDetail
	{
		/// <summary>
		/// Id du critère pour identifier les lignes du suvi d'activité
		/// </summary>
		[DataMember()]
		public Result CriterionId { get; set; }

		/// <summary>
		/// Type de ligne de suivi
		/// Il peut s'agir d'un titre ou d'une valeur
		/// </summary>
		public ActivityFollowUpKind Kind { get; set; }

		/// <summary>
		/// Numéro d'ordre de la ligne dans le suivi d'activité
		/// </summary>
		[DataMember()]
		public int SortNumber { get; set; }

		/// <summary>
		/// Cahier associé au suivi d'activité (bande, service, réservée truie, charnière, réservée porcelet)
		/// Permet de gérer les espaces entre les cahiers
		/// </summary>
		[DataMember()]
		public ActivityFollowUpSheet Sheet { get; set; }

		/// <summary>
		/// Liste des résultats pour chaque période
		/// </summary>
		[DataMember()]
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<decimal?> ResultValues { get; set; }

		/// <summary>
		/// Total des résultats
		/// </summary>
		[DataMember()]
		public decimal? Total { get; set; }

		/// <summary>
		/// Moyenne des résultats
		/// </summary>
		[DataMember()]
		public decimal? Average { get; set; }

		/// <summary>
		/// Construceur
		/// </summary>
		public ActivityFollowUpDetail()
		{
			// Starts empty and is filled with one value per period, in the same order as the
			// follow-up intervals. A null entry means a period with no value, which is not the
			// same as zero. Kind carries no DataMember, so it is not serialized and arrives with
			// its default value on the other side.
			this.ResultValues = new List<decimal?>();
		}
	}

	/// <summary>
	/// Représente un résultat pour les graphiques du suivi d'activité
	/// </summary>
	public class ActivityFollowUpGraph
	{
		/// <summary>
		/// Id pour distinguer les msises bas des sevrées/réformes
		/// </summary>
		public int Id { get; set; }

		/// <summary>
		/// Nom de l'intervalle de temps sur l'axe des X
		/// </summary>
		public string IntervalName { get; set; }

		/// <summary>
		/// Mise bas ou effectifs
		/// </summary>
		public decimal? Serie1 { get; set; }

		/// <summary>
		/// Mortalité naissance sevrage
		/// </summary>
		public decimal? Serie2 { get; set; }

		/// <summary>
		/// Sevrées
		/// </summary>
		public decimal? Serie3 { get; set; }
	}
}
