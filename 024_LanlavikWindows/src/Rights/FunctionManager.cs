/*
 * Applies function-based access rights to WPF elements through attached properties. An element
 * names a function by id, and its effective right type and visibility come from that function,
 * from explicit overrides and from the rights of visual and non-visual parents. A lazily created
 * singleton wraps a FunctionManagerBase whose two dictionaries hold weak references to elements:
 * one keyed by registered Function, the other by function id for elements whose function is not
 * registered yet. Changes to these properties or to a registered Function go through
 * DispatchFunctionChange, which refreshes an element and walks its children by container type.
 * Each refresh waits until the element has a size and is loaded; RefreshComponent then sets
 * Visibility and read-only state, always keeping the smaller RightType as the more restrictive.
 */
using Lanlavik.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Media;
using Microsoft.Windows.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Decorator = System.Windows.Controls.Decorator;
using ContentControl = System.Windows.Controls.ContentControl;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Windows.Point;
using RoutingStrategy = System.Windows.RoutingStrategy;
using Size = System.Windows.Size;

namespace Lanlavik.Windows.Rights
{
    /// <summary>
    /// Derives from UIElement so the FunctionChange event can be exposed through AddHandler and
    /// RemoveHandler; the constructor is private, so the only instance is the one returned by
    /// Instance.
    /// </summary>
    public class FunctionManager : UIElement
    {

        #region Constructors ...

        /// <summary>
        /// Registers the attached properties and the routed event once, then overrides defaults per
        /// element type. An override on a base type also applies to its subclasses unless a closer
        /// type has its own override.
        /// </summary>
        static FunctionManager()
        {
            NonVisualParentProperty = DependencyProperty.RegisterAttached("NonVisualParentProperty", typeof(DependencyObject), typeof(FunctionManager));
            // Holds a function id string; each change runs Function_Changed, which moves the
            // element between function lists and re-evaluates it.
            FunctionProperty = DependencyProperty.RegisterAttached("Function", typeof(string), typeof(FunctionManager), new FrameworkPropertyMetadata(null, Function_Changed));
            // The default All adds no restriction, since every combination step keeps the smaller
            // value.
            OverrideRightTypeProperty = DependencyProperty.RegisterAttached("OverrideRightType", typeof(RightType), typeof(FunctionManager), new FrameworkPropertyMetadata(RightType.All, OverrideRightType_PropertyChanged));
            AcceptsReadOnlyStateProperty = DependencyProperty.RegisterAttached("AcceptsReadOnlyState", typeof(bool), typeof(FunctionManager), new FrameworkPropertyMetadata(true));
            DefaultVisibilityWithRightTypeNoneProperty = DependencyProperty.RegisterAttached("DefaultVisibilityWithRightTypeNone", typeof(Visibility), typeof(FunctionManager), new FrameworkPropertyMetadata(Visibility.Hidden, FunctionManager_DefaultVisibilityWithRightTypeNoneChanged));
            // Visible means no override; any other value replaces the rights-based visibility in
            // RefreshComponent.
            OverrideVisibilityProperty = DependencyProperty.RegisterAttached("OverrideVisibility", typeof(Visibility), typeof(FunctionManager), new FrameworkPropertyMetadata(Visibility.Visible, FunctionManager_OverrideVisibilityChanged));
            // Defaults to true, so an element combines its rights with its parents' unless it is
            // set to false.
            InheritParentsRightsProperty = DependencyProperty.RegisterAttached("InheritParentsRights", typeof(bool), typeof(FunctionManager), new FrameworkPropertyMetadata(true, FunctionManager_InheritParentsRightsChanged));

            // Bubbles upward from each element in OnFunctionChange, so ancestors' handlers can
            // lower the right type carried by RightTypeEventArgs.
            FunctionChangeEvent = EventManager.RegisterRoutedEvent("FunctionChange", RoutingStrategy.Bubble, typeof(RoutedRightTypeEventHandler), typeof(FunctionManager));

            // Stays null until a FunctionChange handler lowers the right type; from then on
            // GetRightTypeMoreRestrictive also caps the element at this value.
            RestrictiveRightTypeProperty = DependencyProperty.RegisterAttached("RestrictiveRightType", typeof(RightType?), typeof(FunctionManager), new UIPropertyMetadata(null));
            // Both flags start true and serve as one-shot guards, so SizeChanged and Loaded are
            // subscribed at most once per element.
            MustRaiseFunctionChangeWhenRenderedProperty = DependencyProperty.RegisterAttached("MustRaiseFunctionChangeWhenRendered", typeof(bool), typeof(FunctionManager), new UIPropertyMetadata(true));
            MustRaiseFunctionChangeWhenIsLoadedProperty = DependencyProperty.RegisterAttached("MustRaiseFunctionChangeWhenIsLoaded", typeof(bool), typeof(FunctionManager), new UIPropertyMetadata(true));

            // When the right type is None, tab items are collapsed and data grid cells stay
            // visible; every other element falls back to the Hidden default.
            DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(TabItem), new FrameworkPropertyMetadata(Visibility.Collapsed));
            DefaultVisibilityWithRightTypeNoneProperty.OverrideMetadata(typeof(Microsoft.Windows.Controls.DataGridCell), new FrameworkPropertyMetadata(Visibility.Visible));

