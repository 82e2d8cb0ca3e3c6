using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core
{
    /// <summary>
    /// Application de services Porc : le type que ServiceApplicationBase.Instance instancie sur le serveur PO.
    /// Un domaine est initialisé quand il a ses utilisateurs PO (l'initialisation de la licence les crée) ; la base
    /// d'un nouveau domaine reçoit le schéma PO, comme la mise à jour de la base (DatabaseService) le crée.
    /// </summary>
    public class POServiceApplication : ServiceApplication
    {
        /// <summary>Schéma des tables PO et nom de l'assembly de ressources de ses scripts.</summary>
        private const string ProjectSchemaName = "PO";
        private const string SchemasResourceAssemblyName = "PO.Res.Unlocalized.Service";

        /// <inheritdoc/>
        public override bool IsApplicationDomainInitialized(int domainId, ref BusinessResult br)
        {
            BusinessResult<bool> result = POUserDal.HasDomainUsers(domainId);
            br.Merge(result);
            return result.Value;
        }

        /// <inheritdoc/>
        public override DataBaseCreationMode ApplicationDataBaseCreationMode
        {
            get { return DataBaseCreationMode.FromCode; }
        }

        /// <inheritdoc/>
        public override BusinessResult GetDataBaseInitializationByCode(DataBaseCreationContext dbCreationContext, string dataSource, string logicalDataBaseName)
        {
            var result = new BusinessResult();
            result.Merge(SqlHelper.UpgradeOrCreateSchemas(dataSource, logicalDataBaseName, new Collection<string> { ProjectSchemaName }, SchemasResourceAssemblyName));
            return result;
        }

        /// <inheritdoc/>
        public override IEnumerable<string> GetDataBaseInitializationSqlRequests(DataBaseCreationContext dbCreationContext)
        {
            return null;
        }

        /// <inheritdoc/>
        public override DataBaseFiles GetApplicationDataBaseReferenceFiles(DataBaseCreationContext dbCreationContext)
        {
            return null;
        }
    }
}
