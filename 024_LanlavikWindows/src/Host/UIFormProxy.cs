using System;
using System.Reflection;
using System.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Proxy of a form named by its assembly and type names: the caller opens the form without
    /// referencing its assembly. The proxy holds one instance of the form, created on first use
    /// and dropped when the form closes.
    /// </summary>
    public abstract class UIFormProxy
    {
        // Typed object so that the proxy can be created and its form resolved without WPF loaded.
        private object _instance;

        protected UIFormProxy(string assemblyName, string typeName)
        {
            AssemblyName = assemblyName;
            TypeName = typeName;
        }

        /// <summary>
        /// Name of the assembly of the form, as the form's project named it.
        /// </summary>
        public string AssemblyName { get; private set; }

        /// <summary>
        /// Full name of the type of the form.
        /// </summary>
        public string TypeName { get; private set; }

        /// <summary>
        /// Type of the form; null when no loaded assembly holds it.
        /// </summary>
        public Type GetTypeOfUserControl()
        {
            // The forms' original assemblies (PO.Core.UI, IP.Windows...) are compiled into this one library.
            return typeof(UIFormProxy).Assembly.GetType(TypeName, false)
                ?? Type.GetType(TypeName + ", " + AssemblyName, false);
        }

        /// <summary>
        /// Whether the form has been created and not closed since.
        /// </summary>
        public bool HasInstance()
        {
            return _instance != null;
        }

        /// <summary>
        /// The form, created when there is none.
        /// </summary>
        public UserControl GetInstance()
        {
            if (_instance == null)
            {
                Type type = GetTypeOfUserControl();
                if (type == null)
                {
                    throw new TypeLoadException(TypeName + ", " + AssemblyName);
                }
                UserControl form = (UserControl)Activator.CreateInstance(type);
                UIFormBase uiForm = form as UIFormBase;
                if (uiForm != null)
                {
                    uiForm.Closed += (sender, e) => _instance = null;
                }
                _instance = form;
            }
            return (UserControl)_instance;
        }

        public void Show()
        {
            Show(null);
        }

        public void Show(object param)
        {
            UserControl form = GetInstance();
            UIFormBase uiForm = form as UIFormBase;
            if (uiForm != null)
            {
                uiForm.Show(param);
            }
            else
            {
                UIManager.Show(form, param);
            }
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(true, null);
        }

        public DialogResult ShowDialog(bool canForceValidationActiveForm)
        {
            return ShowDialog(canForceValidationActiveForm, null);
        }

        public DialogResult ShowDialog(object param)
        {
            return ShowDialog(true, param);
        }

        public DialogResult ShowDialog(bool canForceValidationActiveForm, object param)
        {
            return ShowDialog(canForceValidationActiveForm, param, UIManager.GetDefaultDialogHostButton(GetInstance()));
        }

        public DialogResult ShowDialog(bool canForceValidationActiveForm, DialogHostButton buttons)
        {
            return ShowDialog(canForceValidationActiveForm, null, buttons);
        }

        public DialogResult ShowDialog(bool canForceValidationActiveForm, object param, DialogHostButton buttons)
        {
            UserControl form = GetInstance();
            UIFormBase uiForm = form as UIFormBase;
            if (uiForm != null)
            {
                return uiForm.ShowDialog(canForceValidationActiveForm, param, buttons);
            }
            return UIManager.ShowDialog(form, param, buttons, canForceValidationActiveForm);
        }

        /// <summary>
        /// Calls a public method of the form by its name; out arguments are written back into
        /// <paramref name="parameters"/>.
        /// </summary>
        protected object InvokeFunction(string methodName, object[] parameters)
        {
            object form = GetInstance();
            return form.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, form, parameters);
        }
    }

    /// <summary>
    /// Form proxy with one instance per proxy type and its commands (show, show as a dialog), whose
    /// <see cref="UIFormProxyCommand.Owner"/> is that instance.
    /// </summary>
    public abstract class UIFormProxy<TProxy> : UIFormProxy where TProxy : UIFormProxy<TProxy>, new()
    {
        private static TProxy _instance;
        private static UIFormProxyCommand _showCommand;
        private static UIFormProxyCommand _showDialogCommand;

        protected UIFormProxy(string assemblyName, string typeName)
            : base(assemblyName, typeName)
        {
        }

        public static TProxy Instance
        {
            get { return _instance ?? (_instance = new TProxy()); }
        }

        /// <summary>
        /// Opens the form; the command parameter is the form's parameter.
        /// </summary>
        public static UIFormProxyCommand ShowCommand
        {
            get { return _showCommand ?? (_showCommand = new UIFormProxyCommand(Instance, parameter => Instance.Show(parameter))); }
        }

        /// <summary>
        /// Opens the form as a dialog; the command parameter is the form's parameter.
        /// </summary>
        public static UIFormProxyCommand ShowDialogCommand
        {
            get { return _showDialogCommand ?? (_showDialogCommand = new UIFormProxyCommand(Instance, parameter => Instance.ShowDialog(parameter))); }
        }
    }
}
