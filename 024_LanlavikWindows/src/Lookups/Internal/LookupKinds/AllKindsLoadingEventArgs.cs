namespace Lanlavik.Windows.Lookups.Internal.LookupKinds
{
	using System.Collections.Generic;
	using System;
	/// <summary>
	/// Provides data for the <see cref="LookupKindsManager.AllKindsLoading"/> event.
	/// </summary>
	public class AllKindsLoadingEventArgs : EventArgs
	{
		/// <summary>
		/// Represents the arguments to process on event.
		/// </summary>
		public List<LookupKindBase> Kinds
		{
			get { return _kinds; }
		}

		/// <summary>
		/// The list is created empty for every event and filled by the handlers.
		/// </summary>
		private readonly List<LookupKindBase> _kinds = new List<LookupKindBase>();
	}
}
