using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Lanlavik.ComponentModel;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer {
	public class ObjectProviderVisualizerControl:UserControl, System.Windows.Markup.IComponentConnector {
		private ObjectProviderVisualizer _visualizer;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.TreeView xDescriptions;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.TreeView xContexts;
        
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Forms.Integration.WindowsFormsHost xWFIPropertyGrid;
        
        private bool _contentLoaded;


		public ObjectProviderVisualizerControl() {
			this.InitializeComponent();
            
			_visualizer = new ObjectProviderVisualizer();
			_visualizer.CurrentPropertiesItemChanged += (_visualizer_CurrentPropertiesItemChanged);
			_visualizer.ContextModeChanged += (_visualizer_ContextModeChanged);
			_visualizer.DescriptionModeChanged += (_visualizer_DescriptionModeChanged);
			this.DataContext = _visualizer;

			this.xDescriptions.SelectedItemChanged += (xDescriptions_SelectedItemChanged);
			this.xContexts.SelectedItemChanged += (xContexts_SelectedItemChanged);
			this._visualizer.CurrentItemObjectDescriptionChanged += (_visualizer_CurrentItemObjectDescriptionChanged);
			this._visualizer.Refreshed += (_visualizer_Refreshed);

		}

        void _visualizer_Refreshed(object sender, EventArgs e)
        {
        }

		void _visualizer_CurrentItemObjectDescriptionChanged(object sender, EventArgs e) {
			if (this._visualizer.CurrentItemObjectDescription != null) {
				TreeViewHelper.SetSelectedItem(xDescriptions, this._visualizer.CurrentItemObjectDescription, true, delegate(Object item) {
					ItemBase pitem = (ItemBase)item;
					return pitem.Childs;
				});
			}
		}

		void xContexts_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			ItemBase item = xContexts.SelectedItem as ItemBase;
			if (item != null) {
				_visualizer.CurrentItem = item;
			}
		}
		void xDescriptions_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			ItemObjectDescription item = xDescriptions.SelectedItem as ItemObjectDescription;
			if (item != null) {
				_visualizer.CurrentDescription = item;
			}
		}

		void _visualizer_DescriptionModeChanged(object sender, EventArgs e) {
			this.Dispatcher.Invoke(new Action(delegate() { TreeViewHelper.ExpandAll(xDescriptions); }), DispatcherPriority.Background);
		}

		void _visualizer_ContextModeChanged(object sender, EventArgs e) {
			this.Dispatcher.Invoke(new Action(delegate() { TreeViewHelper.ExpandAll(xContexts); }), DispatcherPriority.Background);
		}

		void _visualizer_CurrentPropertiesItemChanged(object sender, EventArgs e) {

		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal void Clear() {
			this._visualizer.Clear();
			this.Dispatcher.Invoke(new Action(delegate() { }), DispatcherPriority.Background);
		}

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal void Refresh() {
			_visualizer.RefreshCommand.Execute(null);
		}
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IP.Windows.Diagnostics;V9.8.12.0;component/objectprovidervisualizer/objectprovider" +
                    "visualizercontrol.xaml", System.UriKind.Relative);
            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.xDescriptions = ((System.Windows.Controls.TreeView)(target));
            return;
            case 2:
            this.xContexts = ((System.Windows.Controls.TreeView)(target));
            return;
            case 3:
            this.xWFIPropertyGrid = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
