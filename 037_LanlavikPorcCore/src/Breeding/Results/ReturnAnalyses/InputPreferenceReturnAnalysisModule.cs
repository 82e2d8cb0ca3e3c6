/*
 * Saves return-analysis preferences. Each save the manager executes sends the current entity's
 * parity and two covering-interval preferences to the return analysis service for the navigation
 * context's farm group, then passes the service's answer to CheckBusinessResult.
 */
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses
{
	/// <summary>
	/// Represents a <see cref="POInputItemModule{TEntity,TView}"/> for <see cref="InputPreferenceReturnAnalysis.UIPreferenceReturnAnalysisView"/>.
	/// </summary>
	public class InputPreferenceReturnAnalysisModule : POInputItemModule<UIPreferenceReturnAnalysis, InputPreferenceReturnAnalysis.UIPreferenceReturnAnalysisView>
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="InputPreferenceReturnAnalysisModule"/> class.
		/// </summary>
		public InputPreferenceReturnAnalysisModule()
		{
			// Subscribing in the constructor ties every save of this module's manager to the
			// service call below.
			Manager.SaveExecuted += Manager_SaveExecuted;
		}

		#endregion

		#region Event
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
		{
			// This needs a farm group in the current navigation context, because FarmGroupId.Value
			// is read without a check.
			CheckBusinessResult(ServiceProviderHelper<IReturnAnalysisService>.Instance.SavePreferences(CurrentNavigationContext.FarmGroupId.Value, CurrentEntity.PreferenceParity, CurrentEntity.PreferenceIntervalCoveringOnCovering, CurrentEntity.PreferenceIntervalWeaningFirstCovering));
		}

		#endregion
	}
}
