/*
 * List that reports selection changes through a collection-change event.
 */
using System.Collections.Specialized;

namespace Lanlavik.Windows.Data
{
	public interface ISelectableList
	{
		event NotifyCollectionChangedEventHandler SelectionChanged;
	}
}
