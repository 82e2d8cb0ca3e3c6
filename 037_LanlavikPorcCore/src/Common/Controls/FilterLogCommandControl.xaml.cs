using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups;
using IW = Lanlavik.Windows;
using IP = Lanlavik.Porc;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Controls
{
	/// <summary>
	/// Interaction logic for FilterLogCommandControl.xaml
	/// </summary>
	public partial class FilterLogCommandControl : UIControl
	{
		/// <summary>
		/// Describe the FilterModeTooltip dependency property
		/// </summary>
		public static readonly DependencyProperty FilterModeToolTipProperty = DependencyProperty.Register("FilterModeTooltip", typeof(string), typeof(FilterLogCommandControl), new PropertyMetadata(ApplicationResources.Instance.GetString("Core.Common.Controls.FilterLogCommandControl.AdvancedFilterModeToolTip")));

		/// <summary>
		/// Gets or sets the FilterModeTooltip property.
		/// </summary>
		public string FilterModeTooltip
		{
			get
			{
				return (string)GetValue(FilterModeToolTipProperty);
			}
			set
			{
				SetValue(FilterModeToolTipProperty, value);
			}
		}

		/// <summary>
		/// Describes the IsAdvancedMode dependency property
		/// </summary>
		public static readonly DependencyProperty IsAdvancedModeProperty = DependencyProperty.Register("IsAdvancedMode", typeof(bool), typeof(FilterLogCommandControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(OnIsAdvancedModePropertyChanged)));

		/// <summary>
		/// Gets or sets the IsAdvancedMode property.
		/// </summary>
		public bool IsAdvancedMode
		{
			get
			{
				return (bool)GetValue(IsAdvancedModeProperty);
			}
			set
			{
				SetValue(IsAdvancedModeProperty, value);
			}
		}

		/// <summary>
		/// Executes the IsAdvancedModeProperty.PropertyChangedCallback.
		/// </summary>
		/// <param name="d">Dependency Object.</param>
		/// <param name="e">Event</param> 
		private static void OnIsAdvancedModePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// In advanced mode the tooltip offers the simple mode and the other way round, so it
			// always names the mode a click switches to.
			if (e.NewValue is bool && (bool)e.NewValue)
			{
				((FilterLogCommandControl)d).FilterModeTooltip = ApplicationResources.Instance.GetString("Core.Common.Controls.FilterLogCommandControl.SimpleFilterModeToolTip");
			}
			else
			{
				((FilterLogCommandControl)d).FilterModeTooltip = ApplicationResources.Instance.GetString("Core.Common.Controls.FilterLogCommandControl.AdvancedFilterModeToolTip");
			}
		}

		/// <summary>
		/// Describes the CanSaveFilters dependency property
		/// </summary>
		public static readonly DependencyProperty CanSaveFiltersProperty = DependencyProperty.Register("CanSaveFilters", typeof(bool), typeof(FilterLogCommandControl), new PropertyMetadata(true, new PropertyChangedCallback(OnCanSaveFiltersPropertyChanged)));


		/// <summary>
		/// Gets or sets the CanSaveFilters property.
		/// </summary>
		public bool CanSaveFilters
		{
			get
			{
				return (bool)GetValue(CanSaveFiltersProperty);
			}
			set
			{
				SetValue(CanSaveFiltersProperty, value);
			}
		}

		/// <summary>
		/// Executes the CanSaveFiltersProperty.PropertyChangedCallback.
		/// </summary>
		/// <param name="d">Dependency Object.</param>
		/// <param name="e">Event</param> 
		private static void OnCanSaveFiltersPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The save button's right is overridden from this flag: true allows it, false denies
			// it, whatever rights it would otherwise get.
			Lanlavik.Windows.Rights.FunctionManager.SetOverrideRightType( ((FilterLogCommandControl) d).xSaveFiltersCommand,  (bool)e.NewValue ? RightType.Allow : RightType.Deny);
		}


		/// <summary>
		/// Describes the CanAdvanceFilters dependency property
		/// </summary>
		public static readonly DependencyProperty CanAdvanceFiltersProperty = DependencyProperty.Register("CanAdvanceFilters", typeof(bool), typeof(FilterLogCommandControl), new PropertyMetadata(true, new PropertyChangedCallback(OnCanAdvanceFiltersPropertyChanged)));


		/// <summary>
		/// Gets or sets the CanAdvanceFilters property.
		/// </summary>
		public bool CanAdvanceFilters
		{
			get
			{
				return (bool)GetValue(CanAdvanceFiltersProperty);
			}
			set
			{
				SetValue(CanAdvanceFiltersProperty, value);
			}
		}

		/// <summary>
		/// Executes the CanAdvanceFiltersProperty.PropertyChangedCallback.
		/// </summary>
		/// <param name="d">Dependency Object.</param>
		/// <param name="e">Event</param> 
		private static void OnCanAdvanceFiltersPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Same rule for the mode button: clearing CanAdvanceFilters denies switching filter
			// modes.
			Lanlavik.Windows.Rights.FunctionManager.SetOverrideRightType(((FilterLogCommandControl)d).xFilterModeCommand, (bool)e.NewValue ? RightType.Allow : RightType.Deny);
		}

		/// <summary>
		/// Initializes a new instance of the FilterLogCommandControl class
		/// </summary>
		public FilterLogCommandControl()
		{
			InitializeComponent();
			// The mode button only toggles IsAdvancedMode; since that property binds two-way, the
			// toggle reaches the bound source.
			this.xFilterModeCommand.Click += new RoutedEventHandler(this.FilterModeCommand_Click);
		}

		/// <summary>
		/// Handles the Click event of the xFilterModeCommand Button control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
		private void FilterModeCommand_Click(object sender, RoutedEventArgs e)
		{
			this.IsAdvancedMode = !this.IsAdvancedMode;
		}
	}
}
