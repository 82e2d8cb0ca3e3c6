/*
 * Sets up the screen where a breeder's additional number is changed. The constructor creates the
 * module through the factory, then links the navigation control to that module's navigation
 * manager. When a UIAdditionalNoChange arrives as a screen parameter, it is passed to the module's
 * InitBreeder.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges.UtilAdditionalNoChange;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    /// <summary>
    /// Logique d'interaction pour UtilAdditionalNoChangeForm.xaml
    /// </summary>
    public partial class UtilAdditionalNoChangeForm : UIForm
    {
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<UtilAdditionalNoChangeModule>();
        }

        /// <summary>
        /// Le module de l'ecran
        /// </summary>
        public UtilAdditionalNoChangeModule Module
        {
            get
            {
                // A hard cast, so an InternalModule of another type throws InvalidCastException
                // here.
                return (UtilAdditionalNoChangeModule)InternalModule;
            }

            set
            {
                InternalModule = value;
            }
        }

        /// <summary>
        /// Constructeur de UtilAdditionalNoChangeForm
        /// </summary>
        public UtilAdditionalNoChangeForm()
        {
            InitializeComponent();
            InitializeModule();
            // Must follow InitializeModule, because Module is read from InternalModule.
            xNavigation.NavigationManager = Module.NavigationManager;
            this.PrepareParamChanged += UtilAdditionalNoChangeForm_PrepareParamChanged;
        }

        /// <summary>
        /// Event PrepareParamChanged
        /// </summary>
        /// <param name="sender">Object declenchant l'envent</param>
        /// <param name="e">Event</param>
        void UtilAdditionalNoChangeForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A null parameter or one of any other type yields null, so the parameter is ignored.
            var breeder = e.Param as UIAdditionalNoChange;

            if (breeder != null)
            {
                // InitBreeder throws on null, which the check above prevents.
                this.Module.InitBreeder(breeder);
            }
        }
    }
}
