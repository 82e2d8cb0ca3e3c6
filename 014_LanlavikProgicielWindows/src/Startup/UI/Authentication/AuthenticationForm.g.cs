#pragma warning disable 1591

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication {
    
    
    /// <summary>
    /// AuthenticationForm
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification="Generated from XAML.")]
    public partial class AuthenticationForm : Lanlavik.Windows.UIFormBase, global::System.Windows.Markup.IComponentConnector {
        #region Fields
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.ContextMenu AuthenticationContextualMenu;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Input.Action RestoreDomainItemAction;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Input.Action CreateDomainItemAction;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Input.Action AssistanceItemAction;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Input.Action MaintenanceItemAction;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.TableRow xIdClientRow;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xClientIdTextBox;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.TableRow xDomainsRow;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.Lookup xDomainsLookup;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.DisplayDataTextColumn xColDomainId;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.DisplayDataTextColumn xColCustomLabel;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.DisplayDataTextColumn xColDataSetLabel;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.DisplayDataTextColumn xColDatabaseVersion;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.TableRow xBaseRow;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBlock xDomainTextDescription;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.TableRow xUserLoginRow;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xUserTextBox;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.TableRow xPasswordRow;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedTextBox xPasswordTextBox;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.TableRow xLostPasswordRow;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Documents.Hyperlink xLostPassword;
        
        private bool _contentLoaded;
        #endregion
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IP.Windows;V9.8.12.0;component/startup/ui/authentication/authentication/authenticationfo" +
                    "rm.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\UI\Authentication\Authentication\AuthenticationForm.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.AuthenticationContextualMenu = ((System.Windows.Controls.ContextMenu)(target));
            return;
            case 2:
            this.RestoreDomainItemAction = ((Lanlavik.Windows.Input.Action)(target));
            return;
            case 3:
            this.CreateDomainItemAction = ((Lanlavik.Windows.Input.Action)(target));
            return;
            case 4:
            this.AssistanceItemAction = ((Lanlavik.Windows.Input.Action)(target));
            return;
            case 5:
            this.MaintenanceItemAction = ((Lanlavik.Windows.Input.Action)(target));
            return;
            case 6:
            this.xIdClientRow = ((Lanlavik.Windows.Controls.TableRow)(target));
            return;
            case 7:
            this.xClientIdTextBox = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 8:
            this.xDomainsRow = ((Lanlavik.Windows.Controls.TableRow)(target));
            return;
            case 9:
            this.xDomainsLookup = ((Lanlavik.Windows.Controls.Lookup)(target));
            return;
            case 10:
            this.xColDomainId = ((Lanlavik.Windows.Controls.DisplayDataTextColumn)(target));
            return;
            case 11:
            this.xColCustomLabel = ((Lanlavik.Windows.Controls.DisplayDataTextColumn)(target));
            return;
            case 12:
            this.xColDataSetLabel = ((Lanlavik.Windows.Controls.DisplayDataTextColumn)(target));
            return;
            case 13:
            this.xColDatabaseVersion = ((Lanlavik.Windows.Controls.DisplayDataTextColumn)(target));
            return;
            case 14:
            this.xBaseRow = ((Lanlavik.Windows.Controls.TableRow)(target));
            return;
            case 15:
            this.xDomainTextDescription = ((Lanlavik.Windows.Controls.ExtendedTextBlock)(target));
            return;
            case 16:
            this.xUserLoginRow = ((Lanlavik.Windows.Controls.TableRow)(target));
            return;
            case 17:
            this.xUserTextBox = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 18:
            this.xPasswordRow = ((Lanlavik.Windows.Controls.TableRow)(target));
            return;
            case 19:
            this.xPasswordTextBox = ((Lanlavik.Windows.Controls.ExtendedTextBox)(target));
            return;
            case 20:
            this.xLostPasswordRow = ((Lanlavik.Windows.Controls.TableRow)(target));
            return;
            case 21:
            this.xLostPassword = ((System.Windows.Documents.Hyperlink)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
