/*
 * Collection whose owning internal list view can be read and reassigned.
 */
namespace Lanlavik.Windows.Data
{
	internal interface IEntityCollection
	{
		IListViewInternal Owner { get; set; }
	}
}
