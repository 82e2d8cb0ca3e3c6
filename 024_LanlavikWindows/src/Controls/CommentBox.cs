/*
 * Shows a comment as a clickable icon: the empty or filled icon and the tooltip follow the Comment
 * value, and a double-click opens a modal text dialog to edit it. On OK, a changed text goes
 * through a veto event, is written to Comment, and then the changed event is raised;
 * CommentBoxBindingBehavior subscribes to both events. SetDefaultProperties copies MaxLength from
 * the property descriptor behind the Comment binding. It runs on Loaded, when DataContext leaves
 * null, and when Comment first leaves empty. The rights returned by FunctionManager decide whether
 * the dialog is editable or read-only.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
    public class CommentBox : Image
    {
        #region Members

        /// <summary>
        /// Binds two-way by default and defaults to an empty string; the coerce callback turns null
        /// into an empty string, so the icon logic only needs to test for empty.
        /// </summary>
        public static readonly DependencyProperty CommentProperty;
        /// <summary>
        /// Defaults to 0 and is passed to the dialog's text box, where 0 means no limit in WPF. A
        /// value from the binding's descriptor replaces it unless MaxLength was set first.
        /// </summary>
        public static readonly DependencyProperty MaxLengthProperty;
        /// <summary>
        /// Copied onto the dialog window in InputCommentForm; defaults to NoResize.
        /// </summary>
        public static readonly DependencyProperty ResizeModeProperty;
        /// <summary>
        /// Dialog title used when the rights allow editing; the default is read from the framework
        /// resources once, when the type is initialised.
        /// </summary>
        public static readonly DependencyProperty TitleProperty;
        /// <summary>
        /// Dialog title used when the rights are more restrictive than RightType.All.
        /// </summary>
        public static readonly DependencyProperty ReadOnlyTitleProperty;
        /// <summary>
        /// Theme resource key of the image shown while Comment is null or empty; it is resolved
        /// through ThemeHelper.FindResource in UpdateCommentBox.
        /// </summary>
        public static readonly DependencyProperty IconEmptyProperty;
        /// <summary>
        /// Theme resource key of the image shown once Comment has text.
        /// </summary>
        public static readonly DependencyProperty IconFilledProperty;

        /// <summary>
        /// Shared by all instances; it is filled on first use by NoCommentToolTip.
        /// </summary>
        private static string _noCommentToolTip;

        /// <summary>
        /// Set only after an IValuePropertyDescriptor has been found for the Comment binding. Until
        /// then, each trigger calls SetDefaultProperties again.
        /// </summary>
        private bool _isDefaultPropertiesInformed;
        /// <summary>
        /// True only while a deferred SetDefaultProperties call is running; it stops that call from
        /// queuing yet another retry.
        /// </summary>
        private bool _beginningInvokeSetDefaultProperties;

        #endregion Members

        #region Properties

        public string Comment
        {
            get
            {
                return (string)GetValue(CommentProperty);
            }
            set
            {
                SetValue(CommentProperty, value);
            }
        }

        public int MaxLength
        {
            get
            {
                return (int)GetValue(MaxLengthProperty);
            }
            set
            {
                SetValue(MaxLengthProperty, value);
            }
        }
        
        public ResizeMode ResizeMode
        {
            get
            {
                return (ResizeMode)GetValue(ResizeModeProperty);
            }
            set
            {
                SetValue(ResizeModeProperty, value);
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

        public string ReadOnlyTitle
        {
            get
            {
                return (string)GetValue(ReadOnlyTitleProperty);
            }
            set
            {
                SetValue(ReadOnlyTitleProperty, value);
            }
        }

        public string IconEmpty
        {
            get
            {
                return (string)GetValue(IconEmptyProperty);
            }
            set
            {
                SetValue(IconEmptyProperty, value);
            }
        }

        public string IconFilled
        {
            get
            {
                return (string)GetValue(IconFilledProperty);
            }
            set
            {
                SetValue(IconFilledProperty, value);
            }
        }

        /// <summary>
        /// Set by MaxLength_Changed, so a descriptor's MaxLength does not overwrite a value already
        /// given. Assigning the default 0 does not change the value, so it does not count.
        /// </summary>
        private bool IsMaxLengthFilled { get; set; }
        
        /// <summary>
        /// Read by the InputCommentForm constructor, so ShowComment must store CommentFormRightType
        /// first. No rights (null) or All gives Title; any other RightType gives ReadOnlyTitle.
        /// </summary>
        private string CommentFormTitle
        {
            get
            {
                if (CommentFormRightType != null)
                {
                    if (CommentFormRightType != RightType.All)
                    {
                        return ReadOnlyTitle;
                    }
                    else
                    {
                        return Title;
                    }
                }
                return Title;
            }

        }
       
        /// <summary>
        /// Rights computed at the start of each ShowComment; null means no restriction was
        /// returned.
        /// </summary>
        private RightType? CommentFormRightType { get; set; }

        private static string NoCommentToolTip
        {
            get
            {
                // The localized string is looked up once and then reused by every instance.
                if (_noCommentToolTip == null)
                {
                    _noCommentToolTip = FrameworkResources.Instance.GetString(
                                                                "ExtendedDataGridColumns.NoCommentToolTip");
                }

                return _noCommentToolTip;
            }
        }
        #endregion Properties
        #region Delegate & Events

        /// <summary>
        /// Raised by OnCommentChanged after ShowComment has written a new Comment.
        /// </summary>
        internal event EventHandler CommentChangedEvent;
        internal delegate void CommentChangingEventHandler(object sender, WeakEventArgs e);
        /// <summary>
        /// A handler sets Handled on the WeakEventArgs to refuse the edit.
        /// </summary>
        internal event CommentChangingEventHandler CommentChangingEvent;

        #endregion Delegate & Events

        #region Constructors

        static CommentBox()
        {
            // Both callbacks are static: the coerce maps null to empty, and the changed callback
            // refreshes the icon and may resolve defaults.
            CommentProperty = DependencyProperty.Register(
                "Comment",
                typeof(string),
                typeof(CommentBox),
                new FrameworkPropertyMetadata(
                    string.Empty,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    CommentProperty_Changed,
                    CommentProperty_Coerce));

            MaxLengthProperty = DependencyProperty.Register(
                "MaxLength",
                typeof(int),
                typeof(CommentBox),
                new UIPropertyMetadata(0, MaxLength_Changed));   

            ResizeModeProperty = DependencyProperty.Register(
                "ResizeMode",
                typeof(ResizeMode),
                typeof(CommentBox),
                new UIPropertyMetadata(ResizeMode.NoResize));

            // The resource lookups in these defaults run once per application domain, when the
            // static constructor runs.
            TitleProperty = DependencyProperty.Register(
                "Title",
                typeof(string),
                typeof(CommentBox),
                new UIPropertyMetadata(
                    FrameworkResources.Instance.GetString(
                    "ExtendedDataGridColumns.InputCommentFormTitle")));

            ReadOnlyTitleProperty = DependencyProperty.Register(
                "ReadOnlyTitle",
                typeof(string),
                typeof(CommentBox),
                new UIPropertyMetadata(
                    FrameworkResources.Instance.GetString(
                    "ExtendedDataGridColumns.DisplayCommentFormTitle")));

            IconEmptyProperty = DependencyProperty.Register(
                "IconEmpty",
                typeof(string),
                typeof(CommentBox),
                new UIPropertyMetadata(
                    "IconeCommentaire",
                    IconEmptyProperty_Changed));

            IconFilledProperty = DependencyProperty.Register(
                "IconFilled",
                typeof(string),
                typeof(CommentBox),
                new UIPropertyMetadata(
                    "IconeCommentairePlein",
                    IconFilledProperty_Changed));

            Type ownerType = typeof(CommentBox);

            // Adds a change callback for DataContext on this type while keeping it inherited, so
            // the arrival of a data context can trigger SetDefaultProperties.
            FrameworkElement.DataContextProperty.OverrideMetadata(
                ownerType,
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.Inherits,
                    DataContext_PropertyChanged));

            // The final true means the handler also runs for events already marked handled, so an
            // enclosing control cannot swallow the double-click.
            EventManager.RegisterClassHandler(
                ownerType,
                UIElement.MouseLeftButtonDownEvent,
                new System.Windows.Input.MouseButtonEventHandler(HandleDoubleClick), true);

            // The right button uses the same handler, so a double right-click also opens the
            // dialog.
            EventManager.RegisterClassHandler(
                ownerType,
                UIElement.MouseRightButtonDownEvent,
                new System.Windows.Input.MouseButtonEventHandler(HandleDoubleClick), true);
        }

        public CommentBox()
        {
            Loaded += new RoutedEventHandler(CommentBox_Loaded);
            // The default empty Comment raises no change callback, so the icon and tooltip are set
            // here for the first time.
            UpdateCommentBox(this);
        }

        #endregion Constructors
        
        #region Methods

        #region Events Methods

        internal void OnCommentChanged()
        {
            if (CommentChangedEvent != null)
            {
                CommentChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns true when there are no subscribers, or when no subscriber set Handled;
        /// ShowComment writes the text only on true.
        /// </summary>
        internal bool OnCommentChanging()
        {
            WeakEventArgs e = new WeakEventArgs();

            if (CommentChangingEvent != null)
            {
                CommentChangingEvent(this, e);
                return !e.Handled;
            }

            return true;
        }

        #endregion Events Methods

        #region Handlers

        private void CommentBox_Loaded(object sender, RoutedEventArgs e)
        {
            CommentBox commentBox = (CommentBox)sender;
            SetDefaultProperties();
            // The handler is removed after its first run, so later reloads do not call
            // SetDefaultProperties again.
            commentBox.Loaded -= new RoutedEventHandler(CommentBox_Loaded);
        }

        private static void HandleDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Single clicks do nothing; only the second click of a double-click opens the dialog.
            if (e.ClickCount == 2)
            {
                CommentBox commentBox = (CommentBox)sender;
                commentBox.ShowComment();
            }
        }

        #endregion Handlers

        #region Attached

        private static void DataContext_PropertyChanged(
            DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            CommentBox commentBoxInstance = (CommentBox)sender;
            // Runs only when DataContext goes from null to a value and defaults are still
            // unresolved.
            if (!commentBoxInstance._isDefaultPropertiesInformed &&
                e.OldValue == null)
            {
                commentBoxInstance.SetDefaultProperties();
            }
        }

        #region Comment

        /// <summary>
        /// Set default comment value.
        /// </summary>
        private static object CommentProperty_Coerce(
            DependencyObject element,
            object value)
        {
            // Maps null to string.Empty, so Comment never reads as null through this property.
            if (value == null)
            {
                return string.Empty;
            }

            return value;
        }

        /// <summary>
        ///  Handle comment changed
        /// </summary>
        private static void CommentProperty_Changed(DependencyObject element,
                                                        DependencyPropertyChangedEventArgs e)
        {
            CommentBox commentBoxInstance = (CommentBox)element;
            string oldComment = (string)e.OldValue;

            // Runs only when the previous comment was null or empty and defaults are still
            // unresolved, so a later edit from one text to another skips this step.
            if (!commentBoxInstance._isDefaultPropertiesInformed && string.IsNullOrEmpty(oldComment))
            {
                commentBoxInstance.SetDefaultProperties();
            }

            UpdateCommentBox(commentBoxInstance);
        }

        #endregion Comment

        #region MaxLength

        /// <summary>
        /// Handle max length changed
        /// </summary>
        private static void MaxLength_Changed(DependencyObject element,
                                                   DependencyPropertyChangedEventArgs e)
        {
            CommentBox commentBoxInstance = (CommentBox)element;
            // Fires only when the value actually changes, including when SetDefaultProperties
            // assigns a descriptor's MaxLength.
            commentBoxInstance.IsMaxLengthFilled = true;
        }
        #endregion MaxLength

        #region Image

        /// <summary>
        /// Handle icon empty changed
        /// </summary>
        private static void IconEmptyProperty_Changed(
            DependencyObject obj,
            DependencyPropertyChangedEventArgs e)
        {
            UpdateCommentBox((CommentBox)obj);
        }

        /// <summary>
        /// Handle icon filled changed
        /// </summary>
        private static void IconFilledProperty_Changed(
            DependencyObject obj,
            DependencyPropertyChangedEventArgs e)
        {
            UpdateCommentBox((CommentBox)obj);
        }

        #endregion Image

        #endregion Attached

        #region Public methods

        /// <summary>
        /// Shows the comment.
        /// </summary>
        public void ShowComment()
        {
            // Stored on the instance because the form's constructor reads it through
            // CommentFormTitle.
            CommentFormRightType = FunctionManager.GetVisualRightTypeMoreRestrictive(this);

            InputCommentForm commentForm = new InputCommentForm(this);

            DialogHostButton visibleButtons;
            // With a restricted right the form gets that right as an override and shows only OK.
            // With All, or with no right returned, it shows OK and Cancel.
            if (CommentFormRightType != null)
            {
                FunctionManager.SetOverrideRightType(commentForm, (RightType)CommentFormRightType);
                 visibleButtons = (CommentFormRightType == RightType.All) ? DialogHostButton.OKCancel : DialogHostButton.OK;
            }
            else
            {
                visibleButtons = DialogHostButton.OKCancel;
            }

            if (commentForm.ShowDialog(false, visibleButtons) == DialogResult.OK)
            {
                string newComment = ((ExtendedTextBox)commentForm.Content).Text;
                // An unchanged text raises neither event. For example, OK on untouched text equal
                // to Comment does nothing.
                if (!object.Equals(Comment, newComment))
                {
                    // Returns true when nobody listens, so without an attached binding behavior
                    // the dialog result is written directly.
                    if (this.OnCommentChanging())
                    {
                        this.Comment = newComment;
                        OnCommentChanged();
                    }
                }
            }
        }

        #endregion Public methods

        #region Default properties

        private void SetDefaultProperties()
        {
            // With no binding on Comment, nothing happens and the flag stays false.
            BindingExpression bindingExpression =
                BindingOperations.GetBindingExpression(this, CommentProperty);

            if (bindingExpression != null)
            {
                // The bound item is not resolved yet, so the method queues itself on the
                // dispatcher at Normal priority and returns. During that deferred call the flag is
                // set, so if the item is still null it moves on to the descriptor lookup instead
                // of queuing again.
                if (bindingExpression.DataItem == null && !this._beginningInvokeSetDefaultProperties)
                {
                    Application.Current.Dispatcher.BeginInvoke(
                        new Action(
                            delegate()
                            {
                                // The flag is reset in finally, so an exception inside the call
                                // cannot leave future retries blocked.
                                if (!this._beginningInvokeSetDefaultProperties)
                                {
                                    this._beginningInvokeSetDefaultProperties = true;
                                    try
                                    {
                                        this.SetDefaultProperties();
                                    }
                                    finally
                                    {
                                        this._beginningInvokeSetDefaultProperties = false;
                                    }
                                }
                            }),
                        System.Windows.Threading.DispatcherPriority.Normal);

                    return;
                }

                // The descriptor lookup runs until it succeeds once; a missing or non-value
                // descriptor leaves the flag false for the next trigger.
                if (!_isDefaultPropertiesInformed)
                {
                    InputPropertyDescriptor propertyDescriptor;
                    InputPropertyDescriptor.TryGetPropertyDescriptorFromBindingExpression(
                        bindingExpression,
                        out propertyDescriptor);

                    if (propertyDescriptor != null)
                    {
                        IValuePropertyDescriptor valuePropertyDescriptor = propertyDescriptor as IValuePropertyDescriptor;
                        if (valuePropertyDescriptor != null)
                        {
                            // A MaxLength that was already set, for example 50 in markup, is kept,
                            // and the descriptor's value is ignored.
                            if (!IsMaxLengthFilled)
                            {
                                MaxLength = valuePropertyDescriptor.MaxLength;
                            }

                            _isDefaultPropertiesInformed = true;
                        }
                    }
                }
            }
        }

        #endregion Default properties

        #region Comment methods

        private static void UpdateCommentBox(CommentBox commentBox)
        {
            // Null and empty both count as no comment and show IconEmpty with the shared tooltip.
            if (string.IsNullOrEmpty(commentBox.Comment))
            {
                commentBox.Source = Lanlavik.Windows.Themes.ThemeHelper.FindResource(commentBox.IconEmpty) as ImageSource;
                ToolTipService.SetToolTip(commentBox, CommentBox.NoCommentToolTip);
            }
            else
            {
                commentBox.Source = Lanlavik.Windows.Themes.ThemeHelper.FindResource(commentBox.IconFilled) as ImageSource;
                // A new text block is created on every update, wrapping the full comment at 400
                // pixels wide.
                ToolTipService.SetToolTip(commentBox, new ExtendedTextBlock
                {
                    Text = commentBox.Comment,
                    MaxWidth = 400,
                    TextWrapping = TextWrapping.Wrap
                });
            }
        }

        #endregion Comment methods

        #endregion Methods

        #region Sub-class

        /// <summary>
        /// Modal editor whose content is a single multi-line text box. ShowComment reads the result
        /// back from Content after the dialog closes.
        /// </summary>
        private class InputCommentForm : UIFormBase
        {
            private string _initComment = string.Empty;

            #region Constructors

            private InputCommentForm()
            { }

            public InputCommentForm(CommentBox commentBox)
            {
                _initComment = string.Empty;

                // A null Comment becomes empty, so the deferred code can always read its Length.
                _initComment = (commentBox.Comment != null) ? commentBox.Comment : string.Empty;

                this.Title = commentBox.CommentFormTitle;

                AllRenderedWindow.SetCanWindowSizeToContent(this, false);
                this.IsScrollable = false;

                // The box starts empty. Its text is filled in later on the dispatcher, not here.
                this.Content = new ExtendedTextBox
                {
                    MaxLength = commentBox.MaxLength,
                    MinHeight = 200,
                    TextWrapping = TextWrapping.Wrap,
                    MinWidth = 400,
                    AcceptsReturn = true,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    Uid = "CommentExtendedTextBox",
                };

                // Copied from the CommentBox so the host decides whether the dialog can be
                // resized.
                this.ResizeMode = commentBox.ResizeMode;

                // focus généralement mis sur le bouton OK, le fait de mettre le focus dans le texte a pour effet d'utiliser les
                // raccourci clavier de la zone de saisie
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // Runs at Background priority, after the pending higher-priority dispatcher
                    // work.
                    var ext = (ExtendedTextBox)this.Content;
                    ext.Text = _initComment;
                    // Puts the caret after the last character with nothing selected; for "abc"
                    // SelectionStart is 3 and SelectionLength is 0.
                    ext.SelectionStart = _initComment.Length;
                    ext.SelectionLength = 0;
                }), System.Windows.Threading.DispatcherPriority.Background);


            }
            #endregion
        }

        #endregion Sub-class
    }
}
