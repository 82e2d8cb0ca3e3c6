/*
 * Lets a lookup resolve its entities on demand instead of from an in-memory item list. Each
 * non-generic ILookupModule member casts its object argument to TEntity or TKey and forwards to
 * the typed interface member. That member traces the call or asks the current manager to
 * initialize for a matching trigger, then calls the abstract or virtual hook a subclass overrides.
 * Selection state lives in the current LookupManagerBase as its uncommitted key list, mirrored by
 * a lazily built FastCollection that is dropped whenever a different manager is assigned. A
 * manager must be assigned before Params, IsNullable, selection or Show are used, because those
 * members dereference it directly.
 */
namespace Lanlavik.Windows.Lookups
{
	using Lanlavik.Windows.Controls;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Windows.Lookups.Internal.Events;
	using Lanlavik.Windows.Lookups.Internal.Events.Providers;
	using Lanlavik.Data;
	using Lanlavik.Windows.Lookups.Internal;

	/// <summary>
	/// TSelf is the concrete subclass with a public parameterless constructor, which lets static
	/// members such as LookupEvents be keyed per concrete lookup type; TParams must be a class with
	/// a parameterless constructor because CreateParams creates one with new.
	/// </summary>
	public abstract class ExternalLookupModule<TSelf, TEntity, TKey, TParams> : IExternalLookupModule<TKey, TEntity>
		where TEntity : class
		where TParams : class, new()
		where TSelf : ExternalLookupModule<TSelf, TEntity, TKey, TParams>, new()
	{
		#region Base Definitions

		protected abstract bool Show();

		protected abstract string EntityToText(TEntity entity);

		protected abstract TEntity TextToEntity(string text);

		protected abstract TEntity KeyToEntity(TKey key);

		object ILookupModule.EmptyEntity
		{
			// The empty entity is null, which matches EntityToKey mapping a null entity to
			// DefaultKey.
			get { return null; }
		}

		Type ILookupModule.KeyType
		{
			get { return typeof(TKey); }
		}

		IList ILookupModule.Items
		{
			// No item list is exposed; entities come from KeyToEntity, TextToEntity, Search and
			// Filter instead.
			get { return null; }
		}

		Type ILookupModule.ItemType
		{
			get { return typeof(TEntity); }
		}

		protected bool IsMultiSelection
		{
			get { return _currentManager.IsMultiSelection; }
		}

		bool ILookupModule.IsMultiSelection
		{
			get { return this.IsMultiSelection; }
		}

		protected bool IsNullable
		{
			get { return this.CurrentLookupManager.IsNullable; }
		}

		bool ILookupModule.IsNullable
		{
			get { return this.IsNullable; }
		}

		IList ILookupModule.SelectedKeys
		{
			// Exposes the manager's uncommitted key list, and every selection edit made through
			// this class goes to that list together with the fast collection.
			get { return this.CurrentLookupManager.UncommitedSelectedKeys; }
		}

		FastCollection IInternalLookupModule.FastSelectedKeys
		{
			get
			{
				// Built lazily over the uncommitted keys; it is rebuilt after the manager
				// changes.
				if (_fastSelectedKeys == null)
					_fastSelectedKeys = new FastCollection(this.CurrentLookupManager.UncommitedSelectedKeys);
				return _fastSelectedKeys;
			}
		}

		void IInternalLookupModule.ClearSelectedKeys()
		{
			((IInternalLookupModule)this).FastSelectedKeys.Clear();
			((ILookupModule)this).SelectedKeys.Clear();
		}

		void IInternalLookupModule.AddToSelectedKeys(object objectToAdd)
		{
			((IInternalLookupModule)this).FastSelectedKeys.Add(objectToAdd);
			((ILookupModule)this).SelectedKeys.Add(objectToAdd);
		}

		void IInternalLookupModule.RemoveFromSelectedKeys(object objectToRemove)
		{
			((IInternalLookupModule)this).FastSelectedKeys.Remove(objectToRemove);
			((ILookupModule)this).SelectedKeys.Remove(objectToRemove);
		}

		protected TKey[] SelectedKeys
		{
			// Copies the uncommitted keys into a new array; the cast requires that list to
			// implement IList<TKey>, as the ObservableCollection<TKey> returned by
			// InitializeUncommitedSelection does.
			get { return (((ILookupModule)this).SelectedKeys as IList<TKey>).ToArray(); }
		}

		protected TKey SelectedKey
		{
			get
			{
				ILookupModule t = (ILookupModule)this; 
				// With no selection this yields DefaultKey, that is default(TKey), for example 0
				// for an int key; with three selected keys only the first one is returned.
				return (t.SelectedKeys.Count == 0) ? (TKey)t.DefaultKey : (TKey)t.SelectedKeys[0];
			}
		}
	   
		object ILookupModule.DefaultKey
		{
			get { return default(TKey); }
		}

		public ExternalLookupKind CurrentKind
		{
			// Yields null when the manager's kind is not an ExternalLookupKind, because of the as
			// cast.
			get { return (((ILookupModule)this).CurrentManager.Kind as ExternalLookupKind); }
		}

		Internal.LookupKindBase ILookupModule.CurrentKind
		{
			get { return this.CurrentKind; }
		}

		LookupManagerBase ILookupModule.CurrentManager
		{
			get { return this.CurrentLookupManager; }
			set { this.CurrentLookupManager = value; }
		}

		LookupManagerBase _currentManager;

		LookupManagerBase CurrentLookupManager
		{
			get { return _currentManager; }
			set
			{
				// Reassigning the same manager is a no-op, so the cached fast collection is kept;
				// a different manager clears the cache so the next access rebuilds it from the new
				// manager's keys.
				if (_currentManager == value)
					return;
				_currentManager = value;
				_fastSelectedKeys = null;
			}
		}

		public TParams Params
		{
			// Params are stored on the manager, and the getter yields null when the stored object
			// is not a TParams.
			get { return this.CurrentLookupManager.Params as TParams; }
			set { this.CurrentLookupManager.Params = value; }
		}

		public void RaiseParamsChanged()
		{
		}

		public static Type ParamsType
		{
			get { return typeof(TParams); }
		}

		public static LookupEvents<TSelf, TParams> LookupEvents
		{
			// The events object is fetched from the provider helper on every access for this TSelf
			// and TParams pair.
			get { return LookupEventsProviderHelper.GetEvents<TSelf, TParams>(); }
		}
		
		protected virtual void Close()
		{
		}

		void IExternalLookupModule.Close()
		{
			this.Close();
		}

		bool IExternalLookupModule.Show()
		{
			((ILookupModule)this).CurrentManager.CallInitialize(InitializeTrigger.LoadEntities);
			// The manager initializes with the LoadEntities trigger before the subclass's Show
			// runs, and Show's result goes back to the caller unchanged.
			return Show();
		}

		void IExternalLookupModule.OnShowing(System.ComponentModel.CancelEventArgs e)
		{
			this.OnShowing(e);
		}

		protected virtual void OnShowing(System.ComponentModel.CancelEventArgs e)
		{
			// By default showing is never cancelled; an override can set Cancel to true instead.
			e.Cancel = false;
		}

		void ILookupModule.OnInitialize(Controls.InitializeTrigger trigger, ref object param)
		{
			this.OnInitialize(trigger, ref param);
		}

		protected virtual void OnInitialize(Controls.InitializeTrigger trigger, ref object param)
		{
		}

		public void SynchronizeSelection()
		{ 
		}
		
		#endregion
		#region ILookupModule imp

		string ILookupModule.ItemToText(object item)
		{
			// These non-generic overloads cast the object to TEntity; null passes through as null,
			// but an item of another type throws InvalidCastException. ItemToLongText and
			// ItemToKey follow the same pattern, and KeyToItem does the same with TKey.
			return ((ILookupModule<TKey,TEntity>)this).ItemToText((TEntity)item);
		}

		string ILookupModule<TKey, TEntity>.ItemToText(TEntity item)
		{
			return this.EntityToText(item);
		}

		string ILookupModule.ItemToLongText(object item)
		{
			return ((ILookupModule<TKey,TEntity>)this).ItemToLongText((TEntity)item);
		}

		string ILookupModule<TKey, TEntity>.ItemToLongText(TEntity item)
		{
			return this.EntityToLongText(item);
		}

		protected virtual TKey EntityToKey(TEntity entity)
		{
			// A null entity maps to default(TKey); any other entity has its key extracted by
			// LookupModuleHelper.GetKey.
			return (entity == null) ? (TKey)((ILookupModule)this).DefaultKey : LookupModuleHelper.GetKey<TKey>(entity);
		}

		object ILookupModule.ItemToKey(object item)
		{
			return ((ILookupModule<TKey,TEntity>)this).ItemToKey((TEntity)item);
		}

		TKey ILookupModule<TKey,TEntity>.ItemToKey(TEntity item)
		{
			Controls.Lookups.Internal.TraceLookup.EntityToKey(this, item);
			return this.EntityToKey(item);
		}

		protected virtual string EntityToLongText(TEntity entity)
		{
			// Long text falls back to the short text unless a subclass overrides this method.
			return this.EntityToText(entity);
		}

		object ILookupModule.TextToItem(string text)
		{
			return ((ILookupModule<TKey,TEntity>)this).TextToItem(text);
		}

		TEntity ILookupModule<TKey,TEntity>.TextToItem(string text)
		{
			((ILookupModule)this).CurrentManager.CallInitialize(InitializeTrigger.TextToEntity);
			// Initialization with the TextToEntity trigger runs on every call, before the subclass
			// converts the text.
			return this.TextToEntity(text);
		}

		object ILookupModule.KeyToItem(object key)
		{
			return ((ILookupModule<TKey,TEntity>)this).KeyToItem((TKey)key);
		}

		TEntity ILookupModule<TKey,TEntity>.KeyToItem(TKey key)
		{
			((ILookupModule)this).CurrentManager.CallInitialize(InitializeTrigger.KeyToEntity);
			// Initialization with the KeyToEntity trigger runs on every call, before the subclass
			// resolves the key.
			return this.KeyToEntity(key);
		}

		object ILookupModule.UnknownValueToNewItem(string text, UnknownValueToNewItemArgs e)
		{
			return ((ILookupModule<TKey,TEntity>)this).UnknownValueToNewItem(text, e);
		}

		TEntity ILookupModule<TKey,TEntity>.UnknownValueToNewItem(string text, UnknownValueToNewItemArgs e)
		{
			Controls.Lookups.Internal.TraceLookup.UnknownValueToNewEntity(this, text);
			return this.UnknownValueToNewEntity(text, e);
		}

		protected virtual TEntity UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
		{
			// The args overload calls the text-only overload, so a subclass may override either
			// one; by default no entity is created and null is returned.
			return UnknownValueToNewEntity(text);
		}

		protected virtual TEntity UnknownValueToNewEntity(string text)
		{
			return default(TEntity);
		}

		void ILookupModule.SaveNewItem(object item)
		{
			((ILookupModule<TKey,TEntity>)this).SaveNewItem(item as TEntity);
		}

		void ILookupModule<TKey,TEntity>.SaveNewItem(TEntity view)
		{
			// Unlike the other non-generic overloads, the caller uses an as cast, so an item of
			// the wrong type arrives here as null instead of throwing.
			Controls.Lookups.Internal.TraceLookup.SaveNewEntity(this, view);
			this.SaveNewEntity(view);
		}

		protected virtual void SaveNewEntity(TEntity newEntity)
		{
		}
		#endregion

		#region Selection API
		private FastCollection _fastSelectedKeys;

		protected int GetSelectionCount()
		{
			return LookupModuleHelper.GetSelectionCount<TKey>(this);
		}
		protected bool GetIsSelectedKey(TKey key)
		{
			return LookupModuleHelper.GetIsSelectedKey<TKey>(this, key);
		}

		void SetIsSelectedKey(TKey key, bool value)
		{
			// Single and batched AddSelection and RemoveSelection calls all go through this one
			// helper call, passing true or false.
			LookupModuleHelper.SetIsSelectedKey<TKey>(this, key, value);
		}

		protected void ClearSelection()
		{
			((IInternalLookupModule)this).ClearSelectedKeys();
		}

		protected void AddSelection(TKey key)
		{
			SetIsSelectedKey(key, true);
		}

		protected void AddSelection(IEnumerable<TKey> keys)
		{
			// Keys are added one at a time in enumeration order; an empty sequence changes
			// nothing.
			foreach (TKey key in keys)
				AddSelection(key);
		}

		protected void RemoveSelection(TKey key)
		{
			SetIsSelectedKey(key, false);
		}

		protected void RemoveSelection(IEnumerable<TKey> keys)
		{
			foreach (TKey key in keys)
				RemoveSelection(key);
		}

		IList ILookupModule.InitializeSelection(IEnumerable values)
		{
			// Copies the values into a new List<TKey>; null input gives an empty list, and an
			// element that is not a TKey makes the non-generic Add throw.
			IList result = new List<TKey>();
			if (values != null)
				foreach (object key in values)
					result.Add(key);
			return result;
		}

		IList ILookupModule.InitializeUncommitedSelection()
		{
			// Each call returns a new, empty observable collection of keys.
			return new System.Collections.ObjectModel.ObservableCollection<TKey>();
		}
		#endregion

		#region IObjectProviderOwner Imp

		/// <summary>
		/// For test purpose only. Do not use in your application.
		/// </summary>
		/// <typeparam name="T">The type of the instance to obtain.</typeparam>
		/// <param name="description">The object that describes the instance. It get from the property DataSource, <see cref="IViewSource.GetSourceDescription"/>. Must be same description as used in the IViewSource implementation.</param>
		/// <returns>The instance.</returns>
		/// <remarks>
		/// For test purpose only. Do not use in your application.
		/// </remarks>
		/// <seealso cref="Lanlavik.Data.DataProvider"/>
		/// <seealso cref="Lanlavik.Data.Test.TestViewSource.InstanceFor{T}(Lanlavik.ComponentModel.IObjectDescription{T})"/>
		/// <seealso cref="IViewSource.GetSourceDescription"/>
		public T InstanceFor<T>(ComponentModel.IObjectDescription<T> description) where T : class
		{
			return ((ComponentModel.IObjectProviderOwner)this).Context.InstanceFor<T>(description);
		}

		/// <summary>
		/// For test purpose only. Do not use in your application.
		/// </summary>
		/// <param name="refDescription">The object that reference the instance. Must be same description as used in the IBindingSource implementation.</param>
		/// <param name="bindedDescription">The object that describes the instance.</param>
		/// <remarks>
		/// For test purpose only. Do not use in your application.
		/// </remarks>
		/// <seealso cref="IBindingSource"/>
		/// <seealso cref="IBindingSource.GetSourceDescription"/>
		public void TranslateFor(ComponentModel.IObjectDescription refDescription, ComponentModel.IObjectDescription bindedDescription)
		{
			((ComponentModel.IObjectProviderOwner)this).Context.TranslateFor(refDescription, bindedDescription);
		}

		ComponentModel.ObjectContext ComponentModel.IObjectProviderOwner.Context
		{
			get
			{
				// The context is created on first access with this module as its owner and is
				// reused afterwards, by InstanceFor and TranslateFor too.
				if (_context == null)
					_context = new ComponentModel.ObjectContext(this);
				return _context;
			}
		}

		private ComponentModel.ObjectContext _context;
		#endregion

		#region Not Used

		bool IInternalLookupModule.DeferRemoveSelectedKeys
		{
			// Deferred removal always reads false, and assignments are ignored.
			get { return false; }
			set { }
		}

		void ILookupModule.OnCommiting()
		{
		}

		void ILookupModule.OnCommited()
		{
		}
		#endregion

		#region New LookupManager API
				
		public virtual object CreateParams()
		{
			// Virtual so that a subclass can return a prepared params object; the default is a
			// fresh TParams.
			return new TParams();
		}

		public void SetParams(object param)
		{
			// The cast throws InvalidCastException when param is not a TParams; null is stored as
			// null.
			this.Params = (TParams)param;
		}
		#endregion


		#region ISearchResolver Members

		object ISearchResolver.Search(Lanlavik.Data.Query.QuerySearchParams param, Lanlavik.Data.Query.QuerySearchOptions options, out string autocompletion)
		{ 
			// Begin and end traces always pair up, even when the search throws, because the end
			// trace is in the finally block.
			Controls.Lookups.Internal.TraceLookup.Search_Begin(this, param, options.WithAutoCompletion);
			try
			{
				return Search(param, options, out autocompletion);
			}
			finally
			{
				Controls.Lookups.Internal.TraceLookup.Search_End(this, param, options.WithAutoCompletion);
			}
		}

		protected virtual TEntity Search(Lanlavik.Data.Query.QuerySearchParams param, Lanlavik.Data.Query.QuerySearchOptions options, out string autocompletion)
		{
			// Only the auto-completion flag is passed on, so a subclass may override either
			// overload.
			return Search(param, options.WithAutoCompletion, out autocompletion);
		}

		protected virtual TEntity Search(Lanlavik.Data.Query.QuerySearchParams param, bool withAutocompletion, out string autocompletion)
		{
			// By default a search finds nothing: it returns null with no auto-completion text.
			autocompletion = null;
			return default(TEntity);
		}

		#endregion

		#region IFilterResolver Members

		System.Collections.IEnumerable IFilterResolver.Filter(Lanlavik.Data.Query.QueryFilterParams param, Lanlavik.Data.Query.QueryFilterOptions options, out string autocompletion)
		{
			Controls.Lookups.Internal.TraceLookup.Filter_Begin(this, param, options.WithAutoCompletion);
			try
			{
				// Same begin and end tracing as Search, with the end trace in the finally block.
				return Filter(param, options, out autocompletion);
			}
			finally
			{
				Controls.Lookups.Internal.TraceLookup.Filter_End(this, param, options.WithAutoCompletion);
			}
		}

		protected virtual IEnumerable<TEntity> Filter(Lanlavik.Data.Query.QueryFilterParams param, Lanlavik.Data.Query.QueryFilterOptions options, out string autocompletion)
		{
			return Filter(param, options.WithAutoCompletion, out autocompletion);
		}

		protected virtual IEnumerable<TEntity> Filter(Lanlavik.Data.Query.QueryFilterParams param, bool withAutocompletion, out string autocompletion)
		{
			autocompletion = null;
			// The default filter returns null rather than an empty sequence, with no
			// auto-completion text.
			return null;
		}

		#endregion

		#region Busines Rules
		/// <summary>
		/// Indique d'arrêter la procédure de lancement de la lookup avec le résultat spécifié.
		/// </summary>
		protected void ThrowBusinessResult(BusinessResult br)
		{
			// Delegates to the current manager, so a manager must already be assigned.
			this.CurrentLookupManager.ThrowBusinessResult(br);
		}
		#endregion
	}
}