            // Layout containers and text elements get false, so RefreshComponent does not call
            // PutReadOnlyState on them.
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(Decorator), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(ContentPresenter), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(TextBlock), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(Panel), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(ContentControl), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(Controls.DynamicControl), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(ItemsPresenter), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(Controls.DisplayDataControl), new FrameworkPropertyMetadata(false));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(Controls.CommentBox), new FrameworkPropertyMetadata(false));
            // ButtonBase is a ContentControl subclass, so this explicit true restores read-only
            // handling for buttons after the ContentControl override above.
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(System.Windows.Controls.Primitives.ButtonBase), new FrameworkPropertyMetadata(true));
            AcceptsReadOnlyStateProperty.OverrideMetadata(typeof(Controls.ExtendedTreeView), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// The base manager holds the function registry and both weak-reference dictionaries used
        /// throughout this class.
        /// </summary>
        private FunctionManager()
        {
            this._baseFunctionManager = new Lanlavik.Rights.FunctionManagerBase();
        }

        #endregion

        #region Private methods ...

        /// <summary>
        /// Parks an element whose function id is not registered yet, so AddFunction can attach it
        /// once a Function with that id arrives. The list for the id is created on first use. An
        /// element already held by a live reference is not added twice; a dead reference never
        /// matches because its Target is null.
        /// </summary>
        internal static void AddComponentsWithoutFunction(DependencyObject component, string idFunction)
        {
            if (!(Instance._baseFunctionManager._componentsWithoutFunction.ContainsKey(idFunction)))
            {
                Instance._baseFunctionManager._componentsWithoutFunction.Add(idFunction, new List<WeakReference>());
            }
            List<WeakReference> list = Instance._baseFunctionManager._componentsWithoutFunction[idFunction];
            WeakReference weakReference = new WeakReference(component);
            if (!(list.Exists((wr) => { return wr.Target == component; })))
            {
                list.Add(weakReference);
            };
        }

        /// <summary>
        /// List removal compares WeakReference objects by reference, so this removes only the exact
        /// instance taken from the same list, as AddFunction does.
        /// </summary>
        private static void RemoveComponentsWithoutFunction(WeakReference weakReference, string idFunction)
        {
            if (Instance._baseFunctionManager._componentsWithoutFunction.ContainsKey(idFunction))
            {
                Instance._baseFunctionManager._componentsWithoutFunction[idFunction].Remove(weakReference);
            }
        }

        /// <summary>
        /// Any property change on a registered Function re-dispatches rights recursively to every
        /// live element attached to it.
        /// </summary>
        void function_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Function function = (Function)sender;
            IterateOnComponentForRightFunctionAndLaunchAction(function, RaiseFunctionChange);
        }

        /// <summary>
        /// Unlike function_PropertyChanged, this only recomputes the visibility and read-only state
        /// of the attached elements and does not walk their children.
        /// </summary>
        internal static void RefreshComponents(Function function)
        {
            IterateOnComponentForRightFunctionAndLaunchAction(function, RefreshComponent);
        }

        /// <summary>
        /// Runs action on each live element of function; a function with no entry does nothing.
        /// Dead references are collected during the loop and removed afterwards, because removing
        /// from a List inside its own foreach throws InvalidOperationException.
        /// </summary>
        private static void IterateOnComponentForRightFunctionAndLaunchAction(Function function, IterateOnComponentDelegate action)
        {
            List<WeakReference> componentRefs;
            if (Instance._baseFunctionManager._componentsFunction.TryGetValue(function, out componentRefs))
            {
                var refsToDelete = new List<WeakReference>();
                foreach (var componentRef in componentRefs)
                {
                    var component = (DependencyObject)componentRef.Target;
                    if (component == null)
                    {
                        // The weak reference was garbaged collected, we must remove it.
                        refsToDelete.Add(componentRef);
                    }
                    else
                    {
                        // We update the component.
                        action(component);
                    }
                }

                foreach (var toDel in refsToDelete)
                {
                    Instance._baseFunctionManager._componentsFunction[function].Remove(toDel);
                }
            }
        }

        /// <summary>
        /// Registers function only once. A second call for a function already keyed in the element
        /// dictionary does nothing, which also keeps PropertyChanged from being subscribed twice.
        /// </summary>
        public void AddFunction(Function function)
        {
            if (!(_baseFunctionManager._componentsFunction.ContainsKey(function)))
            {
                // AddComponent below indexes _componentsFunction[function] directly, so this base
                // call has to create that entry first.
                this._baseFunctionManager.AddFunction(function);

                if (_baseFunctionManager._componentsWithoutFunction.ContainsKey(function.Id))
                {
                    List<WeakReference> lst = new List<WeakReference>();

                    // Each parked element is attached, reset to its default state and
                    // re-dispatched. References to collected elements are dropped together with
                    // the rest.
                    foreach (WeakReference dmLak in _baseFunctionManager._componentsWithoutFunction[function.Id])
                    {
                        DependencyObject component = (dmLak.Target as DependencyObject);
                        if (component != null)
                        {
                            AddComponent(function, component);
                            UpdateFunctionForComponent(component);
                            RaiseFunctionChange(component);
                        }
                        lst.Add(dmLak);
                    }

                    // Removal happens after the loop so the list is not changed while it is being
                    // enumerated; the id's entry is deleted once its list is empty.
                    foreach (WeakReference wr in lst)
                    {
                        RemoveComponentsWithoutFunction(wr, function.Id);
                    }

                    if (_baseFunctionManager._componentsWithoutFunction[function.Id].Count == 0)
                    {
                        _baseFunctionManager._componentsWithoutFunction.Remove(function.Id);
                    }
                }

                function.PropertyChanged += new PropertyChangedEventHandler(function_PropertyChanged);
            }
        }

        /// <summary>
        /// Unregisters function and re-evaluates its live elements. The element list is read before
        /// the base removal. Once the base manager no longer holds the function,
        /// UpdateFunctionForComponent collapses each element and parks it under its id, so a later
        /// AddFunction with that id picks it up again.
        /// </summary>
        public void RemoveFunction(Function function)
        {
            if (_baseFunctionManager._componentsFunction.ContainsKey(function))
            {
                List<WeakReference> refsFunction = _baseFunctionManager._componentsFunction[function];
                this._baseFunctionManager.RemoveFunction(function);

                // A new delegate with the same target and method compares equal, so this detaches
                // the handler added in AddFunction.
                function.PropertyChanged -= new PropertyChangedEventHandler(function_PropertyChanged);

                foreach (WeakReference wr in refsFunction)
                {
                    DependencyObject component = (wr.Target as DependencyObject);
                    if (component != null)
                    {
                        UpdateFunctionForComponent(component);
                    }
                }
            }
        }

        /// <summary>
        /// Runs RemoveFunction for every function, so elements are parked and handlers detached,
        /// before the base manager is cleared.
        /// </summary>
        public void ResetFunctions()
        {
            // The keys are copied first because RemoveFunction changes the dictionary, and
            // changing it while enumerating Keys would throw.
            List<Function> functionList = new List<Function>();
            foreach (Function f in _baseFunctionManager._componentsFunction.Keys)
            {
                if (_baseFunctionManager.ContainFunction(f))
                {
                    functionList.Add(f);
                }
            }

            for (int i = 0; i < functionList.Count; i++)
            {
                RemoveFunction(functionList[i]);
            }
            _baseFunctionManager.ResetFunctions();
        }

        public Function GetFunction(string id)
        {
            return (this._baseFunctionManager.GetFunction(id));
        }

        public bool ContainFunction(string idFunction)
        {
            return (this._baseFunctionManager.ContainFunctionById(idFunction));
        }

        public bool ContainFunction(Function function)
        {
            return (this._baseFunctionManager.ContainFunction(function));
        }

        /// <summary>
        /// Attaches an element to a registered function; an element already held by a live
        /// reference in the list is skipped.
        /// </summary>
        private static void AddComponent(Function function, DependencyObject dependencyObject)
        {
            var list = Instance._baseFunctionManager._componentsFunction[function];
            var weakReference = new WeakReference(dependencyObject);
            if (!(list.Exists((wr) => { return wr.Target == dependencyObject; })))
            {
                list.Add(weakReference);
            };
        }

        /// <summary>
        /// Removes the first reference to uiElement. The break is required because continuing the
        /// foreach after Remove would throw.
        /// </summary>
        private static void RemoveListUIElements(DependencyObject uiElement, Function function)
        {
            foreach (WeakReference wr in Instance._baseFunctionManager._componentsFunction[function])
            {
                if (uiElement == wr.Target)
                {
                    Instance._baseFunctionManager._componentsFunction[function].Remove(wr);
                    break;
                }
            }
        }

        /// <summary>
        /// Resolves an element's right type, including its ancestors when InheritParentsRights is
        /// true. The parent is NonVisualParent if set; otherwise it is the visual parent, the
        /// ContainerVisual parent, or a data grid column's owning grid. Example: if the element's
        /// own value is All and the parent's own value is smaller, the parent's value is returned
        /// at once. Otherwise the parent's whole chain is resolved recursively, and the smaller of
        /// that result and the element's own value wins.
        /// </summary>
        internal static RightType? GetVisualRightTypeMoreRestrictive(DependencyObject component)
        {
            // With ForceAllVisibilitiesAndRights set, every element resolves to All regardless of
            // functions and overrides.
            if (ForceAllVisibilitiesAndRights)
            {
                return RightType.All;
            }

            RightType? rightType = GetRightTypeMoreRestrictive(component);
            DependencyObject visualParent = null;
            FrameworkElement feComponent = component as FrameworkElement;

            visualParent = (DependencyObject)component.GetValue(NonVisualParentProperty);

            if (visualParent == null)
            {
                if (feComponent != null)
                {
                    visualParent = System.Windows.Media.VisualTreeHelper.GetParent(component);
                }
                else
                {
                    ContainerVisual cVisual = component as ContainerVisual;
                    if (cVisual != null)
                    {
                        visualParent = cVisual.Parent;
                    }
                    else
                    {
                        Microsoft.Windows.Controls.DataGridColumn dataGridColumn = component as Microsoft.Windows.Controls.DataGridColumn;
                        if (dataGridColumn != null)
                        {
                            visualParent = dataGridColumn.DataGridOwner;
                        }
                    }
                }
            }

            // When inheritance is off, or at a root with no parent, only the element's own
            // combined value counts.
            if ((bool)component.GetValue(InheritParentsRightsProperty) && visualParent != null)
            {
                RightType? visualRightTypeMoreRestrictiveParent = GetRightTypeMoreRestrictive(visualParent);
                if (visualRightTypeMoreRestrictiveParent.HasValue)
                {
                    // Si rightType est moins restrictif que visualRightTypeMoreRestrictiveParent, on renvois les droits parents.
                    // Sinon on continue
                    if (visualRightTypeMoreRestrictiveParent < rightType && visualRightTypeMoreRestrictiveParent != null && rightType != null)
                    {
                        return visualRightTypeMoreRestrictiveParent;
                    }
                    else
                    {
                        // The recursion climbs one parent per call until it reaches an element
                        // with no parent or with inheritance turned off.
                        visualRightTypeMoreRestrictiveParent = GetVisualRightTypeMoreRestrictive(visualParent);
                        // Si rightType est moins restrictif que visualRightTypeMoreRestrictiveParent, on renvois les droits parents.
                        // Sinon on continue
                        if (visualRightTypeMoreRestrictiveParent < rightType && visualRightTypeMoreRestrictiveParent != null && rightType != null)
                        {
                            return visualRightTypeMoreRestrictiveParent;
                        }
                        else
                        {
                            return rightType;
                        }
                    }
                }
            }

            return rightType;
        }

        /// <summary>
        /// One-shot handler attached by DeferRefreshComponent. It unsubscribes first, then
        /// dispatches without recursion, so only children lacking their own Function value are
        /// revisited.
        /// </summary>
        private static void FunctionManager_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            FrameworkElement ue = (FrameworkElement)sender;
            if (ue != null)
            {
                ue.SizeChanged -= FunctionManager_SizeChanged;
                DispatchFunctionChange(ue, false);
            }
        }

        /// <summary>
        /// One-shot handler attached by DoRefreshComponent. It unsubscribes, sets the Loaded flag
        /// back to true so a later refresh while unloaded can subscribe again, then refreshes the
        /// now-loaded element.
        /// </summary>
        static void frameworkElement_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement ue = (FrameworkElement)sender;
            if (ue != null)
            {
                //il faut fermer le handle des qu'on le tuilise sinon il peut etre execut plusieurs fois par composant.
                ue.Loaded -= frameworkElement_Loaded;
                SetMustRaiseFunctionWhenIsLoadedChange(ue, true);
                RefreshComponent(ue);
            }
        }

        #endregion

        #region Public methods ...

        /// <summary>
        /// Public entry point for an element's resolved right type, including inherited
        /// restrictions.
        /// </summary>
        public static RightType? GetEffectiveRightType(DependencyObject component)
        {
            if (ForceAllVisibilitiesAndRights)
            {
                return RightType.All;
            }
            return GetVisualRightTypeMoreRestrictive(component);
        }

        #endregion

        #region Functions dependency property ...

        /// <summary>
        /// Reads property from the element. When the element has no local value and a
        /// NonVisualParent is set, the parent's value is used instead. A null result falls back to
        /// the element's own value, which is the registered default for properties that have one.
        /// </summary>
        internal static object GetAttachedProperty(DependencyObject component, DependencyProperty property)
        {
            object result = null;

            if (component.ReadLocalValue(property) == DependencyProperty.UnsetValue)
            {
                DependencyObject nonVisualParent = (DependencyObject)component.GetValue(NonVisualParentProperty);
                if (nonVisualParent != null)
                {
                    result = nonVisualParent.GetValue(property);
                }
            }
            if (result == null)
                result = component.GetValue(property);

            return result;
        }

        /// <summary>
        /// Keeps the smallest of several values: the override right type (possibly the non-visual
        /// parent's), the non-visual parent's override when inheritance is on, and the element's
        /// own override. Once Instance exists, it also considers the Function's right type and the
        /// stored RestrictiveRightType. Example: own override All with function right type None
        /// gives None. A null RestrictiveRightType compares false and leaves the result unchanged.
        /// </summary>
        private static RightType GetRightTypeMoreRestrictive(DependencyObject component)
        {
            RightType? result = (RightType?)GetAttachedProperty(component, OverrideRightTypeProperty);

            object overrideRightType_NonVisualParent = null;
            DependencyObject nonVisualParent = (DependencyObject)component.GetValue(NonVisualParentProperty);
            if (nonVisualParent != null)
            {
                overrideRightType_NonVisualParent = nonVisualParent.GetValue(OverrideRightTypeProperty);
            }

            if ((bool)component.GetValue(InheritParentsRightsProperty) && overrideRightType_NonVisualParent != null)
            {
                RightType rightType = (RightType)overrideRightType_NonVisualParent;
                if (rightType < result)
                    result = rightType;
            }

            RightType overrideRightType = (RightType)component.GetValue(OverrideRightTypeProperty);
            result = overrideRightType < result ? overrideRightType : result;

            // _isInitialized becomes true only when the Instance getter first runs; before that,
            // functions and restrictive types are not consulted.
            if (_isInitialized)
            {
                Function function = GetRealFunction(component);
                if (((Function)function != null))
                {
                    result = function.RightType < result ? function.RightType : result;

                }

                if (result != null)
                {
                    if (GetRestrictiveRightType(component) < result)
                        result = GetRestrictiveRightType(component);
                }
            }

            return result.Value;
        }

        /// <summary>
        /// The id falls back to the NonVisualParent's id when the element has no local value.
        /// </summary>
        public static string GetFunction(DependencyObject component)
        {
            return (string)GetAttachedProperty(component, FunctionProperty);

        }

        /// <summary>
        /// Maps the element's id to the registered Function through the singleton's base manager.
        /// </summary>
        public static Function GetRealFunction(DependencyObject component)
        {
            return Instance.GetFunction(GetFunction(component));
        }


        public static void SetFunction(DependencyObject component, string idFunction)
        {
            component.SetValue(FunctionProperty, idFunction);
        }

        /// <summary>
        /// Moves the element from the old function's list to the new one when the two ids resolve
        /// to different Function objects. Unregistered ids resolve to null and touch no list. The
        /// element is re-evaluated in every case.
        /// </summary>
        static void Function_Changed(DependencyObject component, DependencyPropertyChangedEventArgs e)
        {
            string oldValue = e.OldValue as string;
            string newValue = e.NewValue as string;

            Function newFunction = FunctionManager.Instance.GetFunction(newValue);
            Function oldFunction = FunctionManager.Instance.GetFunction(oldValue);

            if (oldFunction != newFunction)
            {
                if (oldFunction != null)
                    RemoveListUIElements(component, oldFunction);

                if (newFunction != null)
                    AddComponent(newFunction, component);
            }

            UpdateFunctionForComponent(component);
        }

        /// <summary>
        /// Resets an IComponentFunction to its default state. When the id names no registered
        /// function, the element is collapsed and parked under the id for AddFunction; a null or
        /// empty id is collapsed but not parked. Outside design mode, a refresh is then scheduled.
        /// </summary>
        private static void UpdateFunctionForComponent(DependencyObject component)
        {
            if (DesignModeHelper.IsInDesignMode)
                return;

            string idFunction = GetFunction(component);
            Function function = GetRealFunction(component);

            IComponentFunction iComponentFunction = component as IComponentFunction;
            if (iComponentFunction != null)
            {
                iComponentFunction.SetDefaultState();
            }

            if (function == null || (!(Instance._baseFunctionManager.ContainFunction(function))))
            {
                UIElement ue = component as UIElement;
                if (ue != null)
                {
                    ue.Visibility = Visibility.Collapsed;
                }

                if (!string.IsNullOrEmpty(idFunction))
                {
                    AddComponentsWithoutFunction(component, idFunction);
                }
            }
            DeferRefreshComponent(component);
        }

        /// <summary>
        /// An unmeasured element, with DesiredSize 0 by 0, is not refreshed yet; a SizeChanged
        /// handler dispatches once it has a size. Removing before adding keeps the handler from
        /// being attached twice. Because the flag is set to false and nothing in this class sets it
        /// back, later calls on the same element refresh at once. TableRow elements and objects
        /// that are not FrameworkElements are refreshed immediately.
        /// </summary>
        private static void DeferRefreshComponent(DependencyObject component)
        {
            UIElement uiElement = component as UIElement;
            FrameworkElement fe = component as FrameworkElement;

            if (fe != null)
            {
                if (!(uiElement is Controls.TableRow) && FunctionManager.GetMustRaiseFunctionWhenRendered(fe) && uiElement.DesiredSize == new Size(0d, 0d))
                {
                    fe.SizeChanged -= new SizeChangedEventHandler(FunctionManager_SizeChanged);
                    fe.SizeChanged += new SizeChangedEventHandler(FunctionManager_SizeChanged);
                    FunctionManager.SetMustRaiseFunctionWhenRendered(fe, false);
                }
                else
                {
                    DoRefreshComponent(component);
                }
            }
            else
            {
                DoRefreshComponent(component);
            }
        }


        #endregion

        #region OverrideRightType dependency property ...

        /// <summary>
        /// Reads the override with the NonVisualParent fallback of GetAttachedProperty;
        /// ForceAllVisibilitiesAndRights makes it All.
        /// </summary>
        public static RightType GetOverrideRightType(DependencyObject component)
        {
            if (ForceAllVisibilitiesAndRights)
            {
                return RightType.All;
            }

            return (RightType)GetAttachedProperty(component, OverrideRightTypeProperty);
        }

        public static void SetOverrideRightType(DependencyObject component, RightType rightType)
        {
            component.SetValue(OverrideRightTypeProperty, rightType);
        }

        /// <summary>
        /// A changed override re-dispatches to the element and, recursively, to its children.
        /// </summary>
        static void OverrideRightType_PropertyChanged(DependencyObject component, DependencyPropertyChangedEventArgs e)
        {
            RaiseFunctionChange(component);
        }

        #endregion

        #region AcceptsReadOnlyState dependency property ...

        internal static bool GetAcceptsReadOnlyState(DependencyObject component)
        {
            return (bool)component.GetValue(AcceptsReadOnlyStateProperty);
        }

        internal static void SetAcceptsReadOnlyState(DependencyObject component, bool value)
        {
            component.SetValue(AcceptsReadOnlyStateProperty, value);
        }

        #endregion

        #region DefaultVisibilityWithRightTypeNone dependency property ...

        /// <summary>
        /// The default visibility only matters while the element resolves to None, so other
        /// elements are not re-dispatched.
        /// </summary>
        static void FunctionManager_DefaultVisibilityWithRightTypeNoneChanged(DependencyObject component, DependencyPropertyChangedEventArgs e)
        {
            if (GetRightTypeMoreRestrictive(component) == RightType.None)
            {
                RaiseFunctionChange(component);
            }
        }

        public static Visibility GetDefaultVisibilityWithRightTypeNone(DependencyObject component)
        {
            return (Visibility)component.GetValue(DefaultVisibilityWithRightTypeNoneProperty);
        }

        public static void SetDefaultVisibilityWithRightTypeNone(DependencyObject component, Visibility value)
        {
            component.SetValue(DefaultVisibilityWithRightTypeNoneProperty, value);
        }

        #endregion

        #region OverrideVisibility dependency property ...

        /// <summary>
        /// Combines the element's override visibility with its NonVisualParent's: any parent value
        /// other than Visible replaces the element's. Example: element Visible with parent
        /// Collapsed gives Collapsed; element Collapsed with parent Visible stays Collapsed.
        /// </summary>
        public static Visibility GetOverrideVisibility(DependencyObject component)
        {
            if (ForceAllVisibilitiesAndRights)
            {
                return Visibility.Visible;
            }

            object overrideVisibility_nVisualParent = null;

            // A bound override is first pulled from its source, so the value read below is current
            // even if the binding has not pushed it yet.
            System.Windows.Data.BindingExpression bindingExpression = System.Windows.Data.BindingOperations.GetBindingExpression(component, OverrideVisibilityProperty);
            if (bindingExpression != null)
                bindingExpression.UpdateTarget();

            Visibility result = (Visibility)(component).GetValue(OverrideVisibilityProperty);
            DependencyObject nonVisualParent = (DependencyObject)component.GetValue(NonVisualParentProperty);
            if (nonVisualParent != null)
            {
                overrideVisibility_nVisualParent = nonVisualParent.GetValue(OverrideVisibilityProperty);
            }

            if (overrideVisibility_nVisualParent != null)
            {
                Visibility visibility = (Visibility)overrideVisibility_nVisualParent;
                if (visibility != Visibility.Visible)
                {
                    result = visibility;
                }
            }

            return result;
        }

        public static void SetOverrideVisibility(DependencyObject component, Visibility value)
        {
            component.SetValue(OverrideVisibilityProperty, value);
        }

        /// <summary>
        /// Overrides the visibility of <paramref name="component"/>: <see cref="FunctionVisibilityStatus.Inherit"/> leaves it to
        /// the rights (the default, visible), <see cref="FunctionVisibilityStatus.Collapsed"/> hides it whatever the rights.
        /// </summary>
        public static void SetOverrideVisibility(DependencyObject component, FunctionVisibilityStatus status)
        {
            SetOverrideVisibility(component, status == FunctionVisibilityStatus.Collapsed ? Visibility.Collapsed : Visibility.Visible);
        }

        /// <summary>
        /// A changed visibility override re-dispatches recursively, just as a changed right type
        /// override does.
        /// </summary>
        static void FunctionManager_OverrideVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DependencyObject component = sender as DependencyObject;
            RaiseFunctionChange(component);
        }

        #endregion

        #region InheritParentsRights dependency property ...

        public static bool GetInheritParentsRights(DependencyObject component)
        {
            return (bool)component.GetValue(InheritParentsRightsProperty);
        }

        public static void SetInheritParentsRights(DependencyObject component, bool value)
        {
            component.SetValue(InheritParentsRightsProperty, value);
        }

        /// <summary>
        /// Turning inheritance on or off changes how ancestors combine, so the element and its
        /// children are re-dispatched.
        /// </summary>
        static void FunctionManager_InheritParentsRightsChanged(DependencyObject component, DependencyPropertyChangedEventArgs e)
        {
            RaiseFunctionChange(component);
        }

        #endregion

        #region FuntionChange event ...

        /// <summary>
        /// CLR wrapper that adds handlers to the singleton itself; the event is raised on each
        /// element in OnFunctionChange.
        /// </summary>
        public event RoutedRightTypeEventHandler FunctionChange
        {
            add { AddHandler(FunctionChangeEvent, value); }
            remove { RemoveHandler(FunctionChangeEvent, value); }
        }

        /// <summary>
        /// Takes the smaller of the element's override right type and its function's right type,
        /// then raises FunctionChange with it so ancestors' handlers can lower it. If a handler
        /// changed the value, it is stored as RestrictiveRightType, which
        /// GetRightTypeMoreRestrictive then applies; an earlier stored value stays when no handler
        /// changes it. The element is then refreshed and its visual read-only state updated.
        /// </summary>
        protected virtual void OnFunctionChange(UIElement uiElement)
        {
            UIElementUtils.ResetIsReadOnlyHelperProperty(uiElement);

            Function function = GetRealFunction(uiElement);

            RightType? overrideRightType = GetOverrideRightType(uiElement);
            if (function != null && function.RightType < overrideRightType)
                overrideRightType = function.RightType;

            RightTypeEventArgs e = new RightTypeEventArgs(FunctionChangeEvent, overrideRightType);
            uiElement.RaiseEvent(e);

            //Modification des droits restrictifs.
            if (e.RightType != overrideRightType)
                SetRestrictiveRightType(uiElement, e.RightType);

            DoRefreshComponent(uiElement);

            UIElementUtils.UpdateVisualReadOnly(uiElement);
        }

        /// <summary>
        /// Refreshes now if the element is loaded or is not a FrameworkElement. Otherwise it
        /// subscribes Loaded once, guarded by the flag, and frameworkElement_Loaded refreshes
        /// later. A null argument does nothing.
        /// </summary>
        private static void DoRefreshComponent(DependencyObject o)
        {
            if (o != null)
            {
                FrameworkElement fe = o as FrameworkElement;

                if (fe != null && !fe.IsLoaded)
                {
                    if (FunctionManager.GetMustRaiseFunctionWhenIsLoadedChange(fe))
                    {
                        fe.Loaded += new RoutedEventHandler(frameworkElement_Loaded);
                        FunctionManager.SetMustRaiseFunctionWhenIsLoadedChange(fe, false);
                    }
                }
                else
                {
                    RefreshComponent(o);
                }
            }
        }

        private static RightType? GetRestrictiveRightType(DependencyObject component)
        {
            return (RightType?)component.GetValue(RestrictiveRightTypeProperty);
        }

        private static void SetRestrictiveRightType(DependencyObject component, RightType? rightType)
        {
            component.SetValue(RestrictiveRightTypeProperty, rightType);
        }

        /// <summary>
        /// Applies the resolved rights. Visibility is Visible unless one of two cases applies: an
        /// override visibility other than Visible wins, or a right type of None uses
        /// DefaultVisibilityWithRightTypeNone. Example: a TabItem that resolves to None with a
        /// Visible override becomes Collapsed.
        /// </summary>
        internal static void RefreshComponent(DependencyObject component)
        {
            RightType? rightType = GetVisualRightTypeMoreRestrictive(component);
            Visibility overrideVisibility = GetOverrideVisibility(component);
            Visibility visibility = Visibility.Visible;

            if (rightType != null)
            {
                if (overrideVisibility == Visibility.Visible)
                {
                    visibility = rightType == RightType.None && rightType != null ? GetDefaultVisibilityWithRightTypeNone(component) : Visibility.Visible;
                }
                else
                {
                    visibility = overrideVisibility;
                }
            }

            // An IComponentFunction handles visibility and rights itself and returns early, so the
            // read-only step below does not run for it.
            IComponentFunction iComponentFunction = component as IComponentFunction;
            if (iComponentFunction != null)
            {
                iComponentFunction.Visibility = visibility;
                iComponentFunction.UpdatedVisualRights(rightType.Value);
                return;
            }

            UIElement uiElement = component as UIElement;
            if (uiElement != null)
            {
                uiElement.Visibility = visibility;

                // Read-only state is applied only when no visibility override is active and the
                // element's type accepts it according to AcceptsReadOnlyState.
                if (overrideVisibility == Visibility.Visible && GetAcceptsReadOnlyState(uiElement))
                {
                    UIElementUtils.PutReadOnlyState(uiElement, rightType.Value);
                }
            }
        }

        internal static bool GetMustRaiseFunctionWhenRendered(DependencyObject obj)
        {
            return (bool)obj.GetValue(FunctionManager.MustRaiseFunctionChangeWhenRenderedProperty);
        }
        internal static void SetMustRaiseFunctionWhenRendered(DependencyObject obj, bool value)
        {
            obj.SetValue(FunctionManager.MustRaiseFunctionChangeWhenRenderedProperty, value);
        }

        private static bool GetMustRaiseFunctionWhenIsLoadedChange(DependencyObject obj)
        {
            return (bool)obj.GetValue(FunctionManager.MustRaiseFunctionChangeWhenIsLoadedProperty);
        }
        private static void SetMustRaiseFunctionWhenIsLoadedChange(DependencyObject obj, bool value)
        {
            obj.SetValue(FunctionManager.MustRaiseFunctionChangeWhenIsLoadedProperty, value);
        }

        #endregion

        #region ...

        /// <summary>
        /// Full recursive dispatch, used when a function or one of the attached properties changes.
        /// </summary>
        internal static void RaiseFunctionChange(DependencyObject component)
        {
            DispatchFunctionChange(component, true);
        }

        /// <summary>
        /// Refreshes component, then descends into its content by container type: a content
        /// presenter's first child, a content control's content, a decorator's child, a panel's
        /// children, and specific custom controls. When recursive is false, children with a local
        /// Function value are skipped, because their own function drives them. A UIElement ends
        /// with OnFunctionChange, so it is refreshed both before and after its children; other
        /// objects only get another deferred refresh.
        /// </summary>
        private static void DispatchFunctionChange(DependencyObject component, bool recursive)
        {
            if (DesignModeHelper.IsInDesignMode)
                return;

            DeferRefreshComponent(component);

            // For an IContentHost, the first visual child is marked with the host as
            // NonVisualParent, so its right and visibility lookups go through the host. Descent
            // then continues from that child's first child, which is also the element that
            // receives OnFunctionChange at the end.
            if (component is IContentHost && System.Windows.Media.VisualTreeHelper.GetChildrenCount(component) > 0)
            {
                ContainerVisual cv = (ContainerVisual)System.Windows.Media.VisualTreeHelper.GetChild(component, 0);
                if (cv != null)
                {
                    cv.SetValue(NonVisualParentProperty, component);
                    component = cv.Children[0];
                }
            }

            ContentPresenter contentPresenter = component as ContentPresenter;
            if (contentPresenter != null)
            {
                // A ContentPresenter is entered through the first child found by FindFirstChild
                // rather than through its Content.
                DependencyObject child = contentPresenter.FindFirstChild<DependencyObject>();
                if (child != null)
                {
                    if (recursive || child.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                        DispatchFunctionChange(child, recursive);
                }
            }
            else
            {
                ContentControl contentControl = component as ContentControl;
                if (contentControl != null)
                {
                    DependencyObject child = contentControl.Content as DependencyObject;

                    // Content that is not a DependencyObject gives no element to dispatch to, so
                    // in recursive mode the control's children from GetChildren are used instead.
                    if (child == null && contentControl.Content != null && recursive != false)
                    {
                        DispatchFunctionChangeOnContentControl(contentControl, recursive);
                    }
                    else if (child != null)
                    {
                        if (recursive || child.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                            DispatchFunctionChange(child, recursive);
                    }
                }
                else
                {
                    Decorator decorator = component as Decorator;
                    if (decorator != null)
                    {
                        DependencyObject child = decorator.Child;
                        if (child != null)
                        {
                            if (recursive || child.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                DispatchFunctionChange(child, recursive);
                        }
                    }
                    else
                    {
                        Panel panel = component as Panel;
                        if (panel != null)
                        {
                            foreach (object obj in panel.Children)
                            {
                                DependencyObject d = obj as DependencyObject;
                                if (d != null)
                                {
                                    if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                        DispatchFunctionChange(d, recursive);
                                }
                            }
                        }
                        else
                        {
                            Controls.DisplayDataControl displayDataControl = component as Controls.DisplayDataControl;
                            if (displayDataControl != null)
                            {
                                // The master, slave and filter parts of a DisplayDataControl are
                                // dispatched one after another, each with the same local Function
                                // check.
                                DependencyObject d = displayDataControl.Master;
                                if (d != null)
                                {
                                    if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                        DispatchFunctionChange(d, recursive);
                                }

                                d = displayDataControl.Slave;
                                if (d != null)
                                {
                                    if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                        DispatchFunctionChange(d, recursive);
                                }

                                d = displayDataControl.Filter;
                                if (d != null)
                                {
                                    if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                        DispatchFunctionChange(d, recursive);
                                }
                            }
                            else
                            {
                                Controls.TableRow tableRow = component as Controls.TableRow;
                                if (tableRow != null)
                                {
                                    // TableRow entries are read by index, and null entries are
                                    // skipped.
                                    for (int i = 0; i < tableRow.Count; ++i)
                                    {
                                        DependencyObject d = tableRow[i];
                                        if (d != null)
                                        {
                                            if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                                DispatchFunctionChange(d, recursive);
                                        }
                                    }
                                }
                                else
                                {
                                    Controls.ExtendedTabControl tabControl = component as Controls.ExtendedTabControl;
                                    if (tabControl != null)
                                    {
                                        // Tab items are skipped entirely when the tab control
                                        // itself resolves to None.
                                        var rightTypeMoreRestrictive = GetVisualRightTypeMoreRestrictive(tabControl);
                                        if (rightTypeMoreRestrictive != RightType.None)
                                            for (int i = 0; i < tabControl.Items.Count; ++i)
                                            {
                                                DependencyObject d = tabControl.Items[i] as DependencyObject;
                                                if (d != null)
                                                {
                                                    if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                                        DispatchFunctionChange(d, recursive);
                                                }
                                            }
                                    }
                                    else
                                    {
                                        Controls.DynamicControl dynamicControl = component as Controls.DynamicControl;
                                        if (dynamicControl != null)
                                        {
                                            // A DynamicControl is entered through the element
                                            // returned by GetContentControl.
                                            FrameworkElement d = dynamicControl.GetContentControl();
                                            if (d != null)
                                            {
                                                if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                                                    DispatchFunctionChange(d, recursive);
                                            }
                                        }
                                        else if (!DispatchFunctionChangeOnTreeview(component, recursive))
                                            if (!DispatchFunctionChangeOnNavigator(component, recursive))
                                                if (!DispatchFunctionChangeOnIExtendedDataGridColumn(component, recursive))
                                                    if (!DispatchFunctionChangeOnExtendedDataGrid(component, recursive))
                                                        DispatchFunctionChangeOnLookup(component, recursive);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            UIElement uiElement = component as UIElement;
            if (uiElement != null)
                FunctionManager.Instance.OnFunctionChange(uiElement);
            else
                DeferRefreshComponent(component);
        }

        /// <summary>
        /// Dispatches to the items of an ExtendedTreeView or ExtendedTreeViewItem. Plain data items
        /// are mapped to their generated containers, and items with no generated container are
        /// skipped. Returns true for either type even when it has no items.
        /// </summary>
        private static bool DispatchFunctionChangeOnTreeview(DependencyObject component, bool recursive)
        {
            bool result = false;

            ItemCollection items = null;
            ItemContainerGenerator itemContainerGenerator = null;
            Controls.ExtendedTreeView treeview = component as Controls.ExtendedTreeView;
            if (treeview != null)
            {
                itemContainerGenerator = treeview.ItemContainerGenerator;
                items = treeview.Items;
            }
            else
            {
                Controls.ExtendedTreeViewItem treeViewItem = component as Controls.ExtendedTreeViewItem;
                if (treeViewItem != null)
                {
                    itemContainerGenerator = treeViewItem.ItemContainerGenerator;
                    items = treeViewItem.Items;
                }
            }

            if (items != null)
            {
                foreach (object obj in items)
                {
                    DependencyObject d = obj as DependencyObject;
                    if (d == null && itemContainerGenerator != null)
                    {
                        d = itemContainerGenerator.ContainerFromItem(obj) as DependencyObject;
                    }

                    if (d != null)
                    {
                        if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                            DispatchFunctionChange(d, recursive);
                    }
                }

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Dispatches to each element returned by GetChildren; returns true for any non-null
        /// control.
        /// </summary>
        private static bool DispatchFunctionChangeOnContentControl(ContentControl contentControl, bool recursive)
        {
            bool result = false;

            if (contentControl != null)
            {
                ICollection<DependencyObject> dependencyObjects = contentControl.GetChildren();
                foreach (DependencyObject d in dependencyObjects)
                {
                    if (d != null)
                    {
                        if (recursive || d.ReadLocalValue(FunctionProperty) == DependencyProperty.UnsetValue)
                            DispatchFunctionChange(d, recursive);
                    }
                }

                result = true;
            }


            return result;
        }

        /// <summary>
        /// Both Navigator UIs are dispatched without the local Function check; returns true for any
        /// Navigator.
        /// </summary>
        private static bool DispatchFunctionChangeOnNavigator(DependencyObject component, bool recursive)
        {
            bool result = false;

            Controls.Navigator navigator = component as Controls.Navigator;
            if (navigator != null)
            {
                if (navigator.UIAfterNavigate != null)
                    DispatchFunctionChange(navigator.UIAfterNavigate, recursive);
                if (navigator.UIBetweenNavigate != null)
                    DispatchFunctionChange(navigator.UIBetweenNavigate, recursive);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Only the in-form display mode has a selected text presenter to dispatch to, but any
        /// Lookup returns true.
        /// </summary>
        private static bool DispatchFunctionChangeOnLookup(DependencyObject component, bool recursive)
        {
            bool result = false;

            Controls.Lookup lookup = component as Controls.Lookup;
            if (lookup != null)
            {
                if (lookup.DisplayMode == Controls.LookupDisplayMode.InForm && lookup.SelectedTextPresenter != null)
                    DispatchFunctionChange(lookup.SelectedTextPresenter, recursive);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Cells are held through weak references; collected cells are skipped and live ones are
        /// dispatched without the local Function check.
        /// </summary>
        private static bool DispatchFunctionChangeOnIExtendedDataGridColumn(DependencyObject component, bool recursive)
        {
            bool result = false;

            Controls.IExtendedDataGridColumn extendedDataGridColumn = component as Controls.IExtendedDataGridColumn;
            if (extendedDataGridColumn != null)
            {
                foreach (WeakReference wr in extendedDataGridColumn.Cells)
                {
                    //il faut recuperer le composant s'il n'a pas t supprim par le GC
                    Microsoft.Windows.Controls.DataGridCell Cell = wr.Target as Microsoft.Windows.Controls.DataGridCell;
                    if (Cell != null)
                        DispatchFunctionChange(Cell, recursive);
                }
                result = true;
            }

            return result;
        }


        /// <summary>
        /// Dispatches to each column. A column is not a UIElement, so its dispatch ends in
        /// DeferRefreshComponent, and its rights inherit from the grid through DataGridOwner.
        /// </summary>
        private static bool DispatchFunctionChangeOnExtendedDataGrid(DependencyObject component, bool recursive)
        {
            bool result = false;

            Controls.ExtendedDataGrid extendedDataGridColumn = component as Controls.ExtendedDataGrid;
            if (extendedDataGridColumn != null)
            {
                foreach (Microsoft.Windows.Controls.DataGridColumn column in extendedDataGridColumn.Columns)
                {
                    DispatchFunctionChange(column, recursive);
                }
                result = true;
            }

            return result;
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Created on first access, which also sets _isInitialized so that function rights start to
        /// count in GetRightTypeMoreRestrictive.
        /// </summary>
        public static FunctionManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FunctionManager();
                    _isInitialized = true;
                }
                return _instance;
            }
        }
        static FunctionManager _instance;
        private static bool _isInitialized = false;

        /// <summary>
        /// When true, right type and override visibility queries return All and Visible, so every
        /// element is shown with full rights.
        /// </summary>
        internal static bool ForceAllVisibilitiesAndRights;
        Lanlavik.Rights.FunctionManagerBase _baseFunctionManager;

        /// <summary>
        /// Signature of the per-element actions passed to
        /// IterateOnComponentForRightFunctionAndLaunchAction.
        /// </summary>
        delegate void IterateOnComponentDelegate(DependencyObject component);

        #endregion

        #region Dependency property declaration ...

        /// <summary>
        /// Links an element to a host whose overrides and function id it reads.
        /// GetVisualRightTypeMoreRestrictive also uses this host as the element's parent in place
        /// of the visual parent.
        /// </summary>
        internal static readonly DependencyProperty NonVisualParentProperty;
        public static readonly DependencyProperty FunctionProperty;
        public static readonly DependencyProperty OverrideRightTypeProperty;
        internal static readonly DependencyProperty AcceptsReadOnlyStateProperty;
        public static readonly DependencyProperty DefaultVisibilityWithRightTypeNoneProperty;
        public static readonly DependencyProperty OverrideVisibilityProperty;
        public static readonly DependencyProperty InheritParentsRightsProperty;
        public static readonly RoutedEvent FunctionChangeEvent;

        internal static readonly DependencyProperty RestrictiveRightTypeProperty;
        private static readonly DependencyProperty MustRaiseFunctionChangeWhenRenderedProperty;
        private static readonly DependencyProperty MustRaiseFunctionChangeWhenIsLoadedProperty;

        #endregion
    }
}
