/*
 * Validates edits to a sow sheet's identity, transfer-entry date and transfer-output fields before
 * the proposed values are accepted. Each Changing handler builds a BusinessResult, applies
 * mandatory-value rules, then calls CheckEarTagNo or CheckRegisterNo. These query a breeding
 * service for a duplicate in a target production unit and, when the duplicate belongs to a sow
 * with an exit date, ask the user through a confirm dialog to remove or renumber it. On success
 * the returned bool is stored on the entity view as a confirmation flag. Every handler ends by
 * passing the accumulated result to the view's CheckBusinessResult, and some set CancelValue when
 * the user declines.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        #region Entry

        /// <summary>
        /// EntryEarTagNoProperty Changing event.
        /// </summary>
        private void EntryEarTagNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string> e)
        {
            BusinessResult businessResult = new BusinessResult();
            // A null or empty ear tag skips the lookup, so clearing the tag reaches
            // CheckBusinessResult with an empty result.
            if (string.IsNullOrEmpty(e.ProposedValue) == false)
            {
                //recherche si l'identifiant boucle existe dans le lot choisi
                var checkEarTagNo = CheckEarTagNo(this.CurrentNavigationContext.ProductionUnitId.Value, this.Id, e.ProposedValue, true);
                businessResult.Merge(checkEarTagNo);
                // The flag is written only when no error was merged; a duplicate on a sow still
                // present adds an error here because addErrorIfExist is true.
                if (businessResult.IsSuccess == true)
                {
                    // The flag is true only when the duplicate belonged to an exited sow and the
                    // user confirmed its removal; it stays false when no duplicate exists.
                    e.EntityView.HasConfirmEarTagNoUpdate = checkEarTagNo.Value;
                }
            }
            e.EntityView.CheckBusinessResult(businessResult);
        }


        /// <summary>
        /// EntryRegisterNoProperty Changing event.
        /// </summary>
        private void EntryRegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetProductionUnitIdentity, SowSheetProductionUnitIdentityView, string> e)
        {
            BusinessResult businessResult = new BusinessResult();
            // Unlike the ear-tag handler, whitespace-only input counts as empty here.
            if (string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                businessResult.AddError(BusinessErrorKindsCore.RegisterNoEmpty, "Core.Breeding.SowSheets.Errors.RegisterNoMandatory");
            }
            else
            {
                // Any non-blank change to the entry register number asks for confirmation before
                // the duplicate lookup, even when the current value is blank.
                if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingEntryControl.UpdateRegisterNo")) == System.Windows.MessageBoxResult.OK)
                {
                    var checkRegisterNo = CheckRegisterNo(this.CurrentNavigationContext.ProductionUnitId.Value, this.Id, e.ProposedValue, true);
                    businessResult.Merge(checkRegisterNo);
                    if (businessResult.IsSuccess == true)
                    {
                        e.EntityView.HasConfirmRegisterNoUpdate = checkRegisterNo.Value;
                    }
                }
                else
                {
                    // Declining cancels the proposed value without adding an error, so the result
                    // passed on below is still successful.
                    e.CancelValue = true;
                }
            }
            e.EntityView.CheckBusinessResult(businessResult);
        }
        #endregion  Entry

        #region  TransferEntryEventDateProperty

        private void TransferEntryEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, System.DateTime?> e)
        {
            BusinessResult businessResult = new BusinessResult();
            // A null date adds an error, which skips the later steps that read
            // ProposedValue.Value.
            if (e.ProposedValue == null)
            {
                businessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid,
                "Core.Breeding.SowSheets.Errors.EntryDateMandatory");
            }

            if (businessResult.IsSuccess)
            {
                //Check préférence sur la date
                var preferenceSpecificationResult = e.EntityView.Module.InstanceFor(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                // If loading the preference specification fails, its errors are merged and the
                // tolerance and transfer-rule checks are skipped.
                businessResult.Merge(preferenceSpecificationResult);
                if (businessResult.IsSuccess)
                {
                    // The tolerance check runs only after the preferences have loaded, since it
                    // reads values from them.
                    businessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecificationResult.Value.TransferDateToleranceMax, preferenceSpecificationResult.Value.TransferDateToleranceMaxWarning, null));
                }
            }
            // This runs only if the date is present, the preferences loaded and the tolerance
            // check added no error.
            if (businessResult.IsSuccess)
            {
                // Breeder and piglet treatments from Entity are combined into one list, so
                // CheckTransferEntryDate receives both together with the updating entity's
                // breeding events.
                List<SowSheetHealthTreatment> healthTreatments = new List<SowSheetHealthTreatment>();
                healthTreatments.AddRange(this.Entity.BreederHealthTreatments);
                healthTreatments.AddRange(this.Entity.PigletHealthTreatments);
                businessResult.Merge(SowSheetRule.CheckTransferEntryDate(e.ProposedValue.Value, e.EntityView.ProductionUnitId, this.UpdatingEntity.BreedingEvents, healthTreatments));
            }
            e.EntityView.CheckBusinessResult(businessResult);
        }
        #endregion  TransferEntryEventDateProperty

        #region  TransferOutput

        private void TransferOutputRegisterNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string> e)
        {
            BusinessResult businessResult = new BusinessResult();
            // The register number is mandatory on a transfer output only once its event date is
            // set; without a date, a blank value passes.
            if (e.EntityView.EventDate.HasValue == true && string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                businessResult.AddError(BusinessErrorKindsCore.RegisterNoEmpty, "Core.Breeding.SowSheets.Errors.RegisterNoMandatory");
            }
            if (businessResult.IsSuccess && string.IsNullOrWhiteSpace(e.ProposedValue) == false)
            {
                // Because the || short-circuits, a first entry over a blank current value goes
                // straight to the lookup, and only replacing an existing number shows the dialog.
                if (string.IsNullOrWhiteSpace(e.CurrentValue) == true || DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingEntryControl.UpdateRegisterNo")) == System.Windows.MessageBoxResult.OK)
                {
                    // With no destination production unit there is no unit to search, so the value
                    // is accepted unchecked; DestinationProductionUnitIdProperty_Changing checks
                    // the stored number when a destination is chosen.
                    if (GuidHelper.IsNullOrEmpty(e.EntityView.DestinationProductionUnitId) == false)
                    {
                        var checkRegisterNo = CheckRegisterNo(e.EntityView.DestinationProductionUnitId, this.Id, e.ProposedValue, true);
                        businessResult.Merge(checkRegisterNo);
                        if (businessResult.IsSuccess == true)
                        {
                            e.EntityView.HasConfirmRegisterNoUpdate = checkRegisterNo.Value;
                        }
                    }
                }
                else
                {
                    e.CancelValue = true;
                }
            }
            e.EntityView.CheckBusinessResult(businessResult);
        }

        private void DestinationProductionUnitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, System.Guid> e)
        {
            BusinessResult businessResult = new BusinessResult();
            // The destination is mandatory only when the event date is set; the duplicate checks
            // below run only when no error was raised here.
            if (e.EntityView.EventDate.HasValue == true && GuidHelper.IsNullOrEmpty(e.ProposedValue))
            {
                businessResult.AddError(BusinessErrorKindsCore.SowSheet.DestinationProductionUnitIdInvalid, "Core.Breeding.SowSheets.Errors.DestinationProductionUnitMandatory");
            }
            else
            {
                if (string.IsNullOrWhiteSpace(e.EntityView.RegisterNo) == false)
                {
                    // addErrorIfExist is false, so a duplicate on a sow still present in the new
                    // unit adds no error. For example, a number already held there by a present
                    // sow yields a successful result with Value false, and the flag is reset to
                    // false.
                    var checkRegisterNo = CheckRegisterNo(e.ProposedValue, this.Id, e.EntityView.RegisterNo, false);
                    businessResult.Merge(checkRegisterNo);
                    if (businessResult.IsSuccess == true)
                    {
                        e.EntityView.HasConfirmRegisterNoUpdate = checkRegisterNo.Value;
                    }
                }

                // The existing ear tag is re-checked against the new destination in the same
                // non-erroring mode as the register number above.
                if (string.IsNullOrEmpty(e.EntityView.EarTagNo) == false)
                {
                    //Recherche si l'identifiant boucle existe déjà pour la nouvelle unité de production.
                    var checkEarTagNo = CheckEarTagNo(e.ProposedValue, this.Id, e.EntityView.EarTagNo, false);
                    businessResult.Merge(checkEarTagNo);
                    if (businessResult.IsSuccess == true)
                    {
                        e.EntityView.HasConfirmEarTagNoUpdate = checkEarTagNo.Value;
                    }
                }
            }
            e.EntityView.CheckBusinessResult(businessResult);
        }

        private void TransferOutputEarTagNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingTransferOutputView, string> e)
        {
            //nouvelle EarTagNo,  on recherche si elle existe deja pour une autre truie
            BusinessResult businessResult = new BusinessResult();
            // The lookup needs both a tag and a destination; if either is missing, the change
            // passes without a check.
            if (string.IsNullOrEmpty(e.ProposedValue) == false && GuidHelper.IsNullOrEmpty(e.EntityView.DestinationProductionUnitId) == false)
            {
                var checkEarTagNo = CheckEarTagNo(e.EntityView.DestinationProductionUnitId, this.Id, e.ProposedValue, true);
                businessResult.Merge(checkEarTagNo);
                if (businessResult.IsSuccess == true)
                {
                    e.EntityView.HasConfirmEarTagNoUpdate = checkEarTagNo.Value;
                }
            }
            e.EntityView.CheckBusinessResult(businessResult);
        }

        /// <summary>
        /// Returns Value true only when the tag is used by a sow with an exit date and the user
        /// agrees to remove it. When addErrorIfExist is false, no path adds an error of its own,
        /// though service errors are still merged.
        /// </summary>
        private static BusinessResult<bool> CheckEarTagNo(System.Guid productionUnitId, System.Guid sowId, string earTagNo, bool addErrorIfExist)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            //recherche si l'identifiant boucle existe
            List<EntryBreeder> entryBreeders = new List<EntryBreeder>() { new EntryBreeder() { Id = sowId, EarTagNo = earTagNo } };
            var earTagNoUseResult = ServiceProviderHelper<IBreedingEntryService>.Instance.ExistEarTagNos(productionUnitId, entryBreeders);
            result.Merge(earTagNoUseResult);
            // The Count guard avoids indexing an empty reply; a failed service call or unused tag
            // returns Value false.
            if (result.IsSuccess == true && earTagNoUseResult.Value.Count > 0 && earTagNoUseResult.Value[0].IsEarTagNoUse)
            {
                //L'identifiant boucle existe, on propose de le supprimer de la truie à la date de sortie
                if (earTagNoUseResult.Value[0].EarTagNoOutputDate.HasValue)
                {
                    // The tag and the duplicate sow's exit date are passed as format arguments to
                    // the removal prompt.
                    if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingEntryControl.DeleteEarTagNo", earTagNo, earTagNoUseResult.Value[0].EarTagNoOutputDate.Value)) == System.Windows.MessageBoxResult.OK)
                    {
                        result.Value = true;
                    }
                    else if (addErrorIfExist == true)
                    {
                        result.AddError(BusinessErrorKindsCore.EarTagNoExistWithNo, "Core.Breeding.SowSheets.Errors.EarTagNoExistWithNo", earTagNo);
                    }
                }
                //L'identifiant existe avec une truie qui est encore présente sur le lot
                else if (addErrorIfExist == true)
                {
                    result.AddError(BusinessErrorKindsCore.EarTagNoExistWithNo, "Core.Breeding.SowSheets.Errors.EarTagNoExistWithNo", earTagNo);
                }
            }
            return result;
        }

        /// <summary>
        /// Follows the same decision path as CheckEarTagNo, but the service takes the sow id and
        /// number directly and returns one usage record instead of a list.
        /// </summary>
        private static BusinessResult<bool> CheckRegisterNo(System.Guid productionUnitId, System.Guid sowId, string registerNo, bool addErrorIfExist)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            var registerNoUseResult = ServiceProviderHelper<IBreederService>.Instance.ExistRegisterNo(productionUnitId, sowId, registerNo);
            result.Merge(registerNoUseResult);
            // A null usage record is treated as "not in use", giving a successful result with
            // Value false.
            if (result.IsSuccess == true && registerNoUseResult.Value != null && registerNoUseResult.Value.IsRegisterNoUse)
            {
                //Le numéro de souche est en doublon mais la truie a été sortie
                //On propose de supprimer le numéro de souche en doublon
                if (registerNoUseResult.Value.RegisterNoOutputDate.HasValue)
                {
                    // The register number and the duplicate sow's exit date fill the renumbering
                    // prompt; confirming sets Value true instead of adding an error.
                    if (DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingEntryControl.RenumberRegisterNo", registerNo, registerNoUseResult.Value.RegisterNoOutputDate.Value)) == System.Windows.MessageBoxResult.OK)
                    {
                        result.Value = true;
                    }
                    else if (addErrorIfExist == true)
                    {
                        result.AddError(BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.SowSheets.Errors.RegisterNoExistWithNo", registerNo);
                    }
                }
                //Le numéro de souche est en doublon avec une truie présente sur ce lot
                else if (addErrorIfExist == true)
                {
                    result.AddError(BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.SowSheets.Errors.RegisterNoExistWithNo", registerNo);
                }
            }
            return result;
        }

        #endregion TransferOutput

    }
}
