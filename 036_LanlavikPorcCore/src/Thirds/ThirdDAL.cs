/*
 * Loads, checks, writes, copies, deletes and imports thirds together with their child rows
 * (functions, drivers, registrations, FarmAIs, postal addresses and repository concept links) in
 * SQL Server, using PODataAccessSession and table-valued parameters. Loaders read each child table
 * in a separate query keyed by third id, group the rows into dictionaries or lists, and attach
 * them to the thirds by id. Writers insert, merge or delete the same tables in a fixed order. Each
 * operation returns a BusinessResult, and each later step runs only while that result is still
 * successful. Usage queries against other tables decide whether a third, driver, registration or
 * FarmAI may be removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Resources;


namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Every member is static and the class keeps no fields, so each method opens its own
    /// PODataAccessSession even when its caller already has one open. For example, LoadThirds calls
    /// LoadThirdDrivers inside its session, and LoadThirdDrivers calls UsedThirdDrivers inside its
    /// own. Results pass between methods only as BusinessResult values, which callers Merge before
    /// testing IsSuccess.
    /// </summary>
    internal static class ThirdDAL
    {
        #region Liste des tiers

        /// <summary>
        /// Charge la liste des tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="thirdPart">Choix des parties du tiers à charger</param>
        /// <returns>BusinessResult contenant la liste des tiers </returns>
        public static BusinessResult<List<Third>> LoadThirds(int domainId, Guid farmId, ThirdPart thirdPart = ThirdPart.All)
        {
            // Collects the errors of the main query and of every part load through Merge. Its
            // IsSuccess decides whether each later step runs and whether the session is completed.
            // Value is assigned only at the very end, and only on success.
            BusinessResult<List<Third>> brThirds = new BusinessResult<List<Third>>();
            // Filled by the reader loop with bare thirds carrying stub addresses. It is completed
            // after the session closes, using the part results held in the variables below.
            List<Third> thirds = new List<Third>();

            // Each part result stays null when its ThirdPart flag is absent. The assembly loop
            // after the session tests the same flag before reading that result, so a null part is
            // never dereferenced there.
            BusinessResult<Dictionary<Guid, PostalAddress>> brPostalAddressDicoThird = null;
            BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> brDictionaryThirdRepositoryConceptLinks = null;
            BusinessResult<Dictionary<Guid, List<ThirdFunction>>> brDictionaryThirdFunctionsThird = null;
            BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> brThirdRegistrations = null;
            BusinessResult<Dictionary<Guid, List<ThirdDriver>>> brDictionaryDriver = null;
            BusinessResult<List<ThirdFarmAI>> brDictionaryThirdFarms = null;
            BusinessResult<List<Guid>> brUsedThirds = null;

            // The session is built around brThirds. The code checks brThirds.IsSuccess right after
            // ExecuteReader, before reading any row, so a failed command leaves the list empty.
            using (PODataAccessSession session = new PODataAccessSession(brThirds))
            {
                // Limited to one farm of one domain and sorted by Type. The returned list keeps
                // this order through every later step, because parts are attached in place rather
                // than by rebuilding the list.
                string strSQL = @"
                            SELECT Id, Visible, PostalAddressId, UserProjectId, Type, Name, FirstName
                                , CompanyNumber, Tel, Mobile, Fax, EMail, WebSite, SiteNumber, TVANumber, ApprovalNumber
                                , VeterinaryNumber, CenterAINumber, Comment
                            FROM PO.Third
                            WHERE DomainId = @domainId 
                                AND FarmId = @farmId 
                            ORDER BY Type ";

                // Recuperation des données
                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    DAC.SetParam("domainId", domainId);
                    DAC.SetParam("farmId", farmId);


                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        // Rows are read only when nothing has failed so far. After a failure
                        // thirds stays empty, and every later step is skipped by its own IsSuccess
                        // test.
                        if (brThirds.IsSuccess)
                        {
                            while (DataReader.Read())
                            {
                                // CreateEntity maps the scalar columns only. The address id is
                                // read separately just below, because the three queries that use
                                // CreateEntity each treat the address differently.
                                Third third = CreateEntity(DataReader);
                                
                                // Only the address id is known at this point. A stub PostalAddress
                                // holding it lets the address step gather ids. The stub stays in
                                // place when the PostalAddress flag is not requested.
                                Guid addressId = DataReader.GetGuidValue("PostalAddressId");
                                third.Address = new PostalAddress() { Id = addressId };

                                thirds.Add(third);

                            }
                        }
                    }
                }

                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.PostalAddress))
                {
                    // Thirds whose stub id is null or empty are left out, and Distinct keeps one
                    // entry per address. Example: three thirds pointing at addresses X, X and an
                    // empty id produce the single lookup key X.
                    List<Guid> postalAddressIDs = thirds.FindAll(t => t.Address != null && !GuidHelper.IsNullOrEmpty(t.Address.Id)).Select(t => t.Address.Id).Distinct().ToList();
                    brPostalAddressDicoThird = PostalAddressDal.LoadPostalAddress(domainId, postalAddressIDs);
                    brThirds.Merge(brPostalAddressDicoThird);
                }

                // Ids are gathered once, after the reader is closed, and reused by every part
                // loader below. Each loader sends the whole set as one table-valued parameter, so
                // it makes one query per part instead of one query per third.
                List<Guid> thirdIDs = thirds.Select(third => third.Id).ToList();

                //Récupération des RepositoryConceptLinks
                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.RepositoryConceptLinks))
                {
                    // The links come back keyed by third id. Thirds that have no links get no key,
                    // and they keep the empty RepositoryConceptLinks that CreateEntity set.
                    brDictionaryThirdRepositoryConceptLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, thirdIDs);
                    brThirds.Merge(brDictionaryThirdRepositoryConceptLinks);
                }

                //Récupération des fonctions
                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdFunctions))
                {
                    // Functions come back grouped by third id. A third with no functions has no
                    // key in the dictionary.
                    brDictionaryThirdFunctionsThird = LoadThirdFunctions(domainId, thirdIDs);
                    brThirds.Merge(brDictionaryThirdFunctionsThird);
                }

                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdUsed))
                {
                    // UsedThirds checks these thirds against many tables, both directly and
                    // through their drivers, registrations and FarmAIs. It returns only the ids
                    // that are in use, which the assembly loop turns into a true or false IsUsed
                    // flag.
                    brUsedThirds = UsedThirds(domainId, thirdIDs);
                    brThirds.Merge(brUsedThirds);
                }

                //Récupération des chauffeurs
                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdDrivers))
                {
                    // Drivers come back grouped by third id, and each driver already carries its
                    // own IsUsed flag from LoadThirdDrivers.
                    brDictionaryDriver = LoadThirdDrivers(domainId, thirdIDs);
                    brThirds.Merge(brDictionaryDriver);
                }

                //Récupération de l'immatriculation
                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdRegistrations))
                {
                    // Registrations come back grouped by third id, each with IsUsed already set by
                    // LoadThirdRegistrations.
                    brThirdRegistrations = LoadThirdRegistrations(domainId, thirdIDs);
                    brThirds.Merge(brThirdRegistrations);
                }

                //Récupération des sites farm3
                if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdFarmAIs))
                {
                    // FarmAIs come back as one flat list in which each site carries its ThirdId,
                    // not grouped by third.
                    brDictionaryThirdFarms = LoadThirdFarmAIs(domainId, thirdIDs);
                    brThirds.Merge(brDictionaryThirdFarms);
                }

                if (brThirds.IsSuccess)
                {
                    // Reached only when the main query and every requested part succeeded. Any
                    // error recorded in brThirds leaves the session uncompleted.
                    session.Complete();
                }
            }

            // Assembly works only on the in-memory results, after the session has been disposed.
            // It is skipped entirely on failure, so no partially assembled list is ever assigned
            // to Value.
            if (brThirds.IsSuccess)
            {
                foreach (Third third in thirds)
                {

                    // A third keeps its stub address when the stub id is null or empty, or when
                    // that id is not among the loaded addresses. The PostalAddress flag test comes
                    // first, so a null brPostalAddressDicoThird is never read.
                    if (thirdPart.HasFlag(ThirdPart.PostalAddress))
                    {
                        //Adresse
                        if (third.Address != null && !GuidHelper.IsNullOrEmpty(third.Address.Id) && brPostalAddressDicoThird.Value.ContainsKey(third.Address.Id))
                        {
                            third.Address = brPostalAddressDicoThird.Value[third.Address.Id];
                        }
                    }

                    if (thirdPart.HasFlag(ThirdPart.RepositoryConceptLinks))
                    {
                        // A third with no key keeps the empty RepositoryConceptLinks object from
                        // CreateEntity. Later code can therefore read Links without a null check.
                        if (brDictionaryThirdRepositoryConceptLinks.Value.ContainsKey(third.Id))
                        {
                            third.RepositoryConceptLinks = brDictionaryThirdRepositoryConceptLinks.Value[third.Id];
                        }
                    }

                    if (thirdPart.HasFlag(ThirdPart.ThirdUsed))
                    {
                        // With the flag set, every third gets IsUsed as true or false. Without the
                        // flag, IsUsed keeps whatever default Third gives it.
                        third.IsUsed = brUsedThirds.Value.Contains(third.Id);
                    }

                    //Fonction de chaque tiers
                    if (thirdPart.HasFlag(ThirdPart.ThirdFunctions) && brDictionaryThirdFunctionsThird.Value.ContainsKey(third.Id))
                    {
                        // AddRange appends to the ThirdFunctions list that the third already has,
                        // so functions are added to that list rather than replacing it.
                        third.ThirdFunctions.AddRange(brDictionaryThirdFunctionsThird.Value[third.Id]);
                    }

                    if (thirdPart.HasFlag(ThirdPart.ThirdDrivers) && brDictionaryDriver.Value.ContainsKey(third.Id))
                    {
                        // Drivers replace the property with the dictionary's list. A third absent
                        // from the dictionary keeps Third's default value for ThirdDrivers.
                        third.ThirdDrivers = brDictionaryDriver.Value[third.Id];
                    }

                    if (thirdPart.HasFlag(ThirdPart.ThirdRegistrations) && brThirdRegistrations.Value.ContainsKey(third.Id))
                    {
                        // Registrations replace the property in the same way as drivers. A third
                        // absent from the dictionary keeps its default value.
                        third.ThirdRegistrations = brThirdRegistrations.Value[third.Id];
                    }

                    // The flat FarmAI list is scanned twice per third: once with Exists to test,
                    // then with Where to collect. Example: three thirds and four sites, two of
                    // which carry the second third's id, give that third a two-item list and leave
                    // the other two thirds unchanged.
                    if (thirdPart.HasFlag(ThirdPart.ThirdFarmAIs) && brDictionaryThirdFarms.Value.Exists(farm => GuidHelper.IsEqual(farm.ThirdId, third.Id)))
                    {
                        third.FarmAIs = brDictionaryThirdFarms.Value.Where(farm => GuidHelper.IsEqual(farm.ThirdId, third.Id)).ToList();
                    }
                }
            }

            if (brThirds.IsSuccess)
            {
                // Value is set only on success. A failed load returns the result with its errors
                // and no list.
                brThirds.Value = thirds;
            }

            return brThirds;
        }
        /// <summary>
        /// Loads thirds by id across farms. The child parts are loaded before the thirds
        /// themselves; UsedThirds leaves out ThirdPart.ThirdUsed to avoid recursing.
        /// </summary>
        public static BusinessResult<List<Third>> LoadThirds(int domainId, IEnumerable<Guid> thirdIds, ThirdPart thirdPart)
        {
            // Unlike the farm overload, this one has no farm filter: the thirds are located by id
            // within the domain only.
            BusinessResult<List<Third>> brThirds = new BusinessResult<List<Third>>();
            List<Third> thirds = new List<Third>();
            BusinessResult<Dictionary<Guid, List<ThirdFunction>>> brDictionaryThirdFunctionsThird = null;
            BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> brThirdRegistrations = null;
            BusinessResult<List<ThirdFarmAI>> brDictionaryThirdFarms = null;
            BusinessResult<Dictionary<Guid, List<ThirdDriver>>> brDictionaryDriver = null;
            BusinessResult<List<Guid>> brUsedThirds = null;
            BusinessResult<Dictionary<Guid, PostalAddress>> brPostalAddressDicoThird = null;
            BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> brDictionaryThirdRepositoryConceptLinks = null;

            // Parts are loaded for the ids as given, not for ids read from the Third table. An id
            // that matches no third simply produces no dictionary entry and no harm.
            if (thirdPart.HasFlag(ThirdPart.ThirdFunctions))
            {
                brDictionaryThirdFunctionsThird = LoadThirdFunctions(domainId, thirdIds);
                brThirds.Merge(brDictionaryThirdFunctionsThird);
            }
            // Each part loads only if every earlier one succeeded. A failure here also skips the
            // main query, so the method returns an empty list carrying the errors.
            if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdDrivers))
            {
                brDictionaryDriver = LoadThirdDrivers(domainId, thirdIds);
                brThirds.Merge(brDictionaryDriver);
            }
            if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdRegistrations))
            {
                brThirdRegistrations = LoadThirdRegistrations(domainId, thirdIds);
                brThirds.Merge(brThirdRegistrations);
            }
            if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdFarmAIs))
            {
                brDictionaryThirdFarms = LoadThirdFarmAIs(domainId, thirdIds);
                brThirds.Merge(brDictionaryThirdFarms);
            }
            if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.ThirdUsed))
            {
                // Usage is computed for the requested ids before the thirds are read, so the row
                // loop can set IsUsed as each row arrives.
                brUsedThirds = UsedThirds(domainId, thirdIds);
                brThirds.Merge(brUsedThirds);
            }

            // The main query runs only after every requested part has succeeded. Otherwise thirds
            // stays empty and is returned as Value together with the errors.
            if (brThirds.IsSuccess)
            {
                // The Third table is joined to the id table on both DomainId and Id. Ids not
                // present in the domain produce no row, and no error is raised for them.
                using (PODataAccessSession session = new PODataAccessSession(brThirds))
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                            SELECT t.Id, Visible, PostalAddressId, UserProjectId, Type, Name, FirstName,
                                CompanyNumber, Tel, Mobile, Fax, EMail, WebSite, SiteNumber, TVANumber, 
                                ApprovalNumber, VeterinaryNumber, CenterAINumber, Comment
                            FROM PO.Third t
                                INNER JOIN @tableIds i ON t.DomainId = i.DomainId AND t.Id = i.Id ORDER BY Type";

                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de tiers en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            // The reader is consumed only when nothing has failed so far in this
                            // method.
                            if (brThirds.IsSuccess)
                            {
                                while (DataReader.Read())
                                {
                                    // Every part was loaded before this query, so parts are
                                    // attached row by row here. The farm overload attaches them in
                                    // a second loop instead.
                                    Third third = CreateEntity(DataReader);
                                    // A non-null part result is the signal that the part was
                                    // requested, so the row loop tests for null instead of testing
                                    // thirdPart again.
                                    if (brUsedThirds != null)
                                    {
                                        third.IsUsed = brUsedThirds.Value.Contains(third.Id);
                                    }
                                    //Fonction de chaque tiers
                                    if (brDictionaryThirdFunctionsThird != null && brDictionaryThirdFunctionsThird.Value.ContainsKey(third.Id))
                                    {
                                        third.ThirdFunctions.AddRange(brDictionaryThirdFunctionsThird.Value[third.Id]);
                                    }
                                    if (brDictionaryDriver != null && brDictionaryDriver.Value.ContainsKey(third.Id))
                                    {
                                        third.ThirdDrivers = brDictionaryDriver.Value[third.Id];
                                    }
                                    if (brThirdRegistrations != null && brThirdRegistrations.Value.ContainsKey(third.Id))
                                    {
                                        third.ThirdRegistrations = brThirdRegistrations.Value[third.Id];
                                    }
                                    // The flat FarmAI list is searched once per row, first with
                                    // Exists and then with Where, as in the farm overload.
                                    if (brDictionaryThirdFarms != null && brDictionaryThirdFarms.Value.Exists(farm => GuidHelper.IsEqual(farm.ThirdId, third.Id)))
                                    {
                                        third.FarmAIs = brDictionaryThirdFarms.Value.Where(farm => GuidHelper.IsEqual(farm.ThirdId, third.Id)).ToList();
                                    }

                                    // Only when addresses are requested does a third get a stub
                                    // holding its PostalAddressId. Otherwise Address keeps Third's
                                    // default, and the address steps below skip that third.
                                    if (thirdPart.HasFlag(ThirdPart.PostalAddress))
                                    {
                                        Guid addressId = DataReader.GetGuidValue("PostalAddressId");
                                        third.Address = new PostalAddress() { Id = addressId };
                                    }

                                    // Tested inside the loop, so a failure during the loop keeps
                                    // any later rows out of the list.
                                    if (brThirds.IsSuccess)
                                    {
                                        thirds.Add(third);
                                    }
                                }
                            }
                        }
                    }
                    // Address ids are collected only after the reader is disposed, because the
                    // stubs are set row by row. Null and empty ids are dropped, and Distinct keeps
                    // one id per shared address.
                    if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.PostalAddress))
                    {
                        List<Guid> postalAddressIDs = thirds.FindAll(t => t.Address != null && !GuidHelper.IsNullOrEmpty(t.Address.Id)).Select(t => t.Address.Id).Distinct().ToList();
                        brPostalAddressDicoThird = PostalAddressDal.LoadPostalAddress(domainId, postalAddressIDs);
                        brThirds.Merge(brPostalAddressDicoThird);
                    }

                    //Récupération des RepositoryConceptLinks
                    if (brThirds.IsSuccess && thirdPart.HasFlag(ThirdPart.RepositoryConceptLinks))
                    {
                        // Links are loaded for the requested ids, which are the same ids passed to
                        // the part loaders above, rather than for the ids actually returned.
                        brDictionaryThirdRepositoryConceptLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, thirdIds);
                        brThirds.Merge(brDictionaryThirdRepositoryConceptLinks);
                    }

                    if (brThirds.IsSuccess)
                    {
                        foreach (Third third in thirds)
                        {
                            // Unlike the farm overload, a stub id that is missing from the loaded
                            // addresses is an error here (PostalAddressUnknown). The error is
                            // added once per such third, and the loop carries on. Example: three
                            // thirds, one of them with an unknown address id, add one error and
                            // make brThirds fail.
                            if (third.Address != null && !GuidHelper.IsNullOrEmpty(third.Address.Id) && brPostalAddressDicoThird != null)
                            {
                                if (brPostalAddressDicoThird.Value.ContainsKey(third.Address.Id))
                                {
                                    third.Address = brPostalAddressDicoThird.Value[third.Address.Id];
                                }
                                else
                                {
                                    brThirds.AddError(BusinessErrorKindsCore.PostalAddressUnknown, "//Core.Thirds.Errors.PostalAddressNull");
                                }
                            }
                            // The links result is read only under the flag that caused it to be
                            // loaded, and only inside the success block, so it cannot be null at
                            // this point.
                            if (thirdPart.HasFlag(ThirdPart.RepositoryConceptLinks))
                            {
                                if (brDictionaryThirdRepositoryConceptLinks.Value.ContainsKey(third.Id))
                                {
                                    third.RepositoryConceptLinks = brDictionaryThirdRepositoryConceptLinks.Value[third.Id];
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }

            // Value is assigned in every case. Callers that index it, such as UpdateThird, always
            // receive a list, which may be empty.
            brThirds.Value = thirds;
            return brThirds;
        }

        /// <summary>
        /// Charge la liste des tiers à partir de leurs n° de site
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>    
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="siteNumbers">Liste des n° de site </param>
        /// <returns>BusinessResult contenant la liste des tiers </returns>
        public static BusinessResult<List<Third>> LoadThirdsFromSiteNumber(int domainId, Guid farmId, List<string> siteNumbers)
        {
            // This loader has no ThirdPart flags: it always loads every part for the thirds it
            // finds.
            BusinessResult<List<Third>> brThirds = new BusinessResult<List<Third>>();
            List<Third> thirds = new List<Third>();

            if (brThirds.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(brThirds))
                {
                    // The table parameter pairs domainId and farmId with each site number, and the
                    // join matches FarmId to its Id column and SiteNumber to its Value column.
                    // Only thirds of that farm whose site number is in the list are returned. A
                    // site number held by two thirds returns both of them.
                    if (brThirds.IsSuccess)
                    {
                        //On réalise la requête de sélection sqlServeur
                        string strSQL = @"
                            SELECT t.Id, Visible, PostalAddressId, UserProjectId, Type, Name, FirstName,
                                CompanyNumber, Tel, Mobile, Fax, EMail, WebSite, SiteNumber, TVANumber, 
                                ApprovalNumber, VeterinaryNumber, CenterAINumber, Comment
                            FROM @tableValues i 
                                INNER JOIN PO.Third t ON t.DomainId = i.DomainId AND t.FarmId = i.Id AND t.SiteNumber = i.Value";

                        //On passe la requête à la session (connexion sql serveur).
                        using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                        {
                            //On ajoute à la requête la liste des n° de site en parametre sous forme de table.
                            DAC.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, farmId, siteNumbers, "tableValues"));
                            //On execute la requête
                            using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                            {
                                if (brThirds.IsSuccess)
                                {
                                    while (DataReader.Read())
                                    {
                                        // Every row gets a stub address, even when PostalAddressId
                                        // is null. The code after the session can then read
                                        // third.Address.Id with no null check.
                                        Third third = CreateEntity(DataReader);
                                        Guid addressId = DataReader.GetGuidValue("PostalAddressId");
                                        third.Address = new PostalAddress() { Id = addressId };
                                        thirds.Add(third);
                                    }
                                }

                            }
                        }
                    }

                    if (brThirds.IsSuccess)
                    {
                        // Ids come from the thirds actually found, not from the site numbers, so
                        // every part below covers exactly the returned thirds.
                        List<Guid> thirdIDs = thirds.Select(third => third.Id).ToList();
                        // A third without an address, or whose address id is missing from the
                        // loaded addresses, keeps its stub address.
                        List<Guid> addressIds = thirds.Where(third => !GuidHelper.IsNullOrEmpty(third.Address.Id)).Select(third => third.Address.Id).ToList();

                        //Récupération des fonctions
                        BusinessResult<Dictionary<Guid, List<ThirdFunction>>> brDictionaryThirdFunctionsThird = null;
                        // No IsSuccess test is needed for the first part, because the enclosing
                        // block has just checked it. Each later part checks again before it runs.
                        brDictionaryThirdFunctionsThird = LoadThirdFunctions(domainId, thirdIDs);
                        brThirds.Merge(brDictionaryThirdFunctionsThird);

                        //Récupération des chauffeurs
                        BusinessResult<Dictionary<Guid, List<ThirdDriver>>> brDictionaryDriver = null;
                        if (brThirds.IsSuccess)
                        {
                            brDictionaryDriver = LoadThirdDrivers(domainId, thirdIDs);
                            brThirds.Merge(brDictionaryDriver);
                        }
                        //Récupération des immatriculations
                        BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> brThirdRegistrations = null;
                        if (brThirds.IsSuccess)
                        {
                            brThirdRegistrations = LoadThirdRegistrations(domainId, thirdIDs);
                            brThirds.Merge(brThirdRegistrations);
                        }
                        //Récupération des sites IA
                        BusinessResult<List<ThirdFarmAI>> brDictionaryThirdFarms = null;
                        if (brThirds.IsSuccess)
                        {
                            brDictionaryThirdFarms = LoadThirdFarmAIs(domainId, thirdIDs);
                            brThirds.Merge(brDictionaryThirdFarms);
                        }
                        //Récupération des tiers utilisés
                        BusinessResult<List<Guid>> brUsedThirds = null;
                        if (brThirds.IsSuccess)
                        {
                            // Usage is computed for the found thirds. Every one of them therefore
                            // gets IsUsed as true or false in the loop below.
                            brUsedThirds = UsedThirds(domainId, thirdIDs);
                            brThirds.Merge(brUsedThirds);
                        }
                        //Récupération des adresses
                        if (brThirds.IsSuccess)
                        {
                            //Récupération des adresses
                            BusinessResult<Dictionary<Guid, PostalAddress>> brDicoPostalAddress = PostalAddressDal.LoadPostalAddress(domainId, addressIds);
                            // Addresses are loaded for the non-empty stub ids gathered before the
                            // part loaders ran.
                            brThirds.Merge(brDicoPostalAddress);
                            if (brThirds.IsSuccess)
                            {
                                //Récupération des RepositoryConceptLinks
                                BusinessResult<Dictionary<Guid, RepositoryConceptLinks>> brDictionaryThirdRepositoryConceptLinks = null;
                                // Links are loaded only after the addresses succeeded. Both must
                                // succeed before the assembly loop runs.
                                brDictionaryThirdRepositoryConceptLinks = RepositoryDal.LoadRepositoryConceptLinks(domainId, thirdIDs);
                                brThirds.Merge(brDictionaryThirdRepositoryConceptLinks);

                                if (brThirds.IsSuccess)
                                {
                                    // Every part result is non-null here, because each one was
                                    // assigned on the success path that leads into this block. For
                                    // that reason none of the lookups below test for null.
                                    foreach (Third third in thirds)
                                    {
                                        // IsUsed is set for each third in turn, true when
                                        // UsedThirds returned its id and false otherwise.
                                        third.IsUsed = brUsedThirds.Value.Contains(third.Id);
                                        //Fonctions
                                        if (brDictionaryThirdFunctionsThird.Value.ContainsKey(third.Id))
                                        {
                                            third.ThirdFunctions.AddRange(brDictionaryThirdFunctionsThird.Value[third.Id]);
                                        }
                                        //Chauffeurs
                                        if (brDictionaryDriver.Value.ContainsKey(third.Id))
                                        {
                                            third.ThirdDrivers = brDictionaryDriver.Value[third.Id];
                                        }
                                        //Immatriculations
                                        if (brThirdRegistrations.Value.ContainsKey(third.Id))
                                        {
                                            third.ThirdRegistrations = brThirdRegistrations.Value[third.Id];
                                        }
                                        //Sites IA
                                        if (brDictionaryThirdFarms.Value.Exists(farm => GuidHelper.IsEqual(farm.ThirdId, third.Id)))
                                        {
                                            // The flat FarmAI list is filtered once per third by
                                            // ThirdId.
                                            third.FarmAIs = brDictionaryThirdFarms.Value.Where(farm => GuidHelper.IsEqual(farm.ThirdId, third.Id)).ToList();
                                        }
                                        //Adresses
                                        if (brDicoPostalAddress.Value.ContainsKey(third.Address.Id))
                                        {
                                            third.Address = brDicoPostalAddress.Value[third.Address.Id];
                                        }
                                        //RepositoryConceptLinks
                                        if (brDictionaryThirdRepositoryConceptLinks.Value.ContainsKey(third.Id))
                                        {
                                            // A third with no links keeps the empty
                                            // RepositoryConceptLinks object from CreateEntity.
                                            third.RepositoryConceptLinks = brDictionaryThirdRepositoryConceptLinks.Value[third.Id];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    session.Complete();
                }
            }
            // Value is assigned whether or not a part failed, so callers always receive a list.
            brThirds.Value = thirds;
            return brThirds;
        }

        /// <summary>
        /// Crée une entité à partir du résultat d'une requête SQL
        /// </summary>
        /// <param name="dataReader">résultat de la requête</param>
        /// <returns>Entité tiers.</returns>
        private static Third CreateEntity(DataAccessReaderResult dataReader)
        {
            // Maps the scalar columns shared by the three Third queries and converts the stored
            // Type integer with EnumHelper. PostalAddressId is left for each caller, which decides
            // whether to build a stub. RepositoryConceptLinks starts as an empty object, so code
            // that reads Links, such as the import methods, needs no null check when links were
            // not loaded.
            Third third = new Third
            {
                Id = dataReader.GetGuidValue("Id"),
                ThirdType = EnumHelper.GetValueOfEnum<ThirdType>(dataReader.GetValue<int>("Type")),
                Visible = dataReader.GetValue<bool>("Visible"),
                Name = dataReader.GetStringValue("Name"),
                FirstName = dataReader.GetStringValue("FirstName"),
                CompanyNumber = dataReader.GetStringValue("CompanyNumber"),
                Tel = dataReader.GetStringValue("Tel"),
                Mobile = dataReader.GetStringValue("Mobile"),
                Fax = dataReader.GetStringValue("Fax"),
                EMail = dataReader.GetStringValue("EMail"),
                WebSite = dataReader.GetStringValue("WebSite"),
                SiteNumber = dataReader.GetStringValue("SiteNumber"),
                TvaNumber = dataReader.GetStringValue("TvaNumber"),
                ApprovalNumber = dataReader.GetStringValue("ApprovalNumber"),
                VeterinaryNumber = dataReader.GetStringValue("VeterinaryNumber"),
                CenterAINumber = dataReader.GetStringValue("CenterAINumber"),
                Comment = dataReader.GetStringValue("Comment"),
                RepositoryConceptLinks = new RepositoryConceptLinks()
            };

            return third;
        }

        #endregion Liste des tiers

        #region Repository

        /// <summary>
        /// Récupération des tiers liés à un dépot
        /// </summary>
        /// <param name="repositoryId">Identifiant d'un dépot</param>
        /// <returns>Une liste de tiers si succès, sinon null</returns>
        public static BusinessResult<List<RepositoryThird>> LoadRepositoryThirds(Guid repositoryId)
        {
            // The four child parts are loaded first, each in its own session and keyed by
            // repository third id. The main query then attaches them row by row. The addresses are
            // filled in last.
            BusinessResult<List<RepositoryThird>> brRepositoryThirds = new BusinessResult<List<RepositoryThird>>();
            List<RepositoryThird> rt3s = new List<RepositoryThird>();

            BusinessResult<Dictionary<Guid, List<ThirdFunction>>> brRepositoryFunctions = null;
            // The functions load runs unconditionally, because nothing can have failed yet.
            brRepositoryFunctions = LoadRepositoryThirdFunctions(repositoryId);
            brRepositoryThirds.Merge(brRepositoryFunctions);

            BusinessResult<Dictionary<Guid, List<ThirdDriver>>> brRepositoryDrivers = null;
            // Each of the remaining child loads runs only if all earlier ones succeeded. Any
            // failure skips the main query, and Value ends up as an empty list.
            if (brRepositoryThirds.IsSuccess)
            {
                brRepositoryDrivers = LoadRepositoryThirdDrivers(repositoryId);
                brRepositoryThirds.Merge(brRepositoryDrivers);
            }

            BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> brRepositoryThirdRegistrations = null;
            if (brRepositoryThirds.IsSuccess)
            {
                brRepositoryThirdRegistrations = LoadRepositoryThirdRegistrations(repositoryId);
                brRepositoryThirds.Merge(brRepositoryThirdRegistrations);
            }


            // Unlike LoadThirdFarmAIs, this part is already grouped by repository third id, so the
            // row loop needs only one dictionary lookup per third.
            BusinessResult<Dictionary<Guid, List<ThirdFarmAI>>> brRepositoryThirdFarmAIs = null;
            if (brRepositoryThirds.IsSuccess)
            {
                brRepositoryThirdFarmAIs = LoadRepositoryThirdFarmAIs(repositoryId);
                brRepositoryThirds.Merge(brRepositoryThirdFarmAIs);
            }

            if (brRepositoryThirds.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(brRepositoryThirds))
                {
                    // Reads every third of the repository. The rows are identified by RepositoryId
                    // together with their own Id, and there is no domain filter.
                    string strSQL = @"
                            SELECT Id, RepositoryId, RepositoryPostalAddressId, Type, Name, FirstName
                                , CompanyNumber, Tel, Mobile, Fax, EMail, WebSite, SiteNumber, TVANumber, ApprovalNumber
                                , VeterinaryNumber, CenterAINumber, Comment
                            FROM PO.RepositoryThird
                            WHERE RepositoryId = @repositoryId ";

                    // Recuperation des données
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        DAC.SetParam("repositoryId", repositoryId);

                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brRepositoryThirds.IsSuccess)
                            {
                                while (DataReader.Read())
                                {
                                    // The key pairs the row's Id with the repository id.
                                    // CreateFromRepositoryThird copies this key into the link of
                                    // each farm copy, which is how the import methods later find
                                    // those copies.
                                    RepositoryThird rt3 = new RepositoryThird
                                    {
                                        Key = new RepositoryConceptEntityKey() { Id = DataReader.GetGuidValue("Id"), RepositoryId = repositoryId },
                                        ThirdType = EnumHelper.GetValueOfEnum<ThirdType>(DataReader.GetValue<int>("Type")),
                                        Name = DataReader.GetStringValue("Name"),
                                        FirstName = DataReader.GetStringValue("FirstName"),
                                        CompanyNumber = DataReader.GetStringValue("CompanyNumber"),
                                        Tel = DataReader.GetStringValue("Tel"),
                                        Mobile = DataReader.GetStringValue("Mobile"),
                                        Fax = DataReader.GetStringValue("Fax"),
                                        EMail = DataReader.GetStringValue("EMail"),
                                        WebSite = DataReader.GetStringValue("WebSite"),
                                        SiteNumber = DataReader.GetStringValue("SiteNumber"),
                                        TvaNumber = DataReader.GetStringValue("TvaNumber"),
                                        ApprovalNumber = DataReader.GetStringValue("ApprovalNumber"),
                                        VeterinaryNumber = DataReader.GetStringValue("VeterinaryNumber"),
                                        CenterAINumber = DataReader.GetStringValue("CenterAINumber"),
                                        Comment = DataReader.GetStringValue("Comment")
                                    };

                                    // A stub address is made only for a non-empty
                                    // RepositoryPostalAddressId. Otherwise Address keeps its
                                    // default, and the address step filters out thirds whose
                                    // Address is null.
                                    if (!GuidHelper.IsNullOrEmpty(DataReader.GetGuidValue("RepositoryPostalAddressId")))
                                    {
                                        rt3.Address = new PostalAddress() { Id = DataReader.GetGuidValue("RepositoryPostalAddressId") };
                                    }

                                    // The four child dictionaries are always assigned when their
                                    // loads succeed, and this loop runs only after all of them
                                    // succeeded, so none of their Values is null here.
                                    if (brRepositoryFunctions.Value.ContainsKey(rt3.Key.Id))
                                    {
                                        rt3.ThirdFunctions.AddRange(brRepositoryFunctions.Value[rt3.Key.Id]);
                                    }

                                    if (brRepositoryDrivers.Value.ContainsKey(rt3.Key.Id))
                                    {
                                        rt3.ThirdDrivers = brRepositoryDrivers.Value[rt3.Key.Id];
                                    }

                                    if (brRepositoryThirdRegistrations.Value.ContainsKey(rt3.Key.Id))
                                    {
                                        rt3.ThirdRegistrations = brRepositoryThirdRegistrations.Value[rt3.Key.Id];
                                    }

                                    if (brRepositoryThirdFarmAIs.Value.ContainsKey(rt3.Key.Id))
                                    {
                                        // A single lookup replaces the third's FarmAIs with the
                                        // grouped list. The ThirdId of each site is left unset.
                                        rt3.FarmAIs = brRepositoryThirdFarmAIs.Value[rt3.Key.Id];
                                    }


                                    rt3s.Add(rt3);
                                }
                            }
                        }
                    }

                    if (brRepositoryThirds.IsSuccess)
                    {
                        // Only thirds that have a stub address contribute an id. Repository
                        // addresses are loaded by repository, not by domain.
                        BusinessResult<List<PostalAddress>> brPostalAddress = PostalAddressDal.LoadRepositoryPostalAddresses(repositoryId, rt3s.Where(third => third.Address != null).Select(third => third.Address.Id).ToList());
                        brRepositoryThirds.Merge(brPostalAddress);

                        if (brRepositoryThirds.IsSuccess)
                        {
                            foreach (RepositoryThird third in rt3s)
                            {
                                // The Value null test protects the lookup. When no address was
                                // found for a third, its stub remains in place.
                                if (third.Address != null && brPostalAddress.Value != null)
                                {
                                    // Addresses come back as a list, so each third searches it
                                    // with FirstOrDefault and GuidHelper.IsEqual. An id that is
                                    // not found leaves the stub unchanged.
                                    PostalAddress pa = brPostalAddress.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, third.Address.Id));

                                    if (pa != null)
                                    {
                                        third.Address = pa;
                                    }
                                }
                            }
                        }

                    }

                    session.Complete();
                }
            }


            // Value is assigned in every case, so a failed load returns an empty or partial list
            // together with the errors.
            brRepositoryThirds.Value = rt3s;
            return brRepositoryThirds;
        }

        /// <summary>
        /// Récupère la liste des chauffeurs liés à une liste de tiers
        /// Un tiers peut ne pas avoir de chauffeur associé, il n'y aura pas de clé dans le dictionnaire pour le tiers concerné.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">Liste des identifiants des tiers</param>
        /// <returns>Un dictionnaire contenant uniquement les clés des tiers se voyant attribuer au moins un chauffeur 
        ///          Chaque clé contiendra une liste de chauffeurs</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdDriver>>> LoadThirdDrivers(int domainId, IEnumerable<Guid> thirdIds)
        {
            // Returns drivers grouped by third id. Each driver's IsUsed comes from one
            // UsedThirdDrivers query made over all the drivers found.
            BusinessResult<Dictionary<Guid, List<ThirdDriver>>> brDrivers = new BusinessResult<Dictionary<Guid, List<ThirdDriver>>>();
            Dictionary<Guid, List<ThirdDriver>> drivers = new Dictionary<Guid, List<ThirdDriver>>();

            using (PODataAccessSession session = new PODataAccessSession(brDrivers))
            {
                // Indexes the same ThirdDriver objects by driver id. Setting IsUsed through this
                // index also updates the drivers held in the per-third lists of the returned
                // dictionary.
                Dictionary<Guid, ThirdDriver> thirdDrivers = new Dictionary<Guid, ThirdDriver>();

                // ORDER BY ThirdId is what the grouping loop below depends on. The rows of one
                // third must arrive together, or Dictionary.Add would meet the same third id a
                // second time and throw ArgumentException.
                string strSQL = @"
                        SELECT d.Id, Name, ThirdId 
                        FROM PO.ThirdDriver d
                            INNER JOIN @tableIds t ON d.DomainId = t.DomainId AND d.ThirdId = t.Id
                        ORDER BY ThirdId ";

                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    // On ajoute à la requête la liste des identifiants de tiers en parametre sous forme de table.
                    DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));

                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        // A freshly generated Guid stands for "no current third", so the first row
                        // always starts a new group.
                        Guid currentThirdID = Guid.NewGuid();
                        List<ThirdDriver> currentDrivers = null;
                        while (DataReader.Read())
                        {
                            Guid thirdId = DataReader.GetGuidValue("ThirdId");
                            // Trace for the rows (A,d1), (A,d2), (B,d3): A differs from the
                            // sentinel, so a new list is made for A; A repeats, so that list is
                            // reused; B differs, so a new list is made. The result is {A:[d1,d2],
                            // B:[d3]}. A third with no drivers gets no key.
                            if (!GuidHelper.IsEqual(thirdId, currentThirdID))
                            {
                                currentDrivers = new List<ThirdDriver>();
                                drivers.Add(thirdId, currentDrivers);
                                currentThirdID = thirdId;
                            }
                            ThirdDriver driver = new ThirdDriver
                            {
                                Id = DataReader.GetGuidValue("Id"),
                                Name = DataReader.GetStringValue("Name")
                            };

                            // Each driver goes into both collections: the id index, used for usage
                            // marking, and its third's list, which is returned.
                            thirdDrivers.Add(driver.Id, driver);
                            currentDrivers.Add(driver);
                        }
                    }
                }

                if (brDrivers.IsSuccess)
                {
                    // One query covers every driver found, whatever third it belongs to, instead
                    // of one query per third.
                    BusinessResult<List<Guid>> brUsedThirdDrivers = UsedThirdDrivers(domainId, thirdDrivers.Keys.ToList());
                    brDrivers.Merge(brUsedThirdDrivers);

                    if (brDrivers.IsSuccess)
                    {
                        // Every id returned by UsedThirdDrivers came from thirdDrivers.Keys, so
                        // the indexer always finds a matching driver.
                        foreach (Guid thirdDriverId in brUsedThirdDrivers.Value)
                        {
                            thirdDrivers[thirdDriverId].IsUsed = true;
                        }
                    }
                }

                session.Complete();
            }
            // Value is assigned whether or not the usage query succeeded. On failure, the drivers
            // keep their default IsUsed.
            brDrivers.Value = drivers;
            return brDrivers;

        }

        /// <summary>
        /// Récupère la liste des immatriculations liées à une liste de tiers
        /// Un tiers peut ne pas avoir d'immatriculations associées, il n'y aura pas de clé dans le dictionnaire pour le tiers concerné.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">Liste des identifiants des tiers</param>
        /// <returns>Un dictionnaire contenant uniquement les clés des tiers se voyant attribuer au moins une immatriculation.
        ///          Chaque clé contiendra une liste d'immatriculations</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> LoadThirdRegistrations(int domainId, IEnumerable<Guid> thirdIds)
        {
            // Returns registrations grouped by third id, with IsUsed taken from a single
            // UsedThirdRegistrations query over all the registrations found.
            BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> brRegistrations = new BusinessResult<Dictionary<Guid, List<ThirdRegistration>>>();
            Dictionary<Guid, List<ThirdRegistration>> registrations = new Dictionary<Guid, List<ThirdRegistration>>();

            using (PODataAccessSession session = new PODataAccessSession(brRegistrations))
            {
                // Holds the same ThirdRegistration objects as the per-third lists, indexed by
                // registration id, so IsUsed can be set afterwards without searching the lists.
                Dictionary<Guid, ThirdRegistration> thirdRegistrations = new Dictionary<Guid, ThirdRegistration>();

                // Sorted by ThirdId so that each third's registrations arrive as one run, which
                // the grouping loop below requires.
                string strSQL = @"
                        SELECT r.Id, RegistrationNumber, ThirdId 
                        FROM PO.ThirdRegistration r 
                            INNER JOIN @tableIds t ON r.DomainId = t.DomainId AND r.ThirdId = t.Id
                        ORDER BY ThirdId";

                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    // On ajoute à la requête la liste des identifiants de tiers en parametre sous forme de table.
                    DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));

                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        // A new random Guid acts as the starting "current third", so it never
                        // equals the first row's ThirdId.
                        Guid currentThirdID = Guid.NewGuid();
                        List<ThirdRegistration> currentRegistrations = null;
                        while (DataReader.Read())
                        {
                            Guid thirdId = DataReader.GetGuidValue("ThirdId");
                            // A change of ThirdId opens a new list and registers it under that id.
                            // Example: the rows (A,r1), (B,r2), (B,r3) give {A:[r1], B:[r2,r3]}.
                            if (!GuidHelper.IsEqual(thirdId, currentThirdID))
                            {
                                currentRegistrations = new List<ThirdRegistration>();
                                registrations.Add(thirdId, currentRegistrations);
                                currentThirdID = thirdId;
                            }
                            ThirdRegistration registration = new ThirdRegistration
                            {
                                Id = DataReader.GetGuidValue("Id"),
                                RegistrationNumber = DataReader.GetStringValue("RegistrationNumber")
                            };

                            thirdRegistrations.Add(registration.Id, registration);
                            currentRegistrations.Add(registration);
                        }
                    }
                }

                if (brRegistrations.IsSuccess)
                {
                    // A registration counts as used when a Delivery row in the domain references
                    // it. Those registrations get IsUsed set to true, and the rest keep the
                    // default.
                    BusinessResult<List<Guid>> brUsedThirdRegistrations = UsedThirdRegistrations(domainId, thirdRegistrations.Keys.ToList());
                    brRegistrations.Merge(brUsedThirdRegistrations);

                    if (brRegistrations.IsSuccess)
                    {
                        foreach (Guid thirdRegistrationId in brUsedThirdRegistrations.Value)
                        {
                            thirdRegistrations[thirdRegistrationId].IsUsed = true;
                        }
                    }
                }

                session.Complete();
            }

            // Value is always assigned. On failure it may hold registrations whose IsUsed was
            // never set.
            brRegistrations.Value = registrations;
            return brRegistrations;
        }

        /// <summary>
        /// Récupère la liste des sites FAM liées à une liste de tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">Liste des identifiants des tiers</param>
        /// <returns>Une liste des sites FAM des tiers, chaque site portant l'identifiant de son tiers</returns>
        private static BusinessResult<List<ThirdFarmAI>> LoadThirdFarmAIs(int domainId, IEnumerable<Guid> thirdIds)
        {
            // Returns one flat list of sites for all the given thirds, each site carrying its
            // ThirdId so that callers can filter per third.
            BusinessResult<List<ThirdFarmAI>> brFarmAIs = new BusinessResult<List<ThirdFarmAI>>();
            // Value is created up front and filled directly, because on failure it is cleared
            // further down.
            brFarmAIs.Value = new List<ThirdFarmAI>();

            using (PODataAccessSession session = new PODataAccessSession(brFarmAIs))
            {
                // Neither ORDER BY nor grouping is needed, since the ThirdId carried on each site
                // is enough for the callers.
                string strSQL = @"
                        SELECT f.Id, f.SiteNumber, f.Name, f.ThirdId 
                        FROM PO.ThirdFarmAI f
                            INNER JOIN @tableIds t ON f.DomainId = t.DomainId AND f.ThirdId = t.Id ";

                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    // On ajoute à la requête la liste des identifiants de tiers en parametre sous forme de table.
                    DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));

                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        // Rows are read only when the command left the result successful.
                        if (brFarmAIs.IsSuccess)
                        {
                            while (DataReader.Read())
                            {
                                ThirdFarmAI farm = new ThirdFarmAI();

                                farm.Id = DataReader.GetGuidValue("Id");
                                farm.SiteNumber = DataReader.GetStringValue("SiteNumber");
                                farm.Name = DataReader.GetStringValue("Name");
                                farm.ThirdId = DataReader.GetGuidValue("ThirdId");

                                brFarmAIs.Value.Add(farm);
                            }
                        }
                    }
                }

                //On détermine si les sites FAM ont des mouvements les concernants.
                if (brFarmAIs.IsSuccess && !brFarmAIs.Value.IsNullOrEmpty())
                {
                    // The usage query runs only when at least one site was found. Each site then
                    // gets IsUsed set to whether a BoarAI row in the domain references it.
                    BusinessResult<List<Guid>> brUsedFarms = UsedFarmAIs(domainId, brFarmAIs.Value.Select(item => item.Id).ToList());
                    brFarmAIs.Merge(brUsedFarms);
                    if (brFarmAIs.IsSuccess)
                    {
                        foreach (ThirdFarmAI item in brFarmAIs.Value)
                        {
                            item.IsUsed = brUsedFarms.Value.Contains(item.Id);
                        }
                    }
                }

                // On success the session is completed. On any failure the list is emptied, so
                // callers never receive sites whose IsUsed was not determined.
                if (brFarmAIs.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    brFarmAIs.Value.Clear();
                }
            }

            return brFarmAIs;
        }

        /// <summary>
        /// Charge la liste des fonctions des tiers à l'aide des identifiant des tiers.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">Identifiant des tiers.</param>
        /// <returns>Une liste de fonctions</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdFunction>>> LoadThirdFunctions(int domainId, IEnumerable<Guid> thirdIds)
        {
            // Returns function values grouped by third id. Functions have no id of their own, so
            // each row carries only its third and the stored integer.
            BusinessResult<Dictionary<Guid, List<ThirdFunction>>> brFunctions = new BusinessResult<Dictionary<Guid, List<ThirdFunction>>>();
            Dictionary<Guid, List<ThirdFunction>> dicoFunctions = new Dictionary<Guid, List<ThirdFunction>>();

            using (PODataAccessSession session = new PODataAccessSession(brFunctions))
            {
                // The grouping below relies on ORDER BY f.ThirdId, as in LoadThirdDrivers. The
                // Function column name is bracketed in the SQL text.
                if (brFunctions.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                        SELECT [Function], ThirdId
                        FROM PO.ThirdFunction f
                            INNER JOIN @tableIds t ON f.DomainId = t.DomainId AND f.ThirdId = t.Id
                        ORDER BY f.ThirdId";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de tiers en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            // The random starting Guid never equals a real ThirdId, so the first
                            // row always opens a group.
                            Guid currentThirdID = Guid.NewGuid();
                            List<ThirdFunction> currentFunctions = null;
                            while (DataReader.Read())
                            {
                                Guid thirdId = DataReader.GetGuidValue("ThirdId");
                                if (!GuidHelper.IsEqual(thirdId, currentThirdID))
                                {
                                    currentFunctions = new List<ThirdFunction>();
                                    dicoFunctions.Add(thirdId, currentFunctions);
                                    currentThirdID = thirdId;
                                }
                                // Each stored integer is converted to ThirdFunction with
                                // EnumHelper. A third with two function rows gets a two-item list.
                                currentFunctions.Add(EnumHelper.GetValueOfEnum<ThirdFunction>(DataReader.GetValue<int>("Function")));
                            }
                        }
                    }
                }
                session.Complete();
            }

            // Value is assigned in every case. Each third that has no function rows is simply
            // missing from the dictionary.
            brFunctions.Value = dicoFunctions;
            return brFunctions;
        }

        /// <summary>
        /// Charge la liste des fonctions sur les tiers d'un répertoire à l'aide de leur identifiant.
        /// </summary>
        /// <param name="repositoryId">Identifiant du répertoire.</param>
        /// <returns>Un dictionnaire contenant les identifiants des tiers et leurs fonctions associées.</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdFunction>>> LoadRepositoryThirdFunctions(Guid repositoryId)
        {
            // Same grouping as LoadThirdFunctions, but filtered by repository id instead of an id
            // table, so the functions of every third of the repository are read in one query.
            BusinessResult<Dictionary<Guid, List<ThirdFunction>>> brFunctions = new BusinessResult<Dictionary<Guid, List<ThirdFunction>>>();
            Dictionary<Guid, List<ThirdFunction>> dicoFunctions = new Dictionary<Guid, List<ThirdFunction>>();

            using (PODataAccessSession session = new PODataAccessSession(brFunctions))
            {
                if (brFunctions.IsSuccess)
                {
                    string strSQL = @"
                        SELECT [Function], RepositoryThirdId
                        FROM PO.RepositoryThirdFunction f
                        WHERE RepositoryId = @repositoryId
                        ORDER BY RepositoryThirdId ";

                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        DAC.SetParam("repositoryId", repositoryId);
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            // The random Guid serves as the starting "current repository third",
                            // so the first row always starts a group.
                            Guid currentRepositoryThirdId = Guid.NewGuid();
                            List<ThirdFunction> currentFunctions = null;

                            while (DataReader.Read())
                            {
                                Guid repositoryThirdId = DataReader.GetGuidValue("RepositoryThirdId");
                                // A change of RepositoryThirdId starts a new list. ORDER BY
                                // RepositoryThirdId guarantees that no id appears in two separate
                                // runs.
                                if (!GuidHelper.IsEqual(repositoryThirdId, currentRepositoryThirdId))
                                {
                                    currentFunctions = new List<ThirdFunction>();
                                    dicoFunctions.Add(repositoryThirdId, currentFunctions);
                                    currentRepositoryThirdId = repositoryThirdId;
                                }

                                currentFunctions.Add(EnumHelper.GetValueOfEnum<ThirdFunction>(DataReader.GetValue<int>("Function")));
                            }
                        }
                    }
                }
                session.Complete();
            }

            brFunctions.Value = dicoFunctions;
            return brFunctions;
        }

        /// <summary>
        /// Récupère la liste des chauffeurs de tous les tiers d'un répertoire.
        /// </summary>
        /// <param name="repositoryId">Identifiant du répertoire.</param>
        /// <returns>Un dictionnaire associant chaque tiers a la liste des chauffeurs le concernant.</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdDriver>>> LoadRepositoryThirdDrivers(Guid repositoryId)
        {
            // Groups the drivers of every repository third by RepositoryThirdId. No usage query is
            // run for these drivers, so IsUsed keeps its default.
            BusinessResult<Dictionary<Guid, List<ThirdDriver>>> brDrivers = new BusinessResult<Dictionary<Guid, List<ThirdDriver>>>();
            Dictionary<Guid, List<ThirdDriver>> drivers = new Dictionary<Guid, List<ThirdDriver>>();

            using (PODataAccessSession session = new PODataAccessSession(brDrivers))
            {
                if (brDrivers.IsSuccess)
                {
                    // The ordering by RepositoryThirdId makes each repository third's drivers
                    // contiguous, which the grouping loop needs to avoid a duplicate
                    // Dictionary.Add.
                    string strSQL = @"
                        SELECT Id, Name, RepositoryThirdId
                        FROM PO.RepositoryThirdDriver
                        WHERE RepositoryId = @repositoryId 
                        ORDER BY RepositoryThirdId ";

                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        DAC.SetParam("repositoryId", repositoryId);
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            Guid currentRepositoryThirdId = Guid.NewGuid();
                            List<ThirdDriver> currentDrivers = null;

                            while (DataReader.Read())
                            {
                                Guid repositoryThirdId = DataReader.GetGuidValue("RepositoryThirdId");
                                // Example: the rows (R1,d1), (R2,d2), (R2,d3) give {R1:[d1],
                                // R2:[d2,d3]}.
                                if (!GuidHelper.IsEqual(repositoryThirdId, currentRepositoryThirdId))
                                {
                                    currentDrivers = new List<ThirdDriver>();
                                    drivers.Add(repositoryThirdId, currentDrivers);
                                    currentRepositoryThirdId = repositoryThirdId;
                                }
                                ThirdDriver driver = new ThirdDriver
                                {
                                    Id = DataReader.GetGuidValue("Id"),
                                    Name = DataReader.GetStringValue("Name")
                                };

                                currentDrivers.Add(driver);
                            }
                        }
                    }
                }
                session.Complete();
            }

            brDrivers.Value = drivers;
            return brDrivers;
        }

        /// <summary>
        /// Récupère la liste des immatriculations liées aux tiers d'un répertoire.
        /// </summary>
        /// <param name="repositoryId">Identifiant du répertoire.</param>
        /// <returns>Un dictionnaire contenant les identifiants des tiers et les immatriculations associées.</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> LoadRepositoryThirdRegistrations(Guid repositoryId)
        {
            // Groups the registrations of every repository third by RepositoryThirdId. As with the
            // repository drivers, no usage query is made.
            BusinessResult<Dictionary<Guid, List<ThirdRegistration>>> brRegistrations = new BusinessResult<Dictionary<Guid, List<ThirdRegistration>>>();
            Dictionary<Guid, List<ThirdRegistration>> registrations = new Dictionary<Guid, List<ThirdRegistration>>();

            using (PODataAccessSession session = new PODataAccessSession(brRegistrations))
            {
                if (brRegistrations.IsSuccess)
                {
                    // Ordered by RepositoryThirdId for the same contiguous grouping as the other
                    // loaders.
                    string strSQL = @"
                        SELECT Id, RegistrationNumber, RepositoryThirdId
                        FROM PO.RepositoryThirdRegistration
                        WHERE RepositoryId = @repositoryId
                        ORDER BY RepositoryThirdId ";

                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        DAC.SetParam("repositoryId", repositoryId);
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            Guid currentRepositoryThirdId = Guid.NewGuid();
                            List<ThirdRegistration> currentRegistrations = null;

                            while (DataReader.Read())
                            {
                                Guid repositoryThirdId = DataReader.GetGuidValue("RepositoryThirdId");
                                // Each new RepositoryThirdId opens a list, and the rows that
                                // follow with the same id are appended to it.
                                if (!GuidHelper.IsEqual(repositoryThirdId, currentRepositoryThirdId))
                                {
                                    currentRegistrations = new List<ThirdRegistration>();
                                    registrations.Add(repositoryThirdId, currentRegistrations);
                                    currentRepositoryThirdId = repositoryThirdId;
                                }
                                ThirdRegistration registration = new ThirdRegistration
                                {
                                    Id = DataReader.GetGuidValue("Id"),
                                    RegistrationNumber = DataReader.GetStringValue("RegistrationNumber")
                                };

                                currentRegistrations.Add(registration);
                            }
                        }
                    }
                }
                session.Complete();
            }
            brRegistrations.Value = registrations;
            return brRegistrations;
        }

        /// <summary>
        /// Récupère la liste des sites FAM liées aux tiers d'un répertoire.
        /// </summary>
        /// <param name="repositoryId">Identifiant du répertoire.</param>
        /// <returns>Un dictionnaire contenant les identifiants des tiers et les sites FAM associés à ce tiers.</returns>
        private static BusinessResult<Dictionary<Guid, List<ThirdFarmAI>>> LoadRepositoryThirdFarmAIs(Guid repositoryId)
        {
            // Groups the FarmAIs of every repository third by RepositoryThirdId. ThirdId is left
            // unset on each site; CreateFromRepositoryThird sets it when it copies the sites to a
            // farm third.
            BusinessResult<Dictionary<Guid, List<ThirdFarmAI>>> brFarmAIs = new BusinessResult<Dictionary<Guid, List<ThirdFarmAI>>>();
            brFarmAIs.Value = new Dictionary<Guid, List<ThirdFarmAI>>();

            using (PODataAccessSession session = new PODataAccessSession(brFarmAIs))
            {
                // Ordered by RepositoryThirdId so that Dictionary.Add meets each id only once.
                string strSQL = @"
                        SELECT Id, RepositoryThirdId, SiteNumber, Name
                        FROM PO.RepositoryThirdFarmAI
                        WHERE RepositoryId = @repositoryId
                        ORDER BY RepositoryThirdId ";

                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    DAC.SetParam("repositoryId", repositoryId);

                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        if (brFarmAIs.IsSuccess)
                        {
                            Guid currentRepositoryThirdId = Guid.NewGuid();
                            List<ThirdFarmAI> currentFarmAIs = null;
                            while (DataReader.Read())
                            {
                                Guid repositoryThirdId = DataReader.GetGuidValue("RepositoryThirdId");
                                // A change of RepositoryThirdId starts a new list for that
                                // repository third.
                                if (!GuidHelper.IsEqual(repositoryThirdId, currentRepositoryThirdId))
                                {
                                    currentFarmAIs = new List<ThirdFarmAI>();
                                    brFarmAIs.Value.Add(repositoryThirdId, currentFarmAIs);
                                    currentRepositoryThirdId = repositoryThirdId;
                                }

                                ThirdFarmAI farm = new ThirdFarmAI();

                                farm.Id = DataReader.GetGuidValue("Id");
                                farm.SiteNumber = DataReader.GetStringValue("SiteNumber");
                                farm.Name = DataReader.GetStringValue("Name");

                                currentFarmAIs.Add(farm);
                            }
                        }
                    }
                }

                // On failure the dictionary is cleared, so callers get an empty dictionary rather
                // than a partial one.
                if (brFarmAIs.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    brFarmAIs.Value.Clear();
                }
            }

            return brFarmAIs;
        }

        #endregion Repository

        /// <summary>
        /// Ajouter une liste de tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="thirds">Liste des tiers à ajouter.</param>
        /// <returns>BusinessResult résultat de l'ajout du tiers</returns>
        public static BusinessResult AddThirds(int domainId, Guid farmId, List<Third> thirds)
        {
            // Insert order matters: links and addresses are written before the Third rows, and the
            // child tables after them. All writes share one session, and each step runs only while
            // brResult is still successful.
            BusinessResult brResult = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(brResult))
            {
                foreach (Third third in thirds)
                {
                    // Repository concept links are saved first, one call per third. Their results
                    // are merged, but the loop does not stop at the first error.
                    brResult.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, third.Id, third.RepositoryConceptLinks));
                }

                //Ajout des adresses
                if (brResult.IsSuccess)
                {
                    // All addresses are inserted in a single call. The Third rows inserted next
                    // carry these address ids in PostalAddressId.
                    brResult.Merge(PostalAddressDal.AddPostalAddresses(domainId, thirds.Select(third => third.Address).ToList()));
                }

                //Ajout dans la table PO_Third
                if (brResult.IsSuccess)
                {
                    // Inserts every third in one statement from the table-valued parameter. FarmId
                    // comes from the farmId argument for all rows, and UserProjectId comes from
                    // each third's UserId.
                    String strSQL = @"
                            INSERT INTO PO.Third(Id,DomainId,Visible,FarmId,PostalAddressId,Type,Name,FirstName
                                ,CompanyNumber,Tel,Mobile,Fax,EMail,WebSite,SiteNumber,TvaNumber,ApprovalNumber
                                ,VeterinaryNumber,CenterAINumber, Comment)
                            SELECT id,domainId,visible,farmId,postalAddressId,type
                                ,name,firstName,companyNumber,tel,mobile,fax,eMail,webSite,SiteNumber,tvaNumber
                                ,approvalNumber,veterinaryNumber,centerAINumber, comment
                            FROM @tableThirds";

                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        // The builder sends null when thirds is null or empty. The statement then
                        // inserts no rows.
                        DAC.Parameters.Add(CreateTableThirdsSqlParameter(domainId, farmId, thirds, "tableThirds"));

                        DAC.ExecuteNonQuery();
                    }
                }

                //Ajout des fonctions
                if (brResult.IsSuccess)
                {
                    // Skipped when no third has functions. The function builder would send a null
                    // table in that case anyway.
                    if (thirds.Exists(item => !item.ThirdFunctions.IsNullOrEmpty<ThirdFunction>()))
                    {
                        String strSQL = @"
                            INSERT INTO PO.ThirdFunction(DomainId, ThirdId, [Function])
                            SELECT DomainId, ThirdId, [Function]
                            FROM @tableThirdFunctions";

                        using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                        {
                            DAC.Parameters.Add(CreateTableThirdFunctionSqlParameter(domainId, thirds, "tableThirdFunctions"));
                            DAC.ExecuteNonQuery();
                        }
                    }

                }
                //Ajout des Registration
                if (brResult.IsSuccess)
                {
                    // The test looks only at list presence. The builder also drops registrations
                    // that have a blank number, so a third whose only registration is blank
                    // inserts nothing even though this test passes.
                    if (thirds.Exists(item => !item.ThirdRegistrations.IsNullOrEmpty<ThirdRegistration>()))
                    {
                        String strSQL = @"
                                INSERT INTO PO.ThirdRegistration(DomainId, ThirdId, Id, RegistrationNumber)
                                SELECT DomainId, ThirdId, Id, RegistrationNumber
                                FROM @tableThirdRegistrations ";

                        using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                        {
                            DAC.Parameters.Add(CreateTableThirdRegistrationSqlParameter(domainId, thirds, "tableThirdRegistrations"));
                            DAC.ExecuteNonQuery();
                        }
                    }
                }
                //Ajout des driver
                if (brResult.IsSuccess)
                {
                    // Likewise, drivers with a blank name are dropped by the builder even when
                    // this test passes.
                    if (thirds.Exists(item => !item.ThirdDrivers.IsNullOrEmpty<ThirdDriver>()))
                    {
                        String strSQL = @"
                                INSERT INTO PO.ThirdDriver(DomainId, ThirdId, Id, Name)
                                SELECT DomainId, ThirdId, Id, Name
                                FROM @tableThirdDrivers";

                        using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                        {
                            DAC.Parameters.Add(CreateTableThirdDriverSqlParameter(domainId, thirds, "tableThirdDrivers"));
                            DAC.ExecuteNonQuery();
                        }
                    }
                }
                //Ajout des ai farm
                if (brResult.IsSuccess)
                {
                    // FarmAIs with a blank SiteNumber are dropped by the builder, and a blank Name
                    // is sent without a value.
                    if (thirds.Exists(item => !item.FarmAIs.IsNullOrEmpty<ThirdFarmAI>()))
                    {
                        String strSQL = @"
                            INSERT INTO PO.ThirdFarmAI(DomainId, ThirdId, Id, SiteNumber, Name)
                            SELECT DomainId, ThirdId, Id, SiteNumber, Name
                            FROM @tableThirdFarms";

                        using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                        {
                            DAC.Parameters.Add(CreateTableThirdFarmAISqlParameter(domainId, thirds, "tableThirdFarms"));
                            DAC.ExecuteNonQuery();
                        }
                    }
                }

                if (brResult.IsSuccess)
                {
                    // Completed only when the links, addresses, thirds and all child inserts
                    // succeeded.
                    session.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Verifie l'existence d'un tier dans la base
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="thirds">Liste des tiers à créer.</param>
        /// <returns>BusinessResult résultat de la vérification.</returns>
        public static BusinessResult<List<Guid>> CheckThirds(int domainId, Guid farmId, List<Third> thirds)
        {
            // Runs the name and company-number queries once for the whole list, then checks each
            // third's site numbers with CompanyRule. Every failure adds an error and puts the
            // third's id into Value.
            BusinessResult<List<Guid>> brResult = new BusinessResult<List<Guid>>();
            // A third that fails several checks appears in Value once per failed check. For
            // example, a name clash plus an invalid site number puts its id in twice.
            brResult.Value = new List<Guid>();
            //Verification de la présence d'homonymes

            BusinessResult<List<Guid>> brNameFirstName = ExistNameFirstNameThirds(domainId, farmId, thirds);
            // Clashes are searched among stored thirds of the same domain and farm, excluding rows
            // with the third's own id, so re-checking an already stored third does not flag the
            // third itself.
            brResult.Merge(brNameFirstName);

            //Verification de la présence d'un SIREN déjà utilisé
            BusinessResult<List<Guid>> brCompanyNumber = new BusinessResult<List<Guid>>();
            if (brResult.IsSuccess)
            {
                // Runs only after the name query succeeded. brCompanyNumber was created beforehand
                // so that its Value can be tested in the loop below.
                brCompanyNumber = ExistCompanyNumberThirds(domainId, farmId, thirds);
                brResult.Merge(brCompanyNumber);
            }

            //Verification du n° site
            if (brResult.IsSuccess)
            {
                foreach (Third third in thirds)
                {
                    // The queries only return ids; it is this loop that turns a returned id into
                    // an error.
                    if (brNameFirstName.Value != null && brNameFirstName.Value.Contains(third.Id))
                    {
                        brResult.AddError(BusinessErrorKindsCore.NameFirstNameExist, "\\Core.Thirds.Errors.NameFirstNameExist");
                        brResult.Value.Add(third.Id);
                    }

                    // A blank company number never counts as a clash here, and the query itself
                    // only received thirds whose company number was non-blank.
                    if (!(string.IsNullOrWhiteSpace(third.CompanyNumber)) && brCompanyNumber.Value != null && brCompanyNumber.Value.Contains(third.Id))
                    {
                        brResult.AddError(BusinessErrorKindsCore.ExistValue, "\\Core.Common.Errors.ExistValue");
                        brResult.Value.Add(third.Id);
                    }

                    // AiSite thirds always have their SiteNumber validated, while AiCenter thirds
                    // are validated only when their SiteNumber is non-blank. Example: an AiCenter
                    // third with SiteNumber "" is not checked, but an AiSite third with "" is.
                    if (third.ThirdFunctions.Contains(ThirdFunction.AiSite)
                        || (!(string.IsNullOrWhiteSpace(third.SiteNumber)) && third.ThirdFunctions.Contains(ThirdFunction.AiCenter)))
                    {
                        // The country used for the check comes from the third's address ISO code,
                        // so each third checked here needs an Address.
                        BusinessResult brSite = CompanyRule.CheckSiteNumber(third.SiteNumber, POCountryHelper.GetCountryCode(third.Address.CountryCodeISO));
                        brResult.Merge(brSite);
                        if (!brSite.IsSuccess)
                        {
                            brResult.Value.Add(third.Id);
                        }
                    }

                    if (third.FarmAIs != null)
                    {
                        // Each FarmAI with a non-blank SiteNumber is validated against the country
                        // of the owning third's address. A third with two invalid sites adds its
                        // id twice.
                        foreach (ThirdFarmAI thirdFarmAI in third.FarmAIs)
                        {
                            if (!string.IsNullOrWhiteSpace(thirdFarmAI.SiteNumber))
                            {
                                BusinessResult brSite = CompanyRule.CheckSiteNumber(thirdFarmAI.SiteNumber, POCountryHelper.GetCountryCode(third.Address.CountryCodeISO));
                                brResult.Merge(brSite);
                                if (!brSite.IsSuccess)
                                {
                                    brResult.Value.Add(third.Id);
                                }
                            }
                        }
                    }
                }
            }

            return brResult;
        }

        /// <summary>
        /// Suppression des tiers avec vérification de l'utilisation d'un tiers.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="ids">Liste d'identifiant des tiers</param>
        /// <returns>Un BusinessResult contenant .Value=Liste de tiers identifient, énumérant ceux qui ne sont pas supprimés car ils sont utilisés.</returns>
        public static BusinessResult<List<Guid>> DeleteThirds(int domainId, List<Guid> ids)
        {
            // Returns the ids that were kept because they are in use. The ids that are not in use
            // are deleted together with their children, links and addresses.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();

            // The usage check runs before anything is deleted. Its Value is also what the method
            // returns.
            BusinessResult<List<Guid>> brUsedThird = UsedThirds(domainId, ids);
            brEntities.Merge(brUsedThird);
            if (brEntities.IsSuccess)
            {
                // Example: ids [A,B,C] where only B is used give idsToDelete [A,C], and on success
                // the method returns [B].
                List<Guid> idsToDelete = ids.Except(brUsedThird.Value).ToList();
                if (idsToDelete.Count > 0)
                {
                    // Address ids must be read before the Third rows are deleted, because those
                    // rows are where the ids are held.
                    BusinessResult<List<Guid>> brAddressIds = GetAddressIds(domainId, idsToDelete);
                    brEntities.Merge(brAddressIds);
                    if (brEntities.IsSuccess)
                    {
                        using (PODataAccessSession session = new PODataAccessSession(brEntities))
                        {
                            // Links are removed first, in the same session as the row deletes that
                            // follow.
                            brEntities.Merge(RepositoryDal.DeleteRepositoryConceptLinks(domainId, idsToDelete));

                            if (brEntities.IsSuccess)
                            {
                                // One batch with one id table deletes the child tables before the
                                // Third rows themselves, so that no child row is left pointing at
                                // a removed third.
                                string sql = @"
                                    -- Suppression des fonctions
                                    DELETE tf
                                    FROM PO.ThirdFunction tf
                                        INNER JOIN @tableIds t ON tf.DomainId = t.DomainId AND tf.ThirdId = t.Id;

                                    -- Suppression des immatriculations
                                    DELETE tr
                                    FROM PO.ThirdRegistration tr
                                        INNER JOIN @tableIds t ON tr.DomainId = t.DomainId AND tr.ThirdId = t.Id;

                                    -- Suppression des chauffeurs
                                    DELETE td
                                    FROM PO.ThirdDriver td
                                        INNER JOIN @tableIds t ON td.DomainId = t.DomainId AND td.ThirdId = t.Id;

                                    -- Suppression des sites IA
                                    DELETE tf
                                    FROM PO.ThirdFarmAI tf
                                        INNER JOIN @tableIds t ON tf.DomainId = t.DomainId AND tf.ThirdId = t.Id;

                                    -- Suppression des tiers
                                    DELETE th
                                    FROM PO.Third th
                                        INNER JOIN @tableIds t ON th.DomainId = t.DomainId AND th.Id = t.Id";

                                //On passe la requête sql à la session sql serveur.
                                using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                                {
                                    DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, idsToDelete, "tableIds"));
                                    DAC.ExecuteNonQuery();
                                }
                            }

                            // Addresses are removed last, once no Third row carries their ids any
                            // more.
                            if (brEntities.IsSuccess && brAddressIds.Value != null && brAddressIds.Value.Count > 0)
                            {
                                brEntities.Merge(PostalAddressDal.DeletePostalAddresses(domainId, brAddressIds.Value));
                            }

                            if (brEntities.IsSuccess)
                            {
                                session.Complete();
                            }
                        }
                    }
                }
            }

            // On failure the used list is emptied, so callers cannot read it as the set of kept
            // thirds.
            if (!brEntities.IsSuccess)
            {
                brUsedThird.Value.Clear();
            }

            brEntities.Value = brUsedThird.Value;
            return brEntities;
        }

        /// <summary>
        /// Suppression de tous les tiers des exploitations données en paramètre
        /// Si un des tiers est utilisé on remonte un message d'erreurs
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmIds">Liste des identifiant des exploitations</param>
        public static BusinessResult DeleteThirdsOfFarms(int domainId, List<Guid> farmIds)
        {
            // Deletes every third of the given farms through DeleteThirds. If any of those thirds
            // is in use, it reports an error and leaves this session uncompleted.
            BusinessResult brResult = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(brResult))
            {
                List<Guid> thirdsToDelete = new List<Guid>();

                // The id table type is reused for farm ids: its Id column is joined to FarmId,
                // which lists every third of those farms in the domain.
                if (brResult.IsSuccess)
                {
                    //On récupère tous les tiers id des exploitations données en parametre
                    string sql = @"
                    SELECT distinct th.Id
                    FROM PO.Third th
                        INNER JOIN @tableIds t ON th.FarmId = t.Id AND th.DomainId = t.DomainId ";

                    using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                    {
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmIds, "tableIds"));
                        using (DataAccessReaderResult reader = DAC.ExecuteReader())
                        {
                            if (brResult.IsSuccess)
                            {
                                // Reading stops early if brResult fails while rows are being read.
                                while (reader.Read() && brResult.IsSuccess)
                                {
                                    thirdsToDelete.Add(reader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }

                if (brResult.IsSuccess && thirdsToDelete.Count > 0)
                {
                    //On utilise DeleteThirds pour supprimer les tiers
                    BusinessResult<List<Guid>> businessResult = DeleteThirds(domainId, thirdsToDelete);
                    // DeleteThirds runs with its own sessions and returns the thirds it kept. A
                    // non-empty list becomes a ThirdUsed error, which prevents this session from
                    // being completed.
                    brResult.Merge(businessResult);
                    if (brResult.IsSuccess && businessResult.Value != null && businessResult.Value.Count > 0)
                    {
                        brResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.ThirdUsed, "//Core.Thirds.Errors.ThirdUse");
                    }
                }

                if (brResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brResult;
        }

        /// <summary>
        /// Récupère les identifiants des postaladress attribuées aux tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">Liste des identifiants de tiers</param>
        /// <returns>BusinessResult contenant la liste des identifiants de postaladress</returns>
        private static BusinessResult<List<Guid>> GetAddressIds(int domainId, List<Guid> thirdIds)
        {
            // Returns the PostalAddressId of each given third that has one. Two thirds sharing an
            // address yield that id twice, because no DISTINCT is applied.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            List<Guid> addressIds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                #region Sql

                // The null filter is in SQL, so every id returned names a real address reference.
                string sql = @"
                        SELECT th.PostalAddressId
                        FROM PO.Third th
                            INNER JOIN @tableIds t ON th.Id = t.Id AND th.DomainId = t.DomainId
                        WHERE th.PostalAddressId IS NOT NULL";

                #endregion

                using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                {
                    DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));
                    using (DataAccessReaderResult reader = DAC.ExecuteReader())
                    {
                        if (brEntities.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                addressIds.Add(reader.GetGuidValue("PostalAddressId"));
                            }
                        }
                    }
                }

                session.Complete();
            }

            // On failure the list is emptied, so DeleteThirds then has no address ids to delete.
            if (!brEntities.IsSuccess)
            {
                addressIds.Clear();
            }

            brEntities.Value = addressIds;
            return brEntities;
        }

        /// <summary>
        /// Modification d'une liste de tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation auquel appartient le tiers</param>
        /// <param name="thirds">Liste des tiers à modifier</param>
        /// <returns>BusinessResult résultat de la création du tiers.</returns>
        public static BusinessResult UpdateThirds(int domainId, Guid farmId, List<Third> thirds)
        {
            // Thirds are updated one at a time through UpdateThird, each with its own session. The
            // loop stops at the first failure, and the thirds after it are not attempted.
            BusinessResult brResult = new BusinessResult();
            foreach (Third third in thirds)
            {
                BusinessResult br = UpdateThird(domainId, farmId, third);
                brResult.Merge(br);
                if (!brResult.IsSuccess)
                {
                    break;
                }
            }
            return brResult;
        }

        /// <summary>
        /// Modification d'un tiers.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation auquel appartient le tiers</param>
        /// <param name="third">Tiers à modifier</param>
        /// <returns>BusinessResult résultat de la création du tiers.</returns>
        public static BusinessResult UpdateThird(int domainId, Guid farmId, Third third)
        {
            // Checks first that no removed driver, registration or FarmAI is in use. Only then
            // does it update the Third row, the address, the links and the functions, and merge
            // the child tables, all in one session.
            BusinessResult brResult = new BusinessResult();

            //on récupère les chauffeurs et les immatriculations avant modification
            List<Guid> thirdIDs = new List<Guid>();
            thirdIDs.Add(third.Id);
            // The stored third is loaded with only drivers, registrations and FarmAIs, which is
            // everything the removal checks below need.
            BusinessResult<List<Third>> brThirds = LoadThirds(domainId, thirdIDs, ThirdPart.ThirdDrivers | ThirdPart.ThirdRegistrations | ThirdPart.ThirdFarmAIs);

            //Verification sur les chauffeurs
            List<Guid> thirdDriverIdsBeforeUpdate = new List<Guid>();
            List<Guid> thirdDriverAfterUpdateIds = new List<Guid>();

            // Value[0] is the stored version of this third, the only element when it exists,
            // because exactly one id was requested.
            if (brThirds.Value[0].ThirdDrivers != null)
            {
                thirdDriverIdsBeforeUpdate = brThirds.Value[0].ThirdDrivers.Select(driver => driver.Id).ToList();
            }

            if (third.ThirdDrivers != null)
            {
                //on recupère la liste d'id future des chauffeurs
                thirdDriverAfterUpdateIds = third.ThirdDrivers.Select(driver => driver.Id).ToList();
            }
            // Example: stored drivers [d1,d2] and incoming [d2,d3] give deletedDriverIds [d1]. The
            // new driver d3 needs no check.
            List<Guid> deletedDriverIds = thirdDriverIdsBeforeUpdate.FindAll(driverId => !thirdDriverAfterUpdateIds.Contains(driverId));
            // A removed driver that a Delivery row already references blocks the update with
            // DriverUsed. All three checks still run, so one call can report several errors.
            if (deletedDriverIds.Exists(driverId => UsedThirdDrivers(domainId, deletedDriverIds).Value.Contains(driverId)))
            {
                brResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.DriverUsed, "Core.Thirds.Errors.DriverUsedUpdate");
            }

            //Verification sur les immatriculations
            List<Guid> thirdRegistrationsBeforeUpdate = new List<Guid>();
            List<Guid> registrationAfterUpdateIds = new List<Guid>();
            if (brThirds.Value[0].ThirdRegistrations != null)
            {
                thirdRegistrationsBeforeUpdate = brThirds.Value[0].ThirdRegistrations.Select(registration => registration.Id).ToList();
            }

            if (third.ThirdRegistrations != null)
            {
                //on recupère la liste d'id future des immatriculations
                registrationAfterUpdateIds = third.ThirdRegistrations.Select(registration => registration.Id).ToList();
            }

            // Registrations are handled the same way: stored ids that are missing from the
            // incoming list count as removed.
            List<Guid> deletedRegistrationIds = thirdRegistrationsBeforeUpdate.FindAll(registrationId => !registrationAfterUpdateIds.Contains(registrationId));
            // A removed registration referenced by a Delivery row adds RegistrationUsed and
            // prevents the write.
            if (deletedRegistrationIds.Exists(registrationId => UsedThirdRegistrations(domainId, deletedRegistrationIds).Value.Contains(registrationId)))
            {
                brResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.RegistrationUsed, "Core.Thirds.Errors.RegistrationUsedUpdate");
            }

            //Verification sur les sites FAM
            List<Guid> thirdFarmAIsBeforeUpdate = new List<Guid>();
            List<Guid> farmAIAfterUpdateIds = new List<Guid>();
            if (brThirds.Value[0].FarmAIs != null)
            {
                thirdFarmAIsBeforeUpdate = brThirds.Value[0].FarmAIs.Select(farmAI => farmAI.Id).ToList();
            }

            if (third.FarmAIs != null)
            {
                //on recupère la liste d'id future des sites FAM
                farmAIAfterUpdateIds = third.FarmAIs.Select(farmAI => farmAI.Id).ToList();
            }

            // FarmAIs are handled the same way, comparing stored ids with incoming ids.
            List<Guid> deletedFarmAIIds = thirdFarmAIsBeforeUpdate.FindAll(farmAIId => !farmAIAfterUpdateIds.Contains(farmAIId));
            // A removed FarmAI referenced by a BoarAI row adds FarmAIUsed and prevents the write.
            if (deletedFarmAIIds.Exists(farmAIId => UsedFarmAIs(domainId, deletedFarmAIIds).Value.Contains(farmAIId)))
            {
                brResult.AddError(Lanlavik.Porc.Core.BusinessErrorKindsCore.FarmAIUsed, "Core.Thirds.Errors.FarmAIUsedUpdate");
            }

            // Writing starts only when none of the removed children is in use.
            if (brResult.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(brResult))
                {
                    // FarmId is set from the argument, so this call also sets the farm the third
                    // belongs to. Id and DomainId locate the row.
                    String strSQLTable = @"
                            UPDATE PO.Third
                            SET Type = @type,
                                Name = @name,
                                FirstName = @firstName,
                                CompanyNumber = @companyNumber,
                                Tel = @tel,
                                Mobile = @mobile,
                                Fax = @fax,
                                EMail = @eMail,
                                WebSite = @webSite,
                                SiteNumber = @SiteNumber,
                                TvaNumber = @tvaNumber,
                                ApprovalNumber = @approvalNumber,
                                VeterinaryNumber = @veterinaryNumber,
                                CenterAINumber = @centerAINumber,
                                Comment = @comment,
                                FarmId = @farmId,
                                Visible = @visible
                            WHERE Id =@id 
                                AND DomainId = @domainId ";

                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQLTable))
                    {
                        DAC.SetParam("id", third.Id);
                        DAC.SetParam("domainId", domainId);
                        DAC.SetParam("type", EnumHelper.GetNumericValue<ThirdType>(third.ThirdType));
                        DAC.SetParam("name", third.Name);
                        DAC.SetParam("firstName", third.FirstName);
                        DAC.SetParam("companyNumber", third.CompanyNumber);
                        DAC.SetParam("tel", third.Tel);
                        DAC.SetParam("mobile", third.Mobile);
                        DAC.SetParam("fax", third.Fax);
                        DAC.SetParam("eMail", third.EMail);
                        DAC.SetParam("webSite", third.WebSite);
                        DAC.SetParam("SiteNumber", third.SiteNumber);
                        DAC.SetParam("tvaNumber", third.TvaNumber);
                        DAC.SetParam("approvalNumber", third.ApprovalNumber);
                        DAC.SetParam("veterinaryNumber", third.VeterinaryNumber);
                        DAC.SetParam("centerAINumber", third.CenterAINumber);
                        DAC.SetParam("comment", third.Comment);
                        DAC.SetParam("farmId", farmId);
                        DAC.SetParam("visible", third.Visible);

                        DAC.ExecuteNonQuery();
                    }

                    //Adresse
                    if (brResult.IsSuccess)
                    {
                        // The address and then the links are written after the Third row, in the
                        // same session, each only while the result is still successful.
                        brResult.Merge(PostalAddressDal.UpdatePostalAddress(domainId, third.Address));
                    }

                    //RepositoryConceptLinks
                    if (brResult.IsSuccess)
                    {
                        brResult.Merge(RepositoryDal.SaveRepositoryConceptLinks(domainId, third.Id, third.RepositoryConceptLinks));
                    }

                    //Functions
                    if (brResult.IsSuccess)
                    {
                        // Functions have no ids, so they are replaced wholesale: first all of this
                        // third's functions are deleted, then the new set is inserted. With no
                        // functions the table parameter is null, and only the delete has an
                        // effect.
                        string sql = @"

                            -- Suppression des anciennes fonctions
                            DELETE FROM PO.ThirdFunction 
                            WHERE ThirdId = @thirdId 
                                AND DomainId = @domainId;

                            -- Ajout des nouvelles fonctions
                            INSERT INTO PO.ThirdFunction(DomainId, ThirdId, [Function])
                            SELECT DomainId, ThirdId, [Function]
                            FROM @tableThirdFunctions";

                        //On passe la requête sql à la session sql serveur.
                        using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                        {
                            // The batch builder takes a list, so the single third is wrapped in
                            // one.
                            List<Third> thirds = new List<Third>();
                            thirds.Add(third);
                            DAC.Parameters.Add(CreateTableThirdFunctionSqlParameter(domainId, thirds, "tableThirdFunctions"));
                            DAC.SetParam("thirdId", third.Id);
                            DAC.SetParam("domainId", domainId);
                            DAC.ExecuteNonQuery();
                        }
                    }

                    //Registration
                    if (brResult.IsSuccess)
                    {
                        // Registrations are matched by Id within the domain. Matched ones receive
                        // the new number, new ids are inserted under this third, and rows of this
                        // third missing from the source are deleted. Example: stored [r1,r2] and
                        // incoming [r1 renamed, r3] update r1, insert r3 and delete r2; the check
                        // above has already made sure r2 was unused.
                        string sql = @"
                            MERGE PO.ThirdRegistration AS target
                            USING (SELECT Id, Name FROM @typeThirdRegistration) AS source (Id, Name)
                                ON target.Id = source.Id and target.DomainId = @domainId
                            WHEN MATCHED THEN
                                UPDATE SET target.RegistrationNumber = source.Name
                            WHEN NOT MATCHED BY target THEN
                                INSERT (Id, DomainId, ThirdId, RegistrationNumber)
                                VALUES (source.Id, @domainId, @thirdId, source.Name)
                            WHEN NOT MATCHED BY source and ThirdId = @thirdId and DomainId = @domainId THEN
                                DELETE; ";


                        //On passe la requête sql à la session sql serveur.
                        using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                        {
                            // Blank registration numbers are dropped by the builder, so a blank
                            // entry ends up deleted just like a missing one. An empty list sends
                            // null, which deletes all of this third's registrations.
                            DAC.Parameters.Add(CreateThirdRegistrationTableParameter("@typeThirdRegistration", third.ThirdRegistrations));
                            DAC.SetParam("domainId", domainId);
                            DAC.SetParam("thirdId", third.Id);
                            DAC.ExecuteNonQuery();
                        }
                    }

                    //Drivers
                    if (brResult.IsSuccess)
                    {
                        // Drivers are merged the same way: matched names are updated, new ids are
                        // inserted under @thirdId, and this third's drivers missing from the
                        // source are deleted.
                        string sql = @"
                            MERGE PO.ThirdDriver AS target
                            USING (SELECT Id, Name FROM @typeThirdDriver) AS source (Id, Name)
                                ON target.Id = source.Id  and target.DomainId = @domainId
                            WHEN MATCHED THEN
                                UPDATE SET target.Name = source.Name
                            WHEN NOT MATCHED BY target THEN
                                INSERT (Id, DomainId, ThirdId, Name)
                                VALUES (source.Id, @domainId, @thirdId, source.Name)
                            WHEN NOT MATCHED BY source and ThirdId = @thirdId and DomainId = @domainId THEN
                                DELETE; ";

                        using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                        {
                            // Drivers with a blank name are not sent, so they are removed by the
                            // DELETE branch.
                            DAC.Parameters.Add(CreateThirdDriverTableParameter("@typeThirdDriver", third.ThirdDrivers));
                            DAC.SetParam("domainId", domainId);
                            DAC.SetParam("thirdId", third.Id);
                            DAC.ExecuteNonQuery();
                        }
                    }

                    //Sites FAM
                    if (brResult.IsSuccess)
                    {
                        // The source rows carry DomainId and ThirdId themselves and drive both the
                        // match and the insert. @thirdId and @domainId only limit the DELETE
                        // branch to this third's sites.
                        string sql = @"
                            MERGE PO.ThirdFarmAI AS target
                            USING (SELECT DomainId, Id, ThirdId, SiteNumber, Name FROM @typeThirdFarmAI) AS source (DomainId, Id, ThirdId, SiteNumber, Name)
                                ON target.DomainId = source.DomainId AND target.Id = source.Id
                            WHEN MATCHED THEN
                                UPDATE SET target.SiteNumber = source.SiteNumber, 
                                           target.Name = source.Name
                            WHEN NOT MATCHED BY target THEN
                                INSERT (Id, DomainId, ThirdId, SiteNumber, Name)
                                VALUES (source.Id, source.DomainId, source.ThirdId, source.SiteNumber, source.Name)
                            WHEN NOT MATCHED BY source and ThirdId = @thirdId and DomainId = @domainId THEN
                                DELETE; ";

                        using (DataAccessCommand DAC = session.CreateSqlCommand(sql))
                        {
                            // The name already starts with @, so the builder leaves it unchanged.
                            // A third with no FarmAIs, or only blank site numbers, sends null,
                            // which deletes all of its sites.
                            DAC.Parameters.Add(CreateTableThirdFarmAISqlParameter(domainId, new List<Third>() { third }, "@typeThirdFarmAI"));
                            DAC.SetParam("domainId", domainId);
                            DAC.SetParam("thirdId", third.Id);
                            DAC.ExecuteNonQuery();
                        }
                    }

                    if (brResult.IsSuccess)
                    {
                        // Completed only when the row update and every child write succeeded.
                        session.Complete();
                    }
                }
            }
            return brResult;
        }

        /// <summary>
        /// Builds a single-third table for the registration MERGE in UpdateThird, using an Id
        /// column and a text column of the TypeTableLabel type. Entries with a blank
        /// RegistrationNumber are left out.
        /// </summary>
        private static SqlParameter CreateThirdRegistrationTableParameter(string parameterName, List<ThirdRegistration> thirdRegistrations)
        {
            SqlParameter parameter = new SqlParameter(parameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = @"[PO].[TypeTableLabel]";

            int nbValue = 0; //Sert à savoir si on a réellement des données à envoyer

            if (thirdRegistrations != null && thirdRegistrations.Count > 0)
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaDatas =
                {
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Name", SqlDbType.VarChar, 100)
                };

                // Example: [(r1,"AB"), (r2," ")] gives one record, and nbValue ends at 1.
                foreach (ThirdRegistration registration in thirdRegistrations)
                {
                    if (!string.IsNullOrWhiteSpace(registration.RegistrationNumber))
                    {
                        SqlDataRecord record = new SqlDataRecord(metaDatas);
                        record.SetGuid(0, registration.Id);
                        record.SetString(1, registration.RegistrationNumber);

                        records.Add(record);
                        nbValue++;
                    }
                }
                parameter.Value = records;
            }
            else
            {
                parameter.Value = null;
            }

            // Catches a non-empty list whose entries are all blank. The record list would then be
            // empty, and SqlClient rejects an empty SqlDataRecord enumeration for a structured
            // parameter, so null is sent instead.
            if (nbValue == 0)
            {
                parameter.Value = null;
            }
            return parameter;
        }

        /// <summary>
        /// Builds a single-third table for the driver MERGE in UpdateThird, using the same table
        /// type and shape as the registration builder, with the driver name in the text column.
        /// Drivers with a blank name are left out.
        /// </summary>
        private static SqlParameter CreateThirdDriverTableParameter(string parameterName, List<ThirdDriver> thirdDrivers)
        {
            SqlParameter parameter = new SqlParameter(parameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = @"[PO].[TypeTableLabel]";

            int nbValue = 0; //Sert à savoir si on a réellement des données à envoyer

            if (thirdDrivers != null && thirdDrivers.Count > 0)
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaDatas =
                {
                    new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Label", SqlDbType.VarChar, 100)
                };

                foreach (ThirdDriver driver in thirdDrivers)
                {
                    // Only named drivers become records, and nbValue counts them.
                    if (!string.IsNullOrWhiteSpace(driver.Name))
                    {
                        SqlDataRecord record = new SqlDataRecord(metaDatas);
                        record.SetGuid(0, driver.Id);
                        record.SetString(1, driver.Name);

                        records.Add(record);
                        nbValue++;
                    }
                }
                parameter.Value = records;
            }
            else
            {
                parameter.Value = null;
            }

            // An empty or all-blank driver list ends as null for the same reason as in the
            // registration builder.
            if (nbValue == 0)
            {
                parameter.Value = null;
            }
            return parameter;
        }

        /// <summary>
        /// Vérifie dans la base la présence déjà réalisé d'un tiers contenant le même nom et prénom pour le même domaine
        /// </summary>
        /// <param name="domainId">Identifiant du domaine les tiers doivent correspondre</param>
        /// <param name="farmId">Identifiant de l'exploitation les tiers doivent correspondre</param>
        /// <param name="thirds">Liste des tiers à créer</param>
        /// <returns>BusinessResult contenant il est en erreur si des identifiants sont renvoyés dans BusinessResult.Value</returns>
        private static BusinessResult<List<Guid>> ExistNameFirstNameThirds(int domainId, Guid farmId, List<Third> thirds)
        {
            // Returns the ids of incoming thirds that share Name and FirstName with a different
            // stored third of the same domain and farm. CheckThirds turns each returned id into an
            // error.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();
            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                #region Sql

                // FirstName comparison treats NULL and '' as equal. Clashes between two incoming
                // thirds are found only when one of them is already stored, and two stored
                // homonyms return the incoming id twice.
                String strSQL = @"
                        SELECT tt.Id
                        FROM @tableThirds tt
                            INNER JOIN PO.Third t
                                ON tt.DomainId = t.DomainId AND tt.FarmId = t.FarmId
                        WHERE tt.Id != t.id 
                            AND tt.Name = t.Name 
                            AND ISNULL(tt.FirstName,'') = ISNULL(t.FirstName,'')";

                #endregion

                // The incoming thirds are sent as a full Third table, so DomainId and FarmId in
                // each row come from the arguments.
                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    //Mise en place du paramètre de connexion : Liste des identifiants de tiers
                    DAC.Parameters.Add(CreateTableThirdsSqlParameter(domainId, farmId, thirds, "tableThirds"));
                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        if (brEntities.IsSuccess)
                        {
                            while (DataReader.Read())
                            {
                                brEntities.Value.Add(DataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        /// <summary>
        /// Vérifie dans la base la présence déjà réalisé d'un tiers contenant le même n° de siren
        /// </summary>
        /// <param name="domainId">Identifiant du domaine les tiers doivent correspondre</param>
        /// <param name="farmId">Identifiant de l'exploitation les tiers doivent correspondre</param>
        /// <param name="thirds">Liste des tiers à créer</param>
        /// <returns>BusinessResult contenant il est en erreur si des identifiants sont renvoyés dans BusinessResult.Value</returns>
        private static BusinessResult<List<Guid>> ExistCompanyNumberThirds(int domainId, Guid farmId, List<Third> thirds)
        {
            // Returns the ids of incoming thirds whose CompanyNumber equals that of a different
            // stored third in the same domain and farm.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();
            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                #region Sql

                // Equality is tested on the raw column. Blank numbers never reach the query,
                // because they are filtered out before the table is built.
                String strSQL = @"
                        SELECT tt.Id
                        FROM @tableThirds tt
                            INNER JOIN PO.Third t
                                ON tt.DomainId = t.DomainId AND tt.FarmId = t.FarmId 
                        WHERE tt.Id != t.id 
                            AND tt.CompanyNumber = t.CompanyNumber";

                #endregion

                // When no third has a non-blank company number, the filtered list is empty, the
                // builder sends null, and no row comes back.
                using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                {
                    //Mise en place du paramètre de connexion : Liste des identifiants de tiers
                    DAC.Parameters.Add(CreateTableThirdsSqlParameter(domainId, farmId, thirds.Where(item => !String.IsNullOrWhiteSpace(item.CompanyNumber)).ToList(), "tableThirds"));
                    using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                    {
                        if (brEntities.IsSuccess)
                        {
                            while (DataReader.Read())
                            {
                                brEntities.Value.Add(DataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        #region Contrôles d'utilisation

        /// <summary>
        /// Vérifie l'utilisation des tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">liste des identifiants de tiers</param>
        /// <returns>BusinessResult contenant la liste des tiers en cours d'utilisation dans Value</returns>
        public static BusinessResult<List<Guid>> UsedThirds(int domainId, IEnumerable<Guid> thirdIds)
        {
            // Returns the given third ids that are in use. The SQL pass finds thirds referenced
            // directly; a second pass finds thirds whose drivers, registrations or FarmAIs are
            // referenced.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();

            // Filled by both passes and returned as Value. It is cleared on failure.
            List<Guid> usedThirds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                // A third counts as used when any EXISTS test finds a row in its domain that names
                // it: as birth, centre, origin, recipient, operator, carrier or prescriber, or
                // through a BoarAI row whose FarmAI belongs to it.
                if (brEntities.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                        SELECT t.Id
                        FROM @tableIds t
                        WHERE Exists(SELECT 1 FROM PO.Breeder b WHERE t.DomainId = b.DomainId AND t.Id = b.BirthThirdId)
                        OR Exists(SELECT 1 FROM PO.BoarAI b WHERE t.DomainId = b.DomainId AND t.Id = b.CenterAIThirdId)
                        OR Exists(SELECT 1 
                                  FROM PO.BoarAI b 
                                    INNER JOIN PO.ThirdFarmAI tf ON tf.DomainId = b.DomainId AND tf.Id = b.ThirdFarmAIId
                                  WHERE t.DomainId = tf.DomainId AND t.Id = tf.ThirdId)
                        OR Exists(SELECT 1 FROM PO.BreedingEntry be WHERE t.DomainId = be.DomainId AND t.Id = be.OriginThirdId)
                        OR Exists(SELECT 1 FROM PO.BreedingOutput bo WHERE t.DomainId = bo.DomainId AND t.Id = bo.RecipientThirdId)
                        OR Exists(SELECT 1 FROM PO.BreedingCovering bc WHERE t.DomainId = bc.DomainId AND t.Id = bc.OperatorThirdId)
                        OR Exists(SELECT 1 FROM PO.BreedingWeaning bw WHERE t.DomainId = bw.DomainId AND t.Id = bw.OperatorThirdId)
                        OR Exists(SELECT 1 FROM PO.BreedingAdoptiveWeaning baw WHERE t.DomainId = baw.DomainId AND t.Id = baw.OperatorThirdId)
                        OR Exists(SELECT 1 FROM PO.BreedingFarrowing bf WHERE t.DomainId = bf.DomainId AND t.Id = bf.OperatorThirdId)
                        OR Exists(SELECT 1 FROM PO.Delivery d WHERE t.DomainId = d.DomainId AND t.Id = d.RecipientThirdId)
                        OR Exists(SELECT 1 FROM PO.Delivery d2 WHERE t.DomainId = d2.DomainId AND t.Id = d2.CarrierThirdId)
                        OR Exists(SELECT 1 FROM PO.AnimalCareerInit aci WHERE t.DomainId = aci.DomainId AND t.Id = aci.BirthThirdId)
                        OR Exists(SELECT 1 FROM PO.BreederHealthTreatment bht WHERE t.DomainId = bht.DomainId AND t.Id = bht.OperatorThirdId)
                        OR Exists(SELECT 1 FROM PO.BreederHealthTreatment bht2 WHERE t.DomainId = bht2.DomainId AND t.Id = bht2.PrescriberThirdId)
                        OR Exists(SELECT 1 FROM PO.PigletHealthTreatment pht WHERE t.DomainId = pht.DomainId AND t.Id = pht.OperatorThirdId)
                        OR Exists(SELECT 1 FROM PO.PigletHealthTreatment pht2 WHERE t.DomainId = pht2.DomainId AND t.Id = pht2.PrescriberThirdId)
                        OR Exists(SELECT 1 FROM PO.HealthProtocol hp WHERE t.DomainId = hp.DomainId AND t.Id = hp.PrescriberThirdId) ";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de tiers en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brEntities.IsSuccess)
                            {
                                // Reading stops as soon as brEntities fails.
                                while (DataReader.Read() && brEntities.IsSuccess)
                                {
                                    usedThirds.Add(DataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }

                // Only ids that are not already marked used go through the second pass. Example:
                // [A,B,C] with A found by SQL means only B and C are loaded with their child
                // parts.
                List<Guid> idsToSearchForDependentEntities = thirdIds.Except(usedThirds).ToList();

                // The id overload loads across farms. Its Value is always a list, so the loop
                // below never meets null.
                BusinessResult<List<Third>> brIsOperatorOrLabour = LoadThirds(domainId, idsToSearchForDependentEntities, ThirdPart.ThirdDrivers | ThirdPart.ThirdRegistrations | ThirdPart.ThirdFarmAIs);
                List<Guid> thirdDriverIds = new List<Guid>();
                List<Guid> thirdRegistrationIds = new List<Guid>();
                List<Guid> thirdFarmAIIds = new List<Guid>();

                // Child ids of all these thirds are pooled, so each usage query runs once for all
                // of them.
                foreach (Third third in brIsOperatorOrLabour.Value)
                {
                    if (third.ThirdDrivers != null)
                    {
                        thirdDriverIds.AddRange(third.ThirdDrivers.Select(driver => driver.Id));
                    }
                    if (third.ThirdRegistrations != null)
                    {
                        thirdRegistrationIds.AddRange(third.ThirdRegistrations.Select(registration => registration.Id));
                    }
                    if (third.FarmAIs != null)
                    {
                        thirdFarmAIIds.AddRange(third.FarmAIs.Select(farmAI => farmAI.Id));
                    }
                }

                BusinessResult<List<Guid>> brUsedThirdDriverIds = new BusinessResult<List<Guid>>();
                BusinessResult<List<Guid>> brUsedThirdRegistrationIds = new BusinessResult<List<Guid>>();
                BusinessResult<List<Guid>> brUsedFarmAIIds = new BusinessResult<List<Guid>>();

                // The driver and registration queries are skipped when there are no ids. The
                // FarmAI query runs whatever the list holds.
                if (thirdDriverIds.Any())
                {
                    brUsedThirdDriverIds = UsedThirdDrivers(domainId, thirdDriverIds);
                    brEntities.Merge(brUsedThirdDriverIds);
                }
                if (brEntities.IsSuccess)
                {
                    if (thirdRegistrationIds.Any())
                    {
                        brUsedThirdRegistrationIds = UsedThirdRegistrations(domainId, thirdRegistrationIds);
                        brEntities.Merge(brUsedThirdRegistrationIds);
                    }
                    if (brEntities.IsSuccess)
                    {
                        brUsedFarmAIIds = UsedFarmAIs(domainId, thirdFarmAIIds);
                        brEntities.Merge(brUsedFarmAIIds);
                    }

                    if (brEntities.IsSuccess)
                    {
                        // The per-third pass is needed only when at least one child id came back
                        // used.
                        if ((brUsedThirdDriverIds != null && brUsedThirdDriverIds.Value != null && brUsedThirdDriverIds.Value.Any()) || (brUsedThirdRegistrationIds != null && brUsedThirdRegistrationIds.Value != null && brUsedThirdRegistrationIds.Value.Any()) || (brUsedFarmAIIds != null && brUsedFarmAIIds.Value != null && brUsedFarmAIIds.Value.Any()))
                        {
                            //on teste si leurs identifiants sont présents dans la liste des chauffeurs, immatriculations et sites FAM
                            foreach (Third third in brIsOperatorOrLabour.Value)
                            {
                                // A third is added once per kind of used child, so it can appear
                                // up to three times in usedThirds. The callers here test
                                // membership or emptiness, which repeats do not change.
                                List<Guid> currentThirdDriverIds = third.ThirdDrivers.Select(driver => driver.Id).ToList();
                                if (brUsedThirdDriverIds != null && brUsedThirdDriverIds.Value != null && brUsedThirdDriverIds.Value.Any())
                                {
                                    if (currentThirdDriverIds.Exists(driverId => brUsedThirdDriverIds.Value.Contains(driverId)))
                                    {
                                        usedThirds.Add(third.Id);
                                    }
                                }

                                List<Guid> currentThirdRegistrationIds = third.ThirdRegistrations.Select(registration => registration.Id).ToList();
                                if (brUsedThirdRegistrationIds != null && brUsedThirdRegistrationIds.Value != null && brUsedThirdRegistrationIds.Value.Any())
                                {
                                    if (currentThirdRegistrationIds.Exists(registrationId => brUsedThirdRegistrationIds.Value.Contains(registrationId)))
                                    {
                                        usedThirds.Add(third.Id);
                                    }
                                }

                                List<Guid> currentFarmAIIds = third.FarmAIs.Select(farmAI => farmAI.Id).ToList();
                                if (brUsedFarmAIIds != null && brUsedFarmAIIds.Value != null && brUsedFarmAIIds.Value.Any())
                                {
                                    if (currentFarmAIIds.Exists(farmAIId => brUsedFarmAIIds.Value.Contains(farmAIId)))
                                    {
                                        usedThirds.Add(third.Id);
                                    }
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }

            // On failure the list is emptied, so a caller like DeleteThirds never acts on a
            // partial list.
            if (!brEntities.IsSuccess)
            {
                usedThirds.Clear();
            }
            brEntities.Value = usedThirds;
            return brEntities;
        }

        /// <summary>
        /// Vérifie l'utilisation des chauffeurs
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdDriverIds">Liste des identifiants de chauffeurs</param>
        /// <returns>BusinessResult contenant la liste des chauffeurs en cours d'utilisation dans Value</returns>
        public static BusinessResult<List<Guid>> UsedThirdDrivers(int domainId, List<Guid> thirdDriverIds)
        {
            // A driver counts as used when a Delivery row in the same domain references it through
            // ThirdDriverId. The result lists those driver ids, or nothing on failure.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();

            List<Guid> usedThirdDrivers = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                if (brEntities.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                        SELECT t.Id
                        FROM @tableIds t
                        WHERE EXISTS(SELECT 1 FROM PO.Delivery d WHERE t.DomainId = d.DomainId AND t.Id = d.ThirdDriverId)";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de chauffeurs en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdDriverIds, "tableIds"));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brEntities.IsSuccess)
                            {
                                // Reading stops as soon as brEntities fails.
                                while (DataReader.Read() && brEntities.IsSuccess)
                                {
                                    usedThirdDrivers.Add(DataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }

            if (!brEntities.IsSuccess)
            {
                usedThirdDrivers.Clear();
            }
            brEntities.Value = usedThirdDrivers;
            return brEntities;

        }

        /// <summary>
        /// Vérifie l'utilisation des immatriculations
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdRegistrationIds">Liste des identifiants d'immatriculations</param>
        /// <returns>BusinessResult contenant la liste des immatriculations en cours d'utilisation dans Value</returns>
        public static BusinessResult<List<Guid>> UsedThirdRegistrations(int domainId, List<Guid> thirdRegistrationIds)
        {
            // A registration counts as used when a Delivery row in the same domain references it
            // through ThirdRegistrationId. The list is emptied on failure.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();

            List<Guid> usedThirdRegistrations = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                if (brEntities.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                        SELECT t.Id
                        FROM @tableIds t
                        WHERE EXISTS(SELECT 1 FROM PO.Delivery d WHERE t.DomainId = d.DomainId AND t.Id = d.ThirdRegistrationId)";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs d'immatriculations en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdRegistrationIds, "tableIds"));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brEntities.IsSuccess)
                            {
                                while (DataReader.Read() && brEntities.IsSuccess)
                                {
                                    usedThirdRegistrations.Add(DataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }

            if (!brEntities.IsSuccess)
            {
                usedThirdRegistrations.Clear();
            }
            brEntities.Value = usedThirdRegistrations;
            return brEntities;
        }

        /// <summary>
        /// Vérifie l'utilisation du site FAM
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmAIIds">Liste des identifiants des sites FAM</param>
        /// <returns>BusinessResult contenant la liste des sites FAM en cours d'utilisation dans Value</returns>
        public static BusinessResult<List<Guid>> UsedFarmAIs(int domainId, List<Guid> farmAIIds)
        {
            // A FarmAI counts as used when a BoarAI row in the same domain references it through
            // ThirdFarmAIId. The list is emptied on failure.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();

            List<Guid> usedFarmAIs = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                if (brEntities.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                                    SELECT t.Id
                                    FROM @tableIds t
                                    WHERE Exists(SELECT 1 FROM PO.BoarAI b WHERE t.DomainId = b.DomainId AND t.Id = b.ThirdFarmAIId)";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de site FAM
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farmAIIds, "tableIds"));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brEntities.IsSuccess)
                            {
                                while (DataReader.Read() && brEntities.IsSuccess)
                                {
                                    usedFarmAIs.Add(DataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }
                session.Complete();
            }

            if (!brEntities.IsSuccess)
            {
                usedFarmAIs.Clear();
            }
            brEntities.Value = usedFarmAIs;
            return brEntities;
        }
        #endregion Contrôles d'utilisation

        /// <summary>
        /// Copie une liste de tiers.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation auquel appartient le tiers</param>
        /// <param name="thirdIds">Liste à copier</param>
        /// <returns>Liste de tiers copiés.</returns>
        internal static BusinessResult<List<Third>> CopyThirds(int domainId, Guid farmId, List<Guid> thirdIds)
        {
            // Loads the given thirds with every part, gives them and their children new ids in
            // memory, and inserts them into farmId through AddThirds. On success it returns the
            // copies.
            BusinessResult<List<Third>> brEntities = new BusinessResult<List<Third>>();

            //Récupération de la liste existante
            brEntities = LoadThirds(domainId, thirdIds, ThirdPart.All);

            // thirds is the loaded list itself, so the loop below rewrites ids on these very
            // objects before they are inserted as new rows.
            List<Third> thirds = brEntities.Value;

            if (brEntities.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(brEntities))
                {
                    //Changement des identifiants
                    foreach (Third third in thirds)
                    {
                        // A new third id and a new address id keep the copy apart from the source
                        // rows. Functions need no new ids, because the builder ties each one to
                        // third.Id.
                        third.Id = Guid.NewGuid();
                        third.Address.Id = Guid.NewGuid();

                        //Changement des attributs sur les immatriculations
                        if (!third.ThirdRegistrations.IsNullOrEmpty<ThirdRegistration>())
                        {
                            foreach (ThirdRegistration thirdRegistration in third.ThirdRegistrations)
                            {
                                // Registrations and drivers get new ids too, since the source rows
                                // keep theirs.
                                thirdRegistration.Id = Guid.NewGuid();
                            }
                        }

                        //Changement des attributs sur les chauffeurs
                        if (!third.ThirdDrivers.IsNullOrEmpty<ThirdDriver>())
                        {
                            foreach (ThirdDriver thirdDriver in third.ThirdDrivers)
                            {
                                thirdDriver.Id = Guid.NewGuid();
                            }
                        }

                        //Changement des attributs sur les sites FAM
                        if (!third.FarmAIs.IsNullOrEmpty<ThirdFarmAI>())
                        {
                            foreach (ThirdFarmAI thirdFarmAI in third.FarmAIs)
                            {
                                thirdFarmAI.Id = Guid.NewGuid();
                                // FarmAIs carry ThirdId themselves, so it is pointed at the new
                                // third id. Registrations and drivers need no such step, because
                                // their builders take the owning third's id.
                                thirdFarmAI.ThirdId = third.Id;
                            }
                        }
                    }

                    //Ajout du nouveaux tiers
                    if (brEntities.IsSuccess)
                    {
                        // AddThirds writes links, addresses, third rows and children in its own
                        // session, nested inside this one. The loaded repository links are saved
                        // under the new third id.
                        brEntities.Merge(AddThirds(domainId, farmId, thirds));
                    }

                    if (brEntities.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            // On failure the copies are cleared, so the caller receives an empty list with the
            // errors.
            if (!brEntities.IsSuccess)
            {
                thirds.Clear();
            }

            brEntities.Value = thirds;
            return brEntities;
        }

        /// <summary>
        /// Copie une liste de tiers avec ceux du dépot.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation auquel appartient le tiers</param>
        /// <param name="thirdKeys">Identifiant des tiers à copier</param>
        /// <returns>Liste de tiers copiés.</returns>
        internal static BusinessResult<List<Third>> CopyThirdsFromRepository(int domainId, Guid farmId, List<RepositoryConceptEntityKey> thirdKeys)
        {
            // Loads the whole repository, picks the thirds whose keys are listed, turns them into
            // new farm thirds and inserts them all with one AddThirds call.
            BusinessResult<List<Third>> brEntities = new BusinessResult<List<Third>>();

            //Le 1er parent id nous permet de savoir sur quel dépot on travail.
            Guid repositoryId = thirdKeys[0].RepositoryId;

            // Only the first key's RepositoryId is read, so thirdKeys must not be empty, and every
            // key is looked up in that one repository.
            List<Third> thirds = new List<Third>();

            //Récupération des tiers depuis le référentiel.
            BusinessResult<List<RepositoryThird>> brRepositoryThirds = LoadRepositoryThirds(repositoryId);
            brEntities.Merge(brRepositoryThirds);

            if (brEntities.IsSuccess)
            {
                foreach (RepositoryThird repositoryThird in brRepositoryThirds.Value)
                {
                    // Contains relies on RepositoryConceptEntityKey equality. A key that matches
                    // no repository third is skipped without an error.
                    if (thirdKeys.Contains(repositoryThird.Key))
                    {
                        // Each copy gets new ids and a locked link back to its repository key.
                        Third third = CreateFromRepositoryThird(repositoryThird);
                        thirds.Add(third);
                    }
                }

                using (PODataAccessSession session = new PODataAccessSession(brEntities))
                {
                    brEntities.Merge(AddThirds(domainId, farmId, thirds));

                    if (brEntities.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            if (!brEntities.IsSuccess)
            {
                thirds.Clear();
            }

            brEntities.Value = thirds;
            return brEntities;
        }

        #region Create From Repository

        /// <summary>
        /// Builds a new, unsaved farm third from a repository third. It gives new ids to the third
        /// and to each registration, driver and FarmAI, copies the listed fields, sets Visible to
        /// true, and adds one locked link whose Key is the repository third's key. The import
        /// methods find earlier copies through that link.
        /// </summary>
        private static Third CreateFromRepositoryThird(RepositoryThird repositoryThird)
        {
            Third third = new Third();
            third.Id = Guid.NewGuid();
            third.ThirdType = repositoryThird.ThirdType;
            third.Name = repositoryThird.Name;
            third.FirstName = repositoryThird.FirstName;
            third.CompanyNumber = repositoryThird.CompanyNumber;

            // The address object is taken over and given a new id, so the copy does not reuse the
            // repository address id.
            third.Address = repositoryThird.Address;
            third.Address.Id = Guid.NewGuid();

            third.Tel = repositoryThird.Tel;
            third.Mobile = repositoryThird.Mobile;
            third.Fax = repositoryThird.Fax;
            third.EMail = repositoryThird.EMail;
            third.WebSite = repositoryThird.WebSite;
            third.SiteNumber = repositoryThird.SiteNumber;
            third.TvaNumber = repositoryThird.TvaNumber;
            third.ApprovalNumber = repositoryThird.ApprovalNumber;
            third.VeterinaryNumber = repositoryThird.VeterinaryNumber;
            third.CenterAINumber = repositoryThird.CenterAINumber;

            third.Visible = true;

            if (!repositoryThird.ThirdFunctions.IsNullOrEmpty())
            {
                // Functions are enum values, so they are copied as they are.
                third.ThirdFunctions.AddRange(repositoryThird.ThirdFunctions);
            }

            if (!repositoryThird.ThirdRegistrations.IsNullOrEmpty())
            {
                // Each registration is rebuilt with a new id, and only its number is carried over.
                third.ThirdRegistrations = new List<ThirdRegistration>();
                foreach (ThirdRegistration registration in repositoryThird.ThirdRegistrations)
                {
                    ThirdRegistration thirdRegistration = new ThirdRegistration
                    {
                        Id = Guid.NewGuid(),
                        RegistrationNumber = registration.RegistrationNumber
                    };
                    third.ThirdRegistrations.Add(thirdRegistration);
                }
            }

            if (!repositoryThird.ThirdDrivers.IsNullOrEmpty())
            {
                // Each driver is rebuilt with a new id, and only its name is carried over.
                third.ThirdDrivers = new List<ThirdDriver>();
                foreach (ThirdDriver driver in repositoryThird.ThirdDrivers)
                {
                    ThirdDriver thirdDriver = new ThirdDriver
                    {
                        Id = Guid.NewGuid(),
                        Name = driver.Name
                    };
                    third.ThirdDrivers.Add(thirdDriver);
                }
            }

            if (!repositoryThird.FarmAIs.IsNullOrEmpty())
            {
                third.FarmAIs = new List<ThirdFarmAI>();
                foreach (ThirdFarmAI farm in repositoryThird.FarmAIs)
                {
                    // ThirdId is set here because repository FarmAIs are loaded without it.
                    ThirdFarmAI thirdFarmAI = new ThirdFarmAI
                    {
                        Id = Guid.NewGuid(),
                        SiteNumber = farm.SiteNumber,
                        Name = farm.Name,
                        ThirdId = third.Id
                    };
                    third.FarmAIs.Add(thirdFarmAI);
                }
            }

            third.RepositoryConceptLinks = new RepositoryConceptLinks();
            // The link's Key equals repositoryThird.Key. ImportCenterAIsWithRepository and
            // ImportThirdFarmsWithRepository compare against that key with == to find an existing
            // copy.
            third.RepositoryConceptLinks.Links.Add(new RepositoryConceptLink() { IsLocked = true, Key = repositoryThird.Key });

            return third;
        }

        #endregion

        /// <summary>
        ///  Permet de savoir si l'identifiant du tiers est lié à un site FAM
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="thirdIds">Liste d'identifiant des tiers.</param>
        /// <returns>BusinessResult contenant la liste des identifiants de tiers qui sont liés à un site FAM.</returns>
        public static BusinessResult<List<Guid>> IsFarmThirds(int domainId, List<Guid> thirdIds)
        {
            // Returns the ids among thirdIds that hold the AiSite function. The stored integer is
            // compared with EnumHelper's numeric value of AiSite. Ids that match nothing are left
            // out.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                if (brEntities.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                        SELECT tf.ThirdId
                        FROM @tableIds t
                        INNER JOIN PO.ThirdFunction tf ON t.DomainId = tf.DomainId AND t.Id = tf.ThirdId 
                        WHERE tf.[Function] = @function";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de tiers en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));
                        DAC.SetParam("function", EnumHelper.GetNumericValue<ThirdFunction>(ThirdFunction.AiSite));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brEntities.IsSuccess)
                            {
                                while (DataReader.Read())
                                {
                                    brEntities.Value.Add(DataReader.GetGuidValue("ThirdId"));
                                }
                            }
                        }
                    }
                }
                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        /// <summary>
        /// Vérifie si un identifiant de tiers est lié à un tiers de type "Chef d'équipe" ou "Main d'oeuvre"
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirdIds">Identifiants des tiers</param>
        /// <returns>BusinessResult contenant la liste des identifiants des tiers correspondant à des tiers du bon type</returns>
        public static BusinessResult<List<Guid>> IsOperatorLabourThirds(int domainId, List<Guid> thirdIds)
        {
            // Returns the ids whose stored Type equals the numeric value of Operator or Labour.
            // Ids not found in the domain are left out.
            BusinessResult<List<Guid>> brEntities = new BusinessResult<List<Guid>>();
            brEntities.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                if (brEntities.IsSuccess)
                {
                    //On réalise la requête de sélection sqlServeur
                    string strSQL = @"
                        SELECT t1.Id
                        FROM @tableIds t1
                        INNER JOIN PO.Third t2 ON t1.DomainId = t2.DomainId AND t1.Id = t2.Id 
                        WHERE t2.Type = @typeOperator or t2.Type = @typeLabour";
                    //On passe la requête à la session (connexion sql serveur).
                    using (DataAccessCommand DAC = session.CreateSqlCommand(strSQL))
                    {
                        //On ajoute à la requête la liste des IDs de tiers en paramètre sous forme de table.
                        DAC.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, thirdIds, "tableIds"));
                        DAC.SetParam("typeOperator", EnumHelper.GetNumericValue<ThirdType>(ThirdType.Operator));
                        DAC.SetParam("typeLabour", EnumHelper.GetNumericValue<ThirdType>(ThirdType.Labour));
                        //On execute la requête
                        using (DataAccessReaderResult DataReader = DAC.ExecuteReader())
                        {
                            if (brEntities.IsSuccess)
                            {
                                while (DataReader.Read())
                                {
                                    brEntities.Value.Add(DataReader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }
                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        #region Construction sql paramètres

        /// <summary>
        /// Construction du paramètre SQL représentant une table de fonction de tiers.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="thirds">Liste de tiers.</param>
        /// <param name="parameterName">Nom du paramètre.</param>
        /// <returns>Paramètre SQL contenant la liste des fonctions des tiers.</returns>
        private static SqlParameter CreateTableThirdFunctionSqlParameter(int domainId, List<Third> thirds, string parameterName)
        {
            // Prefixes @ when it is missing, so callers may pass either form of the name. Each
            // batch builder below normalises the name the same way.
            string parameterNameWithSymbol = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameWithSymbol = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(parameterNameWithSymbol, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableThirdFunction]";

            // Produces one record per function per third. Example: third T with [f1,f2] and third
            // U with none give two records, both with ThirdId T.
            if (!thirds.IsNullOrEmpty())
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaDatas =
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("ThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Function", SqlDbType.Int)
                };

                foreach (Third third in thirds)
                {
                    foreach (ThirdFunction thirdFunction in third.ThirdFunctions)
                    {
                        SqlDataRecord record = new SqlDataRecord(metaDatas);
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, third.Id);
                        // GetNumericValue returns a nullable value, and .Value takes its number.
                        record.SetInt32(2, EnumHelper.GetNumericValue<ThirdFunction>(thirdFunction).Value);

                        records.Add(record);
                    }
                }

                // When the thirds have no functions at all, no records are built and null is sent,
                // since SqlClient rejects an empty record list.
                if (records.IsEmpty<SqlDataRecord>())
                {
                    parameter.Value = null;
                }
                else
                {
                    parameter.Value = records;
                }
            }
            else
            {
                parameter.Value = null;
            }
            return parameter;
        }


        /// <summary>
        /// Construction du paramètre SQL représentant une table des immatriculations
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirds">Liste des tiers contenant des immatriculations</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL contenant la liste des immatriculations de tiers.</returns>
        private static SqlParameter CreateTableThirdRegistrationSqlParameter(int domainId, List<Third> thirds, string parameterName)
        {
            string parameterNameWithSymbol = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameWithSymbol = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(parameterNameWithSymbol, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = @"[PO].[TypeTableThirdRegistration]";

            // Thirds with a null list, and registrations with a blank number, add nothing.
            // RegistrationNumber is declared as NVarChar(10).
            if (thirds != null && thirds.Count > 0)
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaDatas =
                    {
                        new SqlMetaData("DomainId",SqlDbType.Int),
                        new SqlMetaData("ThirdId",SqlDbType.UniqueIdentifier),
                        new SqlMetaData("Id",SqlDbType.UniqueIdentifier),
                        new SqlMetaData("RegistrationNumber",SqlDbType.NVarChar, 10)
                    };

                foreach (Third third in thirds)
                {
                    if (third.ThirdRegistrations != null)
                    {
                        foreach (ThirdRegistration tr in third.ThirdRegistrations)
                        {
                            if (!string.IsNullOrWhiteSpace(tr.RegistrationNumber))
                            {
                                SqlDataRecord record = new SqlDataRecord(metaDatas);
                                record.SetInt32(0, domainId);
                                record.SetGuid(1, third.Id);
                                record.SetGuid(2, tr.Id);
                                record.SetString(3, tr.RegistrationNumber);

                                records.Add(record);
                            }
                        }
                    }
                }

                // An all-blank or empty input ends as null, as in the other builders.
                if (records.IsEmpty<SqlDataRecord>())
                {
                    parameter.Value = null;
                }
                else
                {
                    parameter.Value = records;
                }
            }
            else
            {
                parameter.Value = null;
            }
            return parameter;
        }


        /// <summary>
        /// Construction du paramètre SQL représentant une table des chauffeurs
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirds">Liste des tiers contenant des chauffeurs</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL contenant la liste des chauffeurs de tiers.</returns>
        private static SqlParameter CreateTableThirdDriverSqlParameter(int domainId, List<Third> thirds, string parameterName)
        {
            string parameterNameWithSymbol = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameWithSymbol = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(parameterNameWithSymbol, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = @"[PO].[TypeTableThirdDriver]";

            // Thirds with a null list, and drivers with a blank name, add nothing. Name is
            // declared as NVarChar(100).
            if (thirds != null && thirds.Count > 0)
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaDatas =
                {
                    new SqlMetaData("DomainId",SqlDbType.Int),
                    new SqlMetaData("ThirdId",SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Id",SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Name",SqlDbType.NVarChar, 100)
                };

                foreach (Third third in thirds)
                {
                    if (third.ThirdDrivers != null)
                    {
                        foreach (ThirdDriver driver in third.ThirdDrivers)
                        {
                            if (!string.IsNullOrWhiteSpace(driver.Name))
                            {
                                SqlDataRecord record = new SqlDataRecord(metaDatas);
                                record.SetInt32(0, domainId);
                                record.SetGuid(1, third.Id);
                                record.SetGuid(2, driver.Id);
                                record.SetString(3, driver.Name);

                                records.Add(record);
                            }
                        }
                    }
                }

                // An empty record list becomes null, so a table with no drivers is accepted.
                if (records.IsEmpty<SqlDataRecord>())
                {
                    parameter.Value = null;
                }
                else
                {
                    parameter.Value = records;
                }
            }
            else
            {
                parameter.Value = null;
            }
            return parameter;
        }

        /// <summary>
        /// Construction du paramètre SQL représentant une table des sites FAM de tiers
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="thirds">Liste des tiers contenant des sites FAM</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>Paramètre SQL contenant la liste des sites FAM de tiers.</returns>
        private static SqlParameter CreateTableThirdFarmAISqlParameter(int domainId, List<Third> thirds, string parameterName)
        {
            string parameterNameWithSymbol = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameWithSymbol = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(parameterNameWithSymbol, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = @"[PO].[TypeTableThirdFarmAI]";

            // Only FarmAIs with a non-blank SiteNumber become records. SiteNumber is declared as
            // NVarChar(20) and Name as NVarChar(100).
            if (!thirds.IsNullOrEmpty())
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                SqlMetaData[] metaDatas =
                {
                    new SqlMetaData("DomainId",SqlDbType.Int),
                    new SqlMetaData("ThirdId",SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Id",SqlDbType.UniqueIdentifier),
                    new SqlMetaData("SiteNumber",SqlDbType.NVarChar, 20),
                    new SqlMetaData("Name",SqlDbType.NVarChar, 100)
                };

                foreach (Third third in thirds)
                {
                    if (!third.FarmAIs.IsNullOrEmpty())
                    {
                        foreach (ThirdFarmAI farmAI in third.FarmAIs)
                        {
                            if (!string.IsNullOrWhiteSpace(farmAI.SiteNumber))
                            {
                                // Each record takes the owning third's id as ThirdId, not the farm
                                // site's own ThirdId property.
                                SqlDataRecord record = new SqlDataRecord(metaDatas);
                                record.SetInt32(0, domainId);
                                record.SetGuid(1, third.Id);
                                record.SetGuid(2, farmAI.Id);
                                record.SetString(3, farmAI.SiteNumber);
                                //Le nom n'est pas obligatoire
                                if (!string.IsNullOrWhiteSpace(farmAI.Name))
                                {
                                    record.SetString(4, farmAI.Name);
                                }

                                records.Add(record);
                            }
                        }
                    }
                }

                // An empty or all-blank input ends as null, so the MERGE in UpdateThird sees no
                // source rows.
                if (records.IsEmpty<SqlDataRecord>())
                {
                    parameter.Value = null;
                }
                else
                {
                    parameter.Value = records;
                }
            }
            else
            {
                parameter.Value = null;
            }
            return parameter;
        }

        /// <summary>
        /// Construction du paramètre SQL représentant table des tiers.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="thirds">Liste des tiers</param>
        /// <param name="parameterName">Nom du paramètre.</param>
        /// <returns>Paramètre SQL contenant la liste des tiers.</returns>
        private static SqlParameter CreateTableThirdsSqlParameter(int domainId, Guid farmId, List<Third> thirds, string parameterName)
        {
            // Builds one record per third for inserts and for the clash queries. Every row gets
            // the same domainId and farmId.
            string parameterNameWithSymbol = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                parameterNameWithSymbol = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(parameterNameWithSymbol, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableThird]";

            if (thirds != null && thirds.Count > 0)
            {
                List<SqlDataRecord> records = new List<SqlDataRecord>();
                // Columns are set by ordinal, from 0 to 21, so the order of this array must stay
                // aligned with the order of the table type's columns.
                SqlMetaData[] metaDatas =
                {
                    new SqlMetaData("DomainId" ,SqlDbType.Int),
                    new SqlMetaData("Id" ,SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ImageId" ,SqlDbType.UniqueIdentifier),
                    new SqlMetaData("PostalAddressId",SqlDbType.UniqueIdentifier),
                    new SqlMetaData("UserProjectId" ,SqlDbType.UniqueIdentifier),
                    new SqlMetaData("FarmId" ,SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Type" ,SqlDbType.Int),
                    new SqlMetaData("Name",SqlDbType.NVarChar, 100),
                    new SqlMetaData("FirstName",SqlDbType.NVarChar, 100),
                    new SqlMetaData("CompanyNumber",SqlDbType.NVarChar, 30),
                    new SqlMetaData("Tel",SqlDbType.NVarChar, 25),
                    new SqlMetaData("Mobile",SqlDbType.NVarChar, 25),
                    new SqlMetaData("Fax",SqlDbType.NVarChar, 25),
                    new SqlMetaData("EMail",SqlDbType.NVarChar, 90),
                    new SqlMetaData("WebSite",SqlDbType.NVarChar, 110),
                    new SqlMetaData("SiteNumber",SqlDbType.NVarChar, 20),
                    new SqlMetaData("TVANumber",SqlDbType.NVarChar, 13),
                    new SqlMetaData("ApprovalNumber",SqlDbType.NVarChar, 16),
                    new SqlMetaData("VeterinaryNumber",SqlDbType.NVarChar, 8),
                    new SqlMetaData("CenterAINumber",SqlDbType.NVarChar, 10),
                    new SqlMetaData("Comment",SqlDbType.NVarChar, 200),
                    new SqlMetaData("Visible",SqlDbType.Bit)
                };

                foreach (Third thirdItem in thirds)
                {
                    SqlDataRecord record = new SqlDataRecord(metaDatas);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, thirdItem.Id);

                    //PostalAddressId
                    if (thirdItem.Address != null)
                    {
                        record.SetGuid(3, thirdItem.Address.Id);
                    }
                    //UserProjectId
                    record.SetGuid(4, thirdItem.UserId);

                    // Every row receives the farmId argument, so one call always targets a single
                    // farm.
                    record.SetGuid(5, farmId);
                    record.SetInt32(6, EnumHelper.GetNumericValue<ThirdType>(thirdItem.ThirdType).Value);
                    record.SetString(7, thirdItem.Name);

                    // Optional strings are set only when they are not null and are left unset
                    // otherwise. Name at ordinal 7 is always set.
                    if (thirdItem.FirstName != null)
                    {
                        record.SetString(8, thirdItem.FirstName);
                    }

                    if (thirdItem.CompanyNumber != null)
                    {
                        record.SetString(9, thirdItem.CompanyNumber);
                    }
                    if (thirdItem.Tel != null)
                    {
                        record.SetString(10, thirdItem.Tel);
                    }
                    if (thirdItem.Mobile != null)
                    {
                        record.SetString(11, thirdItem.Mobile);
                    }
                    if (thirdItem.Fax != null)
                    {
                        record.SetString(12, thirdItem.Fax);
                    }
                    if (thirdItem.EMail != null)
                    {
                        record.SetString(13, thirdItem.EMail);
                    }
                    if (thirdItem.WebSite != null)
                    {
                        record.SetString(14, thirdItem.WebSite);
                    }
                    if (thirdItem.SiteNumber != null)
                    {
                        record.SetString(15, thirdItem.SiteNumber);
                    }
                    if (thirdItem.TvaNumber != null)
                    {
                        record.SetString(16, thirdItem.TvaNumber);
                    }
                    if (thirdItem.ApprovalNumber != null)
                    {
                        record.SetString(17, thirdItem.ApprovalNumber);
                    }
                    if (thirdItem.VeterinaryNumber != null)
                    {
                        record.SetString(18, thirdItem.VeterinaryNumber);
                    }
                    if (thirdItem.CenterAINumber != null)
                    {
                        record.SetString(19, thirdItem.CenterAINumber);
                    }
                    if (thirdItem.Comment != null)
                    {
                        record.SetString(20, thirdItem.Comment);
                    }

                    // Visible is always written. The records list is non-empty here, because
                    // thirds had at least one item.
                    record.SetBoolean(21, thirdItem.Visible);
                    records.Add(record);
                }
                parameter.Value = records;
            }
            else
            {
                parameter.Value = null;
            }
            return parameter;
        }

        #endregion Construction sql paramètres

        #region Import
        /// <summary>
        /// Import les tiers de type centre IA.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="countryCode">Code pays de l'exploitation</param>
        /// <param name="farmId">Identifiant de l'exploitation</param> 
        /// <param name="repositoryId">Identifiant du dépot</param>
        /// <param name="centerAINumbers">Numero des centres IA</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié n° de site avec l'id du tiers associé</returns>
        internal static BusinessResult<Dictionary<string, Guid>> ImportCenterAIs(int domainId, string countryCode, Guid farmId, Guid? repositoryId, List<string> centerAINumbers)
        {
            BusinessResult<Dictionary<string, Guid>> brEntities = new BusinessResult<Dictionary<string, Guid>>();
            brEntities.Value = new Dictionary<string, Guid>();

            BusinessResult<Dictionary<string, Guid>> brCenterAIIDs = null;
            // A null or empty repository id takes the path without a repository. The other path
            // also consults the repository thirds.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                brCenterAIIDs = ImportCenterAIsWithoutRepository(domainId, countryCode, farmId, centerAINumbers);
            }
            else
            {
                brCenterAIIDs = ImportCenterAIsWithRepository(domainId, countryCode, farmId, repositoryId.Value, centerAINumbers);
            }
            brEntities.Merge(brCenterAIIDs);
            if (brEntities.IsSuccess)
            {
                // Value is replaced only on success, so a failure returns the empty dictionary
                // created above, together with the errors.
                brEntities.Value = brCenterAIIDs.Value;
            }

            return brEntities;
        }

        /// <summary>
        /// Import les tiers de type centre IA associé à un référentiel.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="countryCode">Code pays de l'exploitation</param>
        /// <param name="farmId">Identifiant de l'exploitation</param> 
        /// <param name="repositoryId">Identifiant du dépot</param>
        /// <param name="centerAINumbers">Numero des centres IA</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié n° de site avec l'id du tiers associé</returns>
        private static BusinessResult<Dictionary<string, Guid>> ImportCenterAIsWithRepository(int domainId, string countryCode, Guid farmId, Guid repositoryId, List<string> centerAINumbers)
        {
            // Maps each AI centre number to a farm third. It looks in the repository first and
            // then in the farm thirds, creating thirds when nothing matches. New thirds are
            // written together at the end.
            BusinessResult<Dictionary<string, Guid>> brEntities = new BusinessResult<Dictionary<string, Guid>>();
            brEntities.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                List<Third> newCenterAIs = new List<Third>();

                List<RepositoryThird> allRepositoryThirds = null;
                List<Third> allThirds = null;

                // Repository thirds and all farm thirds, with every part, are each loaded once.
                // allThirds then also receives each new third, so a later equal number or name in
                // the same call finds that third.
                BusinessResult<List<RepositoryThird>> brRepositoryThirds = LoadRepositoryThirds(repositoryId);
                brEntities.Merge(brRepositoryThirds);
                if (brEntities.IsSuccess)
                {
                    allRepositoryThirds = brRepositoryThirds.Value;
                    BusinessResult<List<Third>> brThirds = LoadThirds(domainId, farmId, ThirdPart.All);
                    brEntities.Merge(brThirds);
                    if (brEntities.IsSuccess)
                    {
                        allThirds = brThirds.Value;
                    }
                }

                if (brEntities.IsSuccess)
                {
                    foreach (string centerAINumber in centerAINumbers)
                    {
                        // The first match sought is a repository third with the AiCenter function
                        // and the same CenterAINumber, compared with POStringHelper.AreEqual.
                        RepositoryThird repositoryThird = allRepositoryThirds.FirstOrDefault(item => item.ThirdFunctions.Contains(ThirdFunction.AiCenter) && POStringHelper.AreEqual(item.CenterAINumber, centerAINumber));
                        if (repositoryThird != null)
                        {
                            // A farm third counts as already copied when one of its links has
                            // exactly this repository key.
                            Third third = allThirds.FirstOrDefault(item => item.RepositoryConceptLinks.Links.Exists(elt => elt.Key == repositoryThird.Key));
                            if (third == null)
                            {
                                // When no copy is linked, a farm third with the repository third's
                                // name blocks creation, and the number then gets no entry. Only
                                // when there is neither a link nor a name match is a copy created
                                // and mapped.
                                third = allThirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, repositoryThird.Name));
                                if (third == null)
                                {
                                    third = CreateFromRepositoryThird(repositoryThird);
                                    newCenterAIs.Add(third);
                                    allThirds.Add(third);

                                    brEntities.Value.Add(centerAINumber, third.Id);
                                }
                            }
                            else
                            {
                                // The linked copy is returned for this number.
                                brEntities.Value.Add(centerAINumber, third.Id);
                            }
                        }
                        else
                        {
                            // No repository third has this number, so the search falls back to
                            // farm AiCenter thirds with the same number, and then to a third named
                            // after the number.
                            Third third = allThirds.FirstOrDefault(item => item.ThirdFunctions.Contains(ThirdFunction.AiCenter) && POStringHelper.AreEqual(item.CenterAINumber, centerAINumber));
                            if (third == null)
                            {
                                third = allThirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, centerAINumber));
                                if (third == null)
                                {
                                    // The first two characters give the country. If they map to
                                    // FR, the farm's countryCode is used; otherwise the two
                                    // characters themselves are. Example: "XY0001" gives
                                    // CountryCodeISO "XY" unless XY maps to FR. Numbers shorter
                                    // than two characters make Substring throw.
                                    CountryCode thirdCountryCode = POCountryHelper.GetCountryCode(centerAINumber.Substring(0, 2));

                                    // The new third is a Site-type third named after its number,
                                    // with the AiCenter function and an empty link set.
                                    third = new Third()
                                    {
                                        Id = Guid.NewGuid(),
                                        Name = centerAINumber,
                                        ThirdType = ThirdType.Site,
                                        CenterAINumber = centerAINumber,
                                        Visible = true,
                                        RepositoryConceptLinks = new RepositoryConceptLinks(),
                                        Address = new PostalAddress()
                                        {
                                            Id = Guid.NewGuid(),
                                            CountryCodeISO = thirdCountryCode == Lanlavik.Resources.CountryCode.FR ? countryCode : centerAINumber.Substring(0, 2)
                                        }
                                    };
                                    third.ThirdFunctions.Add(ThirdFunction.AiCenter);
                                    newCenterAIs.Add(third);
                                    allThirds.Add(third);

                                    brEntities.Value.Add(centerAINumber, third.Id);
                                }
                            }
                            else if (!third.RepositoryConceptLinks.Links.Any(item => GuidHelper.IsEqual(item.RepositoryId, repositoryId) && item.Key.HasValue))
                            {
                                // A farm AiCenter third matching the number is mapped only when
                                // none of its links is keyed to this repository. One that is keyed
                                // is left out of the result.
                                brEntities.Value.Add(centerAINumber, third.Id);
                            }
                        }
                    }
                }

                if (brEntities.IsSuccess && !newCenterAIs.IsNullOrEmpty())
                {
                    // All new thirds are inserted in one AddThirds call, inside this method's
                    // session.
                    BusinessResult br = AddThirds(domainId, farmId, newCenterAIs);
                    brEntities.Merge(br);
                }

                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        /// <summary>
        /// Import les tiers de type centre IA dans le cas ou l'exploitation n'a pas de référentiel.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="countryCode">Code pays de l'exploitation</param>
        /// <param name="farmId">Identifiant de l'exploitation</param> 
        /// <param name="centerAINumbers">Numero des centres IA</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié n° de site avec l'id du tiers associé</returns>
        private static BusinessResult<Dictionary<string, Guid>> ImportCenterAIsWithoutRepository(int domainId, string countryCode, Guid farmId, List<string> centerAINumbers)
        {
            // Maps each AI centre number to a farm third. The lookup order is: an AiCenter third
            // with this CenterAINumber, then a third named after the number, then a newly created
            // third. A third found only by name is not mapped.
            BusinessResult<Dictionary<string, Guid>> brEntities = new BusinessResult<Dictionary<string, Guid>>();
            brEntities.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                List<Third> newCenterAIs = new List<Third>();
                List<Third> allThirds = null;

                BusinessResult<List<Third>> brThirds = LoadThirds(domainId, farmId, ThirdPart.All);
                brEntities.Merge(brThirds);
                if (brEntities.IsSuccess)
                {
                    allThirds = brThirds.Value;
                    foreach (string centerAINumber in centerAINumbers)
                    {
                        // CenterAINumber is compared with POStringHelper.AreEqual, and only thirds
                        // holding the AiCenter function qualify.
                        Third third = allThirds.FirstOrDefault(item => item.ThirdFunctions.Contains(ThirdFunction.AiCenter) && POStringHelper.AreEqual(item.CenterAINumber, centerAINumber));
                        if (third == null)
                        {
                            third = allThirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, centerAINumber));
                            if (third == null)
                            {
                                // The country comes from the number's first two characters, with
                                // FR replaced by the farm's countryCode, as in the repository
                                // variant.
                                CountryCode thirdCountryCode = POCountryHelper.GetCountryCode(centerAINumber.Substring(0, 2));

                                third = new Third()
                                {
                                    Id = Guid.NewGuid(),
                                    Name = centerAINumber,
                                    ThirdType = ThirdType.Site,
                                    CenterAINumber = centerAINumber,
                                    Visible = true,
                                    RepositoryConceptLinks = new RepositoryConceptLinks(),
                                    Address = new PostalAddress()
                                    {
                                        Id = Guid.NewGuid(),
                                        // Si on a un numero de site dont le code pays est FR, on prend le code pays de l'exploitation
                                        CountryCodeISO = thirdCountryCode == Lanlavik.Resources.CountryCode.FR ? countryCode : centerAINumber.Substring(0, 2)
                                    }
                                };
                                third.ThirdFunctions.Add(ThirdFunction.AiCenter);
                                newCenterAIs.Add(third);
                                // Adding the new third to allThirds lets a repeated number resolve
                                // to it instead of creating a second third.
                                allThirds.Add(third);

                                brEntities.Value.Add(centerAINumber, third.Id);
                            }
                        }
                        else
                        {
                            brEntities.Value.Add(centerAINumber, third.Id);
                        }
                    }
                }

                if (brEntities.IsSuccess && !newCenterAIs.IsNullOrEmpty())
                {
                    // New thirds are inserted together, only when all lookups succeeded.
                    BusinessResult br = AddThirds(domainId, farmId, newCenterAIs);
                    brEntities.Merge(br);
                }

                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        /// <summary>
        /// Import les tiers de type site FAM
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de l'exploitation</param> 
        /// <param name="thirdFarmAISiteNumbers">Liste de pairs tiers/n° de site FAM</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié tiers/n° de site avec l'id du site FAM associé</returns>

        public static BusinessResult<Dictionary<KeyValuePair<Guid, string>, Guid>> ImportThirdFarmAIs(int domainId, Guid farmId, List<KeyValuePair<Guid, string>> thirdFarmAISiteNumbers)
        {
            // Adds FarmAIs to existing thirds of the farm from (third id, site number) pairs.
            // Existing sites are reused, and each pair is mapped to the id of its site.
            BusinessResult<Dictionary<KeyValuePair<Guid, string>, Guid>> brEntities = new BusinessResult<Dictionary<KeyValuePair<Guid, string>, Guid>>();
            brEntities.Value = new Dictionary<KeyValuePair<Guid, string>, Guid>();

            List<Third> thirdList = new List<Third>();

            List<Third> thirds = null;
            // All farm thirds are loaded with every part, so that existing FarmAIs and links are
            // known.
            BusinessResult<List<Third>> brThirds = LoadThirds(domainId, farmId, ThirdPart.All);
            brEntities.Merge(brThirds);
            if (brEntities.IsSuccess)
            {
                thirds = brThirds.Value;
                foreach (KeyValuePair<Guid, string> farmNumber in thirdFarmAISiteNumbers)
                {
                    // A pair whose third id is not on this farm is skipped and gets no entry.
                    Third third = thirds.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, farmNumber.Key));
                    if (third != null)
                    {
                        ThirdFarmAI thirdFarmAI = null;
                        if (!third.FarmAIs.IsNullOrEmpty())
                        {
                            // An existing site with the same number is reused and mapped directly.
                            thirdFarmAI = third.FarmAIs.FirstOrDefault(item => POStringHelper.AreEqual(item.SiteNumber, farmNumber.Value));
                        }
                        if (thirdFarmAI == null)
                        {
                            // New sites are added only to thirds without repository links. A
                            // linked third that lacks the site gets no entry.
                            if (third.RepositoryConceptLinks.Links.IsNullOrEmpty())
                            {
                                thirdFarmAI = new ThirdFarmAI()
                                {
                                    Id = Guid.NewGuid(),
                                    SiteNumber = farmNumber.Value,
                                    ThirdId = third.Id
                                };
                                // The new site is named after its number, unless another site of
                                // this third already has that name, in which case it stays
                                // unnamed. Example: an existing site named "N1" and a new number
                                // "N1" give Name null.
                                if (!third.FarmAIs.IsNullOrEmpty() && third.FarmAIs.Exists(item => POStringHelper.AreEqual(item.Name, farmNumber.Value)))
                                {
                                    thirdFarmAI.Name = null;
                                }
                                else
                                {
                                    thirdFarmAI.Name = farmNumber.Value;
                                }

                                if (third.FarmAIs == null)
                                {
                                    third.FarmAIs = new List<ThirdFarmAI>();
                                }
                                third.FarmAIs.Add(thirdFarmAI);
                                // A third that gains two sites appears twice in thirdList and is
                                // updated twice with the same full list.
                                thirdList.Add(third);

                                brEntities.Value.Add(farmNumber, thirdFarmAI.Id);
                            }
                        }
                        else
                        {
                            brEntities.Value.Add(farmNumber, thirdFarmAI.Id);
                        }
                    }
                }

                if (!thirdList.IsNullOrEmpty())
                {
                    // This method opens no session of its own. UpdateThird merges the complete
                    // FarmAIs list, which inserts the new sites and keeps the existing ones.
                    BusinessResult br = UpdateThirds(domainId, farmId, thirdList);
                    brEntities.Merge(br);
                }
            }
            return brEntities;
        }

        /// <summary>
        /// Import les tiers de type site FAM
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="countryCode">Code pays de l'exploitation</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="repositoryId">Identifiant du dépot</param>
        /// <param name="siteNumbers">Liste des numéros site</param>
        /// <param name="isToCreate">Est à true si la méthode execute les appels de création</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié tiers/n° de site avec l'id du site FAM associé</returns>
        internal static BusinessResult<Dictionary<string, Guid>> ImportThirdFarms(int domainId, string countryCode, Guid farmId, Guid? repositoryId, List<string> siteNumbers, bool isToCreate)
        {
            BusinessResult<Dictionary<string, Guid>> brEntities = new BusinessResult<Dictionary<string, Guid>>();
            brEntities.Value = new Dictionary<string, Guid>();

            BusinessResult<Dictionary<string, Guid>> brFarmAIIDs = null;
            // isToCreate is passed through. When it is false, numbers that would need a new third
            // get no entry and nothing is written for them.
            if (GuidHelper.IsNullOrEmpty(repositoryId))
            {
                brFarmAIIDs = ImportThirdFarmsWithoutRepository(domainId, countryCode, farmId, siteNumbers, isToCreate);
            }
            else
            {
                brFarmAIIDs = ImportThirdFarmsWithRepository(domainId, countryCode, farmId, repositoryId.Value, siteNumbers, isToCreate);
            }
            brEntities.Merge(brFarmAIIDs);
            if (brEntities.IsSuccess)
            {
                brEntities.Value = brFarmAIIDs.Value;
            }

            return brEntities;
        }

        /// <summary>
        /// Import les tiers de type site FAM associé à un référentiel.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="countryCode">Code pays de l'exploitation</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="repositoryId">Identifiant du dépot</param>
        /// <param name="siteNumbers">Liste des numéros site</param>
        /// <param name="isToCreate">Est à true si la méthode execute les appels de création</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié tiers/n° de site avec l'id du site FAM associé</returns>
        private static BusinessResult<Dictionary<string, Guid>> ImportThirdFarmsWithRepository(int domainId, string countryCode, Guid farmId, Guid repositoryId, List<string> siteNumbers, bool isToCreate)
        {
            // Maps each site number to a farm third, using the same lookup order as the AI centre
            // import but with AiSite and SiteNumber. Creation happens only when isToCreate is
            // true.
            BusinessResult<Dictionary<string, Guid>> brEntities = new BusinessResult<Dictionary<string, Guid>>();
            brEntities.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                List<Third> newThirds = new List<Third>();

                List<RepositoryThird> allRepositoryThirds = null;
                List<Third> allThirds = null;

                // The repository thirds and all farm thirds are each loaded once, and allThirds
                // also receives new thirds so that repeats resolve to them.
                BusinessResult<List<RepositoryThird>> brRepositoryThirds = LoadRepositoryThirds(repositoryId);
                brEntities.Merge(brRepositoryThirds);
                if (brEntities.IsSuccess)
                {
                    allRepositoryThirds = brRepositoryThirds.Value;

                    BusinessResult<List<Third>> brThirds = LoadThirds(domainId, farmId, ThirdPart.All);
                    brEntities.Merge(brThirds);
                    if (brEntities.IsSuccess)
                    {
                        allThirds = brThirds.Value;
                    }
                }

                if (brEntities.IsSuccess)
                {
                    foreach (string siteNumber in siteNumbers)
                    {
                        //On recupère le tiers correspondant dans le dépot
                        RepositoryThird repositoryThird = allRepositoryThirds.FirstOrDefault(item => item.ThirdFunctions.Contains(ThirdFunction.AiSite) && POStringHelper.AreEqual(item.SiteNumber, siteNumber));
                        if (repositoryThird != null)
                        {
                            // On vérifie que l'ont a bien repris ce tiers depuis le dépot
                            Third third = allThirds.FirstOrDefault(item => item.RepositoryConceptLinks.Links.Exists(elt => elt.Key == repositoryThird.Key));
                            if (third == null)
                            {
                                // On vérifie que l'ont a pas déjà ce tiers en rajoutant en sortie de clé sur le dépot
                                third = allThirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, repositoryThird.Name));
                                if (third == null)
                                {
                                    // Without isToCreate, a repository site with no farm copy and
                                    // no name match is left unmapped.
                                    if (isToCreate)
                                    {
                                        // On reprend le tiers du dépot car il n'est pas actuellement présent dans l'exploitation
                                        third = CreateFromRepositoryThird(repositoryThird);
                                        newThirds.Add(third);
                                        allThirds.Add(third);

                                        brEntities.Value.Add(siteNumber, third.Id);
                                    }
                                }
                            }
                            else
                            {
                                // Le tiers est présent dans l'exploitation au travers du réferentiel
                                brEntities.Value.Add(siteNumber, third.Id);
                            }
                        }
                        else
                        {
                            // No repository third has this number, so farm thirds holding AiSite
                            // with the same SiteNumber are searched.
                            Third third = allThirds.FirstOrDefault(item => item.ThirdFunctions.Contains(ThirdFunction.AiSite) && POStringHelper.AreEqual(item.SiteNumber, siteNumber));
                            if (third == null)
                            {
                                // Here isToCreate also gates the name lookup, so without it a
                                // third named after the number is not searched for.
                                if (isToCreate)
                                {
                                    third = allThirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, siteNumber));
                                    if (third == null)
                                    {
                                        // The country comes from the first two characters, with FR
                                        // replaced by the farm's countryCode. Site numbers must be
                                        // at least two characters long.
                                        CountryCode thirdCountryCode = POCountryHelper.GetCountryCode(siteNumber.Substring(0, 2));

                                        third = new Third()
                                        {
                                            Id = Guid.NewGuid(),
                                            Name = siteNumber,
                                            ThirdType = ThirdType.Site,
                                            SiteNumber = siteNumber,
                                            Visible = true,
                                            RepositoryConceptLinks = new RepositoryConceptLinks(),
                                            Address = new PostalAddress()
                                            {
                                                Id = Guid.NewGuid(),
                                                // Si on a un numero de site dont le code pays est FR, on prend le code pays de l'exploitation
                                                CountryCodeISO = thirdCountryCode == Lanlavik.Resources.CountryCode.FR ? countryCode : siteNumber.Substring(0, 2)
                                            }
                                        };
                                        third.ThirdFunctions.Add(ThirdFunction.AiSite);
                                        newThirds.Add(third);
                                        allThirds.Add(third);

                                        brEntities.Value.Add(siteNumber, third.Id);
                                    }
                                }
                            }
                            else if (!third.RepositoryConceptLinks.Links.Any(item => GuidHelper.IsEqual(item.RepositoryId, repositoryId) && item.Key.HasValue))
                            {
                                // As for AI centres, a farm site third keyed to this repository is
                                // not mapped.
                                brEntities.Value.Add(siteNumber, third.Id);
                            }
                        }
                    }
                }

                if (brEntities.IsSuccess && !newThirds.IsNullOrEmpty())
                {
                    // New thirds are inserted in one call, and only after every lookup succeeded.
                    BusinessResult br = AddThirds(domainId, farmId, newThirds);
                    brEntities.Merge(br);
                }

                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }

        /// <summary>
        /// Import les tiers de type site FAM dans le cas ou l'exploitation n'a pas de référentiel.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="countryCode">Code pays de l'exploitation</param>
        /// <param name="farmId">Identifiant de l'exploitation</param> 
        /// <param name="siteNumbers">Liste des numéros site</param>
        /// <param name="isToCreate">Est à true si la méthode exécute les appels de création</param>
        /// <returns>BusinessResult contenant un dictionnaire en Value lié tiers/n° de site avec l'id du site FAM associé</returns>
        private static BusinessResult<Dictionary<string, Guid>> ImportThirdFarmsWithoutRepository(int domainId, string countryCode, Guid farmId, List<string> siteNumbers, bool isToCreate)
        {
            // Maps each site number to a farm third that holds AiSite with that number. With
            // isToCreate it falls back to a third named after the number, or to a new one.
            BusinessResult<Dictionary<string, Guid>> brEntities = new BusinessResult<Dictionary<string, Guid>>();
            brEntities.Value = new Dictionary<string, Guid>();

            using (PODataAccessSession session = new PODataAccessSession(brEntities))
            {
                List<Third> newThirds = new List<Third>();
                List<Third> allThirds = null;

                // All farm thirds are loaded once with every part, and new thirds are appended so
                // that repeats in siteNumbers resolve to them.
                BusinessResult<List<Third>> brThirds = LoadThirds(domainId, farmId, ThirdPart.All);
                brEntities.Merge(brThirds);
                if (brEntities.IsSuccess)
                {
                    allThirds = brThirds.Value;
                    foreach (string siteNumber in siteNumbers)
                    {
                        // On vérifie que l'ont a pas déjà ce tiers en tant que site FAM
                        Third third = allThirds.FirstOrDefault(item => item.ThirdFunctions.Contains(ThirdFunction.AiSite) && POStringHelper.AreEqual(item.SiteNumber, siteNumber));
                        // No farm AiSite third has this number. Without isToCreate the number
                        // stays unmapped.
                        if (third == null)
                        {
                            if (isToCreate)
                            {
                                third = allThirds.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, siteNumber));
                                if (third == null)
                                {
                                    // The country comes from the number's first two characters,
                                    // with FR replaced by the farm's countryCode, as in the other
                                    // imports.
                                    CountryCode thirdCountryCode = POCountryHelper.GetCountryCode(siteNumber.Substring(0, 2));

                                    third = new Third()
                                    {
                                        Id = Guid.NewGuid(),
                                        Name = siteNumber,
                                        ThirdType = ThirdType.Site,
                                        SiteNumber = siteNumber,
                                        Visible = true,
                                        RepositoryConceptLinks = new RepositoryConceptLinks(),
                                        Address = new PostalAddress()
                                        {
                                            Id = Guid.NewGuid(),
                                            // Si on a un numero de site dont le code pays est FR, on prend le code pays de l'exploitation
                                            CountryCodeISO = thirdCountryCode == Lanlavik.Resources.CountryCode.FR ? countryCode : siteNumber.Substring(0, 2)
                                        }
                                    };
                                    third.ThirdFunctions.Add(ThirdFunction.AiSite);
                                    newThirds.Add(third);
                                    allThirds.Add(third);

                                    brEntities.Value.Add(siteNumber, third.Id);
                                }
                            }
                        }
                        else
                        {
                            // An existing AiSite third with the same number is mapped even when it
                            // is linked to a repository.
                            brEntities.Value.Add(siteNumber, third.Id);
                        }
                    }
                }

                if (brEntities.IsSuccess && !newThirds.IsNullOrEmpty())
                {
                    // New thirds are written together in this method's session, and the session is
                    // completed only if that write succeeded.
                    BusinessResult br = AddThirds(domainId, farmId, newThirds);
                    brEntities.Merge(br);
                }

                if (brEntities.IsSuccess)
                {
                    session.Complete();
                }
            }
            return brEntities;
        }
        #endregion Import
    }
}
