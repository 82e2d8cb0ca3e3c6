/*
 * Raises the lookup Initialize and Close events through weak event lists, so subscribing does not
 * by itself keep a handler's target alive. Each event's ViewEvent list is created on the first
 * subscription, set up for bubble routing and labelled with this type and the event name. Raising
 * first traces whether the list exists, then invokes it through WeakEventHelper. The args are
 * built from the manager's current state, with the selection property source as the sender.
 */
namespace Lanlavik.Windows.Lookups.Internal.Events
{
	using Lanlavik.Windows.Data.Internal;
	using System;
	using System.Collections.Generic;

	class WeakLookupEventsManager<TParams> : LookupEventsManager<TParams>
	{
		protected override void OnInitialize(LookupManagerBase manager)
		{
			if (manager != null)
			{
				// Records whether any handler list exists before the event is raised.
				TraceData.EventInvoke_IsNullEvent(_weakInitialize, manager.SelectionPropertySource, "Initialize");
			}

			if (_weakInitialize != null)
			{
				ComponentModel.WeakEventHelper.Invoke(ref _weakInitialize, manager.SelectionPropertySource, new InitializeLookupModuleEventArgs<TParams>()
				{
					Params = (TParams)manager.Params, 
					SourceProperty = manager.SelectionProperty,
					Manager = manager,
					IsNewParam = manager.IsNewParam,
					QueryParams = manager.QueryParams,
					CurrentTrigger = manager.CurrentTrigger,
					EventProvider = this.Owner
				});
			}
		}

		public override event EventHandler<InitializeLookupModuleEventArgs<TParams>> Initialize
		{
			add
			{
				// The list is created only if none exists yet, and it is written to the field only
				// in that case.
				ViewEvent<InitializeLookupModuleEventArgs<TParams>> list =
					_weakInitialize ?? new ViewEvent<InitializeLookupModuleEventArgs<TParams>>(
						ComponentModel.RoutingStrategy.Bubble,
						TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(WeakLookupEventsManager<TParams>), "Initialize");


				ComponentModel.WeakEventHelper.Add(ref list, value);

				if (_weakInitialize == null)
					_weakInitialize = list;

			}
			remove
			{
				ComponentModel.WeakEventHelper.Remove(ref _weakInitialize, value);
			}
		}

		private ViewEvent<InitializeLookupModuleEventArgs<TParams>> _weakInitialize;

		protected override void OnClose(LookupManagerBase manager)
		{
			if (manager != null)
			{
				TraceData.EventInvoke_IsNullEvent(_weakClose, manager.SelectionPropertySource, "Close");
			}
			
			if (_weakClose != null)
			{
				// Close args carry no QueryParams, unlike the Initialize args.
				ComponentModel.WeakEventHelper.Invoke(ref _weakClose, manager.SelectionPropertySource, new CloseLookupModuleEventArgs<TParams>()
				{
					Params = (TParams)manager.Params,
					SourceProperty = manager.SelectionProperty,
					Manager = manager,
					IsNewParam = manager.IsNewParam,
					CurrentTrigger = manager.CurrentTrigger,
					EventProvider = this.Owner
				});
			}
		}

		public override event EventHandler<CloseLookupModuleEventArgs<TParams>> Close
		{
			add
			{
				ViewEvent<CloseLookupModuleEventArgs<TParams>> list =
					_weakClose ?? new ViewEvent<CloseLookupModuleEventArgs<TParams>>(
						ComponentModel.RoutingStrategy.Bubble,
						TargetTypeViewEvent.EventStatic | TargetTypeViewEvent.InstanceView, typeof(WeakLookupEventsManager<TParams>), "Close");


				ComponentModel.WeakEventHelper.Add(ref list, value);
				if (_weakClose == null)
					_weakClose = list;

			}
			remove
			{
				ComponentModel.WeakEventHelper.Remove(ref _weakClose, value);
			}
		}

		private ViewEvent<CloseLookupModuleEventArgs<TParams>> _weakClose;
	}
}
