namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
	public partial class EntityLivestockInventoryView
	{
	}
}
