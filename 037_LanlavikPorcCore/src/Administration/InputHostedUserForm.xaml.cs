using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel.Windows;
using System.Windows.Controls;
using System.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Description de InputHostedUserForm.xaml
    /// </summary>
    public partial class InputHostedUserForm : UIForm
    {
        private void InitializeModule()
        {
            // The module is created by the factory rather than constructed directly, and every
            // later access goes through Module, which casts InternalModule back to this type.
            this.InternalModule = UIModuleFactory.CreateModule<InputHostedUserModule>();
        }

        /// <summary>
        /// Get the Module of this form
        /// </summary>
        public InputHostedUserModule Module
        {
            get { return (InputHostedUserModule)this.InternalModule; }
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
        public InputHostedUserForm()
        {
            // InitializeComponent runs first so the named grid and columns exist before the module
            // is created and attached.
            this.InitializeComponent();
            this.InitializeModule();
        }

        #endregion
       
    }            
}
