/*
 * Provides a WPF lookup control built as a list with a filter panel on its left and a details
 * (slave) panel on its right, plus search, comment and second filter parts supplied as UI
 * elements. Toggling IsFilterExpanded or IsSlaveExpanded resizes the hosting window. In wide-list
 * mode the window is switched to manual sizing at its current size. Otherwise the window's width,
 * and for the filter also its left edge, moves by the panel width minus a retracted width, and a
 * correction is posted to the dispatcher once layout has run. The template's main
 * DisplayDataControl, cached in OnApplyTemplate, supplies the filter and slave elements measured
 * here, and SizeChanged splits the free space between them into FilterAvailableWidth and
 * DetailsAvailableWidth. Loaded adapts the control once when its parent container shows the lookup
 * in a form, and setting IsThresholdHit expands the filter and keeps it visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.Controls
{
    public class UIFormLookupControl : UILookupControl, IPotentialWidthContent
    {
        /// <summary>
        /// Width taken to remain for the filter column once it is collapsed; the window moves by
        /// the full filter width minus this value, so a 225 wide filter at scale 1 shifts the
        /// window by 200.
        /// </summary>
        private const double _retractedFilterSize = 25d;
        /// <summary>
        /// Same retracted width for the details column, subtracted from the slave width before the
        /// window width is changed.
        /// </summary>
        private const double _retractedDetailSize = 25d;

        #region Commands Bypass

        /// <summary>
        /// Plain auto-properties: assigning them raises no change notification from this class,
        /// unlike the dependency properties below.
        /// </summary>
        public ICommand ApplyFiltersCommand { get; set; }
        public ICommand ClearFiltersCommand { get; set; }

        #endregion Commands Bypass

        #region Categorie 

        #region Liste

        public Visibility ButtonsVisibility
        {
            get { return (Visibility)GetValue(ButtonsVisibilityProperty); }
            set { SetValue(ButtonsVisibilityProperty, value); }
        }
        /// <summary>
        /// Defaults to Visible; Loaded collapses it when the lookup is displayed in a form.
        /// </summary>
        public static readonly DependencyProperty ButtonsVisibilityProperty =
            DependencyProperty.Register("ButtonsVisibility", typeof(Visibility), typeof(UIFormLookupControl), new UIPropertyMetadata(Visibility.Visible));

        #endregion Liste
        #region Filtre

        public Visibility FilterVisibility
        {
            get { return (Visibility)GetValue(FilterVisibilityProperty); }
            set { SetValue(FilterVisibilityProperty, value); }
        }
        /// <summary>
        /// The effective value goes through FilterVisibilityCoerceValue, so it can differ from the
        /// value set; Loaded calls CoerceValue again once the parent container is known.
        /// </summary>
        public static readonly DependencyProperty FilterVisibilityProperty =
            DependencyProperty.Register("FilterVisibility", typeof(Visibility), typeof(UIFormLookupControl), new UIPropertyMetadata(Visibility.Visible, null, FilterVisibilityCoerceValue));

        public bool IsSlaveScrollable
        {
            get { return (bool)GetValue(IsSlaveScrollableProperty); }
            set { SetValue(IsSlaveScrollableProperty, value); }
        }
        public static readonly DependencyProperty IsSlaveScrollableProperty =
            DependencyProperty.Register("IsSlaveScrollable", typeof(bool), typeof(UIFormLookupControl), new UIPropertyMetadata(true));

        public bool IsFilterScrollable
        {
            get { return (bool)GetValue(IsFilterScrollableProperty); }
            set { SetValue(IsFilterScrollableProperty, value); }
        }
        public static readonly DependencyProperty IsFilterScrollableProperty =
            DependencyProperty.Register("IsFilterScrollable", typeof(bool), typeof(UIFormLookupControl), new UIPropertyMetadata(true));

        public RightType FilterRightType
        {
            get { return (RightType)GetValue(FilterRightTypeProperty); }
            set { SetValue(FilterRightTypeProperty, value); }
        }
        /// <summary>
        /// Defaults to RightType.Denied until a value is set or bound.
        /// </summary>
        public static readonly DependencyProperty FilterRightTypeProperty =
            DependencyProperty.Register("FilterRightType", typeof(RightType), typeof(UIFormLookupControl), new UIPropertyMetadata(RightType.Denied));

        /// <summary>
        /// Coercion order matters: the in-form rule is checked before the threshold rule, so a
        /// lookup shown in a form keeps the filter collapsed even when the threshold is hit. Any
        /// other case returns the requested value unchanged.
        /// </summary>
        private static object FilterVisibilityCoerceValue(DependencyObject component, object value)
        {
            var control = component as UIFormLookupControl;
            if (control != null)
            {
                // Parent is the logical parent, so the rule applies only when the control sits
                // directly in a UILookupContainer whose lookup uses LookupDisplayMode.InForm.
                if (control.Parent is UILookupContainer container
                    && container.Lookup != null
                    && container.Lookup.DisplayMode == LookupDisplayMode.InForm)
                {
                    return Visibility.Collapsed;
                }

                // Once the threshold is hit the filter is forced visible whatever value was
                // requested.
                if (control.IsThresholdHit)
                {
                    return Visibility.Visible;
                }
            }

            return value;
        }

        /// <summary>
        /// When true, Loaded collapses the filter until IsThresholdHit is true, and the
        /// IsThresholdHit setter shows it again.
        /// </summary>
        public bool OnlyShowFilterOverThreshold
        {
            get { return (bool)GetValue(OnlyShowFilterOverThresholdProperty); }
            set { SetValue(OnlyShowFilterOverThresholdProperty, value); }
        }

        public static readonly DependencyProperty OnlyShowFilterOverThresholdProperty =
            DependencyProperty.Register("ShowFilterOverThreshold", typeof(bool), typeof(UIFormLookupControl), new UIPropertyMetadata(false));

        #endregion Filtre
        #region Detail

        public Visibility DetailsVisibility
        {
            get { return (Visibility)GetValue(DetailsVisibilityProperty); }
            set { SetValue(DetailsVisibilityProperty, value); }
        }
        /// <summary>
        /// Coerced by DetailsVisibilityCoerceValue; Loaded re-runs the coercion for lookups
        /// displayed in a form.
        /// </summary>
        public static readonly DependencyProperty DetailsVisibilityProperty =
            DependencyProperty.Register("DetailsVisibility", typeof(Visibility), typeof(UIFormLookupControl), new UIPropertyMetadata(Visibility.Visible, null, DetailsVisibilityCoerceValue));

        /// <summary>
        /// Only the in-form rule applies to details; there is no threshold override here, unlike
        /// the filter coercion.
        /// </summary>
        private static object DetailsVisibilityCoerceValue(DependencyObject component, object value)
        {
            var control = component as UIFormLookupControl;
            if (control != null)
            {
                if (control.Parent is UILookupContainer container
                    && container.Lookup != null
                    && container.Lookup.DisplayMode == LookupDisplayMode.InForm)
                {
                    return Visibility.Collapsed;
                }
            }
            return value;
        }

        public RightType DetailsRightType
        {
            get { return (RightType)GetValue(DetailsRightTypeProperty); }
            set { SetValue(DetailsRightTypeProperty, value); }
        }
        /// <summary>
        /// Defaults to RightType.Denied until a value is set or bound.
        /// </summary>
        public static readonly DependencyProperty DetailsRightTypeProperty =
            DependencyProperty.Register("DetailsRightType", typeof(RightType), typeof(UIFormLookupControl), new UIPropertyMetadata(RightType.Denied));

        #endregion Detail
        #region Lookup

        public bool IsWideList
        {
            get { return (bool)GetValue(IsWideListProperty); }
            set { SetValue(IsWideListProperty, value); }
        }
        /// <summary>
        /// Defaults to true. When true, toggling a panel only switches the window to manual sizing
        /// at its current size. When false, the window is widened or narrowed by the panel width.
        /// Loaded sets it to false for lookups displayed in a form.
        /// </summary>
        public static readonly DependencyProperty IsWideListProperty =
            DependencyProperty.Register("IsWideList", typeof(bool), typeof(UIFormLookupControl), new UIPropertyMetadata(true));

        /// <summary>
        /// Gets or sets a value indicating the potential width of the details part when IsWideList is false.
        /// </summary>
        /// <value>The predictable details width when IsWideList is false.</value>
        public Nullable<double> PredictableDetailsWidthWhenIsWideListFalse
        {
            get { return (Nullable<double>)GetValue(PredictableDetailsWidthWhenIsWideListFalseProperty); }
            set { SetValue(PredictableDetailsWidthWhenIsWideListFalseProperty, value); }
        }

        // Using a DependencyProperty as the backing store for PredictableDetailsWidthWhenIsWideListFalse.
        public static readonly DependencyProperty PredictableDetailsWidthWhenIsWideListFalseProperty =
        DependencyProperty.Register("PredictableDetailsWidthWhenIsWideListFalse", typeof(Nullable<double>), typeof(UIFormLookupControl), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets a value indicating the potential width of the filter part when IsWideList is false.
        /// </summary>
        /// <value>The predictable filter width when IsWideList is false.</value>
        public Nullable<double> PredictableFilterWidthWhenIsWideListFalse
        {
            get { return (Nullable<double>)GetValue(PredictableFilterWidthWhenIsWideListFalseProperty); }
            set { SetValue(PredictableFilterWidthWhenIsWideListFalseProperty, value); }
        }

        /// <summary>
        /// When set, this value replaces the measured filter width in the resize and serves as the
        /// target of the post-layout correction; null makes the resize use the measured filter
        /// width and skips the correction.
        /// </summary>
        public static readonly DependencyProperty PredictableFilterWidthWhenIsWideListFalseProperty =
            DependencyProperty.Register("PredictableFilterWidthWhenIsWideListFalse", typeof(Nullable<double>), typeof(UIFormLookupControl), new PropertyMetadata(null));

        #endregion Lookup
        #region Composants Graphiques

        public UIElement DetailsPart
        {
            get { return (UIElement)GetValue(DetailsPartProperty); }
            set { SetValue(DetailsPartProperty, value); }
        }
        public static readonly DependencyProperty DetailsPartProperty =
            DependencyProperty.Register("DetailsPart", typeof(UIElement), typeof(UIFormLookupControl), new FrameworkPropertyMetadata(null, DetailsPart_Changed));
        /// <summary>
        /// Each part-changed callback hands the new element to
        /// DisplayDataControl.UpdateBindingDataContextForRootContent; a value that is not a
        /// FrameworkElement arrives there as null.
        /// </summary>
        private static void DetailsPart_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl.UpdateBindingDataContextForRootContent(e.NewValue as FrameworkElement);
        }

        public UIElement FilterPart
        {
            get { return (UIElement)GetValue(FilterPartProperty); }
            set { SetValue(FilterPartProperty, value); }
        }
        public static readonly DependencyProperty FilterPartProperty =
            DependencyProperty.Register("FilterPart", typeof(UIElement), typeof(UIFormLookupControl), new UIPropertyMetadata(null, FilterPart_Changed));
        private static void FilterPart_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl.UpdateBindingDataContextForRootContent(e.NewValue as FrameworkElement);
        }
        
        public UIElement SearchPart
        {
            get { return (UIElement)GetValue(SearchPartProperty); }
            set { SetValue(SearchPartProperty, value); }
        }
        public static readonly DependencyProperty SearchPartProperty =
            DependencyProperty.Register("SearchPart", typeof(UIElement), typeof(UIFormLookupControl), new UIPropertyMetadata(null, SearchPart_Changed));
        private static void SearchPart_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl.UpdateBindingDataContextForRootContent(e.NewValue as FrameworkElement);
        }

        public Visibility SearchVisibility
        {
            get { return (Visibility)GetValue(SearchVisibilityProperty); }
            set { SetValue(SearchVisibilityProperty, value); }
        }
        public static readonly DependencyProperty SearchVisibilityProperty =
            DependencyProperty.Register("SearchVisibility", typeof(Visibility), typeof(UIFormLookupControl), new UIPropertyMetadata(Visibility.Visible));

        public RightType SearchRightType
        {
            get { return (RightType)GetValue(SearchRightTypeProperty); }
            set { SetValue(SearchRightTypeProperty, value); }
        }
        public static readonly DependencyProperty SearchRightTypeProperty =
            DependencyProperty.Register("SearchRightType", typeof(RightType), typeof(UIFormLookupControl), new UIPropertyMetadata(RightType.Denied));

        public UIElement FilterBisPart
        {
            get { return (UIElement)GetValue(FilterBisPartProperty); }
            set { SetValue(FilterBisPartProperty, value); }
        }
        public static readonly DependencyProperty FilterBisPartProperty =
            DependencyProperty.Register("FilterBisPart", typeof(UIElement), typeof(UIFormLookupControl), new UIPropertyMetadata(null, FilterBisPart_Changed));
        private static void FilterBisPart_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl.UpdateBindingDataContextForRootContent(e.NewValue as FrameworkElement);
        }

        public UIElement CommentPart
        {
            get { return (UIElement)GetValue(CommentPartProperty); }
            set { SetValue(CommentPartProperty, value); }
        }
        public static readonly DependencyProperty CommentPartProperty =
            DependencyProperty.Register("CommentPart", typeof(UIElement), typeof(UIFormLookupControl), new UIPropertyMetadata(null, CommentPart_Changed));

        private static void CommentPart_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DisplayDataControl.UpdateBindingDataContextForRootContent(e.NewValue as FrameworkElement);
        }

        #endregion Composants Graphiques

        #region State Handling

        internal bool FormatStateChangingFilterOrDetail
        {
            get { return (bool)GetValue(FormatStateChangingFilterOrDetailProperty); }
            set { SetValue(FormatStateChangingFilterOrDetailProperty, value); }
        }
        /// <summary>
        /// While true, the narrow-list resize actions leave the window untouched, and the
        /// dispatched correction is skipped as well because changedApplied stays false.
        /// </summary>
        internal static readonly DependencyProperty FormatStateChangingFilterOrDetailProperty =
            DependencyProperty.Register("FormatStateChangingFilterOrDetail", typeof(bool), typeof(UIFormLookupControl), new PropertyMetadata(false));

        public bool IsFilterExpanded
        {
            get { return (bool)GetValue(IsFilterExpandedProperty); }
            set { SetValue(IsFilterExpandedProperty, value); }
        }
        /// <summary>
        /// Defaults to true; every change runs FilterIsExpandedChanged, which resizes or moves the
        /// window.
        /// </summary>
        public static readonly DependencyProperty IsFilterExpandedProperty =
            DependencyProperty.Register("IsFilterExpanded", typeof(bool), typeof(UIFormLookupControl), new UIPropertyMetadata(true, FilterIsExpandedChanged));

        /// <summary>
        /// Chooses how the window reacts to a filter toggle. Wide lists and windows that cannot
        /// size to their content go through EvaluateWindowWidthWithNewFilterState. A window that
        /// sizes its width to content grows on its own, so only its left edge is shifted here to
        /// keep the right edge in place.
        /// </summary>
        private static void FilterIsExpandedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as UIFormLookupControl;

            if (control.IsWideList)
            {
                EvaluateWindowWidthWithNewFilterState(control, (bool)e.NewValue);
            }
            else
            {
                var window = Window.GetWindow(control);

                // A missing window also lands here; EvaluateWindowWidthWithNewFilterState then
                // returns at once.
                if (window is null || !CanAdaptToTheWidthOfItsContents(window))
                {
                    if (control._ddtc != null)
                    {
                        // The filter must be loaded for its ActualWidth to be meaningful, so an
                        // unloaded filter defers the evaluation to Filter_Loaded.
                        if (control._ddtc.Filter.IsLoaded)
                        {
                            EvaluateWindowWidthWithNewFilterState(control, (bool)e.NewValue);
                        }
                        else
                        {
                            control._ddtc.Filter.Loaded += Filter_Loaded;
                        }
                    }
                }
                else
                {
                    // Captured before the layout pass so the deferred branch can compare the old
                    // and new control widths.
                    var previousCurrentWidth = control.ActualWidth;
                    var filterTargetWidth = double.NaN;

                    if (control._ddtc is not null
                        && control._ddtc.Filter is ContentControl content
                        && content.Content is FrameworkElement element)
                    {
                        // The filter content's own width is used because it keeps its full width
                        // whatever the filter's expanded state.
                        filterTargetWidth = element.ActualWidth;
                    }

                    // Widths are in device-independent units, while the scale factor applies only
                    // to windows scaled as modal, so other windows use 1.
                    var realScaleFactor = ScalingHelper.GetIsModalScaled(window) ? ScalingHelper.TotalScaleFactor : 1;

                    if (!double.IsNaN(filterTargetWidth))
                    {
                        var widthDifference = (filterTargetWidth - _retractedFilterSize) * realScaleFactor;
                        var isExpanded = (bool)e.NewValue;
                        var widthDifferenceCoefficient = isExpanded ? -1 : 1;
                        // Example: content 225, scale 1, expanding gives difference 200 and
                        // coefficient -1, so Left drops by 200 while the window widens by itself
                        // to the right.
                        window.Left = window.Left + widthDifferenceCoefficient * widthDifference;
                    }
                    else
                    {
                        //The width of the filter content is not known yet:
                        //the width difference is computed once the layout has been updated.
                        Dispatcher? dispatcher = Dispatcher.CurrentDispatcher;
                        // Posted at Loaded priority, so it runs once pending layout work is done
                        // and ActualWidth reflects the new state. For example, growth from 600 to
                        // 800 gives -200, moving Left 200 to the left.
                        dispatcher?.BeginInvoke(new Action(() =>
                        {
                            var widthDifference = (previousCurrentWidth - control.ActualWidth) * realScaleFactor;
                            window.Left = window.Left + widthDifference;
                        }), DispatcherPriority.Loaded);
                    }
                }
            }

            //when the filter is displayed, reset the binding because the condition of the target :
            //BindsDirectlyToSource="True" and UpdateSourceTrigger="PropertyChanged"
            //With this settings the DataContext must be set before source and UpdateSourceTrigger.
            if ((bool)e.NewValue && control.FilterPart != null)
            {
                var binding = BindingOperations.GetBindingExpression(control.FilterPart, FrameworkElement.DataContextProperty);

                // DataItem is null when the binding has no resolved source; setting its
                // ParentBinding again creates a new expression that resolves against the now
                // visible part.
                if (binding != null && binding.DataItem == null)
                {
                    BindingOperations.SetBinding(control.FilterPart, FrameworkElement.DataContextProperty, binding.ParentBinding);
                }
            }
        }

        /// <summary>
        /// Runs only for filters that were not loaded when toggled. It reads the display data
        /// control's IsFilterExpanded at load time, not the value from the original change. It then
        /// unsubscribes so each subscription fires once.
        /// </summary>
        private static void Filter_Loaded(object sender, RoutedEventArgs e)
        {
            var control = Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormLookupControl), sender as DependencyObject) as UIFormLookupControl;
            EvaluateWindowWidthWithNewFilterState(control, control._ddtc.IsFilterExpanded);
            control._ddtc.Filter.Loaded -= Filter_Loaded;
        }

        /// <summary>
        /// Applies a filter toggle to the window. Wide lists switch the window to manual sizing at
        /// its current size. Narrow lists move the left edge and change the width by the filter
        /// width minus the retracted size, then fix the result after layout when a predicted width
        /// exists.
        /// </summary>
        private static void EvaluateWindowWidthWithNewFilterState(UIFormLookupControl control, bool isExpanded)
        {
            var window = Window.GetWindow(control);

            // A hidden control or one outside any window leaves the window untouched.
            if (window is null || !control.IsVisible)
            {
                return;
            }

            var widthDifference = double.NaN;
            var changedApplied = false;
            Action? action = null;

            var realScaleFactor = ScalingHelper.GetIsModalScaled(window) ? ScalingHelper.TotalScaleFactor : 1;

            if (control.IsWideList)
            {
                action = () =>
                {
                    window.SizeToContent = SizeToContent.Manual;
                    // Width is copied only when the window has a measured or an explicit width; a
                    // window with ActualWidth 0 and Width NaN keeps Width unset.
                    if (window.ActualWidth != default || !double.IsNaN(window.Width))
                    {
                        window.Width = window.ActualWidth;
                    }

                    // Height is frozen too, since SizeToContent is now Manual and the window would
                    // otherwise keep no height from its content.
                    window.Height = window.ActualHeight;
                };
            }
            else
            {
                if (control._ddtc != null)
                {
                    if (control.PredictableFilterWidthWhenIsWideListFalse.HasValue)
                    {
                        // Example: predicted 300 at scale 1.25 gives (300 - 25) * 1.25 = 343.75.
                        widthDifference = (control.PredictableFilterWidthWhenIsWideListFalse.Value - _retractedFilterSize) * realScaleFactor;
                    }
                    else
                    {
                        widthDifference = (control._ddtc.Filter.ActualWidth - _retractedFilterSize) * realScaleFactor;
                    }
                }
                action = () =>
                {
                    // Without a display data control or with no width known, widthDifference stays
                    // NaN and nothing is changed.
                    if (control._ddtc != null && !control.FormatStateChangingFilterOrDetail && !double.IsNaN(widthDifference))
                    {
                        changedApplied = true;
                        window.SizeToContent = SizeToContent.Manual;

                        // Left and Width move by the same amount in opposite directions, so the
                        // right edge stays fixed and the filter opens or closes on the left side.
                        if (isExpanded)
                        {
                            window.Left = window.Left - widthDifference;
                            window.Width = window.ActualWidth + widthDifference;
                        }
                        else
                        {
                            window.Left = window.Left + widthDifference;
                            window.Width = window.ActualWidth - widthDifference;
                        }

                        window.Height = window.ActualHeight;
                    }

                };
            }

            // The action runs synchronously, so changedApplied is already set when the dispatched
            // correction below reads it through the closure.
            action();

            if (!control.IsWideList)
            {
                //reset the width of the lookup to let the detail and the list panel compute the width for the next time.
                //must be in a dispatch because there is an event about SizeToContent being changed by the ViewBase.
                Dispatcher? dispatcher = Dispatcher.CurrentDispatcher;
                dispatcher?.BeginInvoke(new Action(() =>
                {
                    if (control.PredictableFilterWidthWhenIsWideListFalse.HasValue)
                    {
                        if (changedApplied)
                        {
                            // Corrects the prediction with the measured filter width. Example:
                            // predicted 300, measured 280, scale 1 gives 20; after an expansion
                            // Left moves right by 20 and Width shrinks by 20, so the net growth is
                            // 255, which equals 280 minus 25.
                            var widthDifference = (control.PredictableFilterWidthWhenIsWideListFalse.Value - control._ddtc.Filter.ActualWidth) * realScaleFactor;

                            if (isExpanded)
                            {
                                window.Left = window.Left + widthDifference;
                                // Uses Width rather than ActualWidth, because Width was just
                                // assigned and ActualWidth may not yet reflect it.
                                window.Width = window.Width - widthDifference;
                            }
                            else
                            {
                                window.Left = window.Left - widthDifference;
                                window.Width = window.Width + widthDifference;
                            }
                        }
                    }

                }), DispatcherPriority.Loaded);
            }
        }

        public bool IsSlaveExpanded
        {
            get { return (bool)GetValue(IsSlaveExpandedProperty); }
            set { SetValue(IsSlaveExpandedProperty, value); }
        }

        /// <summary>
        /// Defaults to false; every change runs SlaveIsExpandedChanged, which may resize the
        /// window.
        /// </summary>
        public static readonly DependencyProperty IsSlaveExpandedProperty =
            DependencyProperty.Register("IsSlaveExpanded", typeof(bool), typeof(UIFormLookupControl), new UIPropertyMetadata(false, SlaveIsExpandedChanged));

        /// <summary>
        /// True when the window sizes at least its width to content, that is SizeToContent.Width or
        /// SizeToContent.WidthAndHeight.
        /// </summary>
        private static bool CanAdaptToTheWidthOfItsContents(Window window)
        {
            return window.SizeToContent == SizeToContent.WidthAndHeight || window.SizeToContent == SizeToContent.Width;
        }

        /// <summary>
        /// Mirrors FilterIsExpandedChanged for the details panel. A narrow list in a window that
        /// sizes its width to content needs no action here, because the details sit on the right
        /// and growth to the right keeps the left edge fixed.
        /// </summary>
        private static void SlaveIsExpandedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var control = sender as UIFormLookupControl;

            if (control.IsWideList)
            {
                EvaluateWindowWidthWithNewSlaveState(control, (bool)e.NewValue);
            }
            else
            {
                var window = Window.GetWindow(control);

                if (window is null || !CanAdaptToTheWidthOfItsContents(window))
                {
                    if (control._ddtc != null)
                    {
                        // An unloaded slave defers the evaluation to Slave_Loaded, since its
                        // ActualWidth is not yet usable.
                        if (control._ddtc.Slave.IsLoaded)
                        {
                            EvaluateWindowWidthWithNewSlaveState(control, (bool)e.NewValue);
                        }
                        else
                        {
                            control._ddtc.Slave.Loaded += Slave_Loaded;
                        }
                    }
                }
            }

            //reset the binding because the condition of the target :
            //BindsDirectlyToSource="True" and UpdateSourceTrigger="PropertyChanged"
            //With this settings the DataContext must be set before source and UpdateSourceTrigger.
            if ((bool)e.NewValue && control.DetailsPart != null)
            {
                var bindingExpression = BindingOperations.GetBindingExpression(control.DetailsPart, FrameworkElement.DataContextProperty);

                // Same binding reset as for the filter part: only an unresolved DataContext
                // binding is replaced.
                if (bindingExpression != null && bindingExpression.DataItem == null)
                {
                    BindingOperations.SetBinding(control.DetailsPart, FrameworkElement.DataContextProperty, bindingExpression.ParentBinding);
                }
            }
        }

        /// <summary>
        /// Runs once per subscription, using the display data control's IsSlaveExpanded at load
        /// time, then unsubscribes itself.
        /// </summary>
        private static void Slave_Loaded(object sender, RoutedEventArgs e)
        {
            var control = Lanlavik.Windows.Media.ExtendedVisualTreeHelper.GetParentByType(typeof(UIFormLookupControl), sender as DependencyObject) as UIFormLookupControl;
            EvaluateWindowWidthWithNewSlaveState(control, control._ddtc.IsSlaveExpanded);
            control._ddtc.Slave.Loaded -= Slave_Loaded;
        }

        /// <summary>
        /// Same flow as EvaluateWindowWidthWithNewFilterState, except that only the width changes:
        /// Left stays put, so the details panel grows or shrinks on the window's right side.
        /// </summary>
        private static void EvaluateWindowWidthWithNewSlaveState(UIFormLookupControl control, bool isExpanded)
        {
            var window = Window.GetWindow(control);

            if (window is null || !control.IsVisible)
            {
                return;
            }


            var widthDifference = double.NaN;
            var changedApplied = false;
            Action? action = null;

            var realScaleFactor = ScalingHelper.GetIsModalScaled(window) ? ScalingHelper.TotalScaleFactor : 1;

            if (control.IsWideList)
            {
                action = () =>
                {
                    window.SizeToContent = SizeToContent.Manual;
                    if (window.ActualWidth != default || !double.IsNaN(window.Width))
                    {
                        window.Width = window.ActualWidth;
                    }

                    window.Height = window.ActualHeight;
                };
            }
            else
            {
                if (control._ddtc != null)
                {
                    if (control.PredictableDetailsWidthWhenIsWideListFalse.HasValue)
                    {
                        widthDifference = (control.PredictableDetailsWidthWhenIsWideListFalse.Value - _retractedDetailSize) * realScaleFactor;
                    }
                    else
                    {
                        // Without a predicted width the measured slave width is used; for example
                        // 425 at scale 1 gives a change of 400.
                        widthDifference = (control._ddtc.Slave.ActualWidth - _retractedDetailSize) * realScaleFactor;
                    }
                }
                action = () =>
                {
                    if (control._ddtc != null && !control.FormatStateChangingFilterOrDetail && !double.IsNaN(widthDifference))
                    {
                        changedApplied = true;
                        window.SizeToContent = SizeToContent.Manual;

                        if (isExpanded)
                        {
                            window.Width = window.ActualWidth + widthDifference;
                        }
                        else
                        {
                            window.Width = window.ActualWidth - widthDifference;
                        }

                        window.Height = window.ActualHeight;
                    }

                };
            }

            action();

            if (!control.IsWideList)
            {
                //reset the width of the lookup to let the detail and the list panel compute the width for the next time.
                //must be in a dispatch because there is an event about SizeToContent being changed by the ViewBase.
                Dispatcher? dispatcher = Dispatcher.CurrentDispatcher;
                dispatcher?.BeginInvoke(new Action(() =>
                {
                    if (control.PredictableDetailsWidthWhenIsWideListFalse.HasValue)
                    {
                        if (changedApplied)
                        {
                            // Post-layout correction with the measured slave width. For example,
                            // predicted 300 and measured 320 give -20, so an expanded window grows
                            // by a further 20.
                            var widthDifference = (control.PredictableDetailsWidthWhenIsWideListFalse.Value - control._ddtc.Slave.ActualWidth) * realScaleFactor;

                            if (isExpanded)
                            {
                                window.Width = window.Width - widthDifference;
                            }
                            else
                            {
                                window.Width = window.Width + widthDifference;
                            }
                        }
                    }

                }), DispatcherPriority.Loaded);
            }
        }

        /// <summary>
        /// Backing field for IsThresholdHit; it is not a dependency property, so setting it does
        /// not re-run the FilterVisibility coercion by itself.
        /// </summary>
        private bool _isThresholdHit;

        internal bool IsThresholdHit
        {
            get
            {
                return _isThresholdHit;
            }
            set
            {
                // Only an actual change has effects, and only the change to true acts; returning
                // to false leaves the filter state as it is.
                if (_isThresholdHit != value)
                {
                    _isThresholdHit = value;

                    if (_ddtc != null && _isThresholdHit)
                    {
                        // Forces the filter open on the display data control as soon as the
                        // threshold is hit.
                        _ddtc.IsFilterExpanded = true;

                        if (OnlyShowFilterOverThreshold)
                        {
                            // Inside this branch _isThresholdHit is true, so the filter is made
                            // visible.
                            _ddtc.FilterVisibility = _isThresholdHit ? Visibility.Visible : Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        public double FilterAvailableWidth
        {
            get { return (double)GetValue(FilterAvailableWidthProperty); }
            set { SetValue(FilterAvailableWidthProperty, value); }
        }

        public double DetailsAvailableWidth
        {
            get { return (double)GetValue(DetailsAvailableWidthProperty); }
            set { SetValue(DetailsAvailableWidthProperty, value); }
        }

        /// <summary>
        /// Defaults to double.MaxValue, meaning no limit; UIFormLookupControl_SizeChanged resets
        /// both values on each size change.
        /// </summary>
        public static readonly DependencyProperty FilterAvailableWidthProperty =
            DependencyProperty.Register("FilterAvailableWidth", typeof(double), typeof(UIFormLookupControl), new PropertyMetadata(double.MaxValue));

        public static readonly DependencyProperty DetailsAvailableWidthProperty =
            DependencyProperty.Register("DetailsAvailableWidth", typeof(double), typeof(UIFormLookupControl), new PropertyMetadata(double.MaxValue));

        /// <summary>
        /// Recomputes the widths available to the filter and details when the control resizes. Each
        /// value stays at double.MaxValue unless the parts overflow. A missing template part
        /// returns early and leaves the previous values in place.
        /// </summary>
        private void UIFormLookupControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var filterAvailableWidth = double.MaxValue;
            var detailsAvailableWidth = double.MaxValue;

            var showFilter = FilterVisibility != Visibility.Collapsed;
            var showDetails = DetailsVisibility != Visibility.Collapsed;

            // The filter and details grids come from this control's template; the collapsed widths
            // come from the display data control's own template.
            if (Template?.FindName("PART_Filter", this) is not FrameworkElement grid
                || Template?.FindName("PART_Details", this) is not FrameworkElement grid2)
            {
                return;
            }

            var currentFilterWidth = grid.ActualWidth;
            var currentDetailWidth = grid2.ActualWidth;

            if (Template?.FindName("PART_MainDisplayDataControl", this) is not DisplayDataControl ddtc)
            {
                return;
            }

            if (ddtc.Template.FindName("PART_Filter", ddtc) is not Control filterControl
                || ddtc.Template.FindName("PART_Slave", ddtc) is not Control slaveControl)
            {
                return;
            }

            double filterWidth = filterControl.ActualWidth;
            double slaveWidth = slaveControl.ActualWidth;
            // An expanded part counts with its grid width when shown and 0 when collapsed by
            // visibility; a part that is not expanded counts with its control width.
            var roundedFilterWidth = IsFilterExpanded ? showFilter ? currentFilterWidth : 0 : filterWidth;
            var roundedDetailsWidth = IsSlaveExpanded ? showDetails ? currentDetailWidth : 0 : slaveWidth;
            // Fixed allowances of 4 for the gap between the two parts and 4 for the margins, 8 in
            // total subtracted from ActualWidth.
            var spaceBetweenFilterAndDetails = 4;
            var marginsWidths = 4;
            // Example: ActualWidth 608, filter 200 and details 500 give 608 - 200 - 500 - 8 =
            // -100, so the parts overflow.
            var overallWidth = ActualWidth - roundedFilterWidth - roundedDetailsWidth - spaceBetweenFilterAndDetails - marginsWidths;

            if (overallWidth < 0)
            {
                if (showFilter && showDetails)
                {
                    // When both parts are shown and do not fit in the lookup, an expanded part narrower
                    // than half of the available width keeps its width and the other part gets the rest.
                    // Otherwise each part gets half of the available width.

                    var sizeAvailableForBoth = (ActualWidth - spaceBetweenFilterAndDetails - marginsWidths) / 2;
                    // Continuing the example: half of 600 is 300; the filter at 200 is narrower,
                    // so the filter keeps 200 and details get 400. With 350 and 350 each part
                    // would get 300.
                    if (IsFilterExpanded)
                    {
                        if (IsSlaveExpanded)
                        {
                            if (roundedFilterWidth < sizeAvailableForBoth)
                            {
                                filterAvailableWidth = roundedFilterWidth;
                                detailsAvailableWidth = (ActualWidth - spaceBetweenFilterAndDetails - marginsWidths) - roundedFilterWidth;
                            }
                            else if (roundedDetailsWidth < sizeAvailableForBoth)
                            {
                                detailsAvailableWidth = roundedDetailsWidth;
                                filterAvailableWidth = (ActualWidth - spaceBetweenFilterAndDetails - marginsWidths) - roundedDetailsWidth;
                            }
                            else
                            {
                                filterAvailableWidth = sizeAvailableForBoth;
                                detailsAvailableWidth = sizeAvailableForBoth;
                            }
                        }
                        else
                        {
                            // Filter expanded and details not expanded: the details keep their
                            // collapsed width and the filter gets the remaining space.
                            detailsAvailableWidth = roundedDetailsWidth;
                            filterAvailableWidth = (ActualWidth - spaceBetweenFilterAndDetails - marginsWidths) - roundedDetailsWidth;
                        }
                    }
                    else if (IsSlaveExpanded)
                    {
                        // Details expanded and filter not expanded: the filter keeps its collapsed
                        // width. With neither part expanded both values stay at double.MaxValue.
                        filterAvailableWidth = roundedFilterWidth;
                        detailsAvailableWidth = (ActualWidth - spaceBetweenFilterAndDetails - marginsWidths) - roundedFilterWidth;
                    }
                }
                else if (showFilter)
                {
                    // A single visible part may use the whole width minus the margins; no gap is
                    // subtracted.
                    filterAvailableWidth = ActualWidth - marginsWidths;
                }
                else if (showDetails)
                {
                    detailsAvailableWidth = ActualWidth - marginsWidths;
                }
            }

            // Assigned on every pass, so a width that fits again clears the earlier limit back to
            // double.MaxValue.
            FilterAvailableWidth = filterAvailableWidth;
            DetailsAvailableWidth = detailsAvailableWidth;
        }

        /// <summary>
        /// Gives the predicted filter width only for a narrow list whose filter part exists and is
        /// collapsed, and only when a prediction is set; every other case yields NaN.
        /// </summary>
        public double LeftPotentialWidth => !IsWideList && FilterPart != null && !IsFilterExpanded && PredictableFilterWidthWhenIsWideListFalse.HasValue
                    ? PredictableFilterWidthWhenIsWideListFalse.Value
                    : double.NaN;

        /// <summary>
        /// Same rule for the details part and PredictableDetailsWidthWhenIsWideListFalse; NaN when
        /// any condition fails.
        /// </summary>
        public double RightPotentialWidth => !IsWideList && DetailsPart != null && !IsSlaveExpanded && PredictableDetailsWidthWhenIsWideListFalse.HasValue
                    ? PredictableDetailsWidthWhenIsWideListFalse.Value
                    : double.NaN;

        #endregion State Handling

        #endregion Categorie 

        #region Cycle de vie

        public UIFormLookupControl()
            : base()
        {
            // The Loaded handler removes itself after its first run, so its setup happens once per
            // instance even if the control is loaded again.
            Loaded += UIFormLookupControl_Loaded;
            SizeChanged += UIFormLookupControl_SizeChanged;
        }

        /// <summary>
        /// Gets the reference to the main display data control when a new template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // _ddtc stays null when the template has no PART_MainDisplayDataControl; the resize
            // and threshold code checks for that before using it.
            _ddtc = Template.FindName("PART_MainDisplayDataControl", this) as DisplayDataControl;
        }

        private DisplayDataControl _ddtc;

        /// <summary>
        /// Adapts the layout of the control once it is loaded.
        /// </summary>
        private void UIFormLookupControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Template.FindName("PART_GridMaster", this) is Grid gridMaster)
            {
                // The master grid may not shrink below the minimum width of the list content.
                gridMaster.MinWidth = ((FrameworkElement)(Template.FindName("PART_Liste", this) as ContentPresenter).Content).MinWidth;
            }

            if (Parent is UILookupContainer container
                && container.Lookup != null
                && container.Lookup.DisplayMode == LookupDisplayMode.InForm)
            {
                // A lookup displayed in a form hides its buttons and switches to the narrow list
                // resizing.
                ButtonsVisibility = Visibility.Collapsed;
                IsWideList = false;

                // The coercion callbacks read Parent, which is set by now, so both visibilities
                // are re-evaluated here and collapse for this case.
                CoerceValue(FilterVisibilityProperty);

                //For this case we forbid the details to be displayed
                CoerceValue(DetailsVisibilityProperty);
            }

            // IsWideList has already been set to false for a lookup displayed in a form, so this
            // step only runs for other lookups.
            if (IsWideList && !DesignModeHelper.IsInDesignMode)
            {
                //Forces the window to be resized when the content grows (after closing filter or slave)
                var window = Window.GetWindow(this);
                // Window.GetWindow can return null here when the control is not hosted in a
                // window; the width is then left unpinned.
                if (window != null)
                {
                    // Pins the width at one more than the current width; window_SizeChanged clears
                    // it back to NaN at the first window size change.
                    Width = ActualWidth + 1;
                    window.SizeChanged += window_SizeChanged;
                }
            }

            if (_ddtc != null)
            {
                // Lets a hit threshold mark filter collapse requests as handled.
                _ddtc.PreviewFilterCollapse += displayDataControl_PreviewFilterCollapse;

                // The filter starts collapsed under OnlyShowFilterOverThreshold unless the
                // threshold is already hit.
                if (OnlyShowFilterOverThreshold)
                {
                    if (IsThresholdHit)
                    {
                        FilterVisibility = Visibility.Visible;
                    }
                    else
                    {
                        FilterVisibility = Visibility.Collapsed;
                    }
                }
            }

            ((FrameworkElement)sender).Loaded -= UIFormLookupControl_Loaded;
        }

        void window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var window = sender as Window;

            // NaN makes the width automatic again, and the handler unsubscribes so this happens
            // only once.
            Width = double.NaN;
            window.SizeChanged -= window_SizeChanged;
        }

        private void displayDataControl_PreviewFilterCollapse(object sender, RoutedEventArgs e)
        {
            // Handled follows IsThresholdHit, so collapse requests are marked handled only while
            // the threshold is hit; a handled routed event skips later handlers that ignore
            // handled events.
            e.Handled = IsThresholdHit;
        }
        #endregion Cycle de vie
    }
}
