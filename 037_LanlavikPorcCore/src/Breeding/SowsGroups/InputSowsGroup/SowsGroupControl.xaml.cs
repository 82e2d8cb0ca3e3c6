using System.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup
{
	public partial class SowsGroupControl
	{
		public bool IsStaticGroup { get; set; }

		public bool IsDynamicGroup
		{
			get { return !this.IsStaticGroup; }
		}

		public SowsGroupControl()
		{
			this.InitializeComponent();

			Loaded += SowsGroupControl_Loaded;
		}

		private void SowsGroupControl_Loaded(object sender, RoutedEventArgs e)
		{
			// The layout is settled once, on Loaded, so IsStaticGroup has to be set before the
			// control loads. Changing it later does not re-apply these rights.
			if (IsDynamicGroup)
			{
				// Dynamic groups show the criteria and view columns and the total count. Their sow
				// grid is inactive with extended selection.
				FunctionManager.SetOverrideRightType(this.xCriteriaColumn, RightType.Normal);
				FunctionManager.SetOverrideRightType(this.xViewColumn, RightType.Normal);
				FunctionManager.SetOverrideRightType(this.xButtonsAddTransfertSows, RightType.Inactive);
				FunctionManager.SetOverrideRightType(this.xSelectedItems, RightType.Inactive);
				FunctionManager.SetOverrideRightType(this.xNbItems, RightType.Normal);
				FunctionManager.SetOverrideRightType(this.xCountSelectedItems, RightType.Inactive);
				FunctionManager.SetOverrideRightType(this.xSeparate, RightType.Inactive);
				this.xSowGrid.SelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode.Extended;
				FunctionManager.SetOverrideRightType(this.xSowGrid, RightType.Inactive);
			}
			else
			{
				// Static groups hide the criteria columns and show the add/transfer buttons and
				// the selection counters. Their sow grid is read-only with single selection.
				FunctionManager.SetOverrideRightType(this.xCriteriaColumn, RightType.Inactive);
				FunctionManager.SetOverrideRightType(this.xViewColumn, RightType.Inactive);
				FunctionManager.SetOverrideRightType(this.xButtonsAddTransfertSows, RightType.Normal);
				FunctionManager.SetOverrideRightType(this.xSelectedItems, RightType.Normal);
				FunctionManager.SetOverrideRightType(this.xNbItems, RightType.Inactive);
				FunctionManager.SetOverrideRightType(this.xCountSelectedItems, RightType.Normal);
				FunctionManager.SetOverrideRightType(this.xSeparate, RightType.Normal);
				this.xSowGrid.SelectionMode = Microsoft.Windows.Controls.DataGridSelectionMode.Single;
				FunctionManager.SetOverrideRightType(this.xSowGrid, RightType.Readonly);
			}
		}
	}
}
