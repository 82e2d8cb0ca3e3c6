/*
 * Base user control that shares validation errors among the bindings it creates and reports them
 * through IDataErrorInfo. CreateDataLink binds a target through DataLinkOperations and records the
 * resulting BindingExpression in a group keyed by source path. When validation errors arrive
 * through IDispatchContentError, ManageError finds a group by the failing binding's target
 * property, stores the message for the indexer, and marks or clears every binding in that group. A
 * DataContext change queues a Render-priority pass that clears the stored messages and reapplies
 * read-only and default properties on each bound target. The control also passes focus it receives
 * itself to its first child, and in design mode adds a design theme and background.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Base class for a user control which implements <see cref="IDispatchContentError"/>.
    /// </summary>
    public class UIControl : UserControl, IDispatchContentError, IDataErrorInfo
    {
        /// <summary>
        /// Attaches OnDataContextChanged to DataContext for UIControl and its subclasses while
        /// keeping the property inherited. In design mode it also sets the default Background to
        /// the theme brush ColorBrush18.
        /// </summary>
        static UIControl()
        {
            Type type = typeof(UIControl);
            DataContextProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataContextChanged));

            if (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode)
            {
                BackgroundProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(ThemeHelper.FindResource("ColorBrush18"), FrameworkPropertyMetadataOptions.None));
            }
        }

        /// <summary>
        /// Public static to match the PropertyChangedCallback signature. The work is queued on the
        /// calling thread's dispatcher at Render priority, which is below DataBind, so it runs
        /// after binding work already queued at that priority.
        /// </summary>
        public static void OnDataContextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) 
        { 
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                UIControl uiControl = dependencyObject as UIControl;
                // Only controls that have called CreateDataLink at least once are processed; any
                // other control does nothing here.
                if(uiControl != null && uiControl.isBindableUserControl)
                {
                    foreach (DictionaryEntry entry in uiControl.bindingsOnPropertyInfoList)
                    {
                        BindingsOnPropertyInfo bindingsOnPropertyInfo = entry.Value as BindingsOnPropertyInfo;
                        if (bindingsOnPropertyInfo != null)
                        {
                            // Each group's stored message is cleared, so the indexer reports no
                            // error until validation fails again under the new DataContext.
                            bindingsOnPropertyInfo._error = String.Empty;
                            foreach (BindingExpression b in bindingsOnPropertyInfo.bindingList)
                            {
                                DependencyObject target = BindingHelper.GetTargetElement(b);
                                if(target != null)
                                {
                                    // Each bound target gets its read-only binding recreated. It
                                    // then gets type-specific defaults: ExtendedTextBox and the
                                    // TextBox inside an ExtendedDatePicker through
                                    // SetDefaultProperties(true), and Lookup through
                                    // SetDefaultProperties().
                                    UIElementUtils.CreateIsReadOnlyBinding(target);

                                    ExtendedTextBox extendedTextBox = target as ExtendedTextBox;
                                    if(extendedTextBox != null)
                                    {
                                        extendedTextBox.SetDefaultProperties(true);
                                    }

                                    ExtendedDatePicker extendedDatePicker = target as ExtendedDatePicker;
                                    if(extendedDatePicker != null && extendedDatePicker.TextBox != null)
                                    {
                                        extendedDatePicker.TextBox.SetDefaultProperties(true);                                   
                                    }

                                    Lookup lookup = target as Lookup;
                                    if(lookup != null)
                                    {
                                        lookup.SetDefaultProperties();
                                    }
                                }
                            }
                        }
                    }
                }
            }), DispatcherPriority.Render); 
        }

        /// <summary>
        /// The module whose data the control shows (set by the form that hosts it).
        /// </summary>
        public static readonly DependencyProperty ModuleProperty =
            DependencyProperty.Register("Module", typeof(IUIModule), typeof(UIControl), new PropertyMetadata(null));

        public IUIModule Module
        {
            get { return (IUIModule)GetValue(ModuleProperty); }
            set { SetValue(ModuleProperty, value); }
        }

        /// <summary>
        /// True (the default) when the control, given the focus itself, passes it on to its first focusable child.
        /// </summary>
        public static readonly DependencyProperty GotFocusOnFirstChildProperty =
            DependencyProperty.Register("GotFocusOnFirstChild", typeof(bool), typeof(UIControl), new PropertyMetadata(true));

        /// <summary>
        /// Default is true; the focus redirect in OnGotFocus runs only while this is true.
        /// </summary>
        public bool GotFocusOnFirstChild
        {
            get { return (bool)GetValue(GotFocusOnFirstChildProperty); }
            set { SetValue(GotFocusOnFirstChildProperty, value); }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Acts only when the control itself received focus (OriginalSource is this), not when
            // focus bubbles up from a child, so focus already inside the control isn't pulled
            // back.
            if (GotFocusOnFirstChild && ReferenceEquals(e.OriginalSource, this))
            {
                // FocusNavigationDirection.First moves focus to the first focusable element inside
                // this control.
                MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
            }
        }

        public override void BeginInit()
        {
            // In design mode the design theme dictionary is merged before base.BeginInit runs; the
            // Contains check stops it being added twice.
            if (Lanlavik.ComponentModel.DesignModeHelper.IsInDesignMode && !this.Resources.MergedDictionaries.Contains(ThemeHelper.DesignThemeDictionary))
            {
                this.Resources.MergedDictionaries.Add(ThemeHelper.DesignThemeDictionary);
            }

            base.BeginInit();
        }

        /// <summary>
        /// Provides class-specific implementations for the WPF automation infrastructure.
        /// </summary>
        /// <returns>The new automation peer.</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // When ApplicationBase.IsUseAutomationPeer is false, a FakeUserControlAutomationPeer
            // is returned instead of the default UserControl peer.
            if (ApplicationBase.IsUseAutomationPeer)
            {
                return base.OnCreateAutomationPeer();
            }
            else
            {
                return new FakeUserControlAutomationPeer(this);
            }
        }
        
        #region IDispatchContentError Members

        /// <summary>
        /// Added and removed errors both go to ManageError, which reads the action from the event
        /// args; sender and view are not used.
        /// </summary>
        void IDispatchContentError.AddError(object sender, ValidationErrorEventArgs e, Lanlavik.Windows.Data.Internal.IViewBaseInternal view)
        {
            ManageError(e);
        }

        void IDispatchContentError.RemoveError(object sender, ValidationErrorEventArgs e, Lanlavik.Windows.Data.Internal.IViewBaseInternal view)
        {
            ManageError(e);
        }

        /// <summary>
        /// Cancels pending target updates for every binding in the propertyName group and clears
        /// that group's message. An unknown name does nothing, because the Hashtable indexer
        /// returns null for a missing key.
        /// </summary>
        void IDispatchContentError.CancelUpdateTarget(string propertyName)
        {
            BindingsOnPropertyInfo bindingsOnPropertyInfo = bindingsOnPropertyInfoList[propertyName] as BindingsOnPropertyInfo;
            if(bindingsOnPropertyInfo != null)
            {
                bindingsOnPropertyInfo._error = String.Empty;
                foreach (BindingExpression b in bindingsOnPropertyInfo.bindingList)
                {
                    BindingExpression bindingExpression = BindingHelper.FindBindingExpressionView((BindingExpression)b);
                    // When the original binding still needs an update, that flag is set on the
                    // expression returned by FindBindingExpressionView before the update is
                    // cancelled.
                    if (bindingExpression != null && BindingHelper.NeedUpdate((BindingExpression)b))
                    {
                        BindingHelper.SetNeedUpdateTrue(bindingExpression);
                    }

                    Lanlavik.Windows.Data.BindingHelper.CancelUpdateTarget(new[] { bindingExpression });
                }
            }
        }

        /// <summary>
        /// Copies one binding's validation result onto every binding in its group and stores the
        /// message shown by the indexer.
        /// </summary>
        void ManageError(ValidationErrorEventArgs e)
        {
            BindingExpression target = e.Error.BindingInError as BindingExpression;
            // The error must come from a BindingExpression, as target is used directly. The group
            // is looked up by the string form of the target property, not by the source path that
            // CreateDataLink uses as the key.
            string propertyName = target.TargetProperty.ToString();
            BindingsOnPropertyInfo bindingsOnPropertyInfo = bindingsOnPropertyInfoList[propertyName] as BindingsOnPropertyInfo;
            if (bindingsOnPropertyInfo != null)
            {
                // Whether a message is kept depends on the binding's current ValidationError, not
                // on e.Action.
                if (target.ValidationError != null)
                {
                    bindingsOnPropertyInfo._error = BindingHelper.GetErrorMessage(target);
                }
                else
                {
                    bindingsOnPropertyInfo._error = String.Empty;
                }

                foreach (BindingExpression b in bindingsOnPropertyInfo.bindingList)
                {
                    if (b != null)
                    {
                        if (e.Action == ValidationErrorEventAction.Added)
                        {
                            // For an Added event each binding in the group gets its own
                            // ValidationError, with the same rule, content and exception but
                            // pointing at that binding, so every target in the group shows the
                            // error.
                            ValidationError validationError = new ValidationError(e.Error.RuleInError, b, e.Error.ErrorContent, e.Error.Exception);
                            Validation.MarkInvalid(b, validationError);
                        }
                        else
                        {
                            // For a Removed event all errors on each binding in the group are
                            // cleared, including any that binding raised itself.
                            Validation.ClearInvalid(b);
                        }
                    }
                }
            }
        }

        public void CreateDataLink(DependencyObject target,
            DependencyProperty property,
            string sourcePath,
            object booleanTrueValue)
        {
            // Overload without a converter; booleanTrueValue is passed through unchanged.
            CreateDataLink(target, property, sourcePath, null, null, booleanTrueValue);
        }

        public void CreateDataLink(DependencyObject target,
            DependencyProperty property,
            string sourcePath,
            System.Windows.Data.IValueConverter converter,
            object converterParameter,
            object booleanTrueValue)
        {
            // Setting this flag turns on the DataContext-change pass for the control; it is never
            // reset.
            isBindableUserControl = true;
            // Example: two calls with sourcePath Name, one for a TextBox and one for a Label,
            // produce a single group that holds two binding expressions.
            BindingsOnPropertyInfo bindingsOnPropertyInfo = bindingsOnPropertyInfoList[sourcePath] as BindingsOnPropertyInfo;
            if(bindingsOnPropertyInfo == null)
            {
                bindingsOnPropertyInfo = new BindingsOnPropertyInfo();
                bindingsOnPropertyInfoList[sourcePath] = bindingsOnPropertyInfo;
            }

            DataLink dataLink = new DataLink(sourcePath);
            if (converter != null)
            {
                dataLink.Converter = converter;

                // converterParameter is applied only together with a converter, and is ignored
                // when converter is null.
                if (converterParameter != null)
                {
                    dataLink.ConverterParameter = converterParameter;
                }
            }

            dataLink.BooleanTrueValue = booleanTrueValue;
            // If SetBinding returns anything other than a BindingExpression, null is added to the
            // list; ManageError skips null entries.
            BindingExpression bindingExpression = DataLinkOperations.SetBinding(target, property, dataLink) as BindingExpression;
            bindingsOnPropertyInfo.bindingList.Add(bindingExpression);
            // Creating a link resets the group's stored message to empty.
            bindingsOnPropertyInfo._error = String.Empty;
        }


        public void CreateDataLink(DependencyObject target, DependencyProperty property, string sourcePath)
        {
            // Shortest overload: no converter, and null as booleanTrueValue.
            CreateDataLink(target, property, sourcePath, null);
        }

        #endregion

        #region IDataErrorInfo Membres
        
        public string Error
        {
            get
            {
                // Always empty; only per-property messages are reported, through the indexer.
                return String.Empty;
            }
        }

        [Browsable(false)]
        public string this[string columnName]
        {
            get 
            {
                // Returns the message stored for the columnName group, or empty when no group
                // exists under that key.
                BindingsOnPropertyInfo bindingsOnPropertyInfo = bindingsOnPropertyInfoList[columnName] as BindingsOnPropertyInfo;
                if (bindingsOnPropertyInfo != null)
                {
                    return bindingsOnPropertyInfo._error;
                }
                else
                {
                    return String.Empty;
                }
            }
        }
        
        #endregion

        private bool isBindableUserControl;

        /// <summary>
        /// Maps each key to its BindingsOnPropertyInfo group. The table is non-generic, so values
        /// are read with as casts, and a missing key reads as null.
        /// </summary>
        Hashtable bindingsOnPropertyInfoList = new Hashtable();
        /// <summary>
        /// One group: the message last recorded for it and the binding expressions created for its
        /// key, in creation order.
        /// </summary>
        class BindingsOnPropertyInfo
        {
            internal string _error;
            internal System.Collections.Generic.List<BindingExpression> bindingList = new System.Collections.Generic.List<BindingExpression>();
        }
    }
}
