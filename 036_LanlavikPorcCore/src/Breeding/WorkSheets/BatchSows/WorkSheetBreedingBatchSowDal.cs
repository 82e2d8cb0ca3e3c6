/*
 * Loads one page of sows from a production unit that have at least one breeding event in a given
 * batch. For each sow it returns the last event in that batch and the first later event that ended
 * its time in the batch. When the SAN licence module is installed, it also returns the latest end
 * of withdrawal from health treatments. The public method builds the SQL with optional fragments,
 * binds parameters, maps each row through CreateWorkSheetBreedingBatchSowEntity and sets NextKey
 * for keyset paging on BreederId. The licence check is made twice, once to build the SQL and once
 * in the mapper, and both must agree because the mapper reads columns that exist only when the
 * fragments were added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
    /// <summary>
    /// Classe d'accès aux données
    /// </summary>
    internal static class WorkSheetBreedingBatchSowDal
    {
        /// <summary>
        /// Charge les animaux du poste d'activité sélectionnés dans le paramètre <paramref name="batchId" />, identifiant de la bande dans l'UP voulue.
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <param name="batchId">Identifiant du poste d'activité</param>        
        /// <param name="nbMax">Nombre maximal d'enregistrements à ramener.</param>
        /// <param name="firstBreederId">Identifiant de la première truie de la page</param>
        /// <returns>Liste des animaux affectés en bande sur le lot demandé.</returns>
        internal static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingBatchSow>> LoadWorkSheetBreedingBatchSowPaginated(int domainId, Guid productionUnitId, Guid batchId, int? nbMax, Guid? firstBreederId)
        {
            // The same result object is handed to the data access session, so command errors are
            // recorded on it and checked through IsSuccess below.
            var result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingBatchSow>>();

            // Résultat
            result.Value = new List<WorkSheetBreedingBatchSow>();

            //Développement 6912 : Ajustement des SlaughterDateMin/ChineSlaughterDateMin ajoutées en amont pour tenir compte des treatments hors transfert, des treatments antérieurs à toutes les dates de sortie de la campagne et de rechercher la date min des consos 
            //                          des treatments ayant eu lieu entre OutputDate et NextEventDate
            var slaughterDateMinSQL = string.Empty;
            // Both fragments stay empty without the licence, so the interpolated query then has no
            // treatment columns and no treatment join.
            var chineSlaughterDateMinSQL = string.Empty;
            var outerApplySlaughterDateMinSQL = string.Empty;
            if (LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.SAN))
            {
                // These column names must match the alias of the OUTER APPLY below and the names
                // read by the mapper under the same licence check.
                slaughterDateMinSQL = " , treatment.SlaughterDateMin, treatment.ChineSlaughterDateMin";

                // For each breeder in the unit, this takes every treatment's date plus Duration
                // plus withdrawal days and keeps the maximum. For example, a treatment on day D
                // with Duration 3 and WithdrawalPeriod 10 gives D+13. OUTER APPLY keeps sows with
                // no treatment, and their dates come back null.
                outerApplySlaughterDateMinSQL = @" OUTER APPLY (
                    SELECT Max(DATEADD(day, bht.Duration + bht.WithdrawalPeriod, bht.TreatmentDate)) As SlaughterDateMin
                        , Max(DATEADD(day, bht.Duration + bht.ChineWithdrawalPeriod, bht.TreatmentDate)) As ChineSlaughterDateMin
                    FROM PO.BreederHealthTreatment bht
                    WHERE bht.DomainId = l.DomainId
                        AND bht.ProductionUnitId = l.ProductionUnitId
                        AND bht.BreederId = l.BreederId) AS treatment ";
            }

            // Complete is called at the end of this block after the rows are read, whether or not
            // the command succeeded.
            using (var dacsession = new PODataAccessSession(result))
            {
                // lbe keeps only sows with an event in the batch, either as BatchId or as
                // TransferBatchId. It builds MaxBatchDate by appending Kind to the event date
                // text, so MAX picks the latest date and, on equal dates, the greatest Kind. bel
                // splits that string back into characters 1–10 as the date and character 11 as the
                // Kind to find the event. nbe takes the first later event, ordered by parity with
                // null parity last, then by date and Kind. TOP, the BreederId > @firstBreederId
                // filter and ORDER BY BreederId together make keyset pages.
                using (var dac = dacsession.CreateSqlCommand(
                    $@"
                    SELECT TOP(@nbMax) lbe.BreederId
	                    , b.Id, b.AdditionalNo, b.BreedId, br.Code AS BreedCode, pub.RegisterNo
                        , l.EntryDate, l.EntryParity, l.OutputDate                                      -- Informations d'entrée et sortie
	                    , bel.LastBatchId, bel.LastBatchDate, bel.LastBatchKind, bel.LastBatchNature, bel.LastBatchParity	-- dernier évènement de la bande
	                    , nbe.NextEventDate, nbe.NextEventKind, nbe.NextEventNature, nbe.NextEventParity, nbe.NextEventBatchId -- évènement à suivre
                        , pub.LocalizationId
                        {slaughterDateMinSQL}
                    FROM PO.Livestock l
	                    INNER JOIN po.ProductionUnitBreeder pub
		                    ON PUB.DomainId = l.DomainId 
		                    AND PUB.ProductionUnitId = l.ProductionUnitId
		                    AND pub.BreederId = l.BreederId
	                    INNER JOIN (
				                    SELECT be.DomainId, be.BreederId
					                    , MAX(Cast(be.EventDate as nvarchar(10)) + be.Kind) as MaxBatchDate
				                    FROM PO.BreedingEvent be 
				                    WHERE be.DomainId = @domainId 
					                    AND (be.BatchId = @batchId OR be.TransferBatchId = @batchId)
				                    GROUP BY be.DomainId, be.BreederId
			                        ) as lbe
		                    ON lbe.DomainId = l.DomainId 
                            AND lbe.BreederId = l.BreederId 
	                    INNER JOIN po.Breeder b
		                    ON b.DomainId = l.DomainId
			                    AND b.Id = l.BreederId
	                    LEFT JOIN po.Breed br	
		                    ON br.DomainId = b.DomainId
			                    AND br.Id = b.BreedId
	                    -- Dernier évènement de la bande
	                    OUTER APPLY ( 
			                    SELECT DomainId, ProductionUnitId, BreederId , Id
                                    , CASE WHEN ProductionUnitId = @productionUnitId THEN BatchId ELSE TransferBatchId END as LastBatchId
                                    , EventDate as LastBatchDate 
				                    , Kind as LastBatchKind, Parity as LastBatchParity, Nature  as LastBatchNature 
			                    FROM PO.BreedingEvent LastBe 
			                    WHERE DomainId = lbe.DomainId
				                    AND BreederId = lbe.BreederId
				                    AND (BatchId = @batchId OR TransferBatchId = @batchId)
				                    AND EventDate = cast(substring(lbe.MaxBatchDate,1,10) as date)
				                    AND Kind = SUBSTRING(lbe.MaxBatchDate,11,1)
			                    ) as bel
	                    -- Evènement ayant déclenché la sortie de bande: 1er évènement à suivre le dernier évènement de la bande
	                    OUTER APPLY (
		                    SELECT TOP 1 BreederId , Id,  EventDate as NextEventDate 
			                    , Kind as NextEventKind, Parity as NextEventParity, Nature  as NextEventNature, BatchId AS NextEventBatchId 
		                    FROM PO.BreedingEvent nextBe 
		                    WHERE DomainId = bel.DomainId
			                    AND BreederId = bel.BreederId	
                                AND Kind != '{BreedingEventKind.Enter.GetDataValue()}'                                       -- On ne tient pas compte des entrées
                                AND (l.EntryNature != '{BreedingEventNature.TransferEntry.GetDataValue()}' OR Nature != '{BreedingEventNature.TransferExit.GetDataValue()}')			-- Sur l'UP de destination, les sorties de transfert ne déclenchent pas de sortie de bande
			                    AND (Parity IS NULL OR Parity > bel.LastBatchParity     -- Le rang est null pour une réforme ; saillie (intercalée ou non) = changement de rang
			                    Or (Parity = bel.LastBatchParity AND                -- Sevrage adoptif : changement de bande en conservant le même rang
				                    (EventDate > bel.LastBatchDate OR (EventDate = bel.LastBatchDate AND Kind > bel.LastBatchKind))))   -- à Kind identique, la date est différente ou date identique si kind différent.
		                    ORDER BY CASE WHEN Parity IS NULL THEN 1 ELSE 0 END, Parity, EventDate, Kind
		                    ) as nbe
                        {outerApplySlaughterDateMinSQL}

                    WHERE l.DomainId = @domainId
	                    AND l.ProductionUnitId = @productionUnitId
	                    AND (@firstBreederId IS NULL Or l.BreederId > @firstBreederId)
                    ORDER BY l.BreederId"))
                {
                    // The parameter names must match the @ names used in the SQL text above.
                    dac.SetParam("domainId", domainId);
                    dac.SetParam("productionUnitId", productionUnitId);
                    dac.SetParam("batchId", batchId);
                    // nbMax is nullable, but TOP(@nbMax) needs a value, so a null here means
                    // no limit and passes the largest int.
                    dac.SetParam("nbMax", nbMax ?? int.MaxValue);
                    // A null firstBreederId makes the filter `@firstBreederId IS NULL` true, so
                    // the query starts from the first sow.
                    dac.SetParam("firstBreederId", firstBreederId);

                    using (var rop = dac.ExecuteReader())
                    {
                        // Rows are read only if executing the command recorded no error on the
                        // result.
                        if (result.IsSuccess)
                        {
                            while (rop.Read())
                            {
                                result.Value.Add(CreateWorkSheetBreedingBatchSowEntity(rop));
                            }
                        }
                    }
                }
                // A next key is given only when the page is full. With nbMax 50 and 50 rows, the
                // last SowId becomes the key that the caller passes back as firstBreederId. With
                // 49 rows, the key is null. With a null nbMax, the comparison with Count is false,
                // so the key is null. If exactly 50 rows remain, the following call returns an
                // empty list with a null key.
                result.NextKey = (result.IsSuccess && result.Value.Count == nbMax) ? result.Value.LastOrDefault()?.SowId : null;

                dacsession.Complete();
            }

            return result;
        }


        /// <summary>
        /// Most columns are read by the nameof of the entity property, so renaming a property also
        /// requires renaming the SQL alias. The last event columns use the LastBatch aliases, and
        /// BreederId maps to SowId.
        /// </summary>
        private static WorkSheetBreedingBatchSow CreateWorkSheetBreedingBatchSowEntity(DataAccessReaderResult dataReader)
        {
            // The last event values are converted without a null check because lbe's inner join
            // ensures the sow has an event in the batch.
            var lastEventKindValue = dataReader.GetStringValue("LastBatchKind");
            var lastEventNatureValue = dataReader.GetStringValue("LastBatchNature");

            // The next event values can be null because nbe is an OUTER APPLY that finds nothing
            // when no later event has ended the batch membership.
            var nextEventKindValue = dataReader.GetStringValue(nameof(WorkSheetBreedingBatchSow.NextEventKind));
            var nextEventNatureValue = dataReader.GetStringValue(nameof(WorkSheetBreedingBatchSow.NextEventNature));

            var workSheetBreedingBatchSow = new WorkSheetBreedingBatchSow()
            {
                SowId = dataReader.GetValue<Guid>("BreederId"),
                RegisterNo = dataReader.GetStringValue(nameof(WorkSheetBreedingBatchSow.RegisterNo)),
                AdditionalNo = dataReader.GetStringValue(nameof(WorkSheetBreedingBatchSow.AdditionalNo)),
                BreedCode = dataReader.GetStringValue(nameof(WorkSheetBreedingBatchSow.BreedCode)),
                LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventKindValue),
                LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventNatureValue),
                LastEventParity = dataReader.GetNullableValue<short>("LastBatchParity"),
                LastEventDate = dataReader.GetValue<DateTime>("LastBatchDate"),
                EntryDate = dataReader.GetValue<DateTime>(nameof(WorkSheetBreedingBatchSow.EntryDate)),
                EntryParity = dataReader.GetValue<short>(nameof(WorkSheetBreedingBatchSow.EntryParity)),
                OutputDate = dataReader.GetNullableValue<DateTime>(nameof(WorkSheetBreedingBatchSow.OutputDate)),
            };

            // When there is no next event, these guards leave NextEventKind and NextEventNature at
            // their defaults instead of converting an empty string.
            if (!string.IsNullOrEmpty(nextEventKindValue))
            {
                workSheetBreedingBatchSow.NextEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(nextEventKindValue);
            }
            if (!string.IsNullOrEmpty(nextEventNatureValue))
            {
                workSheetBreedingBatchSow.NextEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(nextEventNatureValue);
            }
            // These nullable reads return null for sows with no following event and for a breeder
            // row with no localization.
            workSheetBreedingBatchSow.NextEventParity = dataReader.GetNullableValue<short>(nameof(WorkSheetBreedingBatchSow.NextEventParity));
            workSheetBreedingBatchSow.NextEventDate = dataReader.GetNullableValue<DateTime>(nameof(WorkSheetBreedingBatchSow.NextEventDate));
            workSheetBreedingBatchSow.NextEventBatchId = dataReader.GetNullableValue<Guid>(nameof(WorkSheetBreedingBatchSow.NextEventBatchId));
            workSheetBreedingBatchSow.LocalizationId = dataReader.GetNullableValue<Guid>(nameof(WorkSheetBreedingBatchSow.LocalizationId));

            //Développement 6912 : Ajustement des SlaughterDateMin/ChineSlaughterDateMin ajoutées en amont pour tenir compte des treatments hors transfert, des treatments antérieurs à toutes les dates de sortie de la campagne et de rechercher la date min des consos 
            //                          des treatments ayant eu lieu entre OutputDate et NextEventDate
            if (LicenseHelper.HasLicenseModule(ServiceContext.Current.InstalledLicence, LicenseModule.SAN))
            {
                // These columns exist only when the SQL was built under the same licence check, so
                // this condition must stay identical to the one in the query builder.
                workSheetBreedingBatchSow.SlaughterDateMin = dataReader.GetNullableValue<DateTime>(nameof(WorkSheetBreedingBatchSow.SlaughterDateMin));
                workSheetBreedingBatchSow.ChineSlaughterDateMin = dataReader.GetNullableValue<DateTime>(nameof(WorkSheetBreedingBatchSow.ChineSlaughterDateMin));
            }

            return workSheetBreedingBatchSow;
        }
    }
}
