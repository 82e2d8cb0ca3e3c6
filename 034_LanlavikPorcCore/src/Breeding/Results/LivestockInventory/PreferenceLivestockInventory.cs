using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	/// <summary>
	/// Préferences sur les états des effectifs (Durées de gestations, périodes gestantes) partagées
	/// </summary>
	[DataContract()]
	public class PreferenceLivestockInventory
	{
		/// <summary>
		/// Clé
		/// </summary>
		[DataMember()]
		[Key()]
		public int DummyKey { get; set; }

		/// <summary>
		/// Numéro du dernier jour de la première période gestante (début à zéro jours de gestation)
		/// </summary>
		[DataMember()]
		public int PregnancyPeriod1LastDayNo { get; set; }

		/// <summary>
		/// Numéro du dernier jour de la deuxième période gestante (début au jour suivant le dernier jour de la première période)
		/// </summary>
		[DataMember()]
		public int PregnancyPeriod2LastDayNo { get; set; }

		/// <summary>
		/// Numéro du dernier jour de la troisième période gestante (début au jour suivant le dernier jour de la deuxième période)
		/// </summary>
		[DataMember()]
		public int PregnancyPeriod3LastDayNo { get; set; }

		/// <summary>
		/// Numéro du dernier jour de la quatrième période gestante (début au jour suivant le dernier jour de la troisième période)
		/// </summary>
		[DataMember()]
		public int PregnancyPeriod4LastDayNo { get; set; }
	}
}
