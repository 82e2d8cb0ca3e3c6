using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
  /// <summary>
  /// Interaction logic for ResultLiveStockListBoarForm.xaml
  /// </summary>
  public partial class ResultLiveStockListBoarForm : Lanlavik.Progiciel.Windows.UIForm
  {
    #region "Initialize"

    /// <summary>
    /// Initialize internal module management
    /// </summary>
    private void InitializeModule()
    {
      InternalModule = UIModuleFactory.CreateModule<ResultLiveStockListBoarModule>();
    }

    /// <summary>
    /// Gets form module
    /// </summary>
    public ResultLiveStockListBoarModule Module
    {
      get
      {
        // The cast assumes InternalModule holds a ResultLiveStockListBoarModule; if another module
        // type is assigned through InternalModule, this getter throws InvalidCastException.
        return (ResultLiveStockListBoarModule)InternalModule;
      }

      set
      {
        InternalModule = value;
      }
    }

    /// <summary>
    /// Indicates if form is scrollable by default.
    /// </summary>
    public override bool IsScrollableDefault
    {
      get
      {
        // The form is laid out as a DockPanel whose grid fills the remaining space, so the form
        // itself is not scrolled.
        return false;
      }
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ResultLiveStockListBoarForm()
    {
      InitializeComponent();
      this.InitializeModule();
      // The report context reads Module and xLiveStockListBoars, so this must run after
      // InitializeComponent creates the grid and InitializeModule assigns the module.
      this.SetCurrentReport();
    }

    /// <summary>
    /// Définit le rapport associé au formulaire
    /// </summary>
    void SetCurrentReport() 
    {
      // Set the report context
      Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BreedingAnimalListBoar, this.xLiveStockListBoars, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoarForm.FormTitle"));
    }

    #endregion
  }
}
