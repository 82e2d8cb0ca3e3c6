/*
 * Displays a value with a different inner editor or read-only view depending on its data type,
 * whether it is a lookup, and whether it is in view mode. OnApplyTemplate picks a handler; each
 * handler finds one named template part through GetContentControl and wires the stored binding to
 * it. Parts are wired with a DataLink, or for lookups and images with a converted binding. When
 * DataType, LookupKind, FormatText, FixedDecimal, FixedInteger or MaxLength change after the
 * template exists, RestoreBinding clears the old part's bindings and puts back the first binding
 * ever assigned. OnApplyTemplate then rewires from scratch. Focus is forwarded to the inner part,
 * and a plain left click on a Boolean cell starts editing in the owning grid.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Rights;
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Control written over the write/read mode detection. In write mode, the control displays appropriate editor. In view mode, 
    /// it display a textblock and appropriate datatemplate
    /// </summary>
    public class DynamicControl : Control, IInformationComponentProvider
    {
        /// <summary>
        /// Base names of the template parts, one per kind of inner editor, assigned in the static
        /// constructor. In view mode the part is looked up under the same name followed by
        /// "_ViewMode" (see ContentPartName).
        /// </summary>
        internal static readonly string ContentBool;
        internal static readonly string ContentDateTime;
        internal static readonly string ContentTime;
        internal static readonly string ContentFloat;
        internal static readonly string ContentDecimal;
        internal static readonly string ContentInt;
        internal static readonly string ContentString;
        internal static readonly string ContentLookup;
        internal static readonly string ContentImage;
        internal static readonly string ContentMemoRTF;
        internal static readonly string ContentMemo;

        /// <summary>
        /// The first non-null binding ever given to Binding. It is never overwritten afterwards, so
        /// RestoreBinding can always return to it after a handler has swapped in a converted
        /// binding.
        /// </summary>
        private BindingBase _bindingOrigin;
        /// <summary>
        /// The binding currently applied to the inner part by ApplyBinding(element, dp) and
        /// ApplyDataLink.
        /// </summary>
        private BindingBase _binding;
        /// <summary>
        /// Cached base part name. OnApplyTemplate sets it to null and GetContentControl fills it
        /// again from IsLookup and DataType. Until then it still names the part used by the
        /// previous template application, which is the part RestoreBinding clears.
        /// </summary>
        private string _contentPartName;

        /// <summary>
        /// Backing dependency properties. Only TextAlignment and IsInViewMode have no change
        /// callback; inner parts follow TextAlignment through bindings whose source is this
        /// control.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty;
        public static readonly DependencyProperty DataTypeProperty;
        public static readonly DependencyProperty IsInViewModeProperty;
        public static readonly DependencyProperty LookupKindProperty;
        public static readonly DependencyProperty IsLookupProperty;
        public static readonly DependencyProperty FormatTextProperty;
        public static readonly DependencyProperty FixedDecimalProperty;
        public static readonly DependencyProperty FixedIntegerProperty;
        public static readonly DependencyProperty MaxLengthProperty;
        /// <summary>
        /// Weak reference to the owning dynamic cell, so this control does not keep the cell alive;
        /// DynamicCell returns null once the cell has been collected.
        /// </summary>
        private System.WeakReference _dynamicCellRef;
        
        static DynamicControl()
        {
            ContentBool = "PART_Content_Bool";
            ContentDateTime = "PART_Content_DateTime";
            ContentTime = "PART_Content_Time";
            ContentFloat = "PART_Content_Float";
            ContentDecimal = "PART_Content_Decimal";
            ContentInt = "PART_Content_Int";
            ContentString = "PART_Content_String";
            ContentLookup = "PART_Content_Lookup";
            ContentImage = "PART_Content_Image";
            ContentMemoRTF = "PART_Content_MemoRTF";
            ContentMemo = "PART_Content_Memo";

            // Default Left. Nothing reacts to changes here directly; ApplyTextAlignmentBinding
            // binds each inner text element back to this property instead.
            TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(DynamicControl), new UIPropertyMetadata(TextAlignment.Left));

            // DataType defaults to String. A change rebuilds the inner part wiring through
            // DataType_Changed.
            DataTypeProperty = DependencyProperty.Register("DataType", typeof(DynamicDataType), typeof(DynamicControl), new UIPropertyMetadata(DynamicDataType.String, DataType_Changed));
            IsInViewModeProperty = DependencyProperty.Register("IsInViewMode", typeof(bool), typeof(DynamicControl), new UIPropertyMetadata(false));
            // LookupKind has no default value; its callback also keeps IsLookup in step with
            // whether a kind is set.
            LookupKindProperty = DependencyProperty.Register("LookupKind", typeof(LookupKindBase), typeof(DynamicControl), new UIPropertyMetadata(LookupKind_Changed));
            IsLookupProperty = DependencyProperty.Register("IsLookup", typeof(bool), typeof(DynamicControl), new UIPropertyMetadata(false));
            FormatTextProperty = DependencyProperty.Register("FormatText", typeof(string), typeof(DynamicControl), new UIPropertyMetadata(string.Empty, FormatText_Changed));
            FixedDecimalProperty = DependencyProperty.Register("FixedDecimal", typeof(bool), typeof(DynamicControl), new UIPropertyMetadata(false, FixedDecimal_Changed));
            FixedIntegerProperty = DependencyProperty.Register("FixedInteger", typeof(bool), typeof(DynamicControl), new UIPropertyMetadata(false, FixedInteger_Changed));
            MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(DynamicControl), new UIPropertyMetadata(0, MaxLength_Changed));
            Type type = typeof(DynamicControl);
            // Makes the themed default style keyed by this exact type apply. The template parts
            // searched by GetContentControl come from that style's template.
            DefaultStyleKeyProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(type));
            // With KeyboardNavigationMode.Once, Tab enters this control once and then leaves it,
            // instead of stepping through every inner element.
            System.Windows.Input.KeyboardNavigation.TabNavigationProperty.OverrideMetadata(type, new FrameworkPropertyMetadata(System.Windows.Input.KeyboardNavigationMode.Once));
        }

        /// <summary>
        /// Creates a new instance of <see cref="DynamicControl"/>
        /// </summary>
        /// <param name="isInViewMode">true to put the control in view mode from creation, false otherwise</param>
        public DynamicControl(bool isInViewMode)
        {
            // Set before any template is applied, so the first OnApplyTemplate already chooses the
            // view or edit handler.
            IsInViewMode = isInViewMode;
        }

        /// <summary>
        /// Gets or sets the binding applied on the inner contentcontrol
        /// </summary>
        public virtual BindingBase Binding
        {
            get
            {
                return _binding;
            }
            set
            {
                // Only the first non-null value is remembered as the origin. For example,
                // assigning A and then a converted B leaves _bindingOrigin as A, so a later
                // RestoreBinding brings back A.
                if (_bindingOrigin == null && value != null)
                {
                    _bindingOrigin = value;
                }
                if (_binding != value)
                {
                    _binding = value;
                }
            }
        }

        /// <summary>
        /// Full name of the part to search for. With DataType Bool the edit-mode name is
        /// "PART_Content_Bool" and the view-mode name is "PART_Content_Bool_ViewMode". It reads
        /// _contentPartName as-is, so it is only meaningful after GetContentControl has filled that
        /// field.
        /// </summary>
        internal string ContentPartName
        {
            get
            {
                if (IsInViewMode)
                {
                    return _contentPartName + "_ViewMode";
                }
                return _contentPartName;
            }
        }

        /// <summary>
        /// Gets or sets the text alignement applied on the inner control.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get
            {
                return (TextAlignment)GetValue(TextAlignmentProperty);
            }
            set
            {
                SetValue(TextAlignmentProperty, value);
            }
        }

        /// <summary>
        /// See <see cref="FrameworkElement.OnApplyTemplate"/>
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Clearing the cache forces GetContentControl to recompute the part name from the
            // current DataType and IsLookup. Without this, a data type change would keep wiring
            // the old part.
            _contentPartName = null;

            if (IsInViewMode)
            {
                // View mode: lookups get a text block that converts the key to display text. Bool
                // and Image reuse their edit handlers, and every other listed type is shown as
                // formatted text.
                if (IsLookup == true) { OnApplyTemplateReadLookup(); }
                else
                {
                    switch (DataType)
                    {
                        case DynamicDataType.Bool: OnApplyTemplateBool(); break;
                        case DynamicDataType.String: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Int: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Float: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.DateTime: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Decimal: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Lookup: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Enum: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.LookupMultiSelection: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Image: OnApplyTemplateImage(); break;
                        case DynamicDataType.Memo: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.MemoRTF: OnApplyTemplateReadStringText(); break;
                        case DynamicDataType.Time: OnApplyTemplateReadStringText(); break;
                        // Any DataType not listed in this switch, for example Button, throws here.
                        default: throw new NotSupportedException("DataType not supported");
                    }
                }
            }
            else
            {
                // Edit mode: a set LookupKind takes priority over DataType and selects the lookup
                // editor.
                if (IsLookup == true) { OnApplyTemplateLookup(); }
                else
                {
                    switch (DataType)
                    {
                        case DynamicDataType.Bool: OnApplyTemplateBool(); break;
                        case DynamicDataType.DateTime: OnApplyTemplateDateTime(); break;
                        case DynamicDataType.Time: OnApplyTemplateTime(); break;
                        case DynamicDataType.Decimal: OnApplyTemplateDecimal(); break;
                        case DynamicDataType.Float: OnApplyTemplateFloat(); break;
                        case DynamicDataType.Int: OnApplyTemplateInt(); break;
                        case DynamicDataType.String: OnApplyTemplateString(); break;
                        case DynamicDataType.Image: OnApplyTemplateImage(); break;
                        case DynamicDataType.Memo: OnApplyTemplateMemo(); break;
                        case DynamicDataType.MemoRTF: OnApplyTemplateMemoRTF(); break;
                        default: throw new NotSupportedException("DataType not supported");
                    }
                }
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// see <see cref="FrameworkElement.OnVisualChildrenChanged"/>
        /// </summary>
        /// <param name="visualAdded">added object if exists</param>
        /// <param name="visualRemoved">removed object if exists</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            if (visualAdded != null)
            {
                // Each newly added visual child is passed to FunctionManager.RefreshComponent, so
                // it is refreshed as soon as it enters the tree.
                FunctionManager.RefreshComponent(visualAdded);
            }
        }

        /// <summary>
        /// Must run before OnApplyTemplate resets _contentPartName. At this point GetContentControl
        /// still resolves the previously wired part, so that part's bindings are the ones cleared.
        /// Then the original binding becomes current again, discarding any converted binding a view
        /// handler stored.
        /// </summary>
        private void RestoreBinding()
        {
            var textBox = this.GetContentControl();

            if (textBox != null)
            {
                System.Windows.Data.BindingOperations.ClearAllBindings(textBox);
            }
            if (_bindingOrigin != null)
            {
                Binding = _bindingOrigin;
            }
        }

        /// <summary>
        /// Edit-mode lookup wiring. With a LookupManagerControl, a manager is obtained for the kind
        /// and the editable module of that control, attached to the control, and given its
        /// selection property. The manager is then passed to the lookup together with the kind;
        /// without such a control, only the kind is set. Events from the owning cell are copied
        /// onto the lookup's manager either way.
        /// </summary>
        private void OnApplyTemplateLookup()
        {
            var contentLookup = GetContentControl() as Lookup;

            if (contentLookup != null)
            {
                if (LookupManagerControl != null)
                {
                    var manager = LookupManagerHelper.GetManager(LookupKind, LookupManagerHelper.GetEditableModule(LookupManagerControl as FrameworkElement));
                    manager.SetControl(LookupManagerControl);
                    LookupManagerHelper.SetManagerSelectionProperty(manager, manager.SelectionProperty, LookupGetSelectionPropertySource, manager.IsMultiSelection);
                    contentLookup.SetKindAndParentManager(LookupKind, manager);
                }
                else
                {
                    contentLookup.Kind = LookupKind;
                }

                // DynamicCell can be null, either because it was never set or because the cell was
                // collected; the cast to ILookupEventsProvider also gives null if the cell does
                // not implement it.
                LookupEventsProviderHelper.CopyLookupEventsOnLookupManager(contentLookup.Manager, DynamicCell as ILookupEventsProvider);

                // Multi-selection lookups bind a set of keys; every other lookup binds a single
                // key.
                if (DataType == DynamicDataType.LookupMultiSelection)
                {
                    ApplyBinding(contentLookup, Lookup.SelectedKeysProperty);
                }
                else
                {
                    ApplyBinding(contentLookup, Lookup.SelectedKeyProperty);
                }

                contentLookup.SetManagerSelectionProperty();

                // The lookup's inner text box may not exist yet when the template is first
                // applied. In that case the alignment binding is retried at Loaded priority, when
                // it normally exists, and skipped if it is still missing.
                if (contentLookup.InternalTextBox != null)
                {
                    this.ApplyTextAlignmentBinding(contentLookup.InternalTextBox);
                }
                else
                {
                    this.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            if (contentLookup.InternalTextBox != null)
                            {
                                this.ApplyTextAlignmentBinding(contentLookup.InternalTextBox);
                            }
                        }), System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }
        }

        /// <summary>
        /// View-mode lookup wiring. The text block shows display text produced by
        /// ValueToTextConverter from the binding returned by GetCopyBinding for the original
        /// binding. Its TextBindingSource receives another binding from GetCopyBinding, without the
        /// converter.
        /// </summary>
        private void OnApplyTemplateReadLookup()
        {
            var contentLookup = GetContentControl() as LookupTextBlock;

            if (contentLookup != null)
            {
                // Based on _bindingOrigin rather than _binding, so applying this handler again
                // starts from the original binding instead of one that already carries a
                // converter.
                var binding = BindingHelper.GetCopyBinding(_bindingOrigin as System.Windows.Data.Binding);
                binding.Converter = new ValueToTextConverter();

                // Only with a LookupManagerControl does the converted binding get a converter
                // parameter (column, manager and this control) and become the stored Binding.
                // Otherwise ApplyBinding below uses whatever Binding currently holds.
                if (LookupManagerControl != null)
                {
                    var manager = LookupManagerHelper.GetManager(LookupKind, LookupManagerHelper.GetEditableModule(LookupManagerControl as FrameworkElement));
                    manager.SetControl(LookupManagerControl);

                    LookupEventsProviderHelper.CopyLookupEventsOnLookupManager(manager, DynamicCell as ILookupEventsProvider);
                    binding.ConverterParameter = new ValueToTextConverterDataObject() { Column = Column, Manager = manager, UIComponent = this };
                    Binding = binding;
                    LookupManagerHelper.SetManagerSelectionProperty(manager, manager.SelectionProperty, LookupGetSelectionPropertySource, manager.IsMultiSelection);
                }
                ApplyBinding(contentLookup, TextBlock.TextProperty);

                var bindingOrigin = BindingHelper.GetCopyBinding(_bindingOrigin as System.Windows.Data.Binding);
                ExtendedDataGridUtils.ApplyBinding(contentLookup, LookupTextBlock.TextBindingSourceProperty, bindingOrigin);

                // pour faire en sorte que le control interne utilise le meme comportement que le TextAlignment de this
                this.ApplyTextAlignmentBinding(contentLookup);
            }
        }

        internal Lanlavik.Windows.Data.Internal.IDynamicCellBase DynamicCell
        {
            get
            {
                if (_dynamicCellRef != null)
                {
                    return _dynamicCellRef.Target as IDynamicCellBase;
                }
                return null;
            }
            set
            {
                // The first assignment creates the WeakReference; later assignments retarget the
                // same instance.
                if (_dynamicCellRef == null)
                {
                    _dynamicCellRef = new System.WeakReference(value);
                }
                else
                {
                    _dynamicCellRef.Target = value;
                }
            }
        }

        /// <summary>
        /// Applies the current stored binding to the given property.
        /// </summary>
        private void ApplyBinding(FrameworkElement frameworkElement, DependencyProperty dp)
        {
            this.ApplyBinding(frameworkElement, dp, _binding);
        }

        /// <summary>
        /// Attaches the binding behaviour to the element, then sets the property through a
        /// DataLink. The binding must be a Binding: any other BindingBase makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private void ApplyBinding(FrameworkElement frameworkElement, DependencyProperty dp, BindingBase binding)
        {
            BindingBehaviorFactory.AttachBehavior(frameworkElement);
            DataLinkOperations.SetBinding(frameworkElement, dp, new DataLink((Binding)binding));
        }
                
        private void ApplyTextAlignmentBinding(ExtendedTextBlock textblock)
        {
            // Binds the text block's alignment to this control's TextAlignment, so later changes
            // flow to the inner element without rewiring.
            var binding = new System.Windows.Data.Binding("TextAlignment") { Source = this };
            textblock.SetBinding(TextBlock.TextAlignmentProperty, binding);
        }

        private void ApplyTextAlignmentBinding(System.Windows.Controls.TextBox textbox)
        {
            var binding = new System.Windows.Data.Binding("TextAlignment") { Source = this };
            textbox.SetBinding(TextBox.TextAlignmentProperty, binding);
        }

        /// <summary>
        /// Used for the text-like parts. In edit mode the DataLink carries no format. In view mode
        /// a DateTime with an empty FormatText falls back to the current culture's short date
        /// pattern, for example "M/d/yyyy" under en-US. A MemoRTF value goes through
        /// RtfToTextConverter with this control's Parent as parameter, and in that case FormatText
        /// is not applied.
        /// </summary>
        private void ApplyDataLink(FrameworkElement frameworkElement, DependencyProperty dp)
        {
            BindingBehaviorFactory.AttachBehavior(frameworkElement);
            var binding = Binding as Binding;

            var binding2 = new DataLink(binding);
            if (IsInViewMode)
            {
                var formatText = FormatText;
                DynamicDataType datatype = DataType;
                if (datatype == DynamicDataType.DateTime
                    && string.IsNullOrEmpty(formatText))
                {
                    formatText = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                }

                if (datatype == DynamicDataType.MemoRTF)
                {
                    binding2.Converter = new Lanlavik.Windows.Controls.RtfToTextConverter();
                    binding2.ConverterParameter = this.Parent;
                }
                else
                {
                    binding2.FormatText = formatText;
                }
            }
            DataLinkOperations.SetBinding(frameworkElement, dp, binding2);
        }

        /// <summary>
        /// Returns the named template part for the current state, or null when no template is
        /// applied or the part is missing or not a FrameworkElement. With a lookup kind set, the
        /// lookup part is used whatever the DataType. Without one, Lookup, Enum and
        /// LookupMultiSelection fall back to the string part. Button returns null without caching a
        /// name, and any other unlisted type throws.
        /// </summary>
        internal FrameworkElement GetContentControl()
        {
            if (string.IsNullOrEmpty(_contentPartName))
            {
                if (IsLookup == true) { _contentPartName = ContentLookup; }
                else
                {
                    switch (DataType)
                    {
                        case DynamicDataType.Bool: _contentPartName = DynamicControl.ContentBool; break;
                        case DynamicDataType.DateTime: _contentPartName = DynamicControl.ContentDateTime; break;
                        case DynamicDataType.Time: _contentPartName = DynamicControl.ContentTime; break;
                        case DynamicDataType.Float: _contentPartName = DynamicControl.ContentFloat; break;
                        case DynamicDataType.Decimal: _contentPartName = DynamicControl.ContentDecimal; break;
                        case DynamicDataType.Int: _contentPartName = DynamicControl.ContentInt; break;
                        case DynamicDataType.String: _contentPartName = DynamicControl.ContentString; break;
                        case DynamicDataType.Image: _contentPartName = DynamicControl.ContentImage; break;
                        case DynamicDataType.MemoRTF: _contentPartName = DynamicControl.ContentMemoRTF; break;
                        case DynamicDataType.Memo: _contentPartName = DynamicControl.ContentMemo; break;
                        case DynamicDataType.Lookup:
                        case DynamicDataType.Enum:
                        case DynamicDataType.LookupMultiSelection: _contentPartName = DynamicControl.ContentString; break;
                        case DynamicDataType.Button: return null;
                        default: throw new NotSupportedException("DataType not supported");
                    }
                }
            }

            if (Template != null)
            {
                // FindName with this control as the templated parent searches the applied template
                // for the full name, including the "_ViewMode" suffix when in view mode.
                return Template.FindName(ContentPartName, this) as FrameworkElement;
            }

            return null;
        }

        /// <summary>
        /// String, Int, Float, Decimal and Memo editors are all wired the same way: a DataLink on
        /// the text, alignment bound to this control, and then
        /// SwitchToDynamicControlValuesConfigurator on the text box.
        /// </summary>
        private void OnApplyTemplateString()
        {
            var textBox = this.GetContentControl() as ExtendedTextBox;

            if (textBox != null)
            {
                this.ApplyDataLink(textBox, ExtendedTextBox.TextProperty);
                ApplyTextAlignmentBinding(textBox);

                textBox.SwitchToDynamicControlValuesConfigurator();
            }
        }

        /// <summary>
        /// Used for most view-mode types. The DataLink is applied to whatever element is found, but
        /// alignment and the height copy happen only when that element is an ExtendedTextBlock.
        /// </summary>
        private void OnApplyTemplateReadStringText()
        {
            var textBox = this.GetContentControl();

            if (textBox != null)
            {
                this.ApplyDataLink(textBox, ExtendedTextBlock.TextProperty);
                ExtendedTextBlock textBlock = textBox as ExtendedTextBlock;
                if (textBlock != null)
                {
                    ApplyTextAlignmentBinding(textBlock);
                    // Gives this control the part's Height. If the part leaves Height unset, the
                    // value copied is the WPF default, NaN, which means auto size.
                    this.Height = textBlock.Height;
                }
            }
        }

        private void OnApplyTemplateMemo()
        {
            var textBox = this.GetContentControl() as ExtendedTextBox;

            if (textBox != null)
            {
                this.ApplyDataLink(textBox, ExtendedTextBox.TextProperty);
                ApplyTextAlignmentBinding(textBox);

                textBox.SwitchToDynamicControlValuesConfigurator();
                // Memo parts usually have a fixed multi-line height, so this control takes on that
                // height in the same way as the view-mode text block does.
                this.Height = textBox.Height;
            }
        }

        private void OnApplyTemplateMemoRTF()
        {
            var textBox = this.GetContentControl() as ExtendedRichTextBox;

            if (textBox != null)
            {
                // The RTF editor binds its formatted-text property. No alignment binding is
                // applied, since this element is not a TextBox or ExtendedTextBlock.
                this.ApplyDataLink(textBox, ExtendedRichTextBox.FormatedTextProperty);
                this.Height = textBox.Height;
            }
        }

        private void OnApplyTemplateInt()
        {
            var textBox = this.GetContentControl() as ExtendedTextBox;

            if (textBox != null)
            {
                this.ApplyDataLink(textBox, ExtendedTextBox.TextProperty);
                ApplyTextAlignmentBinding(textBox);

                textBox.SwitchToDynamicControlValuesConfigurator();
            }
        }

        private void OnApplyTemplateFloat()
        {
            var textBox = this.GetContentControl() as ExtendedTextBox;

            if (textBox != null)
            {
                this.ApplyDataLink(textBox, ExtendedTextBox.TextProperty);
                ApplyTextAlignmentBinding(textBox);

                textBox.SwitchToDynamicControlValuesConfigurator();
            }
        }

        private void OnApplyTemplateDecimal()
        {
            var textBox = this.GetContentControl() as ExtendedTextBox;

            if (textBox != null)
            {
                this.ApplyDataLink(textBox, ExtendedTextBox.TextProperty);
                ApplyTextAlignmentBinding(textBox);

                textBox.SwitchToDynamicControlValuesConfigurator();
            }
        }

        /// <summary>
        /// The date picker binds its SelectedDate directly instead of through ApplyDataLink, so
        /// FormatText does not apply. Its inner TextBox is only reliable once the picker is loaded;
        /// otherwise the alignment binding is deferred to Loaded priority and skipped if the
        /// TextBox is still null then.
        /// </summary>
        private void OnApplyTemplateDateTime()
        {
            var dateTimePicker = this.GetContentControl() as ExtendedDatePicker;

            if (dateTimePicker != null)
            {
                dateTimePicker.IsInternal = true;
                this.ApplyBinding(dateTimePicker, ExtendedDatePicker.SelectedDateProperty);

                if (dateTimePicker.IsLoaded)
                {
                    this.ApplyTextAlignmentBinding(dateTimePicker.TextBox);
                }
                else
                {
                    this.Dispatcher.BeginInvoke(new System.Action(() =>
                        {
                            if (dateTimePicker.TextBox != null)
                            {
                                this.ApplyTextAlignmentBinding(dateTimePicker.TextBox);
                            }
                        }), System.Windows.Threading.DispatcherPriority.Loaded);
                }
            }
        }

        /// <summary>
        /// Time values use a text box whose Time property receives the plain binding, followed by
        /// the same alignment and configurator steps as the other text editors.
        /// </summary>
        private void OnApplyTemplateTime()
        {
            var timePicker = this.GetContentControl() as ExtendedTextBox;

            if (timePicker != null)
            {
                this.ApplyBinding(timePicker, ExtendedTextBox.TimeProperty);
                ApplyTextAlignmentBinding(timePicker);

                timePicker.SwitchToDynamicControlValuesConfigurator();
            }
        }

        /// <summary>
        /// Also used in view mode, so a Boolean always appears as a check box; click handling for
        /// it is in OnPreviewMouseLeftButtonDown.
        /// </summary>
        private void OnApplyTemplateBool()
        {
            var checkBox = this.GetContentControl() as ExtendedCheckBox;

            if (checkBox != null)
            {
                this.ApplyBinding(checkBox, ExtendedCheckBox.IsCheckedProperty);
            }
        }

        private void OnApplyTemplateImage()
        {
            var contentImage = this.GetContentControl() as System.Windows.Controls.Image;

            if (contentImage != null)
            {
                // The binding returned by GetCopyBinding for the current Binding gets the image
                // converter, and that result is applied to the image's Source; the stored Binding
                // field is not reassigned.
                var binding = BindingHelper.GetCopyBinding(Binding as Binding);
                binding.Converter = new ImageSourceConverter();

                this.ApplyBinding(contentImage, System.Windows.Controls.Image.SourceProperty, binding);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="DynamicDataType"/> of this
        /// </summary>
        public DynamicDataType DataType
        {
            get
            {
                return (DynamicDataType)GetValue(DataTypeProperty);
            }
            set
            {
                SetValue(DataTypeProperty, value);
            }
        }

        private static void DataType_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DynamicControl dc = obj as DynamicControl;
            // Before the template is applied there is nothing to rewire; the first OnApplyTemplate
            // will read the new DataType.
            if (dc.Template != null)
            {
                dc.RestoreBinding();
                dc.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is in view mode
        /// </summary>
        public bool IsInViewMode
        {
            get
            {
                return (bool)GetValue(IsInViewModeProperty);
            }
            set
            {
                SetValue(IsInViewModeProperty, value);
            }
        }

        /// <summary>
        /// See <see cref="UIElement.OnGotFocus"/>
        /// </summary>
        /// <param name="e">The event data for the GotFocus event</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Focus landing on this wrapper is passed on to the inner part. A non-focusable part
            // instead moves focus to its first focusable descendant. Parts that are not Controls,
            // such as an Image, are left alone.
            Control contentControl = GetContentControl() as Control;

            if (contentControl != null)
            {
                if (contentControl.Focusable)
                {
                    contentControl.Focus();
                }
                else
                {                    
                    contentControl.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
                }
            }
        }

        /// <summary>
        /// Set from outside this class; LookupManagerControl and LookupGetSelectionPropertySource
        /// decide whether lookup handlers create and configure a manager themselves.
        /// </summary>
        internal LookupManagerBase LookupManagerInternal { get; set; }

        internal IInputElement LookupManagerControl { get; set; }

        internal SelectionPropertySourceDelegate LookupGetSelectionPropertySource { get; set; }

        /// <summary>
        /// Owning grid column, used for the converter parameter of view-mode lookups and for
        /// starting an edit on a Boolean click.
        /// </summary>
        internal ExtendedDataGridDynamicColumn Column { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Lanlavik.Windows.Lookups.Internal.LookupKindBase"/>
        /// </summary>
        public LookupKindBase LookupKind
        {
            get
            {
                return (LookupKindBase)GetValue(LookupKindProperty);
            }
            set
            {
                SetValue(LookupKindProperty, value);
            }
        }

        #region LookupKind

        /// <summary>
        /// The binding is restored while IsLookup still has its old value, so the previously wired
        /// part is cleared first. IsLookup is then set to whether the new kind is non-null, and the
        /// template is rewired. Both steps happen only when the template exists and DataType is
        /// Lookup, LookupMultiSelection or Enum.
        /// </summary>
        private static void LookupKind_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DynamicControl mc = obj as DynamicControl;

            if (mc.Template != null && mc.HasLookupDataType())
            {
                mc.RestoreBinding();                
            }

            mc.SetValue(IsLookupProperty, e.NewValue != null);

            if (mc.Template != null && mc.HasLookupDataType())
            {
                mc.OnApplyTemplate();
            }
        }

        /// <summary>
        /// True for the three data types that are shown through a lookup or through the string
        /// fallback in GetContentControl.
        /// </summary>
        private bool HasLookupDataType()
        {
            return this.DataType == DynamicDataType.Lookup || this.DataType == DynamicDataType.LookupMultiSelection || this.DataType == DynamicDataType.Enum;
        }

        /// <summary>
        /// Gets a value indicating whether this has a <see cref="Lanlavik.Windows.Lookups.Internal.LookupKindBase"/>
        /// </summary>
        public bool IsLookup
        {
            // Read-only from outside; its value is maintained by LookupKind_Changed.
            get
            {
                return (bool)GetValue(IsLookupProperty);
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the text format used to format value while in view mode
        /// </summary>
        public string FormatText
        {
            get
            {
                return (string)GetValue(FormatTextProperty);
            }
            set
            {
                SetValue(FormatTextProperty, value);
            }
        }

        /// <summary>
        /// FormatText is read only by ApplyDataLink, so a change has to rebuild the DataLinks to
        /// take effect.
        /// </summary>
        private static void FormatText_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DynamicControl dc = obj as DynamicControl;
            if (dc.Template != null)
            {
                dc.RestoreBinding();
                dc.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only real decimal number is allowed
        /// </summary>
        public bool FixedDecimal
        {
            get
            {
                return (bool)GetValue(FixedDecimalProperty);
            }
            set
            {
                SetValue(FixedDecimalProperty, value);
            }
        }

        /// <summary>
        /// As with the other change callbacks, nothing happens until a template exists; the rebuild
        /// then runs RestoreBinding before OnApplyTemplate.
        /// </summary>
        private static void FixedDecimal_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DynamicControl dc = obj as DynamicControl;
            if (dc.Template != null)
            {
                dc.RestoreBinding();
                dc.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether only integer number is allowed
        /// </summary>
        public bool FixedInteger
        {
            get
            {
                return (bool)GetValue(FixedIntegerProperty);
            }
            set
            {
                SetValue(FixedIntegerProperty, value);
            }
        }

        private static void FixedInteger_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DynamicControl dc = obj as DynamicControl;
            if (dc.Template != null)
            {
                dc.RestoreBinding();
                dc.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Gets or sets the max length of text allowed in the dynamicmcontrol when in editing mode
        /// </summary>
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

        /// <summary>
        /// Same rebuild as the other callbacks: clear the current part's bindings, restore the
        /// original binding, and reapply the template.
        /// </summary>
        private static void MaxLength_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DynamicControl dc = obj as DynamicControl;
            if (dc.Template != null)
            {
                dc.RestoreBinding();
                dc.OnApplyTemplate();
            }
        }

        /// <summary>
        /// Whatever element the caller reports as focused, the inner template part is returned as
        /// the real focused element; it may be null.
        /// </summary>
        FrameworkElement IInformationComponentProvider.GetRealFocusedElement(FrameworkElement focusedElement)
        {
            return this.GetContentControl();
        }

        /// <summary>
        /// See <see cref="UIElement.OnPreviewMouseLeftButtonDown"/>
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // Cas particulier des boolean avec des raccourcis claviers, les autres sont délégués à la cellule dynamique.
            if (this.DataType == DynamicDataType.Bool
                && (System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Shift) != System.Windows.Input.ModifierKeys.Shift
                && (System.Windows.Input.Keyboard.Modifiers & System.Windows.Input.ModifierKeys.Control) != System.Windows.Input.ModifierKeys.Control)
            {
                // For a Boolean clicked without Shift or Ctrl, the column's edit block is lifted
                // just long enough for the owning grid to begin editing from this click. The
                // finally block sets InterdictBeginEdit back to true even if BeginEdit throws. In
                // this branch the base handler is not called; Shift or Ctrl clicks, and all other
                // data types, go to the base handler.
                if (this.Column != null)
                {
                    this.Column.InterdictBeginEdit = false;
                }
                try
                {
                    if (this.Column != null && this.Column.DataGridOwner != null)
                    {
                        this.Column.DataGridOwner.BeginEdit(e);
                    }
                }
                finally
                {
                    if (this.Column != null)
                    {
                        this.Column.InterdictBeginEdit = true;
                    }
                }
            }
            else
            {
                base.OnPreviewMouseLeftButtonDown(e);
            }
        }
    }
}
