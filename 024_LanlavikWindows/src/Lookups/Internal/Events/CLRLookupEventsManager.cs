/*
 * Raises the lookup Initialize and Close events through ordinary delegates, which hold strong
 * references to their handlers. Each raise builds new event args from the manager's current state
 * and passes the manager's selection property source as the sender. Nothing happens when no
 * handler is attached.
 */
namespace Lanlavik.Windows.Lookups.Internal.Events
{
	using System;

	internal class CLRLookupEventsManager<TParams> : LookupEventsManager<TParams>
	{
		protected override void OnInitialize(LookupManagerBase manager)
		{
			if (_CLRInitialize != null)
			{
				// The Params cast throws when the manager holds params of a type other than
				// TParams.
				_CLRInitialize(manager.SelectionPropertySource, new InitializeLookupModuleEventArgs<TParams>()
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
			add { _CLRInitialize += value; }
			remove { _CLRInitialize -= value; }
		}

		private EventHandler<InitializeLookupModuleEventArgs<TParams>> _CLRInitialize; 
		

		protected override void OnClose(LookupManagerBase manager)
		{
			if (_CLRClose != null)
			{
				// Close args carry no QueryParams, unlike the Initialize args.
				_CLRClose(manager.SelectionPropertySource, new CloseLookupModuleEventArgs<TParams>()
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
			add { _CLRClose += value; }
			remove { _CLRClose -= value; }
		}

		private EventHandler<CloseLookupModuleEventArgs<TParams>> _CLRClose; 
	}
}
