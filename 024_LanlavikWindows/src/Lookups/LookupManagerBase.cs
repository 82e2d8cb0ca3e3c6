using System.Collections.Generic;
using System.Windows;
using System.Collections;
using System.ComponentModel;
using System.Windows.Data;
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Windows.Controls;

using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Query;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Lookups
{
	/// <summary>
	/// Implements a lookup behavior.
	/// </summary>
	public abstract class LookupManagerBase : ILookupEventsProvider, ILookupManagerProvider, IValueConverter, IFilterResolver, ISearchResolver, IObjectProviderOwner, IObjectProvider, IComparerProvider
	{
		/// <summary>
		/// Specific <see cref="IValueConverter.Convert"/> value to put manager in a given convertion mode.
		/// </summary>
		internal const int ConvertMode_LongText = 546812;

		private bool _commiting = false;
		private IInputElement _control;
		private LookupKindBase _kind;
		private IList _commitedSelectedKeys;
		private IList _uncommitedSelectedKeys;
		private bool _isMultiSelection;
		private bool? _isNullable = null;
		private LookupManagerBase _parent;
		private bool _paramsIsExpired = true;
		private bool _canCommit;
		private bool? _lastItemFound = null;
		private bool _inFilter = false;
		private bool _inSearch = false;
		private LookupLoadedItemsStatus _itemsStatus = LookupLoadedItemsStatus.NotLoaded;

		private event EventHandler _closedHandler;
		private event EventHandler<CancelEventArgs> _closingHandler;
		private event EventHandler _commitedHandler;
		private event EventHandler<CancelEventArgs> _commitingHandler;
		private event EventHandler _showedHandler;
		private event EventHandler<CancelEventArgs> _showingHandler;

		private ExtendedDataGridLookupColumn _column;
		private InitializeTrigger _initializeCallTriggers = (InitializeTrigger)Lookup.InitializeCallTriggersProperty.DefaultMetadata.DefaultValue;
		private InitializeTrigger _newParamsTriggers = (InitializeTrigger)Lookup.NewParamsTriggersProperty.DefaultMetadata.DefaultValue;
		private bool _uncommitedSelectedKeySetByPlugin;
		private event EventHandler<EventArgs> _uncommitedSelectedKeysChangedHandler;
		private Dictionary<Object, Object> _keyToItemDictionary;
		private bool _keyToItemInCache = false;
		private bool _isNewParam = true;
		private LookupEventsProvider _internalProvider;
		private InputPropertyDescriptor _selectionProperty;
		private SelectionPropertySourceDelegate _selectionPropertySource;
		private Object _params;
		private Object _paramUsedForLastLoadItems;
		private QueryParamsBase _queryParams;
		private QueryParamsBase _lastQueryParams;
		private InitializeTrigger _currentTrigger;
		private ObjectContext _context;
		private IComparer _sortComparer;

		internal LookupManagerBase()
		{
			// The events provider is owned by this manager. All module event registrations go
			// through it.
			this._internalProvider = new LookupEventsProvider();
			this._internalProvider.Owner = this;
		}

		LookupManagerBase ILookupManagerProvider.Manager
		{
			get { return this; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="LookupManagerBase"/> params is expired.
		/// So <see cref="LookupManagerBase.Params"/> will be recreated on next call.
		/// </summary>
		/// <value><c>true</c> if params is expired; otherwise, <c>false</c>.</value>
		internal bool ParamsIsExpired
		{
			get { return _paramsIsExpired; }
			set { _paramsIsExpired = value; }
		}

		/// <summary>
		/// Gets or sets the lookup manager parent.
		/// </summary>
		/// <value>The <see cref="LookupManagerBase"/>.</value>
		internal LookupManagerBase Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}

		/// <summary>
		/// Occurs when the <see cref="LookupPopup"/> is closed.
		/// </summary>
		public event EventHandler Closed
		{
			add { this._closedHandler += value; }
			remove { this._closedHandler -= value; }
		}

		/// <summary>
		/// Occurs when the <see cref="LookupPopup"/> is closing.
		/// </summary>
		public event EventHandler<CancelEventArgs> Closing
		{
			add { this._closingHandler += value; }
			remove { this._closingHandler -= value; }
		}

		/// <summary>
		/// Occurs after a selection of elements is commited.
		/// </summary>
		public event EventHandler Commited
		{
			add { this._commitedHandler += value; }
			remove { this._commitedHandler -= value; }
		}

		/// <summary>
		/// Occurs when a selection of elements is commiting.
		/// </summary>
		public event EventHandler<CancelEventArgs> Commiting
		{
			add { this._commitingHandler += value; }
			remove { this._commitingHandler -= value; }
		}

		/// <summary>
		/// Occurs when the <see cref="LookupPopup"/> is opened.
		/// </summary>
		public event EventHandler Showed
		{
			add { this._showedHandler += value; }
			remove { this._showedHandler -= value; }
		}

		/// <summary>
		/// Occurs when the <see cref="LookupPopup"/> is opening.
		/// </summary>
		public event EventHandler<CancelEventArgs> Showing
		{
			add { this._showingHandler += value; }
			remove { this._showingHandler -= value; }
		}

		/// <summary>
		/// Gets or sets the managed lookup kind.
		/// </summary>
		/// <value>The managed lookup kind.</value>
		public LookupKindBase Kind
		{
			get { return _kind; }
			set
			{
				if (!this.OnKindChanging(value))
				{
					return;
				}

				// Clearing SelectedKeys comes after OnKindChanged so that a derived class sees the
				// old selection during the change; the setter then raises OnSelectedKeysChanged
				// against the new kind. If OnKindChanging refuses, neither the kind nor the
				// selection changes.
				_kind = value;
				this.OnKindChanged();

				// Forces nulling of SelectedKeys *after* OnKindChanged
				this.SelectedKeys = null;
			}
		}

		/// <summary>
		/// Gets the type of the key.
		/// </summary>
		/// <value>The type of the key.</value>
		protected virtual Type KeyType
		{
			get { return this.Kind.KeyType; }
		}

		/// <summary>
		/// Gets the type of the item.
		/// </summary>
		/// <value>The type of the item.</value>
		protected virtual Type ItemType
		{
			get { return this.Kind.ItemType; }
		}

		/// <summary>
		/// Gets source list of proposed item.
		/// </summary>
		public abstract IList Items
		{
			get;
			set;
		}

		/// <summary>
		/// Gets internal key used as default key. For example with multiple selection, this key is used to represents an empty 
		/// selection.
		/// </summary>
		protected internal abstract object DefaultKey
		{
			get;
		}

		public InitializeTrigger InitializeCallTriggers
		{
			get { return _initializeCallTriggers; }
			set { _initializeCallTriggers = value; }
		}

		public InitializeTrigger NewParamsTriggers
		{
			get { return _newParamsTriggers; }
			set { _newParamsTriggers = value; }
		}

		/// <summary>
		/// Initialize this instance. This method sets following properties (<see cref="CurrentTrigger"/>, <see cref="IsNewParam"/>, 
		/// <see cref="IsEmptySelectionPossible"/>, <see cref="IsMultiSelection"/> and <see cref="Params"/>) before call <see cref="Initialize()"/>.
		/// </summary>
		protected internal void CallInitialize(InitializeTrigger trigger)
		{
			TraceLookup.CallInitialize_Begin(this, trigger);
			try
			{
				//Recreate initializer params
				object lastParams = _params;

				// The check needs every bit of trigger set in NewParamsTriggers, not just one
				// shared bit. For a combined trigger, all of its flags must be enabled before
				// fresh params are created.
				if ((this.NewParamsTriggers & trigger) == trigger)
				{
					TraceLookup.CreateInitializeParams(this);
					_params = this.CreateInitializeParams();
					_isNewParam = true;
				}

				//Give a chance to override trigger or cancel initialization
				this.OnInitialize(trigger, ref _params);

				//Manage params changed
				if (_params != lastParams)
				{
					this.RaiseParamsChanged();
				}

				//Intialize lookup only for defined triggers
				if ((this.InitializeCallTriggers & trigger) == trigger)
				{
					_currentTrigger = trigger;
					TraceLookup.Initialize(this);
					this.Initialize();
					_isNewParam = false;
				}
			}
			finally
			{
				TraceLookup.CallInitialize_End(this, trigger);
			}
		}

		/// <summary>
		/// Raises the params changed.
		/// </summary>
		protected virtual void RaiseParamsChanged()
		{

		}

        /// <summary>
        /// Called when params is initializing.
        /// </summary>
        /// <param name="trigger">The initializing trigger.</param>
        /// <param name="param">The param.</param>
		protected virtual void OnInitialize(InitializeTrigger trigger, ref object param)
		{

		}

		/// <summary>
		/// Called when a selection is commiting. 
		/// </summary>
		/// <param name="newSelection">The selection.</param>
		protected virtual bool OnSelectionChanging(IEnumerable newSelection)
		{
			// The base class accepts a selection change only while a commit is running. _commiting
			// is true only inside OnCommitSelectionExecutedInternal.
			return _commiting;
		}

		/// <summary>
		/// Called when <see cref="Lookup.SelectedKeys"/> is changed.
		/// </summary>
		protected virtual void OnSelectedKeysChanged()
		{

		}

		/// <summary>
		/// Called to determine if the lookup can be closed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns></returns>
		protected abstract bool OnCloseCanExecute(object parameter);

		/// <summary>
		/// Called when the lookup is closed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		protected abstract void OnCloseExecuted(object parameter);

		/// <summary>
		/// Gets or sets a value indicating whether the lookup was closed by user who click on OK or on Cancel button.
		/// </summary>
		protected internal bool WasClosedByButton { get; set; }

		/// <summary>
		/// Called to determine if the lookup can be shown.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns></returns>
		protected abstract bool OnShowCanExecute(object parameter);

		/// <summary>
		/// Called when the lookup is shown.
		/// </summary>
        /// <param name="parameter">The parameter.</param>
		protected abstract void OnShowExecuted(object parameter);

		/// <summary>
		/// Determines whether this instance is multi selection.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if this instance is multi selection; otherwise, <c>false</c>.
		/// </returns>
		public bool IsMultiSelection
		{
			get { return _isMultiSelection; }
			set { _isMultiSelection = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is nullable.
		/// </summary>
		public virtual bool IsNullable
		{
			get
			{
				// The result is cached until SelectionProperty is set again, which resets it to
				// null. A change to SelectionPropertySource or IsMultiSelection afterwards does
				// not refresh it.
				if (_isNullable == null)
				{
					//En mode dynamique, le manager n'est pas nullable, mais la cellule oui. Prise en compte de la cellule dans le cas dynamique ou
					//le metadata defini une vrai lookup non nullable					
					var valueProperty = this.SelectionProperty as IValuePropertyDescriptor;

					if (valueProperty != null)
					{
						_isNullable = valueProperty.IsNullable;
					}
					else
					{
						var cellProperty = this.SelectionPropertySource as IDynamicCellBase;

						if (cellProperty != null)
						{
							_isNullable = cellProperty.IsNullable;
						}
						else if (IsMultiSelection)
						{
							_isNullable = true;
						}
						else
						{
							_isNullable = false;
						}
					}
				}

				return _isNullable.Value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the last item is found.
		/// </summary>
		/// <value><c>true</c> if [last item found]; otherwise, <c>false</c>.</value>
		internal bool? LastItemFound
		{
			get { return _lastItemFound; }
			set { _lastItemFound = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance has a valid selection.
		/// This means that the selection can be returned to business layer.
		/// <para>A valid selection is:
		/// <list type="bullet">
		/// <item>
		/// <description>If guid is not empty for a guid empty restriction or</description>
		/// </item>
		/// <item>
		/// <description>If there is no cancel command pending but no selected value in a not flags (multi selection) restriction.</description>
		/// </item>
		/// </list>
		/// </para>
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance has a valid selection; otherwise, <c>false</c>.
		/// </value>
		internal bool HasValidSelection
		{
			get
			{
				// A single selection that is empty and not being cancelled is valid only when
				// nothing has been looked up yet (LastItemFound is null) and the field accepts
				// null. Every other case is valid unless a cancel is pending.
				if (!this.IsCancelPending && IsMultiSelection == false && IsSelectionEmpty(this.SelectedKeys))
				{
					return !this.LastItemFound.HasValue && this.IsNullable == true;
				}

				return !this.IsCancelPending;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is cancel pending.
		/// </summary>
		/// <value><c>true</c> if this instance is cancel pending; otherwise, <c>false</c>.</value>
		internal bool IsCancelPending { get; set; }

		/// <summary>
		/// Gets a value indicating whether the manager is filtering items.
		/// </summary>
		/// <value><c>true</c> if the manager is filtering items; otherwise, <c>false</c>.</value>
		internal bool InFilter
		{
			get { return _inFilter; }
			set { _inFilter = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the manager is searching items.
		/// </summary>
		/// <value><c>true</c> if the manager is searching items; otherwise, <c>false</c>.</value>
		internal bool InSearch
		{
			get { return _inSearch; }
			set { _inSearch = value; }
		}

		/// <summary>
		/// Gets the control which is related to manager.
		/// </summary>
		/// <value>The control which is related to manager.</value>
		protected internal IInputElement Control
		{
			get
			{
				// In a grid, the lookup currently being edited takes priority. Otherwise the grid
				// itself is used, since no single lookup control exists.
				if (this._column != null)
				{
					if (this._column.CurrentEditingLookup != null)
					{
						return this._column.CurrentEditingLookup;
					}
					return this._column.DataGridOwner;
				}
				return this._control;
			}
		}

		/// <summary>
		/// Gets or sets the items status.
		/// </summary>
		/// <value>The items status.</value>
		public LookupLoadedItemsStatus ItemsStatus
		{
			get { return _itemsStatus; }
			internal set
			{
				if (_itemsStatus != value)
				{
					// Only moves to or from NotLoaded are allowed. For example, going straight
					// from one loaded state to another throws, so the status has to be reset to
					// NotLoaded first.
					if (_itemsStatus != LookupLoadedItemsStatus.NotLoaded && value != LookupLoadedItemsStatus.NotLoaded)
					{
						throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "The flag {0} can't change to {1}", _itemsStatus, value));
					}
					_itemsStatus = value;
				}
			}
		}

		/// <summary>
		/// Gets the params used on the last load of items.
		/// </summary>
		internal object ParamUsedForLastLoadItems
		{
			get { return _paramUsedForLastLoadItems; }
			set { _paramUsedForLastLoadItems = value; }
		}

		/// <summary>
		/// Converts the selected key list to text.
		/// </summary>
		/// <param name="selectedKeys">The selected keys.</param>
		/// <returns></returns>
		internal string SelectedKeysToText(IList selectedKeys)
		{
			// A null list gives an empty string, and so does an empty list, since the loop never
			// runs.
			if (selectedKeys == null)
			{
				return string.Empty;
			}

			StringBuilder result = new StringBuilder();
			object value;
			
			foreach (object key in selectedKeys)
			{
				// Wrapped primitive keys are unwrapped so that KeyToText receives the raw value.
				if (key is IPrimitiveViewInternal)
				{
					value = ((IPrimitiveViewInternal)key).Value;
				}
				else
				{
					value = key;
				}

				// Keys are joined with ';', which is the same separator TextToSelectedKeys splits
				// on. For example, keys 3 and 7 give "3;7". A key whose text itself contains ';'
				// would not split back into the same single key.
				if (result.Length > 0)
				{
					result.Append(';');
				}

				result.Append(this.KeyToText(value));
			}

			return result.ToString();
		}

        /// <summary>
        /// Initializes the selected keys list by spliting text.
        /// </summary>
        /// <param name="selectedKeys">The selected keys.</param>
        /// <param name="text">The text.</param>
		protected internal virtual void TextToSelectedKeys(IList selectedKeys, string text)
		{
			// Only multi selection splits on ';'. Single selection passes the whole text,
			// semicolons included, to TextToKey. Text must not be null here, because Split is
			// called on it directly.
			if (this.IsMultiSelection)
			{
				foreach (String subText in text.Split(';'))
				{
					this.TextToSelectedKeysInternal(selectedKeys, subText);
				}
			}
			else
			{
				this.TextToSelectedKeysInternal(selectedKeys, text);
			}
		}

        /// <summary>
        /// Initializes the selected keys list by using a key representation.
        /// </summary>
        /// <param name="selectedKeys">The selected keys.</param>
        /// <param name="text">The text.</param>
		private void TextToSelectedKeysInternal(IList selectedKeys, string text)
		{
			object key = this.TextToKey(text);

			// Keys that are null or equal to DefaultKey are dropped. For example, in multi
			// selection the DefaultKey stands for an empty selection and must not become an entry.
			if (key != null && !key.Equals(this.DefaultKey))
			{
				selectedKeys.Add(key);
			}
		}

		/// <summary>
		/// Sets the control which is related to manager.
		/// </summary>
		/// <param name="control">The control which is related to manager.</param>
		internal void SetControl(IInputElement control)
		{
			// While a column is attached, Control is resolved through the column, so a direct
			// control is ignored. SetColumn clears any control set before.
			if (this._column == null)
			{
				this._control = control;
			}
		}

		/// <summary>
		/// Sets the column which is relaterd to manager.
		/// </summary>
		/// <param name="column">The column.</param>
		internal void SetColumn(ExtendedDataGridLookupColumn column)
		{
			_column = column;
			_control = null;
		}

		/// <summary>
		/// Determines whether the lookup is opened.
		/// </summary>
		/// <returns>
		/// 	<c>true</c> if the lookup is opened; otherwise, <c>false</c>.
		/// </returns>
		protected internal abstract bool IsOpened
		{
			get;
		}

		/// <summary>
		/// Gets or sets the container, if lookup is opened.
		/// </summary>
		/// <value>The container.</value>
		protected internal abstract IUILookupContainer Container
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the selected keys. The selected keys are used to retrieved (selection, item, text, etc...)
		/// </summary>
		public IList SelectedKeys
		{
			get { return _commitedSelectedKeys; }
			set
			{
				_commitedSelectedKeys = value;
				this.OnSelectedKeysChanged();
			}
		}

		/// <summary>
		/// Gets or sets the uncommited selected keys, and it or all items will be initialized. This internal property is use to give a chance to partially (or all) initialize 
		/// manually the selection in External Lookup, asynchrously, etc...
		/// </summary>
		internal virtual IList UncommitedSelectedKeys
		{
			get
			{
				// The list is created on first read. This goes through
				// ProcessUncommitedSelectedKeys so that the collection-changed handler is attached
				// and the change event fires.
				if (_uncommitedSelectedKeys == null)
				{
					this.ProcessUncommitedSelectedKeys(null);
				}

				return _uncommitedSelectedKeys;
			}

			set
			{
				this.ProcessUncommitedSelectedKeys(value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether UncommitedSelectedKey is set by a plugin like.
		/// </summary>
		/// <value>
		///   <c>true</c> if [uncommited selected key set by plugin]; otherwise, <c>false</c>.
		/// </value>
		internal bool UncommitedSelectedKeySetByPlugin
		{
			get
			{
				// The plugin flag has effect only for single selection. In multi selection,
				// opening always reloads the pending list from SelectedKeys.
				return !this.IsMultiSelection && _uncommitedSelectedKeySetByPlugin;
			}

			set
			{
				_uncommitedSelectedKeySetByPlugin = value;
			}
		}

        /// <summary>
        /// Reinitializes the uncommited selected keys with the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
		protected void ProcessUncommitedSelectedKeys(IList values)
		{
			// The same list instance is reused after its first creation. The handler is removed
			// before Clear so that clearing and refilling do not raise one change event per item.
			// A single notification is raised at the end instead.
			if (_uncommitedSelectedKeys == null)
			{
				_uncommitedSelectedKeys = this.InitializeUncommitedSelection();
			}
			else
			{
				((INotifyCollectionChanged)_uncommitedSelectedKeys).CollectionChanged -= this.OnUncommitedSelectedKeysCollectionChanged;
				_uncommitedSelectedKeys.Clear();
			}

			if (values != null)
			{
				for (int n = 0; n < values.Count; n++)
				{
					_uncommitedSelectedKeys.Add(values[n]);
				}
			}

			((INotifyCollectionChanged)_uncommitedSelectedKeys).CollectionChanged += this.OnUncommitedSelectedKeysCollectionChanged;
			this.OnUncommitedSelectedKeysChanged();
		}

		/// <summary>
		/// Called when [uncommited selected keys collection changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		private void OnUncommitedSelectedKeysCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.OnUncommitedSelectedKeysChanged();
		}

		/// <summary>
		/// Occurs when [uncommited selected keys changed].
		/// </summary>
		internal event EventHandler<EventArgs> UncommitedSelectedKeysChanged
		{
			add
			{
				this._uncommitedSelectedKeysChangedHandler += value;
			}
			remove
			{
				this._uncommitedSelectedKeysChangedHandler -= value;
			}
		}

		/// <summary>
		/// Called when [uncommited selected keys changed].
		/// </summary>
		internal void OnUncommitedSelectedKeysChanged()
		{
			if (this._uncommitedSelectedKeysChangedHandler != null)
			{
				this._uncommitedSelectedKeysChangedHandler(this, new EventArgs());
			}
		}

        /// <summary>
        /// Synchronizing the selection.
        /// </summary>
		internal virtual void SynchronizeSelection()
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether the uncommited selection can be commited.
		/// </summary>
		protected internal bool CanCommit
		{
			get { return _canCommit; }
			set { _canCommit = value; }
		}

		/// <summary>
		/// Raises the <see cref="Commiting"/> event.
		/// </summary>
		/// <returns><c>false</c> if the commit was cancelled; otherwise, <c>true</c>.</returns>
		internal bool OnCommiting()
		{
			TraceLookup.OnCommiting_Begin(this);
			try
			{
				return this.OnBeforeEvent(this._commitingHandler);
			}
			finally
			{
				TraceLookup.OnCommiting_End(this);
			}
		}

		/// <summary>
		/// Raises the <see cref="Commited"/> event and resets the uncommited selection.
		/// </summary>
		internal void OnCommited()
		{
			TraceLookup.OnCommited_Begin(this);
			try
			{
				this.OnAfterEvent(this._commitedHandler);
				this.CanCommit = false;
				// Setting null does not drop the list. It clears the existing pending list and
				// raises one change notification. CanCommit is reset first, so the cleared state
				// cannot be committed again.
				this.UncommitedSelectedKeys = null;
			}
			finally
			{
				TraceLookup.OnCommited_End(this);
			}
		}

		/// <summary>
		/// Raises an event occuring after an action.
		/// </summary>
		/// <param name="handler">The handler.</param>
		private void OnAfterEvent(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raises a cancelable event occuring before an action.
		/// </summary>
		/// <param name="handler">The handler.</param>
		/// <returns><c>false</c> if the action was cancelled; otherwise, <c>true</c>.</returns>
		private bool OnBeforeEvent(EventHandler<CancelEventArgs> handler)
		{
			if (handler == null)
			{
				return true;
			}

			// A fresh CancelEventArgs is shared by all subscribers of a multicast handler, so any
			// one of them can cancel. No handler at all means the action goes ahead.
			CancelEventArgs args = new CancelEventArgs();
			handler(this, args);
			return !args.Cancel;
		}

		/// <summary>
		/// Closes the lookup, raising <see cref="Closing"/> and <see cref="Closed"/> events.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		internal void OnCloseExecutedInternal(object parameter)
		{
			// If Closing is cancelled, OnCloseExecuted does not run and Closed is not raised.
			if (!this.OnBeforeEvent(this._closingHandler))
			{
				return;
			}

			this.OnCloseExecuted(parameter);
			this.OnAfterEvent(this._closedHandler);
		}

		/// <summary>
		/// Determines whether the lookup can be closed.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns></returns>
		internal bool CloseLookupCommand_CanExecute(object parameter)
		{
			return this.OnCloseCanExecute(parameter);
		}

		/// <summary>
		/// Determines whether the selection can be commited.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns></returns>
		protected virtual bool OnCommitSelectionCanExecute(object parameter)
		{
			return this.CanCommit;
		}

		/// <summary>
		/// Commits the uncommited selection into the selected keys.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		protected virtual void OnCommitSelectionExecuted(object parameter)
		{
			TraceLookup.OnCommitSelectionExecuted(this);
			// The committed list is a new list built from the pending keys, not the pending list
			// itself. This matters because the pending list is cleared right after the commit.
			this.SelectedKeys = this.InitializeSelection(this.UncommitedSelectedKeys);
		}

		/// <summary>
		/// Commits the selection, raising <see cref="Commiting"/> and <see cref="Commited"/> events.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		internal void OnCommitSelectionExecutedInternal(object parameter)
		{
			// The order is: the can-execute check, the cancellable Commiting event, the copy under
			// the _commiting flag, then Commited. A cancel at either of the first two steps leaves
			// both selections untouched.
			if (!this.OnCommitSelectionCanExecute(parameter))
			{
				return;
			}

			if (!this.OnCommiting())
			{
				return;
			}

			// The flag is reset in finally, so a failed copy does not leave OnSelectionChanging
			// accepting changes. OnCommited is skipped when the copy throws.
			try
			{
				_commiting = true;
				this.OnCommitSelectionExecuted(parameter);
			}
			finally
			{
				_commiting = false;
			}

			this.OnCommited();
		}

		/// <summary>
		/// Determines whether the selection can be cancelled.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns></returns>
		protected virtual bool OnCancelSelectionCanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Cancels the pending changes on the bindings of the related lookup.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		internal void OnCancelSelectionExecutedInternal(object parameter)
		{
			// Cancelling does not touch the pending selection here. It only reverts the pending
			// binding values of the related Lookup control through its binding behavior. If the
			// control is not a Lookup, nothing happens.
			if (!this.OnCancelSelectionCanExecute(parameter))
			{
				return;
			}

			TraceLookup.OnCancel_Begin(this);
			try
			{
				Lookup lookup = this.Control as Lookup;

				if (lookup != null)
				{
					IUpdatableBindingBehavior behavior = BindingBehavior.GetBindingBehavior(lookup);

					if (behavior != null)
					{
						behavior.CancelOnBindingExpression(BindingHelper.GetBindingExpressions(lookup), lookup);
					}
				}
			}
			finally
			{
				TraceLookup.OnCancel_End(this);
			}
		}

		/// <summary>
		/// Called when the lookup kind is changing.
		/// </summary>
		/// <param name="newKind">The new kind.</param>
		/// <returns><c>true</c> to accept the change; otherwise, <c>false</c>.</returns>
		protected virtual bool OnKindChanging(LookupKindBase newKind)
		{
			return true;
		}

		/// <summary>
		/// Called when the lookup kind is changed.
		/// </summary>
		protected virtual void OnKindChanged()
		{
		}

		/// <summary>
		/// Shows the lookup once the related control has the focus, raising <see cref="Showing"/> and <see cref="Showed"/> events.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		internal void OnShowExecutedInternal(object parameter)
		{
			// All of the show logic is deferred to the dispatcher at Loaded priority, so it runs
			// after pending layout work, and the caller returns before the popup opens. If focus
			// cannot be given to the text box (or to the lookup, in image and custom modes), the
			// show is abandoned without raising any event.
			Action showAction = () =>
			{
				Lookup lookup = this.Control as Lookup;

				if (lookup != null)
				{
					// The default display mode is handled like TextOnly and Date, so the inner
					// text box is the one that must take focus.
					if (lookup.DisplayMode == default(LookupDisplayMode) || lookup.DisplayMode == LookupDisplayMode.TextOnly || lookup.DisplayMode == LookupDisplayMode.Date)
					{
						System.Windows.Controls.TextBox textBox = lookup.InternalTextBox;

						if (textBox != null && !textBox.Focus())
						{
							return;
						}
					}
					else if (lookup.DisplayMode == LookupDisplayMode.Image || lookup.DisplayMode == LookupDisplayMode.Custom)
					{
						if (!lookup.Focus())
						{
							return;
						}
					}
				}

				if (!this.ShowLookupCommand_CanExecute(parameter))
				{
					return;
				}

				if (!this.OnBeforeEvent(this._showingHandler))
				{
					return;
				}

				// A selection placed by a plugin before opening is kept. Otherwise, the pending
				// list is reloaded from a copy of the committed keys each time the popup opens.
				if (!this.UncommitedSelectedKeySetByPlugin)
				{
					this.UncommitedSelectedKeys = this.InitializeSelection(this.SelectedKeys);
				}

				this.OnShowExecuted(parameter);
				this.OnAfterEvent(this._showedHandler);
			};

			Dispatcher.CurrentDispatcher.BeginInvoke(showAction, DispatcherPriority.Loaded);
		}

		/// <summary>
		/// Determines whether the lookup can be shown.
		/// </summary>
		/// <param name="parameter">The parameter.</param>
		/// <returns></returns>
		internal bool ShowLookupCommand_CanExecute(object parameter)
		{
			return this.OnShowCanExecute(parameter);
		}

		/// <summary>
		/// Called when the lookup is showing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
		internal virtual void OnShowingInternal(object sender, CancelEventArgs e)
		{
			// The base class never cancels showing; an override can set Cancel.
			e.Cancel = false;
		}

		/// <summary>
		/// Call to initialize this manager.
		/// </summary>
		protected internal virtual void Initialize()
		{
			this.Initialize(this.SelectionProperty);
		}

		/// <summary>
		/// Called to initialize this manager.
		/// </summary>
		/// <param name="propertyToInitialize">The property to initialize.</param>
		protected internal abstract void Initialize(IInputPropertyDescriptor propertyToInitialize);

		/// <summary>
		/// Creates a selection list initialized with the specified values.
		/// </summary>
		/// <param name="values">The values.</param>
		/// <returns></returns>
		protected internal abstract IList InitializeSelection(IEnumerable values);

		/// <summary>
		/// Creates the uncommited selection list.
		/// </summary>
		/// <returns></returns>
		protected internal abstract IList InitializeUncommitedSelection();

		/// <summary>
		/// Gets or sets the selection property.
		/// </summary>
		/// <value>The selection property.</value>
		public InputPropertyDescriptor SelectionProperty
		{
			get { return _selectionProperty; }
			set
			{
				_selectionProperty = value;
				_isNullable = null;
				this.OnSelectionPropertyChanged(_selectionProperty);
			}
		}

		/// <summary>
		/// Called when [selection property changed].
		/// </summary>
		/// <param name="selectionProperty">The selection property.</param>
		protected internal virtual void OnSelectionPropertyChanged(InputPropertyDescriptor selectionProperty)
		{
		}

		/// <summary>
		/// Gets the params.
		/// </summary>
		public object Params
		{
			get
			{
				//If params is missing, we have to create it
				if (_params == null)
				{
					_params = this.CreateInitializeParams();
					_isNewParam = true;
				}

				return _params;
			}
			internal set { _params = value; }
		}

		internal bool IsNewParam
		{
			get
			{
				return _isNewParam;
			}
		}

		/// <summary>
		/// Creates the initialize params, used when <see cref="Params"/> is expired.
		/// </summary>
		protected abstract object CreateInitializeParams();

		/// <summary>
		/// Gets the filter params.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Conversion is expensive")]
		public QueryFilterParams FilterParams
		{
			// FilterParams and SearchParams are the same stored value seen through a type test. At
			// most one of them is non-null.
			get { return _queryParams as QueryFilterParams; }
		}

		/// <summary>
		/// Gets the search params.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Conversion is expensive")]
		public QuerySearchParams SearchParams
		{
			get { return _queryParams as QuerySearchParams; }
		}

		/// <summary>
		/// Gets the query params. During Filtering or Searching, this property return the current query params being sent to the server.
		/// </summary>
		public QueryParamsBase QueryParams
		{
			get { return _queryParams; }
			internal set
			{
				_queryParams = value;

				// LastQueryParams keeps the most recent non-null value. Clearing QueryParams after
				// a query leaves that value available.
				if (value != null)
				{
					_lastQueryParams = value;
				}
			}
		}

		/// <summary>
		/// Gets the last query params. This property return the last query params sent to the server.
		/// </summary>
		internal QueryParamsBase LastQueryParams
		{
			get { return _lastQueryParams; }
		}

		/// <summary>
		/// Gets the current initializing trigger.
		/// </summary>
		internal InitializeTrigger CurrentTrigger
		{
			get { return _currentTrigger; }
		}

		/// <summary>
		/// Filters the specified data with string specified.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <param name="options">The options.</param>
		/// <param name="autocompletion">The autocompletion.</param>
		/// <returns></returns>
		protected abstract IEnumerable Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion);

		/// <summary>
		/// Searches the specified data with string specified.
		/// </summary>
		/// <param name="param">The param.</param>
		/// <param name="options">The options.</param>
		/// <param name="autocompletion">The autocompletion.</param>
		/// <returns></returns>
		protected abstract object Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion);

		/// <summary>
		/// Throws an exception if business result is matching expected state.
		/// </summary>
		/// <param name="br">The business result.</param>
		/// <returns>If state is not managed, return false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method return if state is managed. Unmanaged state comes->If Net")]
		protected internal abstract bool ThrowBusinessResult(BusinessResult br);

		protected Dictionary<Object, Object> KeyToItemDictionary
		{
			get
			{
				if (_keyToItemDictionary == null)
				{
					_keyToItemDictionary = new Dictionary<object, object>();
				}

				return _keyToItemDictionary;
			}
		}

		internal bool KeyToItemInCache
		{
			get { return _keyToItemInCache; }
			set
			{
				if (_keyToItemInCache != value)
				{
					_keyToItemInCache = value;

					// Turning caching off empties the dictionary. Turning it on starts from
					// whatever entries are already there, which is empty after any earlier
					// switch-off.
					if (!_keyToItemInCache)
					{
						this.KeyToItemDictionary.Clear();
					}
				}
			}
		}

		void ILookupEventsProvider.RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
		{
			this.RegisterEvents(lookupModuleType, events);
		}

		void ILookupEventsProvider.UnregisterEvents(Type lookupModuleType)
		{
			this.UnregisterEvents(lookupModuleType);
		}

		ILookupEventsManager ILookupEventsProvider.GetEvents(Type lookupModuleType)
		{
			return this.GetEvents(lookupModuleType);
		}

		private void RegisterEvents(Type lookupModuleType, ILookupEventsManager events)
		{
			_internalProvider.RegisterEvents(lookupModuleType, events);
		}

		private void UnregisterEvents(Type lookupModuleType)
		{
			_internalProvider.UnregisterEvents(lookupModuleType);
		}

		private ILookupEventsManager GetEvents(Type lookupModuleType)
		{
			return _internalProvider.GetEvents(lookupModuleType);
		}

		/// <summary>
		/// Sets the initial lookup selection to the value configured by configuration.SelectionInitializers.SelectionInitializer.
		/// </summary>
		protected internal virtual void SetInitialLookupSelection()
		{
		}

		/// <summary>
		/// Gets or sets the selection property source.
		/// </summary>
		/// <value>The selection property source.</value>
		public object SelectionPropertySource
		{
			get
			{
				if (_selectionPropertySource != null)
				{
					// The delegate is evaluated on every read, so the value is not cached here.
					// IsNullable, however, caches what it read the first time.
					return _selectionPropertySource(this);
				}

				return null;
			}
		}

		/// <summary>
		/// Gets or sets the selection property source delegate.
		/// </summary>
		/// <value>The selection property source delegate.</value>
		public SelectionPropertySourceDelegate SelectionPropertySourceChooser
		{
			get { return _selectionPropertySource; }
			set
			{
				// The chooser can be set only once; later assignments are ignored. Use
				// ForceSelectionPropertySourceChooser to replace it.
				if (_selectionPropertySource == null)
				{
					_selectionPropertySource = value;
				}
			}
		}

		/// <summary>
		/// Forces resetting of the custom Func&lt;LookupManagerBase, object&gt;
		/// which is (optionally) assigned by a Command
		/// to provide a nullable object which will be used by the manager
		/// on the fly to determine if it must be considered as nullable or not.
		/// </summary>
		/// <param name="chooser">The &lt;LookupManagerBase, object&gt; to use.</param>
		/// <remarks>
		/// Unlike the <see cref="SelectionPropertySourceChooser"/>, this property is not changeable.
		/// If the it has already been set (using the <see cref="SelectionPropertySourceChooser"/> property),
		/// it will not be modified.
		/// Using this member, it is possible to overwrite the existing delegate.
		/// </remarks>
		public void ForceSelectionPropertySourceChooser(SelectionPropertySourceDelegate chooser)
		{
			// Clearing the field first lets the set-once setter accept the new delegate. A null
			// chooser leaves the source unset.
			_selectionPropertySource = null;
			this.SelectionPropertySourceChooser = chooser;
		}

		object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Conversion is tried in this order: a null value gives empty text, then a list of
			// keys, then a single key, then an item. Any other type throws NotSupportedException.
			if (value == null)
			{
				return string.Empty;
			}

			Type valueType = value.GetType();

			if (typeof(IList).IsAssignableFrom(valueType))
			{
				return this.SelectedKeysToText(value as IList);
			}

			// A value type also matches when KeyType is its Nullable form. For example, a boxed
			// int matches a KeyType of int?, because boxing drops the Nullable wrapper.
			if (valueType == this.KeyType || (!valueType.IsClass && typeof(Nullable<>).MakeGenericType(valueType) == this.KeyType))
			{
				// The single key is wrapped in a one-element list so that it goes through the same
				// formatting and unwrapping as a selection.
				IList keys = this.InitializeSelection(null);
				keys.Add(value);
				return this.SelectedKeysToText(keys);
			}

			if (valueType == this.ItemType)
			{
				// ConvertMode_LongText is compared with Equals, so a boxed int with that value
				// selects the long text. Any other parameter gives the short text.
				if (parameter != null && parameter.Equals(ConvertMode_LongText))
				{
					return this.ItemToLongText(value);
				}

				return this.ItemToText(value);
			}

			throw new NotSupportedException();
		}

		/// <summary>
		/// When overridden in a derived class, converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>
		/// A converted value.If the method returns null, the valid null value is used.
		/// </returns>
		/// <exception cref="NotImplementedException">Always.</exception>
		/// <seealso cref="IValueConverter.ConvertBack"/>
		object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

        /// <summary>
        /// Filters the specified param.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="options">The options.</param>
        /// <param name="autocompletion">The autocompletion.</param>
        /// <returns></returns>
		IEnumerable IFilterResolver.Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
		{
			// The flag is set before tracing starts and cleared in the outer finally. InFilter is
			// therefore false again even when tracing or Filter throws.
			this._inFilter = true;
			try
			{
				TraceLookup.Filter_Begin(this, param, options.WithAutoCompletion);
				try
				{
					return this.Filter(param, options, out autocompletion);
				}
				finally
				{
					TraceLookup.Filter_End(this, param, options.WithAutoCompletion);
				}
			}
			finally
			{
				this._inFilter = false;
			}
		}

        /// <summary>
        /// Searches the specified param.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="options">The options.</param>
        /// <param name="autocompletion">The autocompletion.</param>
        /// <returns></returns>
		object ISearchResolver.Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion)
		{
			// The same guard as for filtering applies to InSearch.
			this._inSearch = true;
			try
			{
				TraceLookup.Search_Begin(this, param, options.WithAutoCompletion);
				try
				{
					return this.Search(param, options, out autocompletion);
				}
				finally
				{
					TraceLookup.Search_End(this, param, options.WithAutoCompletion);
				}
			}
			finally
			{
				this._inSearch = false;
			}
		}

        /// <summary>
        /// Selections the changed.
        /// </summary>
        /// <returns></returns>
		internal bool SelectionChanged()
		{
			return LookupManagerBase.SelectionChanged(this.UncommitedSelectedKeys, this.SelectedKeys);
		}

        /// <summary>
        /// Selections the changed.
        /// </summary>
        /// <param name="oldList">The old list.</param>
        /// <param name="newList">The new list.</param>
        /// <returns></returns>
		internal static bool SelectionChanged(IList oldList, IList newList)
		{
			// Two empty selections count as unchanged, whatever their kind of emptiness (null, no
			// items, or an empty-string or empty-Guid first key).
			if (LookupManagerBase.IsSelectionEmpty(oldList))
			{
				return !LookupManagerBase.IsSelectionEmpty(newList);
			}

			if (LookupManagerBase.IsSelectionEmpty(newList))
			{
				return true;
			}

			// Equal counts plus every old key found in the new list means no change. Duplicates
			// are not counted. For example, [1,1] against [1,2] is reported as unchanged.
			if (oldList.Count != newList.Count)
			{
				return true;
			}

			FastCollection query = new FastCollection(newList);

			foreach (object key in oldList)
			{
				if (!query.Contains(key))
				{
					return true;
				}
			}

			return false;
		}

        /// <summary>
        /// Determines whether [is selection empty] [the specified list].
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>
        /// 	<c>true</c> if [is selection empty] [the specified list]; otherwise, <c>false</c>.
        /// </returns>
		internal static bool IsSelectionEmpty(IList list)
		{
			// A list counts as empty when its first key is an empty string or Guid.Empty, even if
			// it holds more keys after that.
			return list == null || list.Count == 0 || string.Empty.Equals(list[0]) || Guid.Empty.Equals(list[0]);
		}

        /// <summary>
        /// Converts value to new item.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="e">The e.</param>
        /// <returns></returns>
		protected internal virtual object UnknownValueToNewItem(string text, UnknownValueToNewItemArgs e)
		{
			return null;
		}

        /// <summary>
        /// Saves the new item.
        /// </summary>
        /// <param name="item">The item.</param>
		protected internal virtual void SaveNewItem(object item)
		{
			throw new NotImplementedException();
		}

        /// <summary>
        /// Checks is empty entity.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns></returns>
		protected internal virtual bool CheckIsEmptyEntity(object entity)
		{
			return false;
		}

        /// <summary>
        /// Item to text.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
		public abstract string ItemToText(object item);

        /// <summary>
        /// Item to long text.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
		public abstract string ItemToLongText(object item);

        /// <summary>
        /// Item to key.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
		public abstract object ItemToKey(object item);

        /// <summary>
        /// Trans the text to key
        /// </summary>
        /// <param name="text">The text to transform</param>
        /// <returns>Returns the key</returns>
		public abstract object TextToKey(string text);

        /// <summary>
        /// Trans the text to item
        /// </summary>
        /// <param name="text">The text to transform</param>
        /// <returns>Returns the item</returns>
		public abstract object TextToItem(string text);

        /// <summary>
        /// Trans the key to item
        /// </summary>
        /// <param name="value">The key to transform</param>
        /// <returns>Returns the item</returns>
		public abstract object KeyToItem(object value);

        /// <summary>
        /// Trans the key to text
        /// </summary>
        /// <param name="value">The key to transform</param>
        /// <returns>Returns the key</returns>
		public abstract string KeyToText(object value);

		#region IObjectProviderOwner Members

        /// <summary>
        /// Fors the specified description.
        /// </summary>
        /// <typeparam name="TDescriptableObject">The type of the descriptable object.</typeparam>
        /// <param name="description">The description.</param>
        /// <returns></returns>
		public TDescriptableObject InstanceFor<TDescriptableObject>(IObjectDescription<TDescriptableObject> description)
			where TDescriptableObject : class
		{
			return ((IObjectProviderOwner)this).Context.InstanceFor(description);
		}

        /// <summary>
        /// Translates the specified ref description.
        /// </summary>
        /// <param name="refDescription">The ref description.</param>
        /// <param name="bindedDescription">The binded description.</param>
		public void TranslateFor(IObjectDescription refDescription, IObjectDescription bindedDescription)
		{
			((IObjectProviderOwner)this).Context.TranslateFor(refDescription, bindedDescription);
		}

		ObjectContext IObjectProviderOwner.Context
		{
			get
			{
				// The object context is created lazily, once per manager, and is shared by
				// InstanceFor and TranslateFor.
				if (_context == null)
				{
					_context = new ObjectContext(this);
				}

				return _context;
			}
		}

		#endregion

		#region IComparerProvider Members

		IComparer IComparerProvider.SortComparer
		{
			get { return this.SortComparer; }
		}

        /// <summary>
        /// Gets the sort comparer.
        /// </summary>
        /// <value>The sort comparer.</value>
		protected IComparer SortComparer
		{
			get
			{
				// The comparer is built with the culture current at first use. A later change of
				// culture is not picked up.
				if (_sortComparer == null)
				{
					_sortComparer = new LookupSortComparer(this, CultureInfo.CurrentCulture);
				}

				return _sortComparer;
			}
		}

		#endregion
	}
}
