using System;
using System.Linq;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
	/// <summary>
	/// <see cref="SelectBreedingReportParameter"/> module.
	/// </summary>
	public class SelectBreedingReportParameterModule : Common.Modules.POInputItemModule<UISelectBreedingReportParameter, SelectBreedingReportParameter.UISelectBreedingReportParameterView, ReportParameterDetailModuleManager>
	{
		// Properties


		/// <summary>
		/// Rights type depending on parameters : for property 'ProductionUnitId'.
		/// </summary>
		public RightType ProductionUnitIdRightType
		{
			get
			{
				// The production unit lookup is editable only when the navigation context has
				// several breeding production units; with one, it is shown with no right.
				return CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Write : RightType.None;
			}
		}

		// Methods

		/// <summary>
		/// Constructs a new module for entity <see cref="SelectBreedingReportParameter"/>.
		/// </summary>
		public SelectBreedingReportParameterModule()
		{


			Manager.SaveExecuted += Manager_SaveExecuted;
		}

		private void Manager_SaveExecuted(object sender, Lanlavik.Windows.Data.ExecutedEventArgs e)
		{
			// First throws when no functionality matches the entity's ReportFunctionalityId.
			ReportFunctionality reportFunctionality = ReportFunctionalityRule.ReportFunctionalities.First(item => item.Id == CurrentEntity.ReportFunctionalityId);
			Guid? val = null;
			// The save level picks which navigation id owns the saved parameters; any other level
			// saves with a null owner id.
			switch (reportFunctionality.Level)
			{
				case SaveLevel.FarmGroup:
					// Value throws if the context has no id for the level asked.
					val = CurrentNavigationContext.FarmGroupId.Value;
					break;
				case SaveLevel.Farm:
					val = CurrentNavigationContext.FarmId.Value;
					break;
				case SaveLevel.ProductionUnit:
					val = CurrentNavigationContext.ProductionUnitId.Value;
					break;
			}
			// The save runs after the manager's save, and its business result is checked.
			CheckBusinessResult(ServiceModel.ServiceProviderHelper<IReportService>.Instance.SaveReportParameter(CurrentEntity.ReportParameterDetail, CurrentEntity.ReportId, reportFunctionality.Level, val));
		}

		/// <summary>
		/// Loads an instance of the <see cref="SelectBreedingReportParameter"/> entity.
		/// </summary>
		/// <param name="entity">Entity instance to load.</param>
		public void Load(UISelectBreedingReportParameter entity)
		{
			Manager.MoveCurrentTo(entity);
		}

	}
}
