/*
 * Defines numeric business error ids in nested static classes and maps those ids to and from
 * dotted names by reflection. Each nested class computes a private _base from FrameworkBase with
 * GetNewBaseId, then numbers its public ids from that base with GetNewId. Both methods use checked
 * addition. The first call to GetNameOfId or GetIdOfName builds one shared dictionary by scanning
 * this assembly for BusinessErrorKinds and its subclasses and walking their public static int
 * fields and public nested types. Every later lookup reads that cached dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Lanlavik.Data
{
    /// <summary>
    /// Base of the classes of business error ids. An id range (a base) is cut from a parent base; ids
    /// are numbered inside their base.
    /// </summary>
    public class BusinessErrorKinds
    {
        /// <summary>
        /// Initializes a new instance (for derived classes).
        /// </summary>
        protected BusinessErrorKinds()
        {
        }

        /// <summary>
        /// No error kind.
        /// </summary>
        public static readonly int Empty = 0;

        /// <summary>
        /// Base of the framework's errors.
        /// </summary>
        public static readonly int FrameworkBase = 0;

        /// <summary>
        /// Base of the applications' errors.
        /// </summary>
        public static readonly int ApplicationBase = 100000000;

        /// <summary>
        /// Cuts a base of <paramref name="size"/> ids starting at <paramref name="offset"/> inside <paramref name="parentBase"/>.
        /// </summary>
        public static int GetNewBaseId(int parentBase, int offset, int size)
        {
            // Rejects a negative offset or a size of zero or less. When both are bad, the
            // exception names offset, because offset is tested first.
            if (offset < 0 || size <= 0)
            {
                throw new ArgumentOutOfRangeException(offset < 0 ? "offset" : "size");
            }
            // checked makes an int overflow throw OverflowException instead of wrapping round; for
            // example, FrameworkBase 0 plus offset 2001 gives the Rule base 2001.
            return checked(parentBase + offset);
        }

        /// <summary>
        /// Gets the id numbered <paramref name="number"/> inside <paramref name="baseId"/>.
        /// </summary>
        public static int GetNewId(int baseId, int number)
        {
            // Also checked. Rule's base 2001 plus number 1 gives EmailFormat 2002, and number 3
            // gives UrlFormat 2004. number is not compared with anything, so keeping each class's
            // numbers below the next class's base, 1000 higher here, is left to the declarations.
            return checked(baseId + number);
        }

        /// <summary>
        /// Cache mapping each id to its dotted name. It stays null until NamesById first fills it
        /// and is never cleared after that.
        /// </summary>
        private static Dictionary<int, string> _namesById;

        /// <summary>
        /// Gets the name ("Class.Field") of an error id declared by a class of error ids, or null.
        /// </summary>
        public static string GetNameOfId(int id)
        {
            // Any id that was not declared gives null, and so does Empty, because AddNames never
            // stores the id 0.
            string name;
            return NamesById.TryGetValue(id, out name) ? name : null;
        }

        /// <summary>
        /// Gets the error id of a name given by <see cref="GetNameOfId"/>, or <see cref="Empty"/>.
        /// </summary>
        public static int GetIdOfName(string name)
        {
            // Linear scan over the cached entries with a case-sensitive ordinal match.
            // "BusinessErrorKinds.Rule.EmailFormat" returns 2002, while a different casing, a null
            // name, or a name that lost to an earlier name for the same id returns Empty.
            foreach (KeyValuePair<int, string> pair in NamesById)
            {
                if (string.Equals(pair.Value, name, StringComparison.Ordinal))
                {
                    return pair.Key;
                }
            }
            return Empty;
        }

        /// <summary>
        /// The ids declared (static int fields) by the classes of error ids of this assembly and their
        /// nested classes; the first name of an id is kept.
        /// </summary>
        private static Dictionary<int, string> NamesById
        {
            get
            {
                // Built on first use. The dictionary is filled completely in a local and only then
                // stored in _namesById, so the field only ever holds a finished map.
                if (_namesById == null)
                {
                    var names = new Dictionary<int, string>();
                    // Roots are BusinessErrorKinds itself and every class of this assembly derived
                    // from it. Nested static classes such as FieldRef cannot derive from it and
                    // are reached only when AddNames walks nested types.
                    IEnumerable<Type> roots = LoadableTypes().Where(IsErrorKindsClass).ToList();
                    // OrderBy is stable and sorts BusinessErrorKinds first, so its names win any
                    // id clash with a subclass. The other roots keep the order in which GetTypes
                    // returned them.
                    foreach (Type root in roots.OrderBy(t => t == typeof(BusinessErrorKinds) ? 0 : 1))
                    {
                        // Paths start at the bare class name, which gives names such as
                        // BusinessErrorKinds.FieldRef.Required for id 1002.
                        AddNames(root, root.Name, names);
                    }
                    _namesById = names;
                }
                return _namesById;
            }
        }

        /// <summary>
        /// The types of this assembly that can be loaded (those depending on a missing assembly are skipped).
        /// </summary>
        private static IEnumerable<Type> LoadableTypes()
        {
            try
            {
                // GetTypes throws ReflectionTypeLoadException when any type of the assembly fails
                // to load, for instance one that depends on a missing assembly.
                return typeof(BusinessErrorKinds).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                // The exception's Types array holds null for each type that failed to load;
                // dropping the nulls lets the loadable types still be scanned.
                return exception.Types.Where(t => t != null);
            }
        }

        /// <summary>
        /// Whether <paramref name="type"/> is a class of error ids; a type whose fields cannot load (a missing assembly) is not.
        /// </summary>
        private static bool IsErrorKindsClass(Type type)
        {
            try
            {
                // True for BusinessErrorKinds itself as well as its subclasses. Resolving the type
                // can throw TypeLoadException, and such a type is treated as not a class of error
                // ids.
                return typeof(BusinessErrorKinds).IsAssignableFrom(type);
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the public static int fields of type under path, then recurses into each public
        /// nested type with the path extended by the nested type's name.
        /// </summary>
        private static void AddNames(Type type, string path, Dictionary<int, string> names)
        {
            // Only public static fields typed exactly int count, so the private _base fields are
            // skipped. Reading a nested class's field runs that class's static initializers first,
            // so a GetNewBaseId or GetNewId call that throws there surfaces from this loop.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
            {
                int id = (int)field.GetValue(null);
                // The value 0 is skipped because it equals Empty, which also drops Empty and
                // FrameworkBase themselves. ApplicationBase, 100000000, is kept as
                // BusinessErrorKinds.ApplicationBase. An id that is already present keeps the name
                // it got first.
                if (id != Empty && !names.ContainsKey(id))
                {
                    names.Add(id, path + "." + field.Name);
                }
            }
            // Only public nested types are followed, so a private or internal nested class adds no
            // names and its ids cannot be looked up.
            foreach (Type nested in type.GetNestedTypes(BindingFlags.Public))
            {
                AddNames(nested, path + "." + nested.Name, names);
            }
        }

        /// <summary>
        /// Ids of the FieldRef errors.
        /// </summary>
        public static class FieldRef
        {
            /// <summary>
            /// FieldRef takes offset 1001 from FrameworkBase 0, so its base is 1001 and Required is
            /// 1001 + 1 = 1002.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 1001, 1000);
            /// <summary>Required.</summary>
            public static readonly int Required = GetNewId(_base, 1);
        }

        /// <summary>
        /// Ids of the Rule errors.
        /// </summary>
        public static class Rule
        {
            /// <summary>
            /// Base 2001, so EmailFormat is 2002, UnknownParameterName 2003 and UrlFormat 2004.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 2001, 1000);
            /// <summary>EmailFormat.</summary>
            public static readonly int EmailFormat = GetNewId(_base, 1);
            /// <summary>UnknownParameterName.</summary>
            public static readonly int UnknownParameterName = GetNewId(_base, 2);
            /// <summary>UrlFormat.</summary>
            public static readonly int UrlFormat = GetNewId(_base, 3);
        }

        /// <summary>
        /// Ids of the IORef errors.
        /// </summary>
        public static class IORef
        {
            /// <summary>
            /// Base 3001; its seven ids run from ArgumentError 3002 to ThrownError 3008.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 3001, 1000);
            /// <summary>ArgumentError.</summary>
            public static readonly int ArgumentError = GetNewId(_base, 1);
            /// <summary>ArgumentNullError.</summary>
            public static readonly int ArgumentNullError = GetNewId(_base, 2);
            /// <summary>DeleteDirectoryNotFoundError.</summary>
            public static readonly int DeleteDirectoryNotFoundError = GetNewId(_base, 3);
            /// <summary>DeleteIOError.</summary>
            public static readonly int DeleteIOError = GetNewId(_base, 4);
            /// <summary>RenameCanceled.</summary>
            public static readonly int RenameCanceled = GetNewId(_base, 5);
            /// <summary>SafeFileNameEmpty.</summary>
            public static readonly int SafeFileNameEmpty = GetNewId(_base, 6);
            /// <summary>ThrownError.</summary>
            public static readonly int ThrownError = GetNewId(_base, 7);
        }

        /// <summary>
        /// Ids of the DatabaseRef errors.
        /// </summary>
        public static class DatabaseRef
        {
            /// <summary>
            /// Base 4001; ids run from AccessorProcessCreateError 4002 to SqlExecutionError 4010.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 4001, 1000);
            /// <summary>AccessorProcessCreateError.</summary>
            public static readonly int AccessorProcessCreateError = GetNewId(_base, 1);
            /// <summary>AccessorProcessLoadError.</summary>
            public static readonly int AccessorProcessLoadError = GetNewId(_base, 2);
            /// <summary>AccessorProcessSaveError.</summary>
            public static readonly int AccessorProcessSaveError = GetNewId(_base, 3);
            /// <summary>DatabaseCreationFault.</summary>
            public static readonly int DatabaseCreationFault = GetNewId(_base, 4);
            /// <summary>DatabaseExist.</summary>
            public static readonly int DatabaseExist = GetNewId(_base, 5);
            /// <summary>DatabaseRefDoesNotExist.</summary>
            public static readonly int DatabaseRefDoesNotExist = GetNewId(_base, 6);
            /// <summary>DatabaseSizeLimitWarning.</summary>
            public static readonly int DatabaseSizeLimitWarning = GetNewId(_base, 7);
            /// <summary>DatabaseWrongCollation.</summary>
            public static readonly int DatabaseWrongCollation = GetNewId(_base, 8);
            /// <summary>SqlExecutionError.</summary>
            public static readonly int SqlExecutionError = GetNewId(_base, 9);
        }

        /// <summary>
        /// Ids of the BackupSqlRef errors.
        /// </summary>
        public static class BackupSqlRef
        {
            /// <summary>
            /// Base 5001 gives ActionException 5002.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 5001, 1000);
            /// <summary>ActionException.</summary>
            public static readonly int ActionException = GetNewId(_base, 1);
        }

        /// <summary>
        /// Ids of the BackupServices errors.
        /// </summary>
        public static class BackupServices
        {
            /// <summary>
            /// Base 6001 holds the largest set, numbers 1 to 34, so ids run from 6002 to
            /// WorkingOnDriveUnreadableError 6035, below the next base at 7001.
            /// BackupGeneralErrorsBase, BackupRestoreErrorsBase and SettingsErrorsBase are ordinary
            /// ids here, 6013, 6015 and 6028, numbered like the rest and never passed to
            /// GetNewBaseId.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 6001, 1000);
            /// <summary>AccessorHistoryLoadError.</summary>
            public static readonly int AccessorHistoryLoadError = GetNewId(_base, 1);
            /// <summary>AccessorLocationUpdateCanceledError.</summary>
            public static readonly int AccessorLocationUpdateCanceledError = GetNewId(_base, 2);
            /// <summary>AccessorSettingsCreateError.</summary>
            public static readonly int AccessorSettingsCreateError = GetNewId(_base, 3);
            /// <summary>AccessorSettingsDeleteError.</summary>
            public static readonly int AccessorSettingsDeleteError = GetNewId(_base, 4);
            /// <summary>AccessorSettingsLoadError.</summary>
            public static readonly int AccessorSettingsLoadError = GetNewId(_base, 5);
            /// <summary>AccessorSettingsSaveError.</summary>
            public static readonly int AccessorSettingsSaveError = GetNewId(_base, 6);
            /// <summary>AccessorSettingsUpdateCanceledError.</summary>
            public static readonly int AccessorSettingsUpdateCanceledError = GetNewId(_base, 7);
            /// <summary>AvailableSpaceError.</summary>
            public static readonly int AvailableSpaceError = GetNewId(_base, 8);
            /// <summary>BackupDeleteOldBackupError.</summary>
            public static readonly int BackupDeleteOldBackupError = GetNewId(_base, 9);
            /// <summary>BackupFilterExcludedDomainWarning.</summary>
            public static readonly int BackupFilterExcludedDomainWarning = GetNewId(_base, 10);
            /// <summary>BackupFilterWarning.</summary>
            public static readonly int BackupFilterWarning = GetNewId(_base, 11);
            /// <summary>BackupGeneralErrorsBase.</summary>
            public static readonly int BackupGeneralErrorsBase = GetNewId(_base, 12);
            /// <summary>BackupGeneratedLocationError.</summary>
            public static readonly int BackupGeneratedLocationError = GetNewId(_base, 13);
            /// <summary>BackupRestoreErrorsBase.</summary>
            public static readonly int BackupRestoreErrorsBase = GetNewId(_base, 14);
            /// <summary>BackupStoredError.</summary>
            public static readonly int BackupStoredError = GetNewId(_base, 15);
            /// <summary>BackupToFindError.</summary>
            public static readonly int BackupToFindError = GetNewId(_base, 16);
            /// <summary>BackupToRestoreInvalidateError.</summary>
            public static readonly int BackupToRestoreInvalidateError = GetNewId(_base, 17);
            /// <summary>BaseVersionComparedError.</summary>
            public static readonly int BaseVersionComparedError = GetNewId(_base, 18);
            /// <summary>ChangeRemovableMediumError.</summary>
            public static readonly int ChangeRemovableMediumError = GetNewId(_base, 19);
            /// <summary>DataBackupLocationError.</summary>
            public static readonly int DataBackupLocationError = GetNewId(_base, 20);
            /// <summary>DataBaseControlError.</summary>
            public static readonly int DataBaseControlError = GetNewId(_base, 21);
            /// <summary>DataSourceNotExistError.</summary>
            public static readonly int DataSourceNotExistError = GetNewId(_base, 22);
            /// <summary>DataSourceVersionComparedError.</summary>
            public static readonly int DataSourceVersionComparedError = GetNewId(_base, 23);
            /// <summary>GenerateArgsIncorrect.</summary>
            public static readonly int GenerateArgsIncorrect = GetNewId(_base, 24);
            /// <summary>NoDataSourceToRestoreError.</summary>
            public static readonly int NoDataSourceToRestoreError = GetNewId(_base, 25);
            /// <summary>RestoreArgsIncorrect.</summary>
            public static readonly int RestoreArgsIncorrect = GetNewId(_base, 26);
            /// <summary>SettingsErrorsBase.</summary>
            public static readonly int SettingsErrorsBase = GetNewId(_base, 27);
            /// <summary>WorkSpaceNoSuchDirectoryError.</summary>
            public static readonly int WorkSpaceNoSuchDirectoryError = GetNewId(_base, 28);
            /// <summary>WorkSpaceServeurError.</summary>
            public static readonly int WorkSpaceServeurError = GetNewId(_base, 29);
            /// <summary>WorkingFreeSpaceError.</summary>
            public static readonly int WorkingFreeSpaceError = GetNewId(_base, 30);
            /// <summary>WorkingOnDriveClosedSupportError.</summary>
            public static readonly int WorkingOnDriveClosedSupportError = GetNewId(_base, 31);
            /// <summary>WorkingOnDriveCompletRewritableSupportError.</summary>
            public static readonly int WorkingOnDriveCompletRewritableSupportError = GetNewId(_base, 32);
            /// <summary>WorkingOnDriveNoSupportError.</summary>
            public static readonly int WorkingOnDriveNoSupportError = GetNewId(_base, 33);
            /// <summary>WorkingOnDriveUnreadableError.</summary>
            public static readonly int WorkingOnDriveUnreadableError = GetNewId(_base, 34);
        }

        /// <summary>
        /// Ids of the DeploymentRef errors.
        /// </summary>
        public static class DeploymentRef
        {
            /// <summary>
            /// Base 7001 gives CompatibilityBreakingServicesRevision 7002.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 7001, 1000);
            /// <summary>CompatibilityBreakingServicesRevision.</summary>
            public static readonly int CompatibilityBreakingServicesRevision = GetNewId(_base, 1);
        }

        /// <summary>
        /// Ids of the Message errors.
        /// </summary>
        public static class Message
        {
            /// <summary>
            /// Base 8001; numbers 1 to 23 give ids from AttachmentControlError 8002 to
            /// TotalSizeFilesTooLarge 8024.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 8001, 1000);
            /// <summary>AttachmentControlError.</summary>
            public static readonly int AttachmentControlError = GetNewId(_base, 1);
            /// <summary>DeleteModelNotPossible.</summary>
            public static readonly int DeleteModelNotPossible = GetNewId(_base, 2);
            /// <summary>IdParameterNotFound.</summary>
            public static readonly int IdParameterNotFound = GetNewId(_base, 3);
            /// <summary>MapiPreparationError.</summary>
            public static readonly int MapiPreparationError = GetNewId(_base, 4);
            /// <summary>MapiSendError.</summary>
            public static readonly int MapiSendError = GetNewId(_base, 5);
            /// <summary>MessageAuthorization.</summary>
            public static readonly int MessageAuthorization = GetNewId(_base, 6);
            /// <summary>MessageContextVoid.</summary>
            public static readonly int MessageContextVoid = GetNewId(_base, 7);
            /// <summary>MessageVoid.</summary>
            public static readonly int MessageVoid = GetNewId(_base, 8);
            /// <summary>ObjectVoid.</summary>
            public static readonly int ObjectVoid = GetNewId(_base, 9);
            /// <summary>ParametersIdInListRequired.</summary>
            public static readonly int ParametersIdInListRequired = GetNewId(_base, 10);
            /// <summary>ParametersIdRequired.</summary>
            public static readonly int ParametersIdRequired = GetNewId(_base, 11);
            /// <summary>ReceiverRequired.</summary>
            public static readonly int ReceiverRequired = GetNewId(_base, 12);
            /// <summary>SendMessageChannelError.</summary>
            public static readonly int SendMessageChannelError = GetNewId(_base, 13);
            /// <summary>SendMessageIIError.</summary>
            public static readonly int SendMessageIIError = GetNewId(_base, 14);
            /// <summary>SendMessageVoidContentError.</summary>
            public static readonly int SendMessageVoidContentError = GetNewId(_base, 15);
            /// <summary>SendMessageWSError.</summary>
            public static readonly int SendMessageWSError = GetNewId(_base, 16);
            /// <summary>SignatureContentRequired.</summary>
            public static readonly int SignatureContentRequired = GetNewId(_base, 17);
            /// <summary>SignatureNameRequired.</summary>
            public static readonly int SignatureNameRequired = GetNewId(_base, 18);
            /// <summary>SizeFileTooLarge.</summary>
            public static readonly int SizeFileTooLarge = GetNewId(_base, 19);
            /// <summary>SmtpConnectionError.</summary>
            public static readonly int SmtpConnectionError = GetNewId(_base, 20);
            /// <summary>SmtpPreparationError.</summary>
            public static readonly int SmtpPreparationError = GetNewId(_base, 21);
            /// <summary>SmtpSendError.</summary>
            public static readonly int SmtpSendError = GetNewId(_base, 22);
            /// <summary>TotalSizeFilesTooLarge.</summary>
            public static readonly int TotalSizeFilesTooLarge = GetNewId(_base, 23);
        }

        /// <summary>
        /// Ids of the DashBoard errors.
        /// </summary>
        public static class DashBoard
        {
            /// <summary>
            /// Base 9001; its six ids run from AttachedFileAdressEmptyError 9002 to
            /// UnknowActionTypeError 9007.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 9001, 1000);
            /// <summary>AttachedFileAdressEmptyError.</summary>
            public static readonly int AttachedFileAdressEmptyError = GetNewId(_base, 1);
            /// <summary>AttachedFileAdressIncorrectError.</summary>
            public static readonly int AttachedFileAdressIncorrectError = GetNewId(_base, 2);
            /// <summary>AttachedFileDownloadCanceledError.</summary>
            public static readonly int AttachedFileDownloadCanceledError = GetNewId(_base, 3);
            /// <summary>AttachedFileDownloadFailedError.</summary>
            public static readonly int AttachedFileDownloadFailedError = GetNewId(_base, 4);
            /// <summary>AttachedFileOpenError.</summary>
            public static readonly int AttachedFileOpenError = GetNewId(_base, 5);
            /// <summary>UnknowActionTypeError.</summary>
            public static readonly int UnknowActionTypeError = GetNewId(_base, 6);
        }

        /// <summary>
        /// Ids of the ReportingProcess errors.
        /// </summary>
        public static class ReportingProcess
        {
            /// <summary>
            /// Offset 10001 gives base 10001 and ids 10002 to 10004. The offsets keep a step of
            /// 1000, so each class's numbers must stay under 1000 to remain clear of the next base.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 10001, 1000);
            /// <summary>CancelGenerationError.</summary>
            public static readonly int CancelGenerationError = GetNewId(_base, 1);
            /// <summary>ExceptionOnDataGridDescriptionError.</summary>
            public static readonly int ExceptionOnDataGridDescriptionError = GetNewId(_base, 2);
            /// <summary>ExceptionOnGenerationError.</summary>
            public static readonly int ExceptionOnGenerationError = GetNewId(_base, 3);
        }

        /// <summary>
        /// Ids of the NativeContextualRubanAction errors.
        /// </summary>
        public static class NativeContextualRubanAction
        {
            /// <summary>
            /// Base 11001; ActionResultError is 11002 and SendPdfByEmailActionTypeError is 11004.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 11001, 1000);
            /// <summary>ActionResultError.</summary>
            public static readonly int ActionResultError = GetNewId(_base, 1);
            /// <summary>RefreshActionTypeError.</summary>
            public static readonly int RefreshActionTypeError = GetNewId(_base, 2);
            /// <summary>SendPdfByEmailActionTypeError.</summary>
            public static readonly int SendPdfByEmailActionTypeError = GetNewId(_base, 3);
        }

        /// <summary>
        /// Ids of the DocumentManagementRef errors.
        /// </summary>
        public static class DocumentManagementRef
        {
            /// <summary>
            /// Base 12001 is the highest framework base shown, and its ids run from 12002 to
            /// ScannerPropertyUnavailable 12009. ApplicationBase, 100000000, lies far above every
            /// one of these ranges.
            /// </summary>
            private static readonly int _base = GetNewBaseId(FrameworkBase, 12001, 1000);
            /// <summary>GDPicturePdfNotImplemented.</summary>
            public static readonly int GDPicturePdfNotImplemented = GetNewId(_base, 1);
            /// <summary>OnGoingChanges.</summary>
            public static readonly int OnGoingChanges = GetNewId(_base, 2);
            /// <summary>ScannerAlreadyInUse.</summary>
            public static readonly int ScannerAlreadyInUse = GetNewId(_base, 3);
            /// <summary>ScannerAutoSplitPagesUnavailable.</summary>
            public static readonly int ScannerAutoSplitPagesUnavailable = GetNewId(_base, 4);
            /// <summary>ScannerNoDocumentGenerated.</summary>
            public static readonly int ScannerNoDocumentGenerated = GetNewId(_base, 5);
            /// <summary>ScannerNoPaperInFeeder.</summary>
            public static readonly int ScannerNoPaperInFeeder = GetNewId(_base, 6);
            /// <summary>ScannerNotImplemented.</summary>
            public static readonly int ScannerNotImplemented = GetNewId(_base, 7);
            /// <summary>ScannerPropertyUnavailable.</summary>
            public static readonly int ScannerPropertyUnavailable = GetNewId(_base, 8);
        }
    }
}
