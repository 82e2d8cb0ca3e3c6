using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
	/// <summary>
	/// Etat des effectifs chargé à partir du filtre
	/// </summary>
	[DataContract()]
	public class LivestockInventoryLoaded
	{
		/// <summary>
		/// Filtre d'état des effectifs
		/// </summary>
		[DataMember()]
		public FilterLivestockInventory Filter { get; set; }

		/// <summary>
		/// Etat des effectifs
		/// </summary>
		[DataMember()]
		public EntityLivestockInventory Inventory { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public LivestockInventoryLoaded()
		{
			// Inventory starts as an empty object, but Filter is left null until the caller
			// assigns it. Deserialized instances skip this constructor, so Inventory can still be
			// null on the receiving side.
			this.Inventory = new EntityLivestockInventory();
		}
	}
}
