/*
 * Resets the total weaned weight of a production unit's weaning records to a per-animal weight
 * times the number weaned. Three tables are updated in order: massal and partial massal weanings,
 * then massal adoptive weanings, then artificial weanings. Each step runs only if the previous one
 * succeeded, and the outer session is completed only when all three succeed. Each update selects
 * its rows in one of two ways. With a batch list, it joins a table parameter of batch ids and
 * makes the date range optional. Without one, both dates are required, so a null date there
 * updates nothing.
 */
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.WeaningWeightChanges
{
    /// <summary>
    /// Accès aux données des changements de la masse du sevrage
    /// </summary>
    internal class WeaningWeightChangeDal
    {
        #region UPDATE

        /// <summary>
        /// Met à jour les masses des sevrages
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="weaningWeightChange">Critère du changement</param>
        /// <returns>Renvoie le résultat d'une transaction</returns>
        internal static BusinessResult UpdateBreedingWeaningWeight(int domainId, WeaningWeightChange weaningWeightChange)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                // Partial and standard massal weanings are rewritten first. The adoptive and
                // artificial steps run only while result still has no error, so the first failure
                // skips the rest.
                result.Merge(UpdateBreedingPartialAndStandardWeaningWeight(domainId, weaningWeightChange));

                if (result.IsSuccess)
                {
                    BusinessResult resultBreedingAdopted = UpdateBreedingAdoptiveWeaningWeight(domainId, weaningWeightChange);
                    result.Merge(resultBreedingAdopted);
                }

                if (result.IsSuccess)
                {
                    BusinessResult resultArtificial = UpdateArtificialWeaningWeight(domainId, weaningWeightChange);
                    result.Merge(resultArtificial);
                }

                if (result.IsSuccess)
                {
                    // Reached only when all three updates have succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les masses des sevrages partiels + standard
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="weaningWeightChange">Critère du changement</param>
        /// <returns>Renvoie le résultat d'une transaction</returns>
        internal static BusinessResult UpdateBreedingPartialAndStandardWeaningWeight(int domainId, WeaningWeightChange weaningWeightChange)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // The total is recomputed from the current head count, not adjusted. For
                    // example, a weanedWeight of 7.5 with WeanedBy 12 stores 90.
                    string commandText = @"
                    UPDATE bw
                        SET bw.WeanedTotalWeight = @weanedWeight * bw.WeanedBy
                    From PO.BreedingWeaning bw
                    INNER JOIN po.BreedingEvent be
                        ON be.DomainId = bw.DomainId
                        AND be.Id = bw.BreedingEventId ";

                    // The batch join is added only for a non-empty list. The table parameter is
                    // built from domainId and the batch ids under the name tableBatchIds, which
                    // matches the name the SQL references.
                    if (!weaningWeightChange.BatchIds.IsNullOrEmpty())
                    {
                        commandText += @" INNER JOIN @tableBatchIds ba 
                                        ON ba.DomainId = be.DomainId AND ba.Id = be.BatchId ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningWeightChange.BatchIds, "tableBatchIds"));
                    }

                    // Only the massal weaning kind with the MassalWeaning or PartialMassalWeaning
                    // nature is touched. Rows with WeanedBy of 0 or less keep their stored total.
                    commandText += @" WHERE be.DomainId = @domainId
                        AND be.ProductionUnitId = @productionUnitId
                    	AND be.Kind = '{0}' AND (be.Nature = '{1}' OR be.Nature = '{2}')
                        AND bw.WeanedBy > 0 ";

                    if (!weaningWeightChange.BatchIds.IsNullOrEmpty())
                    {
                        // With batches, the range filters only when both dates are given. If
                        // either date is null, every matching weaning of those batches is updated.
                        commandText += " AND (@dateStart IS NULL OR @dateEnd IS NULL OR (be.EventDate >=@dateStart AND be.EventDate <= @dateEnd))";
                    }
                    else
                    {
                        // Without batches, both dates are mandatory, and the range includes both
                        // of its ends. If either date is null, the update matches no row.
                        commandText += " AND @dateStart IS NOT NULL AND @dateEnd IS NOT NULL AND be.EventDate >= @dateStart AND be.EventDate <= @dateEnd";
                    }

                    // The format runs after all concatenation, so the placeholders can sit
                    // anywhere in the text. None of the added clauses contain braces, which keeps
                    // string.Format from misreading them.
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        commandText,
                        EnumHelper.GetDataValue(BreedingEventKind.MassalSevrage),
                        EnumHelper.GetDataValue(BreedingEventNature.MassalWeaning),
                        EnumHelper.GetDataValue(BreedingEventNature.PartialMassalWeaning));

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", weaningWeightChange.ProductionUnitId);
                    command.SetParam("dateStart", weaningWeightChange.DateStart);
                    command.SetParam("dateEnd", weaningWeightChange.DateEnd);
                    command.SetParam("weanedWeight", weaningWeightChange.WeanedWeight);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }


        /// <summary>
        /// Met à jour les masses des sevrages
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="weaningWeightChange">Critère du changement</param>
        /// <returns>Renvoie le résultat d'une transaction</returns>
        internal static BusinessResult UpdateArtificialWeaningWeight(int domainId, WeaningWeightChange weaningWeightChange)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Artificial weanings carry their own BatchId, ProductionUnitId and
                    // WeaningDate, so there is no BreedingEvent join here and no kind or nature
                    // filter. The text is used without string.Format.
                    command.CommandText = @"
                    UPDATE aw
                        SET aw.WeanedTotalWeight = @weanedWeight * aw.WeanedBy
                    FROM PO.ArtificialWeaning aw";

                    if (!weaningWeightChange.BatchIds.IsNullOrEmpty())
                    {
                        command.CommandText += @" INNER JOIN @tableBatchIds ba 
                                        ON ba.DomainId = aw.DomainId AND ba.Id = aw.BatchId ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningWeightChange.BatchIds, "tableBatchIds"));
                    }

                    // The explicit IS NOT NULL test has the same effect as the > 0 test alone:
                    // rows with no head count are left unchanged.
                    command.CommandText += @" WHERE aw.DomainId = @domainId
                        AND aw.ProductionUnitId = @productionUnitId
                        AND aw.WeanedBy IS NOT NULL AND aw.WeanedBy > 0 ";

                    if (!weaningWeightChange.BatchIds.IsNullOrEmpty())
                    {
                        command.CommandText += " AND (@dateStart IS NULL OR @dateEnd IS NULL OR (aw.WeaningDate >= @dateStart AND aw.WeaningDate <= @dateEnd))";
                    }
                    else
                    {
                        // Same rule as for breeding events: without batches, WeaningDate must fall
                        // within both given dates.
                        command.CommandText += " AND @dateStart IS NOT NULL AND @dateEnd IS NOT NULL AND aw.WeaningDate >= @dateStart AND aw.WeaningDate <= @dateEnd";
                    }

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", weaningWeightChange.ProductionUnitId);
                    command.SetParam("dateStart", weaningWeightChange.DateStart);
                    command.SetParam("dateEnd", weaningWeightChange.DateEnd);
                    command.SetParam("weanedWeight", weaningWeightChange.WeanedWeight);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les masses des sevrages d'allaitement
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="weaningWeightChange">Critère du changement</param>
        /// <returns>Renvoie le résultat d'une transaction</returns>
        internal static BusinessResult UpdateBreedingAdoptiveWeaningWeight(int domainId, WeaningWeightChange weaningWeightChange)
        {
            BusinessResult result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Adoptive weanings are linked to their breeding event exactly like standard
                    // weanings, and the total uses the same product formula.
                    string commandText = @"
                    UPDATE baw
                    SET baw.WeanedTotalWeight = @weanedWeight * baw.WeanedBy
                    FROM PO.BreedingAdoptiveWeaning baw
                    INNER JOIN po.BreedingEvent be
                     ON be.DomainId = baw.DomainId
                        AND be.Id = baw.BreedingEventId ";

                    if (!weaningWeightChange.BatchIds.IsNullOrEmpty())
                    {
                        commandText += @" INNER JOIN @tableBatchIds ba 
                                        ON ba.DomainId = be.DomainId AND ba.Id = be.BatchId ";

                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningWeightChange.BatchIds, "tableBatchIds"));
                    }

                    // Only the MassalAdoptiveWeaning nature is matched here, so the rows updated
                    // by the first step are never touched again.
                    commandText += @" WHERE be.DomainId = @domainId
                        AND be.ProductionUnitId = @productionUnitId
                    	AND be.Kind = '{0}' AND be.Nature = '{1}'
                        AND baw.WeanedBy IS NOT NULL AND baw.WeanedBy > 0 ";

                    if (!weaningWeightChange.BatchIds.IsNullOrEmpty())
                    {
                        commandText += " AND (@dateStart IS NULL OR @dateEnd IS NULL OR (be.EventDate >=@dateStart AND be.EventDate <= @dateEnd))";
                    }
                    else
                    {
                        commandText += " AND @dateStart IS NOT NULL AND @dateEnd IS NOT NULL AND be.EventDate >= @dateStart AND be.EventDate <= @dateEnd";
                    }

                    // Only two placeholders are filled here, the kind and the single adoptive
                    // nature.
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        commandText,
                        EnumHelper.GetDataValue(BreedingEventKind.MassalSevrage),
                        EnumHelper.GetDataValue(BreedingEventNature.MassalAdoptiveWeaning));
                        
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", weaningWeightChange.ProductionUnitId);
                    command.SetParam("dateStart", weaningWeightChange.DateStart);
                    command.SetParam("dateEnd", weaningWeightChange.DateEnd);
                    command.SetParam("weanedWeight", weaningWeightChange.WeanedWeight);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion
    }
}
