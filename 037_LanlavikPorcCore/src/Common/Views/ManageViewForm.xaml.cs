using Lanlavik.Porc.Core;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Logique d'interaction pour ManageViewForm.xaml
    /// </summary>
    public partial class ManageViewForm : UIForm
    {
        /// <summary>
        /// Initialise le module.
        /// </summary>
        private void InitializeModule()
        {
            base.InternalModule = UIModuleFactory.CreateModule<ManageViewModule>();
        }

        /// <summary>
        /// Recupere ou definit le module associe.
        /// </summary>
        public ManageViewModule Module
        {
            get
            {
                return (ManageViewModule)base.InternalModule;
            }

            set
            {
                base.InternalModule = value;
            }
        }

        /// <summary>
        /// Recupere si le scrolling doit etre actif.
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Scrolling is left to the data grid rather than the form.
            get { return false; }
        }

        /// <summary>
        /// Créé une instance de la classe <see cref="ManageViewForm"/>
        /// </summary>
        public ManageViewForm()
            : base()
        {
            InitializeComponent();
            InitializeModule();
            // The module is set up only when parameters arrive, not in the constructor, since the
            // form id and the manage flags are unknown until then.
            ParamChanged += new EventHandler<ParamChangeEventArgs>(ManageViewForm_ParamChanged);
        }

        /// <summary>
        /// Evenement appele lorsque les parametres changent.
        /// </summary>
        private void ManageViewForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters of any other type are ignored, and the module keeps its earlier state.
            if (e.Param is UIManageParams)
            {
                Module.Initialize(e.Param as UIManageParams);
            }
        }// ManageViewForm_ParamChanged()
    }
}
