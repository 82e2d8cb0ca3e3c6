/*
 * Stores and loads saved views, each with a name, a form id and version, and per-view data kept as
 * XML. The data is spread over the SQL tables PO.[View], PO.ViewData, PO.ViewLink and
 * PO.ViewLastUsed. Every ViewDal operation runs inside a PODataAccessSession tied to a
 * BusinessResult, and the write operations call Complete only while that result is still
 * successful. ViewService passes in the domain from ServiceContext.Current and turns failed saves
 * and deletes into a FaultException. The delete-by-user and delete-by-farm-group paths first
 * collect matching view ids, then reuse the list overload of DeleteViews, merging its result into
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.FormatStates;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Data access for views; every method reports errors through the BusinessResult it returns
    /// rather than by throwing.
    /// </summary>
    internal static class ViewDal
    {
        /// <summary>
        /// Returns the views matching any of the requested kinds, each flagged with whether it is
        /// the last-used view for this domain and user. An empty viewKinds list leaves the WHERE
        /// clause as "0 = 1" alone, so no rows come back and Value is an empty list.
        /// </summary>
        public static BusinessResult<List<View>> LoadViews( int specificationId, int domainId, Guid userId,
                                                            Guid? farmGroupId, List<ViewKind> viewKinds)
        {
            var result = new BusinessResult<List<View>>();
            result.Value = new List<View>();

            using (var session = new PODataAccessSession(result))
            {
                // The INNER JOIN on ViewData drops any view without a data row. The LEFT JOINs let
                // LastUsed fall to 0 and leave FactoryViewId and Replace null when no matching row
                // exists. The clause starts with "0 = 1" so each kind below can simply append an "
                // OR ..." predicate.
                using (var command = session.CreateSqlCommand(@"
                    SELECT v.Id, v.FormId, v.FormVersion, v.Name, v.DomainId, v.FarmGroupId, v.UserProjectId, v.PrinterOrientation
                        , d.Data
                        , CASE WHEN u.ViewId IS NULL THEN 0 ELSE 1 END as LastUsed
                        , l.FactoryViewId, l.Replace
                    FROM PO.[View] v
                        INNER JOIN PO.ViewData d ON d.ViewId = v.Id
                        LEFT OUTER JOIN PO.ViewLastUsed u ON u.ViewId = v.Id AND u.DomainId = @domainId AND u.UserProjectId = @userProjectId
                        LEFT OUTER JOIN PO.ViewLink l ON l.ViewId = v.Id 
                    WHERE 0 = 1 "))
                {
                    // Both parameters are set whatever the kinds are, because the ViewLastUsed
                    // join always uses them. For kinds {Common, User} the clause becomes "0 = 1 OR
                    // (common predicate) OR (user predicate)".
                    command.SetParam("domainId", domainId);
                    command.SetParam("userProjectId", userId);

                    if (viewKinds.Contains(ViewKind.Specification))
                    {
                        command.CommandText += " OR v.SpecificationId = @specificationId ";
                        command.SetParam("specificationId", specificationId);
                    }

                    if (viewKinds.Contains(ViewKind.Common))
                    {
                        command.CommandText += " OR (v.DomainId = @domainId AND v.FarmGroupId IS NULL AND v.UserProjectId IS NULL)";
                    }

                    // A FarmGroup request without a farmGroupId adds no predicate, so no
                    // farm-group views are returned rather than an error being raised.
                    if (viewKinds.Contains(ViewKind.FarmGroup) && farmGroupId.HasValue)
                    {
                        command.CommandText += " OR (v.DomainId = @domainId AND v.FarmGroupId = @farmGroupId)";
                        command.SetParam("farmGroupId", farmGroupId.Value);
                    }

                    if (viewKinds.Contains(ViewKind.User))
                    {
                        command.CommandText += " OR (v.DomainId = @domainId AND v.UserProjectId = @userProjectId)";
                    }

                    using (var dataReader = command.ExecuteReader())
                    {
                        // Rows are read only while the shared result is successful; otherwise
                        // Value stays an empty list.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                var view = CreateView(dataReader);
                                result.Value.Add(view);
                            }
                        }
                    }
                }

                // Complete is called here whatever the result, unlike the write methods below.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Creates or updates the view row, then replaces its data row and its factory-view link.
        /// All three steps share one session, which is completed only if every step succeeded.
        /// </summary>
        public static BusinessResult SaveView(int domainId, Guid? userProjectId, Guid? farmGroupId, View view)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                #region Insert VIEW

                // The UPDATE branch leaves FormId and FormVersion untouched, so they are written
                // only when the view is first inserted.
                using (var command = session.CreateSqlCommand(@" 
                        IF Exists(SELECT 1 FROM PO.[View] WHERE Id = @viewId)
                        BEGIN
                            UPDATE PO.[View]
                                SET   DomainId = @domainId
                                    , FarmGroupId = @farmGroupId
                                    , UserProjectId = @userProjectId
                                    , Name = @name
                                    , PrinterOrientation = @printerOrientation
                            WHERE Id = @viewId
                        END
                        ELSE
                        BEGIN
                            INSERT INTO PO.[View](Id, DomainId, FarmGroupId, UserProjectId, FormId, FormVersion, Name, PrinterOrientation)
                            VALUES(@viewId, @domainId, @farmGroupId, @userProjectId, @formId, @formVersion, @name, @printerOrientation)
                        END"))
                {
                    command.SetParam("viewId", view.Id);
                    command.SetParam("formId", view.FormId);
                    // FormVersion is stored as text; SaveViewLastUsed compares it in the same
                    // ToString form, and CreateView parses it back.
                    command.SetParam("formVersion", view.FormVersion.ToString());
                    command.SetParam("name", view.Name);

                    command.SetParam("domainId", domainId);
                    // The view's Kind decides which owner column is filled. A FarmGroup view
                    // stores only farmGroupId, a User view stores only userProjectId, and other
                    // kinds store null in both. CreateView relies on this when it rebuilds Kind.
                    command.SetParam("farmGroupId", view.Kind == ViewKind.FarmGroup ? farmGroupId : null);
                    command.SetParam("userProjectId", view.Kind == ViewKind.User ? userProjectId : null);

                    command.SetParam("printerOrientation", view.PrinterOrientation.GetDataValue());

                    command.ExecuteNonQuery();
                }

                #endregion

                #region Insert VIEWDATA

                // Delete-then-insert keeps at most one data row per view. When view.Data is null,
                // the existing data row is left as it is.
                if (result.IsSuccess && view.Data != null)
                {
                    using (var command = session.CreateSqlCommand(@" 
                        DELETE 
                        FROM PO.ViewData
                        WHERE ViewId = @viewId

                        INSERT INTO PO.ViewData(ViewId, Data)
                        VALUES (@viewId, @data)"))
                    {
                        command.SetParam("viewId", view.Id);
                        command.SetParam("data", SerializeViewDataToXML(view.Data));

                        command.ExecuteNonQuery();
                    }
                }

                #endregion

                #region Insert VIEW Link

                // This step is also gated on view.Data, so the link is not touched when Data is
                // null. Otherwise any old link is removed, and a new one is inserted only when
                // FactoryViewId has a value, so a null FactoryViewId clears the link.
                if (result.IsSuccess && view.Data != null)
                {
                    using (var command = session.CreateSqlCommand(@" 
                        DELETE 
                        FROM PO.ViewLink
                        WHERE ViewId = @viewId

                        IF (@factoryViewId IS NOT NULL)
                        BEGIN
                            INSERT INTO PO.ViewLink(ViewId, FactoryViewId, Replace)
                            VALUES (@viewId, @factoryViewId, @replace)
                        END"))
                    {
                        command.SetParam("viewId", view.Id);
                        command.SetParam("factoryViewId", view.FactoryViewId);
                        command.SetParam("replace", view.ReplaceFactoryView);

                        command.ExecuteNonQuery();
                    }
                }

               #endregion

                // Completing only on success keeps a failure in any step from completing the
                // partial writes.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps a single last-used row per domain, user, form id and form version. It first
        /// deletes the user's rows for any view of the same form and version, then inserts the
        /// chosen view.
        /// </summary>
        public static BusinessResult SaveViewLastUsed(int domainId, Guid userId, string formId, Version formVersion, Guid viewId)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var command = session.CreateSqlCommand(@" 
                        DELETE u 
                        FROM PO.ViewLastUsed u
                            INNER JOIN PO.[View] v ON v.Id = u.ViewId
                        WHERE u.DomainId = @domainId 
                            AND u.UserProjectId = @userProjectId 
                            AND v.FormId = @formId 
                            AND v.FormVersion = @formVersion

                        INSERT INTO PO.ViewLastUsed(DomainId, UserProjectId, ViewId)
                        VALUES(@domainId, @userProjectId, @viewId)"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userProjectId", userId);
                    command.SetParam("formId", formId);
                    command.SetParam("formVersion", formVersion.ToString());
                    command.SetParam("viewId", viewId);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the given views and their dependent rows in one batch. Child tables go first and
        /// PO.[View] last, so no data, link or last-used row is left pointing at a removed view. An
        /// empty list matches nothing and deletes nothing.
        /// </summary>
        public static BusinessResult DeleteViews(List<Guid> ids)
        {
            var result = new BusinessResult();

            using (var session = new PODataAccessSession(result))
            {
                using (var command = session.CreateSqlCommand(@" 
                        DELETE v
                        FROM PO.ViewData v
                            INNER JOIN @tableIds t ON v.ViewId = t.Value

                        DELETE v
                        FROM PO.ViewLink v
                            INNER JOIN @tableIds t ON v.ViewId = t.Value

                        DELETE v
                        FROM PO.ViewLastUsed v
                            INNER JOIN @tableIds t ON v.ViewId = t.Value

                        DELETE v
                        FROM PO.[View] v
                            INNER JOIN @tableIds t ON v.Id = t.Value"))
                {
                    // The ids travel as a single table-valued parameter that every DELETE joins
                    // on, instead of one statement per id.
                    var param = new DataAccessTableParameterGuid("tableIds");
                    foreach (var id in ids)
                        param.AddLine(id);
                    command.Parameters.Add(param.CreateSqlParameter());
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes every user view owned by userId in the domain. Views of other kinds are not
        /// selected because the query filters on UserProjectId.
        /// </summary>
        public static BusinessResult DeleteViews(int domainId, Guid userId)
        {
            var result = new BusinessResult();
            var ids = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                using (var command = session.CreateSqlCommand(@"
                    SELECT v.Id
                    FROM PO.[View] v
                    WHERE DomainId = @domainId 
                        AND UserProjectId = @userId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                ids.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // The list overload opens its own session while this one is still open, and its
                // result is merged here. Calling it is skipped when nothing matched.
                if (result.IsSuccess && !ids.IsNullOrEmpty())
                {
                    result.Merge(DeleteViews(ids));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #region Private

        /// <summary>
        /// Builds a View from one row of the LoadViews query; it expects the column aliases
        /// LastUsed, Data, FactoryViewId and Replace from that query.
        /// </summary>
        static View CreateView(DataAccessReaderResult dataReader)
        {
            var view = new View();

            view.Id = dataReader.GetGuidValue("Id");
            view.Name = dataReader.GetStringValue("Name");
            view.FormId = dataReader.GetStringValue("FormId");

            Version version;

            // When the stored version text does not parse, FormVersion keeps whatever default View
            // gives it.
            if (VersionUtils.TryParse(dataReader.GetStringValue("FormVersion"), out version))
                view.FormVersion = version;

            view.IsLastUsed = dataReader.GetValue<int>("LastUsed") == 0 ? false : true;

            // A null or empty Data column leaves view.Data unset instead of feeding an empty
            // string to the deserializer.
            var rawData = dataReader.GetStringValue("Data");
            if (!string.IsNullOrEmpty(rawData))
            {
                view.Data = DeserializeXmlViewData(rawData);
            }

            // Kind is recovered from which owner columns are filled, checked in order FarmGroupId,
            // UserProjectId, DomainId. For example, a row with DomainId 5 and both Guid columns
            // null becomes Common, and a row with all three null becomes Specification.
            if (dataReader.GetNullableValue<Guid>("FarmGroupId").HasValue)
                view.Kind = ViewKind.FarmGroup;
            else if (dataReader.GetNullableValue<Guid>("UserProjectId").HasValue)
                view.Kind = ViewKind.User;
            else if (dataReader.GetNullableValue<int>("DomainId").HasValue)
                view.Kind = ViewKind.Common;
            else
                view.Kind = ViewKind.Specification;

            view.FactoryViewId = dataReader.GetNullableValue<Guid>("FactoryViewId");
            // With no link row, Replace is null and defaults to false.
            view.ReplaceFactoryView = dataReader.GetValue<bool>("Replace", false);

            view.PrinterOrientation = dataReader.GetStringValue("PrinterOrientation").GetValueOfEnum<ReportSetting>();

            return view;
        }

        /// <summary>
        /// The known-types list here must match the one in DeserializeXmlViewData, or stored
        /// format-state subtypes could not be read back.
        /// </summary>
        static String SerializeViewDataToXML(ViewData viewData)
        {
            var serializer = new DataContractSerializer(typeof(ViewData), new[] { typeof(FormatStateElementBase), typeof(FilterLogCommandFormatState), typeof(MainFormatState), typeof(ViewData) });

            var sb = new StringBuilder();

            // An XmlWriter over a StringBuilder writes UTF-16 text, which is why the reader below
            // encodes the string with Encoding.Unicode.
            using (var xmlWriter = XmlWriter.Create(sb))
            {
                serializer.WriteObject(xmlWriter, viewData);
                xmlWriter.Flush();
            }

            return sb.ToString();
        }

        /// <summary>
        /// Turns the XML string from the Data column back into ViewData, using the same serializer
        /// setup as SerializeViewDataToXML.
        /// </summary>
        static ViewData DeserializeXmlViewData(string rawData)
        {
            var serializer = new DataContractSerializer(typeof(ViewData), new[] { typeof(FormatStateElementBase), typeof(FilterLogCommandFormatState), typeof(MainFormatState), typeof(ViewData) });

            using (var memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(rawData)))
            {
                return (ViewData)serializer.ReadObject(memoryStream);
            }
        }

        /// <summary>
        /// Deletes all views in the domain that belong to any of the given farm groups. Each table
        /// row pairs domainId with one farm-group id, so views of the same farm group in other
        /// domains are not matched.
        /// </summary>
        internal static BusinessResult DeleteViewsFromFarmGroups(int domainId, List<Guid> farmGroupIds)
        {
            var result = new BusinessResult();
            var ids = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                using (var command = session.CreateSqlCommand(@"
                    SELECT v.Id
                    FROM PO.[View] v
                        INNER JOIN @tableIds t ON v.DomainId = t.DomainId ANd v.FarmGroupId = t.Value"))
                {
                    var param = new Lanlavik.Progiciel.Data.SqlClient.DataAccessTableParameterDomainGuid("tableIds");
                    foreach (var id in farmGroupIds)
                    {
                        param.AddLine(domainId, id);
                    }
                    command.Parameters.Add(param.CreateSqlParameter());

                    using (var dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                ids.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                // Same pattern as the per-user overload: ids are collected first, and the shared
                // list overload does the deletion only when some matched.
                if (result.IsSuccess && !ids.IsNullOrEmpty())
                {
                    result.Merge(DeleteViews(ids));
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// Service layer over ViewDal; the domain always comes from ServiceContext.Current instead of
    /// from the caller.
    /// </summary>
    public class ViewService : ServiceBase, IViewService
    {
        #region Public Methods

        public BusinessResult<List<View>> LoadViews(int specificationId, Guid userId, Guid? farmGroupId, List<ViewKind> viewKinds)
        {
            return ViewDal.LoadViews(specificationId, ServiceContext.Current.DomainId, userId, farmGroupId, viewKinds);
        }

        /// <summary>
        /// A failed save surfaces as a FaultException with a fixed message; the details in the
        /// BusinessResult are not passed on.
        /// </summary>
        public void SaveView(Guid? userId, Guid? farmGroupId, View view)
        {
            var result = ViewDal.SaveView(ServiceContext.Current.DomainId, userId, farmGroupId, view);
            if (!result.IsSuccess)
                throw new FaultException("The view could not be saved.");
        }

        public void SaveViewLastUsed(Guid userId, string formId, Version formVersion, Guid viewId)
        {
            // Unlike SaveView and DeleteView, the returned result is not inspected, so this call
            // throws nothing when the write fails.
            ViewDal.SaveViewLastUsed(ServiceContext.Current.DomainId, userId, formId, formVersion, viewId);
        }

        public void DeleteView(Guid viewId)
        {
            // The single id is wrapped in a list so it can reuse the batch delete, which also
            // removes the view's data, link and last-used rows.
            var result = ViewDal.DeleteViews(new List<Guid>() { viewId });
            if (!result.IsSuccess)
                throw new FaultException("The view could not be deleted.");
        }

        #endregion
    }
}
