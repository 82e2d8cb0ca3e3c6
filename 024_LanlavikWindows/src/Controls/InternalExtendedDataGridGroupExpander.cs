/*
 * Builds the summary-line area shown inside one group expander of the grid. On construction it
 * wraps each summary line of the group header description in an
 * InternalExtendedDataGridInformationRow that carries the group's data context. It then syncs
 * Visibility from the description. ReinitializeSection needs DataGridOwner and ExpanderOwner set
 * first; it turns each wrapped line into a control and binds that control's first-column offset to
 * the parent grid and expander. The controls go into a vertical StackPanel, which becomes the
 * expander's content. Description and SummaryLines hide the base members and point at the shared
 * description, while VisualSummaryLines exposes the base collection of per-group copies.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Windows.Controls;
using Visibility = System.Windows.Visibility;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// This class is used to create summary lines of a specific expander.
    /// </summary>
    sealed internal class InternalExtendedDataGridGroupExpander : ExtendedDataGridInformationSectionDescription
    {
		#region Fields

		/// <summary>
		/// Reused across reinitializations; its children are rebuilt each time.
		/// </summary>
		StackPanel _internalStackPanel;
		ExtendedDataGridGroupHeaderDescription _description;
		/// <summary>
		/// Expander whose ExpanderContentPresenter receives the panel; it must be assigned before
		/// ReinitializeSection runs.
		/// </summary>
		ExtendedDataGridExpander _expanderOwner;

		#endregion
		#region Constructors

		public InternalExtendedDataGridGroupExpander(ExtendedDataGridGroupHeaderDescription parentDescription) : this(parentDescription, null) { }

		internal InternalExtendedDataGridGroupExpander(ExtendedDataGridGroupHeaderDescription parentDescription, object dataContext)
		{
			if(parentDescription == null) throw new ArgumentNullException("parentDescription");
			_description = parentDescription;
			// DataContext must be set before CloneSummaryLines, because each copy is created with
			// it.
			DataContext = dataContext;
			CloneSummaryLines();
			SyncProperties();
		}

		#endregion

		private void CloneSummaryLines()
		{
			foreach(var sl in Description.SummaryLines)
			{
				// Each copy takes the description's line as its template plus this group's data
				// context, so one description can back many expanders with different data.
				var copy = new InternalExtendedDataGridInformationRow(sl, DataContext);
				VisualSummaryLines.Add(copy);
			}
		}

		#region Properties

		public new ExtendedDataGridGroupHeaderDescription Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Returns the description's template lines, not the per-group copies; SetVisibility tests
		/// this collection.
		/// </summary>
		public new ExtendedDataGridInformationRowCollection SummaryLines
		{
			get { return Description.SummaryLines; }
		}

		/// <summary>
		/// Base collection holding the copies made in CloneSummaryLines; these are the rows turned
		/// into controls.
		/// </summary>
		public ExtendedDataGridInformationRowCollection VisualSummaryLines
		{
			get { return base.SummaryLines; }
		}

		internal ExtendedDataGridExpander ExpanderOwner
		{
			get
			{
				return _expanderOwner;
			}
			set
			{
				if(_expanderOwner != value)
				{
					_expanderOwner = value;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reinitializes the summary lines.
		/// </summary>
		protected override bool ReinitializeSection()
		{
			// All three references are dereferenced below, so a missing one fails here with
			// InvalidOperationException instead of partway through the build.
			if(DataGridOwner == null) throw new InvalidOperationException("this.DataGridOwner = null");
			if(ExpanderOwner == null) throw new InvalidOperationException("this.ExpanderOwner = null");
			if(ExpanderOwner.ExpanderContentPresenter == null) throw new InvalidOperationException("this.DataGridOwner.InternalExpanderContentPresenter = null");
			// If the base returns false, nothing is rebuilt and the presenter keeps its previous
			// content.
			if(!base.ReinitializeSection()) return false;
			if(_internalStackPanel == null)
			{
				_internalStackPanel = new StackPanel { Orientation = Orientation.Vertical };
			}
			else
			{
				_internalStackPanel.Children.Clear();
			}
			foreach(var sl in VisualSummaryLines)
			{
				var eg = sl.CreateSummaryLineControl();
				eg.HorizontalAlignment = HorizontalAlignment.Left;

				#region Bindings
				// The MultiBinding hands its six values to the converter in the order they are
				// added: panel offset, selection mode, headers visibility, group description
				// count, expander level and row header width. Reordering the Add calls changes
				// what the converter receives.
				var mb = new MultiBinding
				{
					Converter = new DataGridExpanderExpanderRowHeaderFirstColumnDeltaConverter(),
					ConverterParameter = 4d
				};
				// informations about current datagrid
				var binCurrentDataGrid = new Binding
				{
					Source = _expanderOwner.ParentDataGrid,
					Path = new PropertyPath(Microsoft.Windows.Controls.DataGrid.CellsPanelHorizontalOffsetProperty)
				};
				mb.Bindings.Add(binCurrentDataGrid);

				var binSelectionMode = new Binding
				{
					Source = _expanderOwner.ParentDataGrid,
					Path = new PropertyPath(Microsoft.Windows.Controls.DataGrid.SelectionModeProperty)
				};
				mb.Bindings.Add(binSelectionMode);

				var binHeadersVisibility = new Binding
				{
					Source = _expanderOwner.ParentDataGrid,
					Path = new PropertyPath(Microsoft.Windows.Controls.DataGrid.HeadersVisibilityProperty)
				};
				mb.Bindings.Add(binHeadersVisibility);

				var binGroupDescriptionLength = new Binding
				{
					Source = _expanderOwner.ParentDataGrid,
					Path = new PropertyPath(ExtendedDataGrid.GroupDescriptionsCountProperty)
				};
				mb.Bindings.Add(binGroupDescriptionLength);

				// Level comes from the expander rather than the grid, so the value can differ
				// between nested expanders of the same grid.
				var binLevel = new Binding
				{
					Source = _expanderOwner, // bind to level of parent expander
					Path = new PropertyPath(ExtendedDataGridExpander.LevelProperty)
				};
				mb.Bindings.Add(binLevel);

				// informations about master datagrid
				var binMasterDataGrid = new Binding
				{
					Source = _expanderOwner.ParentDataGrid,
					Path = new PropertyPath(Microsoft.Windows.Controls.DataGrid.RowHeaderWidthProperty)
				};
				mb.Bindings.Add(binMasterDataGrid);


				// The converted result lands on MasterDataGridFirstColumnDeltaProperty of the line
				// control.
				BindingOperations.SetBinding(eg, ExtendedDataGrid.MasterDataGridFirstColumnDeltaProperty, mb);
				#endregion
				_internalStackPanel.Children.Add(eg);
			}
			// Replaces whatever the presenter showed before with the rebuilt panel.
			ExpanderOwner.ExpanderContentPresenter.Content = _internalStackPanel;
			// Applied after the content is set, so the presenter reflects the section's current
			// Visibility.
			SetVisibility(Visibility);
			IsInitialized = true;
			return true;
		}

		/// <summary>
		/// Sets the visibility.
		/// </summary>
		/// <param name="visibility">The visibility.</param>
		protected override void SetVisibility(Visibility visibility)
		{
			// When the description has no lines, the presenter's visibility is left unchanged.
			if(SummaryLines.Any())
			{
				ExpanderOwner.ExpanderContentPresenter.Visibility = visibility;
			}
		}

		/// <summary>
		/// Backup Visibility when expander is loaded.
		/// </summary>
		private void SyncProperties()
		{
			ExtendedDataGridUtils.SyncDependencyObjectProperty(Description, this, ExtendedDataGridInformationSectionDescription.VisibilityProperty);
		}


		/// <summary>
		/// Adds no cleanup of its own; the panel and expander references are kept.
		/// </summary>
		protected internal override void Detach()
		{
			base.Detach();
		}


		#endregion
	}
}
