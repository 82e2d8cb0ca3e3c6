namespace Lanlavik.Porc.Core.Breeding.Results
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Evènement de sevrage de la SowCareerResult
	/// </summary>
	[DataContract]
	public class SowCareerResultBreedingWeaning : SowCareerResultBreedingEvent
	{
		#region Propriétés publiques

		/// <summary>
		/// Nombre
		/// </summary>
		[DataMember]
		public int WeanedByNumber { get; set; }

		/// <summary>
		/// Porte de
		/// </summary>
		[DataMember]
		public int? WeanedOfNumber { get; set; }

		/// <summary>
		/// Poids total
		/// </summary>
		[DataMember]
		public decimal? WeanedTotalWeight { get; set; }

		#endregion Propriétés publiques
	}
}
