/*
 * Reads and writes rows of a SQL Server table of UI control mappings. Each row holds an
 * application and version, a kind, a type, pipe-separated property names and values, and the ids
 * of a parent row and a form row. Every public method opens its own SqlConnection from the
 * configured string, runs one query, stored procedure or statement, and closes it, with no
 * transaction across calls. Read methods turn rows into ControlInformation objects through
 * CreateControlInformationFromDataAccessReader, and list reads pass them through
 * BuildControlsDependencies, which keeps leaf rows and links them to their parent and form
 * objects. CreateNewApplicationVersion combines these reads with AddControl and UpdateControl to
 * copy one version's controls under a new version string.
 */
namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;

    /// <summary>
    /// The Mapping Repository accessor for BDD connection.
    /// </summary>
    public static class MappingRepositoryAccessor
    {
        /// <summary>
        /// The FormProperty Name.
        /// </summary>
        private const string FORM_PROPERTY_NAME = "ClrClassName";

        /// <summary>
        /// Gets the Connection string.
        /// </summary>
        private static string ConnectionString
        {
            get
            {
                // The setting is read again on each access, so every new connection uses the value
                // current at that moment.
                return BenderIdentifierParameters.Default.VisualTreeAnalyzer.MappingRepository_ConnectionString;
            }
        }

        /// <summary>
        /// Get corresponding UI Form by its name.
        /// </summary>
        /// <param name="application">The application Name.</param>
        /// <param name="applicationVersion">The application Version.</param>
        /// <param name="className">The name of UI form.</param>
        /// <returns>The corresponding UI form.</returns>
        public static ControlInformation GetUIForm(string application, string applicationVersion, string className)
        {
            // Stays null when no row matches, which CreateNewApplicationVersion takes as the
            // signal to insert the form.
            ControlInformation control = null;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();

                using (SqlCommand command = connection.CreateCommand())
                {
                    // The text has no placeholders, so Format returns it unchanged; all filtering
                    // is done through the parameters below.
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        @"SELECT * FROM [Control] WHERE Application=@Application AND ApplicationVersion=@ApplicationVersion AND PropertyName=@PropertyName AND PropertyValue=@PropertyValue AND Kind=@Kind",
                        FORM_PROPERTY_NAME);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", application));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ApplicationVersion", applicationVersion));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Kind", ControlKind.WPF.ToString()));
                    // The PropertyName and PropertyValue columns are compared as whole strings, so
                    // a row matches only when its stored names are exactly "ClrClassName" and its
                    // values exactly className, not when they are one pair among several
                    // pipe-separated ones.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@PropertyName", FORM_PROPERTY_NAME));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@PropertyValue", className));

                    // Every matching row is materialized but only the first is kept; with no ORDER
                    // BY, which duplicate comes first is up to the server.
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        List<ControlInformation> controls = new List<ControlInformation>();
                        while (dataReader.Read())
                        {
                            // This method assigns no ParentControl or FormControl links, unlike
                            // the list reads that run BuildControlsDependencies.
                            controls.Add(CreateControlInformationFromDataAccessReader(dataReader));
                        }

                        if (controls.Count() != 0)
                        {
                            control = controls.First();
                        }
                    }
                }
            }

            return control;
        }

        /// <summary>
        /// Get the list of all ControlInformation.
        /// </summary>
        /// <param name="application">The Application.</param>
        /// <param name="applicationVersion">The application version.</param>
        /// <param name="uiFormType">The UI Form name (not mandatory).</param>
        /// <param name="propertyName">The property Name.</param>
        /// <param name="propertyValue">The property Value.</param>
        /// <returns>The list of all ControlInformation.</returns>
        public static IEnumerable<ControlInformation> GetControlsHierarchy(string application, string applicationVersion, string uiFormType, string propertyName, string propertyValue)
        {
            // Stays null when the procedure returns no rows, so callers must test for null rather
            // than for an empty sequence.
            IEnumerable<ControlInformation> result = null;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand("GetControlHierarchyByName", connection))
                {
                    // These stay null when uiFormType is null or empty, and the two form
                    // parameters are then sent as DBNull.
                    object propertyFormName = null;
                    object propertyFormValue = null;
                    if (!string.IsNullOrEmpty(uiFormType))
                    {
                        propertyFormName = FORM_PROPERTY_NAME;
                        propertyFormValue = uiFormType;
                    }

                    // AddWithValue infers each SQL type from the .NET value, unlike the
                    // SqlParameterHelper calls used by the other methods.
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@Application", application);
                    command.Parameters.AddWithValue("@ApplicationVersion", applicationVersion);
                    command.Parameters.AddWithValue("@PropertyName", propertyName);
                    command.Parameters.AddWithValue("@PropertyValue", propertyValue);
                    command.Parameters.AddWithValue("@Kind", ControlKind.WPF.ToString());
                    command.Parameters.AddWithValue("@FormPropertyName", propertyFormName ?? DBNull.Value);
                    command.Parameters.AddWithValue("@FormPropertyValue", propertyFormValue ?? DBNull.Value);
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        List<ControlInformation> controls = new List<ControlInformation>();
                        while (dataReader.Read())
                        {
                            controls.Add(CreateControlInformationFromDataAccessReader(dataReader));
                        }

                        if (controls.Count() != 0)
                        {
                            // Only leaf controls are returned, each linked to its parent and form
                            // found among the same result rows.
                            result = BuildControlsDependencies(controls);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuild controls dependencies.
        /// </summary>
        /// <param name="rawControlsList">The controls list.</param>
        /// <returns>The dependencies rebuild.</returns>
        private static IEnumerable<ControlInformation> BuildControlsDependencies(IEnumerable<ControlInformation> rawControlsList)
        {
            // Keeps only controls that no control in the list names as parent or form (the
            // leaves), and links each leaf's ParentControl and FormControl to the list entry whose
            // Id equals its DBParentId or DBFormId, or to null. Example: A(Id 1), B(Id 2, parent
            // 1, form 1), C(Id 3, parent 2, form 1) yields only C, with ParentControl B and
            // FormControl A; B gets no links here. Cost grows with the square of the list size,
            // and empty input gives an empty list.
            List<ControlInformation> controlsDependencies = new List<ControlInformation>();
            foreach (ControlInformation control in rawControlsList)
            {
                // The test also sees the control itself, so a row whose DBParentId or DBFormId
                // equals its own Id is never treated as a leaf.
                if (rawControlsList.Where(c => c.DBParentId == control.Id || c.DBFormId == control.Id).Count() == 0)
                {
                    controlsDependencies.Add(control);
                    // Links point into the same list, so leaves sharing a parent or form share one
                    // object, and a change made through one leaf is seen by all of them.
                    control.ParentControl = rawControlsList.Where(c => c.Id == control.DBParentId).FirstOrDefault();
                    control.FormControl = rawControlsList.Where(c => c.Id == control.DBFormId).FirstOrDefault();
                }
            }

            return controlsDependencies;
        }

        /// <summary>
        /// Create control information from sql data access reader.
        /// </summary>
        /// <param name="dataReader">The data access reader.</param>
        /// <returns>The control information.</returns>
        private static ControlInformation CreateControlInformationFromDataAccessReader(SqlDataReader dataReader)
        {
            // The reader must already be positioned on a row by Read; one row becomes one new
            // ControlInformation.
            ControlInformation control = new ControlInformation();

            control.Application = dataReader["Application"] as string;
            control.ApplicationVersion = dataReader["ApplicationVersion"] as string;
            control.Name = dataReader["Name"] as string;
            control.Description = dataReader["Description"] as string;
            // Enum.Parse throws when Kind is null or names no ControlKind member, which aborts the
            // whole read in the calling method.
            control.Kind = (ControlKind)Enum.Parse(typeof(ControlKind), dataReader["Kind"] as string);
            control.TypeName = dataReader["Type"] as string;

            char separator = '|';
            // Convert.ToString of a DBNull column gives an empty string, and splitting it yields
            // one empty element, so a row with both columns NULL gets one property with empty name
            // and value.
            string[] propertiesName = Convert.ToString(dataReader["PropertyName"], CultureInfo.CurrentCulture).Split(separator);
            string[] propertiesValue = Convert.ToString(dataReader["PropertyValue"], CultureInfo.CurrentCulture).Split(separator);
            int iteratorProperty = 0;
            // Names and values are paired by position; when the counts differ, e.g.
            // "ClrClassName|Name" against "MainWindow", no property is added at all.
            if (propertiesName.Length == propertiesValue.Length)
            {
                for (iteratorProperty = 0; iteratorProperty < propertiesName.Length; iteratorProperty++)
                {
                    // With "ClrClassName|Name" and "MainWindow|btnOk" this adds ("ClrClassName",
                    // "MainWindow"), then ("Name", "btnOk").
                    control.AddProperty(propertiesName[iteratorProperty], propertiesValue[iteratorProperty]);
                }
            }

            // A NULL column, or one that is not an int, becomes -1, the value used throughout this
            // class for "no id".
            control.DBParentId = dataReader["ParentId"] as int? ?? -1;
            control.DBFormId = dataReader["FormId"] as int? ?? -1;
            control.Id = dataReader["Id"] as int? ?? -1;

            // Only rows carrying an Id are flagged as mapped; other objects keep the MapState they
            // started with.
            if (control.Id != -1)
            {
                control.MapState = MapState.IsMapped;
            }

            return control;
        }

        /// <summary>
        /// Update one control.
        /// </summary>
        /// <param name="control">The control.</param>
        public static void UpdateControl(ControlInformation control)
        {
            // A null control is ignored without touching the database.
            if (control == null)
            {
                return;
            }

            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    // Every column is overwritten from the object, so unset fields replace stored
                    // values; the row is chosen by Id, and an Id that matches no row changes
                    // nothing.
                    command.CommandText = "UPDATE [Control] SET [Application] = @Application, [ApplicationVersion] = @ApplicationVersion,[Name] = @Name ,[Description] = @Description,[Kind] = @Kind,[Type] = @Type,[PropertyName] = @PropertyName,[PropertyValue] = @PropertyValue,[ParentId] = @ParentId,[FormId] = @FormId WHERE Id=@Id";
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", control.Application));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ApplicationVersion", control.ApplicationVersion));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Name", control.Name));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Description", control.Description));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Kind", control.Kind.ToString()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Type", control.TypeName));
                    // The reader splits these two columns on '|' and drops all pairs when their
                    // counts differ, so the names and values written here must line up.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@PropertyName", control.PropertiesName));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@PropertyValue", control.PropertiesValue));
                    // ParentId and FormId of -1 are passed as null instead of -1; a NULL column
                    // reads back as -1.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ParentId", control.ParentId != -1 ? control.ParentId as int? : null));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@FormId", control.FormId != -1 ? control.FormId as int? : null));

                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Id", control.Id));

                    // The affected-row count is not checked, so a missing row goes unnoticed.
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Add one control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>The control Id.</returns>
        public static int AddControl(ControlInformation control)
        {
            // A null control yields -1, the same value as an insert whose identity could not be
            // read.
            if (control == null)
            {
                return -1;
            }

            int result = -1;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    // The INSERT and SELECT SCOPE_IDENTITY() run as one batch in the same scope,
                    // so the id read back is the one generated by this insert, not by another
                    // session or a trigger.
                    command.CommandText = "INSERT INTO [Control]([Application],[ApplicationVersion],[Name],[Description],[Kind],[Type],[PropertyName],[PropertyValue],[ParentId],[FormId]) VALUES (@Application,@ApplicationVersion,@Name,@Description,@Kind,@Type,@PropertyName,@PropertyValue,@ParentId, @FormId); SELECT SCOPE_IDENTITY()";
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", control.Application));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ApplicationVersion", control.ApplicationVersion));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Name", control.Name));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Description", control.Description));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Kind", control.Kind.ToString()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Type", control.TypeName));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@PropertyName", control.PropertiesName));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@PropertyValue", control.PropertiesValue));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ParentId", control.ParentId != -1 ? control.ParentId as int? : null));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@FormId", control.FormId != -1 ? control.FormId as int? : null));

                    // SCOPE_IDENTITY() arrives as a decimal; a null result falls back to -1, and
                    // otherwise the value is converted to int, e.g. 42m becomes 42.
                    result = Convert.ToInt32(command.ExecuteScalar() as decimal? ?? -1);
                }
            }

            return result;
        }

        /// <summary>
        /// Get the list of all controls for one specified form.
        /// </summary>
        /// <param name="formId">The form Id.</param>
        /// <returns>The list of all controls.</returns>
        public static IEnumerable<ControlInformation> GetAllControls(int formId)
        {
            // Starts null but is always replaced, so the result is an empty list rather than null
            // when no row matches.
            IEnumerable<ControlInformation> result = null;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        @"SELECT * FROM [Control] WHERE FormId=@FormId",
                        FORM_PROPERTY_NAME);
                    // FormId is compared with =, so -1 matches no row whose FormId is NULL.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@FormId", formId));
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        List<ControlInformation> controls = new List<ControlInformation>();
                        while (dataReader.Read())
                        {
                            controls.Add(CreateControlInformationFromDataAccessReader(dataReader));
                        }

                        // Only leaves are returned; a leaf gets a FormControl only if the form row
                        // itself is among these rows, that is, if its own FormId equals formId.
                        result = BuildControlsDependencies(controls);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get the list of all Control.
        /// </summary>
        /// <param name="application">The Application.</param>
        /// <param name="applicationVersion">The AApplicationVersion.</param>
        /// <returns>The list of all Control.</returns>
        public static IEnumerable<ControlInformation> GetAllControls(string application, string applicationVersion)
        {
            // Replaced by BuildControlsDependencies' result, which is empty when no row matches,
            // so this overload never returns null.
            IEnumerable<ControlInformation> result = new List<ControlInformation>();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        @"SELECT * FROM [Control] WHERE Application=@Application AND ApplicationVersion=@ApplicationVersion",
                        FORM_PROPERTY_NAME);

                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", application));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ApplicationVersion", applicationVersion));
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        List<ControlInformation> controls = new List<ControlInformation>();
                        while (dataReader.Read())
                        {
                            controls.Add(CreateControlInformationFromDataAccessReader(dataReader));
                        }

                        // Intermediate parents and forms are reached only through the leaves'
                        // ParentControl and FormControl links.
                        result = BuildControlsDependencies(controls);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the controls of originalApplicationVersion under newApplicationVersion, reusing
        /// rows the new version already has. For each leaf it first makes sure the leaf's form
        /// exists in the new version, then each ancestor reached through ParentControl, then the
        /// leaf itself, looking each up with GetUIForm or GetControlsHierarchy before inserting
        /// with AddControl. The loaded objects are changed in place: version, Id and links are
        /// rewritten to point at new-version rows. Each call uses its own connection with no
        /// transaction, so a failure partway leaves the earlier inserts in place.
        /// </summary>
        public static void CreateNewApplicationVersion(string application, string originalApplicationVersion, string newApplicationVersion)
        {
            IEnumerable<ControlInformation> controls = GetAllControls(application, originalApplicationVersion);
            // Leaves of one form share a single form object, so after the first leaf inserts it,
            // later leaves find it through GetUIForm and reuse its id, provided the stored
            // property columns match exactly.
            foreach (ControlInformation control in controls)
            {
                // Tests FormId and ParentId, not the DBFormId and DBParentId read from the rows;
                // leaves failing the test are skipped entirely.
                if (control.FormId != -1 || control.ParentId == -1)
                {
                    if (control.FormControl != null)
                    {
                        // The form's PropertiesValue is used as the class name, and GetUIForm
                        // matches only a form whose stored PropertyName is exactly "ClrClassName".
                        ControlInformation dbResultForm = GetUIForm(application, newApplicationVersion, control.FormControl.PropertiesValue);
                        
                        if (dbResultForm == null)
                        {
                            // The version must change before AddControl so the inserted row
                            // belongs to newApplicationVersion.
                            control.FormControl.ApplicationVersion = newApplicationVersion;
                            int? id = AddControl(control.FormControl);
                            if (id.HasValue)
                            {
                                control.FormControl.Id = id.Value;
                                // The form is made its own FormControl and written back only once
                                // its new Id exists, which the insert alone cannot provide.
                                control.FormControl.FormControl = control.FormControl;
                                UpdateControl(control.FormControl);
                            }
                        }
                        else
                        {
                            // The existing row's id is reused; GetUIForm assigns no links, so the
                            // FormControl copied here is whatever that result object holds.
                            control.FormControl.Id = dbResultForm.Id;
                            control.FormControl.FormControl = dbResultForm.FormControl;
                        }
                    }

                    // Walks from the leaf upward; links rewritten inside the body decide where the
                    // next step goes.
                    for (ControlInformation tmpCtrlInfo = control; tmpCtrlInfo != null; tmpCtrlInfo = tmpCtrlInfo.ParentControl)
                    {
                        // A step acts only when there is both a form and a parent, and a parent
                        // whose TypeName is exactly "Form" (ordinal) is not copied here.
                        if (tmpCtrlInfo.FormControl != null && tmpCtrlInfo.ParentControl != null && !string.Equals(tmpCtrlInfo.ParentControl.TypeName, "Form", StringComparison.Ordinal))
                        {
                            // The parent is matched in the new version by the form's
                            // PropertiesValue as form filter and by the parent's whole
                            // PropertiesName and PropertiesValue strings.
                            IEnumerable<ControlInformation> dbResultParent = GetControlsHierarchy(application, newApplicationVersion, tmpCtrlInfo.FormControl.PropertiesValue, tmpCtrlInfo.ParentControl.PropertiesName, tmpCtrlInfo.ParentControl.PropertiesValue);
                            if (dbResultParent == null || dbResultParent.Count() == 0)
                            {
                                tmpCtrlInfo.ParentControl.ApplicationVersion = newApplicationVersion;
                                int? id = AddControl(tmpCtrlInfo.ParentControl);
                                if (id.HasValue)
                                {
                                    tmpCtrlInfo.ParentControl.Id = id.Value;
                                    tmpCtrlInfo.ParentControl.FormControl = tmpCtrlInfo.FormControl;
                                    // A newly inserted ancestor is hung directly under the form,
                                    // so its original parent chain is dropped and the walk moves
                                    // on to the form.
                                    tmpCtrlInfo.ParentControl.ParentControl = tmpCtrlInfo.FormControl;
                                    UpdateControl(tmpCtrlInfo.ParentControl);
                                }
                            }
                            else
                            {
                                // An existing ancestor takes the id and links of the first
                                // matching new-version leaf, so the walk continues along the
                                // hierarchy already stored in the new version.
                                tmpCtrlInfo.ParentControl.Id = dbResultParent.First().Id;
                                tmpCtrlInfo.ParentControl.FormControl = dbResultParent.First().FormControl;
                                tmpCtrlInfo.ParentControl.ParentControl = dbResultParent.First().ParentControl;
                            }
                        }
                    }

                    // The leaf is matched with its form's PropertiesValue when it has a form,
                    // otherwise with no form filter.
                    IEnumerable<ControlInformation> dbResult = GetControlsHierarchy(application, newApplicationVersion, control.FormControl == null ? null : control.FormControl.PropertiesValue, control.PropertiesName, control.PropertiesValue);
                    // Null means no new-version row matched, so the leaf is inserted and its Id
                    // becomes the new id, or -1 if none was read.
                    if (dbResult == null)
                    {
                        control.ApplicationVersion = newApplicationVersion;
                        control.Id = AddControl(control);
                    }
                    else
                    {
                        // Rows matched by properties count as the same control only when Name is
                        // equal under ordinal, case-sensitive comparison; otherwise the leaf is
                        // inserted.
                        bool hasControl = false;
                        foreach (ControlInformation controlDB in dbResult)
                        {
                            if (string.Equals(control.Name, controlDB.Name, StringComparison.Ordinal))
                            {
                                hasControl = true;
                            }
                        }

                        if (!hasControl)
                        {
                            control.ApplicationVersion = newApplicationVersion;
                            control.Id = AddControl(control);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns each distinct version stored for the application, in server order; a NULL
        /// version appears as a null entry, and an unknown application gives an empty list.
        /// </summary>
        public static IEnumerable<string> GetAllApplicationVersions(string application)
        {
            List<string> result = new List<string>();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        @"SELECT DISTINCT ApplicationVersion FROM [Control] WHERE Application=@Application");

                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", application));
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Add(dataReader["ApplicationVersion"] as string);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Do the control name exist.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>Indique si le nom du contrôle existe en base.</returns>
        public static bool ControlNameExists(ControlInformation control)
        {
            // A null control yields false without a query.
            if (control == null)
            {
                return false;
            }

            List<string> result = new List<string>();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        @"SELECT Name FROM [Control] WHERE Application=@Application AND ApplicationVersion=@ApplicationVersion AND Name=@ControlName AND FormId=@FormId");

                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", control.Application));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ApplicationVersion", control.ApplicationVersion));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ControlName", control.Name));
                    // FormId is compared with =, so a control whose FormId is -1 matches no row
                    // whose FormId is NULL, and the result is false.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@FormId", control.FormId));

                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Add(dataReader["Name"] as string);
                        }
                    }
                }
            }

            // Names are compared again with string.Equals, which is ordinal and case-sensitive; if
            // the column's collation ignores case, SQL may return "OkButton" for "okbutton", and
            // this loop rejects it.
            foreach (string name in result)
            {
                if (name.Equals(control.Name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get the application Version Mapping Name.
        /// </summary>
        /// <param name="applicationName">The Application name.</param>
        /// <param name="applicationVersion">The Application version.</param>
        /// <returns>The Version name mapping.</returns>
        public static string GetApplicationVersionMappingName(string applicationName, string applicationVersion)
        {
            // An empty string, not null, is returned when no mapping range contains the version.
            string versionName = string.Empty;
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = connection.CreateCommand())
                {
                    // The version must lie between MinVersion and MaxVersion inclusive; the
                    // ordering follows the SQL types involved, and if they are text, "10.0" sorts
                    // before "9.0".
                    command.CommandText = string.Format(
                        CultureInfo.CurrentCulture,
                        @"SELECT VersionName FROM [ApplicationVersionMapping] WHERE Application=@Application AND @ApplicationVersion>=MinVersion AND @ApplicationVersion<=MaxVersion");
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@Application", applicationName));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(@"@ApplicationVersion", applicationVersion));
                    using (SqlDataReader dataReader = command.ExecuteReader())
                    {
                        List<string> versionNames = new List<string>();
                        while (dataReader.Read())
                        {
                            versionNames.Add(dataReader["VersionName"] as string);
                        }

                        // With overlapping ranges the first returned row wins, and no ORDER BY
                        // fixes which; a NULL VersionName yields null.
                        if (versionNames.Count() != 0)
                        {
                            versionName = versionNames.First();
                        }
                    }
                }
            }

            return versionName;
        }
    }
}
