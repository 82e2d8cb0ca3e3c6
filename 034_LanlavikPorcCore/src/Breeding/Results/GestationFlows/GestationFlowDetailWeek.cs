using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Résultat de sortie pour le suivi des mise bas et des sevrées pour une semaine de la période d'indexation truies au cheptel
	/// </summary>
	[DataContract()]
	public class GestationFlowDetailWeek
	{
		/// <summary>
		/// Id du groupe de truies
		/// </summary>
		[DataMember()]
		[Key()]
		public int GroupId { get; set; }

		/// <summary>
		/// Ordre de la semaine pour l'indexation aux effectifs
		/// </summary>
		[DataMember()]
		[Key()]
		public int WeekOrder { get; set; }

		/// <summary>
		/// Nombre de truies gestantes pendant la période
		/// </summary>
		[DataMember()]
		public int? PregnancyNumber { get; set; }
		
		/// <summary>
		/// Nombre de truies gestantes attendues pendant la période
		/// </summary>
		[DataMember()]
		public int PregnancyExpectedNumber { get; set; }

		/// <summary>
		/// Nombre de résaillies réalisées dans les 28 jours suivant sevrage ou avortement
		/// </summary>
		[DataMember()]
		public int? CoveringOnCoveringNumber { get; set; }

		/// <summary>
		/// Nombre de retours en chaleur 
		/// </summary>
		[DataMember()]
		public int? HeatNumber { get; set; }

		/// <summary>
		/// Nombre de truies vides en échographie au 35 e jour	
		/// </summary>
		[DataMember()]
		public int? EmptyUltrasonographyNumber { get; set; }

		/// <summary>
		/// Nombre d'avortements
		/// </summary>
		[DataMember()]
		public int? AbortionNumber { get; set; }

		/// <summary>
		/// Nombre de réformes autres que pour vides
		/// </summary>
		[DataMember()]
		public int? ReformedOtherFemaleNumber { get; set; }

		/// <summary>
		/// Nombre de morts
		/// </summary>
		[DataMember()]
		public int? DeadFemaleNumber { get; set; }

		/// <summary>
		/// Nombre d'euthanasiées
		/// </summary>
		[DataMember()]
		public int? EuthanizedFemaleNumber { get; set; }

		/// <summary>
		/// Nombre de réformes pour vides
		/// </summary>
		[DataMember()]
		public int? EmptyReformedFemaleNumber { get; set; }
	}
}
