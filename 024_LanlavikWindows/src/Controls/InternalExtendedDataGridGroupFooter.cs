/*
 * Builds the footer area shown under one group expander of the grid, following the same steps as
 * the expander section but writing to FooterContentPresenter. Construction copies each summary
 * line of the group footer description into an InternalExtendedDataGridInformationRow carrying the
 * group's data context, then syncs Visibility from the description. ReinitializeSection, once
 * DataGridOwner and ExpanderOwner are set, rebuilds a vertical StackPanel of line controls and
 * makes it the footer presenter's content. NotifySummaryLineAdded and NotifySummaryLineRemoving
 * are overridden to do nothing.
 */
using System;
using System.Windows.Controls;
using Microsoft.Windows.Controls;
using Visibility = System.Windows.Visibility;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Description and SummaryLines point at the shared footer description, while
	/// VisualSummaryLines points at the base collection of per-group copies.
	/// </summary>
	sealed internal class InternalExtendedDataGridGroupFooter : ExtendedDataGridInformationSectionDescription
	{
		#region Fields

		/// <summary>
		/// Created on the first ReinitializeSection and cleared on later ones.
		/// </summary>
		StackPanel _internalStackPanel;
		/// <summary>
		/// Expander whose FooterContentPresenter shows the panel; it is required before
		/// ReinitializeSection.
		/// </summary>
		ExtendedDataGridExpander _expanderOwner;
		ExtendedDataGridGroupFooterDescription _description;

		#endregion
		#region Constructors

		public InternalExtendedDataGridGroupFooter(ExtendedDataGridGroupFooterDescription parentDescription) : this(parentDescription, null) { }

		internal InternalExtendedDataGridGroupFooter(ExtendedDataGridGroupFooterDescription parentDescription, object dataContext)
		{
			if(parentDescription == null) throw new ArgumentNullException("parentDescription");
			_description = parentDescription;
			// Set before cloning, because every copy is built with this data context.
			DataContext = dataContext;
			CloneSummaryLines();
			SyncProperties();
		}

		#endregion

		private void CloneSummaryLines()
		{
			foreach(var sl in Description.SummaryLines)
			{
				// Each copy keeps the template line together with this group's data context.
				var copy = new InternalExtendedDataGridInformationRow(sl, DataContext);
				VisualSummaryLines.Add(copy);
			}
		}

		#region Properties

		public new ExtendedDataGridGroupFooterDescription Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Template lines of the description; SetVisibility checks their count, not the count of
		/// the copies.
		/// </summary>
		public new ExtendedDataGridInformationRowCollection SummaryLines
		{
			get { return Description.SummaryLines; }
		}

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
			// The footer presenter is dereferenced later, so a missing one fails early with
			// InvalidOperationException.
			if(DataGridOwner == null) throw new InvalidOperationException("this.DataGridOwner = null");
			if(ExpanderOwner == null) throw new InvalidOperationException("this.ExpanderOwner = null");
			if(ExpanderOwner.FooterContentPresenter == null) throw new InvalidOperationException("this.DataGridOwner.InternalFooterContentPresenter = null");
			// A false result from the base leaves the previous content in place.
			if(!base.ReinitializeSection()) return false;
			if(_internalStackPanel == null)
			{
				_internalStackPanel = new StackPanel();
				_internalStackPanel.Orientation = Orientation.Vertical;
			}
			else
			{
				_internalStackPanel.Children.Clear();
			}
			foreach(var sl in VisualSummaryLines)
			{
				// Unlike the expander section, footer line controls get no alignment or offset
				// binding.
				var eg = sl.CreateSummaryLineControl();
				_internalStackPanel.Children.Add(eg);
			}
			// Replaces the presenter's content with the rebuilt panel.
			ExpanderOwner.FooterContentPresenter.Content = _internalStackPanel;
			SetVisibility(Visibility);
			// This class sets IsInitialized only after content and visibility are applied.
			IsInitialized = true;
			return true;
		}

		/// <summary>
		/// Sets the visibility.
		/// </summary>
		/// <param name="visibility">The visibility.</param>
		protected override void SetVisibility(Visibility visibility)
		{
			// An empty description leaves the footer presenter's visibility untouched.
			if(this.SummaryLines.Count > 0)
			{
				ExpanderOwner.FooterContentPresenter.Visibility = visibility;
			}
		}

		/// <summary>
		/// Notifies the summary line removed.
		/// </summary>
		/// <param name="summaryLine">The summary line.</param>
		protected internal override void NotifySummaryLineRemoving(ExtendedDataGridInformationRow summaryLine)
		{
		}

		/// <summary>
		/// Notifies the summary line added.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="summaryLine">The summary line.</param>
		protected internal override void NotifySummaryLineAdded(int index, ExtendedDataGridInformationRow summaryLine)
		{

		}


		/// <summary>
		/// Backup Visibility when expander is loaded.
		/// </summary>
		private void SyncProperties()
		{
			ExtendedDataGridUtils.SyncDependencyObjectProperty(Description, this, ExtendedDataGridInformationSectionDescription.VisibilityProperty);
		}

		/// <summary>
		/// No footer-specific cleanup; only the base logic runs.
		/// </summary>
		protected internal override void Detach()
		{
			base.Detach();
		}


		#endregion		
	}
}
