/*
 * Base control for the pop-up content of a lookup. It holds the Lookup it serves, a lookup
 * manager, an optional data grid and a column descriptor, and exposes them through
 * IUILookupContainer and ILookupManagerProvider, while derived classes report their UI mode.
 * OnShow subscribes to the Lookup manager's uncommitted-selection event so that
 * SetDataGridCurrentItem follows it. OnClose unsubscribes, clears grid sorting and ItemsSource,
 * and detaches the column data contexts. Committing and closing go through CommitSelectionCommand
 * and CloseLookupCommand. Both commit paths report success as the Lookup being null or having no
 * binding error.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Managers;
using Microsoft.Windows.Controls;
namespace Lanlavik.Windows.Controls
{
    public abstract class UILookupContainer : UIControl, IUILookupContainer, ILookupManagerProvider
    {
        #region Static Fields

        /// <summary>
        /// Defaults to an empty string; invalidated on every data-context change so its effective
        /// value is evaluated again.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
          DependencyProperty.Register(
            "Title",
            typeof(string),
            typeof(UILookupContainer),
            new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// Defaults to true; changes are copied to the grid's EnableRowVirtualization by
        /// OnIsVirtualizingPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty IsVirtualizingProperty =
          DependencyProperty.Register(
            "IsVirtualizing",
            typeof(bool), typeof(UILookupContainer),
            new UIPropertyMetadata(true, new PropertyChangedCallback(OnIsVirtualizingPropertyChanged)));

        #endregion Static Fields

        #region Fields

        /// <summary>
        /// Filled by derived classes; OnClose clears the DataContext of each of its columns.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected ControlDescriptor _descriptor;

        private Lookup _lookup;

        private LookupManagerBase _manager;

        #endregion Fields

        #region Constructors

        public UILookupContainer()
        {
            DataContextChanged += new DependencyPropertyChangedEventHandler(UILookupControl_DataContextChanged);
        }

        #endregion Constructors

        #region Properties

        protected internal abstract LookupUIMode Mode
        {
            get;
        }

        /// <summary>
        /// Assigned from inside the assembly; OnIsVirtualizingPropertyChanged and OnClose do
        /// nothing with it while it is null.
        /// </summary>
        internal DisplayDataItemsControl DataItemsControl
        {
            get;
            set;
        }

        public Lookup Lookup
        {
            get
            {
                return _lookup;
            }
            set
            {
                if (_lookup != value)
                {
                    _lookup = value;
                }
            }
        }

        LookupManagerBase ILookupManagerProvider.Manager
        {
            get
            {
                return Manager;
            }
        }

        internal LookupManagerBase Manager
        {
            get
            {
                return _manager;
            }
            set
            {
                _manager = value;
            }
        }

        /// <summary>
        /// Hides the base Content with a typed view; reading gives null when the content is not a
        /// UILookupControl.
        /// </summary>
        public new UILookupControl Content
        {
            get
            {
                return base.Content as UILookupControl;
            }
            set
            {
                base.Content = value;
            }
        }

        /// <summary>
        /// Derived containers can override this; the default is the default value registered on
        /// FormDescriptor.ResizeModeProperty.
        /// </summary>
        protected internal virtual ResizeMode ResizeMode
        {
            get
            {
                // Valeur par défaut
                return (ResizeMode)FormDescriptor.ResizeModeProperty.DefaultMetadata.DefaultValue;
            }
        }

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public bool IsVirtualizing
        {
            get
            {
                return (bool)GetValue(IsVirtualizingProperty);
            }
            set
            {
                SetValue(IsVirtualizingProperty, value);
            }
        }

        /// <summary>
        /// Runs only when the value changes; a grid assigned after the change does not receive the
        /// value from here.
        /// </summary>
        private static void OnIsVirtualizingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UILookupContainer lookupWindow = d as UILookupContainer;

            if (lookupWindow != null && lookupWindow.DataItemsControl != null)
            {
                lookupWindow.DataItemsControl.EnableRowVirtualization = (bool)e.NewValue;
            }
        }

        #endregion Properties

        #region Protected methods

        protected virtual void Initialize(UILookupKind kind)
        {
            #region Contract
            #endregion
        }

        protected internal virtual void OnShow()
        {
            #region Contract
            #endregion

            // With no Lookup set, nothing is subscribed and SetDataGridCurrentItem is never
            // triggered.
            if (this.Lookup != null)
                this.Lookup.Manager.UncommitedSelectedKeysChanged += OnLookupManagerUncommitedSelectedKeysChanged;
        }

        protected internal virtual void OnClose()
        {
            #region Contract
            #endregion

            if (DataItemsControl != null)
            {
                // ItemsSource may be a view or a view factory; the factory case obtains a view
                // through CreateView.
                ICollectionView view = ((ItemsControl)DataItemsControl).ItemsSource as ICollectionView;
              
                if (view == null)
                {
                    ICollectionViewFactory viewFactory = ((ItemsControl)DataItemsControl).ItemsSource as ICollectionViewFactory;
                    if (viewFactory != null)
                    {
                        view = viewFactory.CreateView();
                    }
                }
                
                // Sorting is cleared only when sort descriptions exist, then ItemsSource is
                // cleared on the grid.
                if (view != null && view.SortDescriptions.Any())
                {
                    view.SortDescriptions.Clear();
                }
             
                ((DependencyObject)DataItemsControl).ClearValue(ItemsControl.ItemsSourceProperty);
            }
         
            if (_descriptor != null)
            {
                // Each column's DataContext is set to null through the dependency-property API.
                foreach (Microsoft.Windows.Controls.DataGridColumn column in _descriptor.Columns)
                {
                    ((DependencyObject)column).SetValue(FrameworkElement.DataContextProperty, null);
                }
            }
            
            // The handler is removed from the manager of whichever Lookup is set at close time.
            if (this.Lookup != null)
                this.Lookup.Manager.UncommitedSelectedKeysChanged -= OnLookupManagerUncommitedSelectedKeysChanged;

        }

        /// <summary>
        /// The trace end call sits in finally, so begin and end stay paired even if a command
        /// throws. With canClose false the selection is committed but the lookup stays open.
        /// </summary>
        protected internal virtual bool CloseAndCommitLookup(bool canClose = true)
        {
            TraceLookup.CloseAndCommitLookup_Begin(this);
            try
            {
                CommitSelectionCommand.Execute((ILookupManagerProvider)this);
                if (canClose)
                    CloseLookupCommand.Execute((ILookupManagerProvider)this);
            }
            finally
            {
                TraceLookup.CloseAndCommitLookup_End(this);
            }
            return this.Lookup == null || (BindingHelper.GetHasError(this.Lookup) == false);
        }

        protected internal virtual void Close()
        {
            CloseLookupCommand.Execute((ILookupManagerProvider)this);
        }

        /// <summary>
        /// Empty by default; called from the manager's uncommitted-selection event while the
        /// container is shown.
        /// </summary>
        protected virtual void SetDataGridCurrentItem()
        {
        }


        private void UILookupControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Forces Title to be evaluated again against the new data context.
            this.InvalidateProperty(TitleProperty);
        }

        private void OnLookupManagerUncommitedSelectedKeysChanged(object sender, EventArgs e)
        {
            SetDataGridCurrentItem();
        }

           
        /// <summary>
        /// Two paths, both passing the Lookup itself, not the container, as the command parameter.
        /// With plugins, the first plugin receives the grid's current item if it resolves to a
        /// QueryPluginOnLookup. The lookup then closes only if the error-level violation count did
        /// not grow; for example, 2 errors before and 3 after leaves it open. Without plugins, the
        /// selection is committed and the lookup optionally closed. Returns false when there is no
        /// Lookup.
        /// </summary>
        internal virtual bool SendSelectionToLookup(bool canClose = true)
        {
            if (this.Lookup != null)
            {
                if (this.Lookup.Plugins != null && this.Lookup.Plugins.Count > 0)
                {
                    var oldViolationCount = this.Lookup.GetViolationsCount(BusinessViolationLevel.Error);

                    QueryPluginOnLookup plugin = this.Lookup.Plugins[0].GetRealPlugin(this.Lookup) as QueryPluginOnLookup;
                    if (plugin != null)
                        plugin.SetNewSelectedItem(this.Lookup, DataItemsControl.Items.CurrentItem);

                    if(canClose && this.Lookup.GetViolationsCount(BusinessViolationLevel.Error)<=oldViolationCount)
                        CloseLookupCommand.Execute((ILookupManagerProvider)this.Lookup);
                }
                else
                {
                    CommitSelectionCommand.Execute((ILookupManagerProvider)this.Lookup);
                    if(canClose)
                        CloseLookupCommand.Execute((ILookupManagerProvider)this.Lookup);
                }

                // Lookup is read again after the commands; if it has become null the call counts
                // as a success.
                return this.Lookup == null || (BindingHelper.GetHasError(this.Lookup) == false);
            }

            return false;
        }


        #endregion Protected methods

        #region IUILookupContainer private methods

        /// <summary>
        /// Interface entry point; uses the default canClose of true, so it always commits and
        /// closes.
        /// </summary>
        bool IUILookupContainer.CloseAndCommitLookup()
        {
            return this.CloseAndCommitLookup();
        }

        DisplayDataItemsControl IUILookupContainer.DisplayDataItemsControl
        {
            get
            {
                return this.DataItemsControl;
            }
        }

        #endregion IUILookupContainer private methods
    }
}
