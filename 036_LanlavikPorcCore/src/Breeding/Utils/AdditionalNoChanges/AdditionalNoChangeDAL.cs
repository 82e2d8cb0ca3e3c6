using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges
{
    /// <summary>
    /// Accès aux données de la modification des numéros d'identification additionnels
    /// </summary>
    internal static class AdditionalNoChangeDal
    {
        /// <summary>
        /// Modifier le numéro d'identification additionnel d'un éleveur
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="breederId">Id de l'élève</param>
        /// <param name="additionalNoTarget">Nouveau numéro d'identification additionnelle</param>
        /// <returns>Renvoie le résultat d'une transaction</returns>
        internal static BusinessResult UpdateBreederAdditionalNo(int domainId, System.Guid breederId, string additionalNoTarget)
        {
            BusinessResult result = new BusinessResult();
            using (var session = new PODataAccessSession(result))
            {
                // Only the row with this id in this domain is changed; an unknown id changes
                // nothing and still reports success.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    UPDATE b
                    SET b.AdditionalNo = @additionalNoTarget
                    FROM PO.Breeder b
                    WHERE b.DomainId = @domainId AND b.Id = @breederId
                    "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("additionalNoTarget", additionalNoTarget);
                    command.SetParam("breederId", breederId);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
    }
}
