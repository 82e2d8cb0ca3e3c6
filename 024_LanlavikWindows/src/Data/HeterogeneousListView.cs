/*
 * Adds nothing to its ListView base beyond a public parameterless constructor; naming rule CA1710
 * is suppressed.
 */
namespace Lanlavik.Windows.Data
{
	using System.Diagnostics.CodeAnalysis;
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	public class HeterogeneousListView<TEntityView> : ListView<TEntityView>
	{
		public HeterogeneousListView()
		{
		}
	}
}
