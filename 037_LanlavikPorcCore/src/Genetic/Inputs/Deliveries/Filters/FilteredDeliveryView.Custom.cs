/*
 * Adds computed display properties and a command to the filtered delivery row view. On every read,
 * the recipient code and name look up the third for the current farm through the third data
 * provider. A right type is exposed only for rows that are both edited and exported. The command
 * asks for confirmation, clears the exported flag through the delivery service and, if that
 * succeeds, mirrors the change in the view.
 */
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters
{
    public partial class FilteredDeliveryView
    {
        #region Properties

        [DependOn("RecipientThirdId")]
        public string RecipientCode
        {
            get
            {
                var farm = NavigationDataProvider.GlobalNavigationContext.FarmId.GetValueOrDefault();
                var third = Module.InstanceFor<ThirdDataProvider>().LoadThird(farm, RecipientThirdId);

                // Returns null when CheckBusinessResult rejects the lookup. RecipientName repeats
                // the same load, so reading both properties costs two lookups.
                return CheckBusinessResult(third) ? ThirdRule.GetDisplayedNumber(third.Value) : null;
            }
        }

        [DependOn("RecipientThirdId")]
        public string RecipientName
        {
            get
            {
                var farm = NavigationDataProvider.GlobalNavigationContext.FarmId.GetValueOrDefault();
                var third = Module.InstanceFor<ThirdDataProvider>().LoadThird(farm, RecipientThirdId);

                return CheckBusinessResult(third) ? third.Value.Name : null;
            }
        }

        [DependOn(nameof(IsEdited))]
        [DependOn(nameof(IsExported))]
        public RightType IsCancellingExportedStatusRightType
        {
            get
            {
                // Both flags are nullable and only true counts, so IsEdited true with IsExported
                // null yields RightType.None.
                if (IsEdited == true && IsExported == true)
                {
                    return POFunctionHelper.GetFunction("Partnership_DeliveryIsExported").Function.RightType;
                }

                return RightType.None;
            }
        }

        #endregion

        #region Commands

        public static readonly ViewCommandProperty<FilteredDeliveryView> CancellingExportedStatusCommandProperty =
            new ViewCommandProperty<FilteredDeliveryView>(nameof(CancellingExportedStatusCommand), 
                CancellingExportedStatusCommandProperty_Execute);

        public ViewCommand CancellingExportedStatusCommand => GetValue(CancellingExportedStatusCommandProperty);

        #endregion

        private static void CancellingExportedStatusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilteredDeliveryView> e)
        {
            // The delivery number is formatted into the confirmation text. Answering No changes
            // nothing.
            if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Core.Genetic.Inputs.Deliveries.InputDeliveryForm.ConfirmCancellingExportedStatus", e.EntityView.DeliveryNo), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
            {
                var result = ServiceProviderHelper<IDeliveryService>.Instance.UpdateDeliveryIsExported(e.EntityView.Id, false);
                e.EntityView.CheckBusinessResult(result);

                if (result.IsSuccess)
                {
                    // Only a successful service result clears IsExported in the view. A failed
                    // result leaves the flag as it was.
                    e.EntityView.SetValueWithoutEdit(IsExportedProperty, false);
                }
            }
        }
    }
}
