/*
 * Code-behind for a WPF filter control that gives its navigation element the same navigation
 * manager as the module bound as its data context. After the XAML is loaded, the control watches
 * for data context changes. Each time a FilterActivityFollowUpModule arrives, its
 * NavigationManager is handed to xNavigation.
 */
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Markup;
using Lanlavik.Configuration;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Automation;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Interaction logic for FilterActivityFollowUpControl.xaml
    /// </summary>    
    public partial class FilterActivityFollowUpControl
    {
        /// <summary>
        /// Initializes FilterActivityFollowUpControl class
        /// </summary>
        public FilterActivityFollowUpControl()
            : base()
        {
            InitializeComponent();

            // Subscribing after InitializeComponent means xNavigation, which the XAML creates,
            // already exists whenever this handler runs.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(FilterActivityFollowUpControl_DataContextChanged);
        }

        private void FilterActivityFollowUpControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any other new value, including null when the context is cleared, leaves
            // xNavigation's current manager in place.
            if (e.NewValue != null 
                && e.NewValue is FilterActivityFollowUpModule)
            {
                this.xNavigation.NavigationManager = ((FilterActivityFollowUpModule)e.NewValue).NavigationManager;
            }
        }
    }
}
