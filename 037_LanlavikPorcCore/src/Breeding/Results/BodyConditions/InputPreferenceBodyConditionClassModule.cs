/*
 * Module behind the preference body-condition class form, holding the remark list that the form's
 * parameter handler fills. On each save of its manager it gathers the current entity's four
 * preference classes and sends them to the body-condition service for the navigation context's
 * farm group. GetDecimalNumber reloads the remarks itself and asks BodyConditionRule for the
 * decimal value of one kind, using the entity being edited.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    public class InputPreferenceBodyConditionClassModule : Common.Modules.POInputItemModule<UIPreferenceBodyConditionClass, InputPreferenceBodyConditionClass.UIPreferenceBodyConditionClassView>
    {
        #region Properties

        /// <summary>
        /// Filled by the form after a successful, non-empty remark load; stays null until then.
        /// </summary>
        public List<Porc.Core.Common.Remarks.Remark> Remarks
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        public InputPreferenceBodyConditionClassModule()
        {
            // Attached once in the constructor, so every save executed by the manager triggers the
            // service call below.
            Manager.SaveExecuted += Manager_SaveExecuted;
        }

        #endregion

        #region Private Methods

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Always exactly these four classes, in this order, whatever was edited.
            var preferenceBodyConditionClasses = new List<PreferenceBodyConditionClass>()
                {
                    CurrentEntity.PreferenceBackfatThickness, 
                    CurrentEntity.PreferenceMuscleThickness, 
                    CurrentEntity.PreferenceNote, 
                    CurrentEntity.PreferenceWeight
                };

            // Reads FarmGroupId.Value, so the navigation context must carry a farm group id when a
            // save runs; the service's result goes through CheckBusinessResult.
            CheckBusinessResult(ServiceProviderHelper<IBodyConditionService>.Instance.SaveBodyConditionClasses(
                CurrentNavigationContext.FarmGroupId.Value, preferenceBodyConditionClasses));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null when the remark load fails or returns nothing. It reads remarks from the
        /// adapter's UpdatingEntity rather than CurrentEntity, and loads the remark list afresh
        /// instead of using Remarks.
        /// </summary>
        public int? GetDecimalNumber(BodyConditionKind bodyConditionKind)
        {
             int? decimalNumber = null;
            var loadRemarks = this.InstanceFor<Porc.Core.Common.Remarks.RemarkDataProvider>(Common.Remarks.RemarkDataProvider.Description).LoadRemarks(
                Common.Remarks.RemarkConceptKind.BodyCondition, Common.Remarks.RemarkSubConceptKind.None);

            CheckBusinessResult(loadRemarks);

            if (loadRemarks.IsSuccess && loadRemarks.Value.IsNotNullOrEmpty())
            {
                decimalNumber = BodyConditionRule.GetValueDecimal(
                    bodyConditionKind
                    , null
                    , ((EditableAdapterBase<UIPreferenceBodyConditionClass>)base.CurrentItem).UpdatingEntity.PreferenceBodyConditionRemarks.Where(item => item.BodyConditionKind == bodyConditionKind).ToList()
                    , loadRemarks.Value.ToList());
            }

            return decimalNumber;
        }

        #endregion
    }
}
