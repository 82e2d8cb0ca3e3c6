/*
 * Reads and writes delivery records and the tattooed animals attached to them. Methods open a
 * PODataAccessSession bound to their BusinessResult and call Complete once their steps are done,
 * in most methods only while the result is still successful. Loads build Delivery and
 * DeliveryTattooing objects from SQL rows through private Create...Entity helpers. Father data
 * comes from a CROSS APPLY that picks the mother's latest covering event of the same parity, and
 * the private CompleteDeliveryTattooings reduces it to one father number and breed. Remarks are
 * read and written through RemarkDal and given a delivery sub-kind from the animal's sex. Saving a
 * delivery writes the delivery row, then detaches every tattooing of that delivery and reattaches
 * the submitted list, flagging those animals as sold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.Filters;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries
{
    /// <summary>
    /// Classe d'accès aux données des livraisons.
    /// </summary>
    internal static class DeliveryDal
    {
        #region Filter
        /// <summary>
        /// Charge le filtre de recherche par défaut d'une livraison.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'exploitation.</param>
        /// <returns>le filtre de recherche par défaut d'un livraison pour cette exploitation.</returns>
        public static BusinessResult<FilterDelivery> LoadDefaultFilterDelivery(int domainId, Guid productionUnitId)
        {
            // The session receives result, and the code below reads result.IsSuccess after the
            // query to decide whether to build the filter. Failures of the session's commands are
            // therefore expected to show up there rather than in a return value.
            BusinessResult<FilterDelivery> result = new BusinessResult<FilterDelivery>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                DateTime? lastDate = default(DateTime?);

                // On tente d'abord de récupérer la date de la dernière livraison saisie, pour le cas où il y en a une
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(
                    @"
                    SELECT MAX(DeliveryDate) FROM PO.Delivery WHERE DomainId = @domainId AND ProductionUnitId = @productionUnitId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    // MAX over no rows yields NULL, so for a production unit with no delivery yet
                    // lastDate stays null and DeliveryRule gets no date to base the default filter
                    // on.
                    lastDate = cmd.ExecuteScalar().CommandResultAsDateTime;
                }

                if (result.IsSuccess)
                {
                    // The filter itself is built by DeliveryRule from lastDate. Only the date
                    // comes from the database, and when the query failed neither the filter nor
                    // Complete is reached.
                    result.Value = DeliveryRule.LoadDefaultFilterDelivery(lastDate);
                    dataAccess.Complete();
                }
            }

            // Callers read the default filter from result.Value; after a failed query Value is
            // left unset.
            return result;
        }

        /// <summary>
        /// vérifie si le numéro de livraison existe déjà.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'exploitation.</param>
        /// <param name="deliveryNo">Numéro de la livraison à vérifier.</param>
        /// <param name="deliveryId">Identifiant de la livraison pour laquelle on effectue le contrôle.</param>
        /// <returns>true si le numéro de la livraison existe déjà.</returns>
        public static BusinessResult<bool> ExistDeliveryNumber(int domainId, Guid productionUnitId, string deliveryNo, Guid deliveryId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // SELECT TOP(1) 1 returns a single constant row as soon as one match exists, so
                // ExecuteScalar yields 1 for a clash and null when no other delivery uses the
                // number.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    SELECT TOP(1) 1
                    FROM PO.Delivery
                    WHERE DomainId = @domainId 
                      AND ProductionUnitId = @productionUnitId
                      AND Number = @deliveryNo
                      AND Id != @deliveryId "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("deliveryNo", deliveryNo);
                    // Excluding deliveryId keeps a delivery from clashing with itself. Re-saving
                    // delivery D with its own unchanged number finds no other row and returns
                    // false. Another delivery of the same domain and production unit holding that
                    // number makes the result true.
                    cmd.SetParam("deliveryId", deliveryId);
                    // Only null versus non-null is tested; the constant 1 itself is never read.
                    result.Value = cmd.ExecuteScalar().CommandResult != null;
                }

                dataAccess.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des livraisons filtrées d'une exploitation.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Le filtre de recherche.</param>
        /// <returns>la liste des livraisons pour la période passée en filtre de recherche pour cette exploitation.</returns>
        public static BusinessResult<List<FilteredDelivery>> LoadFilterDeliveries(int domainId, Guid productionUnitId, FilterDelivery filter)
        {
            // Every optional condition below reads filter, so a null filter throws before any
            // session is opened.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            BusinessResult<List<FilteredDelivery>> result = new BusinessResult<List<FilteredDelivery>>();
            // Value starts as an empty list, so a search with no match returns success with zero
            // items. It is set back to null only when the load fails.
            result.Value = new List<FilteredDelivery>();

            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // The SQL is assembled piece by piece: base SELECT, optional join, WHERE, then
                // optional AND clauses. The order of the appends matters, because the join must
                // come before WHERE and every AND after it.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(string.Empty))
                {
                    // The CROSS APPLY computes TattooedNumber as the count of the delivery's
                    // tattooings. An aggregate without GROUP BY always yields one row, so a
                    // delivery with no tattooing still appears, with a count of 0.
                    cmd.CommandText = @"
                        SELECT d.Id, d.Number, d.IsEdited, d.IsExported, d.DeliveryDate, d.RecipientThirdId, c.TattooedNumber
                        FROM PO.Delivery d
                        CROSS APPLY (SELECT COUNT(t.Id) as TattooedNumber FROM PO.Tattooing t WHERE t.DomainId = d.DomainId AND t.DeliveryId = d.Id) AS c ";

                    // With recipients given, the table-valued parameter keeps only deliveries
                    // whose RecipientThirdId is in the list. A null or empty list adds no join, so
                    // all recipients match.
                    if (!filter.RecipientThirdIds.IsNullOrEmpty())
                    {
                        cmd.CommandText += @"INNER JOIN @recipientTable r ON r.DomainId = d.DomainId AND r.Id = d.RecipientThirdId ";
                        // The helper builds the table from domainId and the ids, which is why the
                        // join also matches r.DomainId against d.DomainId.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.RecipientThirdIds, "recipientTable"));
                    }

                    cmd.CommandText += "WHERE d.DomainId = @domainId AND d.ProductionUnitId = @productionUnitId ";

                    // Both date bounds are optional and inclusive. DateFrom alone keeps deliveries
                    // on or after it, DateTo alone keeps those on or before it, and with neither
                    // set all dates match.
                    if (filter.DateFrom.HasValue)
                    {
                        cmd.CommandText += "AND d.DeliveryDate >= @dateFrom ";
                        cmd.SetParam("dateFrom", filter.DateFrom.Value);
                    }

                    if (filter.DateTo.HasValue)
                    {
                        cmd.CommandText += "AND d.DeliveryDate <= @dateTo ";
                        cmd.SetParam("dateTo", filter.DateTo.Value);
                    }

                    // The delivery number must match exactly, while the tattooing number below is
                    // a substring match.
                    if (!string.IsNullOrEmpty(filter.DeliveryNo))
                    {
                        cmd.CommandText += "AND d.Number = @deliveryNo ";
                        cmd.SetParam("deliveryNo", filter.DeliveryNo);
                    }

                    if (!string.IsNullOrEmpty(filter.TattooingNo))
                    {
                        // A delivery is kept if any of its tattooings contains the text anywhere
                        // in its number. For example, text 12 matches numbers that start with, end
                        // with or contain 12.
                        cmd.CommandText += "AND d.Id IN (SELECT DeliveryId FROM PO.Tattooing WHERE DomainId = @domainId AND TattooingNo LIKE '%'+@tattooingNo+'%') ";
                        cmd.SetParam("tattooingNo", filter.TattooingNo);
                    }

                    // domainId and productionUnitId are set after the optional clauses but are
                    // needed by every variant, including the tattooing subquery that reuses
                    // @domainId.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreateFilteredDeliveryEntity(dataReader));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
                else
                {
                    // On failure the partial list read before the error is dropped by setting
                    // Value to null.
                    result.Value = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one row of the filtered query. The column names must match the SELECT list above,
        /// including the TattooedNumber alias produced by the CROSS APPLY.
        /// </summary>
        private static FilteredDelivery CreateFilteredDeliveryEntity(DataAccessReaderResult dataReader)
        {
            FilteredDelivery entity = new FilteredDelivery();
            entity.Id = dataReader.GetGuidValue("Id");
            entity.DeliveryNo = dataReader.GetStringValue("Number");
            entity.IsEdited = dataReader.GetValue<bool>("IsEdited");
            entity.IsExported = dataReader.GetValue<bool>("IsExported");
            entity.DeliveryDate = dataReader.GetValue<DateTime>("DeliveryDate");
            entity.RecipientThirdId = dataReader.GetGuidValue("RecipientThirdId");
            entity.TattooedNumber = dataReader.GetValue<int>("TattooedNumber");
            return entity;
        }
        #endregion

        #region Loads
        /// <summary>
        /// Charge une livraison à partir de son id.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="deliveryId">Id de la livraison.</param>
        /// <returns>la livraison.</returns>
        public static BusinessResult<Delivery> LoadDelivery(int domainId, Guid deliveryId)
        {
            BusinessResult<Delivery> result = new BusinessResult<Delivery>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    SELECT Id, Number, IsUsedForExport, IsEdited, IsExported, DeliveryDate, LoadingTime
                         , RecipientThirdId, CarrierThirdId, ThirdDriverId, ThirdRegistrationId, Comment, TotalWeight
                    FROM PO.Delivery
                    WHERE DomainId = @domainId AND Id = @deliveryId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("deliveryId", deliveryId);
                    // Domain and Id are both in the WHERE, so only the first row is read. When no
                    // row exists, Value stays null, no tattooing is loaded, and the method still
                    // reaches Complete with a null delivery.
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            result.Value = CreateDeliveryEntity(dataReader);
                        }
                    }
                }

                // Tattooings are loaded only for an existing delivery. LoadDeliveryTattooings
                // opens its own session while this one is still open.
                if (result.IsSuccess && result.Value != null)
                {
                    // Chargement des tatouages de la livraison
                    BusinessResult<List<DeliveryTattooing>> tatsResult = LoadDeliveryTattooings(domainId, deliveryId);
                    result.Merge(tatsResult);

                    if (result.IsSuccess)
                    {
                        // The loaded tattooings are appended to the delivery's Tattooings
                        // collection. CreateDeliveryEntity does not set that collection, so it is
                        // used as the Delivery object provides it.
                        result.Value.Tattooings.AddRange(tatsResult.Value);
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
                else
                {
                    // A failure while loading the tattooings drops the delivery too, so a caller
                    // of this method does not get a delivery with a partial tattooing list.
                    result.Value = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a full delivery row. The recipient, carrier, driver and registration references,
        /// LoadingTime and TotalWeight are read as nullable values. The number, flags and date are
        /// read as required values.
        /// </summary>
        private static Delivery CreateDeliveryEntity(DataAccessReaderResult dataReader)
        {
            Delivery entity = new Delivery();
            entity.Id = dataReader.GetGuidValue("Id");
            entity.DeliveryNo = dataReader.GetStringValue("Number");
            entity.IsUsedForExport = dataReader.GetValue<bool>("IsUsedForExport");
            entity.IsEdited = dataReader.GetValue<bool>("IsEdited");
            entity.IsExported = dataReader.GetValue<bool>("IsExported");
            entity.DeliveryDate = dataReader.GetValue<DateTime>("DeliveryDate");
            entity.LoadingTime = dataReader.GetNullableValue<decimal>("LoadingTime");
            entity.RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId");
            entity.CarrierThirdId = dataReader.GetNullableValue<Guid>("CarrierThirdId");
            entity.ThirdDriverId = dataReader.GetNullableValue<Guid>("ThirdDriverId");
            entity.ThirdRegistrationId = dataReader.GetNullableValue<Guid>("ThirdRegistrationId");
            entity.Comment = dataReader.GetStringValue("Comment");
            entity.TotalWeight = dataReader.GetNullableValue<decimal>("TotalWeight");
            return entity;
        }

        /// <summary>
        /// Charge un tatouage de livraison à partir de son identifiant.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="id">Id du tatouage.</param>
        /// <returns>le tatouage de livraison.</returns>
        public static BusinessResult<DeliveryTattooing> LoadDeliveryTattooing(int domainId, Guid id)
        {
            BusinessResult<DeliveryTattooing> result = new BusinessResult<DeliveryTattooing>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(string.Empty))
                {
                    // For the tattooing's birth event, the CROSS APPLY takes the mother's most
                    // recent event of the covering kind with the same parity, latest EventDate
                    // first. Its BreedingCovering row supplies the fallback boar breed, and up to
                    // four BreedingCoveringBoar rows, OrderNo 1 to 4, supply the fathers. No
                    // covering means no row at all, while an empty boar slot only yields nulls.
                    string sqlCommand = @"
                        SELECT t.Id, t.TattooingNo, t.SpecificNo, t.RegisterNo, t.EarTagNo, t.Sex, t.BreedingEventId
                             , bef.BatchId, bef.EventDate AS BirthDate, bf.ChildBreedId AS BreedId
                             , t.GoodTeatsNumber, t.GoodLeftTeatsNumber, t.GoodRightTeatsNumber, t.BadTeatsNumber, t.BadLeftTeatsNumber, t.BadRightTeatsNumber
	                         , mother.AdditionalNo AS MotherAdditionalNo, mother.BreedId AS MotherBreedId, motherPub.RegisterNo AS MotherRegisterNo
	                         , father1.AdditionalNo AS FatherAdditionalNo1, father1.BreedId AS FatherBreed1
	                         , father2.AdditionalNo AS FatherAdditionalNo2, father2.BreedId AS FatherBreed2
                             , father3.AdditionalNo AS FatherAdditionalNo3, father3.BreedId AS FatherBreed3
                             , father4.AdditionalNo AS FatherAdditionalNo4, father4.BreedId AS FatherBreed4                         
	                         , bc.BoarBreedId AS FatherBreedId
                        FROM PO.Tattooing t
                        INNER JOIN PO.BreedingEvent bef ON bef.DomainId = t.DomainId AND bef.Id = t.BreedingEventId
                        INNER JOIN PO.BreedingFarrowing bf ON bf.DomainId = bef.DomainId AND bf.BreedingEventId = bef.Id
                        INNER JOIN PO.Breeder mother ON mother.DomainId = bef.DomainId AND mother.Id = bef.BreederId
                        INNER JOIN PO.ProductionUnitBreeder motherPub ON bef.DomainId = mother.DomainId AND motherPub.BreederId = bef.BreederId AND motherPub.ProductionUnitId = bef.ProductionUnitId
                        CROSS APPLY ( -- Recherche de la saillie fécondante
		                        SELECT TOP 1 bec.DomainId, bec.Id
		                        FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = bef.DomainId
                                AND bec.BreederId = bef.BreederId
                                AND bec.Parity = bef.Parity
                                AND bec.Kind = '{0}'
                                ORDER BY bec.EventDate DESC) AS fc
                        INNER JOIN PO.BreedingCovering bc ON bc.DomainId = fc.DomainId AND bc.BreedingEventId = fc.Id
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb1 ON bcb1.DomainId = fc.DomainId AND bcb1.BreedingEventId = fc.Id AND bcb1.OrderNo = 1
                        LEFT OUTER JOIN PO.Breeder father1 ON father1.DomainId = bcb1.DomainId AND father1.Id = bcb1.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb2 ON bcb2.DomainId = fc.DomainId AND bcb2.BreedingEventId = fc.Id AND bcb2.OrderNo = 2
                        LEFT OUTER JOIN PO.Breeder father2 ON father2.DomainId = bcb2.DomainId AND father2.Id = bcb2.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb3 ON bcb3.DomainId = fc.DomainId AND bcb3.BreedingEventId = fc.Id AND bcb3.OrderNo = 3
                        LEFT OUTER JOIN PO.Breeder father3 ON father3.DomainId = bcb3.DomainId AND father3.Id = bcb3.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb4 ON bcb4.DomainId = fc.DomainId AND bcb4.BreedingEventId = fc.Id AND bcb4.OrderNo = 4
                        LEFT OUTER JOIN PO.Breeder father4 ON father4.DomainId = bcb4.DomainId AND father4.Id = bcb4.BreederId
                        WHERE t.DomainId = @domainId AND t.Id = @id";

                    // The placeholder is filled by string.Format, using the invariant culture and
                    // the data value of BreedingEventKind.CoveringService. It is inlined as a
                    // quoted literal rather than passed as a SQL parameter, so any literal brace
                    // added to this query text would have to be doubled.
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        sqlCommand,
                        EnumHelper.GetDataValue(BreedingEventKind.CoveringService));

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", id);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // true tells the mapper to read the father columns as well, which this
                            // query selects.
                            result.Value = CreateDeliveryTattooingEntity(dataReader, true);
                        }
                    }
                }

                // Remarks are fetched with the generic Delivery sub-kind for this single id. The
                // sub-kind stored on the loaded values is then narrowed from the animal's sex.
                if (result.IsSuccess && result.Value != null)
                {
                    BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    remarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Tattooing, RemarkSubConceptKind.Delivery, new List<Guid> { result.Value.Id });

                    result.Merge(remarkValuesResult);
                    if (result.IsSuccess)
                    {
                        // When the dictionary has no entry for the id, the remark values already
                        // on the entity are kept and still receive a sub-kind below.
                        if (remarkValuesResult.Value.ContainsKey(result.Value.Id))
                        {
                            result.Value.RemarkValues = remarkValuesResult.Value[result.Value.Id];
                        }
                        
                        // The sub-kind follows the sex: no sex gives Delivery, Male gives
                        // DeliveryMale, and any other sex gives DeliveryFemale.
                        if (!result.Value.Sex.HasValue)
                        {
                            result.Value.RemarkValues.SubConceptKind = RemarkSubConceptKind.Delivery;
                        }
                        else if (result.Value.Sex.Value == Sex.Male)
                        {
                            result.Value.RemarkValues.SubConceptKind = RemarkSubConceptKind.DeliveryMale;
                        }
                        else
                        {
                            result.Value.RemarkValues.SubConceptKind = RemarkSubConceptKind.DeliveryFemale;
                        }
                    }
                }


                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads every tattooing attached to a delivery, with the same columns and father lookup as
        /// LoadDeliveryTattooing. It then attaches remarks fetched in one call for all of their
        /// ids.
        /// </summary>
        private static BusinessResult<List<DeliveryTattooing>> LoadDeliveryTattooings(int domainId, Guid deliveryId)
        {
            BusinessResult<List<DeliveryTattooing>> result = new BusinessResult<List<DeliveryTattooing>>();
            result.Value = new List<DeliveryTattooing>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Ids are collected while reading so that the remarks of all the tattooings can be
                // requested in a single RemarkDal call.
                List<Guid> tattooingIds = new List<Guid>();
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(string.Empty))
                {
                    // The query is the same as in the single-tattooing load except for the WHERE,
                    // which selects on DeliveryId. A tattooing whose mother has no covering event
                    // for that parity is left out of the list by the CROSS APPLY and inner join.
                    string sqlCommand = @"
                        SELECT t.Id, t.TattooingNo, t.SpecificNo, t.RegisterNo, t.EarTagNo, t.Sex, t.BreedingEventId
                             , bef.BatchId, bef.EventDate AS BirthDate, bf.ChildBreedId AS BreedId
                             , t.GoodTeatsNumber, t.GoodLeftTeatsNumber, t.GoodRightTeatsNumber, t.BadTeatsNumber, t.BadLeftTeatsNumber, t.BadRightTeatsNumber
	                         , mother.AdditionalNo AS MotherAdditionalNo, mother.BreedId AS MotherBreedId, motherPub.RegisterNo AS MotherRegisterNo
	                         , father1.AdditionalNo AS FatherAdditionalNo1, father1.BreedId AS FatherBreed1
	                         , father2.AdditionalNo AS FatherAdditionalNo2, father2.BreedId AS FatherBreed2
	                         , father3.AdditionalNo AS FatherAdditionalNo3, father3.BreedId AS FatherBreed3
	                         , father4.AdditionalNo AS FatherAdditionalNo4, father4.BreedId AS FatherBreed4
	                         , bc.BoarBreedId AS FatherBreedId
                        FROM PO.Tattooing t
                        INNER JOIN PO.BreedingEvent bef ON bef.DomainId = t.DomainId AND bef.Id = t.BreedingEventId
                        INNER JOIN PO.BreedingFarrowing bf ON bf.DomainId = bef.DomainId AND bf.BreedingEventId = bef.Id
                        INNER JOIN PO.Breeder mother ON mother.DomainId = bef.DomainId AND mother.Id = bef.BreederId
                        INNER JOIN PO.ProductionUnitBreeder motherPub ON bef.DomainId = mother.DomainId AND motherPub.BreederId = bef.BreederId AND motherPub.ProductionUnitId = bef.ProductionUnitId
                        CROSS APPLY ( -- Recherche de la saillie fécondante
		                        SELECT TOP 1 bec.DomainId, bec.Id
		                        FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = bef.DomainId
                                AND bec.BreederId = bef.BreederId
                                AND bec.Parity = bef.Parity
                                AND bec.Kind = '{0}'
                                ORDER BY bec.EventDate DESC) AS fc
                        INNER JOIN PO.BreedingCovering bc ON bc.DomainId = fc.DomainId AND bc.BreedingEventId = fc.Id
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb1 ON bcb1.DomainId = fc.DomainId AND bcb1.BreedingEventId = fc.Id AND bcb1.OrderNo = 1
                        LEFT OUTER JOIN PO.Breeder father1 ON father1.DomainId = bcb1.DomainId AND father1.Id = bcb1.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb2 ON bcb2.DomainId = fc.DomainId AND bcb2.BreedingEventId = fc.Id AND bcb2.OrderNo = 2
                        LEFT OUTER JOIN PO.Breeder father2 ON father2.DomainId = bcb2.DomainId AND father2.Id = bcb2.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb3 ON bcb3.DomainId = fc.DomainId AND bcb3.BreedingEventId = fc.Id AND bcb3.OrderNo = 3
                        LEFT OUTER JOIN PO.Breeder father3 ON father3.DomainId = bcb3.DomainId AND father3.Id = bcb3.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb4 ON bcb4.DomainId = fc.DomainId AND bcb4.BreedingEventId = fc.Id AND bcb4.OrderNo = 4
                        LEFT OUTER JOIN PO.Breeder father4 ON father4.DomainId = bcb4.DomainId AND father4.Id = bcb4.BreederId
                        WHERE t.DomainId = @domainId AND t.DeliveryId = @deliveryId";

                    // The covering kind is inlined into the query text the same way as in
                    // LoadDeliveryTattooing.
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        sqlCommand,
                        EnumHelper.GetDataValue(BreedingEventKind.CoveringService));

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("deliveryId", deliveryId);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            DeliveryTattooing entity = CreateDeliveryTattooingEntity(dataReader, true);
                            tattooingIds.Add(entity.Id);
                            result.Value.Add(entity);
                        }
                    }
                }

                // Remarks are requested even when the delivery has no tattooings, in which case
                // the id list passed is empty.
                if (result.IsSuccess)
                {
                    BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    remarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Tattooing, RemarkSubConceptKind.Delivery, tattooingIds);

                    result.Merge(remarkValuesResult);
                    if (result.IsSuccess)
                    {
                        foreach (var item in result.Value)
                        {
                            if (remarkValuesResult.Value.ContainsKey(item.Id))
                            {
                                item.RemarkValues = remarkValuesResult.Value[item.Id];
                            }

                            // Here only Male maps to DeliveryMale; every tattooing not marked Male
                            // gets DeliveryFemale.
                            if (item.Sex == Sex.Male)
                            {
                                item.RemarkValues.SubConceptKind = RemarkSubConceptKind.DeliveryMale;
                            }
                            else
                            {
                                item.RemarkValues.SubConceptKind = RemarkSubConceptKind.DeliveryFemale;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
                else
                {
                    // On failure the list is emptied but kept non-null. LoadDelivery then drops
                    // the whole delivery because of the merged failure.
                    result.Value.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la plage des tatouages de livraison sélectionnables à partir de l'ID de leur saillie.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="productionUnitId">Id de l'exploitation.</param>
        /// <param name="deliveryDate">Date prévue de la livraison.</param>
        /// <param name="lastTattooingId">Id du dernier tatouage de livraison chargé.</param>
        /// <param name="nbMax">Nombre maxi de tatouages de livraison attendu.</param>
        /// <param name="deliveryAgeMin">Age min en jour d'un tatouage pour la livraison.</param>
        /// <param name="deliveryAgeMax">Age max en jour d'un tatouage pour la livraison.</param>
        /// <returns>la liste des tatouages de livraison.</returns>
        public static PaginatedBusinessResult<Guid?, List<DeliveryTattooing>> LoadDeliveryTattooingSelectables(int domainId, Guid productionUnitId, DateTime deliveryDate, Guid? lastTattooingId, int nbMax, int deliveryAgeMin, int deliveryAgeMax)
        {
            PaginatedBusinessResult<Guid?, List<DeliveryTattooing>> result = new PaginatedBusinessResult<Guid?, List<DeliveryTattooing>>();
            result.Value = new List<DeliveryTattooing>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(string.Empty))
                {
                    // Candidates are tattooings from births in this production unit whose age on
                    // the delivery date lies within the bounds. They must not be flagged dead,
                    // castrated, IsRenewal, sold or stillborn, and must not already be in a
                    // delivery. DATEDIFF(d, ...) counts day boundaries, so with bounds 21 and 35
                    // an animal born 28 days before deliveryDate qualifies and one born 36 days
                    // before does not. No father columns are selected.
                    string sqlCommand = @"
                        SELECT TOP (@nbMax) t.Id, t.TattooingNo, t.SpecificNo, t.RegisterNo, t.EarTagNo, t.Sex, t.BreedingEventId
                             , bef.BatchId, bef.EventDate AS BirthDate, bf.ChildBreedId AS BreedId
                             , t.GoodTeatsNumber, t.GoodLeftTeatsNumber, t.GoodRightTeatsNumber, t.BadTeatsNumber, t.BadLeftTeatsNumber, t.BadRightTeatsNumber
	                         , mother.AdditionalNo AS MotherAdditionalNo, mother.BreedId AS MotherBreedId, motherPub.RegisterNo AS MotherRegisterNo
                        FROM PO.BreedingEvent bef
                        INNER JOIN PO.Tattooing t ON t.DomainId = bef.DomainId AND t.BreedingEventId = bef.Id
                        INNER JOIN PO.BreedingFarrowing bf ON bf.DomainId = bef.DomainId AND bf.BreedingEventId = bef.Id
                        INNER JOIN PO.Breeder mother ON mother.DomainId = bef.DomainId AND mother.Id = bef.BreederId
                        INNER JOIN PO.ProductionUnitBreeder motherPub ON bef.DomainId = mother.DomainId AND motherPub.BreederId = bef.BreederId AND motherPub.ProductionUnitId = bef.ProductionUnitId
                        WHERE bef.DomainId = @domainId 
	                        AND bef.ProductionUnitId = @productionUnitId 
	                        AND bef.Kind = '{0}'
                            AND DATEDIFF(d, bef.EventDate, @deliveryDate) >= @ageMinForDelivery
	                        AND DATEDIFF(d, bef.EventDate, @deliveryDate) <= @ageMaxForDelivery 
                            AND t.IsDead = 0 
                            AND t.IsCastrated  = 0 
                            AND t.IsRenewal = 0 
                            AND t.IsSold = 0 
                            AND t.IsStillborn = 0
                            AND t.DeliveryId IS NULL ";

                    // This is keyset paging. Rows come ordered by t.Id, and each later page starts
                    // strictly after the last Id of the previous page, so no row is repeated. When
                    // lastTattooingId is null or empty by IsNullOrEmpty, no lower bound is added
                    // and the first page loads.
                    if (!lastTattooingId.IsNullOrEmpty())
                    {
                        sqlCommand += " AND t.Id > @lastTattooingId ";
                        cmd.SetParam("lastTattooingId", lastTattooingId);
                    }

                    // ORDER BY t.Id must stay. TOP and the next key both rely on it; without it
                    // the last row read would not carry the greatest Id, and pages could skip or
                    // repeat rows.
                    sqlCommand += " ORDER BY t.Id ";

                    // Here the placeholder gets the Birth kind, so bef is the birth event and its
                    // EventDate is the animal's birth date used in the age window.
                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        sqlCommand,
                        EnumHelper.GetDataValue(BreedingEventKind.Birth));

                    // TOP (@nbMax) takes the page size as a parameter, so an nbMax of 0 returns no
                    // rows and a null NextKey.
                    cmd.SetParam("nbMax", nbMax);
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("deliveryDate", deliveryDate);
                    cmd.SetParam("ageMinForDelivery", deliveryAgeMin);
                    cmd.SetParam("ageMaxForDelivery", deliveryAgeMax);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            if (result.IsSuccess)
                            {
                                // false because this query has no father columns, so the boar data
                                // is left unset. The public CompleteDeliveryTattooings can fill it
                                // later for the animals the user picks.
                                result.Value.Add(CreateDeliveryTattooingEntity(dataReader, false));
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // A full page means more rows may follow. With nbMax 50 and 50 rows read,
                    // NextKey is the last Id, and the caller passes it back as lastTattooingId.
                    // With 30 rows NextKey is null. When exactly 50 rows remained, the next call
                    // returns an empty page with a null key.
                    result.NextKey = result.Value.IsNullOrEmpty() || result.Value.Count < nbMax ?
                        null : ((Guid?)result.Value.Last().Id);
                    dataAccess.Complete();
                }
                else
                {
                    // On failure the page is emptied and NextKey is left unset.
                    result.Value.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge le plus grand numéro de livraison de livraison par production agricole, type de bon, année de livraison.
        /// </summary>
        /// <param name="domainId">id de domaine.</param>
        /// <param name="productionUnitId">Id de production.</param>
        /// <param name="year">L'année de livraison.</param>
        /// <returns>la dernière livraison dont le numéro de bon commence par l'année passé en paramètre dans PO.</returns>
        internal static BusinessResult<string> GetLastDeliveryNo(int domainId, Guid productionUnitId, int year)
        {
            BusinessResult<string> result = new BusinessResult<string>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Only numbers longer than four characters that begin with the year's four
                // characters are considered; cast(@deliveryYear as char(4)) turns the int year
                // into that prefix. MAX is a string comparison. For numbers of equal length this
                // matches numeric order, while numbers of different lengths are ranked character
                // by character.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                        SELECT Max(d.Number) as LastDeliveryNo
                        FROM PO.Delivery d
                        WHERE 
	                        d.DomainId = @domainId
                            AND d.ProductionUnitId = @productionUnitId
                            AND LEN(d.Number) > 4
	                        AND d.Number LIKE cast (@deliveryYear as char(4)) + '%' "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("deliveryYear", year);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // MAX returns one row even when nothing matches, and the column is then
                        // NULL in the database.
                        if (result.IsSuccess && dataReader.Read())
                        {
                            result.Value = dataReader.GetStringValue("LastDeliveryNo");
                        }
                    }
                }

                dataAccess.Complete();
            }

            return result;
        }

        /// <summary>
        /// Complète la liste de tatouages de livraison.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="deliveryTattooings">Les tatouages de livraison à compléter.</param>
        /// <returns>la liste de tatouages de livraison complétée.</returns>
        public static BusinessResult<List<DeliveryTattooing>> CompleteDeliveryTattooings(int domainId, List<DeliveryTattooing> deliveryTattooings)
        {
            if (deliveryTattooings == null)
            {
                throw new ArgumentNullException("deliveryTattooings");
            }

            BusinessResult<List<DeliveryTattooing>> result = new BusinessResult<List<DeliveryTattooing>>();
            result.Value = new List<DeliveryTattooing>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Tattooings are grouped by birth event. Siblings of one litter share the same
                // mother and covering, and so the same father data, so the query needs one row per
                // event rather than per animal. For example, five piglets from two litters give
                // two keys.
                Dictionary<Guid, List<DeliveryTattooing>> tatByEvents = new Dictionary<Guid, List<DeliveryTattooing>>();
                foreach (var item in deliveryTattooings)
                {
                    if (!tatByEvents.ContainsKey(item.BreedingEventId))
                    {
                        tatByEvents.Add(item.BreedingEventId, new List<DeliveryTattooing>());
                    }

                    tatByEvents[item.BreedingEventId].Add(item);
                }

                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(string.Empty))
                {
                    // @table carries the event ids in its Id column, so each returned row is keyed
                    // by event id, not by tattooing id. The CROSS APPLY finds the covering as in
                    // the single loads. An event with no matching covering returns no row, which
                    // leaves its tattooings' father fields untouched.
                    string sqlCommand = @"
                        SELECT t.Id, father1.AdditionalNo AS FatherAdditionalNo1, father1.BreedId AS FatherBreed1
	                               , father2.AdditionalNo AS FatherAdditionalNo2, father2.BreedId AS FatherBreed2
                                   , father3.AdditionalNo AS FatherAdditionalNo3, father3.BreedId AS FatherBreed3
                                   , father4.AdditionalNo AS FatherAdditionalNo4, father4.BreedId AS FatherBreed4
	                               , bc.BoarBreedId AS FatherBreedId
                        FROM @table t
                        INNER JOIN PO.BreedingEvent be ON be.DomainId = t.DomainId AND be.Id = t.Id
                        CROSS APPLY ( -- Recherche de la saillie fécondante
		                        SELECT TOP 1 bec.DomainId, bec.Id
		                        FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = be.DomainId
                                AND bec.BreederId = be.BreederId
                                AND bec.Parity = be.Parity
                                AND bec.Kind = '{0}'
                                ORDER BY bec.EventDate DESC) AS fc
                        INNER JOIN PO.BreedingCovering bc ON bc.DomainId = fc.DomainId AND bc.BreedingEventId = fc.Id
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb1 ON bcb1.DomainId = fc.DomainId AND bcb1.BreedingEventId = fc.Id AND bcb1.OrderNo = 1
                        LEFT OUTER JOIN PO.Breeder father1 ON father1.DomainId = bcb1.DomainId AND father1.Id = bcb1.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb2 ON bcb2.DomainId = fc.DomainId AND bcb2.BreedingEventId = fc.Id AND bcb2.OrderNo = 2
                        LEFT OUTER JOIN PO.Breeder father2 ON father2.DomainId = bcb2.DomainId AND father2.Id = bcb2.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb3 ON bcb3.DomainId = fc.DomainId AND bcb3.BreedingEventId = fc.Id AND bcb3.OrderNo = 3
                        LEFT OUTER JOIN PO.Breeder father3 ON father3.DomainId = bcb3.DomainId AND father3.Id = bcb3.BreederId
                        LEFT OUTER JOIN PO.BreedingCoveringBoar bcb4 ON bcb4.DomainId = fc.DomainId AND bcb4.BreedingEventId = fc.Id AND bcb4.OrderNo = 4
                        LEFT OUTER JOIN PO.Breeder father4 ON father4.DomainId = bcb4.DomainId AND father4.Id = bcb4.BreederId ";

                    cmd.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        sqlCommand,
                        EnumHelper.GetDataValue(BreedingEventKind.CoveringService));

                    // The table holds the distinct event ids collected above. An empty input list
                    // gives an empty table and no rows.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tatByEvents.Keys.ToList(), "table"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            if (result.IsSuccess)
                            {
                                Guid id = dataReader.GetGuidValue("Id");
                                // Every tattooing of that litter receives the same father data
                                // from the current row through the private overload.
                                if (tatByEvents.ContainsKey(id))
                                {
                                    foreach (var item in tatByEvents[id])
                                    {
                                        CompleteDeliveryTattooings(item, dataReader);
                                    }
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Chargement des remarques
                    BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    // Remarks are fetched by tattooing id for every input item, not per event.
                    remarkValuesResult = RemarkDal.LoadRemarkValues(
                        domainId,
                        RemarkConceptKind.Tattooing,
                        RemarkSubConceptKind.Delivery,
                        deliveryTattooings.Select(tat => tat.Id).ToList());

                    result.Merge(remarkValuesResult);
                    if (result.IsSuccess)
                    {
                        foreach (var item in deliveryTattooings)
                        {
                            if (remarkValuesResult.Value.ContainsKey(item.Id))
                            {
                                item.RemarkValues = remarkValuesResult.Value[item.Id];
                            }

                            if (item.Sex == Sex.Male)
                            {
                                item.RemarkValues.SubConceptKind = RemarkSubConceptKind.DeliveryMale;
                            }
                            else
                            {
                                item.RemarkValues.SubConceptKind = RemarkSubConceptKind.DeliveryFemale;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // The input list itself is returned after being modified in place. On failure
                    // Value stays the empty list created above, although items may already have
                    // been changed.
                    result.Value = deliveryTattooings;
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the common tattooing columns. boarData may be true only when the query also
        /// selected FatherAdditionalNo1 to 4, FatherBreed1 to 4 and FatherBreedId, which the
        /// private CompleteDeliveryTattooings reads.
        /// </summary>
        private static DeliveryTattooing CreateDeliveryTattooingEntity(DataAccessReaderResult dataReader, bool boarData)
        {
            DeliveryTattooing entity = new DeliveryTattooing();
            entity.Id = dataReader.GetGuidValue("Id");
            entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
            entity.TattooingNo = dataReader.GetStringValue("TattooingNo");
            entity.EarTagNo = dataReader.GetStringValue("EarTagNo");
            entity.SpecificNo = dataReader.GetStringValue("SpecificNo");
            entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            // Sex is stored as text. A null or empty value leaves entity.Sex unset; any other
            // value is converted with GetValueOfEnum.
            string sex = dataReader.GetStringValue("Sex");
            if (!sex.IsNullOrEmpty())
            {
                entity.Sex = sex.GetValueOfEnum<Sex>();
            }

            entity.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            entity.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            entity.BreedId = dataReader.GetGuidValue("BreedId");
            // Teat counts are read as nullable short and widened to int?, so a count that was
            // never entered stays null rather than becoming 0.
            entity.GoodTeatsNumber = (int?)dataReader.GetNullableValue<short>("GoodTeatsNumber");
            entity.BadTeatsNumber = (int?)dataReader.GetNullableValue<short>("BadTeatsNumber");
            entity.GoodRightTeatsNumber = (int?)dataReader.GetNullableValue<short>("GoodRightTeatsNumber");
            entity.GoodLeftTeatsNumber = (int?)dataReader.GetNullableValue<short>("GoodLeftTeatsNumber");
            entity.BadRightTeatsNumber = (int?)dataReader.GetNullableValue<short>("BadRightTeatsNumber");
            entity.BadLeftTeatsNumber = (int?)dataReader.GetNullableValue<short>("BadLeftTeatsNumber");
            entity.MotherAdditionalNo = dataReader.GetStringValue("MotherAdditionalNo");
            entity.MotherRegisterNo = dataReader.GetStringValue("MotherRegisterNo");
            // The mother's breed is read as nullable, while the litter's BreedId from
            // BreedingFarrowing is read as a required Guid.
            entity.MotherBreedId = dataReader.GetNullableValue<Guid>("MotherBreedId");

            if (boarData)
            {
                CompleteDeliveryTattooings(entity, dataReader);
            }

            return entity;
        }

        /// <summary>
        /// Reduces the up to four boars of the covering to one father number and one father breed,
        /// reading the aliased columns of the current row. Both the single loads and the public
        /// CompleteDeliveryTattooings call it.
        /// </summary>
        private static void CompleteDeliveryTattooings(DeliveryTattooing deliveryTattooing, DataAccessReaderResult dataReader)
        {
            // A HashSet drops a boar number repeated across slots, and empty values are skipped.
            // FatherAdditionalNo then takes First() of the set, or null when no slot had a number.
            HashSet<string> fatherAdditionalNos = new HashSet<string>();
            string fatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo1");
            if (!fatherAdditionalNo.IsNullOrEmpty())
            {
                fatherAdditionalNos.Add(fatherAdditionalNo);
            }

            fatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo2");
            if (!fatherAdditionalNo.IsNullOrEmpty())
            {
                fatherAdditionalNos.Add(fatherAdditionalNo);
            }

            fatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo3");
            if (!fatherAdditionalNo.IsNullOrEmpty())
            {
                fatherAdditionalNos.Add(fatherAdditionalNo);
            }

            fatherAdditionalNo = dataReader.GetStringValue("FatherAdditionalNo4");
            if (!fatherAdditionalNo.IsNullOrEmpty())
            {
                fatherAdditionalNos.Add(fatherAdditionalNo);
            }

            if (fatherAdditionalNos.Any())
            {
                deliveryTattooing.FatherAdditionalNo = fatherAdditionalNos.First();
            }
            else
            {
                deliveryTattooing.FatherAdditionalNo = null;
            }

            // Only one distinct breed among the boars is kept as the father's breed; for example,
            // boars of breeds A and A give A. Two different breeds, A and B, give null because the
            // father's breed cannot be told apart. With no boar breed at all, the covering's
            // BoarBreedId is used instead.
            List<Guid> fatherBreeds = new List<Guid>();
            Guid? fatherBreed = dataReader.GetNullableValue<Guid>("FatherBreed1");
            // IsNullOrEmpty skips empty slots, and Contains keeps the list distinct, so the Count
            // below counts breeds rather than boars.
            if (!fatherBreed.IsNullOrEmpty() && !fatherBreeds.Contains(fatherBreed.Value))
            {
                fatherBreeds.Add(fatherBreed.Value);
            }

            fatherBreed = dataReader.GetNullableValue<Guid>("FatherBreed2");
            if (!fatherBreed.IsNullOrEmpty() && !fatherBreeds.Contains(fatherBreed.Value))
            {
                fatherBreeds.Add(fatherBreed.Value);
            }

            fatherBreed = dataReader.GetNullableValue<Guid>("FatherBreed3");
            if (!fatherBreed.IsNullOrEmpty() && !fatherBreeds.Contains(fatherBreed.Value))
            {
                fatherBreeds.Add(fatherBreed.Value);
            }

            fatherBreed = dataReader.GetNullableValue<Guid>("FatherBreed4");
            if (!fatherBreed.IsNullOrEmpty() && !fatherBreeds.Contains(fatherBreed.Value))
            {
                fatherBreeds.Add(fatherBreed.Value);
            }

            if (fatherBreeds.IsEmpty())
            {
                deliveryTattooing.FatherBreedId = dataReader.GetNullableValue<Guid>("FatherBreedId");
            }
            else if (fatherBreeds.Count == 1)
            {
                deliveryTattooing.FatherBreedId = fatherBreeds.First();
            }
            else
            {
                deliveryTattooing.FatherBreedId = default(Guid?);
            }
        }
        #endregion

        #region load tattooing selections for picture
        /// <summary>
        /// Charge une liste de tatouages sélectionnables pour une livraison
        /// </summary>
        /// <param name="domainId">id du domaine</param>
        /// <param name="productionUnitId">id de l'exploitation</param>
        /// <param name="text">filtre de selection</param>
        /// <param name="nb">le nombre de resultat maxi à retourner</param>
        /// <param name="deliveryDate">date de livraison</param>
        /// <param name="ignoredTatooedIds">A ignorer</param>
        /// <param name="deliveryAgeMin">age min de livraison d'un tatouage</param>
        /// <param name="deliveryAgeMax">age max de livraison d'un tatouage</param>
        /// <param name="identificationKind">Le schéma d'identification de l'exploitation</param>
        /// <returns>la liste des tatouages sélectionnables</returns>
        public static BusinessResult<List<TattooingSelection>> LoadTattooingSelections(int domainId, Guid productionUnitId, string text, int nb, DateTime deliveryDate, List<Guid> ignoredTatooedIds, int deliveryAgeMin, int deliveryAgeMax, IdentificationKind identificationKind)
        {
            BusinessResult<List<TattooingSelection>> result = new BusinessResult<List<TattooingSelection>>();
            result.Value = new List<TattooingSelection>();

            // An empty production unit id adds an error and skips the query entirely. The caller
            // then gets a failed result with an empty list.
            if (productionUnitId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "//Core.Common.Errors.ProductionUnitIdNeeded");
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession dataAccess = new PODataAccessSession(result))
                {
                    using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(string.Empty))
                    {
                        // The availability flags and age window are the same as in
                        // LoadDeliveryTattooingSelectables. Only Id, number and sex are selected,
                        // limited to the first @nb rows ordered by tattooing number.
                        string sql = @"
                                SELECT TOP(@nb) t.Id, t.TattooingNo, t.Sex
                                FROM PO.Tattooing t
                                  INNER JOIN PO.BreedingEvent be ON be.DomainId = t.DomainId AND be.Id = t.BreedingEventId 
                                WHERE t.DomainId = @domainId 
                                  AND t.DeliveryId IS NULL 
                                  AND t.IsDead = 0 
                                  AND t.IsCastrated  = 0 
                                  AND t.IsRenewal = 0 
                                  AND t.IsSold = 0 
                                  AND t.IsStillborn = 0
                                  AND be.ProductionUnitId = @productionUnitId 
                                  AND DATEDIFF(d, be.EventDate, @deliveryDate) >= @ageMinForDelivery
                                  AND DATEDIFF(d, be.EventDate, @deliveryDate) <= @ageMaxForDelivery ";

                        // For the French scheme the text is matched against TattooingNo with a
                        // middle segment removed. It joins the first
                        // FrenchAdditionalNoSiteNumberLength characters to the part starting at
                        // position FrenchAdditionalNoSiteNumberLength +
                        // FrenchAdditionalNoYearLength, of length
                        // FrenchFormatedTattooingNoYearLength + FrenchAdditionalNoOrderNoLength.
                        // Every other scheme matches the whole stored number.
                        if (identificationKind == IdentificationKind.French)
                        {
                            sql +=
                                string.Format(CultureInfo.CurrentCulture, 
                                "AND SUBSTRING(t.TattooingNo, 1, {0}) + SUBSTRING(t.TattooingNo, {1}, {2}) LIKE '%' + @text + '%' ", 
                                Constants.FrenchAdditionalNoSiteNumberLength, 
                                Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength, 
                                Constants.FrenchFormatedTattooingNoYearLength + Constants.FrenchAdditionalNoOrderNoLength);
                        }
                        else
                        {
                            sql += "AND t.TattooingNo LIKE '%' + @text + '%' ";
                        }

                        // Ids the caller has already picked are excluded through a table
                        // parameter. A null or empty list adds no clause.
                        if (!ignoredTatooedIds.IsNullOrEmpty())
                        {
                            sql += " AND t.Id NOT IN(SELECT Id FROM @ignoredTatooedIds) ";
                            cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ignoredTatooedIds, "ignoredTatooedIds"));
                        }

                        sql += "ORDER BY t.TattooingNo ";

                        cmd.CommandText = sql;

                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("productionUnitId", productionUnitId);
                        cmd.SetParam("text", text);
                        cmd.SetParam("nb", nb);
                        cmd.SetParam("deliveryDate", deliveryDate);
                        cmd.SetParam("ageMinForDelivery", deliveryAgeMin);
                        cmd.SetParam("ageMaxForDelivery", deliveryAgeMax);

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    TattooingSelection tat = new TattooingSelection();
                                    tat.Id = dataReader.GetGuidValue("Id");
                                    // The stored number is returned formatted by TattooingRule for
                                    // identificationKind, so callers display FmtTattooingNo rather
                                    // than the raw column.
                                    tat.FmtTattooingNo = TattooingRule.GetFmtTattooingNo(dataReader.GetStringValue("TattooingNo"), identificationKind);
                                    string sex = dataReader.GetStringValue("Sex");
                                    if (!sex.IsNullOrEmpty())
                                    {
                                        tat.Sex = sex.GetValueOfEnum<Sex>();
                                    }

                                    result.Value.Add(tat);
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        dataAccess.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Efface les boucles qui n'ont jamais été sorties (pour conservation des boucles de toutes les portées vendues)
        /// </summary>
        /// <param name="domainId">le domain courant</param>
        /// <param name="productionUnitId">l'exploitation courante</param>
        /// <param name="earTagNo">le numero de tatouage a effacer</param>
        /// <returns>le resulat de l'opération</returns>
        public static BusinessResult ClearEarTagNo(int domainId, Guid productionUnitId, string earTagNo)
        {
            // Attention la requête n'efface la boucle que sur les tatouages appartenant au domaine et a l'UP en cours pour eviter d'effacer celle d'une autre up ou d'un autre domaine
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // UPDATE ... FROM with the join restricts the change to tattooings whose birth
                // event belongs to productionUnitId. Several tattooings of that unit carrying the
                // same tag number all get it cleared.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    UPDATE PO.Tattooing
                    SET EarTagNo = NULL
                    FROM PO.Tattooing tat
                    INNER JOIN PO.BreedingEvent be ON be.DomainId = tat.DomainId AND be.Id = tat.BreedingEventId AND be.ProductionUnitId = @productionUnitId
                    WHERE tat.DomainId = @domainId AND tat.EarTagNo = @earTagNo"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("earTagNo", earTagNo);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    // The same tag number is then passed to BreederDAL.DeleteEarTagNos for this
                    // production unit. Both steps share this session, and Complete is reached only
                    // if both succeed.
                    result.Merge(BreederDAL.DeleteEarTagNos(domainId, productionUnitId, new List<string> { earTagNo }));
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Controle que si c'est une nouvelle boucle, elle n'existe pas déjà pour un tatoué
        /// </summary>
        /// <param name="domainId">le domain courant</param>
        /// <param name="productionUnitId">l'exploitation courante</param>
        /// <param name="deliveryId">l'identifiant de la livraison</param>
        /// <param name="earTagNos">le dictionnaire des boucles</param>
        /// <returns>la liste des Ids des verrats pour les quels la boucle existe</returns>
        public static BusinessResult<List<Guid>> ExistEarTagNos(int domainId, Guid productionUnitId, Guid deliveryId, Dictionary<Guid, string> earTagNos)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            result.Value = new List<Guid>();

            // Null or empty input returns success with an empty list and opens no session.
            if (!earTagNos.IsNullOrEmpty())
            {
                using (PODataAccessSession dataAccess = new PODataAccessSession(result))
                {
                    // earTagNos maps a tattooing id to its proposed tag, which the table parameter
                    // exposes as Id and Value. An id is reported when its tag is held by a breeder
                    // of this production unit, or by another tattooing not in this delivery. UNION
                    // returns an id matching both sides only once. For example, tattooing T with
                    // tag X is returned when a tattooing in no delivery or another delivery
                    // carries X. A tattooing already in deliveryId carrying X does not count.
                    using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.ProductionUnitBreeder pb ON pb.DomainId = t.DomainId AND pb.ProductionUnitId = @productionUnitId AND pb.EarTagNo = t.Value
                        UNION
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.Tattooing tat ON tat.DomainId = t.DomainId AND tat.Id != t.Id AND (tat.DeliveryId IS NULL OR tat.DeliveryId != @deliveryId) AND tat.EarTagNo = t.Value"))
                    {
                        cmd.SetParam("productionUnitId", productionUnitId);
                        cmd.SetParam("deliveryId", deliveryId);
                        // The string table helper takes the dictionary directly. It stores
                        // domainId in each row, so both joins can match DomainId.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, earTagNos, "table"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        dataAccess.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Controle que si c'est une nouvelle boucle, elle n'existe pas déjà pour un tatoué
        /// </summary>
        /// <param name="domainId">le domain courant</param>
        /// <param name="deliveryId">l'identifiant de la livraison</param>
        /// <param name="specificNos">le dictionnaire des boucles</param>
        /// <returns>la liste des Ids des verrats pour les quels le code existe</returns>
        public static BusinessResult<List<Guid>> ExistSpecificNos(int domainId, Guid deliveryId, Dictionary<Guid, string> specificNos)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
            result.Value = new List<Guid>();

            if (!specificNos.IsNullOrEmpty())
            {
                using (PODataAccessSession dataAccess = new PODataAccessSession(result))
                {
                    // This has the same shape as ExistEarTagNos, applied to SpecificNo. The
                    // breeder side checks every breeder of the domain with no production unit
                    // filter, so no production unit parameter is needed.
                    using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.SpecificNo = t.Value
                        UNION
                        SELECT t.Id
                        FROM @table t
                        INNER JOIN PO.Tattooing tat ON tat.DomainId = t.DomainId AND tat.Id != t.Id AND (tat.DeliveryId IS NULL OR tat.DeliveryId != @deliveryId) AND tat.SpecificNo = t.Value"))
                    {
                        cmd.SetParam("deliveryId", deliveryId);
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, specificNos, "table"));

                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        dataAccess.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les dates de naissance de la liste de tatouages passée en paramètre
        /// </summary>
        /// <param name="domainId">le domain courant</param>
        /// <param name="tattooingIds">les tatouages dont on veut les dates de naissance</param>
        /// <returns>un resultat avec la liste des tatouages et leur date de naissance</returns>
        public static BusinessResult<Dictionary<Guid, DateTime>> LoadTattooingBirthDates(int domainId, List<Guid> tattooingIds)
        {
            BusinessResult<Dictionary<Guid, DateTime>> result = new BusinessResult<Dictionary<Guid, DateTime>>();
            result.Value = new Dictionary<Guid, DateTime>();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // The birth date is the EventDate of the tattooing's breeding event. Ids with no
                // matching tattooing in the domain are simply absent from the dictionary.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    SELECT tat.Id, be.EventDate AS BirthDate
                    FROM @tableIds t
                    INNER JOIN PO.Tattooing tat ON t.DomainId = tat.DomainId AND t.Id = tat.Id
                    INNER JOIN PO.BreedingEvent be ON be.DomainId = tat.DomainId AND be.Id = tat.BreedingEventId "))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tattooingIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid id = dataReader.GetGuidValue("Id");
                                DateTime birthDate = dataReader.GetValue<DateTime>("BirthDate");

                                result.Value.Add(id, birthDate);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
                else
                {
                    // On failure the dictionary is emptied but kept non-null.
                    result.Value.Clear();
                }
            }

            return result;
        }
        #endregion

        #region Add, Update and Delete
        /// <summary>
        /// Ajoute une livraison.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="farmId">Id de la production agricole.</param>
        /// <param name="productionUnitId">Id de la production agricole.</param>
        /// <param name="delivery">La livraison à ajouter.</param>
        /// <returns>le résultat de l'opération.</returns>
        public static BusinessResult AddDelivery(int domainId, Guid farmId, Guid productionUnitId, Delivery delivery)
        {
            if (delivery == null)
            {
                throw new ArgumentNullException("delivery");
            }

            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Inserts the delivery row under the caller's delivery.Id. ProductionUnitId is
                // written only here, since UpdateDelivery leaves it unchanged.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    INSERT INTO PO.Delivery(DomainId, Id, ProductionUnitId, RecipientThirdId, CarrierThirdId, ThirdRegistrationId, ThirdDriverId
                               , Number, DeliveryDate, IsUsedForExport, IsEdited, IsExported, LoadingTime, TotalWeight, Comment)
                    VALUES (@domainId, @id, @productionUnitId, @recipientThirdId, @carrierThirdId, @thirdRegistrationId, @thirdDriverId
                          , @number, @deliveryDate, @isUsedForExport, @isEdited, @isExported, @loadingTime, @totalWeight, @comment) "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", delivery.Id);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("recipientThirdId", delivery.RecipientThirdId);
                    cmd.SetParam("carrierThirdId", delivery.CarrierThirdId);
                    cmd.SetParam("thirdRegistrationId", delivery.ThirdRegistrationId);
                    cmd.SetParam("thirdDriverId", delivery.ThirdDriverId);
                    cmd.SetParam("number", delivery.DeliveryNo);
                    cmd.SetParam("deliveryDate", delivery.DeliveryDate);
                    cmd.SetParam("isUsedForExport", delivery.IsUsedForExport);
                    cmd.SetParam("isEdited", delivery.IsEdited);
                    cmd.SetParam("isExported", delivery.IsExported);
                    cmd.SetParam("loadingTime", delivery.LoadingTime);
                    cmd.SetParam("totalWeight", delivery.TotalWeight);
                    cmd.SetParam("comment", delivery.Comment);
                    cmd.ExecuteNonQuery();
                }
                
                if (result.IsSuccess)
                {
                    // The delivery row is written before its tattooings are pointed at it, and
                    // this step is skipped if the insert left result unsuccessful. farmId is
                    // passed on only for saving remarks.
                    result.Merge(UpdateTattooings(domainId, farmId, delivery.Id, delivery.Tattooings));
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifie une livraison.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="farmId">Id de la production agricole.</param>
        /// <param name="delivery">La livraison à modifier.</param>
        /// <returns>le résultat de l'opération.</returns>
        public static BusinessResult UpdateDelivery(int domainId, Guid farmId, Delivery delivery)
        {
            if (delivery == null)
            {
                throw new ArgumentNullException("delivery");
            }

            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Overwrites every editable column from delivery, including the IsEdited and
                // IsExported flags; DomainId and ProductionUnitId are not changed. An Id with no
                // row updates nothing, and the tattooing step still runs.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    UPDATE PO.Delivery
                    SET RecipientThirdId = @recipientThirdId, CarrierThirdId = @carrierThirdId, ThirdRegistrationId = @thirdRegistrationId
                      , ThirdDriverId = @thirdDriverId, Number = @number, DeliveryDate = @deliveryDate, IsUsedForExport = @isUsedForExport
                      , IsEdited = @isEdited, IsExported = @isExported, LoadingTime = @loadingTime, TotalWeight = @totalWeight, Comment = @comment
                    WHERE DomainId = @domainId AND Id = @id "))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("id", delivery.Id);
                    cmd.SetParam("recipientThirdId", delivery.RecipientThirdId);
                    cmd.SetParam("carrierThirdId", delivery.CarrierThirdId);
                    cmd.SetParam("thirdRegistrationId", delivery.ThirdRegistrationId);
                    cmd.SetParam("thirdDriverId", delivery.ThirdDriverId);
                    cmd.SetParam("number", delivery.DeliveryNo);
                    cmd.SetParam("deliveryDate", delivery.DeliveryDate);
                    cmd.SetParam("isUsedForExport", delivery.IsUsedForExport);
                    cmd.SetParam("isEdited", delivery.IsEdited);
                    cmd.SetParam("isExported", delivery.IsExported);
                    cmd.SetParam("loadingTime", delivery.LoadingTime);
                    cmd.SetParam("totalWeight", delivery.TotalWeight);
                    cmd.SetParam("comment", delivery.Comment);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    // The tattooing list replaces the saved one. UpdateTattooings detaches every
                    // current tattooing before reattaching the given ones.
                    result.Merge(UpdateTattooings(domainId, farmId, delivery.Id, delivery.Tattooings));
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Detaches every tattooing of the delivery and resets IsSold to 0. Animals taken off a
        /// delivery thereby meet the DeliveryId IS NULL and IsSold = 0 conditions of the selection
        /// queries again.
        /// </summary>
        private static BusinessResult RemoveTattooingsFromDelivery(int domainId, Guid deliveryId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    UPDATE PO.Tattooing 
                    SET DeliveryId = null, IsSold = 0
                    WHERE DomainId = @domainId AND DeliveryId = @deliveryId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("deliveryId", deliveryId);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime une livraison.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="deliveryId">Id de la livraison.</param>
        /// <returns>le résultat de l'opération.</returns>
        public static BusinessResult DeleteDelivery(int domainId, Guid deliveryId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Tattooings are released before the delivery row is deleted, so none keeps a
                // DeliveryId pointing at a removed delivery. If releasing fails, the delete is
                // skipped.
                result.Merge(RemoveTattooingsFromDelivery(domainId, deliveryId));

                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                        DELETE FROM PO.Delivery
                        WHERE DomainId = @domainId AND Id = @deliveryId"))
                    {
                        cmd.SetParam("domainId", domainId);
                        cmd.SetParam("deliveryId", deliveryId);
                        cmd.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Mise à jour isEdited d'une livraison.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="deliveryId">Id de la livraison.</param>
        /// <returns>les résultats de l'opération</returns>
        internal static BusinessResult UpdateDeliveryIsEdited(int domainId, Guid deliveryId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // Only sets IsEdited to 1. Within this class the flag goes back to another value
                // only through UpdateDelivery, which writes delivery.IsEdited.
                using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    Update PO.Delivery 
                        Set IsEdited = 1 
                        Where DomainId = @domainId and Id = @deliveryId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("deliveryId", deliveryId);
                    cmd.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces a delivery's tattooing set in three steps sharing one session: detach all,
        /// reattach and overwrite the submitted ones, then save their remarks. For example, with
        /// saved set {A, B} and submitted {B, C}, A ends with no delivery and IsSold 0, while B and
        /// C carry deliveryId and IsSold 1.
        /// </summary>
        private static BusinessResult UpdateTattooings(int domainId, Guid farmId, Guid deliveryId, List<DeliveryTattooing> tattooings)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dataAccess = new PODataAccessSession(result))
            {
                // On efface tous les tatoués de cette livraison pour mais à jour la table suite à une livraison
                result.Merge(RemoveTattooingsFromDelivery(domainId, deliveryId));

                if (result.IsSuccess)
                {
                    // Besides attaching each tattooing to the delivery, the update copies the ear
                    // tag, specific and register numbers, sex and teat counts from the table row.
                    // A row whose Id matches no tattooing of the domain is ignored by the join.
                    using (DataAccessCommand cmd = dataAccess.CreateSqlCommand(@"
                    UPDATE tat
                    SET DeliveryId = t.DeliveryId, EarTagNo = t.EarTagNo, SpecificNo = t.SpecificNo, RegisterNo = t.RegisterNo, Sex = t.Sex
                        , GoodTeatsNumber = t.GoodTeatsNumber, GoodLeftTeatsNumber = t.GoodLeftTeatsNumber, GoodRightTeatsNumber = t.GoodRightTeatsNumber
						, BadTeatsNumber = t.BadTeatsNumber, BadLeftTeatsNumber = t.BadLeftTeatsNumber, BadRightTeatsNumber = t.BadRightTeatsNumber
                        , IsSold = 1 -- On s'assure de flaguer le tatoué comme vendu puisqu'il appartient à un BL
                    FROM PO.Tattooing tat
                    INNER JOIN @tableTattooings t ON t.DomainId = tat.DomainId AND t.Id = tat.Id "))
                    {
                        // The table rows are built with deliveryId, which is where t.DeliveryId in
                        // the SET clause comes from.
                        cmd.Parameters.Add(CreateTableDeliveryTattooingSqlParameter(domainId, deliveryId, tattooings, "tableTattooings"));
                        cmd.ExecuteNonQuery();
                    }
                }

                // Each tattooing gets a RemarkValuesToSave with no category limits and its own
                // remark values, or a new empty RemarkValues when it has none. ToDictionary throws
                // ArgumentException if two items share an Id.
                if (result.IsSuccess)
                {
                    // Mise à jour remarques tatouage
                    Dictionary<Guid, RemarkValuesToSave> remarkValuesToSave = tattooings.ToDictionary(
                        tat => tat.Id,
                        tat => new RemarkValuesToSave
                        {
                            CategoryLimits = new Dictionary<RemarksCategoryControlField, decimal>(),
                            RemarkValues = tat.RemarkValues ?? new RemarkValues()
                        });

                    // Remarks are saved under the Tattooing concept for farmId. A failure here
                    // also keeps Complete from being called for the tattooing update above.
                    BusinessResult remarkValuesResult = RemarkDal.UpdateRemarkValues(
                        domainId,
                        farmId,
                        RemarkConceptKind.Tattooing,
                        remarkValuesToSave);

                    result.Merge(remarkValuesResult);
                }

                if (result.IsSuccess)
                {
                    dataAccess.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Converts each delivery tattooing with DeliveryRule.CreateTattooingEntity, binding it to
        /// deliveryId, then lets TattooingDal build the table parameter. The UPDATE in
        /// UpdateTattooings reads that helper's column layout.
        /// </summary>
        private static SqlParameter CreateTableDeliveryTattooingSqlParameter(int domainId, Guid deliveryId, List<DeliveryTattooing> deliveryTattooings, string parameterName)
        {
            List<Tattooing> tattooings = new List<Tattooing>();
            foreach (var item in deliveryTattooings)
            {
                tattooings.Add(DeliveryRule.CreateTattooingEntity(item, deliveryId));
            }

            return (TattooingDal.CreateTableTattooingSqlParameter(domainId, tattooings, parameterName));
        }
        #endregion
    }
}
