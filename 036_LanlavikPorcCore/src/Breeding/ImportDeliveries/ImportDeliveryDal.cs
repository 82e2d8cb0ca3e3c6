using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{

    /// <summary>
    /// Has no fields, so all state passes through arguments, the breeder objects and the database.
    /// </summary>
    internal static class ImportDeliveryDal
    {

        /// <summary>Import delivery breeder</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="country">Country</param>
        /// <param name="farmId">Farm Id</param>
        /// <param name="reportEditorId">Report Editor Id</param>
        /// <param name="deliveryBreeders">List of breeders to check</param>
        /// <param name="authorizedCountries">List of authorized countries</param>
        /// <param name="preferenceInputFarm">Preference input farm</param>        
        /// <returns>Value Object Result</returns>
        internal static BusinessResult<ImportDeliveryReport> ImportDeliveryBreeder(int domainId, string country, Guid farmId, int? reportEditorId, PreferenceInputFarm preferenceInputFarm, List<Country> authorizedCountries, List<ImportDeliveryBreeder> deliveryBreeders, DateTime today)
        {
            // The report Value is created up front so the lists filled at the end always have an
            // object to land on.
            var result = new BusinessResult<ImportDeliveryReport>() { Value = new ImportDeliveryReport() };

            // Receives the parents that CheckImportDelivery did not find in PO.TempHerdGenealogy;
            // AddImportDeliveryBreeders inserts these as new genealogy rows.
            var importDeliveryResult = new BusinessResult<List<ImportDeliveryGenealogy>>();

            using (var dao = new PODataAccessSession(result))
            {
                // Vérification de l'existence de la saisie de l'éditeur
                BusinessResult<List<RepositoryEditor>> editors = new RepositoryService().LoadRepositoryEditors();
                // A failed editor load is merged into result. The checks below still run, but the
                // insert and Complete are skipped because they test result.IsSuccess.
                result.Merge(editors);

                if (editors.IsSuccess)
                {
                    // An editor id missing from the repository, or an empty repository, becomes
                    // null. CreateTableTempHerd then leaves the editor column unset instead of
                    // sending an unknown id.
                    if (editors.Value.IsNullOrEmpty() || editors.Value.Exists(editor => editor.Id == reportEditorId) == false)
                    {
                        reportEditorId = null;
                    }
                }
                              
                // Vérification des reproducteurs à importer
                importDeliveryResult = CheckImportDelivery(domainId, country, farmId, preferenceInputFarm, authorizedCountries, deliveryBreeders, today);
                // After this call, deliveryBreeders holds the checked copies with their final
                // ErrorKind values, because CheckImportDelivery clears and refills the same list
                // object.
                result.Merge(importDeliveryResult);

                // Ajout des reproducteurs du fichier d'import dans les tables d'importation
                if (result.IsSuccess && !deliveryBreeders.IsNullOrEmpty())
                {
                    // Only runs when every earlier step succeeded and there is at least one
                    // breeder. AddImportDeliveryBreeders also returns without writing if no
                    // breeder is left with NoError.
                    result.Merge(AddImportDeliveryBreeders(domainId, reportEditorId, importDeliveryResult.Value, deliveryBreeders));
                }

                if (result.IsSuccess)
                {
                    // Each breeder goes into the list matching its ErrorKind. A breeder whose
                    // ErrorKind is none of these four values appears in no list.
                    result.Value.RefusedBreedersAdditionalNo = deliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.ErrDeliveryAdditionalNo).ToList();
                    result.Value.RefusedBreedersExist = deliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.ErrDeliveryExist).ToList();
                    result.Value.RefusedBreedersOthers = deliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.ErrDeliveryOther).ToList();
                    result.Value.ImportedBreeders = deliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.NoError).ToList();

                    // The outer session is completed only when the checks and the insert have all
                    // left result successful.
                    dao.Complete();
                }
            }

            return result;
        }

        #region Methods

        /// <summary>
        /// Runs the breeder checks and then the parent checks for one farm, and returns the parents
        /// that still have to be inserted. On success, the caller's deliveryBreeders list ends up
        /// holding the objects produced by the checks rather than the ones it passed in.
        /// </summary>
        private static BusinessResult<List<ImportDeliveryGenealogy>> CheckImportDelivery(int domainId, string country, Guid farmId, PreferenceInputFarm preferenceInputFarm, List<Country> authorizedCountries, List<ImportDeliveryBreeder> deliveryBreeders, DateTime today)
        {
            BusinessResult<List<ImportDeliveryBreeder>> result = new BusinessResult<List<ImportDeliveryBreeder>>();

            BusinessResult<List<ImportDeliveryGenealogy>> importDeliveryResultParents = new BusinessResult<List<ImportDeliveryGenealogy>>() { Value = new List<ImportDeliveryGenealogy>() };

            #region Recherche des Troupeaux de l'exploitation

            // Loads the production units for this single farm only. Every database check below is
            // limited to these units, so the same animal on another farm is not flagged.
            BusinessResult<Dictionary<Guid, List<ProductionUnit>>> productionUnitsResult = ProductionUnitDal.LoadProductionUnits(domainId, new List<Guid> { farmId }, ProductionUnitPart.None);

            importDeliveryResultParents.Merge(productionUnitsResult);

            #endregion

            if (importDeliveryResultParents.IsSuccess)
            {
                // Indexing by farmId assumes the load returned an entry for this farm, which the
                // loader was asked for alone.
                result = CheckDeliveryBreeder(domainId, country, preferenceInputFarm, authorizedCountries, deliveryBreeders, productionUnitsResult.Value[farmId], today);
                importDeliveryResultParents.Merge(result);

                if (result.IsSuccess)
                {
                    // Clear followed by AddRange keeps the caller's list reference but swaps its
                    // contents for the checked copies. Reassigning the parameter instead would
                    // leave the caller's list unchanged.
                    deliveryBreeders.Clear();
                    deliveryBreeders.AddRange(result.Value);
                }
            }

            if (importDeliveryResultParents.IsSuccess)
            {
                // Replaces the accumulated result with the parent check's own result. This is only
                // reached when everything so far succeeded, and its Value is the list of parents
                // still to insert.
                importDeliveryResultParents = CheckDeliveryParents(domainId, country, deliveryBreeders, productionUnitsResult.Value[farmId]);
            }

            return importDeliveryResultParents;
        }

        /// <summary>
        /// Returns the checked breeders with ErrorKind set. First the rules run on each breeder,
        /// then the temp-herd check runs, and for France the live-stock check runs after that. Each
        /// database check works on a deep copy and returns that copy, so later checks see the flags
        /// set by earlier ones.
        /// </summary>
        private static BusinessResult<List<ImportDeliveryBreeder>> CheckDeliveryBreeder(int domainId, string country, PreferenceInputFarm preferenceInputFarm,
            List<Country> authorizedCountries, List<ImportDeliveryBreeder> deliveryBreeders, List<ProductionUnit> productionUnits, DateTime today)
        {
            BusinessResult<List<ImportDeliveryBreeder>> result = new BusinessResult<List<ImportDeliveryBreeder>>() { Value = new List<ImportDeliveryBreeder>() };

            foreach (ImportDeliveryBreeder breeder in deliveryBreeders)
            {
                // The rule runs on the breeder object itself, and that same object is added below,
                // so whatever the rule changes on it is carried into the database checks.
                ImportDeliveryRule.CheckImportDelivery(breeder, preferenceInputFarm, authorizedCountries, today);

                result.Value.Add(breeder);
            }

            // Only rebinds the local parameter; the caller's list is replaced later, in
            // CheckImportDelivery.
            deliveryBreeders = result.Value;

            // Controle 2 : Recherche si l'animal est présent dans des bandes copie chantier
            if (POCountryHelper.GetCountryCode(country) == CountryCode.France)
            {
                // France: any breeder whose AdditionalNo already exists in PO.TempHerd for the
                // farm's units is flagged as already delivered.
                result = ExistTempHerdImportDeliveryBreedersFR(domainId, productionUnits, deliveryBreeders);
            }
            else
            {
                // Other countries: a breeder is flagged only when number, origin site, breed, sex
                // and birth date all match an existing PO.TempHerd row.
                result = ExistTempHerdImportDeliveryBreedersOthers(domainId, productionUnits, deliveryBreeders);
            }

            // Controle 3 : Recherche si l'animal est présent dans le cheptel
            if (POCountryHelper.GetCountryCode(country) == CountryCode.France)
            {
                // The live-stock check takes the output of the temp-herd check, so breeders
                // flagged there stay flagged. Other countries skip this step and return the
                // temp-herd result as it is.
                deliveryBreeders = result.Value;

                result = ExistLiveStockImportDeliveryBreeders(domainId, productionUnits, deliveryBreeders);
            }

            return result;
        }

        /// <summary>
        /// Resolves the parents of the checked breeders and returns those not yet stored. When the
        /// breeder list is empty, no query runs and the result is returned with no Value assigned.
        /// </summary>
        private static BusinessResult<List<ImportDeliveryGenealogy>> CheckDeliveryParents(int domainId, string country, List<ImportDeliveryBreeder> deliveryBreeders, List<ProductionUnit> productionUnits)
        {
            BusinessResult<List<ImportDeliveryGenealogy>> result = new BusinessResult<List<ImportDeliveryGenealogy>>();

            if (!deliveryBreeders.IsNullOrEmpty())
            {
                // Controle des Pères/Mères
                if (POCountryHelper.GetCountryCode(country) == CountryCode.France)
                {
                    result = ExistImportDeliveryParentsFR(domainId, productionUnits, deliveryBreeders);
                }
                else
                {
                    result = ExistImportDeliveryParentsOthers(domainId, productionUnits, deliveryBreeders);
                }
            }

            return result;
        }

        #endregion

        #region Controle de la copie chantier

        /// <summary>Check reproducer temporary import in France</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnits">Production units</param>
        /// <param name="deliveryBreeders">List of new delivery breeders</param>
        /// <returns>Value Object Result</returns>
        internal static BusinessResult<List<ImportDeliveryBreeder>> ExistTempHerdImportDeliveryBreedersFR(int domainId, List<ProductionUnit> productionUnits, List<ImportDeliveryBreeder> deliveryBreeders)
        {
            // The check's own result. Its Value is set to the flagged copies only on success.
            BusinessResult<List<ImportDeliveryBreeder>> result = new BusinessResult<List<ImportDeliveryBreeder>>();

            // The flags are written on a deep copy, so the list passed in keeps its ErrorKind
            // values if this check fails part way.
            List<ImportDeliveryBreeder> outputBreeders = CloneableManager.DeepCopy(deliveryBreeders);

            List<Guid> productionUnitIds = productionUnits.Select(item => item.Id).ToList();

            // Only breeders still without error are looked up, since the refused ones will not be
            // inserted anyway.
            List<string> additionalNos = deliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.NoError).Select(item => item.AdditionalNo).ToList();
            using (PODataAccessSession dao = new PODataAccessSession(result))
            {
                // Vérification de l'existence de l'animal à importer dans les bandes copie chantier
                using (var cmd = dao.CreateSqlCommand(
                    @"
                    SELECT b.Value as AdditionalNo
                    FROM PO.TempHerd th
                        INNER JOIN @tableProductionUnit t ON th.DomainId = t.DomainId and th.ProductionUnitId = t.Id 
                        INNER JOIN @tableBreeder b ON th.DomainId = b.DomainId and th.AdditionalNo = b.Value "
                    ))
                {
                    // Parameter names must match the @tableBreeder and @tableProductionUnit names
                    // used in the SQL text. CreateTableTempHerd adds the @ prefix when it is
                    // missing.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, additionalNos, "tableBreeder"));
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnit"));

                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string additionalNo = reader.GetStringValue("AdditionalNo");

                            // Every copy carrying the returned number is flagged, including
                            // duplicates inside the same import file. Example: two rows with
                            // number 123, with 123 already in PO.TempHerd, gives both rows
                            // ErrDeliveryExist.
                            foreach (ImportDeliveryBreeder breeder in outputBreeders.Where(item => item.AdditionalNo == additionalNo).ToList())
                            {
                                breeder.ErrorKind = ImportDeliveryErrorKind.ErrDeliveryExist;
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dao.Complete();
                    result.Value = outputBreeders;
                }
            }

            return result;
        }

        /// <summary>Check reproducer temporary import in countries other than France</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnits">Production units</param>
        /// <param name="deliveryBreeders">List of new delivery breeders</param>
        /// <returns>Value Object Result</returns>
        internal static BusinessResult<List<ImportDeliveryBreeder>> ExistTempHerdImportDeliveryBreedersOthers(int domainId, List<ProductionUnit> productionUnits, List<ImportDeliveryBreeder> deliveryBreeders)
        {
            // Same flow as the French check, but the match uses the full identity instead of the
            // number alone.
            BusinessResult<List<ImportDeliveryBreeder>> result = new BusinessResult<List<ImportDeliveryBreeder>>();

            List<ImportDeliveryBreeder> outputBreeders = CloneableManager.DeepCopy(deliveryBreeders);

            List<Guid> productionUnitIds = productionUnits.Select(item => item.Id).ToList();

            // The accepted breeders are sent as full TempHerd rows. When none are left,
            // CreateTableTempHerd sends an empty table, the query returns nothing, and every copy
            // keeps its ErrorKind.
            List<ImportDeliveryBreeder> breeders = deliveryBreeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.NoError).ToList();

            using (PODataAccessSession dao = new PODataAccessSession(result))
            {
                // Vérification de l'existence de l'animal à importer dans les bandes copie chantier
                using (var cmd = dao.CreateSqlCommand(
                    @"
                    SELECT b.AdditionalNo, b.OriginSiteNumber, b.BreedCode, b.Sex, b.BirthDate
                    FROM PO.TempHerd th
                        INNER JOIN @tableProductionUnit t ON th.DomainId = t.DomainId and th.ProductionUnitId = t.Id
                        INNER JOIN @tableTempHerd b 
                            ON th.DomainId = b.DomainId 
                            AND th.AdditionalNo = b.AdditionalNo 
                            AND ((th.OriginSiteNumber IS NULL AND b.OriginSiteNumber IS NULL) OR th.OriginSiteNumber = b.OriginSiteNumber)
                            AND ((th.BreedCode IS NULL AND b.BreedCode IS NULL) OR th.BreedCode = b.BreedCode)
                            AND th.Sex = b.Sex
                            AND ((th.BirthDate IS NULL AND b.BirthDate IS NULL) OR th.BirthDate = b.BirthDate) "
                    ))
                {
                    cmd.Parameters.Add(CreateTableTempHerd(domainId, null, breeders, "tableTempHerd"));
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnit"));

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // Rebuilds the matched identity from the row so it can be compared
                                // against the copies in memory with the same rules the SQL used.
                                ImportDeliveryBreeder breeder = new ImportDeliveryBreeder();
                                breeder.AdditionalNo = reader.GetStringValue("AdditionalNo");
                                breeder.OriginSiteNumber = reader.GetStringValue("OriginSiteNumber");
                                breeder.BreedCode = reader.GetStringValue("BreedCode");
                                breeder.Sex = EnumHelper.GetValueOfEnum<Sex>(reader.GetStringValue("Sex"));
                                breeder.BirthDate = reader.GetNullableValue<DateTime>("BirthDate");

                                // String fields use C# equality, where two nulls are equal. For
                                // birth dates, both-empty counts as equal and otherwise
                                // DateHelper.IsEqualTo decides.
                                foreach (ImportDeliveryBreeder breederModif in outputBreeders.Where(item => item.AdditionalNo == breeder.AdditionalNo && item.OriginSiteNumber == breeder.OriginSiteNumber
                                    && item.BreedCode == breeder.BreedCode && item.Sex == breeder.Sex
                                    && ((!item.BirthDate.HasValue && !breeder.BirthDate.HasValue) || DateHelper.IsEqualTo(item.BirthDate, breeder.BirthDate))).ToList())
                                {
                                    breederModif.ErrorKind = ImportDeliveryErrorKind.ErrDeliveryExist;
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dao.Complete();
                    result.Value = outputBreeders;
                }
            }

            return result;
        }

        #endregion

        #region Controle du cheptel

        /// <summary>>Check reproducer in existing stock</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnits">Production units</param>
        /// <param name="deliveryBreeders">List of new delivery breeders</param>
        /// <returns>Value Object Result</returns>
        private static BusinessResult<List<ImportDeliveryBreeder>> ExistLiveStockImportDeliveryBreeders(int domainId, List<ProductionUnit> productionUnits, List<ImportDeliveryBreeder> deliveryBreeders)
        {
            // Same pattern as the temp-herd checks, but looks in PO.LiveStock through PO.Breeder,
            // by AdditionalNo, within the farm's units.
            BusinessResult<List<ImportDeliveryBreeder>> result = new BusinessResult<List<ImportDeliveryBreeder>>();

            List<ImportDeliveryBreeder> outputBreeders = CloneableManager.DeepCopy(deliveryBreeders);

            List<Guid> productionUnitIds = productionUnits.Select(item => item.Id).ToList();

            // Unlike the temp-herd checks, every breeder's number is sent here, whatever its
            // current ErrorKind. A breeder already refused for another reason is then re-marked
            // ErrDeliveryExist if it is found in the stock.
            List<string> additionalNos = deliveryBreeders.Select(item => item.AdditionalNo).ToList();
            using (PODataAccessSession dao = new PODataAccessSession(result))
            {
                using (var cmd = dao.CreateSqlCommand(
                    @"
                    SELECT b.Value
                    FROM PO.LiveStock ls
                        INNER JOIN PO.Breeder br ON ls.DomainId = br.DomainId AND ls.BreederId = br.Id
                        INNER JOIN @tableProductionUnit t ON ls.DomainId = t.DomainId and ls.ProductionUnitId = t.Id 
                        INNER JOIN @tableBreeder b ON br.DomainId = b.DomainId and br.AdditionalNo = b.Value "
                    ))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, additionalNos, "tableBreeder"));
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnit"));

                    using (var reader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // The query returns the value of the table parameter's column, so
                                // the name read here is Value rather than AdditionalNo.
                                string additionalNo = reader.GetStringValue("Value");

                                foreach (ImportDeliveryBreeder breeder in outputBreeders.Where(item => item.AdditionalNo == additionalNo).ToList())
                                {
                                    breeder.ErrorKind = ImportDeliveryErrorKind.ErrDeliveryExist;
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dao.Complete();
                    result.Value = outputBreeders;
                }
            }

            return result;
        }

        #endregion

        #region Controle des parents

        /// <summary>Check import delivery parents in France</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnits">Production unit</param>
        /// <param name="breeders">Breeders</param>
        /// <returns>Value Object Result</returns>
        private static BusinessResult<List<ImportDeliveryGenealogy>> ExistImportDeliveryParentsFR(int domainId, List<ProductionUnit> productionUnits, List<ImportDeliveryBreeder> breeders)
        {
            // Collects the distinct parents of accepted breeders by AdditionalNo, takes Ids from
            // PO.TempHerdGenealogy for those already stored, and returns the rest as new genealogy
            // rows. No Value is assigned when there are no parents.
            BusinessResult<List<ImportDeliveryGenealogy>> result = new BusinessResult<List<ImportDeliveryGenealogy>>();

            List<ImportDeliveryGenealogy> parents = new List<ImportDeliveryGenealogy>();
            List<ImportDeliveryGenealogy> foundItems = new List<ImportDeliveryGenealogy>();

            List<Guid> productionUnitIds = productionUnits.Select(item => item.Id).ToList();

            // These hold the last row read and are overwritten on each pass through the reader
            // loop.
            Guid breederId = Guid.Empty;
            string additionalNo = string.Empty;

            foreach (ImportDeliveryBreeder breeder in breeders)
            {
                if (breeder.ErrorKind == ImportDeliveryErrorKind.NoError)
                {
                    if (breeder.Mother != null)
                    {
                        // The parents list holds the breeders' own Mother and Father objects, not
                        // copies. The first occurrence of a number is kept, and each later one
                        // copies its Id, so breeders sharing a parent number refer to one
                        // genealogy row. Example: breeders A and B both have mother M1; A.Mother
                        // goes into parents and B.Mother.Id is set to A.Mother.Id.
                        foundItems = parents.FindAll(item => item.AdditionalNo == breeder.Mother.AdditionalNo);

                        if (foundItems.IsNullOrEmpty())
                        {
                            // Mothers and fathers share one list, so a number appearing once as a
                            // mother and once as a father is kept only once.
                            parents.Add(breeder.Mother);
                        }
                        else
                        {
                            breeder.Mother.Id = foundItems[0].Id;
                        }
                    }

                    if (breeder.Father != null)
                    {
                        foundItems = parents.FindAll(item => item.AdditionalNo == breeder.Father.AdditionalNo);

                        if (foundItems.IsNullOrEmpty())
                        {
                            parents.Add(breeder.Father);
                        }
                        else
                        {
                            breeder.Father.Id = foundItems[0].Id;
                        }
                    }
                }
            }

            if (!parents.IsNullOrEmpty())
            {
                using (var dao = new PODataAccessSession(result))
                {
                    using (var cmd = dao.CreateSqlCommand(
                        @"
                    SELECT thg.id, b.Value
                    FROM PO.TempHerdGenealogy thg
                        INNER JOIN @tableProductionUnit t ON thg.DomainId = t.DomainId and thg.ProductionUnitId = t.Id 
                        INNER JOIN @tableBreeder b ON thg.DomainId = b.DomainId and thg.AdditionalNo = b.Value "
                        ))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnit"));
                        // Only the numbers are sent, so a stored genealogy row matches on
                        // AdditionalNo alone, within the farm's units.
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, parents.Select(item => item.AdditionalNo).ToList(), "tableBreeder"));

                        using (var reader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    breederId = reader.GetGuidValue("Id");
                                    additionalNo = reader.GetStringValue("Value");

                                    // Every breeder, accepted or not, that names this number as
                                    // mother or father receives the stored Id. This overrides any
                                    // Id shared during the loop above.
                                    foreach (ImportDeliveryBreeder breeder in breeders.Where(item => (item.Mother != null && item.Mother.AdditionalNo == additionalNo) ||
                                        (item.Father != null && item.Father.AdditionalNo == additionalNo)))
                                    {
                                        // When a breeder has the same number as both mother and
                                        // father, only the mother gets the Id because of the else.
                                        if (breeder.Mother != null && breeder.Mother.AdditionalNo == additionalNo)
                                        {
                                            breeder.Mother.Id = breederId;
                                        }
                                        else if (breeder.Father != null && breeder.Father.AdditionalNo == additionalNo)
                                        {
                                            breeder.Father.Id = breederId;
                                        }
                                    }

                                    // A parent found in the database is dropped from the list, so
                                    // what remains is only the parents that
                                    // AddImportDeliveryBreeders must insert. Example: parents M1
                                    // and F1 with M1 stored under Id X; both mothers get X, and
                                    // the method returns [F1].
                                    parents.RemoveAll(item => item.AdditionalNo == additionalNo);
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        dao.Complete();
                        // The returned list holds the same Mother and Father objects the breeders
                        // point at, so the Ids inserted for new parents match the breeders'
                        // MotherBreederId and FatherBreederId.
                        result.Value = parents;
                    }
                }
            }

            return result;
        }

        /// <summary>Check import delivery parents in countries other than France</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnits">Production unit</param>
        /// <param name="breeders">Breeders</param>
        /// <returns>Value Object Result</returns>
        private static BusinessResult<List<ImportDeliveryGenealogy>> ExistImportDeliveryParentsOthers(int domainId, List<ProductionUnit> productionUnits, List<ImportDeliveryBreeder> breeders)
        {
            // Same flow as the French parent check, except that parents are deduplicated and
            // matched on the full identity, and the found Id is applied according to the parent's
            // sex.
            BusinessResult<List<ImportDeliveryGenealogy>> result = new BusinessResult<List<ImportDeliveryGenealogy>>();

            List<ImportDeliveryGenealogy> parents = new List<ImportDeliveryGenealogy>();

            List<Guid> productionUnitIds = productionUnits.Select(item => item.Id).ToList();

            List<ImportDeliveryGenealogy> foundItems = new List<ImportDeliveryGenealogy>();
            foreach (ImportDeliveryBreeder breeder in breeders)
            {
                if (breeder.ErrorKind == ImportDeliveryErrorKind.NoError)
                {
                    if (breeder.Mother != null)
                    {
                        // Two parents count as the same only when number, origin site, breed, sex
                        // and birth date all match. The same number with a different birth date
                        // therefore gives two parent rows.
                        foundItems = parents.FindAll(item => item.AdditionalNo == breeder.Mother.AdditionalNo && item.OriginSiteNumber == breeder.Mother.OriginSiteNumber
                            && item.BreedCode == breeder.Mother.BreedCode && item.Sex == breeder.Mother.Sex
                            && ((!item.BirthDate.HasValue && !breeder.Mother.BirthDate.HasValue) || DateHelper.IsEqualTo(item.BirthDate, breeder.Mother.BirthDate)));

                        if (foundItems.IsNullOrEmpty())
                        {
                            parents.Add(breeder.Mother);
                        }
                        else
                        {
                            breeder.Mother.Id = foundItems[0].Id;
                        }
                    }

                    if (breeder.Father != null)
                    {
                        foundItems = parents.FindAll(item => item.AdditionalNo == breeder.Father.AdditionalNo && item.OriginSiteNumber == breeder.Father.OriginSiteNumber
                            && item.BreedCode == breeder.Father.BreedCode && item.Sex == breeder.Father.Sex
                            && ((!item.BirthDate.HasValue && !breeder.Father.BirthDate.HasValue) || DateHelper.IsEqualTo(item.BirthDate, breeder.Father.BirthDate)));

                        if (foundItems.IsNullOrEmpty())
                        {
                            parents.Add(breeder.Father);
                        }
                        else
                        {
                            breeder.Father.Id = foundItems[0].Id;
                        }
                    }
                }
            }

            if (!parents.IsNullOrEmpty())
            {
                using (var dao = new PODataAccessSession(result))
                {
                    // Vérification de l'existence des reproducteurs parents dans les bandes copie chantier des élevages étrangers
                    using (var cmd = dao.CreateSqlCommand(
                        @"
                        SELECT thg.id, b.AdditionalNo, b.OriginSiteNumber, b.BreedCode, b.Sex, b.BirthDate
                        FROM PO.TempHerdGenealogy thg
                            INNER JOIN @tableProductionUnit t ON thg.DomainId = t.DomainId and thg.ProductionUnitId = t.Id 
                            INNER JOIN @tableTempHerdGenealogy b 
                                ON thg.DomainId = b.DomainId 
                                AND thg.AdditionalNo = b.AdditionalNo
                                AND ((thg.OriginSiteNumber IS NULL AND b.OriginSiteNumber IS NULL) OR thg.OriginSiteNumber = b.OriginSiteNumber)
                                AND ((thg.BreedCode IS NULL AND b.BreedCode IS NULL) OR thg.BreedCode = b.BreedCode)
                                AND thg.Sex = b.Sex
                                AND ((thg.BirthDate IS NULL AND b.BirthDate IS NULL) OR thg.BirthDate = b.BirthDate) "
                        ))
                    {
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableProductionUnit"));
                        // The parents are sent as full genealogy rows so the SQL can compare every
                        // identity column with the same NULL-aware rules as the breeder check.
                        cmd.Parameters.Add(CreateTableTempHerdGenealogy(domainId, parents, "tableTempHerdGenealogy"));

                        using (var reader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    ImportDeliveryGenealogy parent = new ImportDeliveryGenealogy();
                                    parent.Id = reader.GetGuidValue("Id");
                                    parent.AdditionalNo = reader.GetStringValue("AdditionalNo");
                                    parent.OriginSiteNumber = reader.GetStringValue("OriginSiteNumber");
                                    parent.BreedCode = reader.GetStringValue("BreedCode");
                                    parent.Sex = EnumHelper.GetValueOfEnum<Sex>(reader.GetStringValue("Sex"));
                                    parent.BirthDate = reader.GetNullableValue<DateTime>("BirthDate");

                                    // Collects the breeders whose mother matches this row, then
                                    // the breeders whose father matches, using the same comparison
                                    // as the dedup step.
                                    List<ImportDeliveryBreeder> linkedBreeders = breeders.Where(item => (item.Mother != null && item.Mother.AdditionalNo == parent.AdditionalNo && item.Mother.OriginSiteNumber == parent.OriginSiteNumber
                                            && item.Mother.BreedCode == parent.BreedCode && item.Mother.Sex == parent.Sex && ((!item.Mother.BirthDate.HasValue && !parent.BirthDate.HasValue) || DateHelper.IsEqualTo(item.Mother.BirthDate, parent.BirthDate)))).ToList();
                                    linkedBreeders.AddRange(breeders.Where(item => item.Father != null && item.Father.AdditionalNo == parent.AdditionalNo && item.Father.OriginSiteNumber == parent.OriginSiteNumber
                                            && item.Father.BreedCode == parent.BreedCode && item.Father.Sex == parent.Sex && ((!item.Father.BirthDate.HasValue && !parent.BirthDate.HasValue) || DateHelper.IsEqualTo(item.Father.BirthDate, parent.BirthDate))).ToList());

                                    foreach (ImportDeliveryBreeder breeder in linkedBreeders)
                                    {
                                        // The target is chosen by the stored row's sex: a female
                                        // row sets Mother.Id on every linked breeder, and any
                                        // other sex sets Father.Id.
                                        if (parent.Sex == Sex.Female)
                                        {
                                            breeder.Mother.Id = parent.Id;
                                        }
                                        else
                                        {
                                            breeder.Father.Id = parent.Id;
                                        }
                                    }

                                    // Removes the matched parent, so the list left at the end
                                    // holds only the parents that still need inserting.
                                    parents.RemoveAll(item => item.AdditionalNo == parent.AdditionalNo && item.OriginSiteNumber == parent.OriginSiteNumber
                                            && item.BreedCode == parent.BreedCode && item.Sex == parent.Sex && ((!item.BirthDate.HasValue && !parent.BirthDate.HasValue) || DateHelper.IsEqualTo(item.BirthDate, parent.BirthDate)));
                                }
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        dao.Complete();
                        result.Value = parents;
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Writes the new parents and the accepted breeders in one command and one session. Nothing
        /// is written when no breeder has NoError.
        /// </summary>
        internal static BusinessResult AddImportDeliveryBreeders(int domainId, int? reportEditorId, List<ImportDeliveryGenealogy> parents, List<ImportDeliveryBreeder> breeders)
        {
            BusinessResult result = new BusinessResult();

            if (!breeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.NoError).ToList().IsNullOrEmpty())
            {
                using (PODataAccessSession dao = new PODataAccessSession(result))
                {
                    // Genealogy rows are inserted before herd rows, in the same batch, and are
                    // committed together by Complete.
                    using (DataAccessCommand cmd = dao.CreateSqlCommand(
                        @"
                        INSERT INTO PO.TempHerdGenealogy(DomainId, Id, ProductionUnitId, AdditionalNo, OriginSiteNumber, Sex, BreedCode, BirthDate)
                        SELECT DomainId, Id, ProductionUnitId, AdditionalNo, OriginSiteNumber, Sex, BreedCode, BirthDate
                        FROM @tableTempHerdGenealogy;

                        INSERT INTO PO.TempHerd(DomainId, Id, ProductionUnitId, RepositoryEditorId, AdditionalNo, OriginNo, OriginSiteNumber, Sex, BreedCode, BirthDate, FatherBreederId, MotherBreederId
                            , DeliveryDate, DeliveryNumber, CoveringParity, CoveringDate, CoveringTypeCode, CoveringBoarAdditionalNo, Weight
                            , SpecificNo, EarTagNo, TeatsNumber, RegisterNo) 
                        SELECT DomainId, Id, ProductionUnitId, RepositoryEditorId, AdditionalNo, OriginNo, OriginSiteNumber, Sex, BreedCode, BirthDate, FatherBreederId, MotherBreederId
                            , DeliveryDate, DeliveryNumber, CoveringParity, CoveringDate, CoveringTypeCode, CoveringBoarAdditionalNo, Weight
                            , SpecificNo, EarTagNo, TeatsNumber, RegisterNo
                        FROM @tableTempHerd "
                        ))
                    {
                        // parents may have no entries, or may be the unset Value of the parent
                        // check. CreateTableTempHerdGenealogy then sends an empty table and the
                        // first INSERT adds no rows.
                        cmd.Parameters.Add(CreateTableTempHerdGenealogy(domainId, parents, "tableTempHerdGenealogy"));

                        // Only accepted breeders are inserted. The editor id is the one checked or
                        // cleared in ImportDeliveryBreeder.
                        cmd.Parameters.Add(CreateTableTempHerd(domainId, reportEditorId, breeders.Where(item => item.ErrorKind == ImportDeliveryErrorKind.NoError).ToList(), "tableTempHerd"));

                        cmd.ExecuteNonQuery();
                    }

                    if (result.IsSuccess)
                    {
                        dao.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>Create table type for tempHerd</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="reportEditorId">Report editors id</param>
        /// <param name="breeders">List of breeders</param>
        /// <param name="parameterName">Parameter name</param>
        /// <returns>Table parameter</returns>
        public static SqlParameter CreateTableTempHerd(int domainId, int? reportEditorId
            , List<ImportDeliveryBreeder> breeders, string parameterName)
        {
            string paramName = parameterName;

            // Lets callers pass names with or without the @ prefix. For example, "tableTempHerd"
            // becomes "@tableTempHerd".
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);

            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableTempHerd]";

            if (!breeders.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // The order of these column definitions must follow the table type's column order.
                // The ordinals used by the Set calls below are positions in this array.
                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[] {
                        new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int)
                        , new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                        , new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier)
                        , new Microsoft.SqlServer.Server.SqlMetaData("RepositorytEditorId", SqlDbType.Int)
                        , new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("OriginNo", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("OriginSiteNumber", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1)
                        , new Microsoft.SqlServer.Server.SqlMetaData("BreedCode", SqlDbType.NVarChar, 10)
                        , new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.Date)
                        , new Microsoft.SqlServer.Server.SqlMetaData("FatherBreederId", SqlDbType.UniqueIdentifier)
                        , new Microsoft.SqlServer.Server.SqlMetaData("MotherBreederId", SqlDbType.UniqueIdentifier)
                        , new Microsoft.SqlServer.Server.SqlMetaData("DeliveryDate", SqlDbType.Date)
                        , new Microsoft.SqlServer.Server.SqlMetaData("DeliveryNumber", SqlDbType.NVarChar, 50)
                        , new Microsoft.SqlServer.Server.SqlMetaData("CoveringParity", SqlDbType.Int)
                        , new Microsoft.SqlServer.Server.SqlMetaData("CoveringDate", SqlDbType.Date)
                        , new Microsoft.SqlServer.Server.SqlMetaData("CoveringTypeCode", SqlDbType.NVarChar, 10)
                        , new Microsoft.SqlServer.Server.SqlMetaData("CoveringBoarAdditionalNo", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("Weight", SqlDbType.Decimal, 19, 4)
                        , new Microsoft.SqlServer.Server.SqlMetaData("SpecificNo", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("TeatsNumber", SqlDbType.SmallInt)
                        , new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20)
                    };

                foreach (ImportDeliveryBreeder breeder in breeders)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);

                    record.SetInt32(0, domainId);
                    // Each call gives every row a fresh Id, so the Ids sent for a lookup query are
                    // never the ones later inserted.
                    record.SetGuid(1, Guid.NewGuid());
                    record.SetGuid(2, breeder.ProductionUnitId);

                    // Fields of a new SqlDataRecord start as NULL, so skipping a Set sends NULL
                    // for that column.
                    if (reportEditorId.HasValue) record.SetInt32(3, reportEditorId.Value);

                    record.SetString(4, breeder.AdditionalNo);

                    // Empty strings are sent as NULL, the same way missing values are.
                    if (!breeder.OriginNo.IsNullOrEmpty()) record.SetString(5, breeder.OriginNo);

                    if (!breeder.OriginSiteNumber.IsNullOrEmpty()) record.SetString(6, breeder.OriginSiteNumber);

                    record.SetString(7, EnumHelper.GetDataValue(breeder.Sex));

                    if (!breeder.BreedCode.IsNullOrEmpty()) record.SetString(8, breeder.BreedCode);

                    if (breeder.BirthDate.HasValue) record.SetDateTime(9, breeder.BirthDate.Value);

                    // The parent Ids come from the parent checks, which copy stored or shared Ids
                    // onto the breeder's Mother and Father objects.
                    if (breeder.Father != null) record.SetGuid(10, breeder.Father.Id);

                    if (breeder.Mother != null) record.SetGuid(11, breeder.Mother.Id);

                    if (breeder.DeliveryDate.HasValue) record.SetDateTime(12, breeder.DeliveryDate.Value);

                    if (!breeder.DeliveryNo.IsNullOrEmpty()) record.SetString(13, breeder.DeliveryNo);

                    if (breeder.CoveringParity.HasValue) record.SetInt32(14, breeder.CoveringParity.Value);

                    if (breeder.CoveringDate.HasValue) record.SetDateTime(15, breeder.CoveringDate.Value);

                    if (breeder.CoveringType != null) record.SetString(16, breeder.CoveringType);

                    if (breeder.CoveringBoarAdditionalNo != null) record.SetString(17, breeder.CoveringBoarAdditionalNo);

                    if (breeder.Weight.HasValue) record.SetDecimal(18, breeder.Weight.Value);

                    if (!string.IsNullOrEmpty(breeder.SpecificNo)) record.SetString(19, breeder.SpecificNo);

                    // Index 20 is TeatsNumber, 21 is RegisterNo and 22 is EarTagNo, following the
                    // metadata order rather than the order of the INSERT column list.
                    if (breeder.TeatsNumber.HasValue) record.SetInt16(20, (Int16)breeder.TeatsNumber);

                    if (!string.IsNullOrEmpty(breeder.RegisterNo)) record.SetString(21, breeder.RegisterNo);

                    if (!string.IsNullOrEmpty(breeder.EarTagNo)) record.SetString(22, breeder.EarTagNo);

                    records.Add(record);
                }

                // SqlClient rejects an empty record list for a structured parameter, so rows are
                // sent only when there is at least one breeder.
                param.Value = records;
            }
            else
            {
                // A null Value reaches SQL Server as an empty table, so joins against it return no
                // rows and inserts from it add none.
                param.Value = null;
            }

            return param;
        }

        /// <summary>Create table type for tempHerdGenealogy</summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="parents">List of parents</param>
        /// <param name="parameterName">Parameter name</param>
        /// <returns>Table parameter</returns>
        public static SqlParameter CreateTableTempHerdGenealogy(int domainId, List<ImportDeliveryGenealogy> parents, string parameterName)
        {
            string paramName = parameterName;

            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }

            SqlParameter param = new SqlParameter(paramName, SqlDbType.Structured);

            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableTempHerdGenealogy]";

            if (!parents.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                Microsoft.SqlServer.Server.SqlMetaData[] metaData = new Microsoft.SqlServer.Server.SqlMetaData[] {
                        new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int)
                        , new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                        , new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier)
                        , new Microsoft.SqlServer.Server.SqlMetaData("AdditionalNo", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("OriginSiteNumber", SqlDbType.NVarChar, 20)
                        , new Microsoft.SqlServer.Server.SqlMetaData("Sex", SqlDbType.Char, 1)
                        , new Microsoft.SqlServer.Server.SqlMetaData("BreedCode", SqlDbType.NVarChar, 10)
                        , new Microsoft.SqlServer.Server.SqlMetaData("BirthDate", SqlDbType.Date)
                    };

                foreach (ImportDeliveryGenealogy parent in parents)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaData);

                    record.SetInt32(0, domainId);
                    // The parent's own Id is sent as is. For shared parents this is the value
                    // copied onto the breeders, which keeps the inserted row and the
                    // MotherBreederId or FatherBreederId of the herd row equal.
                    record.SetGuid(1, parent.Id);
                    record.SetGuid(2, parent.ProductionUnitId);
                    record.SetString(3, parent.AdditionalNo);

                    // Empty origin site and breed code are sent as NULL, which the NULL-aware
                    // joins treat as matching another NULL.
                    if (!parent.OriginSiteNumber.IsNullOrEmpty()) record.SetString(4, parent.OriginSiteNumber);

                    record.SetString(5, EnumHelper.GetDataValue(parent.Sex));

                    if (!parent.BreedCode.IsNullOrEmpty()) record.SetString(6, parent.BreedCode);

                    if (parent.BirthDate.HasValue) record.SetDateTime(7, parent.BirthDate.Value);

                    records.Add(record);
                }

                param.Value = records;
            }
            else
            {
                // A null or empty parents list sends an empty table instead of failing.
                param.Value = null;
            }

            return param;
        }

    }
}
