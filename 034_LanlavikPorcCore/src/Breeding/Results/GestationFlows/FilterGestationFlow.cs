using Lanlavik.Porc.Core.Common.Modules;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Filtre pour obtenir un suivi des mises bas et des sevrées
	/// </summary>
	[DataContract()]
	public class FilterGestationFlow : IProductionUnit
	{
		/// <summary>
		/// Id de l'unité de production
		/// </summary>
		[DataMember()]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// Date de dernière saillie
		/// </summary>
		[DataMember()]
		public DateTime? LastCoveringDate { get; set; }

		/// <summary>
		/// Numéro de groupe de saillie
		/// </summary>
		[DataMember()]
		public int? CoveringGroupNumber { get; set; }

		/// <summary>
		/// Id du lot
		/// </summary>
		[DataMember()]
		public Guid? BatchId { get; set; }

		/// <summary>
		/// Nombre de lots pour le suivi
		/// </summary>
		[DataMember()]
		public int? BatchesNumber { get; set; }
	}
}
