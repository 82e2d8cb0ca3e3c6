/*
 * Hooks the filter control's navigation area to the navigation manager of whatever
 * FilterLogPigletHealthTreatmentModule becomes its data context; any other data context leaves it
 * unchanged.
 */
using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
	/// <summary>
	/// Logique d'interaction pour FilterLogPigletHealthTreatmentControl.xaml
	/// </summary>
	public partial class FilterLogPigletHealthTreatmentControl : Lanlavik.Windows.UIControl
	{
		public FilterLogPigletHealthTreatmentControl()
		{
			this.InitializeComponent();
			// The handler uses xNavigation, which InitializeComponent creates, so it is attached
			// only after that call.
			this.DataContextChanged += new DependencyPropertyChangedEventHandler(FilterLogPigletHealthTreatmentControl_DataContextChanged);
		}

		private void FilterLogPigletHealthTreatmentControl_DataContextChanged(Object sender, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != null && e.NewValue is FilterLogPigletHealthTreatmentModule)
			{
				this.xNavigation.NavigationManager = ((FilterLogPigletHealthTreatmentModule)e.NewValue).NavigationManager;
			}
		}
	}
}
