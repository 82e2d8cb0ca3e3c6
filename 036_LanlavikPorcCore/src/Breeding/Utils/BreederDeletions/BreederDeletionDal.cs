/*
 * Loads one page of the breeders of a production unit, in ascending Id order, with the facts used
 * to judge whether each can be deleted. These facts are breed code, register and ear tag numbers,
 * deputing output date, whether a female has a tattooing event, whether the breeder also belongs
 * to another production unit, and a male's last covering date. The SQL is built in stages: a fixed
 * query, then sex, output-state and utilization clauses taken from the filter, then a keyset
 * clause with ORDER BY b.Id. Each row becomes a BreederDeletion through
 * CreateBreederDeletionEntity. NextKey is set from the last row only when the page is full.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Accès aux données des éleveurs supprimables
    /// </summary>
    internal class BreederDeletionDal
    {
        /// <summary>
        /// Retourne les éleveurs supprimables.
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="filter">Filtre sur le type d'animal, leur sortie </param>
        /// <param name="nbRecord">Nombre d'éléments par page</param>
        /// <param name="firstBreederId">Page sélectionnée</param>
        /// <param name="today">La date du jour</param>
        /// <returns>Liste des éleveurs supprimables</returns>
        internal static PaginatedBusinessResult<Guid?, List<BreederDeletion>> LoadBreederDeletion(int domainId, FilterBreederDeletion filter, int nbRecord, Guid? firstBreederId, DateTime today)
        {
            // Value starts as an empty list, so a query with no match still returns a list, and
            // the Count test for NextKey has something to read.
            PaginatedBusinessResult<Guid?, List<BreederDeletion>> result = new PaginatedBusinessResult<Guid?, List<BreederDeletion>> { Value = new List<BreederDeletion>() };

            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // {0}, {1} and {2} receive the data values of Female, Male and Deputing. The
                    // List_Boar CTE gives each breeder its latest covering event date. Each OUTER
                    // APPLY with TOP(1) 1 yields NULL when nothing matches, and the CASE turns
                    // that into a 0 or 1 bit. The Livestock join keeps only deputing outputs, so
                    // OutputDate is NULL for a breeder without one.
                    command.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        @"
					        WITH List_Boar AS (
	                            SELECT cb.BreederId, Max(be.EventDate) AS LastCoveringDate
	                            FROM po.BreedingEvent be
	                            INNER JOIN po.BreedingCoveringBoar cb ON be.DomainId = cb.DomainId AND be.Id = cb.BreedingEventId
	                            WHERE be.DomainId = @domainId
	                            GROUP BY cb.BreederId )

                            SELECT TOP(@nbMax) b.Id AS BreederId, b.Sex, b.Name, b.AdditionalNo
	                            , br.Code AS BreedCode
	                            , pb.RegisterNo, pb.EarTagNo
	                            , l.OutputDate
	                            , CAST (CASE WHEN Tattooing.HaveTattooing IS NULL THEN 0 ELSE 1 END AS BIT) AS HaveTattooing
                                , CAST (CASE WHEN Pub.IsMultiProductionUnit IS NULL THEN 0 ELSE 1 END AS BIT) AS IsMultiProductionUnit
	                            , covering.LastCoveringDate
                            FROM po.Breeder b 
                            LEFT JOIN po.Breed br ON b.DomainId = br.DomainId AND b.BreedId = br.Id
                            LEFT JOIN po.ProductionUnitBreeder pb ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                            LEFT JOIN po.Livestock l ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId 
                                                            AND pb.BreederId = l.BreederId AND l.OutputNature = '{2}'
                            OUTER APPLY (
	                            SELECT TOP(1) 1 AS IsMultiProductionUnit
	                            FROM PO.ProductionUnitBreeder prod
	                            WHERE b.DomainId = prod.DomainId AND b.Id = prod.BreederId AND prod.ProductionUnitId != @productionUnitId) as Pub
                            OUTER APPLY (
	                            SELECT TOP(1) 1 AS HaveTattooing
	                            FROM po.Tattooing t
                                    INNER JOIN PO.BreedingEvent bt ON t.DomainId = bt.DomainId AND t.BreedingEventId = bt.Id
	                            WHERE b.DomainId = t.DomainId AND b.Sex ='{0}' AND b.Id = bt.BreederId) as Tattooing
                            OUTER APPLY (
                                SELECT lb.LastCoveringDate
                                FROM List_Boar lb
                                WHERE b.Sex ='{1}' AND b.Id = lb.BreederId) as Covering
                            WHERE b.DomainId = @domainId
                                AND pb.ProductionUnitId = @productionUnitId ",
                            EnumHelper.GetDataValue(Sex.Female),
                            EnumHelper.GetDataValue(Sex.Male),
                            EnumHelper.GetDataValue(BreedingEventNature.Deputing));

                    // A sex clause is added only when exactly one of IsSow and IsBoar is set. When
                    // both or neither are set, both sexes are returned.
                    if (filter.IsSow && !filter.IsBoar)
                    {
                        command.CommandText += string.Format(
                            CultureInfo.InvariantCulture,
                            " AND b.Sex = '{0}'",
                            EnumHelper.GetDataValue(Sex.Female));
                    }
                    else if (!filter.IsSow && filter.IsBoar)
                    {
                        command.CommandText += string.Format(
                            CultureInfo.InvariantCulture,
                            " AND b.Sex = '{0}'",
                            EnumHelper.GetDataValue(Sex.Male));
                    }

                    switch (filter.OutputState)
                    {
                        case OutputState.NotSinceSeveralMonths:
                            // A NULL OutputDate fails this comparison, so this state returns only
                            // breeders with a deputing output older than the cutoff. Any
                            // OutputState other than the two handled cases adds no clause.
                            command.CommandText += " AND OutputDate < @outputSince";
                            break;
                        case OutputState.NotJustOutputted:
                            command.CommandText += " AND OutputDate IS NULL";
                            break;
                    }

                    // The utilization clause is added whenever IsBoar is set, even if IsSow is set
                    // too. Covering only fills lastCoveringDate for males, so Utilization.Yes then
                    // drops every female, and Utilization.No keeps all of them.
                    if (filter.IsBoar)
                    {
                        switch (filter.Utilization)
                        {
                            case Utilization.Yes:
                                command.CommandText += " AND (lastCoveringDate IS NOT NULL)";
                                break;
                            case Utilization.No:
                                command.CommandText += " AND (lastCoveringDate IS NULL)";
                                break;
                        }
                    }

                    // This is keyset paging. A null firstBreederId gives the first page, and
                    // otherwise only Ids above the previous page's last Id are read. The ORDER BY
                    // must stay on b.Id for the keys to line up.
                    command.CommandText += " AND (@firstBreederId IS NULL Or b.Id > @firstBreederId) ORDER BY b.Id ";

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", filter.ProductionUnitId);
                    command.SetParam("nbMax", nbRecord);
                    // The cutoff is today minus OutputSince months. For example, OutputSince 6
                    // gives today's date six months back. It is set even when no clause uses it.
                    command.SetParam("outputSince", today.AddMonths(filter.OutputSince * -1));
                    command.SetParam("firstBreederId", firstBreederId);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreateBreederDeletionEntity(dataReader));
                        }
                    }
                }

                session.Complete();
            }

            // With nbRecord 50, a page of 50 rows sets NextKey to the 50th row's BreederId, while
            // a page of 30 rows sets it to null, which marks the end. When exactly 50 rows remain,
            // the next call returns an empty page.
            result.NextKey = (result.IsSuccess && result.Value.Count == nbRecord ? result.Value.LastOrDefault().BreederId : (Guid?)null);

            return result;
        }

        /// <summary>
        /// Création d'une BreederDeletion à partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">Le dataReader</param>
        /// <returns>Une entité BreederDeletion</returns>
        static BreederDeletion CreateBreederDeletionEntity(DataAccessReaderResult dataReader)
        {
            // IsUsed is true only when LastCoveringDate has a value, and that happens only for
            // males with a covering event.
            return new BreederDeletion()
            {
                BreederId = dataReader.GetGuidValue("BreederId"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                BoarName = dataReader.GetStringValue("Name"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate"),
                HaveTattooing = dataReader.GetValue<bool>("HaveTattooing"),
                IsMultiProductionUnit = dataReader.GetValue<bool>("IsMultiProductionUnit"),
                BreedCode = dataReader.GetStringValue("BreedCode"),
                LastCoveringDate = dataReader.GetNullableValue<DateTime>("LastCoveringDate"),
                IsUsed = dataReader.GetNullableValue<DateTime>("LastCoveringDate") != null,
            };
        }
    }
}
