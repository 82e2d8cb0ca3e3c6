/*
 * Deletes one parity from a sow's sheet and saves the health treatments of the sow and of her
 * piglets, each returning a BusinessResult that carries the reloaded sheet on success.
 * DeleteParity loads the sow and checks SowSheetRule.CanDeleteParity. Then, in one
 * PODataAccessSession, it deletes that parity's breeding events. When that parity is the one the
 * unit's current output carries, it asks UpdateOutputsWithNewParity which output events must move
 * to the highest remaining parity and writes them. The session is completed only when every merged
 * step succeeded. The two treatment methods convert the sheet's treatment rows, hand them to the
 * matching health treatment service and then reload the sheet.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;


namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
	public partial class SowSheetService : ServiceBase, ISowSheetService
	{
        /// <summary>
        /// Builds, without saving anything, the breeding events whose parity must become newParity,
        /// starting from the output of productionUnitId. First throws if the sow has no identity
        /// for that unit. For a leaving output only that output changes. For a transfer, the source
        /// output changes, the destination unit's entry changes, and, under the rule below, the
        /// destination's output changes too. The list stays empty when the output is neither
        /// leaving nor transferring.
        /// </summary>
        private List<BreedingEvent> UpdateOutputsWithNewParity(SowSheet sow, Int32 newParity, Guid productionUnitId)
        {
            List<BreedingEvent> changedEvents = new List<BreedingEvent>();

            SowSheetProductionUnitIdentity currentProductionUnit = sow.ProductionUnitIdentities.First(item => (item.ProductionUnitId.IsEqual(productionUnitId)));

            SowSheetBreedingEvent currentOutput = null;
            // A dated regular output takes precedence over a dated transfer output, and undated
            // ones are ignored.
            if (currentProductionUnit.Output != null && currentProductionUnit.Output.EventDate.HasValue) currentOutput = currentProductionUnit.Output;
            else if (currentProductionUnit.TransferOutput != null && currentProductionUnit.TransferOutput.EventDate.HasValue) currentOutput = currentProductionUnit.TransferOutput;

            if (currentOutput.Nature == BreedingEventNature.Leaving)
            {
                // The converted event gets newParity written over its parity and is collected for
                // BreedingEventDal.UpdateBreedingEvents in DeleteParity.
                BreedingEvent destinationOutput = ConvertToBreedingEvent(sow.Id, currentOutput);
                destinationOutput.Parity = newParity;
                changedEvents.Add(destinationOutput);
            }
            else if (currentOutput.Nature == BreedingEventNature.Transfering)
            {
                // For a transfer, the source output itself takes newParity exactly as in the
                // leaving case.
                BreedingEvent sourceOutput = ConvertToBreedingEvent(sow.Id, currentOutput);
                sourceOutput.Parity = newParity;
                changedEvents.Add(sourceOutput);

                // The transfer output carries the destination unit id. If the sow has no identity
                // for that unit, only the source output is changed.
                SowSheetProductionUnitIdentity otherProductionUnit = sow.ProductionUnitIdentities.FirstOrDefault(item => (item.ProductionUnitId.IsEqual((currentOutput as SowSheetBreedingTransferOutput).DestinationProductionUnitId)));
                if (otherProductionUnit != null)
                {
                    SowSheetBreedingEvent otherProductionUnitEntry = otherProductionUnit.Entry;
                    // The destination entry is the other side of the same transfer, so it takes
                    // newParity unconditionally and keeps matching the source output.
                    BreedingEvent destinationEntry = ConvertToBreedingEvent(sow.Id, otherProductionUnitEntry);
                    destinationEntry.Parity = newParity;
                    changedEvents.Add(destinationEntry);

                    if (otherProductionUnit.Output != null && otherProductionUnit.Output.EventDate.HasValue)
                    {
                        // The destination unit's output follows the transfer only if it had the
                        // same parity as the transferred output and that unit has no event above
                        // newParity. For example, with a transfer at parity 3 and newParity 2, a
                        // destination output at parity 3 moves to 2 unless that unit still holds
                        // an event above parity 2 that the delete keeps.
                        if (currentOutput.Parity == otherProductionUnit.Output.Parity && !sow.BreedingEvents.Any(item => item.ProductionUnitId.IsEqual(otherProductionUnit.Output.ProductionUnitId) && item.Parity > newParity
                            && (item.Parity != currentOutput.Parity || (item.Kind == BreedingEventKind.Identification && item.Nature == BreedingEventNature.PigletOtherIdentity))))
                        {
                            BreedingEvent destinationOutput = ConvertToBreedingEvent(sow.Id, otherProductionUnit.Output);
                            destinationOutput.Parity = newParity;
                            changedEvents.Add(destinationOutput);
                        }
                    }
                }
            }

            return changedEvents;
        }

        /// <summary>
        /// Supprime une parité d'une fiche truie
        /// </summary>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitId">Id de l'atelier</param>
        /// <param name="sowId">Id de la truie</param>
        /// <param name="parity">Parité à supprimer</param>
        /// <returns>Résultat contenant la fiche truie</returns>
        public BusinessResult<SowSheet> DeleteParity(Guid farmId, Guid productionUnitId, Guid sowId, Int32 parity)
        {
            // The result starts with an empty SowSheet as its Value and gets the reloaded sheet
            // only once the delete and the reload both succeed.
            BusinessResult<SowSheet> businessResult = new BusinessResult<SowSheet>();
            businessResult.Value = new SowSheet();

            // domainId is passed to both DAL calls made inside the session below.
            Int32 domainId = ServiceContext.Current.DomainId;

            SowSheet sow = null;

            BusinessResult<SowSheet> loadedSowResult = LoadSowSheet(farmId, sowId);
            businessResult.Merge(loadedSowResult);

            if (businessResult.IsSuccess)
            {
                sow = loadedSowResult.Value;
            }

            // A failed load returns at once with the load errors merged and no data touched.
            if (sow == null)
            {
                return businessResult;
            }

            // A refused delete records an error but does not return, so the steps in the session
            // still run. session.Complete is called only if businessResult reports success at the
            // end.
            if (!SowSheetRule.CanDeleteParity(productionUnitId, sow.BreedingEvents, parity))
            {
                businessResult.AddError(BusinessErrorKindsCore.SowSheet.CannotDeleteParity, "Core.Breeding.SowSheets.Errors.CantDeleteParity", parity);
            }

            // The event delete and the output update share this session and are completed by its
            // single Complete call. Events of the deleted parity are removed, except
            // identification events of nature PigletOtherIdentity. For example, when deleting
            // parity 3, a leaving event at 3 is deleted while a PigletOtherIdentity identification
            // at 3 is kept.
            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Suppression des événements de reproduction de la parité
                businessResult.Merge(SowSheetDal.DeleteBreedingEvents(domainId,
                    sow.BreedingEvents.Where(item => item.Parity == parity && (item.Kind != BreedingEventKind.Identification || item.Nature != BreedingEventNature.PigletOtherIdentity))
                            .Select(item => item.Id)
                            .ToList()));

                // Traitement de la sortie
                SowSheetProductionUnitIdentity currentProductionUnit = sow.ProductionUnitIdentities.FirstOrDefault(item => (item.ProductionUnitId.IsEqual(productionUnitId)));
                
                // The output is chosen the same way as in UpdateOutputsWithNewParity: a dated
                // output first, then a dated transfer output.
                SowSheetBreedingEvent currentOutput = null;
                if (currentProductionUnit.Output != null && currentProductionUnit.Output.EventDate.HasValue) currentOutput = currentProductionUnit.Output;
                else if (currentProductionUnit.TransferOutput != null && currentProductionUnit.TransferOutput.EventDate.HasValue) currentOutput = currentProductionUnit.TransferOutput;

                // Outputs move only when the deleted parity is the one the unit's current output
                // carries. Deleting an earlier parity leaves the outputs as they are.
                if (currentOutput != null && parity == currentOutput.Parity)
                {
                    // The new parity is the highest parity among events outside the deleted
                    // parity, taken across the whole sheet from the list loaded before the delete.
                    // For example, events at parities 1, 2 and 3 with parity 3 deleted give 2. If
                    // there is no such value, or it is negative, the unit's entry parity is used.
                    Int32? maxParity = sow.BreedingEvents.Where(item => item.Parity != parity).Max(item => item.Parity);
                    if (!(maxParity.HasValue && maxParity.Value >= 0))
                    {
                        maxParity = currentProductionUnit.Entry.Parity;
                    }

                    // If the entry parity has no value either, GetValueOrDefault passes 0.
                    List<BreedingEvent> changedEvents = UpdateOutputsWithNewParity(sow, maxParity.GetValueOrDefault(), productionUnitId);

                    // UpdateBreedingEvents is called only when there is something to change. For
                    // example, it is skipped when the output is neither leaving nor transferring.
                    if (!EnumerableHelper.IsNullOrEmpty(changedEvents))
                    {
                        businessResult.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, changedEvents));
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (businessResult.IsSuccess)
            {
                // The sheet is reloaded after the session, so the returned value reflects the
                // stored state rather than the in-memory sow used above.
                BusinessResult<SowSheet> updatedSowSheetResult = this.LoadSow(farmId, sowId);
                businessResult.Merge(updatedSowSheetResult);
                if (businessResult.IsSuccess)
                {
                    businessResult.Value = updatedSowSheetResult.Value;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Sauvegarde les traitements sanitaires de la mère liés aux saillies
        /// </summary>
        /// <param name="specificationId">Identifiant de l'atelier où les ajouts ont eu lieu</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="productionUnitId">Identifiant de l'Atelier actif</param>
        /// <param name="sowId">Identifiant de la mère</param>
        /// <param name="addedTreatments">Nouvelles informations à ajouter</param>
        /// <param name="updatedTreatments">Informations mises à jour</param>
        /// <param name="deletedTreatmentIds">Traitements à supprimer</param>
        /// <returns>Résultat du traitement</returns>
        public BusinessResult<SowSheet> SaveBreederHealthTreatments(Int32 specificationId, Guid farmId, Guid productionUnitId, Guid sowId, List<SowSheetBreederHealthTreatment> addedTreatments, List<SowSheetBreederHealthTreatment> updatedTreatments, List<Guid> deletedTreatmentIds)
        {
            // Both lists are required and throw ArgumentNullException when null.
            // deletedTreatmentIds goes to the service as given.
            if (addedTreatments == null)
            {
                throw new ArgumentNullException("addedTreatments");
            }
            if (updatedTreatments == null)
            {
                throw new ArgumentNullException("updatedTreatments");
            }

            BusinessResult<SowSheet> businessResult = new BusinessResult<SowSheet>();

            List<BreederHealthTreatment> addedTreatmentsOk = new List<BreederHealthTreatment>();
            List<BreederHealthTreatment> updatedTreatmentsOk = new List<BreederHealthTreatment>();

            // Each sheet treatment is converted into a BreederHealthTreatment bound to sowId,
            // keeping the order of the input lists.
            foreach (SowSheetBreederHealthTreatment newTreatment in addedTreatments)
            {
                addedTreatmentsOk.Add(SowSheetRule.ConvertSowSheetBreederHealthTreatmentToBreederHealthTreatment(sowId, newTreatment));
            }
            foreach (SowSheetBreederHealthTreatment updatedTreatment in updatedTreatments)
            {
                updatedTreatmentsOk.Add(SowSheetRule.ConvertSowSheetBreederHealthTreatmentToBreederHealthTreatment(sowId, updatedTreatment));
            }

            // Saving is delegated to BreederHealthTreatmentService, and its result, errors
            // included, is merged into businessResult.
            BreederHealthTreatmentService service = new BreederHealthTreatmentService();
            businessResult.Merge(service.SaveBreederHealthTreatments(specificationId, productionUnitId, addedTreatmentsOk, updatedTreatmentsOk, deletedTreatmentIds));

            if (businessResult.IsSuccess)
            {
                // The sheet is reloaded only after a successful save, so the caller receives it
                // with the new treatments. On failure, Value is not assigned here and the merged
                // errors are returned.
                BusinessResult<SowSheet> updatedSowSheetResult = this.LoadSow(farmId, sowId);
                businessResult.Merge(updatedSowSheetResult);
                if (businessResult.IsSuccess)
                {
                    businessResult.Value = updatedSowSheetResult.Value;
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Sauvegarde les traitements sanitaires des porcelets des parités de la mère
        /// </summary>
        /// <param name="specificationId">Identifiant de l'atelier où les ajouts ont eu lieu</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="productionUnitId">Identifiant de l'Atelier actif</param>
        /// <param name="sowId">Identifiant de la mère</param>
        /// <param name="addedTreatments">Nouvelles informations à ajouter</param>
        /// <param name="updatedTreatments">Informations mises à jour</param>
        /// <param name="deletedTreatmentIds">Traitements à supprimer</param>
        /// <param name="today">Date courante</param>
        /// <returns>Résultat du traitement</returns>
        public BusinessResult<SowSheet> SavePigletHealthTreatments(Int32 specificationId, Guid farmId, Guid productionUnitId, Guid sowId, List<SowSheetPigletHealthTreatment> addedTreatments, List<SowSheetPigletHealthTreatment> updatedTreatments, List<Guid> deletedTreatmentIds, DateTime today)
        {
            // As in the breeder method, both lists must be non-null and deletedTreatmentIds is
            // passed on unchecked.
            if (addedTreatments == null)
            {
                throw new ArgumentNullException("addedTreatments");
            }
            if (updatedTreatments == null)
            {
                throw new ArgumentNullException("updatedTreatments");
            }

            BusinessResult<SowSheet> businessResult = new BusinessResult<SowSheet>();

            List<PigletHealthTreatment> addedTreatmentsOk = new List<PigletHealthTreatment>();
            List<PigletHealthTreatment> updatedTreatmentsOk = new List<PigletHealthTreatment>();

            foreach (SowSheetPigletHealthTreatment newTreatment in addedTreatments)
            {
                // Each row becomes a PigletHealthTreatment bound to sowId. Unlike the breeder
                // save, today is also passed on to the service with the lists.
                addedTreatmentsOk.Add(SowSheetRule.ConvertSowSheetPigletHealthTreatmentToPigletHealthTreatment(sowId, newTreatment));
            }
            foreach (SowSheetPigletHealthTreatment updatedTreatment in updatedTreatments)
            {
                updatedTreatmentsOk.Add(SowSheetRule.ConvertSowSheetPigletHealthTreatmentToPigletHealthTreatment(sowId, updatedTreatment));
            }

            PigletHealthTreatmentService service = new PigletHealthTreatmentService();
            businessResult.Merge(service.SavePigletHealthTreatments(specificationId, productionUnitId, addedTreatmentsOk, updatedTreatmentsOk, deletedTreatmentIds, today));

            if (businessResult.IsSuccess)
            {
                // Same reload step as for breeder treatments: the sheet is reloaded only after a
                // successful save.
                BusinessResult<SowSheet> updatedSowSheetResult = this.LoadSow(farmId, sowId);
                businessResult.Merge(updatedSowSheetResult);
                if (businessResult.IsSuccess)
                {
                    businessResult.Value = updatedSowSheetResult.Value;
                }
            }
            return businessResult;
        }
    }
}
