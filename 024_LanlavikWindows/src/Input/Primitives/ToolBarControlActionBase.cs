/*
 * Gives toolbar actions that drive ribbon controls their shared behavior: it copies the action's
 * Visibility and IsEnabled onto every element returned by GetRibbonElements, and asks a parent
 * group or control action to re-coerce its own Visibility whenever this action's visibility or
 * parent changes. It registers with ActionManager, and it unregisters from it by ToolBarActionId
 * when removed. During initialization it uses reflection to attach a handler to FrameworkElement's
 * non-public ResourcesChanged event on each visual in VisualList. That handler re-evaluates the
 * dynamic resource behind this action's icon, and DoFinalize detaches the same handler before base
 * finalization runs.
 */
using Lanlavik.Windows.Markup;
namespace Lanlavik.Windows.Input.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Lanlavik.Windows.Controls;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Base class for ToolBarControlAction.
    /// </summary>
    public abstract class ToolBarControlActionBase : ToolBarActionBase
    {
        protected ToolBarControlActionBase()
        {
        }

        #region Events

        public event EventHandler VisibilityChanged;

        #endregion Events

        #region DependencyProperty

        /// <summary>
        /// Registered defaults: the header and icon are shown and the icon size is Large until set
        /// otherwise.
        /// </summary>
        public readonly static DependencyProperty IsHeaderVisibleProperty = DependencyProperty.Register("IsHeaderVisible", typeof(bool), typeof(ToolBarControlActionBase), new UIPropertyMetadata(true));
        public readonly static DependencyProperty IsIconVisibleProperty = DependencyProperty.Register("IsIconVisible", typeof(bool), typeof(ToolBarControlActionBase), new UIPropertyMetadata(true));
        public readonly static DependencyProperty IconSizeProperty = DependencyProperty.Register("IconSize", typeof(ToolBarControlIconSize), typeof(ToolBarControlActionBase), new UIPropertyMetadata(ToolBarControlIconSize.Large));

        /// <summary>
        /// Defines a property wether to show the header in ToolBarControlAction.
        /// </summary>
        public bool IsHeaderVisible
        {
            get { return (bool)GetValue(IsHeaderVisibleProperty); }
            set { SetValue(IsHeaderVisibleProperty, value); }
        }

        /// <summary>
        /// Does nothing with the new data context, and since base is not called, the base handling
        /// is not run either.
        /// </summary>
        protected override void OnNewDataContext(object datacontext)
        {
            
        }

        /// <summary>
        /// Defines a property wether to show the icon in ToolBarControlAction.
        /// </summary>
        public bool IsIconVisible
        {
            get { return (bool)GetValue(IsIconVisibleProperty); }
            set { SetValue(IsIconVisibleProperty, value); }
        }

        /// <summary>
        /// Defines the size (regular or large) in ToolBarControlAction.
        /// </summary>
        public ToolBarControlIconSize IconSize
        {
            get { return (ToolBarControlIconSize)GetValue(IconSizeProperty); }
            set { SetValue(IconSizeProperty, value); }
        }

        #endregion DependencyProperty

        #region Internal Methods

        internal override void SetMode(Lanlavik.Windows.Controls.ToolBarMode mode)
        {
            base.SetMode(mode);
        }

        /// <summary>
        /// Each ribbon element takes this action's Visibility first, so the parent's re-coercion
        /// afterwards sees the child's new state; subscribers are told last.
        /// </summary>
        protected override void OnVisibilityChanged()
        {
            List<FrameworkElement> ribbonElements = this.GetRibbonElements();
            foreach (FrameworkElement element in ribbonElements)
            {
                element.Visibility = this.Visibility;
            }
            this.CheckParentVisibility();

            // The null check covers the case where nothing has subscribed to VisibilityChanged.
            if (VisibilityChanged != null)
            {
                VisibilityChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            // The base runs first so that this.Parent already refers to the new parent when it is
            // asked to re-coerce.
            this.CheckParentVisibility();
        }

        /// <summary>
        /// Only a ToolBarGroupAction or ToolBarControlActionBase parent is re-coerced; for any
        /// other parent type, or no parent, both casts give null and nothing happens.
        /// </summary>
        private void CheckParentVisibility()
        {
            ToolBarActionBase parent = this.Parent as ToolBarGroupAction;
            if (parent == null)
            {
                parent = this.Parent as ToolBarControlActionBase;
            }

            if (parent != null)
            {
                parent.CoerceValue(ActionBase.VisibilityProperty);
            }
        }

        /// <summary>
        /// Refreshes action's UI.
        /// </summary>
        public virtual void Refresh()
        {
        }

        #endregion

        protected override void RegisterToolBarAction()
        {
            ActionManager.Instance.RegisterToolBarControlAction(this);
        }

        #region Resources Changed

        static ToolBarControlActionBase()
        {
            // If either accessor is not found, the field stays null and the checks below skip
            // attaching or removing the handler.
            _add_ResourcesChangedMethodInfo = typeof(FrameworkElement).GetMethod("add_ResourcesChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            _remove_ResourcesChangedMethodInfo = typeof(FrameworkElement).GetMethod("remove_ResourcesChanged", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        protected override void InitializeToolBarAction()
        {
            base.InitializeToolBarAction();
            foreach (FrameworkElement f in this.VisualList)
            {
                // Visuals are skipped when null, when the parent is a ToolBarRootAction, or when
                // the add accessor was not found.
                if (f != null && !(this.Parent is ToolBarRootAction) && _add_ResourcesChangedMethodInfo != null)
                {
                    // The delegate is kept in a field because DoFinalize must pass it to the
                    // remove accessor.
                    _ribbonControlResourcesChangedEventHandler = new EventHandler(OnRibbonControlResourcesChanged);
                    _add_ResourcesChangedMethodInfo.Invoke(f, new object[] { _ribbonControlResourcesChangedEventHandler });
                }
            }
        }

        private EventHandler _ribbonControlResourcesChangedEventHandler;
        private static MethodInfo _add_ResourcesChangedMethodInfo = null;
        private static MethodInfo _remove_ResourcesChangedMethodInfo = null;

        internal override void RemoveIdFromActionManager()
        {
            base.RemoveIdFromActionManager();

            // An action without an id is never looked up in the control-action registry, so
            // unregistering is skipped.
            if (!String.IsNullOrEmpty(this.ToolBarActionId))
            {
                ActionManager.Instance.UnregisterToolBarControlAction(this.ToolBarActionId);
            }
        }

        protected virtual void OnRibbonControlResourcesChanged(object sender, EventArgs e)
        {
            // Finds an extension bound to IconProperty that holds a weak reference to this action,
            // re-evaluates it and stops, so one event updates at most one extension.
            foreach (ExtendedMarkupExtension<ExtendedDynamicResourceExtension> mext in ExtendedMarkupExtension<ExtendedDynamicResourceExtension>.ExtendedMarkupExtensionCollection)
            {
                ExtendedDynamicResourceExtension imageext = mext as ExtendedDynamicResourceExtension;
                if (imageext != null && imageext._objects != null && imageext._property == ToolBarControlActionBase.IconProperty)
                {
                    foreach (WeakReference wr in imageext._objects)
                    {
                        if (wr.Target == this)
                        {
                            imageext.InternalUpdate();
                            return;
                        }
                    }
                }
            }
        }

        protected internal override void DoFinalize()
        {
            // Walks VisualList from the end and detaches the handler from each non-null visual;
            // nothing is removed if no handler was ever attached.
            for (int i = this.VisualList.Count - 1; i >= 0; i--)
            {
                if (this.VisualList[i] != null && this._ribbonControlResourcesChangedEventHandler != null && _remove_ResourcesChangedMethodInfo != null)
                {
                    _remove_ResourcesChangedMethodInfo.Invoke(this.VisualList[i], new object[] { _ribbonControlResourcesChangedEventHandler });
                }
            }
            base.DoFinalize();
        }
        #endregion

        /// <summary>
        /// The new enabled state is pushed to every ribbon element whatever the base returns, and
        /// the base result is passed back unchanged.
        /// </summary>
        protected override bool OnIsEnabledChanging(bool isEnabled)
        {
            bool result = base.OnIsEnabledChanging(isEnabled);

            List<FrameworkElement> ribbonElements = this.GetRibbonElements();
            foreach (FrameworkElement element in ribbonElements)
            {
                element.IsEnabled = isEnabled;
            }

            return result;
        }
    }
}
