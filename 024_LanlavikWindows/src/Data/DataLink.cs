/*
 * Markup extension that turns XAML attributes into BindingOnUIModule bindings. ProvideValue
 * records the XAML position under a debugger and initializes the target through
 * DataLinkOperations, then CreateInternalBinding builds the binding. That binding gets a
 * MultiValueConverter holding, in order, a list or boolean-true converter, a format-text converter
 * and the user converter. It also gets a fallback resolved from resources, an update trigger
 * chosen by the control behaviors registered in the static constructor, and data-error validation.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
#region Usings

using System.Xaml;
#endregion
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// DataLink.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public sealed class DataLink : MarkupExtension, IBindingLink
    {
        /// <summary>
        /// Runs once before the first DataLink is created or used, so the behaviors are registered
        /// before CreateInternalBinding looks one up.
        /// </summary>
        static DataLink()
        {
            BindingBehavior.RegisterBehavior(new TextBoxBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedTextBoxBindingBehavior());
            BindingBehavior.RegisterBehavior(new ToggleButtonBehavior());
            BindingBehavior.RegisterBehavior(new SelectorBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedDataGridBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedTabControlBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedDatePickerBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedRichTextBoxBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedExpanderBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedTreeViewItemHeaderControlBindingBehavior());
            BindingBehavior.RegisterBehavior(new UserControlBindingBehavior());
            BindingBehavior.RegisterBehavior(new ItemsControlBindingBehavior());
            BindingBehavior.RegisterBehavior(new CommentBoxBindingBehavior());
            BindingBehavior.RegisterBehavior(new GenericFrameworkElementBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedTreeViewBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedTreeViewItemBindingBehavior());
            BindingBehavior.RegisterBehavior(new DataGridCellBindingBehavior());
            BindingBehavior.RegisterBehavior(new ExtendedSliderBindingBehavior());
            BindingBehavior.RegisterBehavior(new SyntaxHighlightingTextBoxBindingBehavior());
        }
        #region Chargement du xaml a partir IxamlLineInfo
        /// <summary>
        /// Holds the line, position and base URI of the markup; it is filled only while a debugger
        /// is attached and is handed to each binding ProvideValue creates.
        /// </summary>
        private XamlInfo _xamlInfo;

        #endregion
        /// <summary>
        /// Starts as TwoWay rather than Default, so a DataLink without a Mode binds both ways
        /// whatever the target property's own default is.
        /// </summary>
        private BindingMode _mode = BindingMode.TwoWay;

        /// <summary>
        /// DataLink.
        /// </summary>
        public DataLink()
        {
            // UnsetValue, not null, marks that no fallback was given; in WPF null would be a real
            // fallback value.
            this._fallbackValue = DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// DataLink.
        /// </summary>
        /// <param name="path">path.</param>
        public DataLink(string path) : this()
        {
            this._path = new System.Windows.PropertyPath(path);
        }


        /// <summary>
        /// DataLink.
        /// </summary>
        /// <param name="binding">Binding.</param>
        internal DataLink(Binding binding)
        {
            // Copies an existing Binding, including StringFormat as FormatText; BooleanTrueValue
            // stays null, so the boolean-true stage passes values through. This constructor
            // doesn't chain this(), so the fallback is set explicitly below.
            _path = binding.Path;
            _mode = binding.Mode;
            _source = binding.Source;

            _converter = binding.Converter;
            _converterParameter = binding.ConverterParameter;
            _formatText = binding.StringFormat;
            // A null fallback is stored as UnsetValue, so a Binding whose fallback is null ends up
            // with no fallback.
            if (binding.FallbackValue == null)
            {
                _fallbackValue = DependencyProperty.UnsetValue;
            }
            else
            {
                _fallbackValue = binding.FallbackValue;
            }
        }

        /// <summary>
        /// Pour etre utilisé en XAML.
        /// </summary>
        /// <param name="serviceProvider">ServiceProvider.</param>
        /// <returns>resultat.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            // Line info is gathered only under a debugger and only when both services exist and
            // the reader has line info; otherwise _xamlInfo keeps whatever it held before.
            if (Debugger.IsAttached)
            {
                IXamlLineInfo iXamlLineInfo = serviceProvider.GetService(typeof(IXamlLineInfo)) as IXamlLineInfo;
                IUriContext uriContext = serviceProvider.GetService(typeof(IUriContext)) as IUriContext;

                if (iXamlLineInfo != null && uriContext != null)
                {
                    if (iXamlLineInfo.HasLineInfo)
                    {
                        _xamlInfo = new XamlInfo { LineNumber = iXamlLineInfo.LineNumber, LinePosition = iXamlLineInfo.LinePosition, Uri = uriContext.BaseUri };
                    }
                }
            }
            // When the target isn't a DependencyObject, as inside templates, the extension returns
            // itself so WPF can provide it again later against the real element.
            DependencyObject dependencyObject = target.TargetObject as DependencyObject;
            if (dependencyObject == null)
            {
                return this;
            }
            DependencyProperty dependencyProperty = target.TargetProperty as DependencyProperty;
            // The target property is null here when the target property isn't a
            // DependencyProperty, and that null flows into the binding and its converters.
            DataLinkOperations.Initialize(dependencyObject, dependencyProperty, this);
            BindingOnUIModule newInternalBinding = CreateInternalBinding(dependencyObject, dependencyProperty);
            newInternalBinding.XamlInfo = this._xamlInfo;
            object result = newInternalBinding.ProvideValue(serviceProvider);
            return result;
        }

        internal BindingOnUIModule CreateInternalBinding(DependencyObject targetObject, DependencyProperty targetProperty)
        {
            BindingOnUIModule bi = null;

            // A target that supplies its own binding is used only when no Source is set; with a
            // Source, a plain BindingOnUIModule gets Path and Source from this link.
            IBindingOnUIModuleProvider dbh2 = targetObject as IBindingOnUIModuleProvider;
            if (dbh2 != null && _source == null)
            {
                bi = dbh2.GetBindingOnUIModule(this, new BindingOnUIModuleProviderParams(targetObject, targetProperty));
            }
            else
            {
                bi = new BindingOnUIModule();

                bi.Path = this.Path;
                if (_source != null)
                {
                    bi.Source = this._source;
                }
            }

            MultiValueConverter multiValueConverter = this.Converter as MultiValueConverter;
            multiValueConverter = new MultiValueConverter();

            var BooleanTrueValueConverter1 = new BooleanTrueValueConverter { BooleanTrueValue = this.BooleanTrueValue };
            // A ResourceStringExtension fallback is resolved to its string now, from framework or
            // application resources by FullKey; any other fallback, UnsetValue included, is passed
            // as it is.
            ResourceStringExtension rs = this.FallbackValue as ResourceStringExtension;
            if (rs != null)
            {
                if (rs.ResourcesSource == ResourcesSource.FrameworkResources)
                {
                    bi.FallbackValue = FrameworkResources.Instance.GetString(rs.FullKey);
                }
                else
                {
                    bi.FallbackValue = ApplicationResources.Instance.GetString(rs.FullKey);
                }
            }
            else
            {
                bi.FallbackValue = this.FallbackValue;
            }
            // Selectors and Navigators get the list converter as the first stage instead of the
            // boolean-true one; every target then gets the format-text converter, and the user
            // converter comes last.
            if (targetObject is Selector || targetObject is Lanlavik.Windows.Controls.Navigator)
            {
                multiValueConverter.AddConverter(ListPrimitiveViewConverter.Instance);
            }
            else
            {
                multiValueConverter.AddConverter(BooleanTrueValueConverter1);
            }

            DataLinkFormatTextConverterParams datalinkFormatTextConverterParams = new DataLinkFormatTextConverterParams(targetObject, targetProperty, this.FormatText);
            DataLinkFormatTextConverter dataLinkFormatTextConverter = new DataLinkFormatTextConverter(datalinkFormatTextConverterParams);

            multiValueConverter.AddConverter(dataLinkFormatTextConverter);

            // The user converter is also kept separately as UserConverter, besides being the last
            // stage of the chain.
            if (this.Converter != null)
            {
                bi.UserConverter = this.Converter;
                multiValueConverter.AddConverter(this.Converter);
            }

            bi.Converter = multiValueConverter;
            bi.ConverterParameter = this.ConverterParameter;

            BindingBehavior bindingBehavior = null;

            if (targetObject != null)
            {
                bindingBehavior = BindingBehavior.GetBindingBehavior(targetObject);
            }

            // Targets whose behavior names this property as their main bound property, and
            // ExtendedTreeViewDescriptor targets, push each change to the source at once.
            // DataGridColumn targets follow their own rule, and any other target keeps the
            // binding's default trigger.
            if ((targetProperty != null && bindingBehavior != null && bindingBehavior.IsMainBindingProperty(targetProperty)) || targetObject is ExtendedTreeViewDescriptor)
            {
                bi.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            }
            else if (targetObject is Microsoft.Windows.Controls.DataGridColumn)
            {
                bi = UpdateSourcTriggerForDataGridColumn(bi, targetProperty);
            }

            // Each DataLink binding checks IDataErrorInfo errors and raises validation error
            // events on the target.
            bi.NotifyOnValidationError = true;
            bi.ValidationRules.Add(new DataErrorValidationRule());
            // Default keeps the binding's current mode; since _mode starts as TwoWay, that only
            // happens when Default is set explicitly.
            if (this._mode != BindingMode.Default) bi.Mode = this._mode;

            return bi;
        }


        private static BindingOnUIModule UpdateSourcTriggerForDataGridColumn(BindingOnUIModule internalBinding, DependencyProperty targetProperty)
        {
            // Column bindings update on every change, except OverrideVisibility and
            // CellOverrideRightTypeBinding, which use the Default trigger; a null property keeps
            // PropertyChanged.
            internalBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            if (targetProperty != null)
            {
                if (targetProperty.Name == "OverrideVisibility" || targetProperty.Name == "CellOverrideRightTypeBinding")
                {
                    internalBinding.UpdateSourceTrigger = UpdateSourceTrigger.Default;
                }
            }
            return internalBinding;
        }

        /// <summary>
        /// With no target property, no behavior's main property can match and the format converter
        /// sees a null property.
        /// </summary>
        internal Binding GetBinding(DependencyObject dependencyObject)
        {
            return CreateInternalBinding(dependencyObject, null);
        }

        internal Binding GetBinding(DependencyObject dependencyObject, DependencyProperty targetProperty)
        {
            return CreateInternalBinding(dependencyObject, targetProperty);
        }

        #region Implementation of IBindingLink

        /// <summary>
        /// Path.
        /// </summary>
        public PropertyPath Path
        {
            get { return this._path; }
            set { this._path = value; }
        }

        // Pour l'instant on ne l'expose pas cote XAML.
        internal object Source
        {
            // Setting a Source bypasses any IBindingOnUIModuleProvider on the target.
            get { return _source; }
            set { _source = value; }
        }

        /// <summary>
        /// Mode.
        /// </summary>
        public BindingMode Mode
        {
            get { return this._mode; }
            set { this._mode = value; }
        }

        /// <summary>
        /// Converter.
        /// </summary>
        public IValueConverter Converter
        {
            get { return this._converter; }
            set { this._converter = value; }
        }

        /// <summary>
        /// ConverterParameter.
        /// </summary>
        public object ConverterParameter
        {
            get { return this._converterParameter; }
            set { this._converterParameter = value; }
        }

        /// <summary>
        /// LoadOnVisible.
        /// </summary>
        public bool LoadOnVisible
        {
            get { return this._loadOnVisible; }
            set { this._loadOnVisible = value; }
        }

        /// <summary>
        /// FallbackValue.
        /// </summary>
        public object FallbackValue
        {
            get { return _fallbackValue; }
            set { _fallbackValue = value; }
        }

        /// <summary>
        /// BooleanTrueValue.
        /// </summary>
        public object BooleanTrueValue
        {
            // Ignored for Selector and Navigator targets, whose chain uses the list converter
            // instead.
            get { return _booleanTrueValue; }
            set { _booleanTrueValue = value; }
        }

        /// <summary>
        /// FormatText.
        /// </summary>
        public string FormatText
        {
            // For the Text of an ExtendedTextBox with a fixed format, the box's own
            // FormatTextInternal can take its place.
            get { return _formatText; }
            set { _formatText = value; }
        }

        private PropertyPath _path;

        private object _source;

        private System.Windows.Data.IValueConverter _converter;

        private object _converterParameter;

        private bool _loadOnVisible;

        private Object _fallbackValue;

        private Object _booleanTrueValue;

        private string _formatText;

        #endregion
    }

    /// <summary>
    /// XamlInfo.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    public struct XamlInfo
    {
        /// <summary>
        /// LineNumber.
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// LinePosition.
        /// </summary>
        public int LinePosition { get; set; }

        /// <summary>
        /// Uri.
        /// </summary>
        public Uri Uri { get; set; }
    }
}
