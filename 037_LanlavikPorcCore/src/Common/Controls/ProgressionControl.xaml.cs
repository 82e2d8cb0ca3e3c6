/*
 * Shows a text label above or beside a progress bar, with both driven by three dependency
 * properties on the control itself. The constructor makes the control the data context of its
 * inner bar and text block and links each element property to the matching control property by
 * name. Setting Label, IsIndeterminate or PercentValue from code or a binding therefore updates
 * what is displayed. Each property binds two-way by default, so bindings need no explicit Mode.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Controls
{
	/// <summary>
	/// Interaction logic for ProgressionControl.xaml
	/// </summary>
	public partial class ProgressionControl : UIControl
	{
        #region Declarations

        /// <summary>
        /// Default false, so the bar shows a definite value until this is set.
        /// </summary>
        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register("IsIndeterminate", typeof(Boolean), typeof(ProgressionControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(ProgressionControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// An int feeding the bar's double Value; the bar coerces it into its own Minimum..Maximum
        /// range, so 150 shows as full when Maximum is 100.
        /// </summary>
        public static readonly DependencyProperty PercentValueProperty = DependencyProperty.Register("PercentValue", typeof(int), typeof(ProgressionControl), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        #endregion

        #region Properties

        #region IsIndeterminate

        /// <summary>
        /// Gets or sets the IsIndeterminate for this control
        /// </summary>
        public bool IsIndeterminate
		{
			get { return (bool)GetValue(IsIndeterminateProperty); }
			set { SetValue(IsIndeterminateProperty, value); }
		}

        #endregion

        #region Label

        /// <summary>
        /// Gets or sets the Label for this control
        /// </summary>
        public string Label
		{
			get { return (string)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}
        #endregion

        #region PercentValue

        /// <summary>
        /// Gets or sets the percent value for this control
        /// </summary>
        public int PercentValue
        {
            get { return (int)GetValue(PercentValueProperty); }
            set { SetValue(PercentValueProperty, value); }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ProgressionControl class
		/// </summary>
        public ProgressionControl()
        {
			this.InitializeComponent();
			// The paths given to CreateDataLink below name this control's own properties, so they
			// resolve here rather than against an inherited data context.
			this.xProgress.DataContext = this; 
			this.xLabel.DataContext = this;
			CreateDataLink(this.xLabel, TextBlock.TextProperty, "Label");
			CreateDataLink(this.xProgress, ProgressBar.IsIndeterminateProperty, "IsIndeterminate");
			// Links PercentValue to the bar's Value, so it has no visible effect while
			// IsIndeterminate is true.
			CreateDataLink(this.xProgress, RangeBase.ValueProperty, "PercentValue");
		}

		#endregion
	}
}
