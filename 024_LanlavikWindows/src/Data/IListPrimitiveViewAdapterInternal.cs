/*
 * Editable, owned, bindable adapter raising property and collection change notifications, whose
 * primitive views sit in an OwnedEditableObjectBase.
 */
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
	internal interface IListPrimitiveViewAdapterInternal : IEditableAdapterBase, IOwnedBindableObjectBaseInternal, IOwnedBindableObjectBase, IBindableObjectBaseInternal, System.ComponentModel.INotifyPropertyChanged, System.Collections.Specialized.INotifyCollectionChanged
	{
		OwnedEditableObjectBase PrimitiveViews { get; }
	}
}
