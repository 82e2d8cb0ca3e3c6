/*
 * Re-raises change notifications from an inner list for WPF, after Initialize subscribes to
 * whichever of INotifyCollectionChanged and INotifyPropertyChanged the list implements. Property
 * changes pass through by name to the base RaisePropertyChanged. Collection changes are rebuilt so
 * that their items are adapters from the base AdapterFactory rather than the inner list's own
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Collections.Specialized;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Vue contenant des <see cref="IAlbatrosObject"/> et offrant des
	/// fonctions additionnelles pour faciliter les migrations depuis WinForms
	/// vers WPF.
	/// </summary>
	internal class ObservableView<TEntityView> : ListView<TEntityView>, INotifyPropertyChanged
	{
		protected override void Initialize(IList innerList)
		{
			base.Initialize(innerList);

			// A list implementing neither interface raises nothing through this view, because both
			// casts yield null and no handler is attached.
			INotifyCollectionChanged notifyCollectionChanged = innerList as INotifyCollectionChanged;
			if (notifyCollectionChanged != null)
			{
				notifyCollectionChanged.CollectionChanged += new NotifyCollectionChangedEventHandler(notifyCollectionChanged_CollectionChanged);
			}

			INotifyPropertyChanged notifyPropertyChanged = innerList as INotifyPropertyChanged;
			if (notifyPropertyChanged != null)
			{
				notifyPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(notifyPropertyChanged_PropertyChanged);
			}			
		}
		
		void notifyPropertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.RaisePropertyChanged(e.PropertyName);
		}

		void notifyCollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// While the base IsNotify flag is true, changes from the inner list are dropped rather
			// than re-raised.
			if (IsNotify == false)
			{
				NotifyCollectionChangedEventArgs args;
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						// Only the first added item is adapted, so an Add carrying three items is
						// re-raised as a one-item Add at the same starting index.
						args = new NotifyCollectionChangedEventArgs(
							NotifyCollectionChangedAction.Add,
							base.AdapterFactory.GetAdapter(e.NewItems[0], this),
							e.NewStartingIndex);
						break;

					case NotifyCollectionChangedAction.Remove:
						args = new NotifyCollectionChangedEventArgs(
							NotifyCollectionChangedAction.Remove,
							base.AdapterFactory.GetAdapter(e.OldItems[0], this),
							e.OldStartingIndex);
						break;

					// Replace adapts every new and old item, so its lists keep the same length as
					// the source's; Move adapts every moved item and keeps both indexes.
					case NotifyCollectionChangedAction.Replace:
						args = new NotifyCollectionChangedEventArgs(
							NotifyCollectionChangedAction.Replace,
							base.AdapterFactory.GetAdapters(e.NewItems, this),
							base.AdapterFactory.GetAdapters(e.OldItems, this),
							e.NewStartingIndex);
                        break;
                    case NotifyCollectionChangedAction.Move:
						args = new NotifyCollectionChangedEventArgs(
							NotifyCollectionChangedAction.Move,
							base.AdapterFactory.GetAdapters(e.NewItems, this),
							e.NewStartingIndex,
							e.OldStartingIndex);
						break;

					case NotifyCollectionChangedAction.Reset:
						// Reset carries no items, so nothing is adapted.
						args = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
						break;

					default:
						throw new Exception("Strange");
				}

				// The inner list stays the sender of the re-raised event.
				OnCollectionChanged(sender, args);
			}
		}
	}
}
