/*
 * Binding behavior for framework elements that delegates cancel, edit and update to BindingHelper
 * and also implements lazy loading. When the LoadOnVisible attached property is true, it follows
 * the element's Loaded, IsVisibleChanged and DataContextChanged events. GetBindingInfos resolves
 * the view and property descriptor behind the binding on the property named by
 * DependencyPropertyBinded. The element's LoadOnVisible and IsVisible values are written into that
 * descriptor, either for the view or for every item of a list view. The binding target is then
 * refreshed at once or through a later dispatcher call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Definit un BindingBehavior sur des éléments de type FrameworkElement (qui ne sont pas des Control)
    /// </summary>
    public abstract class FrameworkElementBindingBehavior : BindingBehavior
    {
        /// <summary>
        /// Names which dependency property of the element carries the binding used for lazy
        /// loading. GetBindingInfos and TrySetIsVisibleAndLoadOnVisibleProperties read it, so an
        /// element that opts in needs it set.
        /// </summary>
        public static readonly DependencyProperty DependencyPropertyBindedProperty =
            DependencyProperty.RegisterAttached("DependencyPropertyBinded", typeof(DependencyProperty), typeof(FrameworkElementBindingBehavior));
        /// <summary>
        /// Nullable opt-in flag, null by default; ShouldManagerLazyLoading treats only an explicit
        /// true as enabled.
        /// </summary>
        public static readonly DependencyProperty LoadOnVisibleProperty =
            DependencyProperty.RegisterAttached("LoadOnVisible", typeof(Nullable<bool>), typeof(FrameworkElementBindingBehavior), new PropertyMetadata(null));

        protected override Type InternalGetType()
        {
            return typeof(FrameworkElement);
        }

        /// <summary>
        /// Pushes the values already validated into their sources; target is not used.
        /// </summary>
        protected override void LaunchUpdateSourceOfBindingExpression(UpdateSourceValidation validationResult, IInputElement target)
        {
            BindingHelper.UpdateSourceOfBindingExpression(validationResult);
        }

        /// <summary>
        /// The before hook always runs, and the after hook runs only when the cancel was both
        /// allowed and done. The result is true only in that case.
        /// </summary>
        protected override bool CancelOnBindingExpression(BindingExpression[] bindingExpression, IInputElement target)
        {
            BeforeCancelOnBindingExpression(target);
            if (BindingHelper.CanCancelUpdateTarget(bindingExpression))
            {
                if (BindingHelper.CancelUpdateTarget(bindingExpression))
                {
                    AfterCancelOnBindingExpression(target);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Targets that are not UIElements skip the read-only check and go straight to
        /// BindingHelper.
        /// </summary>
        protected override bool EditOnBindingExpression(BindingExpression[] bindingExpression, IInputElement target)
        {
            UIElement targetUIElement = target as UIElement;
            if (targetUIElement != null)
            {
                if (!this.CanEditOnBindingExpression(targetUIElement))
                {
                    return false;
                }
            }
            return BindingHelper.EditOnBindingExpression(bindingExpression);
        }

        protected virtual bool CanEditOnBindingExpression(UIElement uiElement)
        {
            return !UIElementUtils.GetReadOnlyState(uiElement);
        }

        /// <summary>
        /// Returns the LoadOnVisible value, treating null as false.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected static bool ShouldManagerLazyLoading(FrameworkElement frameworkElement)
        {
            Nullable<bool> loadOnVisible = (Nullable<bool>)frameworkElement.GetValue(LoadOnVisibleProperty);
            if (loadOnVisible.HasValue)
            {
                return ((Nullable<bool>)frameworkElement.GetValue(LoadOnVisibleProperty)).Value;
            }
            return false;
        }

        /// <summary>
        /// Handlers are added only for opted-in elements. An element that is already loaded is
        /// updated at once; otherwise the work waits for its first Loaded event.
        /// </summary>
        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            if (ShouldManagerLazyLoading(frameworkElement))
            {
                frameworkElement.DataContextChanged += new DependencyPropertyChangedEventHandler(FrameworkElementBindingBehavior_DataContextChanged);
                frameworkElement.IsVisibleChanged += new DependencyPropertyChangedEventHandler(frameworkElement_IsVisibleChanged);
                if (!frameworkElement.IsLoaded)
                {
                    frameworkElement.Loaded += new RoutedEventHandler(frameworkElement_Loaded);
                }
                else
                {
                    this.UpdatePropertiesOfLazyLoading(frameworkElement, true);
                }
            }
        }

        /// <summary>
        /// Unsubscribes all three handlers whether or not OnAttach added them; removing a handler
        /// that was never added has no effect.
        /// </summary>
        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            frameworkElement.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(frameworkElement_IsVisibleChanged);
            frameworkElement.DataContextChanged -= new DependencyPropertyChangedEventHandler(FrameworkElementBindingBehavior_DataContextChanged);
            frameworkElement.Loaded -= new RoutedEventHandler(frameworkElement_Loaded);
        }

        /// <summary>
        /// Removes itself in finally, so the lazy-loading setup runs on the first load only, even
        /// when the update throws.
        /// </summary>
        private void frameworkElement_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement frameworkElement = (FrameworkElement)sender;
            try
            {
                this.UpdatePropertiesOfLazyLoading(frameworkElement, true);
            }
            finally
            {
                frameworkElement.Loaded -= new RoutedEventHandler(frameworkElement_Loaded);
            }
        }

        /// <summary>
        /// Ignored until the element is loaded. A new non-null context rewrites the descriptor
        /// values, with a deferred target update, only when the view has no LoadOnVisible value yet
        /// or its stored visibility differs from the element's. Example: the view stores IsVisible
        /// false while the element is visible, so the values are rewritten.
        /// </summary>
        private void FrameworkElementBindingBehavior_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement frameworkElement = (FrameworkElement)sender;
            if (frameworkElement.IsLoaded)
            {
                if (e.NewValue != null)
                {
                    BindingInfos bindingInfos = this.GetBindingInfos(frameworkElement);
                    if (bindingInfos != null)
                    {
                        Nullable<bool> lv = this.GetLoadOnVisibleValue(bindingInfos);
                        if (!lv.HasValue || this.GetIsVisibleValue(bindingInfos).Value != frameworkElement.IsVisible)
                        {
                            this.TrySetIsVisibleAndLoadOnVisibleProperties(bindingInfos, false);
                        }
                    }
                }
                else
                {
                    // A null context is handled later at DataBind priority. IsLoaded is checked
                    // again because the element may have been unloaded by then.
                    Dispatcher.CurrentDispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            if (frameworkElement.IsLoaded)
                            {
                                this.UpdatePropertiesOfLazyLoading(frameworkElement, false);
                            }
                        }),
                        DispatcherPriority.DataBind, null);
                }
            }
        }

        /// <summary>
        /// The new visibility decides the update mode. Becoming visible refreshes the target
        /// synchronously. Becoming hidden queues a refresh that runs only if the element is visible
        /// again when it executes.
        /// </summary>
        private void frameworkElement_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement frameworkElement = (FrameworkElement)sender;
            this.UpdatePropertiesOfLazyLoading(frameworkElement, (bool)e.NewValue);
        }

        /// <summary>
        /// Does nothing when GetBindingInfos cannot resolve the view and property.
        /// </summary>
        internal void UpdatePropertiesOfLazyLoading(FrameworkElement frameworkElement, bool canUpdateTarget)
        {
            BindingInfos bindingInfos = this.GetBindingInfos(frameworkElement);
            if (bindingInfos != null)
            {
                this.TrySetIsVisibleAndLoadOnVisibleProperties(bindingInfos, canUpdateTarget);
            }
        }

        /// <summary>
        /// Writes the element's LoadOnVisible and IsVisible into the descriptor. A list-view parent
        /// gets the values on every item; an entity view or module gets them on itself. Any other
        /// parent type, or a binding without a path, throws.
        /// </summary>
        private void TrySetIsVisibleAndLoadOnVisibleProperties(BindingInfos bindingInfos, bool canUpdateTarget)
        {
            BindingExpression bindingExpression = bindingInfos.TargetControl.GetBindingExpression((DependencyProperty)bindingInfos.TargetControl.GetValue(DependencyPropertyBindedProperty));
            if (bindingExpression != null && bindingExpression.ParentBinding != null && bindingExpression.ParentBinding.Path != null)
            {
                object parent = bindingInfos.ParentView;
                IReadOnlyPropertyDescriptorInternal property = bindingInfos.ParentViewBindedProperty;
                bool loadOnVisible = (bool)bindingInfos.TargetControl.GetValue(LoadOnVisibleProperty);
                bool isVisible = bindingInfos.TargetControl.IsVisible;
                if (parent is IListViewInternal)
                {
                    foreach (EditableAdapterBase item in (IListViewInternal)parent)
                    {
                        property.SetLoadOnVisiblePropertyValue(item, loadOnVisible);
                        property.SetIsVisiblePropertyValue(item, isVisible);
                    }
                }
                else if (parent is IEntityViewBase || parent is IUIModule)
                {
                    property.SetLoadOnVisiblePropertyValue(parent, loadOnVisible);
                    property.SetIsVisiblePropertyValue(parent, isVisible);
                }
                else
                {
                    throw new Exception("Lazy loading runs only with Modules, Views or ListViews!");
                }
                if (canUpdateTarget)
                {
                    bindingExpression.UpdateTarget();
                }
                else
                {
                    // A deferred refresh runs at Input priority, and only if the control is still
                    // loaded and visible.
                    Dispatcher.CurrentDispatcher.BeginInvoke(
                        new Action(() =>
                        {
                            if (bindingInfos.TargetControl.IsLoaded && bindingInfos.TargetControl.IsVisible)
                            {
                                bindingExpression.UpdateTarget();
                            }
                        }),
                        DispatcherPriority.Input, null);
                }
            }
            else
            {
                throw new Exception("BindingExpression is not correct!");
            }
        }

        /// <summary>
        /// Resolves the parent object and the property descriptor for the last segment of the
        /// binding path. Returns null when a non-templated element has no binding, or when there is
        /// no usable parent or no descriptor. Throws for a templated element without a proper
        /// binding, and for a parent that is not a list view, entity view or module.
        /// </summary>
        private BindingInfos GetBindingInfos(FrameworkElement sender)
        {
            DependencyProperty dependencyPropertyBinded = (DependencyProperty)sender.GetValue(DependencyPropertyBindedProperty);
            BindingExpression bindingExpression = sender.GetBindingExpression(dependencyPropertyBinded);
            if (bindingExpression != null && bindingExpression.ParentBinding != null && bindingExpression.ParentBinding.Path != null)
            {
                object parent = null;
                string[] path = bindingExpression.ParentBinding.Path.Path.Split('.');
                // Example: for the path Customer.Name, the parent comes from the binding that
                // exposes the view, and the property looked up is Name. That binding's source item
                // is used when it is an OwnedEditableObjectBase; otherwise its DataItem is used.
                if (path.Length > 1)
                {
                    BindingExpression bindingExpressionContext = BindingHelper.FindBindingExpressionView(bindingExpression);
                    if (bindingExpressionContext != null)
                    {
                        bindingExpression = bindingExpressionContext;
                    }
                    parent = BindingHelper.GetSourceItem(bindingExpression);
                    if (!(parent is OwnedEditableObjectBase))
                    {
                        parent = bindingExpression.DataItem;
                    }
                }
                else
                {
                    // For a single-segment path, the DataItem is the parent when the binding is on
                    // DataContext itself or when the DataItem equals the element's DataContext.
                    // Otherwise the logical Parent chain is walked up to the first non-null
                    // DataContext, which can leave the parent null.
                    if (bindingExpression.DataItem != null && (dependencyPropertyBinded == FrameworkElement.DataContextProperty || bindingExpression.DataItem.Equals(sender.DataContext)))
                    {
                        parent = bindingExpression.DataItem;
                    }
                    else
                    {
                        FrameworkElement fe = sender;
                        object dataContext = fe.DataContext;
                        while (dataContext == null)
                        {
                            fe = (FrameworkElement)fe.Parent;
                            if (fe == null)
                            {
                                break;
                            }
                            dataContext = fe.DataContext;
                        }
                        parent = dataContext;
                    }
                }
                // A null parent, or one whose runtime type is named NamedObject, yields no binding
                // info.
                if (parent == null || parent.GetType().Name.Equals("NamedObject"))
                {
                    return null;
                }
                InputPropertyDescriptor inputPropertyDescriptor;
                IReadOnlyPropertyDescriptorInternal property = null;
                string propertyName = path[path.Length - 1];
                InputPropertyDescriptor.TryGetPropertyDescriptor(parent, propertyName, out inputPropertyDescriptor);
                if (inputPropertyDescriptor != null)
                {
                    property = inputPropertyDescriptor as IReadOnlyPropertyDescriptorInternal;
                }
                // For a list view, the descriptor is looked up on the instance first, then on the
                // first generic argument of the list view's type.
                if (parent is IListViewInternal)
                {
                    if (inputPropertyDescriptor == null)
                    {
                        InputPropertyDescriptor.TryGetPropertyDescriptor(parent.GetType().GetGenericArguments()[0], path[path.Length - 1], out inputPropertyDescriptor);
                        if (inputPropertyDescriptor != null)
                        {
                            property = inputPropertyDescriptor as IReadOnlyPropertyDescriptorInternal;
                        }
                    }
                    if (inputPropertyDescriptor != null)
                    {
                        return new BindingInfos { ParentView = parent, ParentViewBindedProperty = property, TargetControl = sender };
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (parent is IEntityViewBase || parent is IUIModule)
                {
                    if (inputPropertyDescriptor != null)
                    {
                        return new BindingInfos { ParentView = parent, ParentViewBindedProperty = property, TargetControl = sender };
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    throw new Exception("Lazy loading runs only with Modules, Views or ListViews!");
                }
            }
            else
            {
                if (sender.TemplatedParent != null)
                {
                    throw new Exception("BindingExpression is not correct!");
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// For a list view the value is read from its CurrentItem, otherwise from the view itself;
        /// a null parent throws.
        /// </summary>
        private Nullable<bool> GetLoadOnVisibleValue(BindingInfos bindingInfos)
        {
            if (bindingInfos.ParentView != null)
            {
                IListViewInternal parentViewAsListViewInternal = bindingInfos.ParentView as IListViewInternal;
                if (parentViewAsListViewInternal != null)
                {
                    return bindingInfos.ParentViewBindedProperty.GetLoadOnVisiblePropertyValue(parentViewAsListViewInternal.CurrentItem);
                }
                else
                {
                    return bindingInfos.ParentViewBindedProperty.GetLoadOnVisiblePropertyValue(bindingInfos.ParentView);
                }
            }
            else
            {
                throw new Exception("Parent view can't be null! ");
            }
        }

        /// <summary>
        /// Follows the same rule as GetLoadOnVisibleValue for the IsVisible value.
        /// </summary>
        private Nullable<bool> GetIsVisibleValue(BindingInfos bindingInfos)
        {
            if (bindingInfos.ParentView != null)
            {
                IListViewInternal parentViewAsListViewInternal = bindingInfos.ParentView as IListViewInternal;
                if (parentViewAsListViewInternal != null)
                {
                    return bindingInfos.ParentViewBindedProperty.GetIsVisiblePropertyValue(parentViewAsListViewInternal.CurrentItem);
                }
                else
                {
                    return bindingInfos.ParentViewBindedProperty.GetIsVisiblePropertyValue(bindingInfos.ParentView);
                }
            }
            else
            {
                throw new Exception("Parent view can't be null! ");
            }
        }
    }
}
