/*
 * Declares a ListView subclass that adds no members of its own.
 */
namespace Lanlavik.Windows.Data.Internal
{
	internal class SimpleListView<TEntityView> : ListView<TEntityView>
	{
	}
}
