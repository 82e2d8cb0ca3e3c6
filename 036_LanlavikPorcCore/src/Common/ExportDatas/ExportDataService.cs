using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ExportDatas
{
    /// <summary>
    /// Service d'export des données.
    /// </summary>
    public class ExportDataService : ServiceBase, IExportDataService
    {      
        /// <summary>
        /// Charge les exports pour chacunes des banques de données spécifiées.
        /// </summary>
        /// <param name="repositoryIds">Identifiants des banques de données.</param>
        /// <returns>Résultat métier contenant la liste de de l&apos;ensemble des exports filtré par les banques de données.</returns>       
        public BusinessResult<List<RepositoryExportData>> LoadRepositoryExportDatas(List<Guid> repositoryIds)
        {
            // Exports are named in the caller's two-letter language and country from the service
            // context.
            return ExportDataDal.LoadRepositoryExports(repositoryIds
                                                       , ServiceContext.Current.Language.TwoLetterISOLanguageName
                                                       , ServiceContext.Current.Country); 
        }

        /// <summary>
        /// Met à jour la dernière date d&apos;export des données.
        /// </summary>
        /// <param name="exportKey">Identifiant de l&apos;export.</param>
        /// <param name="conceptIds">Identifiants des concepts exportés.</param>
        /// <param name="lastExportDate">Date du dernier export.</param>
        /// <param name="startPeriodDate">Date de début de période.</param>
        /// <param name="endPeriodDate">Date de fin de période.</param>
        /// <returns>Résultat métier de l'opération.</returns>
        public BusinessResult UpdateLastExportDataHistory(RepositoryConceptEntityKey exportKey
                                                          , List<Guid> conceptIds
                                                          , DateTime lastExportDate
                                                          , DateTime? startPeriodDate
                                                          , DateTime? endPeriodDate)
        {
            // The domain always comes from the service context, so a client can update history
            // only in its own domain.
            return ExportDataDal.UpdateLastExportDate(ServiceContext.Current.DomainId
                                                      , exportKey
                                                      , conceptIds
                                                      , lastExportDate
                                                      , startPeriodDate
                                                      , endPeriodDate);
        }

        /// <summary>
        /// Supprime les données.
        /// </summary>
        /// <param name="exportId">Identifiant d&apos;export pour identifier les données temporaires.</param>
        /// <returns>Résultat métier.</returns>
        public BusinessResult DeleteData(Guid exportId)
        {
            // Removes the temporary Interchange values stored under this export id.
            BusinessResult result = DefaultValueDal.DeleteFromConceptIds(ServiceContext.Current.DomainId, new System.Collections.Generic.List<string> { exportId.ToString() });
            return result;
        }

        /// <summary>
        /// Charge les erreurs de l&apos;export.
        /// </summary>
        /// <param name="exportId">Identifiant d&apos;export pour identifier les données temporaires.</param>
        /// <returns>Message d&apos;erreurs.</returns>
        public BusinessResult<string> LoadErrorData(Guid exportId)
        {
            BusinessResult<string> response = new BusinessResult<string>();
            // Errors are stored in the same temporary values as the export data, under the "Error"
            // key.
            BusinessResult<System.Collections.Generic.Dictionary<string, string>> result = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, null, DefaultValueConceptKind.Interchange, exportId.ToString());

            response.Merge(result);
            if (response.IsSuccess)
            {
                if (result.Value.ContainsKey("Error"))
                {
                    // Value stays null when the export recorded no error.
                    response.Value = result.Value["Error"];
                }
            }

            // As with the data stream, the stored values are deleted after reading, so the error
            // text can be read only once and LoadData for the same id will find nothing.
            DefaultValueDal.DeleteFromConceptIds(ServiceContext.Current.DomainId, new System.Collections.Generic.List<string> { exportId.ToString() });
            return response;
        }
    }
}
