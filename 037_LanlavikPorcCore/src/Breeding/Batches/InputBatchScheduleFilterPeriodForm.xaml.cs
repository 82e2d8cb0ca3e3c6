using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  /// <summary>
  /// Représente la fenêtre pour la saisie des dates sur un filtre de la période des bandes
  /// </summary>
  public partial class InputBatchScheduleFilterPeriodForm
  {
    /// <summary>
    /// Constructeur
    /// </summary>
    public InputBatchScheduleFilterPeriodForm( )
    {
      InitializeComponent( );
      // The module has to exist before ShowModal sets its entity through Module.
      InitializeModule( );
    }

    private void InitializeModule()
    {
      InternalModule = UIModuleFactory.CreateModule< InputBatchScheduleFilterPeriodModule >( );
    }

    /// <summary>
    /// get ou set l'InputBatchScheduleFilterPeriodModule
    /// </summary>
    public InputBatchScheduleFilterPeriodModule Module
    {
      // The cast throws if InternalModule was replaced by a module of another type.
      get { return ( InputBatchScheduleFilterPeriodModule )InternalModule; }
      set { InternalModule = value; }
    }

    /// <summary>
    /// Affiche le formulaire du paramétrage du filtre sur la période des bandes en mode modal.
    /// Point d'ouverture de la fenêtre.
    /// </summary>
    /// <param name="batchSchedulePeriodFilter">Le paramétrage du filtre sur la période des bandes, obligatoire</param>
    /// <param name="formTitle">Le titre de la fenêtre</param>
    /// <returns>Le résultat si ok ou pas ok.</returns>
    public DialogResult ShowModal( object batchSchedulePeriodFilter, string formTitle )
    {
      // An argument of any other type, or null, is ignored and the module keeps its current entity
      // while the dialog still opens.
      if( batchSchedulePeriodFilter is BatchSchedulePeriodFilter )
      {
        Module.CurrentEntity = (BatchSchedulePeriodFilter) batchSchedulePeriodFilter;
      }
      Title = formTitle;
      // Returns the button the user chose, OK or Cancel; the entity in the module is the shared
      // filter instance passed in.
      return ShowDialog( Lanlavik.Windows.Host.DialogHostButton.OkCancel );
    }
  }
}
