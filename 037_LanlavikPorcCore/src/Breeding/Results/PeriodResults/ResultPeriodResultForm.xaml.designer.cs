using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Lanlavik.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	/// <summary>
	/// Interaction logic for ResultPeriodResultForm.xaml
	/// </summary>
	partial class ResultPeriodResultForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector
	{

		#region InitializeComponent

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal ResultPeriodResultForm xResultPeriodResultForm;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Input.ToolBarButtonAction xPreference;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Controls.ExtendedExpander xExpander;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal FilterPeriodResultControl xFilterControl;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Controls.ExtendedTabControl xTabControl;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Controls.ExtendedTabItem xTabItemPeriodResult;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Controls.ExtendedTabItem xTabItemLitterResult;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Controls.Lookup xPeriodResultColumnLookup;
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
		internal Lanlavik.Windows.Controls.ExtendedTextBlock xLitterResultPeriodName;
		private bool _contentLoaded;
		
		/// <summary>
		/// InitializeComponent
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;

			System.Uri resourceLocater = new System.Uri("/PO.Core.UI;V2.20.2.0;component/breeding/results/periodresults" +
					"/resultperiodresultform.xaml", System.UriKind.Relative);

#line 1 "..\..\..\..\..\src\ui\Breeding\Results\PeriodResults\ResultPeriodResult\ResultPeriodResultForm.xaml"
			System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
		{
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:

#line 26 "..\..\..\..\..\src\ui\Breeding\Results\PeriodResults\ResultPeriodResult\ResultPeriodResultForm.xaml"
				this.xResultPeriodResultForm = ((Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResultForm)(target));

#line default
#line hidden
				return;
			case 2:

#line 42 "..\..\..\..\..\src\ui\Breeding\Results\PeriodResults\ResultPeriodResult\ResultPeriodResultForm.xaml"
				this.xPreference = ((Lanlavik.Windows.Input.ToolBarButtonAction)(target));

#line default
#line hidden
				return;
			case 3:
				this.xExpander = ((Lanlavik.Windows.Controls.ExtendedExpander)(target));
				return;
			case 4:
				this.xFilterControl = ((FilterPeriodResultControl)(target));
				return;
			case 5:
				this.xTabControl = ((Lanlavik.Windows.Controls.ExtendedTabControl)(target));
				return;
			case 6:
				this.xTabItemPeriodResult = ((Lanlavik.Windows.Controls.ExtendedTabItem)(target));
				return;
			case 7:

#line 83 "..\..\..\..\..\src\ui\Breeding\Results\PeriodResults\ResultPeriodResult\ResultPeriodResultForm.xaml"
				((Lanlavik.Windows.Controls.ExtendedTreeView)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.ExtendedTreeView_PreviewMouseWheel);

#line default
#line hidden
				return;
			case 8:
				this.xTabItemLitterResult = ((Lanlavik.Windows.Controls.ExtendedTabItem)(target));
				return;
			case 9:
				this.xPeriodResultColumnLookup = ((Lanlavik.Windows.Controls.Lookup)(target));
				return;
			case 10:
				this.xLitterResultPeriodName = ((Lanlavik.Windows.Controls.ExtendedTextBlock)(target));
				return;
			case 11:

#line 181 "..\..\..\..\..\src\ui\Breeding\Results\PeriodResults\ResultPeriodResult\ResultPeriodResultForm.xaml"
				((Lanlavik.Windows.Controls.ExtendedTreeView)(target)).PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.ExtendedTreeView_PreviewMouseWheel);

#line default
#line hidden
				return;
			}
			this._contentLoaded = true;
		}
		#endregion
	}
}
