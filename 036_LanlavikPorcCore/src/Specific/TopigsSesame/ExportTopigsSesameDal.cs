/*
 * Reads and flags the delivery notes handled by the Topigs Sésame export. LoadDeliveries returns,
 * for each production unit, the edited deliveries that are not yet exported.
 * UpdateDeliveriesIsExported later sets their IsExported flag so the next run skips them. Both
 * methods open their own PODataAccessSession bound to a BusinessResult, and call Complete only
 * while that result still reports success.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
    internal static class ExportTopigsSesameDal
    {
        /// <summary>
        /// Chargement des bons à exporter
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="productionUnitIds">Identifiants des exploitations à charger</param>
        /// <returns></returns>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadDeliveries(int domainId, IEnumerable<Guid> productionUnitIds)
        {
            BusinessResult<Dictionary<Guid, List<Guid>>> br = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            // Value is set before any query runs, so the caller gets a dictionary even when no
            // rows match or the read fails; it is then empty.
            br.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession das = new PODataAccessSession(br))
            {
                using (DataAccessCommand cmd = das.CreateSqlCommand(string.Empty))
                {
                    // Joining on the table parameter limits the read to the requested production
                    // units. A unit passed twice joins twice, so its deliveries come back twice.
                    // Ordering by unit and then DeliveryDate keeps each unit's list in date order.
                    cmd.CommandText = @"
                        SELECT d.ProductionUnitId, d.Id
                        FROM @table t
                            INNER JOIN PO.Delivery d
                                ON d.DomainId = t.DomainId 
                                AND d.ProductionUnitId = t.Value
                        WHERE d.DomainId = @domainId
	                        AND d.IsEdited =1
		                    AND d.IsExported = 0
		                    
                        ORDER BY d.ProductionUnitId, d.DeliveryDate ";

                    // Each row pairs the domain with one production unit id. An empty sequence
                    // gives an empty table, so the join returns nothing and the dictionary stays
                    // empty.
                    DataAccessTableParameterDomainGuid tableLogins = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        tableLogins.AddLine(domainId, productionUnitId);
                    }

                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam(tableLogins);

                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        // Rows are read only if the result bound to the session still reports
                        // success after the command has executed.
                        if (br.IsSuccess)
                        {
                            while (dr.Read())
                            {
                                Guid productionUnitId = dr.GetGuidValue("ProductionUnitId");
                                Guid deliveryId = dr.GetGuidValue("Id");

                                // Rows (U1,D1), (U1,D2), (U2,D3) build {U1: [D1, D2], U2: [D3]};
                                // the key for a unit is created on its first row.
                                if (!br.Value.ContainsKey(productionUnitId))
                                {
                                    // Ajout de la clé
                                    br.Value.Add(productionUnitId, new List<Guid>());
                                }
                                // Ajout de la donnée dans le dictionnaire
                                br.Value[productionUnitId].Add(deliveryId);
                            }
                        }
                    }
                }

                // On failure Complete is skipped, so the session is left uncompleted.
                if (br.IsSuccess)
                {
                    das.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Mise à jour des bons de livraison pour l'export
        /// </summary>
        /// <param name="domainId">Domaine</param>
        /// <param name="deliveryIds">Bons de livraisons identifiants</param>
        /// <param name="isExported">Export des données à réalisé</param>
        /// <returns></returns>
        internal static BusinessResult UpdateDeliveriesIsExported(int domainId, List<Guid> deliveryIds, bool isExported = true)
        {
            // A null list throws before any session opens. An empty list runs the update against
            // an empty table and changes nothing.
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            BusinessResult br = new BusinessResult();
            using (PODataAccessSession das = new PODataAccessSession(br))
            {
                using (DataAccessCommand cmd = das.CreateSqlCommand(string.Empty))
                {
                    cmd.CommandText = @"
                        UPDATE d
                        SET d.IsExported = @isExported
                        FROM @tableDeliveryIds t
                            INNER JOIN PO.Delivery d
	                            ON d.DomainId = t.DomainId
		                            AND d.Id = t.Id ";

                    // Paramètres
                    cmd.SetParam("domainId", domainId);
                    // The flag is passed as 1 or 0, and passing false lets the same method clear
                    // the flag again.
                    cmd.SetParam("isExported", (isExported ? 1 : 0));

                    // The parameter name must match @tableDeliveryIds in the SQL. The join on
                    // DomainId keeps the update inside the given domain.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deliveryIds, @"tableDeliveryIds"));

                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    das.Complete();
                }
            }
            return br;
        }
    }
}
