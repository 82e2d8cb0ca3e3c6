using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Themes;
using System.Windows.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Rights;
using IW = Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Controls
{
	/// <summary>
	/// RepositoryColumn class
	/// </summary>
	public class RepositoryColumn : ExtendedDataGridLookupColumn
	{
		#region Declarations

		private int _index;
		private FrameworkElement _currentLookup;

		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the RepositoryColumn Class.
		/// </summary>
		public RepositoryColumn(int index)
			: base()
		{
			this._index = index;

			// Each column reads the entry of RepositoryConceptLinks.Links at its own index; for
			// index 2 the id path is "RepositoryConceptLinks.Links[2].Key", so the column order
			// must match the order of the links.
			DataLink dataLink = new DataLink(string.Format(CultureInfo.InvariantCulture, "RepositoryConceptLinks.Links[{0}].Key", this._index.ToString(CultureInfo.InvariantCulture)));
			this.SetDataLink(dataLink, LookupColumnPropertyBinding.Id);
		}
		#endregion


		#region Overrides

		/// <summary>
		/// Generates the element.
		/// </summary>
		/// <param name="cell">The cell from which the element is extracted.</param>
		/// <param name="dataItem">The dataItem of the row.</param>
		/// <returns>The generated element.</returns>
		protected override FrameworkElement GenerateElement(System.Windows.Controls.DataGridCell cell, object dataItem)
		{
			FrameworkElement elem = base.GenerateElement(cell, dataItem);
			// Only text-block display elements get the lock styling; any other element is returned
			// as generated.
			if (elem is IW.Controls.ExtendedTextBlock)
			{
				// The new style is based on the element's current style so the lock trigger adds
				// to it rather than replacing it.
				Style style = new Style(typeof(IW.Controls.ExtendedTextBlock), elem.Style);

				DataTrigger trigger = new DataTrigger();
				// Locked links are shown bold and italic.
				trigger.Value = true;
				trigger.Binding = new Binding(string.Format(CultureInfo.InvariantCulture, "RepositoryConceptLinks.Links[{0}].IsLocked", this._index.ToString(CultureInfo.InvariantCulture)));
				trigger.Setters.Add(new Setter(TextBlock.FontStyleProperty, FontStyles.Italic));
				trigger.Setters.Add(new Setter(TextBlock.FontWeightProperty, FontWeights.Bold));
				style.Triggers.Add(trigger);

				elem.SetValue(FrameworkElement.StyleProperty, style);
			}

			return elem;
		}

		/// <summary>
		/// Generates the editing element.
		/// </summary>
		/// <param name="cell">The cell from which the element is extracted.</param>
		/// <param name="dataItem">The dataItem of the row.</param>
		/// <returns>The generated editing element.</returns>
		protected override FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
		{
			// A lookup still held by a previous dock panel is taken out first, since an element
			// can have only one visual parent and the base may hand back the same instance.
			if (this._currentLookup != null && this._currentLookup.Parent != null && this._currentLookup.Parent is DockPanel)
			{
				((DockPanel)this._currentLookup.Parent).Children.Remove(this._currentLookup);
			}

			this._currentLookup = base.GenerateEditingElement(cell, dataItem);
			if (this._currentLookup == null)
				return null;

			// A read-only cell gets the bare lookup with no lock checkbox.
			if (ExtendedDataGridHelper.GetIsCellReadOnly(cell))
			{
				return this._currentLookup;
			}

			//Checkbox for lock
			ExtendedCheckBox checkBox = new ExtendedCheckBox();
			checkBox.Style = ThemeHelper.FindResource("RepositoryColumnCheckbox") as Style;

			DataLink bindingLink = new DataLink(string.Format(CultureInfo.InvariantCulture, "RepositoryConceptLinks.Links[{0}].IsLocked", this._index.ToString(CultureInfo.InvariantCulture)));
			DataLinkOperations.SetBinding(checkBox, ToggleButton.IsCheckedProperty, bindingLink);

			// The checkbox is enabled only once the link has a key; with no match there is nothing
			// to lock.
			DataLink link = new DataLink()
			{
				Path = new PropertyPath(string.Format(CultureInfo.InvariantCulture, "RepositoryConceptLinks.Links[{0}].Key", this._index.ToString(CultureInfo.InvariantCulture))),
				Converter = new RepositoryConceptEntityKeyToBoolConverter()
			};
			DataLinkOperations.SetBinding(checkBox, FrameworkElement.IsEnabledProperty, link);

			DockPanel dockPanel = new DockPanel();
			// The checkbox is added first and docked right so the lookup, added last, fills the
			// remaining width.
			DockPanel.SetDock(checkBox, Dock.Right);
			dockPanel.Children.Add(checkBox);
			// The lookup must stay the second child; PrepareCellForEdit finds it at index 1.
			dockPanel.Children.Add(this._currentLookup);

			return dockPanel;
		}

		/// <summary>
		/// Generates the RepositoryColumn in the dataGrid
		/// </summary>
		/// <param name="dataGrid">The dataGrid in which we add columns.</param>
		/// <param name="repositories">List of repository.</param>
		/// <param name="lookupKind">The lookup associated to repositories</param>
		public static void GenerateRepositoryColumns(ExtendedDataGrid dataGrid, List<Repository> repositories, string lookupKind)
		{
			RepositoryColumn.GenerateRepositoryColumns(dataGrid, repositories, lookupKind, string.Empty);
		}

		/// <summary>
		/// Generates the RepositoryColumn in the dataGrid.
		/// </summary>
		/// <param name="dataGrid">The dataGrid in which we add columns.</param>
		/// <param name="repositories">List of repository.</param>
		/// <param name="lookupKind">The lookup associated to repositories</param>
		/// <param name="booleanToReadWriteRightTypePropertyPath">Boolean to readwrite right type property patht.</param>
		public static void GenerateRepositoryColumns(ExtendedDataGrid dataGrid, List<Repository> repositories, string lookupKind, string booleanToReadWriteRightTypePropertyPath)
		{
			if (dataGrid == null)
			{
				throw new ArgumentNullException("dataGrid");
			}

			if (repositories == null)
			{
				throw new ArgumentNullException("repositories");
			}

			// Without a property path no right-type binding is set and the columns keep their
			// normal rights.
			DataLink redWriteRightTypeLink = null;
			if (!string.IsNullOrEmpty(booleanToReadWriteRightTypePropertyPath))
			{
				redWriteRightTypeLink = new DataLink()
				{
					Path = new PropertyPath(booleanToReadWriteRightTypePropertyPath),
					Converter = new BooleanToReadWriteRightTypeConverter()
				};
			}

			// An empty list adds neither columns nor the column group.
			if (repositories.Count > 0)
			{
				ExtendedDataGridColumnGroup group = new ExtendedDataGridColumnGroup();
				group.Header = ApplicationResources.Instance.GetString("//Core.Common.Messages.Matching");
				group.ColumnNames = string.Empty;

				for (int i = 0; i < repositories.Count; i++)
				{
					RepositoryColumn repositoryColumn = new RepositoryColumn(i);
					repositoryColumn.Header = ApplicationResources.Instance.GetString("//Core.Common.Messages.RepositoryHeader", repositories[i].Name);
					// Column names use the repository id in "N" format, 32 hex digits without
					// hyphens, so names are unique per repository.
					repositoryColumn.Name = "Repository_" + repositories[i].Id.ToString("N");
					// ColumnNames collects the names separated by ", ", for example
					// "Repository_a…, Repository_b…".
					group.ColumnNames += (group.ColumnNames.Length == 0 ? string.Empty : ", ") + repositoryColumn.Name;
					repositoryColumn.Width = 150.0;
					repositoryColumn.Kind = Lanlavik.Windows.Lookups.LookupKinds.LookupKindsManager.GetKind(lookupKind);
					repositoryColumn.IsRequired = true;
					if (redWriteRightTypeLink != null)
					{
						DataLinkOperations.SetBinding(repositoryColumn, ExtendedDataGridHelper.CellOverrideRightTypeProperty, redWriteRightTypeLink);
					}

					dataGrid.Columns.Add(repositoryColumn);
				}
				// Display order is reset to the collection order so the new columns come after the
				// existing ones.
				for (int i = 0; i < dataGrid.Columns.Count; i++)
				{
					dataGrid.Columns[i].DisplayIndex = i;
				}

				dataGrid.ColumnGroups.Add(group);
			}

			
		}

		/// <summary>
		/// Loads a cell into edit mode.
		/// </summary>
		/// <param name="editingElement">The element to which the cell's Content is bound to in editing mode.</param>
		/// <param name="editingEventArgs">The event data of the event that moved the cell to editing mode.</param>
		/// <returns>The new editing UIElement.</returns>
		protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
		{
			DockPanel dp = editingElement as DockPanel;
			if (dp != null)
			{
				// Index 1 is the lookup placed by GenerateEditingElement; focusing it lets typing
				// go straight into the lookup rather than the checkbox.
				Lookup l = dp.Children[1] as Lookup;
				if (l != null)
				{
					l.Focus();
				}
			}
			return base.PrepareCellForEdit(editingElement, editingEventArgs);
		}
		#endregion
	}

	/// <summary>
	/// RepositoryConceptEntityKeyToBoolConverter class
	/// </summary>
	public class RepositoryConceptEntityKeyToBoolConverter : System.Windows.Data.IValueConverter
	{
		#region Members of IValueConverter

		/// <summary>
		/// Convert value according to converter type
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="targetType">type</param>
		/// <param name="parameter">parameter</param>
		/// <param name="culture">culture</param>
		/// <returns>True if the value is not null, else false.</returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Any non-null key counts as a match and enables the lock checkbox.
			return value != null;
		}

		/// <summary>
		/// ConvertBack method
		/// </summary>
		/// <param name="value">value</param>
		/// <param name="targetType">type</param>
		/// <param name="parameter">parameter</param>
		/// <param name="culture">culture</param>
		/// <returns>Never returns; the conversion back is not supported.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The enabled state is one-way only, so converting back is not supported.
			throw new NotSupportedException();
		}


		#endregion
	}
}
