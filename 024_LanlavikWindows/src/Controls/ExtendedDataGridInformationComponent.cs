/*
 * Describes one piece of information, such as a total or a text, that an information row of an
 * ExtendedDataGrid shows, and builds and feeds the element that displays it.
 * CreateInformationControl makes either an ExtendedTextBlock or the template's content. For a text
 * block, the component's text, brushes, alignment and override visibility are then copied onto it
 * as one-way bindings. The text comes from a data total link if one is set, otherwise from a time
 * binding, otherwise from the component's own Text binding or value. Changes to DataContext,
 * FormatText or the bindings rebuild the affected bindings, but only once the control exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Lanlavik.Data.Totalization.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Element base de gestion des informations pour une ExtendedDataGrid
    /// </summary>
    public abstract class ExtendedDataGridInformationComponent : DependencyObject, IBindingOnUIModuleProvider, IDataTotalManager, IWithDataContextDependencyObject, IComponentFunction
    {
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.Register( "Visibility", typeof(Visibility), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(Visibility.Visible, VisibilityPropertyChanged));
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        /// <summary>
        /// Every change goes through SetVisibility, so a hidden-content flag still wins over the
        /// new value.
        /// </summary>
        private static void VisibilityPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridInformationComponent component = sender as ExtendedDataGridInformationComponent;
            if (component != null)
                component.SetVisibility((Visibility)e.NewValue);
        }

        /// <summary>
        /// The grid the component is declared for, as the forms' markup binds it (ElementName of the grid).
        /// </summary>
        public static readonly DependencyProperty ExtendedDataGridParentProperty = DependencyProperty.Register("ExtendedDataGridParent", typeof(ExtendedDataGrid), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(null));
        public ExtendedDataGrid ExtendedDataGridParent
        {
            get { return (ExtendedDataGrid)GetValue(ExtendedDataGridParentProperty); }
            set { SetValue(ExtendedDataGridParentProperty, value); }
        }

        /// <summary>
        /// The data the component reports on (the forms' markup binds it to the items of <see cref="ExtendedDataGridParent"/>).
        /// </summary>
        public static readonly DependencyProperty ProviderProperty = DependencyProperty.Register("Provider", typeof(object), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(null));
        public object Provider
        {
            get { return GetValue(ProviderProperty); }
            set { SetValue(ProviderProperty, value); }
        }

        public static readonly DependencyProperty TemplateProperty = DependencyProperty.Register("Template", typeof(DataTemplate), typeof(ExtendedDataGridInformationCell), new FrameworkPropertyMetadata((PropertyChangedCallback)null, (CoerceValueCallback)null));
        public DataTemplate Template
        {
            get { return (DataTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }


        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.Register("Background", typeof(Brush), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(null, BackgroundPropertyChanged));
        public Brush Background
        {
            get { return (Brush)GetValue(BackgroundProperty); }
            set { SetValue(BackgroundProperty, value); }
        }

        /// <summary>
        /// Pushes the brush straight onto the control, but only when that control is a TextBlock.
        /// For the generated text block, the binding from RefreshAllBindings also carries the
        /// value.
        /// </summary>
        private static void BackgroundPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridInformationComponent component = sender as ExtendedDataGridInformationComponent;
            if (component != null)
            {
                TextBlock textBlockControl = component.InformationControl as TextBlock;
                if (textBlockControl != null)
                    textBlockControl.Background = (Brush)e.NewValue;
            }
        }

        /// <summary>
        /// Defaults to black. There is no change callback, so the value reaches the text block only
        /// through the binding that CopyBinding sets up.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(new SolidColorBrush(Colors.Black), null));
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        /// Defaults to right alignment and, like Foreground, flows to the text block only through
        /// its copied binding.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(TextAlignment.Right, null));
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ExtendedDataGridInformationComponent));
        /// <summary>
        /// Le texte lié aux données (l'affichage pouvant être custom)
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Its setter is not public. SetDataContextOnInformationControl reads the binding placed on
        /// this property, so a bound DataContext is handed on as a binding, not as a value.
        /// </summary>
        protected static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(object), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(null, DataContextPropertyChanged));
        
        /// <summary>
        /// Données liées à ce composant
        /// </summary>
        public object DataContext
        {
            get { return GetValue(DataContextProperty); }
            protected internal set { SetValue(DataContextProperty, value); }
        }

        /// <summary>
        /// Does nothing until CreateInformationControl has built the control, because both steps
        /// act on that control. The total link is refreshed because its binding path can come from
        /// the new DataContext.
        /// </summary>
        private static void DataContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridInformationComponent component = (ExtendedDataGridInformationComponent)sender;
            if (component.InformationControl != null)
            {
                component.SetDataContextOnInformationControl();
                component.RefreshDataTotalLinkBinding();
            }
        }

        public static readonly DependencyProperty FormatTextProperty = DependencyProperty.Register("FormatText", typeof(string), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(null, FormatTextPropertyChanged));
        /// <summary>
        /// Propriété specifiant le String.Format à appliquer au texte affiché
        /// </summary>
        public string FormatText
        {
            get { return (string)GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }

        /// <summary>
        /// A binding's StringFormat is fixed when the binding is created, so a new format only
        /// shows once the text binding is rebuilt. That rebuild happens here only when the
        /// component belongs to a grid whose DataContext is set.
        /// </summary>
        private static void FormatTextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridInformationComponent component = (ExtendedDataGridInformationComponent)sender;
            if (component.DataGridOwner != null && component.DataGridOwner.DataContext != null)
                component.CopyTextBinding();
        }

        /// <summary>
        /// Stores the binding only. Its kind decides the mode: CreateInformationControl switches
        /// the text block to time mode for any non-null value, while CopyTextBinding uses the time
        /// path only when it is a plain Binding.
        /// </summary>
        private System.Windows.Data.BindingBase _timeBinding;
        /// <summary>
        /// Affecte un temps base sur le TextBlock en mode Time (propriété Text)
        /// </summary>
        public System.Windows.Data.BindingBase TimeBinding
        {
            get { return _timeBinding; }
            set
            {
                if (_timeBinding != value)
                    _timeBinding = value;
            }
        }

        public virtual TextType TextType { get; set; }

        /// <summary>
        /// Built on first read and kept afterwards. CopyTextBinding sets it back to null, so the
        /// next read builds it again from the component's current state.
        /// </summary>
        private MultiBinding _timeBindingInternal;
        /// <summary>
        /// Retourne le binding permettant d'afficher du temps
        /// </summary>
        private MultiBinding TimeBindingInternal
        {
            get
            {
                if (_timeBindingInternal == null)
                {
                    // A null result is not stored, so later reads try again to build the binding.
                    MultiBinding tmpTimeBinding = ExtendedDataGridUtils.GenerateTimeBindingInternal(this);
                    if (tmpTimeBinding != null)
                        _timeBindingInternal = tmpTimeBinding;
                }
                return _timeBindingInternal;
            }
        }

        private System.Windows.FrameworkElement _informationControl;
        /// <summary>
        /// Controle le représentant
        /// </summary>
        protected internal FrameworkElement InformationControl
        {
            get { return _informationControl; }
            // Assigning a new, non-null control immediately passes it the component's DataContext,
            // so callers do not have to do this themselves. Setting the same instance again does
            // nothing.
            private set
            {
                if (_informationControl != value)
                {
                    _informationControl = value;
                    if (_informationControl != null)
                        SetDataContextOnInformationControl();
                }
            }
        }

        public bool IsTemplated { get { return Template != null; } }

        private bool _isContentHidden = false;
        /// <summary>
        /// Indique si le contenu est cache
        /// </summary>
        protected internal bool IsContentHidden
        {
            get { return _isContentHidden; }
            // Re-applies the current Visibility so the flag takes effect on the control right
            // away.
            set
            {
                _isContentHidden = value;
                SetVisibility(Visibility);
            }
        }

        private ExtendedDataGridInformationRow _informationRowOwner;
        /// <summary>
        /// Propriété retournant la ExtendedDataGridInformationRow a laquelle cet élement est rattaché
        /// </summary>
        public ExtendedDataGridInformationRow RowOwner
        {
            get { return _informationRowOwner; }
            internal set { _informationRowOwner = value; }
        }
        /// <summary>
        /// Retourne la dataGrid propriétaire de ce InformationComponent
        /// </summary>
        public ExtendedDataGrid DataGridOwner { get { return (RowOwner == null ? (ExtendedDataGrid)null : RowOwner.DataGridOwner); } }

        private Lanlavik.Windows.Data.DataTotalLink _textDataTotalLink;

        /// <summary>
        /// Pour forcer le format a l'interface graphique
        /// </summary>
        protected string InternalFormatText { get { return FormatText; } }

        /// <summary>
        /// Defini la visibilité du composant
        /// </summary>
        protected virtual void SetVisibility(Visibility visibility)
        {
            // Hidden, unlike Collapsed, keeps the control's space in the layout, so the row keeps
            // its cell size while the content is hidden.
            if (InformationControl != null)
            {
                if (!IsContentHidden)
                    InformationControl.Visibility = visibility;
                else
                    InformationControl.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Affecte sur le contenu graphique, le dataContext de l'élement
        /// </summary>
        private void SetDataContextOnInformationControl()
        {
            if (InformationControl != null)
            {
                // When DataContext is bound, the control gets that same Binding and evaluates it
                // itself. Otherwise it gets the local value, or both the value and any binding are
                // cleared when DataContext is null.
                Binding tmpBinding = BindingOperations.GetBinding(this, DataContextProperty);
                if (tmpBinding != null)
                    BindingOperations.SetBinding(InformationControl, FrameworkElement.DataContextProperty, tmpBinding);
                else
                    if (DataContext != null)
                        InformationControl.DataContext = DataContext;
                    else
                    {
                        InformationControl.ClearValue(FrameworkElement.DataContextProperty);
                        BindingOperations.ClearBinding(InformationControl, FrameworkElement.DataContextProperty);
                    }
            }
        }

        /// <summary>
        /// methode permettant de creer l'element representant le component
        /// </summary>
        /// <returns></returns>
        protected internal virtual FrameworkElement CreateInformationControl()
        {
            // Builds the control only once. Later calls return the same instance, so bindings are
            // not duplicated.
            if (InformationControl == null)
            {
                if (Template == null)
                {
                    ExtendedTextBlock textBlock = new ExtendedTextBlock()
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch
                    };
                    // Any non-null TimeBinding, whatever its kind, switches the text block to time
                    // display.
                    if (this.TimeBinding != null)
                        textBlock.TextType = Controls.TextType.Time;
                    // The setter also passes on the DataContext before the bindings are copied.
                    this.InformationControl = textBlock;
                    // Bind the values of the component to the values of the control
                    RefreshAllBindings();
                }
                else
                {
                    // If the template's root is not a FrameworkElement, the result is null. The
                    // control then stays unset, null is returned, and the next call tries again.
                    // Templated content only receives the DataContext, not the copied bindings.
                    var tmpTemplateElement = Template.LoadContent() as FrameworkElement;
                    InformationControl = tmpTemplateElement;
                }
            }

            return InformationControl;
        }

        /// <summary>
        /// Every copy is skipped when the control is not an ExtendedTextBlock, so calling this
        /// before the control exists or with a templated control changes nothing.
        /// </summary>
        private void RefreshAllBindings()
        {
            CopyTextBinding();

            CopyBinding(ForegroundProperty, TextBlock.ForegroundProperty);
            CopyBinding(BackgroundProperty, TextBlock.BackgroundProperty);
            CopyBinding(TextAlignmentProperty, TextBlock.TextAlignmentProperty);
            // The same attached property is used on both sides, so an override visibility set on
            // the component follows it onto the text block.
            CopyBinding(FunctionManager.OverrideVisibilityProperty, FunctionManager.OverrideVisibilityProperty);
        }

        private void CopyTextBinding()
        {
            ExtendedTextBlock textBlock = InformationControl as ExtendedTextBlock;
            if (textBlock != null)
            {
                // Clears the old text binding and the cached time binding first, so each branch
                // below starts from a control with no text binding.
                BindingOperations.ClearBinding(textBlock, TextBlock.TextProperty);
                _timeBindingInternal = null;

                // A total link takes priority over both the time binding and the Text property.
                if (_textDataTotalLink == null)
                {
                    Binding timeBinding = this.TimeBinding as Binding;
                    if (timeBinding != null)
                        BindingOperations.SetBinding(textBlock, TextBlock.TextProperty, TimeBindingInternal);
                    else
                    {
                        // The Text binding is copied rather than shared, which leaves the
                        // component's own binding untouched when the copy's StringFormat and Mode
                        // are changed in Bind.
                        Binding binding = BindingHelper.GetCopyBinding(BindingOperations.GetBinding(this, TextProperty));
                        Bind(binding, textBlock, TextBlock.TextProperty, TextProperty);
                    }
                }
                else
                    RefreshDataTotalLinkBinding();
            }
        }

        /// <summary>
        /// With a copied binding, the format is applied and the binding is made one-way. Without
        /// one, the text block binds one-way to the component's own property, so a plain Text value
        /// still shows but FormatText is not applied to it.
        /// </summary>
        private void Bind(Binding binding, ExtendedTextBlock textBlock, DependencyProperty textBlockProperty, Object propertyPath)
        {
            if (binding != null)
            {
                binding.StringFormat = InternalFormatText;
                binding.Mode = BindingMode.OneWay;
                textBlock.SetBinding(textBlockProperty, binding);
            }
            else
            {
                binding = new Binding()
                {
                    Source = this,
                    Path = new PropertyPath(propertyPath),
                    Mode = BindingMode.OneWay
                };
                textBlock.SetBinding(textBlockProperty, binding);
            }
        }

        /// <summary>
        /// Met a jour le binding du dataTotalLink
        /// </summary>
        private void RefreshDataTotalLinkBinding()
        {
            // Runs only when a total link exists and the control is an ExtendedTextBlock. If
            // neither source below yields a binding, the text binding cleared by CopyTextBinding
            // is not replaced.
            ExtendedTextBlock textBlock = InformationControl as ExtendedTextBlock;
            if (_textDataTotalLink != null && textBlock != null)
            {
                Binding totalBinding = null;
                // A DataContext that supplies total parameters decides both the path and the
                // criteria. Otherwise the path is built from the grid's ItemsSource binding with
                // no criteria.
                IDataTotalParametersProvider dataTotalParamProvider = DataContext as IDataTotalParametersProvider;
                if (dataTotalParamProvider == null)
                {
                    if (DataGridOwner != null)
                    {
                        Binding bindingSource = BindingOperations.GetBinding(DataGridOwner, ItemsControl.ItemsSourceProperty);
                        if (bindingSource != null)
                            totalBinding = _textDataTotalLink.CreateBinding(textBlock, TextBlock.TextProperty, bindingSource.Path == null ? "DataTotal" : bindingSource.Path.Path + ".DataTotal", null);
                    }
                }
                else
                    totalBinding = _textDataTotalLink.CreateBinding(textBlock, TextBlock.TextProperty, dataTotalParamProvider.DataTotalPath, dataTotalParamProvider.DataTotalCriterias);

                if (totalBinding != null)
                {
                    // A format already carried by the link's binding is kept. FormatText only
                    // fills an empty one.
                    if (String.IsNullOrEmpty(totalBinding.StringFormat))
                        totalBinding.StringFormat = InternalFormatText;
                    textBlock.SetBinding(TextBlock.TextProperty, totalBinding);
                }
            }
        }

        /// <summary>
        /// The same pattern as Bind without a format: copy the component's binding as one-way, or
        /// else bind one-way to the component's own property.
        /// </summary>
        private void CopyBinding(DependencyProperty componentProperty, DependencyProperty textBlockProperty)
        {
            ExtendedTextBlock textBlock = InformationControl as ExtendedTextBlock;
            if (textBlock != null)
            {
                BindingOperations.ClearBinding(textBlock, textBlockProperty);
                Binding binding = BindingHelper.GetCopyBinding(BindingOperations.GetBinding(this, componentProperty));

                if (binding != null)
                {
                    binding.Mode = BindingMode.OneWay;
                    textBlock.SetBinding(textBlockProperty, binding);
                }
                else
                {
                    binding = new Binding()
                    {
                        Source = this,
                        Path = new PropertyPath(componentProperty),
                        Mode = BindingMode.OneWay
                    };
                    textBlock.SetBinding(textBlockProperty, binding);
                }
            }
        }

        #region IBindingOnUIModuleProvider implementation

        /// <summary>
        /// Delegates to the shared utility and names the component's DataContext property, so the
        /// module can relate data links to it.
        /// </summary>
        BindingOnUIModule IBindingOnUIModuleProvider.GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
        {
            return ExtendedDataGridUtils.GetBindingOnUIModule(dataLink, parameters, DataContextProperty.Name);
        }

        /// <summary>
        /// Sets the binding on the component through the utility, then copies all bindings again so
        /// the displayed control follows the new binding.
        /// </summary>
        public System.Windows.Data.BindingExpressionBase SetBinding(DependencyProperty dp, System.Windows.Data.Binding proposedBinding)
        {
            var result = ExtendedDataGridUtils.SetBindingOnUIModule(this, dp, DataContextProperty.Name, proposedBinding);
            RefreshAllBindings();
            return result;
        }

        /// <summary>
        /// Same as the overload above, taking a path instead of a binding.
        /// </summary>
        public BindingExpressionBase SetBinding(DependencyProperty dp, string path)
        {
            var result = ExtendedDataGridUtils.SetBindingOnUIModule(this, dp, DataContextProperty.Name, path);
            RefreshAllBindings();
            return result;
        }

        #endregion

        #region IDataTotalManager Membres

        internal DataTotalLink TextDataTotalLink { get { return _textDataTotalLink; } }

        void IDataTotalManager.InitDataTotalLink(DependencyProperty property, DataTotalLink link)
        {
            this.InitDataTotalLink(property, link);
        }

        /// <summary>
        /// Keeps a single link whatever property is passed. It does not rebind the text; the link
        /// takes effect on the next CopyTextBinding or DataContext change.
        /// </summary>
        protected void InitDataTotalLink(DependencyProperty property, DataTotalLink link)
        {
            _textDataTotalLink = link;
        }

        DataTotalLink IDataTotalManager.GetDataTotalLink(DependencyProperty property)
        {
            return this.GetDataTotalLink(property);
        }

        /// <summary>
        /// Returns the single stored link for any property argument, or null if none was set.
        /// </summary>
        public DataTotalLink GetDataTotalLink(DependencyProperty dependencyProperty)
        {
            return _textDataTotalLink;
        }

        #endregion

        /// <summary>
        /// The default state collapses the component. It goes through the Visibility dependency
        /// property, so the control is updated as well.
        /// </summary>
        void IComponentFunction.SetDefaultState()
        {
            this.Visibility = Visibility.Collapsed;
        }

        void IComponentFunction.UpdatedVisualRights(RightType rightType)
        {
        }

        /// <summary>
        /// Maps to the dependency property, so reads and writes through the interface behave like
        /// direct ones and still call SetVisibility.
        /// </summary>
        Visibility IComponentFunction.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }
    }
}
