using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;
using Lanlavik.Windows.Controls;
using System.Windows.Data;
using System.Collections.Specialized;
using System.Windows.Markup;
using System.ComponentModel;
using System.Windows.Media;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Aggregates ribbon tabs under one contextual tab group and passes its data context, mode,
    /// localisation context and finalisation down to every tab it holds.
    /// </summary>
    [ContentProperty("Tabs")]
    [DefaultProperty("Tabs")]
    public class ToolBarContextualTabGroupAction : ToolBarActionBase
    {
        #region Construction / Initialisation
        /// <summary>
        /// Class constructor.
        /// </summary>
        public ToolBarContextualTabGroupAction()
        {
            // The handler is attached here, before any item is added, so every tab added later
            // gets its parent and selection hook.
            _tabs = new ObservableCollection<ToolBarTabAction>();
            _tabs.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(OnTabCollectionChanged);
        }
        #endregion

        #region Tabs property support
        /// <summary>
        /// Gets the tabs the action aggregates.
        /// </summary>
        public ObservableCollection<ToolBarTabAction> Tabs { get { return _tabs; } }
        private ObservableCollection<ToolBarTabAction> _tabs;

        /// <summary>
        /// Assigns specified data context to all sub elements of the action.
        /// </summary>
        /// <param name="datacontext">Datacontext to assign to all children elements.</param>
        protected override void OnNewDataContext(object datacontext)
        {
            // Sets datacontext of all tabs.
            foreach (ToolBarTabAction t in Tabs)
                t.SetValue(FrameworkElement.DataContextProperty, datacontext);
        }

        /// <summary>
        /// Called when the collection of tabs is changed. Handles collection change operation.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnTabCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Handles the specific cases.
            switch (e.Action)
            {
                // Only Add and Remove rewire tabs; Reset is not handled here, so tabs cleared that
                // way keep their parent and selection handler.
                case NotifyCollectionChangedAction.Add: 
                    foreach (ToolBarTabAction _t in e.NewItems)
                    {
                        // Each added tab points back to this group, and its selection changes are
                        // relayed through SelectionChanged.
                        _t.Parent = this;
                        _t.IsSelectedChanged += new EventHandler(tab_IsSelectedChanged);
                    }
                    break;
                   
                case NotifyCollectionChangedAction.Remove:
                    foreach (ToolBarTabAction _t in e.OldItems)
                    {
                        _t.Parent = null;
                        // Removing a freshly created delegate still detaches the handler, because
                        // delegates over the same method and target compare equal.
                        _t.IsSelectedChanged -= new EventHandler(tab_IsSelectedChanged);
                    }
                    break;
            }

            // Calls base implementation method.
            SetValue(HasTabsPropertyKey, (_tabs != null && _tabs.Count > 0));
            // Runs after the parent and handler wiring above, so the ribbon tabs are generated
            // from tabs that already belong to this group.
            PartialTabCollectionChanged(sender, e);
        }

        void tab_IsSelectedChanged(object sender, EventArgs e)
        {
            // Any tab in the group gaining or losing selection raises one group-level
            // SelectionChanged.
            RaiseSelectionChanged();
        }

        //------------------------------ NON Public------------------------------
        internal event EventHandler SelectionChanged;
        private void RaiseSelectionChanged()
        {
            // With no subscribers the event is null and nothing is raised.
            if (SelectionChanged != null)
                SelectionChanged(this, new EventArgs());
        }
        #endregion

        #region HasTabs property support
        /// <summary>
        /// Gets if the toolbar contains tabs. <see cref="HasTabsProperty"/> for dependecy property.
        /// </summary>
        public bool HasTabs { get { return (bool)GetValue(HasTabsProperty); } }
        #endregion

        #region SetMode override
        /// <summary>
        /// The mode is applied to the group first and then to each tab, so all tabs share the
        /// group's display mode.
        /// </summary>
        internal override void SetMode(Lanlavik.Windows.Controls.ToolBarMode mode)
        {
            base.SetMode(mode);
            foreach (ToolBarTabAction t in Tabs)
                t.SetMode(mode);
        }
        #endregion

        #region Form datacontext

        /// <summary>
        /// Gets or set if toolbar datacontext results from forms datacontext
        /// </summary>
        public bool UseFormInDataContext { get { return (bool)GetValue(UseFormInDataContextProperty); } set { SetValue(UseFormInDataContextProperty, value); } }
        #endregion

        #region Initialisation / Finalization
        /// <summary>
        /// Initialization process after GenerateRibbonElement.
        /// </summary>
        protected override void InitializeToolBarAction()
        {
            base.InitializeToolBarAction();
            
            // A new contextual tab group is created on every initialisation;
            // PartialTabCollectionChanged adds tabs into it, so tabs added before this point have
            // no group to go into.
            RibbonContextualTabGroup = new RibbonContextualTabGroup();

            //The first tabgroup must have an ActiveTab (useful for Activity)
            RibbonContextualTabGroup.IsActive = true;
            
            //Le Tabgroup is not focusable
            RibbonContextualTabGroup.IsTabStop = false;

            //Bind properties tabgroup and tabgrouopaction
            RibbonContextualTabGroup.SetBinding(RibbonContextualTabGroup.LabelProperty, new Binding("Header") { Source = this, Mode = System.Windows.Data.BindingMode.OneWay });
            // Label and Name follow Header and Name one way only; changes made on the ribbon group
            // are not written back to the action.
            RibbonContextualTabGroup.SetBinding(RibbonContextualTabGroup.NameProperty, new Binding("Name") { Source = this, Mode = System.Windows.Data.BindingMode.OneWay });
            
        }

        /// <summary>
        /// Removes id from action manager.
        /// </summary>
        internal override void RemoveIdFromActionManager()
        {
            // Calls base.
            base.RemoveIdFromActionManager();
            // Removes all ids of all sub tabs.
            foreach (ToolBarTabAction t in Tabs)
                t.RemoveIdFromActionManager();
        }
        #endregion

        #region RibbonContextualTabGroup dependency property
        /// <summary>
        /// Gets or set the RibbonTab encapsulate in the action.
        /// </summary>
        internal Microsoft.Windows.Controls.Ribbon.RibbonContextualTabGroup RibbonContextualTabGroup { get { return (Microsoft.Windows.Controls.Ribbon.RibbonContextualTabGroup)GetValue(RibbonContextualTabGroupProperty); } set { SetValue(RibbonContextualTabGroupProperty, value); } }
        #endregion

        #region PartialTabCollectionChanged method
        /// <summary>
        /// Handles partial lines of the method OnTabCollectionChanged.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void PartialTabCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                        foreach (ToolBarTabAction t in e.NewItems)
                            if (t != null)
                            {
                                // The cast to RibbonTab is not checked, so a tab action that
                                // generates some other element leaves visual null and the next
                                // lines throw.
                                RibbonTab visual = t.GenerateRibbonElement() as RibbonTab;
                                RibbonContextualTabGroup.Tabs.Add(visual);
                                visual.Style = visual.TryFindResource("ContextualTabStyle") as Style;
                                // On selection the ribbon's groupsBorder takes the
                                // LinearGradientBrush28 resource; when the border or ribbon cannot
                                // be found nothing changes.
                                visual.Selected += (_sender, _e) =>
                                            {
                                                ExtendedRibbon ribbon = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedRibbon), visual) as ExtendedRibbon;
                                                if (ribbon != null)
                                                if ((ribbon.Template.FindName("groupsBorder", ribbon) as System.Windows.Controls.Border) != null)
                                                    (ribbon.Template.FindName("groupsBorder", ribbon) as System.Windows.Controls.Border).Background = ribbon.TryFindResource("LinearGradientBrush28") as LinearGradientBrush;
                                            };
                                // On unselection the border reverts to LinearGradientBrush14; if
                                // the resource is missing, Background is set to null.
                                visual.Unselected += (_sender, _e) =>
                                {
                                    ExtendedRibbon ribbon = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedRibbon), visual) as ExtendedRibbon;
                                    if (ribbon != null)
                                        if ((ribbon.Template.FindName("groupsBorder", ribbon) as System.Windows.Controls.Border) != null)
                                            (ribbon.Template.FindName("groupsBorder", ribbon) as System.Windows.Controls.Border).Background = ribbon.TryFindResource("LinearGradientBrush14") as LinearGradientBrush;
                                };
                            }
                    // Reapplies this group's resource context so the new tabs with no context of
                    // their own inherit it.
                    OnResourceContextChanged(null, LocalizedResourceManager.GetResourceContext(this));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                        foreach (ToolBarTabAction t in e.OldItems)
                            if (t != null)
                            {
                                //Break the link between Ribbon and our Action
                                for (int i = t.VisualList.Count - 1; i >= 0; i--)
                                    RibbonContextualTabGroup.Tabs.Remove(t.VisualList[i] as RibbonTab); 
                                // The ribbon tabs are detached before the tab action finalises its
                                // own elements; walking VisualList backwards keeps indexes valid
                                // if it shrinks.
                                t.DoFinalize();
                            }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset empties the ribbon group only; the tab actions are neither finalised
                    // nor unhooked.
                    RibbonContextualTabGroup.Tabs.Clear();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region GetRibbonElementType override
        /// <summary>
        /// Gets the UIElement type that corresponds to the current action. This ribbon element is stored by the action.
        /// </summary>
        internal override Type GetRibbonElementType()
        {
            // For an tabgroup action, RibbonTabGroup type is used.
            return typeof(RibbonContextualTabGroup);
        }
        #endregion

        #region InitializeRibbonElement override
        /// <summary>
        /// Initializes specified visual instance.
        /// </summary>
        /// <param name="element">FrameworkElement to initialize.</param>
        internal override void InitializeRibbonElement(FrameworkElement element)
        {
                
        }
        #endregion

        #region OnResourceContextChanged override
        /// <summary>
        /// Applies a new resource context to all tabs that do not have there own specific ResourceContext.
        /// </summary>
        /// <param name="oldValue">Old resource context value.</param>
        /// <param name="newValue">New resource context value.</param>
        protected internal override void OnResourceContextChanged(string oldValue, string newValue)
        {
            base.OnResourceContextChanged(oldValue, newValue);
            // Applique le resource context.
            foreach (ToolBarTabAction _t in Tabs)
            {
                string _resourceContext = LocalizedResourceManager.GetResourceContext(_t);

                // A tab is overwritten only when it has no context or still holds the group's
                // previous one; a tab with its own explicit context keeps it.
                if (String.IsNullOrEmpty(_resourceContext) || String.Equals(_resourceContext, oldValue, StringComparison.Ordinal))
                    LocalizedResourceManager.SetResourceContext(_t, newValue);
            }
        }
        #endregion

        #region FinalizeUI override
        /// <summary>
        /// Finalize the UIElement stored in the action.
        /// Called each time an object is removed from collection 
        /// or collection should be discarded.
        /// Default behaviour is empty.
        /// </summary>
        protected internal override void DoFinalize()
        {
            // Unhooks and finalises every tab before the group finalises its own element, so no
            // tab still relays selection to a finalised group.
            foreach (ToolBarTabAction at in Tabs)
            {
                at.IsSelectedChanged -= new EventHandler(tab_IsSelectedChanged);
                at.DoFinalize();
            }
            base.DoFinalize();
        }
        #endregion

        #region DependencyProperty Members
        /// <summary>
        /// Read-only property, written only through this key whenever the tab collection changes.
        /// </summary>
        private static readonly DependencyPropertyKey HasTabsPropertyKey = DependencyProperty.RegisterReadOnly("HasTabs", typeof(bool), typeof(ToolBarContextualTabGroupAction), new PropertyMetadata(false));
        /// <summary>
        /// Identifies the HasTabs dependency property. 
        /// The following coding sample shows how to get the value.
        /// <code>
        /// <![CDATA[
        /// [TypeConverter(typeof(BooleanConverter))]
        /// public bool HasTabs
        /// {
        ///    get { return (bool)GetValue(ToolBarContextualTabGroupAction.HasTabsProperty); }
        /// }
        /// ]]>
        /// </code>
        /// </summary>
        public static readonly DependencyProperty HasTabsProperty = HasTabsPropertyKey.DependencyProperty;

        // Identifies UseFormInDataContext property
        public static readonly DependencyProperty UseFormInDataContextProperty = DependencyProperty.Register("UseFormInDataContext", typeof(bool), typeof(ToolBarContextualTabGroupAction), new PropertyMetadata(false));

        // Identifies the RibbonContextualTabGroup property
        internal static readonly System.Windows.DependencyProperty RibbonContextualTabGroupProperty = System.Windows.DependencyProperty.Register("RibbonContextualTabGroup", typeof(Microsoft.Windows.Controls.Ribbon.RibbonContextualTabGroup), typeof(Lanlavik.Windows.Input.ToolBarContextualTabGroupAction), new System.Windows.UIPropertyMetadata(null));

        #endregion
    }
}
