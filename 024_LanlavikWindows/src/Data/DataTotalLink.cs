/*
 * Exposes named data totals to WPF bindings and models the groups of a grouped list view.
 * DataTotalLink, used as a markup extension or through DataTotalLinkOperations, builds a
 * BindingOnDataTotal that feeds the total object found on the target's DataContext into a
 * DataTotalIntermediateBindingObject. That object listens to the total for change notifications
 * matching its key and criteria, and republishes the value as TotalValue, which the outer binding
 * reads. GroupEntityViewBase wraps a CollectionViewGroup and the list view's totals, and raises
 * property changes when the group's items or totals change; IGroupEntityView.Initialize must run
 * before its members return data, and Load/UnLoad attach and detach its handlers.
 * RecursiveGroupEnumerator walks nested subgroups depth first to yield the items of the
 * bottom-level groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using Lanlavik.Data.Totalization;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Totalization.Internal;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Allow to access to a DataTotal Value
    /// </summary>
    public sealed class DataTotalLink : System.Windows.Markup.MarkupExtension
    {
        #region Memebres privés

        private string _path;
        private string _totalKey;

        #endregion

        /// <summary>
        /// Path of the linked collection (optional)
        /// </summary>
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Reference to a total field
        /// </summary>
        public string TotalKey
        {
            get { return _totalKey; }
            set { _totalKey = value; }
        }

        /// <summary>
        /// When set, CreateBinding puts a DataLinkFormatTextConverter on the binding; when null or
        /// empty, the raw decimal value flows through.
        /// </summary>
        private string _formatText;
        /// <summary>
        /// Format to apply to datatotal value
        /// </summary>
        public string FormatText
        {
            get { return _formatText; }
            set { _formatText = value; }
        }
        
        /// <summary>
        /// Defaults to true. It is passed down to both the inner binding's TargetNullValue and the
        /// intermediate object, so a missing total shows as 0 rather than null.
        /// </summary>
        private bool _displayZeroWhenNull = true;
        ///<summary>
        /// Displays 0 when null
        ///</summary>
        public bool DisplayZeroWhenNull
        {
            get { return _displayZeroWhenNull; }
            set { _displayZeroWhenNull = value; }
        }
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public DataTotalLink()
            : base()
        {
        }

        /// <summary>
        /// Constructor with TotalKey
        /// </summary>
        /// <param name="totalKey">Value for the TotalKey property</param>
        public DataTotalLink(string totalKey)
            : this()
        {
            _totalKey = totalKey;
        }

        #region Créateurs des bindings

        /// <summary>
        /// Builds the binding for one target property, or returns null when the target handles the
        /// link itself or is of an unsupported kind. Both ProvideValue and
        /// DataTotalLinkOperations.SetBinding go through this method.
        /// </summary>
        internal Binding CreateBinding(DependencyObject target, DependencyProperty property, string path, IList<object> criterias = null)
        {
            IDataTotalManager dataTotalManager = target as IDataTotalManager;
            // A target that manages its own totals receives the link directly, but only when no
            // Path is given; with a Path, it falls through to the ordinary DataContext binding
            // below.
            if (dataTotalManager != null && string.IsNullOrEmpty(Path))
            {
                dataTotalManager.InitDataTotalLink(property, this);
            }
            else
            {
                // Only FrameworkElement or IWithDataContextDependencyObject targets are accepted,
                // because the binding path built below starts at the target's DataContext.
                bool isCorrect = false;
                if (target is FrameworkElement)
                    isCorrect = true;
                else if (target as IWithDataContextDependencyObject != null)
                    isCorrect = true;
                if (isCorrect)
                {
                    string propretyPath = path;
                    // With no path, the binding reads the DataTotal property of the DataContext.
                    if (string.IsNullOrEmpty(path))
                    {
                        propretyPath = "DataTotal";
                    }
                    // Relative paths are anchored on DataContext: an empty path becomes
                    // "DataContext.DataTotal", "Orders.DataTotal" becomes
                    // "DataContext.Orders.DataTotal", and "DataContext.DataTotal" is left
                    // unchanged.
                    if (!propretyPath.StartsWith("DataContext.", StringComparison.CurrentCulture))
                    {
                        propretyPath = "DataContext." + propretyPath;
                    }
                    // The binding's source is the target object itself, not its DataContext, which
                    // is why the path must begin with "DataContext.".
                    var binding = new BindingOnDataTotal(target, propretyPath, this, criterias);
                    if (!string.IsNullOrEmpty(FormatText))
                    {
                        binding.Converter = new DataLinkFormatTextConverter(new DataLinkFormatTextConverterParams(target, null, FormatText));
                    }
                    return binding;
                }
            }

            // Reached both when a total manager took over the link and when the target type is not
            // supported.
            return null;
        }

        #endregion

        /// <summary>
        /// Provides a binding between the provided value which depends on a listView total value
        /// </summary>
        /// <param name="serviceProvider">Context provider</param>
        /// <returns>Binding instance</returns>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
            // TotalKey is checked before anything else, so a link without a key fails even when
            // there is no service provider.
            if (string.IsNullOrEmpty(TotalKey))
                throw new InvalidOperationException("TotalKey has not been provided");
            if (serviceProvider is null) return null;
			IProvideValueTarget pvt = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            DependencyObject target = pvt.TargetObject as DependencyObject;
            DependencyProperty property = pvt.TargetProperty as DependencyProperty;
            // When the target object is not a DependencyObject, as happens inside templates, the
            // extension returns itself, following the usual WPF markup extension convention, so
            // that it can be evaluated again later on the real element.
            if (target is null) return this;
            Binding binding = CreateBinding(target, property, Path, null);
            // Returning binding.ProvideValue hands WPF a BindingExpression for the target instead
            // of the Binding object.
            return binding is null ? (object)null : binding.ProvideValue(serviceProvider);
        }
    }

    internal class BindingOnUIModule : Binding
    {
        internal BindingOnUIModule()
            : this((string)null)
        {
        }

        internal BindingOnUIModule(string path)
            : base(path)
        {
            // Exceptions thrown while the binding updates its source become validation errors
            // rather than propagating.
            ValidatesOnExceptions = true;
        }

        public XamlInfo XamlInfo
        {
            get;
            set;
        }

        internal IValueConverter UserConverter
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Two-stage binding. An inner binding carries the total object from the target's DataContext
    /// into a private intermediate object, and this outer binding reads that object's TotalValue.
    /// This lets the displayed value follow total-change notifications, which are not property
    /// changes of the DataContext.
    /// </summary>
    internal class BindingOnDataTotal: BindingOnUIModule
    {
        private readonly DataTotalIntermediateBindingObject _intermediateObject;

		internal BindingOnDataTotal(DependencyObject target, string path, DataTotalLink dataTotalLink, IList<object> criterias)
        {
            if (dataTotalLink == null)
            {
                throw new ArgumentNullException("dataTotalLink");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
			// OneWay is enough, because the total object is only read and never written back
			// through this binding.
			Binding bindingOnT = new Binding(path) { Source = target, Mode = BindingMode.OneWay };
            if (dataTotalLink.DisplayZeroWhenNull)
            {
				// A null total object becomes 0m. Since 0m is not a DataTotalBase,
				// SourceObjectPropertyChanged ignores it and no total gets attached.
				bindingOnT.TargetNullValue = 0m;
            }
            // The intermediate object keeps its own copy of the key, criteria and zero flag, so it
            // does not depend on the DataTotalLink after construction.
            _intermediateObject = new DataTotalIntermediateBindingObject(dataTotalLink.TotalKey, criterias, dataTotalLink.DisplayZeroWhenNull);

			// Setting this binding makes SourceObjectPropertyChanged run as soon as the
			// DataContext path resolves, and again each time it changes.
			BindingOperations.SetBinding(_intermediateObject, DataTotalIntermediateBindingObject.SourceObjectProperty, bindingOnT);

			// Binding avec la source
            Mode = BindingMode.OneWay;
            // The binding keeps the intermediate object in a readonly field and as its Source, so
            // the object lives as long as this binding does.
            Source = _intermediateObject;
            Path = new PropertyPath(DataTotalIntermediateBindingObject.TotalValueProperty);
        }

    }

    /// <summary>
    /// Bridges a DataTotalBase and the binding system: it registers as a total-change listener and
    /// copies the matching total into the TotalValue dependency property.
    /// </summary>
    internal sealed class DataTotalIntermediateBindingObject : System.Windows.DependencyObject, IDataTotalNotificationsListener
    {
        #region Declarations

		/// <summary>
		/// Receives the total object through the inner binding; its change callback is what
		/// attaches the listener.
		/// </summary>
		public static readonly DependencyProperty SourceObjectProperty = DependencyProperty.Register("SourceObject", typeof(object), typeof(DataTotalIntermediateBindingObject),
		new FrameworkPropertyMetadata(null, SourceObjectPropertyChanged));

        /// <summary>
        /// A nullable decimal with a null default. It stays null until an initialized total is
        /// attached, unless a notification arrives first.
        /// </summary>
        public static readonly DependencyProperty TotalValueProperty = DependencyProperty.Register("TotalValue", typeof(decimal?), typeof(DataTotalIntermediateBindingObject),
            new FrameworkPropertyMetadata(null));

        private readonly string _totalKey;
        private DataTotalBase _dataTotal;
        private readonly IList<object> _criterias;
		private readonly bool _displayZeroWhenNull;

        #endregion

        #region Properties

        private string TotalKey
        {
            get
            {
                return _totalKey;
            }
        }

        private DataTotalBase DataTotal
        {
            get
            {
                return _dataTotal;
            }
        }

        private IList<object> Criterias
        {
            get
            {
                return _criterias;
            }
        }

        public bool DisplayZeroWhenNull
        {
            get
            {
                return _displayZeroWhenNull;
            }
        }

		internal object SourceObject
		{
			get
			{
				return GetValue(SourceObjectProperty);
			}
			set
			{
				SetValue(SourceObjectProperty, value);
			}
		}

		/// <summary>
		/// Only DataTotalBase values are acted upon. Null or any other value leaves the current
		/// total and its listener registration as they are.
		/// </summary>
		private static void SourceObjectPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			DataTotalIntermediateBindingObject intermediateObject = sender as DataTotalIntermediateBindingObject;
			if (e.NewValue is DataTotalBase)
			{
				intermediateObject.SetDataTotal(e.NewValue as DataTotalBase);
				// SetDataTotal already refreshes when the total object changes; this call also
				// refreshes when the same total object is assigned again.
				intermediateObject.UpdateTotalValue();
			}
		}

		internal decimal? TotalValue
		{
			get
			{
				return (decimal?)GetValue(TotalValueProperty);
			}
			set
			{
				SetValue(TotalValueProperty, value);
			}
		}

		#endregion

        #region Constructors
        internal DataTotalIntermediateBindingObject(string totalKey, IList<object> criterias, bool displayZeroWhenNull)
        {
            _totalKey = totalKey;
            _criterias = criterias;
            _displayZeroWhenNull = displayZeroWhenNull;
        }
        #endregion

        /// <summary>
        /// Swaps the listened-to total. The listener is removed from the old total before the field
        /// changes, so one intermediate object never listens to two totals, and assigning the same
        /// instance again does nothing.
        /// </summary>
        private void SetDataTotal(DataTotalBase dataTotal)
        {
            if (dataTotal != _dataTotal)
            {
                if (_dataTotal != null)
                {
                    _dataTotal.RemoveTotalChangedListener(this);
                    _dataTotal = null;
                }

                if (dataTotal != null)
                {
                    _dataTotal = dataTotal;
                    _dataTotal.AddTotalChangedListener(this);
                    // An uninitialized total leaves TotalValue unchanged here; the value then
                    // arrives later through NotifyTotalChanged.
                    UpdateTotalValue();
                }
            }
        }

        /// <summary>
        /// Called by the total for every change. The new value comes from the event arguments
        /// instead of being read again through GetTotal.
        /// </summary>
        void IDataTotalNotificationsListener.NotifyTotalChanged(DataTotalBase sender, TotalChangedEventArgs args)
        {
            if (MustTakeTotalChangedInAccount(args))
            {
                SetTotalDefaultValueIfNeeded(args.NewValue as decimal?);
            }
        }
        
        /// <summary>
        /// A notification counts only when both the total name and the criteria match. A change to
        /// "Amount" for the group ["North", 3] is ignored by a listener keyed "Amount" with
        /// criteria ["North"].
        /// </summary>
        private bool MustTakeTotalChangedInAccount(TotalChangedEventArgs args)
        {
            return (args.TotalName.Equals(TotalKey) && CompareCriterias((IList<object>)args.Criterias));
        }
        /// <summary>
        /// Null matches only null. Otherwise the lists must have the same length and equal elements
        /// in the same order: ["North", 3] equals ["North", 3] but not [3, "North"].
        /// </summary>
        private bool CompareCriterias(IList<object> criterias)
        {
            if (Criterias == null && criterias == null)
                return true;
            else if (Criterias == null || criterias == null)
                return false;
            return Criterias.SequenceEqual(criterias);
        }

        private void UpdateTotalValue()
        {
            // No value is read until a total is attached and reports itself initialized.
            if (DataTotal != null && DataTotal.IsInitialized)
            {
                SetTotalValue();
            }            
        }

        private void SetTotalValue()
        {
            // Null criteria means the overall total; otherwise the total for the group the
            // criteria describe is read.
            if (Criterias == null)
            {
                SetTotalValueWithoutCriterias();
            }
            else
            {
                SetTotalValueWithCriterias();
            }
        }

        private void SetTotalValueWithoutCriterias()
        {
            var res = DataTotal.GetTotal(TotalKey);
            SetTotalDefaultValueIfNeeded(res);
        }
        private void SetTotalValueWithCriterias()
        {
            var res = DataTotal.GetTotal(TotalKey, Criterias.ToArray());
            SetTotalDefaultValueIfNeeded(res);
        }
        /// <summary>
        /// Every path that writes TotalValue goes through here, so DisplayZeroWhenNull is applied
        /// in one place.
        /// </summary>
        private void SetTotalDefaultValueIfNeeded(decimal? res)
        {
            if (NeedToDisplayZero(res))
            {
                res = 0;
            }
            TotalValue = res;
        }
        private bool NeedToDisplayZero(decimal? res)
        {
            // With DisplayZeroWhenNull false, a missing total stays null in TotalValue.
            return res == null && DisplayZeroWhenNull;
        }
    }

    /// <summary>
    /// Helper binding a dependency property to a DataTotalLink
    /// </summary>
    public static class DataTotalLinkOperations
    {
        /// <summary>
        /// Binds the property of the target to the total described by the link
        /// </summary>
        /// <param name="target">Target object</param>
        /// <param name="property">Target property</param>
        /// <param name="dataTotalLink">Link to the total</param>
        /// <returns>The binding expression, or null when no binding was created</returns>
        public static BindingExpressionBase SetBinding(DependencyObject target, DependencyProperty property, DataTotalLink dataTotalLink)
        {
            if (dataTotalLink == null)
            {
                throw new ArgumentNullException("dataTotalLink");
            }
            // The link's own Path is passed with no criteria, the same way ProvideValue calls it.
            Binding binding = dataTotalLink.CreateBinding(target, property, dataTotalLink.Path, null);
            if (binding != null)
            {
                // This returns the expression for the applied binding; null is returned below when
                // the target handled the link itself or is not supported.
                return BindingOperations.SetBinding(target, property, binding);
            }
            return null;
        }
    }

    /// <summary>
    /// Base class for Group E3 managing
    /// </summary>
    /// <typeparam name="T">Type of an E3 managed by its parent view</typeparam>
    public class GroupEntityViewBase<T> : EntityViewBase<T>, IGroupEntityView, IDataTotalParametersProvider
        where T : class
    {
        /// <summary>
        /// Name of the Criteria property
        /// </summary>
        public const string CriteriasPropertyName = "Criterias";
        /// <summary>
        /// Name of the GroupName property
        /// </summary>
        public const string GroupNamePropertyName = "GroupName";
        /// <summary>
        /// Name of the Items property
        /// </summary>
        public const string ItemsPropertyName = "Items";
        /// <summary>
        /// Name of the RecursiveItems property
        /// </summary>
        public const string RecursiveItemsPropertyName = "RecursiveItems";
        /// <summary>
        /// Name of the ItemsCount property
        /// </summary>
        public const string ItemsCountPropertyName = "ItemsCount";
        /// <summary>
        /// Name of the RecursiveItemsCount property
        /// </summary>
        public const string RecursiveItemsCountPropertyName = "RecursiveItemsCount";
        /// <summary>
        /// Name of the InternalCollection property
        /// </summary>
        protected const string InternalCollectionPropertyName = "InternalCollection";
        /// <summary>
        /// Name of the ConvertedGroupName property
        /// </summary>
        public const string ConvertedGroupNamePropertyName = "ConvertedGroupName";

        #region Private members

        /// <summary>
        /// Set by IGroupEntityView.Initialize; it supplies the owner, the totals and the
        /// group-modified events.
        /// </summary>
        private IListViewInternal _listView;
        private IList<object> _criterias;
        /// <summary>
        /// Held weakly, so this view does not keep the column alive; Column returns null once the
        /// column has been collected.
        /// </summary>
        private WeakReference _columnReference;
        private CollectionViewGroup _internalCollection;

        #endregion

        #region Protected methods

        /// <summary>
        /// Affects values to group properties and attach event corresponding to db modification
        /// /// </summary>
        /// <param name="listView">The parent listView</param>
        /// <param name="internalCollection">Associated collection view group</param>
        /// <param name="criterias">Criterias</param>
        /// <param name="entity">Object that represent the group</param>
        /// <param name="column"></param>
        void IGroupEntityView.Initialize(IListViewInternal listView, CollectionViewGroup internalCollection, IList<object> criterias, object entity, IConvertedValueColumn column)
        {
            // Re-initialization is allowed. Subscriptions are only changed when the list view or
            // collection group actually differs from the current one, and AfterInitialize runs
            // last so that overrides see every field already set.
            if (_listView != listView)
            {
                _listView = listView;
                if (_listView != null)
                {
                    _listView.ListViewGroupModified += new EventHandler<ListViewGroupModifiedEventArgs>(_listView_ListViewGroupModified);
                }

                // An existing owner is kept; otherwise the list view's owner is adopted along with
                // its owner property name, if it is an OwnedEditableObjectBase.
                if (Owner == null)
                {
                    var owner = ((IOwnedBindableObjectBase)_listView).Owner as OwnedEditableObjectBase;
                    if (owner != null)
                    {
                        SetOwner(owner);
                        SetOwnerPropertyName(((IOwnedBindableObjectBase)_listView).OwnerPropertyName);
                    }
                }
            }
            if (this._internalCollection != internalCollection)
            {
                // The handler has to be removed before _internalCollection is replaced, because
                // Items reads through the current collection group; done afterwards, it would
                // target the new group's items.
                if (this._internalCollection != null)
                {
                    ((INotifyCollectionChanged)Items).CollectionChanged -= new NotifyCollectionChangedEventHandler(GroupEntityViewBase_CollectionChanged);
                }
                this._internalCollection = internalCollection;
                RaisePropertyChanged(InternalCollectionPropertyName);
                RaisePropertyChanged(ItemsPropertyName);


                if (this._internalCollection != null)
                {
                    ((INotifyCollectionChanged)Items).CollectionChanged += new NotifyCollectionChangedEventHandler(GroupEntityViewBase_CollectionChanged);
                }
            }
            // Assigned directly without property-change notifications, unlike the protected
            // Criterias setter.
            _criterias = criterias;
            if (entity != null)
            {
                InitializeEntity(entity);
            }
            // Null clears the weak reference; the same column keeps the existing reference.
            Column = column;
            AfterInitialize();
        }

        /// <summary>
        /// Attaches the same handlers as Initialize, for views that were detached by UnLoad; the
        /// two are meant to be called as a pair.
        /// </summary>
        void IGroupEntityView.Load()
        {
            if (_listView != null)
            {
                _listView.ListViewGroupModified += _listView_ListViewGroupModified;
            }
            if (_internalCollection != null)
            {
                ((INotifyCollectionChanged)Items).CollectionChanged += GroupEntityViewBase_CollectionChanged;
            }
        }
        void IGroupEntityView.UnLoad()
        {
            if (_listView != null)
            {
                _listView.ListViewGroupModified -= _listView_ListViewGroupModified;
            }
            if (_internalCollection != null)
            {
                ((INotifyCollectionChanged)Items).CollectionChanged -= GroupEntityViewBase_CollectionChanged;
            }
        }

        /// <summary>
        /// Méthode appelée lors de l'initialisation de l'EntityView
        /// </summary>
        protected virtual void AfterInitialize()
        {
        }
        #endregion

        internal IListViewInternal InternalListView
        {
            get { return _listView; }
        }
        #region Public properties

        /// <summary>
        /// The label bound to the group
        /// </summary>
        public object GroupName
        {
            get
            {
                // The group's label is its last criterion: for criteria ["Europe", "France"] it is
                // "France". Null or empty criteria give null.
                if (_criterias != null
                    && _criterias.Count > 0)
                {
                    return _criterias[_criterias.Count - 1];
                }
                return null;
            }
        }

        /// <summary>
        /// Criterias corresponding to the group
        /// </summary>
        public IList<object> Criterias
        {
            get { return _criterias; }
            // Raises GroupName and ConvertedGroupName too, because both are derived from the
            // criteria.
            protected set
            {
                if (_criterias != value)
                {
                    _criterias = value;
                    RaisePropertyChanged(CriteriasPropertyName);
                    RaisePropertyChanged(GroupNamePropertyName);
                    RaisePropertyChanged(ConvertedGroupNamePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets total view associated with the group
        /// </summary>
        public DataTotalBase DataTotal
        {
            get
            {
                // Every group shares the list view's total object; the group's own values are
                // picked out of it by Criterias, as GetTotal does.
                if (InternalListView != null && InternalListView.HasDataTotal)
                {
                    return InternalListView.DataTotal;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets total view for selected items associated with the group
        /// </summary>
        public DataTotalBase DataTotalSelectedItems
        {
            get
            {
                if (InternalListView != null && InternalListView.HasDataTotalSelectedItems)
                {
                    return InternalListView.DataTotalSelectedItems;
                }
                return null;
            }
        }


        /// <summary>
        /// Gets all direct children of the group
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyObservableCollection<object> Items
        {
            get
            {
                if (InternalCollection != null)
                {
                    return InternalCollection.Items;
                }
                return null;
            }

        }

        /// <summary>
        /// Gets the linked groupViewCollection
        /// </summary>
        public CollectionViewGroup InternalCollection
        {
            get
            {
                return _internalCollection;
            }
        }

        /// <summary>
        /// Get all subchildren more precisely all the last level of the inner collection
        /// </summary>
        public RecursiveGroupEnumerator RecursiveItems
        {
            get
            {
                // A new enumerator is built on each read, so every consumer starts from the first
                // item.
                return new RecursiveGroupEnumerator(InternalCollection);
            }
        }

        /// <summary>
        /// Gets all subchildren count more precisely all the last level of the inner collection measure
        /// </summary>
        public int RecursiveItemsCount
        {
            get
            {
                if (InternalCollection != null)
                {
                    // ItemCount counts the leaf items of all nested subgroups; a group holding 2
                    // subgroups of 3 items each gives 6 here but 2 for ItemsCount.
                    return InternalCollection.ItemCount;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the measure of the items
        /// </summary>
        public int ItemsCount
        {
            get
            {
                if (InternalCollection != null)
                {
                    // Counts only direct children, which for a non-bottom group are its subgroups.
                    return InternalCollection.Items.Count;
                }
                return 0;
            }
        }

        internal IConvertedValueColumn Column
        {
            get
            {
                if (_columnReference != null)
                    return _columnReference.Target as IConvertedValueColumn;
                return null;
            }
            private set
            {
                if (value == null)
                {
                    _columnReference = null;
                }
                else if(_columnReference == null || _columnReference.Target != value)
                {
                    // A new weak reference is made only when the column differs from the one
                    // already tracked.
                    _columnReference = new WeakReference(value);
                }
            }
        }

        /// <summary>
        /// Gets converted name of the group
        /// </summary>
        public string ConvertedGroupName
        {
            get
            {
                // The label is computed on each read from the collection group and the column,
                // using the current UI culture.
                return GroupNameHelper.GetGroupLabel(InternalCollection, Column, System.Globalization.CultureInfo.CurrentUICulture);
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Any change to the direct children may alter every item-related property, so all four are
        /// raised together.
        /// </summary>
        private void GroupEntityViewBase_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(ItemsPropertyName);
            RaisePropertyChanged(ItemsCountPropertyName);
            RaisePropertyChanged(RecursiveItemsPropertyName);
            RaisePropertyChanged(RecursiveItemsCountPropertyName);
        }
        private void _listView_ListViewGroupModified(object sender, ListViewGroupModifiedEventArgs e)
        {
            // The list view raises this event for all its groups; only the event aimed at this
            // group's collection is handled.
            if (e.CollectionViewGroup == InternalCollection)
            {
                switch (e.Action)
                {
                    case ListViewGroupAction.ItemModified:
                        // Items holds data items only in a bottom-level group; higher groups hold
                        // subgroups, so for them only RecursiveItems is refreshed.
                        if (InternalCollection.IsBottomLevel)
                        {
                            RaisePropertyChanged(ItemsPropertyName);
                        }
                        RaisePropertyChanged(RecursiveItemsPropertyName);
                        break;
                    case ListViewGroupAction.TotalModified:
                        // Both this view and its owner are told about the changed total path, e.g.
                        // key "Amount" gives "DataTotalSelectedItems.Amount" or
                        // "DataTotal.Amount".
                        if (e.ForSelectedItems)
                        {
                            this.RaiseDependOnProperties(DataTotalSelectedItems, DataTotalSelectedItems, "DataTotalSelectedItems." + e.TotalKey);
                            if (Owner != null)
                            {
                                Owner.RaiseDependOnProperties(DataTotalSelectedItems, DataTotalSelectedItems, "DataTotalSelectedItems." + e.TotalKey);
                            }
                        }
                        else
                        {
                            this.RaiseDependOnProperties(DataTotal, DataTotal, "DataTotal." + e.TotalKey);
                            if (Owner != null)
                            {
                                Owner.RaiseDependOnProperties(DataTotal, DataTotal, "DataTotal." + e.TotalKey);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Gets Total
        /// </summary>
        /// <param name="key">Key of the total</param>
        /// <returns>Value of the total</returns>
        protected decimal? GetTotal(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException("key");
            // Returns 0, not null, when the list view has no total. A total that exists can still
            // return null for the key.
            if(DataTotal != null)
                return DataTotal.GetTotal(key, (IEnumerable<object>)Criterias);
            else
                return 0;
        }
        #endregion

        IList<object> IDataTotalParametersProvider.DataTotalCriterias
        {
            get { return Criterias; }
        }

        string IDataTotalParametersProvider.DataTotalPath
        {
            // Points total lookups at this class's DataTotal property, the same name CreateBinding
            // uses when no path is given.
            get { return "DataTotal"; }
        }
    }

    /// <summary>
    /// Class used to instanciate a sample type of E3
    /// </summary>
    public sealed class EmptyEntity
    {
    }

    /// <summary>
    /// Abstract class for GroupViews which have no entity
    /// </summary>
    public abstract class GroupEntityViewBase : GroupEntityViewBase<EmptyEntity>
    {
    }

    /// <summary>
    /// Class used to instanciate a sample object derivating GroupEntityViewBase<EmptyEntity>
    /// </summary>
    internal class EmptyGroupEntityViewBase : GroupEntityViewBase<EmptyEntity>
    {
    }

    /// <summary>
    /// GroupEntityViewBase corresponding to the root
    /// Which means this is the top level of every group
    /// </summary>
    /// <typeparam name="TGV">Root GroupItem</typeparam>
    public class RootGroupEntityViewBase<TGV> : GroupEntityViewBase<EmptyEntity>
    {
        /// <summary>
        /// Name of the GroupItem property
        /// </summary>
        public const string GroupItemPropertyName = "GroupItem";
        #region Private members
        private TGV _groupItem;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public RootGroupEntityViewBase()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="groupItem">GroupItem value</param>
        public RootGroupEntityViewBase(TGV groupItem)
        {
            _groupItem = groupItem;
        }

        #region Public Properties


        /// <summary>
        /// Get the value of the top level Group 
        /// </summary>
        public TGV GroupItem
        {
            get
            {
                return _groupItem;
            }
            set
            {
                // PropertyChanged is raised on every set, even when the value stays the same.
                _groupItem = value;
                RaisePropertyChanged(GroupItemPropertyName);
            }
        }
        #endregion
    }

    /// <summary>
    /// Recursive group enumerator
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
    public class RecursiveGroupEnumerator : System.Collections.IEnumerator, System.Collections.IEnumerable
    {
        #region Private members
        /// <summary>
        /// Holds the last item returned by MoveNext; it is null before the first call and after
        /// Reset.
        /// </summary>
        private object _current;
        private CollectionViewGroup _viewGroup;
        /// <summary>
        /// One enumerator per nesting level. The top of the stack is the deepest level currently
        /// being walked, and null means not started yet.
        /// </summary>
        private Stack<System.Collections.IEnumerator> _enumerators;
        #endregion

        /// <summary>
        /// A null group is accepted and enumerates as empty.
        /// </summary>
        internal RecursiveGroupEnumerator(CollectionViewGroup viewGroup)
        {
            _current = null;
            _enumerators = null;
            _viewGroup = viewGroup;
        }

        #region Implementation IEnumerator members
        /// <summary>
        /// Gets current element
        /// </summary>
        public object Current
        {
            get
            {
                return _current;
            }
        }

        /// <summary>
        /// Gotoes next element
        /// </summary>
        /// <returns>false if there is no next</returns>
        public bool MoveNext()
        {
            // The stack is built lazily on the first call after construction or Reset.
            if (_enumerators is null)
            {
                _enumerators = new Stack<System.Collections.IEnumerator>();
                // The empty stack stays in place, so later calls return false through the Count
                // check below.
                if (_viewGroup is null)
                {
                    return false;
                }
                _enumerators.Push(_viewGroup.Items.GetEnumerator());


                // For a non-bottom root, the enumerator descends to the first bottom-level group
                // before any item is read.
                if (!_viewGroup.IsBottomLevel)
                {
                    GoToNextLastLevel();
                }
            }
            if (_enumerators.Count == 0)
            {
                return false;
            }
            // Stack<T> enumerates from the most recently pushed element, so First() returns the
            // top of the stack, the deepest active level.
            System.Collections.IEnumerator currentEnumerator = _enumerators.First();
            if (currentEnumerator.MoveNext())
            {
                _current = currentEnumerator.Current;
                return true;
            }
            else
            {
                // When a level is exhausted it is popped, the parent advances to its next
                // subgroup, and the call repeats. Root with G1 [a, b] and G2 [c] yields a, b, then
                // pops G1, pushes G2, yields c, and then returns false once the stack is empty.
                _enumerators.Pop();
                GoToNextLastLevel();
                return MoveNext();
            }
        }

        /// <summary>
        /// Advances the enumerator on top of the stack and, when the new element is a group, pushes
        /// that group's enumerator and descends until a bottom-level group is reached. An exhausted
        /// level is popped and its parent advanced instead.
        /// </summary>
        private void GoToNextLastLevel()
        {
            if (_enumerators.Count == 0)
            {
                return;
            }
            System.Collections.IEnumerator currentEnumerator = _enumerators.First();
            if (currentEnumerator.MoveNext())
            {
                // A null element or an element that is not a group pushes nothing. The top
                // enumerator stays at this level, and MoveNext continues from the element after
                // it.
                if (currentEnumerator.Current != null)
                {
                    CollectionViewGroup viewGroup = currentEnumerator.Current as CollectionViewGroup;
                    if (viewGroup != null)
                    {
                        System.Collections.IEnumerator enumerator = viewGroup.Items.GetEnumerator();
                        _enumerators.Push(enumerator);

                        if (!viewGroup.IsBottomLevel)
                        {
                            GoToNextLastLevel();
                        }
                    }
                }
            }
            else
            {
                // Popping and recursing lets empty subgroups be skipped: their enumerator fails at
                // once and the search moves on to the next sibling.
                _enumerators.Pop();
                GoToNextLastLevel();
            }
        }

        // Reinitialize the recursive enumerator
        public void Reset()
        {
            // Clearing the stack makes the next MoveNext rebuild the walk from the root.
            _current = null;
            _enumerators = null;
        }
        #endregion

        /// <summary>
        /// Gets enumerator
        /// </summary>
        /// <returns>Enumerator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The object is its own enumerator, so enumerating it twice shares position; a second
            // pass needs Reset or a fresh RecursiveItems read.
            return this;
        }
    }
}
