/*
 * Holds the event manager for one params type. The explicit ILookupEventsManager methods forward
 * to the abstract OnInitialize and OnClose, which subclasses implement to raise Initialize and
 * Close with their own handler storage. Owner is passed to handlers as the event provider in the
 * args.
 */
namespace Lanlavik.Windows.Lookups.Internal.Events
{
	using System;

	public abstract class LookupEventsManager<TParams> : ILookupEventsManager
	{
		/// <summary>
		/// Gets or sets the event provider associated with the current instance.
		/// </summary>
		/// <value>The event provider.</value>
		public Object Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		object _owner;
 
		#region Initialize

		void ILookupEventsManager.OnInitialize(LookupManagerBase manager)
		{
			OnInitialize(manager);
		}

		protected abstract void OnInitialize(LookupManagerBase manager);

		/// <summary>
		/// Virtual so that subclasses can replace the storage used for handlers.
		/// </summary>
		public virtual event EventHandler<InitializeLookupModuleEventArgs<TParams>> Initialize;
		#endregion

		#region Close

		void ILookupEventsManager.OnClose(LookupManagerBase manager)
		{
			OnClose(manager);
		}

		protected abstract void OnClose(LookupManagerBase manager);

		public virtual event EventHandler<CloseLookupModuleEventArgs<TParams>> Close;

		#endregion

	}
}
