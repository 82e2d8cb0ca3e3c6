using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
  public partial class ResultLogBreedingCoveringForm : UIForm
  {
    #region Proprietes

    /// <summary>
    /// Module associé
    /// </summary>
    public ResultLogBreedingCoveringModule Module
    {
      get { return (ResultLogBreedingCoveringModule)this.InternalModule; }
      set
      {
        this.InternalModule = value;
      }
    }

    public override bool IsScrollableDefault
    {
      get { return false; }
    }

    #endregion Proprietes

    #region Constructeur(s)

    /// <summary>
    /// Initializes a new instance of the ResultLogBreedingCoveringForm class.
    /// </summary>
    public ResultLogBreedingCoveringForm()
    {
      InitializeComponent();

      // The module is not created here. It is built on the first parameter change, when the
      // caller's filter is known.
      this.PrepareParamChanged += new System.EventHandler<ParamChangeEventArgs>(ResultLogBreedingCoveringForm_PrepareParamChanged);
    }

    #endregion Constructeur(s)

    #region Methodes | private

    /// <summary>
    /// Evénement déclenché après la préparation de la vue
    /// </summary>
    private void ResultLogBreedingCoveringForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
    {
      // First display: create the module, bind the filter control, and add the remark columns and
      // report once. Later navigations reuse the module and only adjust options and filter.
      if (this.Module == null)
      {
        // "patch" horroble pour les filtres juste après leur création
        if (e.Param != null && e.Param is FilterLogBreedingCovering)
        {
          // A filter passed in means the module is created with LoadWithFilter.
          InitializeModule(new UIModuleOption[] { POModuleOptions.LoadWithFilter });

          // The passed filter becomes the default before it is applied.
          Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingCovering);
          Module.ApplyFilter(e.Param as FilterLogBreedingCovering);
        }
        else
        {
          InitializeModule();
        }

        this.xFilterControl.DataContext = Module.FilterModule;

        AddRemarkColumns();
        // Runs after AddRemarkColumns, so the grid given to the report already has the remark
        // columns.
        SetCurrentReport();
      }
      else // Cas de menu à menu
      {
        // Lorsque l'on arrive depuis x -> Toute les données
        // Lorsque l'on arrive depuis x menu -> Même filtres que précédemment.
        if (e.Param != null && e.Param is FilterLogBreedingCovering)
        {
          // Guarded so the option is never added twice.
          if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
            Module.AddOption(POModuleOptions.LoadWithFilter);

          Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingCovering);
          Module.ApplyFilter(e.Param as FilterLogBreedingCovering);
        }
        else
        {
          // Without a filter the option is removed, so this visit does not reuse the previous
          // filter.
          if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
            Module.RemoveOption(POModuleOptions.LoadWithFilter);
        }
      }
    }

    /// <summary>
    /// Ajoute les colonnes des remarques managériales dans le datagrid
    /// </summary>
    private void AddRemarkColumns()
    {
      BusinessResult<System.Collections.Generic.List<PreviewedRemarkValue>>
        loadResult =
        Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Coverings,
          RemarkSubConceptKind.Managerial);

      // If loading fails, no remark column is added and the grid keeps only its XAML columns.
      if (Module.CheckBusinessResult(loadResult))
      {        
        // Ajout des colonnes des remarques managériales
        RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingCoverings, loadResult.Value,
                                                                  "RemarkValues",
                                                                  null, null, RemarkRole.Managerial,
                                                                  Visibility.Hidden);
        RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingCoverings,
                                                             "RemarkValues",
                                                             "Core.Common.Messages.OtherRemarks",
                                                             Visibility.Hidden);
      }
    }

    /// <summary>
    /// Sets the current report.
    /// </summary>
    private void SetCurrentReport()
    {
      Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BreedingCoverings, xLogBreedingCoverings, ApplicationResources.Instance.GetString("Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.FormTitle"));
    }

    /// <summary>
    /// Initializes the module
    /// </summary>
    private void InitializeModule()
    {
      this.InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingCoveringModule>();
    }

    /// <summary>
    /// Initializes the module
    /// </summary>
    /// <param name="options"> module option </param>
    private void InitializeModule(UIModuleOption[] options)
    {
      this.InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingCoveringModule>(options);
    }

    #endregion Methodes | private
  }
}
