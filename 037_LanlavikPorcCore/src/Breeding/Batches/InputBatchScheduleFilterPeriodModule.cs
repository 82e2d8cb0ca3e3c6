using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding.Batches.InputBatchSchedule;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Batches
{
  /// <summary>
  /// Gère l'accès aux données des paramètres de filtre pour la première génération du tableau des planifications des lots
  /// </summary>
  public class InputBatchScheduleFilterPeriodModule : POItemModule< BatchSchedulePeriodFilter, BatchSchedulePeriodFilterView >
  {
    /// <summary>
    /// Description du module InputBatchScheduleFilterPeriodModule
    /// </summary>
    public static readonly ObjectDescription< InputBatchScheduleFilterPeriodModule > InputBatchScheduleFilterPeriodModuleDescription = new ObjectDescription< InputBatchScheduleFilterPeriodModule >( ObjectScope.Process );

    /// <summary>
    /// Constructeur
    /// </summary>
    public InputBatchScheduleFilterPeriodModule( )
      : base( new[] { Windows.Data.UIModuleBaseOptions.ReadOnly } )
    {
    }

    /// <summary>
    /// Initialise le module lors de la création de la DataSource principale.
    /// </summary>
    /// <param name="entity">Données du paramétrage du filtre sur la période, obligatoire.</param>
    public void Initialize( BatchSchedulePeriodFilter entity )
    {
      // The entity is set without a null check; the caller must pass a filter.
      CurrentEntity = entity;
    }
  }
}
