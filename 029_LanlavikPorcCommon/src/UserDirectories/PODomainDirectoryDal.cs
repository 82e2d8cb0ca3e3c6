/*
 * Reads and writes rows of the PO.DomainDirectory table, each holding a domain's Id, Name and
 * ProviderClientId. Each method opens its own PODataAccessSession bound to a BusinessResult and
 * runs its SQL only while that result is still successful. Failures are reported by adding errors
 * to the result instead of throwing. Adding and updating first call ExistDomainId, in a separate
 * session, to check the id before writing. Deleting by name resolves the id through LoadDomain,
 * deletes the domain's users, and then deletes the row. The readers share CreateDomainDescription
 * to turn a reader row into a DomainDescription.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using System.Collections.Generic;

namespace Lanlavik.Porc.Common.UserDirectories
{
    /// <summary>
    /// Couche d'accès aux données pour l'annuaire global .
    /// </summary>
    internal static class PODomainDirectoryDal
    {
        /// <summary>
        /// Ajout d'un domaine dans l'annuaire global
        /// </summary>
        internal static BusinessResult AddDomain(DomainDescription domainInfo)
        {
            BusinessResult result = new BusinessResult();

            // contrôle sur l'id du domaine
            BusinessResult<bool> existResult = ExistDomainId(domainInfo.Id);
            // The existence result is merged before it is tested, so a failure of the lookup query
            // itself stops the insert. existResult.Value is only relied on while the merged result
            // is still successful.
            result.Merge(existResult);
            if (result.IsSuccess && existResult.Value)
            {
                // An id that is already taken makes the result fail, so the insert block below is
                // skipped and the caller receives this error.
                result.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdAlreadyExists, Lanlavik.Data.Internal.ResourceTypes.Metadata, "Startup.Errors.DomainIdAlreadyExists");
            }

            if (result.IsSuccess)
            {
                // The session is given the result, and its own failures can surface there. That is
                // why IsSuccess is tested again inside the block.
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // ajout du nouveau domaine dans l'annuaire des domaines
                    if (result.IsSuccess)
                    {
                        using (var cmd = session.CreateSqlCommand(@"
                            INSERT INTO PO.DomainDirectory(Id, Name, ProviderClientId)
                            VALUES(@id, @name, @clientId) "))
                        {
                            cmd.SetParam("id", domainInfo.Id);
                            cmd.SetParam("name", domainInfo.Name);
                            cmd.SetParam("clientId", domainInfo.ProviderClientId);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // Complete is called only when nothing has failed, so a failed insert leaves
                    // the session uncompleted.
                    if (result.IsSuccess) session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle de l'existance d'un domaine avec l'id spécifié.
        /// </summary>
        internal static BusinessResult<bool> ExistDomainId(int domainId)
        {
            // Value starts at false, so a failed session or a skipped query still reports that no
            // domain matched.
            BusinessResult<bool> result = new BusinessResult<bool> { Value = false };
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 
                        FROM PO.DomainDirectory 
                        WHERE Id = @domainId "))
                    {
                        cmd.SetParam("domainId", domainId);
                        DataAccessResult cmdResult = cmd.ExecuteScalar();
                        // TOP(1) 1 yields the scalar 1 when at least one row matches and no row
                        // otherwise. For example, if id 7 is present the scalar is 1 and Value
                        // becomes true; if it is absent the scalar is null and Value stays false.
                        result.Value = (cmdResult.CommandResult != null) ? true : false;
                    }
                }

                // Complete is called here whether or not the result succeeded, since this method
                // only reads.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Contrôle de l'existance d'un domaine avec le nom spécifié à partir d'un id optionnel.
        /// </summary>
        internal static BusinessResult<bool> ExistDomainName(string domainName, int? domainId)
        {
            // Value starts at false, so any failure before the query runs reads as no clash.
            BusinessResult<bool> result = new BusinessResult<bool> { Value = false };
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    // With a null domainId, any row with the name counts as a match. With a
                    // domainId such as 5, the row whose Id is 5 is excluded, so checking domain 5
                    // against its own current name does not report a clash.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT TOP(1) 1 
                        FROM PO.DomainDirectory
                        WHERE Name = @name 
                            AND (@domainId IS NULL OR Id != @domainId) "))
                    {
                        cmd.SetParam("name", domainName);
                        cmd.SetParam("domainId", domainId);
                        DataAccessResult cmdResult = cmd.ExecuteScalar();
                        result.Value = (cmdResult.CommandResult != null) ? true : false;
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge les informations d'un domaine à partir de son nom.
        /// </summary>
        internal static BusinessResult<DomainDescription> LoadDomain(string domainName)
        {
            BusinessResult<DomainDescription> result = new BusinessResult<DomainDescription>();
            DomainDescription domain = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, Name, ProviderClientId
                        FROM PO.DomainDirectory
                        WHERE Name = @name "))
                    {
                        cmd.SetParam("name", domainName);
                        using (DataAccessReaderResult rdResult = cmd.ExecuteReader())
                        {
                            // Read is tested first. If no row matches, or if the result had
                            // already failed, DomainNameNotFound is added, so an earlier failure
                            // also carries this error. Only the first row read is used.
                            if (rdResult.Read() && result.IsSuccess)
                            {
                                domain = CreateDomainDescription(rdResult);
                            }
                            else
                            {
                                result.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainNameNotFound, Lanlavik.Data.Internal.ResourceTypes.Metadata, "Startup.Errors.DomainNameNotFound");
                            }
                        }
                    }
                }
                session.Complete();
            }

            // Value is forced to null on any failure, including one recorded by the session after
            // a row was already read.
            if (!result.IsSuccess)
                domain = null;

            result.Value = domain;
            return result;
        }

        /// <summary>
        /// Charge les informations d'un domaine à partir de son id.
        /// </summary>
        internal static BusinessResult<DomainDescription> LoadDomain(int domainId)
        {
            BusinessResult<DomainDescription> result = new BusinessResult<DomainDescription>();
            DomainDescription domain = null;
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, Name, ProviderClientId
                        FROM PO.DomainDirectory
                        WHERE Id = @id "))
                    {
                        cmd.SetParam("id", domainId);
                        using (DataAccessReaderResult rdResult = cmd.ExecuteReader())
                        {
                            // As with the name lookup, a missing id or an earlier failure adds
                            // DomainIdNotFound, and only the first row read is mapped.
                            if (rdResult.Read() && result.IsSuccess)
                            {
                                domain = CreateDomainDescription(rdResult);
                            }
                            else
                            {
                                result.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.Internal.ResourceTypes.Metadata, "Startup.Errors.DomainIdNotFound");
                            }
                        }
                    }
                }
                session.Complete();
            }

            // On failure the caller always receives a null Value, never a half-loaded description.
            if (!result.IsSuccess)
                domain = null;

            result.Value = domain;
            return result;
        }

        /// <summary>
        /// Maps the reader's current row by the column names Id, Name and ProviderClientId. The
        /// caller must already have called Read, and the query must select those three columns.
        /// </summary>
        private static DomainDescription CreateDomainDescription(DataAccessReaderResult dataReader)
        {
            DomainDescription domain = new DomainDescription
            {
                Id = dataReader.GetValue<int>("Id"),
                Name = dataReader.GetStringValue("Name"),
                ProviderClientId = dataReader.GetStringValue("ProviderClientId")
            };
            return domain;
        }

        /// <summary>
        /// Charge les informations des domaines.
        /// </summary>
        internal static BusinessResult<List<DomainDescription>> LoadDomains()
        {
            // If the table is empty, this list stays empty and is returned as an empty list rather
            // than null.
            BusinessResult<List<DomainDescription>> result = new BusinessResult<List<DomainDescription>>();
            List<DomainDescription> domains = new List<DomainDescription>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (result.IsSuccess)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                        SELECT Id, Name, ProviderClientId
                        FROM PO.DomainDirectory "))
                    {
                        using (DataAccessReaderResult rdResult = cmd.ExecuteReader())
                        {
                            // Reading stops at the first failure. The list is then set to null
                            // below, so a failed result never carries a partial list.
                            while (rdResult.Read() && result.IsSuccess)
                            {
                                domains.Add(CreateDomainDescription(rdResult));
                            }
                        }
                    }
                }
                session.Complete();
            }

            if (!result.IsSuccess)
                domains = null;

            result.Value = domains;
            return result;
        }

        /// <summary>
        /// Suppression du domaine
        /// </summary>
        internal static BusinessResult DeleteDomain(int domainId)
        {
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // delete les utilisateurs de ce domaine
                result.Merge(POUserDirectoryDal.DeleteUsers(domainId));
                
                // delete le domaine
                if (result.IsSuccess)
                {
                    using (var cmd = session.CreateSqlCommand(@"
                        DELETE FROM PO.DomainDirectory
                        WHERE Id = @id "))
                    {
                        cmd.SetParam("id", domainId);
                        // Deleting an id that has no row affects nothing; the affected-row count
                        // is not checked.
                        cmd.ExecuteNonQuery();
                    }
                }

                // Complete is only reached when both the user deletion and the row deletion left
                // the result successful.
                if (result.IsSuccess) session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Suppression du domaine
        /// </summary>
        internal static BusinessResult DeleteDomain(string domainName)
        {
            // The name is resolved to an id through LoadDomain. An unknown name leaves
            // DomainNameNotFound in the result, and nothing is deleted. The typed result is
            // returned as a plain BusinessResult that still holds the loaded description.
            BusinessResult<DomainDescription> result = LoadDomain(domainName);
            if (result.IsSuccess)
            {
                // The delete's errors are merged into the load result, so the caller sees the
                // failures of both steps in one result.
                result.Merge(DeleteDomain(result.Value.Id));
            }

            return result;
        }

        /// <summary>
        /// Mise à jour d'un domaine dans l'annuaire global.
        /// </summary>
        internal static BusinessResult UpdateDomain(DomainDescription domainInfo)
        {
            BusinessResult result = new BusinessResult();

            // An update requires the id to exist. A missing id adds DomainIdNotFound and skips the
            // UPDATE below.
            BusinessResult<bool> existResult = ExistDomainId(domainInfo.Id);
            result.Merge(existResult);
            if (result.IsSuccess && !existResult.Value)
            {
                result.AddError(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound, Lanlavik.Data.Internal.ResourceTypes.Metadata, "Startup.Errors.DomainIdNotFound");
            }

            if (result.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // maj du domaine dans l'annuaire des domaines
                    if (result.IsSuccess)
                    {
                        // Id is used only to find the row. Only Name and ProviderClientId are
                        // overwritten, with the values taken from domainInfo.
                        using (var cmd = session.CreateSqlCommand(@"
                            UPDATE PO.DomainDirectory
                            SET Name = @name,
                                ProviderClientId = @clientId
                            WHERE Id = @id "))
                        {
                            cmd.SetParam("id", domainInfo.Id);
                            cmd.SetParam("name", domainInfo.Name);
                            cmd.SetParam("clientId", domainInfo.ProviderClientId);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // As in AddDomain, the session is completed only when the update left the
                    // result successful.
                    if (result.IsSuccess) session.Complete();
                }
            }

            return result;
        }
    }
}
