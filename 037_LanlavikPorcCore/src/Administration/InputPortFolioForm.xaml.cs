using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.Progiciel.Data;
namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Description de InputPortFolioForm.xaml
    /// </summary>
    public partial class InputPortFolioForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputPortFolioModule>();
        }

        /// <summary>
        /// Get the Module of this form
        /// </summary>
        public InputPortFolioModule Module
        {
            get { return (InputPortFolioModule)this.InternalModule; }
            set { this.InternalModule = (value); }
        }

        /// <summary>
        /// Is the Scrollable of this form 
        /// </summary>
        public override Boolean IsScrollableDefault
        {
            get { return false; }
        }

        #region constructor

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public InputPortFolioForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
        }

        #endregion

        #region Form methods
        /// <summary>
        /// Show a modal window, update the user id selected and filtered porfolio following the user selected.
        /// </summary>
        /// <param name="selectedKeys">User id selected</param>
        public void ShowModal(Object selectedKeys)
        {
            // The key must be a boxed Guid; any other type throws InvalidCastException here.
            Guid userIdSelect = (Guid)selectedKeys;

            // The dialog opens only for a real user id. A null or empty Guid returns silently
            // without showing anything.
            if (GuidHelper.IsNullOrEmpty(userIdSelect) == false)
            {
                // These module settings are applied before ShowDialog, so the portfolio loads
                // filtered to this one user.
                this.Module.JusteOneUser = true;
                this.Module.UserIdSelect = userIdSelect;
                this.ShowDialog();
            }
        }

        #endregion

    }    
}
