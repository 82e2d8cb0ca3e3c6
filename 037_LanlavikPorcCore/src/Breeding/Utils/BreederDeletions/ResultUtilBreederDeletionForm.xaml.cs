using System;
using System.Windows;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Lists the breeders the filter finds and deletes the selected ones through the
    /// <see cref="ResultUtilBreederDeletionModule"/>; the form closes when the module has done.
    /// </summary>
    public partial class ResultUtilBreederDeletionForm : UIForm
    {
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultUtilBreederDeletionModule>();
        }

        public ResultUtilBreederDeletionModule Module
        {
            get { return (ResultUtilBreederDeletionModule)this.InternalModule; }
        }

        public ResultUtilBreederDeletionForm()
        {
            InitializeComponent();

            InitializeModule();

            Module.Close += new EventHandler(Module_Close);
        }

        private void xDelete_Click(object sender, RoutedEventArgs e)
        {
            Module.BreedersDelete();
        }

        private void Module_Close(object sender, EventArgs e)
        {
            Close();
        }
    }
}
