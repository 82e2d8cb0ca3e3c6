/*
 * Gives the control's two navigation elements the navigation manager of the
 * FilterBatchesFollowUpModule set as its data context, and re-applies it each time the DataContext
 * changes to such a module.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUp;
using Lanlavik.Windows.Controls;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Media;
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps {
    /// <summary>
    /// Description of the user control <see cref="FilterBatchesFollowUpControl"/>.
    /// </summary>
    public partial class FilterBatchesFollowUpControl : Lanlavik.Windows.UIControl, global::System.Windows.Markup.IComponentConnector {
        // The named elements, InitializeComponent and Connect are built from FilterBatchesFollowUpControl.xaml.

        public FilterBatchesFollowUpControl()
        {
            this.InitializeComponent();
			// Subscribing after InitializeComponent ensures xNavigation1 and xNavigation2 exist
			// before the handler assigns to them.
			this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler (this.FilterBatchesFollowUpControl_DataContextChanged);
        }
		
		private void FilterBatchesFollowUpControl_DataContextChanged (object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			// Any other new data context, including null, leaves both navigation managers as they
			// were, so the previous module's manager stays attached.
			if (e.NewValue != null && e.NewValue is FilterBatchesFollowUpModule)
			{
				// Both elements share one manager instance, whose ChangeExecute event the module
				// handles to update its production unit.
				this.xNavigation1.NavigationManager = ((FilterBatchesFollowUpModule)e.NewValue).NavigationManager;
				this.xNavigation2.NavigationManager = ((FilterBatchesFollowUpModule)e.NewValue).NavigationManager;
			}
		}
    }
}
#pragma warning restore 1591
