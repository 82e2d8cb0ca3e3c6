using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lanlavik.Windows;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
	/// <summary>
	/// Interaction logic for FilterReturnAnalysisControl.xaml
	/// </summary>
	public partial class FilterReturnAnalysisControl : UIControl
	{
		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterReturnAnalysisControl"/> class.
		/// </summary>
		public FilterReturnAnalysisControl()
		{
			// Builds the lookups and date pickers declared in the XAML; the named fields stay null
			// until this has run.
			this.InitializeComponent();
		}
		#endregion

	}
}
