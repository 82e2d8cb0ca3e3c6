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

        /// <summary>
        /// Assigned in Connect under connection id 1; null until the XAML has been loaded.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Company.Navigations.NavigationControl xNavigation1;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Common.Controls.FilterLogCommandControl xFilterLogCommandControl1;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Company.Navigations.NavigationControl xNavigation2;
        
        /// <summary>
        /// Assigned in Connect under connection id 4.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchesEvent;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Common.Controls.FilterLogCommandControl xFilterLogCommandControl2;
        
        /// <summary>
        /// Assigned in Connect under connection id 6.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xBatchIds;
        
        /// <summary>
        /// Set on the first load so that InitializeComponent loads the XAML at most once per
        /// instance.
        /// </summary>
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent must run before the handler is attached, because the handler uses
        /// xNavigation1 and xNavigation2, which are only set while the XAML is connected.
        /// </summary>
        public FilterBatchesFollowUpControl()
        {
            this.InitializeComponent();
			// Both navigation controls take the module's NavigationManager whenever the data
			// context becomes a FilterBatchesFollowUpModule.
			this.DataContextChanged += new System.Windows.DependencyPropertyChangedEventHandler (this.FilterBatchesFollowUpControl_DataContextChanged);
        }
		
		/// <summary>
		/// Any other data context, including null, leaves both navigation controls with the manager
		/// they already had.
		/// </summary>
		private void FilterBatchesFollowUpControl_DataContextChanged (object sender, System.Windows.DependencyPropertyChangedEventArgs e)
		{
			// The "is" test already fails for null, so the null check adds nothing to the outcome.
			if (e.NewValue != null && e.NewValue is FilterBatchesFollowUpModule)
			{
				// Both controls get the same manager instance, so they stay in step on the
				// selected production unit.
				this.xNavigation1.NavigationManager = ((FilterBatchesFollowUpModule)e.NewValue).NavigationManager;
				this.xNavigation2.NavigationManager = ((FilterBatchesFollowUpModule)e.NewValue).NavigationManager;
			}
		}

        /// <summary>
        /// Guarded by _contentLoaded; a second call returns without loading the XAML again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this._contentLoaded) {
                return;
            }
            this._contentLoaded = true;
            #line 1 "..\..\..\..\..\..\view\PO.Core.UI\Generated\Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps\Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps\FilterBatchesFollowUpControl.xaml"
            global::System.Windows.Application.LoadComponent(this, new System.Uri("/PO.Core.UI;V2.20.2.0;component/breeding/results/batchesfollowups/filterbatchesfollowup" +
                    "control.xaml", System.UriKind.Relative));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds a delegate bound to this instance for a handler named in the XAML.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            // Fails at run time if no method named by handler matches delegateType.
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // Connection ids follow the order of named elements in the XAML; reordering those
            // elements changes which field each id fills.
            switch (connectionId)
            {
            // xNavigation1 gets its manager later, in the DataContextChanged handler.
            case 1:
            this.xNavigation1 = ((Lanlavik.Porc.Core.Company.Navigations.NavigationControl)(target));
            return;
            case 2:
            this.xFilterLogCommandControl1 = ((Lanlavik.Porc.Core.Common.Controls.FilterLogCommandControl)(target));
            return;
            case 3:
            this.xNavigation2 = ((Lanlavik.Porc.Core.Company.Navigations.NavigationControl)(target));
            return;
            case 4:
            this.xBatchesEvent = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 5:
            this.xFilterLogCommandControl2 = ((Lanlavik.Porc.Core.Common.Controls.FilterLogCommandControl)(target));
            return;
            case 6:
            this.xBatchIds = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            }
            // Reached only for an id outside 1 to 6.
            this._contentLoaded = true;
        }
    }
}
#pragma warning restore 1591
