/*
 * Links a newly added remark to the value row currently selected in the shown item. OnInitialized
 * subscribes to the remark-added notifier before running the base initialization. Each
 * notification then updates the selected row through BeginEdit, setting RemarkId and ValueKind
 * from the new remark. For exploitation-central and organization remarks, the row is only updated
 * when the remark's boar or sow usage fits the row's sub-concept kind. Remarks of any other
 * concept kind are applied without that check.
 */
#region Imports directives

using System;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;

#endregion Imports directives

namespace Lanlavik.Porc.Core.Common.Remarks
{
	public class InputRemarkValuesModule : POInputItemModule<RemarkValues, RemarkValuesView>
	{
		#region Initialized //*******************************************************************

		public override void OnInitialized()
		{
			// The handler is attached to the notifier instance resolved by the remark-added
			// description, so every remark added through that notifier reaches this module.
			InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Remark>>(AddRemark_Notified);
			base.OnInitialized();
		}

		private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
		{
			// Only notifications raised with a calling property and while an item is shown with a
			// value row selected are applied.
			if (e.PropertyCaller != null && CurrentItem != null && CurrentItem.Values.CurrentItem != null)
			{
				// Example: an organization remark with IsUsedForBoar true updates a row whose
				// sub-concept is BreedingCentral or SemenStorase. If only IsUsedForSow is true,
				// the row must be Allotment or SemenStorase. A flag that is anything but true
				// counts as unused, so when neither check passes the row is left untouched.
				if (e.Value.ConceptKind == RemarkConceptKind.ExploitationCentral
					|| e.Value.ConceptKind == RemarkConceptKind.Organization)
				{
					if (e.Value.IsUsedForBoar == true && (CurrentItem.Values.CurrentItem.SubConceptKind == RemarkSubConceptKind.BreedingCentral
						|| CurrentItem.Values.CurrentItem.SubConceptKind == RemarkSubConceptKind.SemenStorase))
					{
						CurrentItem.Values.CurrentItem.BeginEdit();
						CurrentItem.Values.CurrentItem.RemarkId = e.Value.Id;
						CurrentItem.Values.CurrentItem.ValueKind = e.Value.Kind;
					}
					else if (e.Value.IsUsedForSow == true && (CurrentItem.Values.CurrentItem.SubConceptKind == RemarkSubConceptKind.Allotment
						|| CurrentItem.Values.CurrentItem.SubConceptKind == RemarkSubConceptKind.SemenStorase))
					{
						CurrentItem.Values.CurrentItem.BeginEdit();
						CurrentItem.Values.CurrentItem.RemarkId = e.Value.Id;
						CurrentItem.Values.CurrentItem.ValueKind = e.Value.Kind;
					}
				}
				else
				{
					// Concept kinds other than the two breeder ones ignore the usage flags and the
					// row's sub-concept.
					CurrentItem.Values.CurrentItem.BeginEdit();
					CurrentItem.Values.CurrentItem.RemarkId = e.Value.Id;
					CurrentItem.Values.CurrentItem.ValueKind = e.Value.Kind;
				}
			}
		}

		#endregion Initialized //*******************************************************************

	} // InputRemarkValuesModule
}
