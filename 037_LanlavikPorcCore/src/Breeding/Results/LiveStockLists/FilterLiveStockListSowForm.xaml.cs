using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    /// <summary>
    /// Form of the sow live-stock list filter; its control takes the navigation of the
    /// <see cref="FilterLiveStockListSowModule"/> it is bound to.
    /// </summary>
    public partial class FilterLiveStockListSowForm : UIForm
    {
        /// <summary>
        /// Gets the filter module of the form.
        /// </summary>
        public FilterLiveStockListSowModule Module
        {
            get { return (FilterLiveStockListSowModule)InternalModule; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterLiveStockListSowForm"/> class.
        /// </summary>
        public FilterLiveStockListSowForm()
        {
            InitializeComponent();
            InitializeModule();
        }

        /// <summary>
        /// Initialize the module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<FilterLiveStockListSowModule>();
        }
    }
}
