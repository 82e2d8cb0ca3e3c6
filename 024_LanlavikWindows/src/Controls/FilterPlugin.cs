/*
 * Adds filtering to lookups and to query controls. For a lookup, ManageLabel routes typed text
 * into DefaultItemResolverFromText. That method either returns an item picked in a popup list, or
 * calls Filter on the lookup as an IFilterResolver and shows the matches in a small popup built
 * from UIFilterLookupContainer. For a query control, Execute turns the control's criteria and
 * paths into a predicate and hands it to the data context's IFilterPredicateProvider, which
 * filters the attached grid. The plugin holds the shared options (CountMax, display mode, cell
 * style bindings), and its two lazily created helpers read them.
 */
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Controls.Lookups.Internal;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Themes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Each FilterPlugin caches one FilterPluginOnLookup and one FilterPluginOnQueryControl in the
	/// fields below, and returns the same instance on every later access.
	/// </summary>
	public class FilterPlugin : QueryPlugin
	{
		#region Champs privés

		private FilterPluginOnLookup _onLookup;
		private FilterPluginOnQueryControl _onQueryControl;

		/// <summary>
		/// Columns for the popup list when DisplayMode is Columns. When this collection is empty,
		/// the list uses the descriptor's columns that are marked visible in the filter list.
		/// </summary>
		private readonly ObservableCollection<DataGridColumn> _displayColumns = new ObservableCollection<DataGridColumn>();

		/// <summary>
		/// Optional cell style bindings. They are copied only onto the single fallback text column
		/// that the popup list builds when it has no column set.
		/// </summary>
		private BindingBase _textAlignementBinding;
		private BindingBase _textDecorationsBinding;
		private BindingBase _foregroundBinding;
		private BindingBase _backgroundBinding;
		private BindingBase _fontWeightBinding;
		private BindingBase _fontStyleBinding;
		private BindingBase _fontSizeBinding;
		private BindingBase _fontFamilyBinding;
		#endregion


		#region DependencyProperties

		/// <summary>
		/// Defaults to 5. If ShowOnlyCountMaxValues is false, the value becomes the popup list's
		/// NbMaxElements. If it is true, the value goes to the lookup filter as CountMax and the
		/// list gets 0. Execute passes it to the grid filter in both cases.
		/// </summary>
		public static readonly DependencyProperty CountMaxProperty = DependencyProperty.Register("CountMax", typeof(int?), typeof(FilterPlugin), new UIPropertyMetadata(5));

		public static readonly DependencyProperty ShowOnlyCountMaxValuesProperty = DependencyProperty.Register("ShowOnlyCountMaxValues", typeof(bool), typeof(FilterPlugin), new UIPropertyMetadata(false));

		/// <summary>
		/// Execute uses this only as a switch: when it is null, the grid predicate is cleared.
		/// AttachControl fills it from the control's DataContext when it is unset.
		/// </summary>
		public static readonly DependencyProperty ResolverProperty = DependencyProperty.Register("Resolver", typeof(IFilterResolver), typeof(FilterPlugin), new UIPropertyMetadata(null));

		/// <summary>
		/// Columns shows the configured or descriptor columns in the popup list. Any other mode
		/// falls back to one text column.
		/// </summary>
		public static readonly DependencyProperty DisplayModeProperty = DependencyProperty.Register("DisplayMode", typeof(FilterPluginDisplayMode), typeof(FilterPlugin), new UIPropertyMetadata(FilterPluginDisplayMode.Columns));

		#endregion


		#region Événements publics

		/// <summary>
		/// Returns false for a null lookup or for a lookup whose kind carries no FilterPlugin.
		/// Otherwise it asks that plugin's lookup helper whether its popup is open and placed on
		/// this very lookup.
		/// </summary>
		public static bool IsShowingSmallList(Lookup lookup)
		{
			if (lookup == null)
				return false;

			FilterPlugin filterPlugin = GetFilterPluginFromLookup(lookup);
			return filterPlugin != null && ((FilterPluginOnLookup)filterPlugin.OnLookup).IsShowingSmallList(lookup);
		}

		#endregion

		#region Événements internes

		/// <summary>
		/// Returns false when the lookup's kind has no FilterPlugin or when no popup list has been
		/// built yet. Otherwise the list closes and commits.
		/// </summary>
		internal static bool CloseAndCommitLookup(Lookup lookup)
		{
			FilterPlugin filterPlugin = GetFilterPluginFromLookup(lookup);
			return filterPlugin != null && ((FilterPluginOnLookup)filterPlugin.OnLookup).CloseAndCommitLookup();
		}

		#endregion

		#region Méthodes statiques

		/// <summary>
		/// Scans the kind's plugins in order and returns the first FilterPlugin, or null when there
		/// is none.
		/// </summary>
		private static FilterPlugin GetFilterPluginFromLookup(Lookup lookup)
		{
			FilterPlugin filterPlugin = null;
			foreach (IQueryPlugin queryPlugin in lookup.Kind.Plugins)
			{
				filterPlugin = queryPlugin as FilterPlugin;
				if (filterPlugin != null)
					break;
			}

			return filterPlugin;
		}

		#endregion

		#region Propriétés publiques

		public ObservableCollection<DataGridColumn> DisplayColumns
		{
			get { return _displayColumns; }
		}

		protected override QueryPluginOnLookup OnLookup
		{
			get
			{
				// Created on first access, then reused, so the helper's popup state stays on one
				// instance.
				return _onLookup ?? (_onLookup = new FilterPluginOnLookup(this));
			}
		}

		protected override QueryPluginOnQueryControl OnQueryControl
		{
			get
			{
				return _onQueryControl ?? (_onQueryControl = new FilterPluginOnQueryControl(this));
			}
		}

		public int? CountMax
		{
			get { return (int?)GetValue(CountMaxProperty); }
			set { SetValue(CountMaxProperty, value); }
		}

		public bool ShowOnlyCountMaxValues
		{
			get { return (bool)GetValue(ShowOnlyCountMaxValuesProperty); }
			set { SetValue(ShowOnlyCountMaxValuesProperty, value); }
		}

		public IFilterResolver Resolver
		{
			get { return (IFilterResolver)GetValue(ResolverProperty); }
			set { SetValue(ResolverProperty, value); }
		}

		public FilterPluginDisplayMode DisplayMode
		{
			get { return (FilterPluginDisplayMode)GetValue(DisplayModeProperty); }
			set { SetValue(DisplayModeProperty, value); }
		}

		public BindingBase TextAlignementBinding
		{
			get { return _textAlignementBinding; }
			set { _textAlignementBinding = value; }
		}

		public BindingBase TextDecorationsBinding
		{
			get { return _textDecorationsBinding; }
			set { _textDecorationsBinding = value; }
		}

		public BindingBase ForegroundBinding
		{
			get { return _foregroundBinding; }
			set { _foregroundBinding = value; }
		}

		public BindingBase BackgroundBinding
		{
			get { return _backgroundBinding; }
			set { _backgroundBinding = value; }
		}

		public BindingBase FontWeightBinding
		{
			get { return _fontWeightBinding; }
			set { _fontWeightBinding = value; }
		}

		public BindingBase FontStyleBinding
		{
			get { return _fontStyleBinding; }
			set { _fontStyleBinding = value; }
		}

		public BindingBase FontSizeBinding
		{
			get { return _fontSizeBinding; }
			set { _fontSizeBinding = value; }
		}

		public BindingBase FontFamilyBinding
		{
			get { return _fontFamilyBinding; }
			set { _fontFamilyBinding = value; }
		}

		#endregion


		#region Méthodes internes

		protected override void AttachControl(UIElement control)
		{
			// Resolver is filled only when it is unset, so an explicit value is kept. A
			// DataContext that is not an IFilterResolver leaves it null.
			if (this.Resolver == null)
				this.Resolver = (control as FrameworkElement).DataContext as IFilterResolver;

			base.AttachControl(control);
		}

		protected override void OptionChanged(DependencyProperty property, object newValue)
		{
			base.OptionChanged(property, newValue);
			// Base handling runs first, then the change is forwarded to the query control helper.
			OnQueryControl.OptionChanged(property, newValue);
		}
		#endregion
		/// <summary>
		/// Content of the popup list shown under a lookup while the user types. Its rows come from
		/// Filter, and it commits through the lookup's manager.
		/// </summary>
		internal class UIFilterLookupContainer : UIComboBoxLookupContainerBase
		{
			internal UIFilterLookupContainer(FilterPluginOnLookup pluginOnLookup, Lookup lookup, IEnumerable itemsSource)
				: base((lookup.Kind as UILookupKind) != null ? (lookup.Kind as UILookupKind).ControlDescriptor : null, lookup.Kind)
			{
				Lookup = lookup;

				if (Lookup != null)
					IsVirtualizing = Lookup.IsVirtualizing;

				DataItemsControl.Name = "DDIC_UIFilterList";

				FilterPlugin plugin = pluginOnLookup.Owner as FilterPlugin;
				// Worked example: CountMax 5 with ShowOnlyCountMaxValues false gives NbMaxElements
				// 5. With it true the result is 0, because CreateFilterParam then limits the
				// results at the source. A null CountMax also gives 0.
				NbMaxElements = !plugin.ShowOnlyCountMaxValues && plugin.CountMax != null ? plugin.CountMax.Value : 0;

				// The list's minimum width follows the lookup's ActualWidth minus the theme
				// border's left and right thickness. For example, 200 wide with 1 on each side
				// gives 198.
				Thickness thickness = (Thickness)ThemeHelper.FindResource("InternalComboBoxLookupControlBorderThickness");
				Binding binding = new Binding(FrameworkElement.ActualWidthProperty.Name);
				binding.Source = Lookup;
				binding.Converter = new UIFilterLookupContainerDataItemsControlMinWidthConverter();
				binding.ConverterParameter = thickness;
				DataItemsControl.SetBinding(FrameworkElement.MinWidthProperty, binding);

				DataItemsControl.GridLinesVisibility = System.Windows.Controls.DataGridGridLinesVisibility.None;
				DataItemsControl.NavigateOnMouseWheel = false;

				UILookupManager mng = null;
				ExternalLookupManager externalMng = null;

				// The items control takes the manager's Module as its data context when the
				// manager is a UILookupManager or an ExternalLookupManager. For any other manager
				// the data context is left untouched.
				mng = lookup.Manager as UILookupManager;
				if (mng != null)
				{
					DataItemsControl.DataContext = mng.Module;
				}
				else
				{
					externalMng = lookup.Manager as ExternalLookupManager;
					if (externalMng != null)
						DataItemsControl.DataContext = externalMng.Module;
				}

                // The fallback column from CreateDisplayDataItemsControl is recognized by its
                // converter parameter marker. When it is first, it is rebound one way with the
                // lookup manager itself as converter, keeping the same marker as parameter.
                DataGridTextColumn columnCode = DataItemsControl.Columns[0] as DataGridTextColumn;
                if (columnCode != null)
                {
                    Binding bindItem = columnCode.Binding as Binding;
                    if (bindItem != null)
                    {
                        int? value = bindItem.ConverterParameter as int?;
                        if (value.HasValue && value.Value == 546812)
                        {
                            columnCode.Binding = new Binding() { Converter = (IValueConverter)Lookup.Manager, ConverterParameter = 546812, Mode = BindingMode.OneWay };
                        }
                    }
                }
				// Items are set only after columns, width and data context are configured.
				SetItemsSource(itemsSource);

				// A cache length of zero keeps no rows realized beyond the visible area.
				System.Windows.Controls.VirtualizingPanel.SetCacheLength(DataItemsControl, new System.Windows.Controls.VirtualizationCacheLength(0));
			}

			/// <summary>
			/// Reads DisplayMode from the first FilterPlugin on the kind; with no plugin, the mode
			/// stays Columns. The column source is DisplayColumns when it is non-empty. Otherwise
			/// it is the descriptor's filter-visible columns, but only for a ComboBox or Form
			/// descriptor with columns. When neither yields columns, one fallback text column is
			/// built.
			/// </summary>
			protected override DisplayDataItemsControl CreateDisplayDataItemsControl(ControlDescriptor descriptor, LookupKindBase kind)
			{
				FilterPluginDisplayMode displayMode = FilterPluginDisplayMode.Columns;
				DisplayDataItemsControl control = null;
				FilterPlugin queryPlugin = null;

				foreach (IQueryPlugin plugin in kind.Plugins)
				{
					queryPlugin = plugin as FilterPlugin;
					if (queryPlugin != null)
					{
						displayMode = queryPlugin.DisplayMode;
						break;
					}
				}

				if (displayMode == FilterPluginDisplayMode.Columns)
				{
					ICollection<DataGridColumn> columns = null;
					if (queryPlugin.DisplayColumns.Count == 0)
					{
						// Any other descriptor mode, or no descriptor, leaves columns null, which
						// leads to the fallback column below.
						if (descriptor != null && (descriptor.Mode == LookupUIMode.ComboBox || descriptor.Mode == LookupUIMode.Form) && descriptor.Columns.Count > 0)
						{
							columns = new List<DataGridColumn>();

							foreach (DataGridColumn column in descriptor.Columns)
								if (QueryManager.GetIsVisibleInFilterList(column))
									columns.Add(column);
						}
					}
					else
					{
						columns = queryPlugin.DisplayColumns;
					}

					if (columns != null)
						control = UIDescriptableControlHelper.CreateDisplayDataItemsControl(columns, kind, false);
				}

				if (control == null)
				{
					control = new DisplayDataItemsControl();

					// The marker in ConverterParameter lets the container constructor find this
					// column and rebind it to the lookup manager.
					DisplayDataTextColumn column = new DisplayDataTextColumn()
					{
						Binding = new Binding() { ConverterParameter = 546812 },
						Header = string.Empty,
						CellBackgroundBinding = queryPlugin.BackgroundBinding,
						CellFontFamilyBinding = queryPlugin.FontFamilyBinding,
						CellFontSizeBinding = queryPlugin.FontSizeBinding,
						CellFontStyleBinding = queryPlugin.FontStyleBinding,
						CellFontWeightBinding = queryPlugin.FontWeightBinding,
						CellTextAlignementBinding = queryPlugin.TextAlignementBinding,
						CellForegroundBinding = queryPlugin.ForegroundBinding,
						CellTextDecorationsBinding = queryPlugin.TextDecorationsBinding
					};

					// Sets OverrideRightType to None on the fallback column.
					column.SetValue(FunctionManager.OverrideRightTypeProperty, RightType.None);
					control.Columns.Add(column);
				}

				// Every text column without a local foreground gets one bound to the row's
				// IsSelected through ForegroundConverter. Every column gets the theme background
				// brush.
				foreach (DataGridColumn column in control.Columns)
				{
					if (column.ReadLocalValue(TextElement.ForegroundProperty) == DependencyProperty.UnsetValue)
					{
						ExtendedDataGridTextColumn textColumn = column as ExtendedDataGridTextColumn;
						if (textColumn != null)
						{
							Binding binding = new Binding("IsSelected");
							binding.Converter = new ForegroundConverter();
							binding.Mode = BindingMode.TwoWay;
							textColumn.CellForegroundBinding = binding;
						}
					}

					column.SetValue(TextElement.BackgroundProperty, new SolidColorBrush((Color)ThemeHelper.FindResource("Color119")));
				}

				return control;
			}

			protected override void OnDataItemsControlPreviewKeyDown(object sender, KeyEventArgs e)
			{
				LookupBindingBehavior behavior = BindingBehavior.GetBindingBehavior(this.Lookup) as LookupBindingBehavior;
				// Enter always commits and closes. Tab commits only when the lookup has no
				// LookupBindingBehavior, and only Enter is marked handled, so Tab still moves
				// focus. The base handler runs in every case.
				if (e.Key == Key.Enter || (e.Key == Key.Tab && behavior == null))
				{
					TraceLookup.OnPreviewKeyDown_Begin(this, e.Key);
					try
					{
						CloseAndCommitLookup(true);

						if (e.Key == Key.Enter)
							e.Handled = true;
					}
					finally
					{
						TraceLookup.OnPreviewKeyDown_End(this, e.Key);
					}
				}

				base.OnDataItemsControlPreviewKeyDown(sender, e);
			}

			/// <summary>
			/// After the base sends the selection, the small list also closes when closing is
			/// allowed and it is showing for this lookup. The helper comes from the lookup's first
			/// plugin.
			/// </summary>
			internal override bool SendSelectionToLookup(bool canClose = true)
			{
				bool selectionIsChanged = base.SendSelectionToLookup(canClose);

				if (this.Lookup.Plugins.Count > 0)
				{
					FilterPluginOnLookup control = (this.Lookup.Plugins[0].GetRealPlugin(this.Lookup)) as FilterPluginOnLookup;
					if (canClose && control.IsShowingSmallList(this.Lookup))
						control.CloseSmallList(this.Lookup);
				}

				return selectionIsChanged;
			}

			/// <summary>
			/// Closing is delegated to the small list of the first plugin's helper, which also
			/// clears the popup state on the lookup.
			/// </summary>
			internal protected override void Close()
			{
				if (this.Lookup.Plugins.Count > 0)
				{
					FilterPluginOnLookup control = (this.Lookup.Plugins[0].GetRealPlugin(this.Lookup)) as FilterPluginOnLookup;
					control.CloseSmallList(this.Lookup);
				}
			}

			/// <summary>
			/// Left empty, so the container never moves the grid's current item itself.
			/// </summary>
			protected override void SetDataGridCurrentItem()
			{
			}

			/// <summary>
			/// Clamps at zero. For example, a width of 3 with a thickness of 2 on each side gives 0
			/// instead of -1.
			/// </summary>
			private class UIFilterLookupContainerDataItemsControlMinWidthConverter : IValueConverter
			{
				public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
				{
					double width = (double)value;
					Thickness thickness = (Thickness)parameter;

					double result = width - (thickness.Left + thickness.Right);
					if (result < 0)
						result = 0;

					return result;
				}

				public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
				{
					throw new NotSupportedException();
				}
			}
		}

		/// <summary>
		/// Selected rows get the FontColor25 brush, and other rows get FontColor36. ConvertBack is
		/// not supported, so only the source-to-target direction works.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
		public class ForegroundConverter : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				bool isSelected = (bool)value;
				if (isSelected)
					return ThemeHelper.FindResource("FontColor25") as SolidColorBrush;
				return ThemeHelper.FindResource("FontColor36") as SolidColorBrush;
			}

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				throw new NotSupportedException();
			}
		}

		#region Classes internes

		/// <summary>
		/// One popup and one list are shared by every lookup this helper serves. ShowSmallList
		/// rebuilds them when the popup is placed on a different lookup.
		/// </summary>
		internal class FilterPluginOnLookup : QueryPluginOnLookup
		{
			private IUILookupHost _popup;
			private UIFilterLookupContainer _list;

			#region Constructeurs internes

			internal FilterPluginOnLookup(FilterPlugin owner)
				: base(owner)
			{
			}

			#endregion


			#region Méthodes publiques

			public bool IsShowingSmallList(Lookup lookup)
			{
				return _popup != null && _popup.IsShow && (object)(_popup as LookupPopup).PlacementTarget == lookup;
			}

			#endregion

			#region Méthodes internes

			protected override void AttachControl(Lookup control)
			{
				base.AttachControl(control);
				// The flag is OR-ed in, so attaching again leaves the input mode unchanged.
				control.Kind.DefaultInputMode = control.Kind.DefaultInputMode | LookupInputMode.OnlyKnownValue;

				// Any popup from an earlier lookup is forgotten, so the next ShowSmallList builds
				// a fresh one.
				_popup = null;
				_list = null;
			}

			protected override void DetachControl(Lookup control)
			{
				// Closed is unsubscribed before closing, so LookupPopup_Closed does not run
				// CloseSmallList a second time.
				LookupPopup popup = _popup as LookupPopup;
				if (popup != null)
				{
					popup.Closed -= LookupPopup_Closed;
					if (control.HasPopup)
					{
						CloseSmallList(control);
					}
				}
				_list = null;
				_popup = null;

				base.DetachControl(control);
			}

			internal override void SetNewSelectedItem(Lookup lookup, object newSelectedItem)
			{
				// En lookup : on ne positionne le nouvel item sélectionné que s'il n'y a eu aucune modification de l'entrée utilisateur
				// Et en popup, on autorise le nouvel item sélectionné que si le popup est ouvert
				// Pour ne pas sélectionner l'item s'il correspond à l'entrée toujours modifiable de l'utilisateur
				if (!GetTextInputModifiedSinceLastManageLabel(lookup) || (lookup.Kind.UIMode == LookupUIMode.ComboBox && lookup.Manager.IsOpened))
					base.SetNewSelectedItem(lookup, newSelectedItem);
			}

			protected override object DefaultItemResolverFromText(Lookup lookup, ManageLabelOptions trigger, string inText, bool isLastText, out string outText)
			{
				// On ne lance pas automatiquement le plugin car :
				// -Dernière touche tapée : blocage ou validation
				// -l'utilisateur a supprimé du texte
				// Mais si on ajoute du texte ["me" => "me" devient "messager" de "*me*ssager" (deux occurences)], on lance le plugin
				if (lookup != null && !lookup.LaunchPluginAfterTextIsDeleted)
				{
					// Returns no item and leaves the text as typed, so deleting text neither opens
					// nor refreshes the popup.
					if (lookup.LastKey == Key.Delete || lookup.LastKey == Key.Back)
					{
						outText = inText;
						return null;
					}
				}

				// Lookup modal en code (bloquant ou automatique) : on retourne l'item sélectionné dans le filtre par prédicat
				if (!isLastText)
				{
					return base.DefaultItemResolverFromText(lookup, trigger, inText, isLastText, out outText);
				}

				// Lookup post commit : on retourne l'item sélectionné dans le filtre par prédicat
				if ((trigger & ManageLabelOptions.PrepareCommit) == ManageLabelOptions.PrepareCommit)
				{
					// Sauf si depuis le dernier passage dans ManageLabel(), l'utilisateur a saisi une donnée liée à la lookup
					if (GetTextInputModifiedSinceLastManageLabel(lookup))
					{
						return base.DefaultItemResolverFromText(lookup, trigger, inText, isLastText, out outText);
					}

					// Si on ne sélectionne pas un item dans la liste déroulante, on redirige vers le comportement par défaut
					if (NewSelectedItem == null)
					{
						if (_popup != null && _popup.IsShow)
						{
							// An open popup with no explicit choice commits the list's current
							// item.
							NewSelectedItem = _list.DataItemsControl.Items.CurrentItem;
						}
						else
						{
							return base.DefaultItemResolverFromText(lookup, trigger, inText, isLastText, out outText);
						}
					}
				}

				if (NewSelectedItem != null)
				{
					object result = NewSelectedItem;
					try
					{
						// The returned text is the item's match value for the current search. If
						// reading that member fails, the typed text is kept.
						outText = System.Convert.ToString(QueryHelper.GetQueryMatchValue(result, CreateSearchParam(lookup, inText)), CultureInfo.CurrentCulture);
					}
					catch (MemberAccessException)
					{
						outText = inText;
					}

					return result;
				}

				// Lookup dynamique en code : on affiche la FilterList avec toutes les occurences
				IEnumerable itemsSource = Filter(lookup, inText, out outText);
				if (itemsSource != null)
				{
					// Only the first element is checked. A non-empty result returns that element
					// and opens the popup unless the manager is already open. An empty or null
					// result closes the list and returns null.
					IEnumerator enumerator = itemsSource.GetEnumerator();
					if (enumerator.MoveNext())
					{
						if (!lookup.Manager.IsOpened)
						{
							ShowSmallList(lookup, itemsSource);
						}

						return enumerator.Current;
					}
					else
					{
						CloseSmallList(lookup);
					}
				}
				else
				{
					CloseSmallList(lookup);
				}

				return null;
			}

			/// <summary>
			/// Left empty, so the lookup helper adds no registration of its own.
			/// </summary>
			protected override void RegisterPugin(IControlWithPlugins control)
			{
			}

			protected override void UnregisterPugin(IControlWithPlugins control)
			{
			}

			protected override bool BeforeManageLabel(Lookup lookup, ManageLabelOptions trigger)
			{
				if (!base.BeforeManageLabel(lookup, trigger))
					return false;

				// While the manager is open, only the first column describes the owner. Otherwise
				// the columns marked as filters do.
				if (lookup.Manager.IsOpened)
					return SetOwnerColumnDescriptionFromFirstColumn(lookup);

				return SetOwnerColumnDescriptions(lookup, column => QueryManager.GetIsFilter(column));
			}

			protected override void AfterManageLabel(Lookup lookup, StringBuilder builder, IList selectedKeys, ManageLabelOptions trigger, int oldErrorCount)
			{
				// Cleared after every pass, so a choice made in the popup applies to one
				// ManageLabel only.
				NewSelectedItem = null;

				base.AfterManageLabel(lookup, builder, selectedKeys, trigger, oldErrorCount);
			}

			protected override QuerySearchParams CreateSearchParam(Lookup lookup, string inText)
			{
				QuerySearchParams queryParam = new QuerySearchParams();
				queryParam.Criteria = inText;
				// While the manager is open the match is always Contains; otherwise the plugin's
				// default operator is used.
				queryParam.Operator =  lookup.Manager.IsOpened ? OperatorType.Contains : Owner.DefaultOperator;
				queryParam.Paths = Owner.GetDefaultPaths();
				queryParam.Orientation = Owner.Orientation;
				queryParam.ShouldInitialize = true;
				return queryParam;
			}

			protected QueryFilterParams CreateFilterParam(Lookup lookup, string inText)
			{
				FilterPlugin filterPlugin = (FilterPlugin)Owner;
				int? countMax = null;
				// A limit is passed to the filter only in ShowOnlyCountMaxValues mode. In the
				// other mode the popup list applies CountMax through NbMaxElements.
				if (filterPlugin.ShowOnlyCountMaxValues)
				{
					countMax = filterPlugin.CountMax;
				}

				QueryFilterParams queryParam = new QueryFilterParams();
				queryParam.Criteria = inText;
				queryParam.Operator = lookup.Manager.IsOpened ? OperatorType.Contains : Owner.DefaultOperator;
				queryParam.Paths = Owner.GetDefaultPaths();
				queryParam.CountMax = countMax;
				return queryParam;
			}

			protected override void ManageLabel(Lookup lookup, StringBuilder builder, IList selectedKeys, ItemResolver itemResolver, ManageLabelOptions trigger)
			{
				// The passed itemResolver is replaced by a resolver that captures this trigger, so
				// every resolution goes through DefaultItemResolverFromText.
				base.ManageLabel(lookup, builder, selectedKeys, (string inText, bool isLastText, out string outText) => DefaultItemResolverFromText(lookup, trigger, inText, isLastText, out outText), trigger);
			}

			/// <summary>
			/// Asks the lookup itself, cast to IFilterResolver, for matching items and the
			/// auto-completed text. Auto-completion is on when the manager is open or the plugin
			/// enables it. The error message flag is copied back to the owner after the call,
			/// because the resolver receives it through options.
			/// </summary>
			public IEnumerable Filter(Lookup lookup, string text, out string autoCompletion)
			{
				QueryFilterParams queryParam = CreateFilterParam(lookup, text);

				QueryFilterOptions options = new QueryFilterOptions();
				options.WithAutoCompletion = lookup.Manager.IsOpened || Owner.AutoCompletion;
				options.WithErrorMessage = true;

				IEnumerable result = ((IFilterResolver)lookup).Filter(queryParam, options, out autoCompletion);

				Owner.WithErrorMessage = options.WithErrorMessage;
				return result;
			}

			private void ShowSmallList(Lookup control, IEnumerable itemsSource)
			{
				// A new list and popup are built when either is missing or when the popup targets
				// another lookup. Otherwise only the items are swapped.
				if (_list == null || (_popup == null || ((object)_popup as LookupPopup).PlacementTarget != control))
				{
					_list = new UIFilterLookupContainer(this, control, itemsSource);
					LookupPopup popup = new LookupPopup(control, _list);
					popup.Closed += LookupPopup_Closed;
					_popup = popup;
				}
				else
				{
					_list.SetItemsSource(itemsSource);
				}

				// HasPopup is set before Show, so the lookup already reports a popup while it
				// opens.
				control.HasPopup = true;
				if (!_popup.IsShow)
				{
					_popup.Show();
				}
			}

            /// <summary>
            /// Marks the lookup as having no popup, closes the popup if it is shown, and empties
            /// the list. With keepUncommitedSelectedKeys, the uncommitted keys are copied before
            /// the items are cleared. Any copied key missing afterwards is added back without
            /// creating duplicates.
            /// </summary>
            internal void CloseSmallList(Lookup control, bool keepUncommitedSelectedKeys = false)
			{
				control.HasPopup = false;
				if (_popup != null && _popup.IsShow)
				{
					_popup.Close();
				}

				if (_list != null)
				{
					List<object> keys = new List<object>();
					if (keepUncommitedSelectedKeys && control.Manager.UncommitedSelectedKeys.Count > 0)
					{
						foreach (object selectedKey in control.Manager.UncommitedSelectedKeys)
						{
							keys.Add(selectedKey);
						}
					}

					_list.SetItemsSource(null);

					if (keepUncommitedSelectedKeys && keys.Count > 0)
					{
						foreach (object key in keys)
						{
							if (!control.Manager.UncommitedSelectedKeys.Contains(key))
							{
								control.Manager.UncommitedSelectedKeys.Add(key);
							}
						}
					}
				}
			}

			internal bool CloseAndCommitLookup()
			{
				// Returns false until ShowSmallList has built a list.
				return _list != null ? _list.CloseAndCommitLookup(true) : false;
			}

			protected override void OnTextPreviewKeyDown(object sender, KeyEventArgs e)
			{
				Lookup lookup = sender as Lookup;
				if (lookup != null && _popup != null && _popup.IsShow)
				{
					switch (e.Key)
					{
						// Escape and F4 close the open list but keep the keys chosen so far. The
						// base handler still runs afterwards.
						case Key.Escape:
						case Key.F4:
							CloseSmallList(lookup, true);
							break;
					}
				}

				base.OnTextPreviewKeyDown(sender, e);
			}

			private void LookupPopup_Closed(object sender, EventArgs e)
			{
				// Fires when the popup closes by other means, so the lookup's popup state is
				// cleared too.
				CloseSmallList((Lookup)((LookupPopup)sender).PlacementTarget);
			}
			#endregion
		}

		/// <summary>
		/// Filters the grid attached to a query control by installing a predicate in the data
		/// context's IFilterPredicateProvider. The predicate is rebuilt on every Execute and
		/// cleared when there are no criteria, paths or resolver.
		/// </summary>
		private class FilterPluginOnQueryControl : QueryPluginOnQueryControl
		{
			private Predicate<Object> _innerPredicate;
			private bool _columnDescriptionsFromGrid;

			#region Constructeurs internes

			internal FilterPluginOnQueryControl(FilterPlugin owner)
				: base(owner)
			{
			}

			#endregion

			protected FilterPlugin Owner
			{
				get { return base.Owner as FilterPlugin; }
			}

			#region Méthodes internes

			protected override void AttachControl(QueryControl control)
			{
				base.AttachControl(control);

				// handledEventsToo is true, so Up and Down still reach control_KeyDown when a
				// child control has already handled them.
				control.AddHandler(UIElement.KeyDownEvent, new RoutedEventHandler(control_KeyDown), true);

				IFilterPredicateProvider predicateProvider = control.DataContext as IFilterPredicateProvider;
				if (predicateProvider != null)
				{
					// The provider receives a wrapper, not the predicate itself. Later changes to
					// InnerPredicate take effect without touching the provider again.
					predicateProvider.InnerFilterPredicate = AttachedDataGridFilterPredicate;
				}

				control.DataContextChanged += control_DataContextChanged;
			}

			protected override void DetachControl(QueryControl control)
			{
				// Unsubscribed first, so clearing the provider below cannot race with a data
				// context change.
				control.DataContextChanged -= control_DataContextChanged;

				IFilterPredicateProvider predicateProvider = control.DataContext as IFilterPredicateProvider;
				if (predicateProvider != null)
				{
					predicateProvider.InnerFilterPredicate = null;
				}

				control.RemoveHandler(UIElement.KeyDownEvent, new RoutedEventHandler(control_KeyDown));

				// Setting null refreshes the filters of the controls still attached, which then
				// show every row.
				InnerPredicate = null;

				base.DetachControl(control);
			}

			void control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
			{
				// The old data context loses the wrapper and the new one gets it, so only the
				// current context filters through this plugin.
				IFilterPredicateProvider oldPredicateProvider = e.OldValue as IFilterPredicateProvider;
				if (oldPredicateProvider != null)
				{
					oldPredicateProvider.InnerFilterPredicate = null;
				}

				IFilterPredicateProvider predicateProvider = e.NewValue as IFilterPredicateProvider;
				if (predicateProvider != null)
				{
					predicateProvider.InnerFilterPredicate = AttachedDataGridFilterPredicate;
				}
			}

			private Predicate<Object> InnerPredicate
			{
				get { return _innerPredicate; }
				set
				{
					// Refreshes only on a real change; assigning the same delegate again does
					// nothing.
					if (_innerPredicate != value)
					{
						_innerPredicate = value;
						RefreshFilter();
					}
				}
			}

			/// <summary>
			/// Each attached control whose DataContext is a predicate provider re-evaluates its
			/// filter.
			/// </summary>
			private void RefreshFilter()
			{
				IFilterPredicateProvider predicateProvider = null;

				foreach (QueryControl control in Controls)
				{
					predicateProvider = control.DataContext as IFilterPredicateProvider;

					if (predicateProvider != null)
					{
						predicateProvider.RefreshFilter();
					}
				}
			}

			/// <summary>
			/// Each attached control whose DataContext is a lookup module stops showing only
			/// selected items, so the new filter sees all rows.
			/// </summary>
			private void ClearShowOnlySelectedItems()
			{
				IUILookupModule manager = null;

				foreach (QueryControl control in Controls)
				{
					manager = control.DataContext as IUILookupModule;

					if (manager != null)
					{
						manager.ShowOnlySelectedItems = false;
					}
				}
			}

			private bool AttachedDataGridFilterPredicate(Object item)
			{
				// With no predicate, every item passes.
				if (InnerPredicate == null)
					return true;

				return InnerPredicate(item);
			}

			/// <summary>
			/// Up and Down move the grid's current item and mark the key handled only when a move
			/// happens. For example, with 3 rows at position 2, Down is left unhandled.
			/// </summary>
			private void control_KeyDown(object sender, RoutedEventArgs e)
			{
				KeyEventArgs args = e as KeyEventArgs;
				QueryControl control = sender as QueryControl;

				if (control.AttachedDataGrid != null)
				{
					System.Windows.Controls.ItemCollection items = control.AttachedDataGrid.Items;

					switch (args.Key)
					{
						case Key.Down:
							// UP & DOWN ==> permet de naviguer dans la liste de résultats
							if (items.CurrentPosition < items.Count - 1)
							{
								items.MoveCurrentToNext();
								e.Handled = true;
							}
							break;

						case Key.Up:
							if (items.CurrentPosition > 0)
							{
								items.MoveCurrentToPrevious();
								e.Handled = true;
							}
							break;

						default:
							break;
					}
				}
			}

			protected override void Execute(QueryControl control, QueryControlExecuteEventArgs e)
			{
				// Without an attached grid there is nothing to filter, and the current predicate
				// is kept.
				if (control.AttachedDataGrid == null)
					return;

				// Si le filtre sur prédicat est null : plus de filtre
				if (Owner.Resolver == null)
				{
					InnerPredicate = null;
					return;
				}

				// Traitement du ou des chemins
				string[] currentPaths = GetCurrentPaths(control);
				// Si la liste des chemins est null ou vide ou si le filtre sur prédicat est null : plus de filtre
				if (currentPaths == null || currentPaths.Length == 0 || String.IsNullOrEmpty(control.Criteria))
				{
					InnerPredicate = null;
					return;
				}

				// Ici on a un filtre sur prédicat et des chemins
				QueryFilterParams searchParam = new QueryFilterParams()
				{
					Criteria = control.Criteria,
					Operator = control.Operator,
					// En filtre de listing on a le droit à plusieurs chemins
					Paths = currentPaths,
					CountMax = Owner.CountMax
				};

				// Selection and the show-only-selected mode are cleared before the new predicate,
				// whose setter triggers the refresh.
				ClearSelection();

				ClearShowOnlySelectedItems();

				// Filtre sur prédicat
				InnerPredicate = QueryHelper.Filter(searchParam);

				// With auto-completion and Contains, the completed text is the match value of the
				// first row.
				if (e.WithAutoCompletion && control.Operator == OperatorType.Contains)
				{
					if (control.AttachedDataGrid.Items != null && control.AttachedDataGrid.Items.Count > 0)
					{
						e.CompletedValue = System.Convert.ToString(QueryHelper.GetQueryMatchValue(control.AttachedDataGrid.Items[0], searchParam), CultureInfo.CurrentCulture);
					}
				}
			}

			protected internal override void AttachDataGrid(DataGrid grid)
			{
				// Column descriptions are built from the grid only when none exist. They come from
				// the columns marked as filters, ordered by index, and are flagged so
				// DetachDataGrid can remove them.
				if (Owner.ColumnDescriptions.Count == 0)
				{
					IEnumerable<QueryColumnDescription> descriptions = null;
					descriptions = from column in grid.Columns
								   where QueryManager.GetIsFilter(column)
								   select new QueryColumnDescription()
								   {
									   Index = QueryManager.GetIndex(column),
									   IsDefault = QueryManager.GetIsDefault(column),
									   Label = System.Convert.ToString(column.Header, CultureInfo.CurrentCulture),
									   Binding = QueryColumnDescriptionHelper.GetBindingOfColumn(column),
									   CanUserChoose = QueryManager.GetCanUserChoose(column)
								   };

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

				// Only descriptions built from the grid are reset; descriptions set elsewhere are
				// left untouched.
				if (_columnDescriptionsFromGrid)
				{
					Owner.SetColumnDescriptions(null);
					_columnDescriptionsFromGrid = false;
				}
			}

			/// <summary>
			/// Left empty, so the query control helper adds no registration of its own.
			/// </summary>
			protected override void RegisterPugin(IControlWithPlugins control)
			{
			}

			protected override void UnregisterPugin(IControlWithPlugins control)
			{
			}

			#endregion
		}
		#endregion
	}
}
