/*
 * Lets .NET code open native forms by class name: the runtime type name has its "Proxy" suffix
 * removed and "T" prefixed, so ClientsProxy opens TClients, while a type name without that suffix
 * yields "". Show and ShowDialog forward to NativeFormManagers.DelphiDll, which initializes the
 * native side on first use. The generic subclass keeps one lazily created instance per proxy type
 * and a ShowCommand that is always executable and calls Show with the command parameter.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Runtime.InteropServices {
  using System;
  using System.Windows.Input;

  public class NativeFormProxy {

    protected string DelphiClassName {
      get {
        var cln = this.GetType().Name;
        if (cln.EndsWith("Proxy", StringComparison.Ordinal))
          return "T" + cln.Remove(cln.Length - 5, 5);
        return "";
      }
    }

    public void Show() { NativeFormManagers.DelphiDll.OpenChild(DelphiClassName); }

    public void Show(object param) { NativeFormManagers.DelphiDll.OpenChild(DelphiClassName, param); }

    public bool ShowDialog() { return NativeFormManagers.DelphiDll.ShowDialog(DelphiClassName); }
    public bool ShowDialog(object param) { return NativeFormManagers.DelphiDll.ShowDialog(DelphiClassName, param); }
  }

  public class NativeFormProxy<TProxy> : NativeFormProxy where TProxy : NativeFormProxy<TProxy>, new() {

    private static NativeFormProxyCommand _showCommand;

    /// <summary>
    /// Reads Instance when first built, so the command and Instance share the same proxy object.
    /// </summary>
    public static NativeFormProxyCommand ShowCommand { get { return _showCommand ?? (_showCommand = new NativeFormProxyCommand(Instance)); } }

    private static TProxy _instance;

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public static TProxy Instance { get { return _instance ?? (_instance = new TProxy()); } }
  }

  public class NativeFormProxyCommand : ICommand {
    private NativeFormProxy _associatedUserControl;

    public NativeFormProxyCommand(NativeFormProxy uc) {
      this._associatedUserControl = uc;
    }

    public bool CanExecute(object parameter) { return true; }

    public event EventHandler CanExecuteChanged { add { } remove { } }

    public void Execute(object parameter) {
      if (_associatedUserControl != null) _associatedUserControl.Show(parameter);
    }
  }
}
