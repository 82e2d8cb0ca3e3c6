/*
 * Stores messaging account settings for each domain as records of the MessagingAccount concept.
 * The public methods convert between MessagingParameter and its storage form through
 * MessagingParameterStorageAdapter. The internal methods handle storage entities only and call
 * ParameterStorageAccessor; MessagingService also uses them. Every method opens a
 * DataAccessInternalSession over its result and calls Complete only when that result reports
 * success. Reading all entries first fetches the ids under the concept and then loads each id one
 * at a time.
 */
namespace Lanlavik.Progiciel.Messaging
{
    using System;
    using System.Collections.Generic;

    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Progiciel.ParameterStorage;

    /// <summary>
    /// Stocks messaging parameters in db
    /// </summary>
    public static class MessagingParameterAccessorHelper
    {
        /// <summary>
        /// Saves the messaging parameters
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParameter">Messaging parameters to be added</param>
        /// <returns>Guid set to Guid.Empty if it fails, otherwise the guid which can be used to retrieve parameters</returns>
        public static BusinessResult<Guid> AddMessagingParameter(int domainId, MessagingParameter messagingParameter)
        {
            // The null check runs before any session is opened, so the caller gets an exception
            // instead of a failed result.
            if (messagingParameter == null)
            {
                throw new System.ArgumentNullException("messagingParameter");
            }

            var returnValue = new BusinessResult<Guid>();

            // The account name is stored as the concept value, and the adapter's properties become
            // the child rows.
            using (var session = new DataAccessInternalSession(returnValue))
            {
                var parameters = MessagingParameterStorageAdapter.MessagingParemeterToMessagingParameterStorage(messagingParameter);

                returnValue = ParameterStorage.ParameterStorageAccessor.Create(ParameterStorageAccessor.MessagingAccountConcept, domainId, parameters.AccountName, parameters.Properties);
                
                // On failure Create sets the Guid to Guid.Empty, and Complete is skipped.
                if (returnValue.IsSuccess)
                {
                    session.Complete();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes the messaging parameters, including properties
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParameterId">Parameters id to be removed</param>
        /// <returns>Success if no error</returns>
        public static BusinessResult DeleteMessagingParameter(int domainId, Guid messagingParameterId)
        {
            // Removes the entry by id only. The concept is not checked, so any parameter id within
            // the domain is accepted.
            var businessResult = new BusinessResult();

            using (var session = new DataAccessInternalSession(businessResult))
            {
                businessResult = ParameterStorage.ParameterStorageAccessor.Delete(domainId, messagingParameterId);

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Gets an instance of an messaging parameter
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParameterId">Messaging parameters id to be retrieved</param>
        /// <returns>Messaging parameters</returns>
        public static BusinessResult<MessagingParameter> GetMessagingParameter(int domainId, Guid messagingParameterId)
        {
            // The result is a MessagingParameter when the entry exists. If the id is unknown or
            // belongs to another concept, the result succeeds and Value is left unassigned.
            BusinessResult<MessagingParameter> result = new BusinessResult<MessagingParameter>();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                BusinessResult<MessagingParametersStorage> entityResult = GetMessagingParametersStorageEntity(domainId, messagingParameterId);
                result.Merge(entityResult);

                // Conversion runs only when the lookup succeeded and found an entity. Either check
                // failing leaves Value unassigned, while the merged status still tells the caller
                // what happened.
                if (entityResult.IsSuccess && entityResult.Value != null)
                {
                    result.Value = MessagingParameterStorageAdapter.MessagingParemeterStorageToMessagingParameter(entityResult.Value);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Gets all instances of messaging parameters.
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <returns>List of MessagingParameter</returns>
        public static BusinessResult<List<MessagingParameter>> GetAllMessagingParameters(int domainId)
        {
            BusinessResult<List<MessagingParameter>> result = new BusinessResult<List<MessagingParameter>>();
            // Value starts as an empty list, so callers never get a null list, even when nothing
            // is stored or the lookup fails.
            result.Value = new List<MessagingParameter>();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                BusinessResult<List<MessagingParametersStorage>> entitiesResult = GetAllMessagingParametersStorageEntities(domainId);
                result.Merge(entitiesResult);

                // Each storage entity is converted in the order of the returned ids. If loading
                // stopped early, only the entries gathered before that point appear.
                if (entitiesResult.IsSuccess && entitiesResult.Value != null)
                {
                    foreach (var current in entitiesResult.Value)
                    {
                        result.Value.Add(MessagingParameterStorageAdapter.MessagingParemeterStorageToMessagingParameter(current));
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the messaging parameters
        /// </summary>
        /// <param name="messagingParameterId">Guid refering to the first entry in database</param>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParameter">Messaging parameters to be added</param>
        /// <returns>Success if no error</returns>
        public static BusinessResult SetMessagingParameters(int domainId, Guid messagingParameterId, MessagingParameter messagingParameter)
        {
            BusinessResult result = new BusinessResult();

            using (DataAccessInternalSession session = new DataAccessInternalSession(result))
            {
                // The given guid must refer to an existing entry, because the update is addressed
                // by that id.
                var parameters = MessagingParameterStorageAdapter.MessagingParemeterToMessagingParameterStorage(messagingParameter);
                result = SetMessagingParametersStorage(domainId, messagingParameterId, parameters);

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Loads one entry by id and rebuilds it as MessagingParametersStorage. The entity is
        /// created only when GetParameters found a row whose code equals the MessagingAccount
        /// concept; otherwise Value is null.
        /// </summary>
        internal static BusinessResult<MessagingParametersStorage> GetMessagingParametersStorageEntity(int domainId, Guid messagingParametersId)
        {
            MessagingParametersStorage entity = null;

            BusinessResult businessResult = new BusinessResult();

            using (DataAccessInternalSession session = new DataAccessInternalSession(businessResult))
            {
                var parameters = ParameterStorageAccessor.GetParameters(ParameterStorageAccessor.MessagingAccountConcept, domainId, messagingParametersId);
                businessResult.Merge(parameters);

                // A successful read with no matching concept row still succeeds but produces no
                // entity.
                if (parameters.IsSuccess)
                {
                    if (parameters.Value != null)
                    {
                        entity = new MessagingParametersStorage();
                        // The id comes from the request, because the rows read back do not carry
                        // it.
                        entity.MessagingParametersId = messagingParametersId;
                        entity.AccountName = parameters.Value.ConceptValue;
                        // Every key/value pair other than the concept row is copied into the
                        // entity's properties.
                        foreach (var prop in parameters.Value.Properties)
                        {
                            entity.Properties.Add(prop.Key, prop.Value);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // A typed result is built after the session is disposed, so the value is attached only
            // once the session has finished.
            BusinessResult<MessagingParametersStorage> entityResult = new BusinessResult<MessagingParametersStorage>();
            entityResult.Merge(businessResult);
            entityResult.Value = entity;

            return entityResult;
        }

        /// <summary>
        /// Gets all instances of messaging parameters entities.
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <returns>List of messaging parameters</returns>
        internal static BusinessResult<List<MessagingParametersStorage>> GetAllMessagingParametersStorageEntities(int domainId)
        {
            // Returns the entities for every id stored under the concept in the domain, in the
            // order the ids were read.
            List<MessagingParametersStorage> result = new List<MessagingParametersStorage>();

            BusinessResult businessResult = new BusinessResult();

            using (DataAccessInternalSession session = new DataAccessInternalSession(businessResult))
            {
                var parametersId = ParameterStorageAccessor.GetParametersId(domainId, ParameterStorageAccessor.MessagingAccountConcept);
                businessResult.Merge(parametersId);

                if (parametersId.IsSuccess)
                {
                    // If no ids came back, the loop is skipped and the method succeeds with an
                    // empty list.
                    if (!parametersId.Value.IsNullOrEmpty())
                    {
                        foreach (var current in parametersId.Value)
                        {
                            var entityRes = GetMessagingParametersStorageEntity(domainId, current);
                            businessResult.Merge(entityRes);

                            // The loop stops at the first failed load. Entities loaded before it
                            // are still returned, alongside a failed result that blocks Complete.
                            if (!entityRes.IsSuccess)
                            {
                                break;
                            }

                            // An id whose entry has no concept row ends the loop, but the result
                            // stays successful. For ids A, B and C where B has no row, only A is
                            // returned.
                            if (entityRes.Value == null)
                            {
                                break;
                            }

                            result.Add(entityRes.Value);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // The partial or full list is returned together with the merged status, even on
            // failure.
            BusinessResult<List<MessagingParametersStorage>> sessionResult = new BusinessResult<List<MessagingParametersStorage>>();
            sessionResult.Value = result;
            sessionResult.Merge(businessResult);

            return sessionResult;
        }

        /// <summary>
        /// Sets messaging parameters in DB
        /// </summary>
        /// <param name="domainId">Current domain id</param>
        /// <param name="messagingParametersId">parameters id to be updated</param>
        /// <param name="messagingParameters">Values to save</param>
        /// <returns>Success if no error</returns>
        internal static BusinessResult SetMessagingParametersStorage(int domainId, Guid messagingParametersId, MessagingParametersStorage messagingParameters)
        {
            // The throw happens before the session opens, which leaves the session's result
            // untouched.
            if (messagingParameters == null)
            {
                throw new System.ArgumentNullException("messagingParameters");
            }

            BusinessResult businessResult = new BusinessResult();

            using (DataAccessInternalSession session = new DataAccessInternalSession(businessResult))
            {
                // The account name becomes the concept value sent as scalar parameters. The
                // properties become the table rows that UpdateParameters sends.
                var parameters = new ParameterStorage.Parameters();
                parameters.ConceptProperty = ParameterStorageAccessor.MessagingAccountConcept;
                parameters.ConceptValue = messagingParameters.AccountName;
                foreach (var current in messagingParameters.Properties)
                {
                    parameters.Properties.Add(current.Key, current.Value);
                }

                // Only the update result is merged, so any failure from the procedure call blocks
                // Complete.
                businessResult.Merge(ParameterStorageAccessor.UpdateParameters(domainId, messagingParametersId, parameters));

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
         }
    }
}
