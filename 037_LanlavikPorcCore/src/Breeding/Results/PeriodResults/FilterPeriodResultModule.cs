/*
 * Drives the period result filter screen. A view command opens a sow filter dialog for one of four
 * filter columns, and the edited filter is written back into that column. The command takes a
 * 1-based column number and checks the column's production units against a business rule. It then
 * hands the dialog the column's sow filter entity, the 0-based index and SaveSowFilterResult as
 * the save handler. SaveSowFilterResult copies the edited filter into that same column of
 * CurrentItem, so the index given out and the index used on save must match. Applying filters only
 * happens once the current item's filter check passes.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Module FilterPeriodResult
    /// </summary>
	public partial class FilterPeriodResultModule : Lanlavik.Porc.Core.Common.Modules.POFilterBreedingModule<FilterPeriodResult, FilterPeriodResultView>
	{
		#region Commands
		public Lanlavik.Windows.Input.ViewCommand SowFilterColumnCommand
		{
			get
			{
				return base.GetValue<Lanlavik.Windows.Input.ViewCommand>(SowFilterColumnCommandProperty);
			}
		}
		
        private static void SowFilterColumnCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<FilterPeriodResultModule> e)
		{
            int? columnNo = (int?)e.Parameter;
            // A null parameter makes both comparisons false, so nothing happens, and only values 1
            // to 4 go on. For example, 3 becomes index 2 after the decrement.
            if ((columnNo >= 1) && (columnNo <= 4))
            {
                columnNo--;  // Colonne 0 -> 3 pour le tableau

                // The dialog opens only if this column's production unit rule passes
                // CheckBusinessResult.
                if (e.EntityView.CurrentItem.CheckBusinessResult(PeriodResultRule.CheckFilterPeriodResultProductionUnit(e.EntityView.CurrentItem.UpdatingEntity.FilterPeriodResultColumns[columnNo.Value], e.EntityView.CurrentItem.UpdatingEntity.FilterPeriodResultColumns[columnNo.Value].SowFilterResult.ProductionUnitIds)))
                {
                    SowFilterPeriodResultParameter sowFilterPeriodResultParameter = new SowFilterPeriodResultParameter();
                    sowFilterPeriodResultParameter.Context = e.EntityView;
                    sowFilterPeriodResultParameter.ColumnNo = columnNo.Value;
                    sowFilterPeriodResultParameter.SowFilterResult = e.EntityView.CurrentItem.FilterPeriodResultColumns[columnNo.Value].SowFilterResult.UpdatingEntity;

                    sowFilterPeriodResultParameter.SowFilterResult.ShowParent = false;
                    sowFilterPeriodResultParameter.SowFilterResult.ShowRemarks = false;
                    sowFilterPeriodResultParameter.SowFilterResult.ShowEvent = false;
                    sowFilterPeriodResultParameter.SowFilterResult.ShowParity = false;
                    sowFilterPeriodResultParameter.SowFilterResult.ShowBatch = false;
                    sowFilterPeriodResultParameter.SowFilterResult.ShowLocalization = false;
                    sowFilterPeriodResultParameter.SowFilterResult.ShowToCull = false;

                    sowFilterPeriodResultParameter.SaveHandler = e.EntityView.SaveSowFilterResult;

                    SowFilterPeriodResultFormProxy.Instance.ShowDialog(false, sowFilterPeriodResultParameter);                    
                }
            }			
		}
        #endregion

        #region Methodes 
        /// <summary>
        /// Throws on null. Otherwise it overwrites the column's sow filter through SetValues and
        /// returns a freshly created BusinessResult.
        /// </summary>
        private BusinessResult SaveSowFilterResult(SowFilterResult sowFilterResult, int columnNo)
        {
            if (sowFilterResult == null)
            {
                throw new System.ArgumentNullException("sowFilterResult");
            }

            var businessResult = new BusinessResult();

            this.CurrentItem.FilterPeriodResultColumns[columnNo].SowFilterResult.SetValues(sowFilterResult, true);

            return businessResult;
        }
        #endregion

        #region OnApplyFilters
        protected override void OnApplyFilters()
        {
            // Base filtering runs only when the result of CheckFilter passes CheckBusinessResult;
            // otherwise no filter is applied.
            if (CurrentItem.CheckBusinessResult(CurrentItem.CheckFilter()))
            {
                
                base.OnApplyFilters();
            }
        }
        #endregion
    }
}
