/*
 * Filters a column by a checklist of distinct values. SetDataList builds the checklist from raw
 * entries: it removes duplicates, expands list-valued cells, keeps earlier ticks and sorts by
 * label. While the popup is open, typing search text ticks matching entries and unticks the
 * others. OnShow records the ticks, and OnClose resets, restores or keeps them depending on how
 * the popup closed. GetFilterPredicate turns the ticked values into a row predicate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data.Expressions;
using Lanlavik.Windows.Input.Primitives;

namespace Lanlavik.Windows.Controls
{
	public class ListFilterParam : FilterParamBase
	{
		public ListFilterParam()
		{
			DataListCollectionView.Filter = new Predicate<object>(SearchFilter);
		}

		public static readonly DependencyProperty SearchTextProperty =
			DependencyProperty.Register("SearchText",
										typeof(string),
										typeof(ListFilterParam),
										new PropertyMetadata("", OnSearchTextPropertyChanged));

		public string SearchText
		{
			get { return (string)GetValue(SearchTextProperty); }
			set { SetValue(SearchTextProperty, value); }
		}

		private static void OnSearchTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var listFilter = (ListFilterParam)d;
			listFilter.DataListCollectionView.Refresh();
		}

		/// <summary>
		/// Has a side effect: it writes IsSelected, so searching for "ab" ticks "Tab" and unticks
		/// "Xyz". The match ignores case. An empty search shows every item, and while the popup is
		/// open it also re-ticks them all.
		/// </summary>
		private bool SearchFilter(object item)
		{
			if (item == null) return false;

			var element = item as FilterParamElement;
			if (element == null) return false;

			if (string.IsNullOrEmpty(SearchText))
			{
				// déjà ouvert puis fermé, soit la valeur non selectionnée doit redevenir true dans l'affichage lors de la recherche
				if (_isOpen)
				{
					element.IsSelected = true;
				}
				return true;
			}

			element.IsSelected = element.VisualValue.ToUpperInvariant().Contains(SearchText.ToUpperInvariant());

			return element.IsSelected;
		}

		/// <summary>
		/// The search is cleared before _isOpen is set, so clearing it here does not re-tick
		/// everything. The snapshot is taken after that.
		/// </summary>
		internal override void OnShow()
		{
			base.OnShow();
			SearchText = "";
			_isOpen = true;

			SaveSelectionState();
		}

		/// <summary>
		/// Tells SearchFilter whether an empty search should reset the ticks; only OnShow and
		/// OnClose change it.
		/// </summary>
		private bool _isOpen;

		/// <summary>
		/// No resets every tick to selected, None restores the snapshot taken at OnShow, and any
		/// other result keeps the current ticks. The search is cleared after _isOpen is false, so
		/// clearing it leaves the ticks unchanged.
		/// </summary>
		internal override void OnClose(Lanlavik.Windows.DialogResult dialogResult)
		{
			base.OnClose(dialogResult);
			_isOpen = false;

			switch (dialogResult)
			{
				//Annuler
				case Lanlavik.Windows.DialogResult.No:
					ResetSelectionState();
					break;

				//Fermer
				case Lanlavik.Windows.DialogResult.None:
					RestoreSelectionState();
					break;

				//Valider
				default:
					break;
			}

			SearchText = "";
		}

		/// <summary>
		/// Maps element Id to IsSelected as it was when the popup opened; it is filled by
		/// SaveSelectionState.
		/// </summary>
		private System.Collections.Generic.Dictionary<Guid, bool> _selectionStateDictionary = new System.Collections.Generic.Dictionary<Guid, bool>();

		private void SaveSelectionState()
		{
			_selectionStateDictionary.Clear();
			foreach (FilterParamElement item in DataList)
			{
				_selectionStateDictionary.Add(item.Id, item.IsSelected);
			}
		}

		private void RestoreSelectionState()
		{
			foreach (FilterParamElement item in DataList)
			{
				if (_selectionStateDictionary.ContainsKey(item.Id))
				{
					item.IsSelected = _selectionStateDictionary[item.Id];
				}
			}
		}

		private void ResetSelectionState()
		{
			foreach (FilterParamElement item in DataList)
			{
				item.IsSelected = true;
			}
		}

		/// <summary>
		/// Stands in for null as a dictionary key, since Dictionary does not accept null keys.
		/// </summary>
		private readonly object _nullKey = new object();

		/// <summary>
		/// A null list just empties the checklist. Otherwise the old ticks, keyed by OriginalValue,
		/// are carried over to entries with the same value.
		/// </summary>
		public override void SetDataList(System.Collections.Generic.IList<FilterParamElement> dataList)
		{
			if (dataList == null)
			{
				DataList.Clear();
				return;
			}

			bool selected = true;
			Dictionary<object, bool> previousConfigDictionary = new Dictionary<object, bool>();
			// Values that did not appear before start selected, unless the parent filter is active
			// and some old value was unticked. For example, if "A" was unticked, a new value "C"
			// starts unticked, so the active filter still excludes it.
			if (DataList.Any())
			{
				previousConfigDictionary = GetCurrentFilterPreviousConfig();
				selected = Parent == null || !Parent.IsActive || !previousConfigDictionary.ContainsValue(false);
				DataList.Clear();
			}

			// Construction de la liste sans doublons
			HashSet<FilterParamElement> elementHashSet = new HashSet<FilterParamElement>();
			// Distinct doit appuyer sur l'operator Equals() de FilterParamElement pour supprimer les doublons.
			var distinctDataList = dataList.Distinct().ToList();
			for (int i = 0; i < distinctDataList.Count; i++)
			{
				FilterParamElement item = distinctDataList[i];
				// A list-valued cell is split into one entry per item. Each item is paired with
				// the label at the same index in the semicolon-separated VisualValue, so [1,2]
				// with "One; Two" gives "One" and "Two". This requires at least as many labels as
				// items. An empty label gives a single null entry instead.
				if (item.OriginalValue is IList)
				{
					if (string.IsNullOrEmpty(item.VisualValue))
					{
						var isSelected = previousConfigDictionary.ContainsKey(_nullKey) ? previousConfigDictionary[_nullKey] : true;
						var toAdd = new FilterParamElement() { IsSelected = isSelected, OriginalValue = null, VisualValue = "" };
						elementHashSet.Add(toAdd);
					}
					else
					{
						string[] visualSplitArray = item.VisualValue.Split(';');
						for (int j = 0; j < ((IList)item.OriginalValue).Count; j++)
						{
							object key = ((IList)item.OriginalValue)[j] ?? _nullKey;
							var isSelected = previousConfigDictionary.ContainsKey(key) ? previousConfigDictionary[key] : true;
							var toAdd = new FilterParamElement()
							{ IsSelected = isSelected, OriginalValue = ((IList)item.OriginalValue)[j], VisualValue = visualSplitArray[j].Trim() };
							elementHashSet.Add(toAdd);
						}
					}
				}
				else
				{
					object key = item.OriginalValue ?? _nullKey;
					if (previousConfigDictionary.ContainsKey(key))
					{
						item.IsSelected = previousConfigDictionary[key];
					}
					else
					{
						item.IsSelected = selected;
					}
					elementHashSet.Add(item);
				}
			}
			// The HashSet removes duplicates again after expansion, using
			// FilterParamElement.Equals; the result is ordered by label.
			foreach (FilterParamElement item in elementHashSet.OrderBy(item => item.VisualValue))
			{
				DataList.Add(item);
			}
			RaisePropertyChanged("DataList");
		}

		/// <summary>
		/// Procure un dictionnaire de clé originale, et valeur IsSelected, pour restore l'état actuel du filtre dans le nouveau
		/// </summary>
		/// <returns></returns>
		private Dictionary<object, bool> GetCurrentFilterPreviousConfig()
		{
			Dictionary<object, bool> returnValue = new Dictionary<object, bool>();
			foreach (FilterParamElement item in DataList)
			{
				if (item.OriginalValue == null)
				{
					returnValue.Add(_nullKey, item.IsSelected);
				}
				else
				{
					returnValue.Add(item.OriginalValue, item.IsSelected);
				}
			}
			return returnValue;
		}

		/// <summary>
		/// The ticked values are copied when this method runs, so later tick changes need a new
		/// predicate. For each row the Path value is read: a single value passes if it is ticked,
		/// and a list passes if any of its items is ticked.
		/// </summary>
		internal override Predicate<object> GetFilterPredicate()
		{
			var selectedOriginalValuesByUser = new HashSet<object>(DataList.Where(item => item.IsSelected).Select(obj => obj.OriginalValue));
			var propExp = Lanlavik.Data.Expressions.Expression.Property(Path);

			var predicate = new Predicate<object>((item) =>
			{
				var column = ExpressionManager.Execute(propExp, item);
				var list = column as IList;
				if (list == null)
				{
					return (selectedOriginalValuesByUser.Contains(column));
				}

				foreach (var term in list)
				{
					if (selectedOriginalValuesByUser.Contains(term))
					{
						return true;
					}
				}
				// An empty list counts as "no value", so it passes when null or the empty string
				// is ticked.
				if (list.Count == 0 && (selectedOriginalValuesByUser.Contains(null) || selectedOriginalValuesByUser.Contains(String.Empty)))
				{
					return true;
				}
				return false;
			});
			return predicate;
		}

		#region SelectAll Property

		internal static readonly DependencyProperty SelectAllProperty =
			DependencyProperty.Register("SelectAll",
										typeof(bool?),
										typeof(ListFilterParam),
										new PropertyMetadata(true, OnSelectAllPropertyChanged));

		internal bool? SelectAll
		{
			get { return (bool?)GetValue(SelectAllProperty); }
			set { SetValue(SelectAllProperty, value); }
		}

		/// <summary>
		/// True or false is applied to every entry; null, the indeterminate state, leaves each tick
		/// as it is.
		/// </summary>
		private static void OnSelectAllPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var self = (ListFilterParam)d;
			var selectAllValue = (bool?)e.NewValue;
			if (selectAllValue != null)
			{
				foreach (var item in self.DataList)
				{
					item.IsSelected = selectAllValue.Value;
				}
			}
		}

		#endregion
	}
}
