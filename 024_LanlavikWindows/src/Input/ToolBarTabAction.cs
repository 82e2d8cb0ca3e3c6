/*
 * Models one ribbon tab whose Groups collection drives the generated RibbonTab. Groups added or
 * removed are added to or removed from every tab already generated. Settings the tab receives are
 * passed on to each group: mode, data context, resource context, clean-up of visuals, finalisation
 * and removal from the action manager. IsSelected is bound two-way to each generated tab, so
 * selecting a tab in the ribbon sets the property, whose change callback raises IsSelectedChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Lanlavik.Windows.Input.Primitives;
using Microsoft.Windows.Controls.Ribbon;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// A ribbon tab: its groups become the groups of the generated <see cref="RibbonTab"/>, and it passes its data
    /// context, mode, resource context and finalisation down to them. Its selection follows the generated tab's.
    /// </summary>
    [ContentProperty("Groups")]
    [DefaultProperty("Groups")]
    public class ToolBarTabAction : ToolBarActionBase
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(ToolBarTabAction), new PropertyMetadata(false, IsSelectedPropertyChanged));

        private readonly ObservableCollection<ToolBarGroupAction> _groups;

        public ToolBarTabAction()
        {
            _groups = new ObservableCollection<ToolBarGroupAction>();
            // The handler is subscribed at construction, so groups added as XAML content already
            // go through OnGroupCollectionChanged and get this tab as their parent.
            _groups.CollectionChanged += OnGroupCollectionChanged;
        }

        /// <summary>Raised when the tab is selected or unselected.</summary>
        internal event EventHandler IsSelectedChanged;

        /// <summary>The groups of the tab.</summary>
        public ObservableCollection<ToolBarGroupAction> Groups
        {
            get { return _groups; }
        }

        /// <summary>Whether the generated tab is the selected one.</summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        internal override Type GetRibbonElementType()
        {
            return typeof(RibbonTab);
        }

        internal override void InitializeRibbonElement(FrameworkElement element)
        {
            RibbonTab ribbonTab = element as RibbonTab;
            // The type is checked before base initialisation, so a wrong element is rejected
            // before any binding is made.
            if (ribbonTab == null)
            {
                throw new ArgumentException("element should be of type RibbonTab");
            }
            base.InitializeRibbonElement(element);
            ribbonTab.Focusable = false;
            ribbonTab.SetBinding(RibbonTab.HeaderProperty, new Binding("Header") { Source = this });
            ribbonTab.SetBinding(RibbonTab.IsSelectedProperty, new Binding("IsSelected") { Source = this, Mode = BindingMode.TwoWay });
        }

        /// <summary>
        /// The tab is built with its groups, each with its controls.
        /// </summary>
        protected internal override FrameworkElement GenerateRibbonElement(bool generateChild)
        {
            RibbonTab ribbonTab = base.GenerateRibbonElement(generateChild) as RibbonTab;
            // Groups are added only when the returned tab is in VisualList. Every group is
            // generated with its controls, whatever generateChild says.
            if (ribbonTab != null && VisualList.Contains(ribbonTab))
            {
                foreach (ToolBarGroupAction group in Groups)
                {
                    ribbonTab.Items.Add(group.GenerateRibbonElement(true));
                }
            }
            return ribbonTab;
        }

        /// <summary>Refreshes the controls of every group.</summary>
        public void Refresh()
        {
            foreach (ToolBarGroupAction group in Groups)
            {
                foreach (ToolBarControlActionBase control in group.Controls)
                {
                    control.Refresh();
                }
            }
        }

        internal override void SetMode(Lanlavik.Windows.Controls.ToolBarMode mode)
        {
            base.SetMode(mode);
            foreach (ToolBarGroupAction group in Groups)
            {
                group.SetMode(mode);
            }
        }

        internal override void RemoveIdFromActionManager()
        {
            base.RemoveIdFromActionManager();
            // The tab's own id is unregistered only when it is set. The groups are then removed
            // whatever the tab's id.
            if (!string.IsNullOrEmpty(ToolBarActionId))
            {
                ActionManager.Instance.UnregisterToolBarTabAction(ToolBarActionId);
            }
            foreach (ToolBarGroupAction group in Groups)
            {
                group.RemoveIdFromActionManager();
            }
        }

        protected internal override void DoFinalize()
        {
            // Groups are finalised before the tab's own base finalisation. This is the reverse of
            // the order used for mode, clean-up and removal, where the base runs first.
            foreach (ToolBarGroupAction group in Groups)
            {
                group.DoFinalize();
            }
            base.DoFinalize();
        }

        protected internal override void CleanVisualList()
        {
            base.CleanVisualList();
            foreach (ToolBarGroupAction group in Groups)
            {
                group.CleanVisualList();
            }
        }

        protected internal override void OnResourceContextChanged(string oldValue, string newValue)
        {
            base.OnResourceContextChanged(oldValue, newValue);
            // The tab's current context is read after the base has handled the change. Example:
            // when the tab context goes from "A" to "B", groups with no context or with "A" get
            // "B", and a group with "C" keeps it.
            string context = LocalizedResourceManager.GetResourceContext(this);
            foreach (ToolBarGroupAction group in Groups)
            {
                string groupContext = LocalizedResourceManager.GetResourceContext(group);
                // Groups with a context of their own keep it; those with none, or with the tab's
                // previous context, are set.
                if (string.IsNullOrEmpty(groupContext) || string.Equals(groupContext, oldValue, StringComparison.Ordinal))
                {
                    LocalizedResourceManager.SetResourceContext(group, context);
                }
            }
        }

        protected override void OnNewDataContext(object datacontext)
        {
            foreach (ToolBarGroupAction group in Groups)
            {
                // The base is not called. The data context is pushed directly onto every group's
                // DataContext.
                group.SetValue(FrameworkElement.DataContextProperty, datacontext);
            }
        }

        protected override void RegisterToolBarAction()
        {
            ActionManager.Instance.RegisterToolBarTabAction(this);
        }

        private void OnGroupCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                // Removed groups lose their parent, and their generated visuals are taken out of
                // every generated tab.
                foreach (ToolBarGroupAction group in e.OldItems)
                {
                    group.Parent = null;
                    foreach (RibbonTab ribbonTab in VisualList)
                    {
                        foreach (FrameworkElement visual in group.VisualList)
                        {
                            ribbonTab.Items.Remove(visual);
                        }
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (ToolBarGroupAction group in e.NewItems)
                {
                    // Each added group is generated once per tab in VisualList, so each generated
                    // tab gets its own visual for the group.
                    group.Parent = this;
                    foreach (RibbonTab ribbonTab in VisualList)
                    {
                        ribbonTab.Items.Add(group.GenerateRibbonElement(true));
                    }
                }
                // This is called with a null old value, so the test on the old context never
                // matches and only groups with no context take the tab's context.
                OnResourceContextChanged(null, LocalizedResourceManager.GetResourceContext(this));
            }
            // ObservableCollection.Clear raises Reset with neither old nor new items. The groups
            // therefore keep their parent, and only the generated tabs are emptied.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (RibbonTab ribbonTab in VisualList)
                {
                    ribbonTab.Items.Clear();
                }
            }
        }

        private static void IsSelectedPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var tab = (ToolBarTabAction)sender;
            // A dependency property callback runs only on a real change, so listeners are told
            // only then, with the tab as sender.
            tab.IsSelectedChanged?.Invoke(tab, EventArgs.Empty);
        }
    }
}
