using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Classement de sortie selon le nombre de mise bas de truie
	/// </summary>
	[DataContract()]
	public class GestationFlowExitParityGraph
	{
		/// <summary>
		/// Motif de sortie des truies
		/// </summary>
		[DataMember()]
		[Key()]
		public BatchExitKind BatchExitKind { get; set; }

		/// <summary>
		/// Nombre de mise bas
		/// </summary>
		[DataMember()]
		[Key()]
		public int ExitParity { get; set; }

		/// <summary>
		/// Nom du groupe de truies
		/// </summary>
		[DataMember()]
		public String GroupName { get; set; }

		/// <summary>
		/// Nombre de sorties
		/// </summary>
		[DataMember()]
		public int? ExitNumber { get; set; }

		/// <summary>
		/// Taux de sortie formaté pour l'affichage
		/// </summary>
		[DataMember()]
		public string ExitRateName { get; set; }
	}
}
