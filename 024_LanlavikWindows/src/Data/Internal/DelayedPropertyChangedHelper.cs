/*
 * Queues property-change notifications for views and raises them later in one batch. Entries hold
 * their views through weak references, so a queued view can still be collected; such entries are
 * skipped when the queue is flushed.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data.Internal
{
	internal static class DelayedPropertyChangedHelper
	{
		private static List<DelayedPropertyChanged> _delayedPropertyChangedList = new List<DelayedPropertyChanged>();

		private class DelayedPropertyChanged
		{
			private WeakReference _view;

			internal DelayedPropertyChanged(string propertyName, IViewBaseInternal view)
			{
				this.PropertyName = propertyName;
				this.View = view;
			}

			internal string PropertyName { get; set; }

			internal IViewBaseInternal View
			{
				// Returns null once the view has been collected.
				get { return _view == null ? null : (IViewBaseInternal)_view.Target; }
				set { _view = new WeakReference(value); }
			}
		}

		/// <summary>
		/// An entry with the same view reference and property name is ignored, so a property queued
		/// twice is raised once.
		/// </summary>
		internal static void AddDelayedPropertyChanged(string propertyName, IViewBaseInternal view)
		{
			foreach (DelayedPropertyChanged item in _delayedPropertyChangedList)
			{
				if (item.View == view && item.PropertyName == propertyName)
					return;
			}
			_delayedPropertyChangedList.Add(new DelayedPropertyChanged(propertyName, view));
		}

		/// <summary>
		/// With forceCanRaise, ForceCanRaiseProperty is turned on only around each raise and reset
		/// in finally. An exception from a raise still skips the Clear, leaving the queue filled.
		/// </summary>
		internal static void RaiseDelayedPropertyChanged(bool forceCanRaise = false)
		{
			foreach (DelayedPropertyChanged item in _delayedPropertyChangedList)
			{
				if (item.View != null)
				{
					if (forceCanRaise)
						item.View.ForceCanRaiseProperty = true;
					try
					{
						item.View.RaisePropertyChanged(item.PropertyName);
					}
					finally
					{
						if (forceCanRaise)
							item.View.ForceCanRaiseProperty = false;
					}
				}
			}
			_delayedPropertyChangedList.Clear();
		}
	}
}
