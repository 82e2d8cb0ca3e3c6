namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

    /// <summary>Métier lié à l'entité <see cref="BreedingTransfer" />.</summary>
    public static class BreedingTransferRule
    {
        #region Base de données

        /// <summary>Contrôle de l'entité BreedingTransfer</summary>
        /// <param name="breedingTransfer">L'entité <see cref="BreedingTransfer" />.</param>
        /// <param name="transferBreeder">Controle BreedingTransfer date.</param>
        /// <param name="sowWeightMin">Le poids minimum de la truie.</param>
        /// <param name="sowWeightMax">Le poids maximum de la truie.</param>
        /// <param name="boarWeightMin">Le poids minimum du verrat.</param>
        /// <param name="boarWeightMax">Le poids maximum du verrat.</param>
        /// <param name="firstHealthTreatmentEntry">Date du premier traitement sanitaire de l'entrée....</param>
        /// <returns>Erreurs</returns>
        public static BusinessResult CheckBreedingTransfer(BreedingTransfer breedingTransfer, TransferBreeder transferBreeder, int? sowWeightMin, int? sowWeightMax, int? boarWeightMin, int? boarWeightMax, DateTime? firstHealthTreatmentEntry)
        {
            if (breedingTransfer == null)
            {
                throw new ArgumentNullException("breedingTransfer");
            }

            if (transferBreeder == null)
            {
                throw new ArgumentNullException("transferBreeder");
            }

            var result = new BusinessResult();

            // Mandatory fields are checked first. Everything after this step assumes they are
            // present, in particular that TransferDate has a value.
            var resultTemp = CheckMandatoryValues(breedingTransfer);

            result.Merge(resultTemp);

            // The date and weight checks run only when every mandatory field is present. Otherwise
            // TransferDate.Value would throw on a missing date, so a caller with empty fields gets
            // only the mandatory-field errors.
            if (result.IsSuccess)
            {
                // Sex, last event, register numbers, entry date and the last output treatment all
                // come from transferBreeder. The first entry treatment date is passed in
                // separately by the caller.
                resultTemp = CheckTransferDate(breedingTransfer.TransferDate.Value, transferBreeder.Sex, transferBreeder.LastEventKind, transferBreeder.LastEventNature, transferBreeder.LastEventDate, transferBreeder.RegisterNoOutput, transferBreeder.AdditionalNoOutput, transferBreeder.EntryDate, transferBreeder.LastHealthTreatmentOutput, firstHealthTreatmentEntry);

                // Date violations are re-attached to the TransferDate property because
                // CheckTransferDate adds its errors without a property. This lets them surface on
                // that field.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingTransfer.TransferDate, resultTemp));

                resultTemp = CheckTransferWeight(breedingTransfer.Weight, transferBreeder.Sex, sowWeightMin, sowWeightMax, boarWeightMin, boarWeightMax);

                // Weight violations are re-attached to the Weight property in the same way.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => breedingTransfer.Weight, resultTemp));
            }
            
            return result;
        }

        /// <summary>
        /// Contrôles communs à la création et à la modification.
        /// </summary>
        /// <param name="breedingTransfer">Les données saisies : tableau de bord, fiche IP ou autre</param>
        /// <returns>Erreurs</returns>
        private static BusinessResult CheckMandatoryValues(BreedingTransfer breedingTransfer)
        {
            var result = new BusinessResult();

            if (GuidHelper.IsNullOrEmpty(breedingTransfer.BreederId))
            {
                result.AddError(() => breedingTransfer.BreederId, BusinessErrorKindsCore.BreederMandatory, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.BreederMandatory");
            }

            if (!breedingTransfer.TransferDate.HasValue)
            {
                result.AddError(() => breedingTransfer.TransferDate, BusinessErrorKindsCore.Transfer.TransferDateMandatory, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferDateMandatory");
            }

            if (GuidHelper.IsNullOrEmpty(breedingTransfer.ProductionUnitOutputId))
            {
                result.AddError(() => breedingTransfer.ProductionUnitOutputId, BusinessErrorKindsCore.Transfer.ProductionUnitOutputIdMandatory, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.ProductionUnitOutputIdMandatory");
            }

            if (GuidHelper.IsNullOrEmpty(breedingTransfer.ProductionUnitEntryId))
            {
                result.AddError(() => breedingTransfer.ProductionUnitEntryId, BusinessErrorKindsCore.Transfer.ProductionUnitEntryIdMandatory, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.ProductionUnitEntryIdMandatory");
            }

            if (breedingTransfer.RegisterNoEntry.IsNullOrEmpty())
            {
                result.AddError(() => breedingTransfer.RegisterNoEntry, BusinessErrorKindsCore.Transfer.RegisterNoEntryMandatory, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RegisterNoEntryMandatory");
            }

            return result;
        }

        /// <summary>Check si la date du transfert est correct ou non</summary>
        /// <param name="transferDate">Date de transfert saisie</param>
        /// <param name="sex">gestion si transfert sur le  sexe</param>
        /// <param name="lastEventKind">Dernier événement type de la truie dont on vérifie le transfert</param>
        /// <param name="lastEventNature">Dernier événement nature de la truie dont on vérifie le transfert</param>
        /// <param name="lastEventDate">Date du Dernier événement réalisé sur la truie dont on vérifie le transfert</param>
        /// <param name="registerNo">Numéro d'immatriculation de la truie</param>
        /// <param name="additionalNo">Numéro d'immatriculation supplémentaire </param>
        /// <param name="entryDate">Date d'entrée de la truie</param>
        /// <param name="lastHealthTreatmentOutput">Date du dernier traitement sanitaire de la sortie....</param>
        /// <param name="firstHealthTreatmentEntry">Date du premier traitement sanitaire de l'entrée....</param>
        /// <returns>Erreurs</returns>
        public static BusinessResult CheckTransferDate(DateTime transferDate, Porc.Core.Breeding.Sex sex, BreedingEventKind? lastEventKind, BreedingEventNature? lastEventNature, DateTime? lastEventDate, string registerNo, string additionalNo, DateTime entryDate, DateTime? lastHealthTreatmentOutput, DateTime? firstHealthTreatmentEntry)
        {
            var result = new BusinessResult();

            // Le transfert doit être réalisé après l'événement sur la truie
            if (lastEventDate != null && transferDate.IsLessThan(lastEventDate))
            {
                // Only the sow message names the kind of the last event. The boar message also
                // covers any other sex value.
                if (sex == Porc.Core.Breeding.Sex.Female)
                {
                    result.AddError(BusinessErrorKindsCore.Transfer.TransferDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.SowTransferDateInvalid", lastEventKind.GetResourceString(), lastEventDate);
                }
                else
                {
                    result.AddError(BusinessErrorKindsCore.Transfer.TransferDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.BoarTransferDateInvalid", lastEventDate);
                }
            }

            // date transfert <> date entrée en élevage
            if (transferDate.IsEqualTo(entryDate))
            {
                result.AddError(BusinessErrorKindsCore.Transfer.TransferDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferDateInvalid", entryDate);
            }

            // pas de transfert pendant la lactation
            if (lastEventDate != null && (lastEventKind == BreedingEventKind.BirthOrAbortion || (lastEventKind == BreedingEventKind.Weaning && lastEventNature == BreedingEventNature.PartialWeaning)))
            {
                // The animal is named by its register number, or by its additional number when the
                // register number is null or empty.
                result.AddError(BusinessErrorKindsCore.Transfer.TransferDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferDuringNursing", registerNo.IsNullOrEmpty() ? additionalNo : registerNo);
            }

            // date transfert >date soin <sortie élevage
            if (lastHealthTreatmentOutput != null && lastHealthTreatmentOutput.IsGreaterThan(transferDate))
            {
                result.AddError(BusinessErrorKindsCore.Transfer.TransferDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferSanitarySup", lastHealthTreatmentOutput);
            }

            // date de soins entrée <date transfert
            if (firstHealthTreatmentEntry != null && firstHealthTreatmentEntry.IsLessThan(((DateTime?)transferDate)))
            {
                result.AddError(BusinessErrorKindsCore.Transfer.TransferDateInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.TransferSanitaryInf", firstHealthTreatmentEntry);
            }

            return result;
        }

        /// <summary>Contrôle le poids de transfert</summary>
        /// <param name="weight">Poids du transfert.</param>
        /// <param name="sex">Le sexe de la bête.</param>
        /// <param name="sowWeightMin">Le poids minimum de la truie.</param>
        /// <param name="sowWeightMax">Le poids maximum de la truie.</param>
        /// <param name="boarWeightMin">Le poids minimum du verrat.</param>
        /// <param name="boarWeightMax">Le poids maximum du verrat.</param>
        /// <returns>Erreurs</returns>
        public static BusinessResult<decimal?> CheckTransferWeight(decimal? weight, Porc.Core.Breeding.Sex? sex, int? sowWeightMin, int? sowWeightMax, int? boarWeightMin, int? boarWeightMax)
        {
            var result = new BusinessResult<decimal?>();

            // A null weight is not checked and counts as valid, since the weight is optional.
            if (weight != null)
            {
                int min;
                int max;

                // Only the limits for the animal's sex are passed on. When the sex is unknown or
                // null, both sow and boar limits go to GetMiniMaxiWeight, which resolves them into
                // one range.
                if (sex == Porc.Core.Breeding.Sex.Female)
                {
                    BreedingOutputRule.GetMiniMaxiWeight(sowWeightMin, sowWeightMax, null, null, out min, out max);
                    
                }
                else if (sex == Breeding.Sex.Male)
                {
                    BreedingOutputRule.GetMiniMaxiWeight(null, null, boarWeightMin, boarWeightMax, out min, out max);
                }
                else
                {
                    BreedingOutputRule.GetMiniMaxiWeight(sowWeightMin, sowWeightMax, boarWeightMin, boarWeightMax, out min, out max);
                }

                // Both bounds are checked independently. If min is above max, a single weight can
                // raise both errors.
                if (weight < min)
                {
                    result.AddError(BusinessErrorKindsCore.Transfer.WeightInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.OutputWeightLowerThanMin", min);
                }

                if (weight > max)
                {
                    result.AddError(BusinessErrorKindsCore.Transfer.WeightInvalid, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.OutputWeightUpperThanMax", max);
                }
            }

            // The weight is handed back only when it passed. On failure Value keeps its default.
            if (result.IsSuccess)
            {
                result.Value = weight;
            }

            return result;
        }

        /// <summary>Détermine si un numéro d'immatriculation d'entrée donné est déjà utilisé par un transfert</summary>
        /// <param name="productionUnitId">L'identifiant de l'unité de production.</param>
        /// <param name="registerNo">Le numéro d'immatriculation.</param>
        /// <param name="transfers">La liste des transferts existants.</param>
        /// <returns><c>true</c> si le numéro d'immatriculation d'entrée est déjà utilisé, sinon <c>false</c>.</returns>
        public static bool IsUsedRegisterNo(Guid productionUnitId, string registerNo, System.Collections.Generic.List<BreedingTransfer> transfers)
        {
            BreedingTransfer breedingTransfer = null;

            // A null or empty number is never reported as used. Without it, several animals could
            // then share an empty number.
            if (!registerNo.IsNullOrEmpty())
            {
                // A match needs both the same entry production unit and an exact, case-sensitive
                // match on the number. The same number in another unit is allowed.
                breedingTransfer = transfers.FirstOrDefault(item => item.ProductionUnitEntryId.IsEqual(productionUnitId) && item.RegisterNoEntry == registerNo);
            }

            return breedingTransfer != null;
        }

        /// <summary>Détermine si un numéro de boucle d'entrée donné est déjà utilisé par un transfert</summary>
        /// <param name="productionUnitId">L'identifiant de l'unité de production.</param>
        /// <param name="earTagNo">Le numéro de boucle.</param>
        /// <param name="transfers">La liste des transferts existants.</param>
        /// <returns><c>true</c> si le numéro de boucle d'entrée est déjà utilisé, sinon <c>false</c>.</returns>
        public static bool IsUsedEarTagNo(Guid productionUnitId, string earTagNo, System.Collections.Generic.List<BreedingTransfer> transfers)
        {
            BreedingTransfer breedingTransfer = null;

            // A null or empty ear tag is never reported as used.
            if (!earTagNo.IsNullOrEmpty())
            {
                // A match is scoped to the entry production unit and needs an exact,
                // case-sensitive match on the tag.
                breedingTransfer = transfers.FirstOrDefault(item => item.ProductionUnitEntryId.IsEqual(productionUnitId) && item.EarTagNoEntry == earTagNo);
            }

            return breedingTransfer != null;
        }
        #endregion
    }
}
