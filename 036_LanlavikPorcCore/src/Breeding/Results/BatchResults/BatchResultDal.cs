/*
 * Reads artificial weanings done by nursing robots from PO.ArtificialWeaning, joined to
 * PO.NursingRobot for each robot's code and name, and turns every row into an adoptive-weaning
 * breeding event. LoadArtificialWeanings builds the SQL text step by step, adding the batch filter
 * and the period filter only when their inputs are given, then maps each row through
 * CreateArtificialWeaning. The events are shaped so the career and batch calculations can handle
 * them beside sow events: parity 0, no sex, and the robot placed in the fields a sow's identifiers
 * use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.WorkSheets.Coverings;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{
    class BatchResultDal
    {
        #region ArtificialWeaning

        /// <summary>
        /// Lire les sevrages artificiels des lots (PO.ArtificialWeaning).
        /// </summary>
        /// <param name="batchIds">La liste des codes de lot à consulter (null ou vide pour tous les lots).</param>
        /// <param name="startDate">La date de début de période.</param>
        /// <param name="endDate">La date de fin de période.</param>
        /// <param name="coveringFarrowingAverageValue">Le délai moyen de mise bas après la saillie.</param>
        /// <returns> les sevrages (la mère et le sevrage ayant la même date, donc se déroulant le même jour) </returns>
        internal static BusinessResult<List<SowCareerResultBreedingEvent>> LoadArtificialWeanings(int domainId, Guid productionUnitId, List<Guid> batchIds, DateTime? startDate, DateTime? endDate, int coveringFarrowingAverageValue)
        {
            var result = new BusinessResult<List<SowCareerResultBreedingEvent>>();
            result.Value = new List<SowCareerResultBreedingEvent>();

            using (var session = new PODataAccessSession(result))
            using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
            {
                // The join to PO.NursingRobot is an inner join, so a weaning whose robot is not
                // found in the same domain is not returned.
                command.CommandText = @"
                        SELECT w.Id, w.NursingRobotId, w.ProductionUnitId, w.BatchId, w.WeaningDate
                            , w.Adopted, w.Removed, w.Dead, w.WeanedBy, w.WeanedAverageAge, w.WeanedTotalWeight
                            , n.Code, n.Name
                        FROM PO.ArtificialWeaning w 
	                        INNER JOIN PO.NursingRobot n
                                ON w.DomainId = n.DomainId AND w.NursingRobotId = n.Id ";

                // A null or empty list leaves out the batch join, so weanings of every batch in
                // the production unit are returned.
                if (!batchIds.IsNullOrEmpty())
                {
                    // The inner join to the table parameter keeps only weanings whose batch is in
                    // batchIds; the parameter also carries domainId, which is matched against
                    // w.DomainId.
                    command.CommandText += @" INNER JOIN @batchIds b ON w.DomainId = b.DomainId AND w.BatchId = b.Id ";
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, batchIds, "batchIds"));
                }
                command.CommandText += @" WHERE w.DomainId = @domainId
                                                AND w.ProductionUnitId = @productionUnitId ";
                // The period filter applies only when both dates are given; with just one of them,
                // no date filter is added.
                if (startDate.HasValue && endDate.HasValue)
                {
                    // The filter compares an estimated covering date, not the weaning date:
                    // weaning date minus the weaned average age minus the mean
                    // covering-to-farrowing delay. For example, a weaning on day 200 at 21 days
                    // old with a 115-day delay gives day 64, which must lie between startDate and
                    // endDate. In SQL a NULL WeanedAverageAge makes this date NULL, so such rows
                    // never pass the filter.
                    command.CommandText += @" AND DATEADD(day, -w.WeanedAverageAge - @coveringFarrowingAverageValue, w.WeaningDate) >= @startDate
                                                  AND DATEADD(day, -w.WeanedAverageAge - @coveringFarrowingAverageValue, w.WeaningDate) <= @endDate ";
                    command.SetParam("startDate", startDate);
                    command.SetParam("endDate", endDate);
                    command.SetParam("coveringFarrowingAverageValue", coveringFarrowingAverageValue);
                }
                command.CommandText += @" ORDER BY w.ProductionUnitId, w.NursingRobotId, w.WeaningDate ";
                command.SetParam("domainId", domainId);
                command.SetParam("productionUnitId", productionUnitId);

                using (var dataReader = command.ExecuteReader())
                {
                    // Rows are read only if result still reports success once the command has run.
                    if (result.IsSuccess)
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreateArtificialWeaning(dataReader));
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        private static SowCareerResultBreedingEvent CreateArtificialWeaning(DataAccessReaderResult dataReader)
        {
            // Sex and BirthDate stay null, and the service treats a batch criterion with no sex as
            // a weaning row. The robot's Name goes into AdditionalNo and its Code into RegisterNo;
            // the service later moves them into NursingRobotName and NursingRobotCode.
            var weaning = new SowCareerResultBreedingAdoptiveWeaning()
            {
                Id = dataReader.GetGuidValue("Id"),
                BreederId = dataReader.GetGuidValue("NursingRobotId"),
                Sex = null,
                BirthDate = null,
                AdditionalNo = dataReader.GetStringValue("Name"),
                RegisterNo = dataReader.GetStringValue("Code"),
                OutputDate = null,
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
            };

            // The event is placed in the weaning's own production unit and marked as a real output
            // of adoptive-weaning nature, dated on the weaning day.
            weaning.ProductionUnitEventId = weaning.ProductionUnitId;
            weaning.EventInUP = true;
            weaning.EventDate = dataReader.GetValue<DateTime>("WeaningDate");
            weaning.Kind = BreedingEventKind.Output;
            weaning.Nature = BreedingEventNature.WeaningAdoptif;
            weaning.IsReal = true;
            weaning.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            weaning.Parity = 0; // il faut 0 pour retrouver la mère dans le résultat de carrière plus tard                

            // The count columns are read as non-null 16-bit values, while the average age and
            // total weight may be null.
            weaning.WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy");
            weaning.WeanedAverageAge = dataReader.GetNullableValue<Int16>("WeanedAverageAge");
            weaning.WeanedTotalWeight = dataReader.GetNullableValue<Decimal>("WeanedTotalWeight");
            weaning.AdoptedNumber = dataReader.GetValue<Int16>("Adopted");
            weaning.RemovedNumber = dataReader.GetValue<Int16>("Removed");
            weaning.DeadNumber = dataReader.GetValue<Int16>("Dead");                             

            return weaning;
        }
        #endregion
    }
}
