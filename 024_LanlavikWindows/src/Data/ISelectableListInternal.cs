/*
 * Adds a flag saying whether SelectionChanged may currently be listened to.
 */
namespace Lanlavik.Windows.Data
{
	internal interface ISelectableListInternal : ISelectableList
	{
		bool CanListenToSelectionChangedEvent { get; }
	}
}
