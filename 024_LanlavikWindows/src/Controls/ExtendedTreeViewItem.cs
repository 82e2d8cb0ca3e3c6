namespace Lanlavik.Windows.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using Lanlavik.Data;
    using Lanlavik.Rights;
    using Lanlavik.Windows.Controls.Internal;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Media;
    using Lanlavik.Windows.Rights;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Threading;

    /// <summary>
    /// Représente un item contenant dans un contrôle ExtendedTreeView et pouvant contenir des sous-items.
    /// </summary>
    public class ExtendedTreeViewItem : TreeViewItem, IComponentFunction, INotifyPropertyChanged, IItemContainerSubItemsLoadable
    {
        #region Private Fields

        /// <summary>
        /// Représente un booléen indiquant si l'item actuel est en cours de recyclage.
        /// </summary>
        private bool _isRecycling;

        /// <summary>
        /// Représente le presenter pour le header en cours.
        /// </summary>
        private ExtendedTreeViewItemHeaderPresenter _headerPresenter;

        /// <summary>
        /// Représente un booléen indiquant si la validation de l'item est en cours.
        /// </summary>
        private bool _isTreeViewItemValidating;

        /// <summary>
        /// Représente le propriété de dépendance indiquant si l'item a un item.
        /// </summary>
        public static readonly DependencyProperty HasChildProperty = DependencyProperty.Register("HasChild", typeof(bool), typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Représente la propriété de dépendance indiquant si l'item doit être chargé lorsqu'il doit être visible.
        /// </summary>
        internal static readonly DependencyProperty LoadOnVisibleProperty = DependencyProperty.Register("LoadOnVisible", typeof(bool), typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(false, LoadOnVisibleChanged));

        /// <summary>
        /// Représente la propriété de dépendance indiquant si l'item est lecture seule.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(true, OnIsReadOnlyChanged, OnCoerceIsReadOnly));

        /// <summary>
        /// Représente un booléen indiquant si l'item est lecture seule.
        /// </summary>
        private bool _isReadOnlyLocal;

        /// <summary>
        /// Gère les abonnements des observateurs aux changements d'état de la propriété IsExpanded.
        /// </summary>
        private EventHandler<EventArgs> observersIsExpandedChanged = null;

        #endregion Private Fields

        #region Public Fields

        /// <summary>
        /// Représente le propriété de dépendance indiquant la fonction de l'item.
        /// </summary>
        public static readonly DependencyProperty FunctionProperty = DependencyProperty.Register("Function", typeof(string), typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(OnFunctionChanged));

        /// <summary>
        /// Représente la propriété de dépendance indiquant le type de droit de surcharge à utiliser.
        /// </summary>
        public static readonly DependencyProperty OverrideRightTypeProperty = DependencyProperty.Register("OverrideRightType", typeof(RightType), typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(RightType.FullAccess, OnOverrideRightTypeChanged));

        #endregion Public Fields

        #region Static Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe ExtendedTreeViewItem.
        /// </summary>
        static ExtendedTreeViewItem()
        {
            // IsExpanded binds two-way by default on this type and goes through
            // OnIsExpandedChanged, which records the expanded state in the parent tree view.
            FrameworkPropertyMetadata isExpandedPropertyMetadata = new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsExpandedChanged);
            TreeViewItem.IsExpandedProperty.OverrideMetadata(typeof(ExtendedTreeViewItem), isExpandedPropertyMetadata);
            TreeViewItem.IsSelectedProperty.OverrideMetadata(typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(OnIsSelectedChanged));
            // Items whose function has no right are collapsed by default.
            FunctionManager.DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(ExtendedTreeViewItem), new FrameworkPropertyMetadata(Visibility.Collapsed));
        }

        #endregion Static Constructors

        #region Public Constructors

        /// <summary>
        /// Initialise la nouvelle instance de la classe ExtendedTreeViewItem.
        /// </summary>
        public ExtendedTreeViewItem()
        {
            BindingBehaviorFactory.AttachBehavior(this);

            // Virtualization cleanup of this container is forwarded to the parent tree view.
            VirtualizingStackPanel.AddCleanUpVirtualizedItemHandler(this, new CleanUpVirtualizedItemEventHandler(this.CleanUpVirtualizedItemEventHandler));

            this.RequestBringIntoView += new RequestBringIntoViewEventHandler(ExtendedTreeViewItem_RequestBringIntoView);

            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.FrameworkElement_DataContextChanged);
        }

        void ExtendedTreeViewItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Before the item is scrolled into view, the tree view's current horizontal offset is
            // stored and the reset flag is raised.
            if (this.ParentTreeView != null)
                if (this.ParentTreeView.InternalScrollViewer != null)
                {
                    this.ParentTreeView.TreeViewResetHorizScroll = true;
                    this.ParentTreeView.TreeViewHorizScrollPos = this.ParentTreeView.InternalScrollViewer.HorizontalOffset;
                }
        }

        private void FrameworkElement_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A recycled container gets a new data context. The type name check skips NamedObject,
            // the placeholder WPF assigns to disconnected containers. _isRecycling stays true
            // until the callback runs, so OnIsExpandedChanged does not record the restored value
            // back into the tree view. The restore is queued at Render priority, after the
            // container's pending data binding work.
            if (e.NewValue != null && !e.NewValue.GetType().Name.Equals("NamedObject") && this.ParentTreeView != null)
            {
                this._isRecycling = true;
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        this.IsExpanded = this.ParentTreeView.IsItemExpanded(this);
                        this._isRecycling = false;
                    }), DispatcherPriority.Render);
            }
        }

        private static void OnIsSelectedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedTreeViewItem item = sender as ExtendedTreeViewItem;
            ExtendedTreeView tvw = item.ParentTreeView;

            // If we are syncronizing with CurrentItem, update the current item.
            if (tvw.IsSynchronizeWithCurrentItem && object.Equals(item.Header, tvw.SelectedItem))
            {
                ExtendedTreeViewItem parent = item.ParentTreeViewItem;
                if (parent != null)
                {
                    if (!object.Equals(parent.Items.CurrentItem, item.Header))
                        parent.Items.MoveCurrentTo(item.Header);
                }
            }
        }

        #endregion Public Constructors

        #region Private Properties
        /// <summary>
        /// Gets l'ExtendedTreeViewItemHeaderPresenter affiché par cet item.
        /// </summary>
        private ExtendedTreeViewItemHeaderPresenter HeaderPresenter
        {
            get
            {
                // The presenter comes from the template, so it stays null until the template is
                // applied. The visual tree search is repeated on each read until it is found, then
                // cached.
                if (this._headerPresenter == null)
                {
                    this._headerPresenter = ExtendedVisualTreeHelper.GetChildByType(typeof(ExtendedTreeViewItemHeaderPresenter), this) as ExtendedTreeViewItemHeaderPresenter;
                }

                return this._headerPresenter;
            }
        }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Gère l'évènement lorsque un item doit être enlever.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Information associées à l'évènement.</param>
        private void CleanUpVirtualizedItemEventHandler(object sender, CleanUpVirtualizedItemEventArgs e)
        {
            this.ParentTreeView.CleanUpVirtualizedItemEventHandler(sender, e);
        }

        /// <summary>
        /// Retourne une nouvelle instance de la classe ExtendedTreeViewItem.
        /// </summary>
        /// <returns>
        /// Element utilisé pour afficher l'élément spécifié.
        /// </returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every child container must know its tree view and parent item, because expansion,
            // validation and state recording all go through ParentTreeView.
            ExtendedTreeViewItem childItem = new ExtendedTreeViewItem()
            {
                ParentTreeView = this.ParentTreeView,
                ParentTreeViewItem = this
            };

            return childItem;
        }

        /// <summary>
        /// Determine si l'item est son propre conteneur.
        /// </summary>
        /// <param name="item">Item dont on doit déterminer la relation avec le conteneur.</param>
        /// <returns>True si l'objet spécifié est son propre container sinon False.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            ExtendedTreeViewItem itemCastedTovalidate = item as ExtendedTreeViewItem;
            if (itemCastedTovalidate == null)
            {
                return false;
            }

            // Items that are already ExtendedTreeViewItem get the same tree and parent links as
            // generated containers.
            itemCastedTovalidate.ParentTreeView = this.ParentTreeView;
            itemCastedTovalidate.ParentTreeViewItem = this;

            return true;
        }

        /// <summary>
        /// Valide l'item sélectionné précédemment lorsque cet item reçoit le focus clavier.
        /// </summary>
        /// <param name="e">Information relatif à l'événement.</param>
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            ExtendedTreeViewItem previousItem = null;

            // Validation only runs when focus is moving to this item's own header presenter.
            ExtendedTreeViewItemHeaderPresenter previousHeaderPresenter = e.NewFocus as ExtendedTreeViewItemHeaderPresenter;
            if (previousHeaderPresenter != null)
            {
                previousItem = previousHeaderPresenter.ExtendedTreeViewItem;
            }

            // _isTreeViewItemValidating blocks re-entry while UpdateSource or EndEdit may move
            // focus again.
            if (previousItem != null && !this._isTreeViewItemValidating && previousItem.Equals(this) && !e.Handled)
            {
                this._isTreeViewItemValidating = true;

                try
                {
                    object oldSelectedItem = previousItem.ParentTreeView.SelectedItem;
                    // A header presenter without a DataContext is treated as an error, not
                    // skipped.
                    if (previousHeaderPresenter.DataContext == null)
                    {
                        throw new NullReferenceException("ExtendedTreeViewItemHeaderPresenter DataContext should not be null !");
                    }

                    // There is nothing to validate when nothing is selected or when the header
                    // already shows the selected item.
                    if (oldSelectedItem != null
                        && !previousHeaderPresenter.DataContext.Equals(oldSelectedItem))
                    {
                        // If the focused element's value cannot be pushed to its source, focus
                        // stays where it is.
                        if (!BindingHelper.UpdateSourceFromFocusedElement())
                        {
                            e.Handled = true;
                            return;
                        }
                        // Only an object still being edited is ended. If its owning list's view
                        // refuses to change its current item, the focus change is cancelled before
                        // EndEdit is tried.
                        OwnedEditableObjectBase objToEndEdit = oldSelectedItem as OwnedEditableObjectBase;
                        if (objToEndEdit != null && objToEndEdit.IsEditing)
                        {
                            IListViewInternal listToChange = objToEndEdit.Owner as IListViewInternal;
                            if (listToChange != null)
                            {
                                System.Windows.Data.CollectionView colView = listToChange.InnerListCollectionView;

                                if (colView != null && !CollectionViewHelper.OKToChangeCurrent(colView))
                                {
                                    e.Handled = true;
                                    return;
                                }
                            }
                            try
                            {
                                objToEndEdit.EndEdit();
                            }
                            catch (ValidationViewException)
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    // Runs on every early return and on exceptions, so the guard is never left
                    // set.
                    this._isTreeViewItemValidating = false;
                }
            }
        }

        /// <summary>
        /// Appelée quand une touche du clavier est pressé.
        /// </summary>
        /// <param name="e">Information relatif à l'événement.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Up || e.Key == Key.Down)
            {
                // The base class may mark Up and Down as handled. Clearing the flag lets ancestors
                // still receive these keys.
                e.Handled = false;
            }
        }

        /// <summary>
        /// Permet de savoir si la propriété IsExpanded est valide.
        /// </summary>
        /// <param name="newValue">Nouvelle valeur à tester.</param>
        /// <returns>False si la valeur est valide sinon true.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Reviewed")]
        private bool CancelIsExpanded(bool newValue)
        {
            // Returns true when a listener on the tree view vetoes the change. Without a parent
            // tree view nothing can cancel.
            ExtendedTreeView tv = this.ParentTreeView;
            bool cancel = false;
            if (tv != null)
            {
                PropertyChangingEventArgs e = new PropertyChangingEventArgs()
                {
                    Source = this,
                    ProposedValue = newValue,
                    Cancel = false
                };

                tv.RaiseIsExpandedChanging(e);
                cancel = e.Cancel;
            }
            return cancel;
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Gets or sets un booléen indiquant si l'item a un item.
        /// </summary>
        public bool HasChild
        {
            get
            {
                return (bool)this.GetValue(HasChildProperty);
            }

            set
            {
                this.SetValue(HasChildProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets un booléen indiquant si l'item est déplié, le changement pouvant être annulé.
        /// </summary>
        public bool CancelableIsExpanded
        {
            get
            {
                return this.IsExpanded;
            }

            set
            {
                // Setting the current value does nothing. Otherwise, even when the change is
                // vetoed, PropertyChanged is raised later at DataBind priority. A two-way binding
                // that pushed the rejected value then reads back the real IsExpanded, and function
                // rights are re-evaluated.
                if (this.IsExpanded != value)
                {
                    if (!this.CancelIsExpanded(value))
                    {
                        this.IsExpanded = value;
                    }

                    System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                        new Action(() =>
                    {
                        this.RaisePropertyChanged("CancelableIsExpanded");
                        FunctionManager.RaiseFunctionChange(this);
                    }), DispatcherPriority.DataBind);
                }
            }
        }

        /// <summary>
        /// Gets or sets un booléen indiquant si l'item doit être chargé lorsqu'il doit être visible.
        /// </summary>
        internal bool LoadOnVisible
        {
            get
            {
                return (bool)this.GetValue(LoadOnVisibleProperty);
            }

            set
            {
                this.SetValue(LoadOnVisibleProperty, value);
            }
        }

        /// <summary>
        /// Appelée lorsque la valeur de la propriété LoadOnVisible change.
        /// </summary>
        /// <param name="sender">Source envoyant l'évènement.</param>
        /// <param name="e">Information relatif à l'événement.</param>
        private static void LoadOnVisibleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only true is propagated. Setting LoadOnVisible back to false leaves the behavior's
            // values as they were.
            if ((bool)e.NewValue)
            {
                ExtendedTreeViewItem item = (ExtendedTreeViewItem)sender;
                item.SetValue(FrameworkElementBindingBehavior.LoadOnVisibleProperty, e.NewValue);
                // ItemsSource is named as the property the binding behavior loads once the item
                // becomes visible.
                item.SetValue(FrameworkElementBindingBehavior.DependencyPropertyBindedProperty, ItemsControl.ItemsSourceProperty);
            }
        }

        /// <summary>
        /// Gets or sets un booléen indiquant si l'item est lecture seule.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)this.GetValue(IsReadOnlyProperty);
            }

            set
            {
                this.SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets un booléen indiquant si l'item est lecture seule en locale.
        /// </summary>
        private bool IsReadOnlyLocal
        {
            get
            {
                return this._isReadOnlyLocal;
            }

            set
            {
                // Re-coercion is needed because OnCoerceIsReadOnly reads this field.
                this._isReadOnlyLocal = value;
                this.CoerceValue(IsReadOnlyProperty);
            }
        }

        /// <summary>
        /// Gets or sets l'ExtendedTreeView parente.
        /// </summary>
        internal ExtendedTreeView ParentTreeView { get; set; }

        /// <summary>
        /// Gets or sets le ExtendedTreeViewItem parent.
        /// </summary>
        internal ExtendedTreeViewItem ParentTreeViewItem { get; set; }

        #endregion Public Properties

        #region Public Events

        /// <summary> Véfifie si on peut changer l'état de la propriété IsExpanded.
        /// </summary>
        public event EventHandler<EventArgs> IsExpandedChanged
        {
            add
            {
                // Lock-free subscription: the combined delegate is written only if the field still
                // holds the value it was built from; otherwise the loop retries.
                EventHandler<EventArgs> oldEventHandler = this.observersIsExpandedChanged;
                EventHandler<EventArgs> newEventHandler;
                do
                {
                    newEventHandler = oldEventHandler;
                    EventHandler<EventArgs> temp = (EventHandler<EventArgs>)Delegate.Combine(newEventHandler, value);
                    oldEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.observersIsExpandedChanged, temp, newEventHandler);
                }
                while (oldEventHandler != newEventHandler);
            }

            remove
            {
                // Same retry loop as add, using Delegate.Remove.
                EventHandler<EventArgs> oldEventHandler = this.observersIsExpandedChanged;
                EventHandler<EventArgs> newEventHandler;
                do
                {
                    newEventHandler = oldEventHandler;
                    EventHandler<EventArgs> temp = (EventHandler<EventArgs>)Delegate.Remove(newEventHandler, value);
                    oldEventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.observersIsExpandedChanged, temp, newEventHandler);
                }
                while (oldEventHandler != newEventHandler);
            }
        }

        #endregion Public Events

        #region Private Methods

        /// <summary>
        /// Appelée lorsque la valeur de la propriété IsExpanded change.
        /// </summary>
        /// <param name="sender">Source envoyant l'évènement.</param>
        /// <param name="e">Information relatif à l'événement.</param>
        private static void OnIsExpandedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedTreeViewItem treeViewItemChanged = (ExtendedTreeViewItem)sender;
            // State is recorded only when the item belongs to a tree view, is not being restored
            // or bulk expanded, is not a disconnected placeholder, and has a visual parent. The
            // binding update, observers and CancelableIsExpanded notification below run in every
            // case.
            if (treeViewItemChanged.ParentTreeView != null)
            {
                if (!treeViewItemChanged._isRecycling && !treeViewItemChanged.DataContext.GetType().Name.Equals("NamedObject"))
                    if (VisualTreeHelper.GetParent(treeViewItemChanged) != null)
                    {
                        treeViewItemChanged.ParentTreeView.RegisterItemExpandedState(treeViewItemChanged.DataContext, (bool)e.NewValue);
                    }
            }

            // Pushes the new value to the bound source immediately.
            System.Windows.Data.BindingExpression binding = System.Windows.Data.BindingOperations.GetBindingExpression(sender, TreeViewItem.IsExpandedProperty);
            if (binding != null)
            {
                binding.UpdateSource();
            }

            // The handler is read into a local so a concurrent remove cannot null it between the
            // check and the call.
            EventHandler<EventArgs> handler = treeViewItemChanged.observersIsExpandedChanged;
            if (handler != null)
            {
                handler(treeViewItemChanged, new System.EventArgs());
            }
            treeViewItemChanged.RaisePropertyChanged("CancelableIsExpanded");
        }

        /// <summary>
        /// Appelée lorsque la valeur de la propriété IsReadOnly change.
        /// </summary>
        /// <param name="sender">Source envoyant l'évènement.</param>
        /// <param name="e">Information relatif à l'événement.</param>
        private static void OnIsReadOnlyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedTreeViewItem thisItem = sender as ExtendedTreeViewItem;
            // A change is pushed down only to child containers that already exist. Children
            // generated later coerce during preparation. Each child's own change handler continues
            // further down.
            if (thisItem.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                foreach (object itemItemOfSubItem in thisItem.Items)
                {
                    DependencyObject itemOfSubItem = thisItem.ItemContainerGenerator.ContainerFromItem(itemItemOfSubItem);
                    if (itemOfSubItem != null)
                    {
                        itemOfSubItem.CoerceValue(IsReadOnlyProperty);
                    }
                }
            }
        }

        /// <summary>
        /// Appelée lorsque la valeur de la propriété IsReadOnly doit être transformé.
        /// </summary>
        /// <param name="sender">Source envoyant l'évènement.</param>
        /// <param name="obj">Valeur de la propriété IsReadOnly.</param>
        /// <returns>True si l'item doit être lecture seule sinon False.</returns>
        private static object OnCoerceIsReadOnly(DependencyObject sender, object obj)
        {
            ExtendedTreeViewItem thisItem = sender as ExtendedTreeViewItem;

            // Restricted rights or a read-only parent item force read-only. Otherwise the base
            // value stands, and it defaults to true, so an item with no explicit value is read-only.
            if (thisItem.IsReadOnlyLocal || (thisItem.ParentTreeViewItem != null && thisItem.ParentTreeViewItem.IsReadOnly))
            {
                return true;
            }
            else
            {
                return obj;
            }
        }

        /// <summary>
        /// Prépare le ExtendedTreeViewItem spécifié pour l'affichage d'un objet.
        /// </summary>
        /// <param name="element">Element à préparer pour qu'il puisse afficher l'objet spécifié.</param>
        /// <param name="item">Objet à afficher.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            ExtendedTreeViewItem itemCastToPrepare = element as ExtendedTreeViewItem;

            // Base preparation runs first. The child then re-coerces IsReadOnly and refreshes its
            // function rights.
            base.PrepareContainerForItemOverride(itemCastToPrepare, item);

            //Internal preparation
            itemCastToPrepare.PrepareContainerForItemOverride(item);
        }

        /// <summary>
        /// Prépare le ExtendedTreeViewItem pour l'affichage d'un objet.
        /// </summary>
        /// <param name="item">Objet à préparer.</param>
        internal void PrepareContainerForItemOverride(object item)
        {
            this.CoerceValue(IsReadOnlyProperty);
            FunctionManager.RaiseFunctionChange(this);
        }

        /// <summary>
        /// Appelée lorsque la propriété Function change.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Information associées à l'évènement.</param>
        private static void OnFunctionChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FunctionManager.SetFunction(sender as ExtendedTreeViewItem, e.NewValue as string);
        }

        /// <summary>
        /// Appelée lorsque la propriété OverrideRightType change.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Information associées à l'évènement.</param>
        private static void OnOverrideRightTypeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FunctionManager.SetOverrideRightType(sender as ExtendedTreeViewItem, (RightType)e.NewValue);
        }

        #endregion Private Methods

        #region IComponentFunction Members

        /// <summary>
        /// Met l'objet à son état normal.
        /// </summary>
        public void SetDefaultState()
        {
        }

        /// <summary>
        /// Appelée lorsque la visibilité de l'item doit être mis à jour.
        /// </summary>
        /// <param name="rightType">Type de droit accordé à la fonction.</param>
        public void UpdatedVisualRights(RightType rightType)
        {
            // Any right short of FullAccess makes the item read-only.
            this.IsReadOnlyLocal = (rightType != RightType.FullAccess);
        }

        #endregion IComponentFunction Members

        /// <summary>
        /// Charge tous les sous-items.
        /// </summary>
        /// <param name="isAsync">Indique si le chargement doit etre asynchrone</param>
        /// <param name="isExpanded">Valeur indiquant si les items doivent être affichés ou non. Si null alors la valeur sera prise dans la propriété IsEspanded de l'item courant.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        private void LoadSubItemsBase(bool isAsync, bool? isExpanded)
        {
            var operation = new Action(() =>
                {
                    // Setting IsExpanded to true forces the children to load. It is then set to
                    // the requested value, or back to the previous one when null. Example: a
                    // collapsed item with null goes false, true, false; the children are loaded
                    // and the item ends collapsed. Both transitions pass through
                    // OnIsExpandedChanged.
                    bool currentTreeViewItemExpanded = this.IsExpanded;
                    this.IsExpanded = true;

                    if (isExpanded.HasValue)
                    {
                        this.IsExpanded = isExpanded.Value;
                    }
                    else
                    {
                        this.IsExpanded = currentTreeViewItemExpanded;
                    }
                });

            // The asynchronous path runs at Loaded priority. The synchronous path needs a non-null
            // ParentTreeView.
            if (isAsync)
                Dispatcher.BeginInvoke(operation, System.Windows.Threading.DispatcherPriority.Loaded);
            else
            {
                if (ParentTreeView.CanSubItemOpenItselfSyncronously())
                {
                    operation();
                    // An empty Invoke at Input priority first drains queued work of higher
                    // priority, such as layout and data binding, so containers exist when this
                    // returns.
                    Dispatcher.Invoke(new Action(() => { }), System.Windows.Threading.DispatcherPriority.Input);
                }
                else
                {
                    Dispatcher.BeginInvoke(operation, System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }
        }

        /// <summary>
        /// Charge tous les sous-items de manière synchrone.
        /// </summary>
        internal void LoadSubItems()
        {
            // Passes the current state, so the item's expansion is the same after loading.
            this.LoadSubItems(this.IsExpanded);
        }

        /// <summary>
        /// Charge tous les sous-items de manière synchrone.
        /// </summary>
        /// <param name="isExpanded">Valeur indiquant si les items doivent être affichés ou non. Si null alors la valeur sera prise dans la propriété IsEspanded de l'item courant.</param>
        internal void LoadSubItems(bool? isExpanded)
        {
            this.LoadSubItemsBase(false, isExpanded);
        }

        void IItemContainerSubItemsLoadable.AsyncLoadSubItems(bool isExpanded)
        {
            this.AsyncLoadSubItems(isExpanded);
        }

        /// <summary>
        /// Charge tous les sous-items de manière asynchrone.
        /// </summary>
        internal void AsyncLoadSubItems()
        {
            this.AsyncLoadSubItems(this.IsExpanded);
        }

        /// <summary>
        /// Charge tous les sous-items de manière asynchrone.
        /// </summary>
        /// <param name="isExpanded">Valeur indiquant si les items doivent être affichés ou non. Si null alors la valeur sera prise dans la propriété IsEspanded de l'item courant.</param>
        internal void AsyncLoadSubItems(bool? isExpanded)
        {
            this.LoadSubItemsBase(true, isExpanded);
        }

        /// <summary>
        /// Affiche toutes les sous-dossiers possibles à partir de l'élement actuel.
        /// </summary>
        internal void ExpandItem()
        {
            // Expands this item, then recursively expands each child container, either now or once
            // the generator reports ContainersGenerated. The whole subtree opens as its containers
            // appear.
            this.AsyncLoadSubItems(true);
            this.ExpandSubItems();
        }

        /// <summary>
        /// Affiche tous les sous-items de cet item.
        /// </summary>
        private void ExpandSubItems()
        {
            if (this.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                this.InternalExpandSubItems();
            }
            else
            {
                // Each call made while generation is pending adds its own subscription, and each
                // subscription removes itself after running once.
                this.ItemContainerGenerator.StatusChanged += new EventHandler(this.ItemContainerGenerator_StatusChanged);
            }
        }

        /// <summary>
        /// Expand the item when the ItemContainerGenerator indique ContainersGenerated.
        /// </summary>
        /// <param name="sender">Source de l'évènement.</param>
        /// <param name="e">Évènement associé.</param>
        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            if (this.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the existing subscription.
                this.ItemContainerGenerator.StatusChanged -= new EventHandler(this.ItemContainerGenerator_StatusChanged);
                this.InternalExpandSubItems();
            }
        }

        /// <summary>
        /// Affiche les sous-items de cet item.
        /// </summary>
        private void InternalExpandSubItems()
        {
            foreach (object item in this.Items)
            {
                this.InternalExpandItem(item);
            }
        }

        /// <summary>
        /// Ferme le sous-item spécifié.
        /// </summary>
        /// <param name="subItem">Sous-item à fermer.</param>
        private void InternalCollapseItem(object subItem)
        {
            ExtendedTreeViewItem subItemGenerated = this.ItemContainerGenerator.ContainerFromItem(subItem) as ExtendedTreeViewItem;

            // Children without a container are skipped.
            if (subItemGenerated != null)
            {
                subItemGenerated.CollapseItem();
            }
        }

        /// <summary>
        /// Affiche le sous-item spécifié.
        /// </summary>
        /// <param name="subItem">Sous-item à afficher.</param>
        private void InternalExpandItem(object subItem)
        {
            ExtendedTreeViewItem subItemGenerated = this.ItemContainerGenerator.ContainerFromItem(subItem) as ExtendedTreeViewItem;

            if (subItemGenerated != null)
            {
                subItemGenerated.ExpandItem();
            }
        }

        /// <summary>
        /// Ferme tous les sous-dossiers possible à partir de l'élement actuel.
        /// </summary>
        internal void CollapseItem()
        {
            // The item collapses itself first, then its generated children recursively. Children
            // that have no container keep their state.
            this.IsExpanded = false;

            if (this.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                foreach (object item in this.Items)
                {
                    ExtendedTreeViewItem itemGenerated = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;

                    if (itemGenerated != null)
                    {
                        itemGenerated.CollapseItem();
                    }
                }
            }
        }

        /// <summary>
        /// Met à jour l'affichage du sous-dossier.
        /// </summary>
        private void Expand()
        {
            this.IsExpanded = true;
            // The empty Invoke lets layout and container generation run, so the subtree loop that
            // follows finds the children's containers.
            base.Dispatcher.Invoke(new Action(() => { }), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Ouvre un sous-dossier visible à l'écran.
        /// </summary>
        internal void ExpandVirtualizedItem()
        {
            // The flag suppresses state recording in OnIsExpandedChanged for this item during the
            // bulk expand. Each item in the recursion sets and clears its own flag.
            this._isRecycling = true;
            this.Expand();
            this.ExpandVirtualizedSubItems();
            this._isRecycling = false;
        }

        /// <summary>
        /// Ouvre les sous-dossiers visible à l'écran.
        /// </summary>
        private void ExpandVirtualizedSubItems()
        {
            foreach (object item in this.Items)
            {
                ExtendedTreeViewItem itemGenerated = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;

                if (itemGenerated != null)
                {
                    itemGenerated.ExpandVirtualizedItem();
                }
            }
        }

        /// <summary>
        /// Ouvre un sous-dossier visible à l'écran. Enregistre l'etat de l'item puis recharge l'etat du dossier.
        /// </summary>
        internal void ExpandVirtualizedItemWithSaving()
        {
            this._isRecycling = true;
            this.Expand();
            this.ExpandVirtualizedSubItemsWithSaving();
            this._isRecycling = false;
        }

        /// <summary>
        /// Ouvre les sous-dossiers visible à l'écran. Enregistre l'etat des items puis recharge l'etat des dossiers.
        /// </summary>
        private void ExpandVirtualizedSubItemsWithSaving()
        {
            foreach (object item in this.Items)
            {
                ExtendedTreeViewItem itemGenerated = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;

                if (itemGenerated != null)
                {
                    itemGenerated.ExpandVirtualizedItemWithSaving();
                }
                // State is recorded for every child item, including children whose container was
                // virtualized away.
                this.ParentTreeView.RegisterItemExpandedState(item, true, true);
            }
        }

        /// <summary>
        /// Ferme un sous-dossier visible à l'écran.
        /// </summary>
        private void Collapse()
        {
            this.IsExpanded = false;
            base.Dispatcher.Invoke(new Action(() => { }), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Ferme un sous-dossier visible à l'écran.
        /// </summary>
        internal void CollapseVirtualizedItem()
        {
            this._isRecycling = true;

            // Children collapse before this item so their containers still exist while the loop
            // runs.
            this.CollapseVirtualizedSubItems();
            this.Collapse();

            this._isRecycling = false;
        }

        /// <summary>
        /// Ferme les sous-dossiers visible à l'écran.
        /// </summary>
        private void CollapseVirtualizedSubItems()
        {
            foreach (object item in this.Items)
            {
                ExtendedTreeViewItem itemGenerated = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;

                if (itemGenerated != null)
                {
                    itemGenerated.CollapseVirtualizedItem();
                }
            }
        }

        /// <summary>
        /// Ferme un sous-dossier visible à l'écran. Enregistre l'etat de l'item puis recharge l'etat du dossier.
        /// </summary>
        internal void CollapseVirtualizedItemWithSaving()
        {
            this._isRecycling = true;

            this.CollapseVirtualizedSubItemsWithSaving();
            this.Collapse();
            this._isRecycling = false;
        }

        /// <summary>
        /// Ferme les sous-dossiers visible à l'écran. Enregistre l'etat des items puis recharge l'etat des dossiers.
        /// </summary>
        private void CollapseVirtualizedSubItemsWithSaving()
        {
            foreach (object item in this.Items)
            {
                ExtendedTreeViewItem itemGenerated = this.ItemContainerGenerator.ContainerFromItem(item) as ExtendedTreeViewItem;

                if (itemGenerated != null)
                {
                    itemGenerated.CollapseVirtualizedItemWithSaving();
                }
                // Like the expand variant, this records state even for children without a
                // container.
                this.ParentTreeView.RegisterItemExpandedState(item, false, true);
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Local copy so a concurrent unsubscribe cannot null the handler between the check and
            // the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            switch (e.Action)
            {
                // Removed and replaced items drop their recorded expanded state. Reset, Add and
                // Move leave recorded states untouched.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (var eee in e.OldItems)
                    {
                        ParentTreeView.RemoveItemExpandedState(eee);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    foreach (var eee in e.OldItems)
                    {
                        ParentTreeView.RemoveItemExpandedState(eee);
                    }
                    break;
                default:
                    break;
            }
            base.OnItemsChanged(e);
        }

        /// <summary>
        /// Function rights show or hide the item through the element's own Visibility.
        /// </summary>
        Visibility IComponentFunction.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }
    }

    /// <summary>
    /// A listener sets Cancel to veto an expand or collapse. Source is the item, and ProposedValue
    /// is the new IsExpanded value.
    /// </summary>
    public class PropertyChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public object Source { get; set; }
        public object ProposedValue { get; set; }
    }
}
