using System;
using System.Windows.Controls;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Opens a form known by its assembly and type names, without a reference to the form's type: the form is made
    /// at its first opening and kept until it is closed.
    /// </summary>
    public abstract class UIFormProxy
    {
        private readonly string _assemblyName;
        private readonly string _typeName;
        private UserControl _instance;
        private UIFormProxyCommand _command;

        protected UIFormProxy(string assemblyName, string typeName)
        {
            _assemblyName = assemblyName;
            _typeName = typeName;
        }

        /// <summary>
        /// Name of the proxy.
        /// </summary>
        public string Name
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Command that shows the form.
        /// </summary>
        public UIFormProxyCommand Command
        {
            get
            {
                if (_command == null)
                {
                    _command = new UIFormProxyCommand(this, Show);
                }
                return _command;
            }
        }

        /// <summary>
        /// Type of the form. The forms are compiled in this assembly; the assembly name is the one the form was
        /// shipped in.
        /// </summary>
        public Type GetTypeOfUserControl()
        {
            return typeof(UIFormProxy).Assembly.GetType(_typeName) ?? Type.GetType(_typeName + ", " + _assemblyName, true);
        }

        /// <summary>
        /// The form, made when there is none.
        /// </summary>
        public UserControl GetInstance()
        {
            if (_instance == null)
            {
                UserControl form = (UserControl)Activator.CreateInstance(GetTypeOfUserControl());
                UIFormBase uiForm = form as UIFormBase;
                if (uiForm != null)
                {
                    uiForm.Closed += (sender, e) => _instance = null;
                }
                _instance = form;
            }
            return _instance;
        }

        /// <summary>
        /// Whether the form is made and not closed.
        /// </summary>
        public bool HasInstance()
        {
            return _instance != null;
        }

        public void Show()
        {
            Show(null);
        }

        public void Show(object param)
        {
            UIManager.Show(GetInstance(), param);
        }

        public DialogResult ShowDialog(object param)
        {
            return UIManager.ShowDialog(GetInstance(), param);
        }

        public DialogResult ShowDialog(bool canForceValidationActiveForm, object param)
        {
            return UIManager.ShowDialog(GetInstance(), param, canForceValidationActiveForm);
        }
    }

    /// <summary>
    /// Proxy of one form, with its single <see cref="Instance"/>.
    /// </summary>
    public abstract class UIFormProxy<TSelf> : UIFormProxy
        where TSelf : UIFormProxy<TSelf>, new()
    {
        private static TSelf _instance;

        protected UIFormProxy(string assemblyName, string typeName)
            : base(assemblyName, typeName)
        {
        }

        public static TSelf Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TSelf();
                }
                return _instance;
            }
        }
    }
}
