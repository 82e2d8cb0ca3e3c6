/*
 * Looks up the most recent covering event date recorded for one production unit within a domain.
 * One scalar query takes the maximum EventDate over breeding events of the covering kind. The date
 * is returned in a BusinessResult whose Value starts as null, and the session is built around that
 * same result object.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using System;

    internal static class GestationFlowDal
    {
        #region Methods (1) 

        // Internal Methods (1) 

        internal static BusinessResult<DateTime?> GetLastCovering(int domainId, Guid productionUnitId)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>();
            result.Value = null;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // SQL MAX over no matching rows returns NULL, so a unit with no recorded covering
                // yields a null scalar rather than an error.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT Max(covering.EventDate)
                    FROM PO.BreedingEvent covering
                    WHERE covering.DomainId = @domainId AND covering.ProductionUnitId = @productionUnitId AND covering.Kind = '{0}' ",
                    EnumHelper.GetDataValue(BreedingEventKind.Covering)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    DataAccessScalarResult sresult = cmd.ExecuteScalar();
                    result.Value = sresult.CommandResultAsDateTime;
                }
                session.Complete();
            }
            return result;
        }

        #endregion Methods 
    }
}
