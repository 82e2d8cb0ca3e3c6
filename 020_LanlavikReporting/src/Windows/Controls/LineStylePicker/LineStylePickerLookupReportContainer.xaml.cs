using Lanlavik.Windows.Controls;
using Lanlavik.Reporting.Windows.Controls;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;

namespace Lanlavik.Reporting.Windows.Controls.LineStylePicker
{
	/// <summary>
	/// LookupControl for LineStyle
	/// </summary>
	public partial class LineStylePickerLookupReportContainer : UILookupContainer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LineStylePickerLookupReportContainer()
		{
			InitializeComponent();
		}

		#region Overrides
		/// <summary>
		/// Defined mode
		/// </summary>
		protected internal override LookupUIMode Mode
		{
			get { return LookupUIMode.SelectMultiple; }
		}

		/// <summary>
		/// Module
		/// </summary>
		public LineStylePickerLookupReportModule Module
		{
			// Null when DataContext is not this module type.
			get { return DataContext as LineStylePickerLookupReportModule; }
		}

        private void ListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Any change that only removes items returns here, so those items keep IsSelected true
            // and nothing is committed.
            if (e.AddedItems.Count == 0 && e.RemovedItems.Count > 0)
            {
                // Si on click dans le vide, il n'y a pas d'elements ajoutes et 1 ou plusieurs elements supprimes
                // Voir bug service center #9230
                return;
            }

            // Items must be EnumView of LineStyle; the typed foreach throws InvalidCastException
            // on any other item.
            foreach (EnumView<Lanlavik.Reporting.Data.ReportDescription.Graphic.LineStyle> item in e.AddedItems)
            {
                item.IsSelected = true;
            }
            foreach (EnumView<Lanlavik.Reporting.Data.ReportDescription.Graphic.LineStyle> item in e.RemovedItems)
            {
                item.IsSelected = false;
            }
            // Runs after both loops so the commit sees every flag already updated.
            CommitSelectionCommand.Execute(this);
        } 
		#endregion

	}
}
