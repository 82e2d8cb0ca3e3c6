/*
 * Imports breeder delivery records for a farm, and remembers the name, date and size of the last
 * imported delivery file per production unit. The import loads the farm's input preferences, then
 * the country list, and hands both to the data layer; it stops at the first load that fails. The
 * file metadata is stored as default values under the keys FileName, FileDate and FileSize. Save
 * writes these keys with invariant-culture text and Load parses them back the same way, so one
 * round-trips the other.
 */
using System;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Thirds;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// Service pour importer un fichier d'entée sortie
    /// </summary>
    public class ImportDeliveryService : ServiceBase, IImportDeliveryService
    {
        /// <summary>
        /// Importe un éleveur
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="reportEditorId">Identifiant de l'éleveur</param>
        /// <param name="deliveryBreeders">Liste des éleveurs à importer</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult<ImportDeliveryReport> ImportDeliveryBreeder(int specificationId, Guid farmId, int? reportEditorId,
            List<ImportDeliveryBreeder> deliveryBreeders, DateTime today)
        {
            // Each load is merged into this result, and the next step runs only while it still
            // reports success.
            BusinessResult<ImportDeliveryReport> retour = new BusinessResult<ImportDeliveryReport>();
            //Chargement des paramètres de saisie
            PreferenceService pServ = new PreferenceService();
            BusinessResult<PreferenceInputFarm> preferences = pServ.LoadPreferenceInputFarm(specificationId, farmId);
            // Merging here means a failed preference load is returned as is, without loading
            // countries.
            retour.Merge(preferences);

            if (retour.IsSuccess)
            {
                //Chargement des pays
                BusinessResult<List<Country>> countries = PostalAddressDal.LoadCountries();
                retour.Merge(countries);

                if (retour.IsSuccess)
                {
                    // The data-layer result replaces the accumulated one, so the earlier merged
                    // results are not part of what the caller gets back.
                    retour = ImportDeliveryDal.ImportDeliveryBreeder(ServiceContext.Current.DomainId, ServiceContext.Current.InstalledLicence.Country,
                        farmId, reportEditorId, preferences.Value, countries.Value, deliveryBreeders, today);
                }
            }
            // Holds the first failing load result, or the import result when both loads succeeded.
            return retour;
        }

        /// <summary>
        /// Lecture du fichier d'import des départs et entrées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de prodution</param>
        public BusinessResult<ImportDeliveryFile> LoadImportDeliveryFile(Guid productionUnitId)
        {
            BusinessResult<ImportDeliveryFile> result = new BusinessResult<ImportDeliveryFile>();
            // Value is set before loading, so the caller gets an empty file object even when
            // nothing is stored or the load fails.
            result.Value = new ImportDeliveryFile();
            BusinessResult<Dictionary<string, string>> defaultsValues = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, productionUnitId,
                    DefaultValueConceptKind.Database, EnumHelper.GetDataValue(DefaultValueForm.ImportDeliveryFile));
            result.Merge(defaultsValues);
            if (result.IsSuccess)
            {
                // Each key is optional; a missing key leaves that property at its default.
                if (defaultsValues.Value.ContainsKey("FileName"))
                {
                    result.Value.FileName = defaultsValues.Value["FileName"];
                }
                if (defaultsValues.Value.ContainsKey("FileDate"))
                {
                    // Parsed with the invariant culture to match how Save formats the date; text
                    // that does not parse throws instead of being reported in the result.
                    result.Value.FileDate = DateTime.Parse(defaultsValues.Value["FileDate"], CultureInfo.InvariantCulture);
                }
                if (defaultsValues.Value.ContainsKey("FileSize"))
                {
                    // Like the date, the size is read with the invariant culture; a non-numeric
                    // value throws a FormatException.
                    result.Value.FileSize = long.Parse(defaultsValues.Value["FileSize"], CultureInfo.InvariantCulture);
                }
            }

            return result;
        }
        /// <summary>
        /// Sauvegarde du fichier d'import des départs et entrées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de prodution</param>
        /// <param name="importDeliveryFile">Données à sauvegarder</param>
        public void SaveImportDeliveryFile(Guid productionUnitId, ImportDeliveryFile importDeliveryFile)
        {
            // Checked before building the dictionary, because every entry reads from this object.
            if (importDeliveryFile == null)
            {
                throw new ArgumentNullException("importDeliveryFile");
            }

            // Sized for the three keys that Load reads back.
            Dictionary<string, string> dico = new Dictionary<string, string>(3);
            dico.Add("FileName", importDeliveryFile.FileName);
            // Invariant formatting keeps the stored text independent of the server's culture, so
            // Load can parse it on any machine.
            dico.Add("FileDate", importDeliveryFile.FileDate.ToString(CultureInfo.InvariantCulture));
            dico.Add("FileSize", importDeliveryFile.FileSize.ToString(CultureInfo.InvariantCulture));

            // Uses the same scoping arguments and form value as Load, so these entries are exactly
            // the ones Load reads back for this production unit.
            DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, productionUnitId,
                                    DefaultValueConceptKind.Database, EnumHelper.GetDataValue(DefaultValueForm.ImportDeliveryFile), dico);
        }
    }
}
