#region Using
//DotNet
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.Windows.Controls;
using DataGrid = Microsoft.Windows.Controls.DataGrid;

using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
#endregion

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Represents the plugin associated with a query.
    /// </summary>
    public class SearchPlugin : QueryPlugin
    {
        /// <summary>
        /// Identifies the <see cref="Resolver"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ResolverProperty = DependencyProperty.Register("Resolver", typeof(ISearchResolver), typeof(SearchPlugin), new UIPropertyMetadata(null));

        #region Private Fields
        /// <summary>
        /// Created lazily by the OnLookup and OnQueryControl getters and then kept, so each plugin
        /// holds one instance of each; the query-control instance keeps the last search result,
        /// tooltip and key state across executions.
        /// </summary>
        private SearchPluginOnLookup _onLookup;
        private SearchPluginOnQueryControl _onQueryControl;
        #endregion

        #region Plugin Options
        /// <summary>
        /// Gets or sets the search resolver that are linked to the plugin.
        /// </summary>
        /// <value>The class that will resolve the search.</value>
        public ISearchResolver Resolver
        {
            get { return (ISearchResolver)GetValue(ResolverProperty); }
            set { SetValue(ResolverProperty, value); }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Gets the lookup plugin API.
        /// </summary>
        /// <value>The lookup plugin API.</value>
        protected override QueryPluginOnLookup OnLookup
        {
            get
            {
                // Built on first access and then reused, so every caller works with the same
                // SearchPluginOnLookup bound to this plugin.
                if (_onLookup == null)
                {
                    _onLookup = new SearchPluginOnLookup(this);
                }

                return _onLookup;
            }
        }

        /// <summary>
        /// Gets the query control plugin API.
        /// </summary>
        /// <value>The query control plugin API.</value>
        protected override QueryPluginOnQueryControl OnQueryControl
        {
            get
            {
                // Built on first access and then reused; OptionChanged also goes through this
                // getter, so an option change can create the instance before any control is
                // attached.
                if (_onQueryControl == null)
                {
                    _onQueryControl = new SearchPluginOnQueryControl(this);
                }

                return _onQueryControl;
            }
        }

        /// <summary>
        /// Attaches this plugin to the given UI element.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="control" /> is <b>null</b>.</exception>
        protected override void AttachControl(UIElement control)
        {
            // An explicitly set Resolver is kept; only when none is set does the control's
            // DataContext provide one, and only if it implements ISearchResolver, otherwise
            // Resolver stays null and Execute returns early. The control must be a
            // FrameworkElement here, or the cast throws InvalidCastException.
            if (Resolver == null)
            {
                Resolver = ((FrameworkElement)control).DataContext as ISearchResolver;
            }

            base.AttachControl(control);
        }

        /// <summary>
        /// Called when the value of an option has changed.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="newValue">The new value.</param>
        protected override void OptionChanged(DependencyProperty property, object newValue)
        {
            base.OptionChanged(property, newValue);
            // Options are forwarded to the query-control API after the base handling, so both see
            // the same new value.
            OnQueryControl.OptionChanged(property, newValue);
        }
        #endregion

        #region SearchPluginOnLookup
        /// <summary>
        /// Lookup side of the plugin: forces lookups to accept only known values, filters column
        /// descriptions by query index and builds search parameters from the owner's defaults.
        /// </summary>
        class SearchPluginOnLookup : QueryPluginOnLookup
        {
            #region Construction
            internal SearchPluginOnLookup(SearchPlugin owner)
                : base(owner)
            {
            }
            #endregion

            #region QueryPluginOnLookup Implementation
            protected override void AttachControl(Lookup control)
            {
                base.AttachControl(control);
                // The |= adds OnlyKnownValue to whatever default input modes the lookup kind
                // already has instead of replacing them.
                control.Kind.DefaultInputMode |= LookupInputMode.OnlyKnownValue;
            }

            /// <summary>
            /// Overridden with an empty body and without calling base, so registering or
            /// unregistering on a lookup does nothing for this plugin.
            /// </summary>
            protected override void RegisterPugin(IControlWithPlugins control)
            {
            }

            protected override void UnregisterPugin(IControlWithPlugins control)
            {
            }

            protected override bool BeforeManageLabel(Lookup lookup, QueryPluginOnLookup.ManageLabelOptions trigger)
            {
                // The base check runs first; when it returns false the label is not managed and
                // the column descriptions are left untouched.
                if (!base.BeforeManageLabel(lookup, trigger))
                {
                    return false;
                }

                // Only columns whose QueryManager index is zero or more count; a column with index
                // -1 is left out of the owner's column descriptions.
                return SetOwnerColumnDescriptions(lookup, column => QueryManager.GetIndex(column) >= 0);
            }

            protected override void ManageLabel(Lookup lookup, StringBuilder builder, IList selectedKeys, QueryPluginOnLookup.ItemResolver itemResolver, QueryPluginOnLookup.ManageLabelOptions trigger)
            {
                // The itemResolver passed in is not used; each text fragment is resolved through
                // DefaultItemResolverFromText with this lookup and trigger instead.
                base.ManageLabel(lookup, builder, selectedKeys, (string inText, bool isLastText, out string outText) => DefaultItemResolverFromText(lookup, trigger, inText, isLastText, out outText), trigger);
            }

            protected override QuerySearchParams CreateSearchParam(Lookup lookup, string inText)
            {
                // Criteria is the typed text, while operator, orientation and paths come from the
                // owner's defaults. ShouldInitialize is true here, whereas Execute on the query
                // control passes false.
                QuerySearchParams result = new QuerySearchParams();
                result.Criteria = inText;
                result.Operator = Owner.DefaultOperator;
                result.Orientation = Owner.Orientation;
                result.Paths = Owner.GetDefaultPaths();
                result.ShouldInitialize = true;
                return result;
            }

            protected override void OnTextPreviewKeyNoSystemDown(object sender, KeyEventArgs e)
            {
                base.OnTextPreviewKeyNoSystemDown(sender, e);
                Lookup lookup = sender as Lookup;
                if (lookup == null)
                {
                    return;
                }

                // For a period key, and only on a multi-selection lookup whose owner triggers on
                // LostFocus, ForceSearch is added to the options already recorded for this key
                // press, which are read back and OR-ed so earlier flags survive.
                if (e.Key == Key.OemPeriod)
                {
                    if (lookup.Manager.IsMultiSelection && ((Owner.Trigger & QueryTrigger.LostFocus) == QueryTrigger.LostFocus))
                    {
                        SetComplementaryOptionsFromKeyDown(lookup, GetComplementaryOptionsFromKeyDown(lookup) | QueryPluginOnLookup.ManageLabelOptions.ForceSearch);
                    }
                }
            }
            #endregion
        }
        #endregion

        #region SearchPluginOnQueryControl
        /// <summary>
        /// Query-control side of the plugin: moves the attached grid's current row with Up and
        /// Down, runs searches through the owner's Resolver, selects the result in the grid and
        /// shows a timed hint when nothing is found.
        /// </summary>
        private class SearchPluginOnQueryControl : QueryPluginOnQueryControl
        {
            /// <summary>
            /// Hides the base Owner with a SearchPlugin-typed view; the as-cast yields null if the
            /// base owner is some other plugin type.
            /// </summary>
            protected new SearchPlugin Owner { get { return base.Owner as SearchPlugin; } }
            /// <summary>
            /// Used as StartItem when a query is continued rather than new, so the next search
            /// starts from the previous hit; it starts as the non-null object true and becomes null
            /// after a search that found nothing.
            /// </summary>
            private object _lastResult = true;
            /// <summary>
            /// Created on the first no-result and reused afterwards; its Tag holds the QueryControl
            /// whose handlers HideTooltip must remove.
            /// </summary>
            private DispatcherTimer _hideToolTipTimer;
            private ToolTip _noResultToolTip;
            /// <summary>
            /// Remembers the last key arguments seen, because both KeyDown subscriptions deliver
            /// the same object for one key press.
            /// </summary>
            private KeyEventArgs _lastKeyDownArgs;
            /// <summary>
            /// True while this instance has suspended the shared error tooltip, so Enable and
            /// Disable reach ErrorToolTip only once each.
            /// </summary>
            private bool _disbleErrorToolTip = false;
            /// <summary>
            /// Set only when AttachDataGrid built the column descriptions from grid columns, so
            /// DetachDataGrid clears only those and leaves descriptions that were supplied another
            /// way.
            /// </summary>
            private bool _columnDescriptionsFromGrid = false;

            #region Construction
            internal SearchPluginOnQueryControl(SearchPlugin owner)
                : base(owner)
            {
            }
            #endregion

            #region QueryPluginOnElement Implementation
            protected override void AttachControl(QueryControl control)
            {

                base.AttachControl(control);
                control.KeyDown += new KeyEventHandler(Control_KeyDown);
                // Registered a second time with handledEventsToo, so arrows already handled by
                // inner elements still move the grid; the direct KeyDown subscription also fires,
                // which is why the handler skips key arguments it has already processed.
                control.AddHandler(QueryControl.KeyDownEvent, new RoutedEventHandler(Control_KeyDown), true);
            }

            /// <summary>
            /// Removes both subscriptions made in AttachControl, the plain KeyDown one and the
            /// handledEventsToo one.
            /// </summary>
            protected override void DetachControl(QueryControl control)
            {
                base.DetachControl(control);
                control.KeyDown -= new KeyEventHandler(Control_KeyDown);
                control.RemoveHandler(QueryControl.KeyDownEvent, new RoutedEventHandler(Control_KeyDown));
            }

            /// <summary>
            /// Empty overrides that do not call base, so registration on a query control adds no
            /// behaviour here.
            /// </summary>
            protected override void RegisterPugin(IControlWithPlugins control)
            {
            }

            protected override void UnregisterPugin(IControlWithPlugins control)
            {

            }
            #endregion

            private void Control_KeyDown(object sender, RoutedEventArgs e)
            {
                KeyEventArgs ev = e as KeyEventArgs;
                QueryControl queryControl = sender as QueryControl;
                // Compares references, not key values: the second delivery of the same press
                // returns here, while a new press always has a new arguments object.
                if (ev == _lastKeyDownArgs)
                {
                    return;
                }
                _lastKeyDownArgs = ev;
                // Without an attached grid the key passes through unchanged.
                if (queryControl.AttachedDataGrid != null)
                {
                    ItemCollection itemCollection = queryControl.AttachedDataGrid.Items;
                    switch (ev.Key)
                    {
                        case Key.Down:     //flèche bas
                            // Moves only while a next item exists; with 5 items and
                            // CurrentPosition 4, Down does nothing and the event stays unhandled
                            // so other handlers still see it.
                            if (itemCollection.CurrentPosition < itemCollection.Count - 1)
                            {
                                itemCollection.MoveCurrentToNext();
                                e.Handled = true;
                            }
                            break;
                        case Key.Up:     //flèche haut
                            // Same edge rule for Up: at position 0 nothing moves and Handled stays
                            // false.
                            if (itemCollection.CurrentPosition > 0)
                            {
                                itemCollection.MoveCurrentToPrevious();
                                e.Handled = true;
                            }
                            break;
                    }
                }
            }


            protected internal override void AttachDataGrid(DataGrid grid)
            {
                // Descriptions are built from the grid only when the owner has none. Columns with
                // a QueryManager index of zero or more are kept and sorted by that index, so
                // indexes 2 and 0 give the order 0, 2, and the header is converted to text with
                // the current culture.
                if (Owner.ColumnDescriptions.Count == 0)
                {
                    IEnumerable<QueryColumnDescription> descriptions = grid.Columns.Where(column => QueryManager.GetIndex(column) >= 0).Select(column => new QueryColumnDescription { Index = QueryManager.GetIndex(column), IsDefault = QueryManager.GetIsDefault(column), Label = Convert.ToString(column.Header, System.Globalization.CultureInfo.CurrentCulture), Binding = QueryColumnDescriptionHelper.GetBindingOfColumn(column), CanUserChoose = QueryManager.GetCanUserChoose(column) });
                    if (descriptions != null)
                    {
                        descriptions = descriptions.OrderBy(description => description.Index);

                        Owner.SetColumnDescriptions(descriptions);
                        _columnDescriptionsFromGrid = true;
                    }
                }

                base.AttachDataGrid(grid);
            }

            protected internal override void DetachDataGrid(DataGrid grid)
            {
                base.DetachDataGrid(grid);
                // Only descriptions this instance took from the grid are cleared; anything the
                // owner already had before the grid was attached is kept.
                if (_columnDescriptionsFromGrid == true)
                {
                    Owner.SetColumnDescriptions(null);
                    _columnDescriptionsFromGrid = false;

                }
            }

            protected override void Execute(QueryControl control, QueryControlExecuteEventArgs e)
            {
                // Each guard returns without searching or touching tooltips: no resolver, no
                // current paths, no control, no attached grid or null criteria.
                if (Owner.Resolver == null)
                {
                    return;
                }
                string[] paths = GetCurrentPaths(control);
                if (paths == null || paths.Length == 0)
                {
                    return;
                }
                if (control == null)
                {
                    return;
                }
                if (control.AttachedDataGrid == null)
                {
                    return;
                }
                if (control.Criteria == null)
                {
                    return;
                }

                //Remove error tooltip if present
                EraseTooltipOnQueryControl(control);

                string newCompletedValue;



                // StartItem is null for a new query and the previous result otherwise, so running
                // the same criteria again moves on from the last hit; orientation from the event
                // arguments wins over the owner's default when it is set.
                QuerySearchParams searchParam = new QuerySearchParams { Criteria = control.Criteria, Operator = control.Operator, Orientation = e.SearchOrientation ?? Owner.Orientation, Paths = paths, StartItem = control.IsNewQuery ? null : _lastResult, ShouldInitialize = false, ShouldLoadItems = false };
                QuerySearchOptions searchOptions = new QuerySearchOptions { WithAutoCompletion = e.WithAutoCompletion, WithErrorMessage = true };
                // A null result means nothing was found; newCompletedValue is the resolver's
                // proposed completion of the typed text.
                object result = Owner.Resolver.Search(searchParam, searchOptions, out newCompletedValue);

                //No result message
                if (Owner.WithErrorMessage && result == null)
                {
                    // The shared error tooltip is suspended while the no-result hint is shown and
                    // restored by HideTooltip or EraseTooltipOnQueryControl.
                    DisableErrorToolTip();

                    ToolTip noResultTooltip = new ToolTip { Content = FrameworkResources.Instance.GetString("Controls.NoSearchResult"), Placement = PlacementMode.Bottom, PlacementTarget = control };
                    control.ToolTip = noResultTooltip;
                    _noResultToolTip = noResultTooltip;
                    noResultTooltip.IsOpen = true;

                    // The hint closes on the next key press, on keyboard focus loss or when the
                    // timer fires, whichever comes first; HideTooltip removes these handlers
                    // again.
                    control.PreviewKeyDown += HideTooltipHandler;
                    control.PreviewLostKeyboardFocus += HideTooltipHandler;
                    if (_hideToolTipTimer == null)
                    {
                        // This constructor starts the timer at once, and it keeps firing until
                        // HideTooltip stops it. The interval is read from NoSearchResultTimeout
                        // only when the timer is first created, so a later change to that value
                        // does not affect the reused timer.
                        _hideToolTipTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(control.NoSearchResultTimeout), DispatcherPriority.Normal, HideTooltipHandler, Dispatcher);
                    }
                    else
                    {
                        _hideToolTipTimer.Stop();
                    }
                    // Tag must point at the current control before Start, because HideTooltip
                    // reads it to unhook the handlers and close the tooltip.
                    _hideToolTipTimer.Tag = control;
                    _hideToolTipTimer.Start();
                }

                // CompletedValue is replaced only when auto-completion was asked for and the
                // resolver returned a non-empty completion.
                if (e.WithAutoCompletion && !string.IsNullOrEmpty(newCompletedValue))
                {
                    e.CompletedValue = newCompletedValue;
                }

                _lastResult = result;

                // Reduces to: select unless ExecuteNoActionOnNotFound is set and nothing was
                // found; otherwise a null result clears the grid selection. The value is set now
                // and set again when the application dispatcher reaches Input priority, so it is
                // reapplied after pending input work.
                if (!control.ExecuteNoActionOnNotFound || (control.ExecuteNoActionOnNotFound && result != null))
                {
                    DataGrid grid = control.AttachedDataGrid;
                    grid.SelectedItem = result;
                    ApplicationBase.Current.Dispatcher.BeginInvoke((Action)(() => grid.SelectedItem = result), DispatcherPriority.Input)
                    ;
                }
            }

            private void EraseTooltipOnQueryControl(QueryControl control)
            {
                // When the control still shows this instance's no-result hint, the suspended error
                // tooltip is restored before the hint is removed.
                if (control.ToolTip != null && control.ToolTip == _noResultToolTip)
                {
                    // When the tooltip on the control is the no-result hint, the error
                    // tooltip it suspended is restored before the hint is removed.
                    EnableErrorToolTip();
                }
                HideTooltip();
                // Only the no-result hint is removed; a tooltip set on the control by other code
                // stays.
                if (control.ToolTip == _noResultToolTip)
                {
                    control.ToolTip = null;
                }
            }

            private void HideTooltipHandler(object sender, EventArgs e)
            {
                HideTooltip();
            }

            private void HideTooltip()
            {
                // Does nothing until a no-result has created the timer; after that it stops the
                // timer, unhooks the control recorded in Tag and closes whatever ToolTip that
                // control carries.
                if (_hideToolTipTimer != null)
                {
                    _hideToolTipTimer.Stop();
                    QueryControl qControl = _hideToolTipTimer.Tag as QueryControl;
                    qControl.PreviewKeyDown -= HideTooltipHandler;
                    qControl.PreviewLostKeyboardFocus -= HideTooltipHandler;
                    ToolTip tooltip = qControl.ToolTip as ToolTip;
                    if (tooltip != null)
                    {
                        tooltip.IsOpen = false;
                        EnableErrorToolTip();
                    }
                }
            }

            private void EnableErrorToolTip()
            {
                // Paired with DisableErrorToolTip through the flag, so ErrorToolTip is re-enabled
                // only if this instance disabled it, and repeated calls do nothing.
                if (_disbleErrorToolTip)
                {
                    _disbleErrorToolTip = !_disbleErrorToolTip;
                    ErrorToolTip.EnableToolTip();
                }
            }

            private void DisableErrorToolTip()
            {
                // A second no-result while the hint is already shown does not disable the error
                // tooltip twice.
                if (!_disbleErrorToolTip)
                {
                    _disbleErrorToolTip = !_disbleErrorToolTip;
                    ErrorToolTip.DisableToolTip();
                }
            }
        }
        #endregion
    }
}
