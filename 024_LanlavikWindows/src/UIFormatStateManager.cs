/*
 * Reads, merges, compares, stores and serializes the layout state (format state) of the named
 * controls inside a UserControl, and applies it back to them. Controls opt in through the attached
 * FormatStateMode property. A Persist value registers a per-control behavior through
 * FormatStateBehaviorFactory, and GetChildren walks the element tree so that each opted-in, named
 * control's state is collected into a MainFormatState. That state is merged with the one held in
 * the inherited FormatStateContext property. Setting that context on the UserControl triggers
 * OnContextChanged on every descendant, which pushes the matching entry, looked up by element
 * Name, back into the control. An instance also captures the merged state at the first Loaded
 * event as the default that ApplyDefaultFormat restores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Media;
using IO = System.IO;

namespace Lanlavik.Windows
{
    /// <summary>
    /// LanlavikFormat Manager
    /// </summary>
    public class UIFormatStateManager
    {
        #region Fields

        /// <summary>
        /// Attached storage for a MainFormatState, registered under the name "LoadedFormatState"
        /// with no change callback, so setting it has no effect on layout.
        /// </summary>
        public static readonly DependencyProperty AfterLoadFormatStateProperty = DependencyProperty.RegisterAttached("LoadedFormatState",
                                                                                                          typeof(MainFormatState),
                                                                                                          typeof(UIFormatStateManager),
                                                                                                          new FrameworkPropertyMetadata());

        /// <summary>
        /// Inherited context: a value set on the UserControl flows down to every descendant, and
        /// OnContextChanged runs for each element whose effective value changes.
        /// </summary>
        public static readonly DependencyProperty FormatStateContextProperty = DependencyProperty.RegisterAttached("FormatStateContext",
                                                                                                               typeof(MainFormatState),
                                                                                                               typeof(UIFormatStateManager),
                                                                                                               new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnContextChanged));

        /// <summary>
        /// Opt-in flag, deliberately not inherited (Options.None), so each control that should be
        /// saved needs its own Persist value; the callback attaches a behavior.
        /// </summary>
        public static readonly DependencyProperty FormatStateModeProperty = DependencyProperty.RegisterAttached("FormatStateMode",
                                                                                                             typeof(FormatStateMode),
                                                                                                             typeof(UIFormatStateManager),
                                                                                                             new FrameworkPropertyMetadata(FormatStateMode.None, FrameworkPropertyMetadataOptions.None, OnFormatStateModeChanged));

        /// <summary>
        /// Form identifier copied into MainFormatState.IdForm by GetFormatState; defaults to "Main"
        /// when unset.
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached("Id",
                                                                                                typeof(string),
                                                                                                typeof(UIFormatStateManager),
                                                                                                new FrameworkPropertyMetadata("Main"));

        /// <summary>
        /// Copied into MainFormatState.TechnicalVersion by GetFormatState; defaults to "1.0".
        /// </summary>
        public static readonly DependencyProperty VersionProperty = DependencyProperty.RegisterAttached("Version",
                                                                                                     typeof(string),
                                                                                                     typeof(UIFormatStateManager),
                                                                                                     new FrameworkPropertyMetadata("1.0"));

        /// <summary>
        /// Attached string with an empty default, exposed through the accessors below and not read
        /// anywhere in this class.
        /// </summary>
        public static readonly DependencyProperty SettingsColumnDisplayNameProperty = DependencyProperty.RegisterAttached("SettingsColumnDisplayName",
                                                                                                             typeof(string),
                                                                                                             typeof(UIFormatStateManager),
                                                                                                             new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Internal attached property with a Standard default; it has no accessors here and is not
        /// read by this class.
        /// </summary>
        internal static readonly DependencyProperty FormatStateSaveModeProperty = DependencyProperty.RegisterAttached("FormatStateSaveMode",
                                                                                                                      typeof(FormatStateSaveMode),
                                                                                                                      typeof(UIFormatStateManager),
                                                                                                                      new FrameworkPropertyMetadata(FormatStateSaveMode.Standard));

        /// <summary>
        /// The UserControl whose tree is read and written by the instance methods; set once in the
        /// constructor.
        /// </summary>
        private UserControl _control;

        /// <summary>
        /// Merged format captured at the control's first Loaded event; stays null before that,
        /// which makes ApplyDefaultFormat a no-op.
        /// </summary>
        private MainFormatState _defaultFormatState;
        #endregion

        #region Static properties

        public static MainFormatState GetAfterLoadFormatState(DependencyObject component)
        {
            return (MainFormatState)component.GetValue(UIFormatStateManager.AfterLoadFormatStateProperty);
        }
        public static void SetAfterLoadFormatState(DependencyObject component, MainFormatState value)
        {
            component.SetValue(UIFormatStateManager.AfterLoadFormatStateProperty, value);
        }

        /// <summary>
        /// Permits to save the formatState.
        /// </summary>
        public static MainFormatState GetFormatStateContext(DependencyObject obj)
        {
            return (MainFormatState)obj.GetValue(UIFormatStateManager.FormatStateContextProperty);
        }

        /// <summary>
        /// Accepts object, but the dependency property's declared type still requires a
        /// MainFormatState or null, otherwise SetValue throws.
        /// </summary>
        public static void SetFormatStateContext(DependencyObject obj, object value)
        {
            obj.SetValue(UIFormatStateManager.FormatStateContextProperty, value);
        }

        public static string GetId(DependencyObject obj)
        {
            return (string)obj.GetValue(IdProperty);
        }

        public static void SetId(DependencyObject obj, string value)
        {
            obj.SetValue(IdProperty, value);
        }

        public static string GetVersion(DependencyObject obj)
        {
            return (string)obj.GetValue(VersionProperty);
        }

        public static void SetVersion(DependencyObject obj, string value)
        {
            obj.SetValue(VersionProperty, value);
        }

        public static FormatStateMode GetFormatStateMode(DependencyObject obj)
        {
            return (FormatStateMode)obj.GetValue(FormatStateModeProperty);
        }

        public static void SetFormatStateMode(DependencyObject obj, FormatStateMode value)
        {
            obj.SetValue(FormatStateModeProperty, value);
        }

        public static string GetSettingsColumnDisplayName(DependencyObject obj)
        {
            return (string)obj.GetValue(SettingsColumnDisplayNameProperty);
        }

        public static void SetSettingsColumnDisplayName(DependencyObject obj, string value)
        {
            obj.SetValue(SettingsColumnDisplayNameProperty, value);
        }

        #endregion

        /// <summary>
        /// Runs once, before the class is first used, so all ten behaviors are registered before
        /// any callback here can reach FormatStateBehaviorFactory.
        /// </summary>
        static UIFormatStateManager()
        {
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.DisplayDataControlFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.ExtendedDataGridFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.ContentControlFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new UIFormFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.DisplayDataItemsControlFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.ExtendedExpanderFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.UIFormLookupControlFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.UIComboBoxControlFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.WizardFormatStateBehavior());
            FormatStateBehaviorBase.RegisterBehavior(new Lanlavik.Windows.Controls.ExtendedContentControlFormatStateBehavior());

        }

        /// <summary>
        /// Hooks Loaded so the default state is taken only after the control's tree exists; state
        /// read before loading would find no children to collect.
        /// </summary>
        public UIFormatStateManager(UserControl control)
        {
            _control = control;
            _control.Loaded += _control_Loaded;
        }

        void _control_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the non-setting overload, so the default is the tree's state merged with any
            // context already present, without changing the context itself.
            _defaultFormatState = GetFormatState();
            // Unsubscribing keeps later Loaded events (for example after re-parenting) from
            // overwriting the first captured default.
            _control.Loaded -= _control_Loaded;
        }

        #region Permits to save the format

        /// <summary>
        /// Applies the format of the new context to the element when one is defined for its name.
        /// </summary>
        private static void OnContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A context cleared to null leaves the element's current layout unchanged.
            if (e.NewValue != null)
            {
                FrameworkElement currentElement = sender as FrameworkElement;

                if (currentElement != null)
                {
                    // Reads the effective value again instead of using e.NewValue; both hold the
                    // inherited context at this point.
                    var format = GetFormatStateContext(currentElement);
                    if (format != null && format.FormatStates != null && format.FormatStates.Count > 0)
                    {
                        // Entries are matched by element Name, and the first match wins if names
                        // repeat; an element whose name has no entry is left as is.
                        var componentFormat = format.FormatStates.FirstOrDefault(item => item.Name == currentElement.Name);
                        if (componentFormat != null)
                        {
                            // Hands the stored entry to the element's behavior, which restores the
                            // saved layout on the control.
                            FormatStateBehaviorFactory.SetFormatStateBehavior(currentElement, componentFormat);
                        }
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Attach an handler to the sender if the DesignMode is OFF.
        /// </summary>
        /// <param name="sender">The element</param>
        /// <param name="e">EventArgs</param>
        private static void OnFormatStateModeChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // In a designer the property is ignored entirely, so no behaviors or Loaded handlers
            // are attached at design time.
            bool designMode = DesignModeHelper.IsInDesignMode;

            if (!designMode)
            {
                // Only a change to Persist does anything; switching back to None does not detach
                // an already attached behavior.
                if ((FormatStateMode)e.NewValue == FormatStateMode.Persist)
                {
                    var comp = sender as FrameworkElement;
                    // Behaviors are keyed to named elements, so an element that has no Name yet is
                    // deferred to its Loaded event, where the name is checked again.
                    if (string.IsNullOrEmpty(comp.Name))
                    {
                        comp.Loaded += FrameworkElement_Loaded;
                        return;
                    }
                    // Named elements get their behavior immediately, without waiting for Loaded.
                    FormatStateBehaviorFactory.AttachBehavior(comp);
                }
            }
        }


        /// <summary>
        /// Deferred attachment for elements that had no Name when FormatStateMode became Persist.
        /// </summary>
        private static void FrameworkElement_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement component = sender as FrameworkElement;
            if (component == null)
            {
                throw new InvalidOperationException("This Handler should only be on a frameworkElement.");
            }
            // The mode is read again because it may have changed between the property change and
            // loading.
            FormatStateMode formatStateMode = GetFormatStateMode(component);
            // Still unnamed and still Persist is an error; an unnamed element whose mode left
            // Persist in the meantime gets its behavior attached all the same.
            if (string.IsNullOrEmpty(component.Name) && formatStateMode == FormatStateMode.Persist)
            {
                throw new ArgumentException("The name of the component is required when the FormatStateMode value is Persist.");
            }

            FormatStateBehaviorFactory.AttachBehavior(component);
            // Removed only after a successful attach, so the check runs once per element.
            component.Loaded -= FrameworkElement_Loaded;
        }


        /// <summary>
        /// Return the format of the current control
        /// </summary>
        /// <returns></returns>
        public MainFormatState GetFormatState(bool setContext)
        {
            // Builds a fresh snapshot: Id and Version from the control's attached properties, and
            // entries from every persisted descendant in GetChildren order.
            MainFormatState currentFormat = new MainFormatState();
            currentFormat.IdForm = _control.GetValue(IdProperty) as string;
            currentFormat.TechnicalVersion = _control.GetValue(VersionProperty) as string;
            currentFormat.FormatStates = GetFormatStateContainer(_control);
            // The current context is the baseline; MergeFormat keeps its entries for controls no
            // longer found and sets HasChanged by comparing them with the snapshot.
            MainFormatState oldFormat = GetFormatStateContext(_control);
            var merge = MergeFormat(oldFormat, currentFormat);
            if (setContext)
            {
                // Storing the merge re-triggers OnContextChanged down the tree, which reapplies
                // each entry to its control.
                SetFormatStateContext(_control, merge);
            }
            return merge;
        }
        /// <summary>
        /// Return the format of the current control
        /// </summary>
        /// <returns></returns>
        public MainFormatState GetFormatState()
        {
            return GetFormatState(false);
        }

        /// <summary>
        /// Looks up one control's current state by name, searching from the control's Content
        /// rather than from the UserControl itself as ApplyFormat does.
        /// </summary>
        public FormatStateElementBase GetFormatState(string componentName)
        {
            FormatStateElementBase result = null;

            // With no Content there is nothing to search, and null is returned.
            if (_control.Content != null)
            {
                FrameworkElement component = FindControlByName(_control.Content as FrameworkElement, componentName);

                if (component != null)
                {
                    // Returns whatever the factory produces for that control, which may be null
                    // when no behavior handles it.
                    result = FormatStateBehaviorFactory.GetFormatStateBehavior(component);
                }
            }
            return result;
        }


        /// <summary>
        /// Update formatState.
        /// </summary>
        /// <param name="baseFormat">base</param>
        /// <param name="decoration">The updated formatState.</param>
        public static void UpdateFormatState(MainFormatState baseFormat, MainFormatState decoration)
        {
            if (baseFormat == null || decoration == null)
            {
                throw new Exception("MainFormatStates cannot be null.");
            }
            if (baseFormat.FormatStates == null || decoration.FormatStates == null)
            {
                throw new Exception("MainFormatStates seem to be invalid.");
            }
            // New entries are buffered and appended after the loop, so FindIndex only ever sees
            // the base's original entries; two decoration entries with the same unseen name are
            // therefore both appended.
            List<FormatStateElementBase> ComponentStateToAdd = new List<FormatStateElementBase>();

            for (int i = 0; i < decoration.FormatStates.Count; i++)
            {
                var decorator = decoration.FormatStates[i];
                // Matching is by Name; the first base entry with that name is the one replaced.
                var index = baseFormat.FormatStates.FindIndex(it => it.Name == decorator.Name);
                if (index < 0)
                {
                    // Appended without cloning, so the base then shares this instance with the
                    // decoration.
                    ComponentStateToAdd.Add(decorator);           
                }
                else
                {
                    // Replacements are cloned, so later edits to the decoration do not reach the
                    // base through this entry.
                    baseFormat.FormatStates[index] = decorator.Clone();
                }
            }
            // Example: base [A, B] and decoration [B', C] give base [A, clone of B', C].
            baseFormat.FormatStates.AddRange(ComponentStateToAdd);
        }

        /// <summary>
        /// Compare two format
        /// </summary>
        /// <param name="Current">Current</param>
        /// <param name="Last">Last</param>
        /// <returns></returns>
        public static bool CompareFormatStates(MainFormatState Current, MainFormatState Last)
        {
            if (Current == null)
            {
                throw new Exception("Current MainFormatStates cannot be null.");
            }
            if (Current.FormatStates == null || (Last != null && Last.FormatStates == null))
            {
                throw new Exception("MainFormatStates seem to be invalid.");
            }
            // A missing previous state counts as different, so callers treat the current one as
            // changed.
            if (Last == null)
            {
                return false;
            }
            // A differing count is different at once; e.g. 3 entries against 2 returns false
            // without looking at names.
            if (Current.FormatStates.Count != Last.FormatStates.Count)
            {
                return false;
            }
            // Each current entry must find a same-named entry in Last that Equals it; with equal
            // counts this is taken as equality, e.g. [A, B] against [B, A] returns true.
            foreach (var aformat in Current.FormatStates)
            {
                // The first same-named entry is used, so order within the lists does not matter.
                var formatState = Last.FormatStates.FirstOrDefault(i => i.Name == aformat.Name);
                if (formatState == null || !aformat.Equals(formatState))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Merges the second formats into the first list, replacing elements with the same name.
        /// </summary>
        /// <param name="formats">The formats to update.</param>
        /// <param name="secondFormats">The formats to merge in.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static void MergeFormats(List<FormatStateElementBase> formats, List<FormatStateElementBase> secondFormats)
        {
            if (formats == null)
            {
                throw new ArgumentNullException("formats");
            }
            if (secondFormats == null)
            {
                throw new ArgumentNullException("secondFormats");
            }
            int formatscount = 0;
            bool formatFound = false;
            FormatStateElementBase formatSearch = null;
            // The count is taken once, so entries appended below are never searched; two
            // same-named entries in secondFormats whose name is not in formats are both appended.
            formatscount = formats.Count;
            foreach (var element in secondFormats)
            {
                // Null slots in formats are skipped rather than matched.
                for (int i = 0; i < formatscount; i++)
                {
                    formatSearch = formats[i];
                    if (formatSearch != null && formatSearch.Name == element.Name)
                    {
                        // The instance itself replaces the match, with no clone, so both lists
                        // then share it.
                        formats[i] = element;
                        formatFound = true;
                        break;
                    }
                }
                if (!formatFound)
                {
                    // Example: formats [A, B] and secondFormats [B', D] give [A, B', D].
                    formats.Add(element);
                }
                formatFound = false;
            }
        }

        /// <summary>
        /// Merges two formats
        /// </summary>
        /// <param name="initialFormat">The initial format.</param>
        /// <param name="newFormat">The new format.</param>
        /// <returns></returns>
        public static MainFormatState MergeFormat(MainFormatState initialFormat, MainFormatState newFormat)
        {
            // With no previous state the new snapshot is returned itself, not a copy, and is
            // always marked as changed.
            if (initialFormat == null)
            {
                newFormat.HasChanged = true;
                return newFormat;
            }
            // Works on a clone, so the caller's previous state (usually the live context) is not
            // changed.
            MainFormatState last = initialFormat.Clone();
            // HasChanged is computed before the update; afterwards the clone would contain the new
            // entries and compare equal more often.
            last.HasChanged = !CompareFormatStates(newFormat, last);
            // Entries from the snapshot replace same-named ones in the clone; old entries with no
            // counterpart stay, so a control that is no longer present keeps its saved state.
            UpdateFormatState(last, newFormat);
            return last;
        }

        /// <summary>
        /// Merges the size of UIForms defined on both specified 'MainFormatState' instances.
        /// If these UIFormFormatState have 0 by width and height, only the ols value are added in the new element.
        /// </summary>
        /// <param name="newFormat">The new format.</param>
        /// <param name="oldFormat">The old format.</param>
        internal static void MergeSizeOfUIForm(MainFormatState newFormat, MainFormatState oldFormat)
        {
            Requires.NotNull(newFormat, "newFormat");
            Requires.NotNull(oldFormat, "oldFormat");

            // Only UIForm entries are touched; other kinds of entries pass through unchanged.
            foreach (FormatStateElementBase element in newFormat.FormatStates)
            {
                var form = element as UIFormFormatState;
                if (form != null)
                {
                    // The old entry is found by name and must also be a UIFormFormatState;
                    // otherwise nothing is copied.
                    UIFormFormatState old = oldFormat.FormatStates.FirstOrDefault(item => item.Name == form.Name) as UIFormFormatState;
                    if (old != null)
                    {
                        // A new size counts as missing only when both width and height are 0 or
                        // NaN; a single known dimension keeps the new size as is.
                        if (double.IsNaN(form.Width) || form.Width == 0)
                        {
                            if (double.IsNaN(form.Height) || form.Height == 0)
                            {
                                // Both old values are copied when at least one is not NaN; e.g.
                                // new (0, NaN) with old (800, NaN) becomes (800, NaN), while old
                                // (NaN, NaN) leaves the new size untouched.
                                if (!double.IsNaN(old.Width) || !double.IsNaN(old.Height))
                                {
                                    form.Width = old.Width;
                                    form.Height = old.Height;
                                }
                            }
                        }
                    }
                }
            }
        }


        #region browse children

        // Returns the specified UI element followed by the UI elements
        // found below it
        internal static IEnumerable<FrameworkElement> GetChildren(FrameworkElement control)
        {
            // Pre-order and lazy: each element is yielded before its descendants and the walk
            // proceeds only as far as the caller enumerates, so FindControlByName stops at the
            // first match.
            yield return control;

            // Checked first, so this control's Master, Slave and Filter parts are walked in that
            // order instead of its template children.
            if (control is Lanlavik.Windows.Controls.DisplayDataControl)
            {
                if ((control as Lanlavik.Windows.Controls.DisplayDataControl).Master != null)
                {
                    foreach (FrameworkElement item in GetChildren((control as Lanlavik.Windows.Controls.DisplayDataControl).Master))
                    {
                        yield return item;
                    }
                }
                if ((control as Lanlavik.Windows.Controls.DisplayDataControl).Slave != null)
                {
                    foreach (FrameworkElement item in GetChildren((control as Lanlavik.Windows.Controls.DisplayDataControl).Slave))
                    {
                        yield return item;
                    }
                }
                if ((control as Lanlavik.Windows.Controls.DisplayDataControl).Filter != null)
                {
                    foreach (FrameworkElement item in GetChildren((control as Lanlavik.Windows.Controls.DisplayDataControl).Filter))
                    {
                        yield return item;
                    }
                }
            }
            else if (control is HeaderedContentControl)
            {
                // Only the Content is walked; a Header that is an element is not visited.
                ContentControl hdc = (ContentControl)control;
                FrameworkElement child = hdc.Content as FrameworkElement;
                if (child != null)
                {
                    foreach (FrameworkElement item in GetChildren(child))
                    {
                        yield return item;
                    }
                }
            }
            else if (control is Decorator)
            {
                // A Decorator has at most one Child, which is walked if it is a FrameworkElement.
                Decorator decorator = (Decorator)control;
                FrameworkElement child = decorator.Child as FrameworkElement;
                if (child != null)
                {
                    foreach (FrameworkElement item in GetChildren(child))
                    {
                        yield return item;
                    }
                }
            }
            else if (control is ItemsControl)
            {
                // Children defined in the Items collection
                foreach (object control1 in ((ItemsControl)control).Items)
                {
                    // Items that are data objects rather than elements are skipped; generated item
                    // containers are not visited because only the Items collection is read.
                    if (control1 is FrameworkElement)
                    {
                        foreach (FrameworkElement item in GetChildren((FrameworkElement)control1))
                        {
                            yield return item;
                        }
                    }
                }
            }
            else if (control is Panel)
            {
                // Simple children
                foreach (object control1 in ((Panel)control).Children)
                {
                    // Panels are walked through their Children collection, skipping entries that
                    // are not FrameworkElements.
                    if (control1 is FrameworkElement)
                    {
                        foreach (FrameworkElement item in GetChildren((FrameworkElement)control1))
                        {
                            yield return item;
                        }
                    }
                }
            }
            else if (control is UserControl) // catch as does not include ItemsControl, Panel, Control, ContentPresenter nor WizardStepPresenter
            {
                // Only these form types are entered; any other UserControl is yielded but not
                // descended into, and the else-if keeps it from reaching the generic Control
                // branch below.
                if (control is UIFormBase || control is UIFormLookupContainerBase || control is Lanlavik.Windows.Lookups.Internal.Containers.LookupForm || control is UIFormLookupControl)
                {
                    UserControl userControl = (UserControl)control;
                    //Child is the Content
                    FrameworkElement child = userControl.Content as FrameworkElement;
                    if (child != null)
                    {
                        foreach (FrameworkElement item in GetChildren(child))
                        {
                            yield return item;
                        }
                    }
                    else
                    {
                        // With no element Content, the form's visual children are walked instead.
                        foreach (var item in new VisualTreeChildren(userControl))
                        {
                            child = item as FrameworkElement;
                            if (child == null)
                            {
                                continue;
                            }
                            foreach (FrameworkElement descendant in GetChildren(child))
                            {
                                yield return descendant;
                            }
                        }
                    }
                }
            }
            else if (control is ScrollViewer) // catch as does not include ItemsControl, Panel, Control, ContentPresenter nor WizardStepPresenter
            {
                // Placed before the generic Control branch so a ScrollViewer's Content is walked
                // directly rather than through its template parts.
                ScrollViewer scollviewer = (ScrollViewer)control;
                FrameworkElement child = scollviewer.Content as FrameworkElement;
                if (child != null)
                {
                    foreach (FrameworkElement item in GetChildren(child))
                    {
                        yield return item;
                    }
                }
            }
            else if ((control is Control || control is ContentPresenter || control is WizardStepPresenter) && !(control is WizardControl) && !(control is ExtendedContentControl))
            {
                // Panel, ItemsControl and Decorator are not included as they 
                // are controls that might not have a child count  because the 
                // ItemsSource and other Templates are not applied
                FrameworkElement child = null;
                // Other controls and presenters are walked through their visual children, so their
                // templates must already be applied; WizardControl and ExtendedContentControl are
                // yielded but not descended into, and elements matching no branch are yielded as
                // leaves.
                foreach (var item in ExtendedVisualTreeHelper.GetChildren(control))
                {
                    child = item as FrameworkElement;
                    if (child == null)
                    {
                        continue;
                    }
                    foreach (FrameworkElement descendant in GetChildren(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        #endregion

        #region xml manage format result

        /// <summary>
        /// Collects persisted states from the parent and every element GetChildren yields, in
        /// traversal order.
        /// </summary>
        internal static List<FormatStateElementBase> GetFormatStateContainer(FrameworkElement parent)
        {
            List<FormatStateElementBase> mfs = new List<FormatStateElementBase>();
            FormatStateMode currentFormatStateMode = FormatStateMode.None;

            foreach (FrameworkElement component in GetChildren(parent))
            {
                // Read per element; the mode is not inherited, so a Persist container does not
                // make its children persisted.
                currentFormatStateMode = (FormatStateMode)component.GetValue(FormatStateModeProperty);
                // Unnamed elements are skipped even when set to Persist, since the saved entries
                // are matched back by Name.
                if (currentFormatStateMode == FormatStateMode.Persist && !string.IsNullOrEmpty(component.Name))
                {
                    // A null result means no behavior produced a state for this control, and
                    // nothing is added.
                    var behaviorFormatState = FormatStateBehaviorFactory.GetFormatStateBehavior(component);
                    if (behaviorFormatState != null)
                    {
                        mfs.Add(behaviorFormatState);
                    }
                }
            }
            return mfs;
        }

        // Returns the format states found below the children of a specified
        // element, taking the visual children or else the logical ones
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static List<FormatStateElementBase> ReadFormatState(DependencyObject control)
        {
            List<FormatStateElementBase> settings = new List<FormatStateElementBase>();

            FrameworkElement feControl;

            // The control's own state is not included; only states from the subtrees of its
            // children are read.
            var children = ExtendedVisualTreeHelper.GetChildren(control);
            System.Collections.IEnumerable visualOrLogicalChildren;
            // Falls back to logical children when there are no visual children, for example before
            // a template has been applied.
            if (children.Count() == 0)
            {
                visualOrLogicalChildren = LogicalTreeHelper.GetChildren(control);
            }
            else
            {
                visualOrLogicalChildren = children;
            }

            // Visit the children
            foreach (var obj in visualOrLogicalChildren)
            {
                feControl = obj as FrameworkElement;
                if (feControl != null)
                {
                    // Each child's subtree contributes its persisted states in turn, so the result
                    // is ordered child by child.
                    settings.AddRange(GetFormatStateContainer(feControl));
                }
            }

            return settings;
        }

        /// <summary>
        /// Serializes to XML.
        /// </summary>
        /// <param name="mfs">The MFS.</param>
        /// <returns></returns>
        public static string SerializeMainFormatStateToXML(MainFormatState mfs)
        {
            var input = mfs;
            // Known types let the serializer write derived entry types and group descriptions held
            // inside entries.
            var dcs = new DataContractSerializer(typeof(MainFormatState), new[] { typeof(FormatStateElementBase), typeof(System.ComponentModel.GroupDescription), typeof(System.Windows.Data.PropertyGroupDescription), typeof(MainFormatState) });
            var sb = new StringBuilder();
            // Writing into a StringBuilder makes XmlWriter emit a UTF-16 declaration; disposing
            // the writer completes the document before the text is read.
            using (var writer = XmlWriter.Create(sb))
            {
                dcs.WriteObject(writer, input);
                writer.Flush();
            }
            // Returns the XML text, which DeserializeMainFormatState reads back.
            return sb.ToString();
        }
        /// <summary>
        /// Deserialize To MainFormatState
        /// </summary>
        /// <param name="rawString">The raw string.</param>
        /// <returns></returns>
        public static MainFormatState DeserializeMainFormatState(string rawString)
        {
            // This serializer's known types are FormatStateElementBase and MainFormatState only.
            var dcs = new DataContractSerializer(typeof(MainFormatState), new[] { typeof(FormatStateElementBase), typeof(MainFormatState) });
            // Encoding.Unicode produces UTF-16 bytes, the same encoding named in the declaration
            // written by SerializeMainFormatStateToXML.
            var stream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(rawString));
            return (MainFormatState)dcs.ReadObject(stream);
        }
        #endregion

        /// <summary>
        /// Refresh the mode of display of the current UserControl
        /// </summary>
        /// <param name="formatLevel">Format level</param>
        public void RefreshFormatState(FormatStateRefreshLevel formatLevel)
        {
            // Levels other than the two handled below do nothing.
            switch (formatLevel)
            {
                case FormatStateRefreshLevel.RefreshWithReLoadFormat:
                    // Reloading is delegated to the module command with the control as its
                    // parameter.
                    UIModuleManager.LoadFormatStateCommand.Execute(_control);
                    break;
                case FormatStateRefreshLevel.RefreshWithOutReLoadFormat:
                    // Reapplies the context already held, without reloading; with no context
                    // nothing happens.
                    MainFormatState format = GetFormatStateContext(_control);
                    if (format != null)
                    {
                        foreach (FormatStateElementBase types in format.FormatStates)
                        {
                            // Each entry is applied to the control found under the entry's own
                            // name; names with no matching control are ignored.
                            ApplyFormat(types.Name, types);
                        }
                    }
                    break;
            }
        }

        public void SaveFormatState()
        {
            // Saving is delegated to the module command, with this control as its parameter.
            UIModuleManager.SaveFormatStateCommand.Execute(_control);
        }

        /// <summary>
        /// Returns the first element named name in GetChildren order, starting with visualElement
        /// itself, or null when none matches.
        /// </summary>
        protected FrameworkElement FindControlByName(FrameworkElement visualElement, string name)
        {
            var componentSearched = GetChildren(visualElement).FirstOrDefault(fwElement => name == fwElement.Name);
            return componentSearched;
        }

        /// <summary>
        /// Permits to apply the format defined for a control
        /// </summary>
        /// <param name="controlName"></param>
        /// <param name="format"></param>
        public void ApplyFormat(string controlName, FormatStateElementBase format)
        {
            // The search starts at the UserControl, so the UserControl itself can match the name.
            FrameworkElement component = FindControlByName(_control, controlName);

            if (component != null)
            {
                FormatStateBehaviorFactory.SetFormatStateBehavior(component, format);
            }
        }


        /// <summary>
        /// Applies the default format.
        /// </summary>
        public void ApplyDefaultFormat()
        {
            // Before the first Loaded event no default exists, so the call does nothing.
            if (_defaultFormatState != null)
            {
                // The inherited context callback fires only when the value changes, so a copy of
                // the default is set to reapply the layout to the descendants.
                SetFormatStateContext(_control, _defaultFormatState.Clone());
            }
        }
    }
}
