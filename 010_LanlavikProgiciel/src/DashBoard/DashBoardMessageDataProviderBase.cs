/*
 * Fetches dashboard messages from a remote information service, caches them per provider instance
 * and runs the actions attached to them. A concrete provider supplies its identification strings
 * and the message bookkeeping: accepting, marking read or unread, deleting and tracking executed
 * actions. The base class builds the service request and maps each returned message and action
 * into UI objects. Every read passes the cached list through AcceptMessages. Actions are plug-in
 * types registered by id in a static description; ExecuteAction resolves one by its type id and
 * runs it through a guarded before/execute/after sequence. Download actions share a template that
 * resolves a file name, downloads into the temp folder and then branches on success, cancel or
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.Collections.Concurrent;
using Lanlavik.Diagnostics;

namespace Lanlavik.Progiciel.DashBoard
{
    #region DashBoardMessageDataProviderBase
    /// <summary>
    /// Base class of the message display tray.
    /// </summary>
    public abstract class DashBoardMessageDataProviderBase : BusinessDataProviderBase
    {
        /// <summary>
        /// Reference object description, type <see cref="RefObjectDescriptionEx&lt;T&gt;"/>, for objects <see cref="DashBoardMessageDataProviderBase"/>.
        /// </summary>
        public static readonly RefObjectDescriptionEx<DashBoardMessageDataProviderBase> Description = new RefObjectDescriptionEx<DashBoardMessageDataProviderBase>(ObjectScope.System);
        /// <summary>
        /// Cache of mapped messages for this provider instance. Null means not loaded yet;
        /// GetMessages also reloads when it is empty, so both null and an empty list lead to a new
        /// server call.
        /// </summary>
        List<UIDashBoardMessage> _messages; // not static : Multi instanciation DashBoard in context client

        #region Local proprities member
        /// <summary>
        /// Gets plugin unique identifier.
        /// </summary>
        protected abstract string PlugInProductId { get; }
        /// <summary>
        /// Gets information applications. Available only in version V1.
        /// </summary>
        protected abstract string ApplicationInfoV1 { get; }
        #endregion

        /// <summary>
        /// Accepts and alters list of messages.
        /// </summary>
        /// <param name="messages">List of message to accept or to alter.</param>
        /// <returns>Business result contains a list of message. Null if error.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public abstract BusinessResult<List<UIDashBoardMessage>> AcceptMessages(List<UIDashBoardMessage> messages);

        /// <summary>
        /// Marks a message as read (implementation necessary).
        /// </summary>
        /// <param name="message">Message to consider.</param>
        /// <returns>Business result.</returns>
        public abstract BusinessResult MarkReadMessage(UIDashBoardMessage message);

        /// <summary>
        /// Marks a message as unread (implementation necessary).
        /// </summary>
        /// <param name="message">Message to consider.</param>
        /// <returns>Business result.</returns>
        public abstract BusinessResult MarkUnreadMessage(UIDashBoardMessage message);

        /// <summary>
        /// Deletes a message (implementation necessary).
        /// </summary>
        /// <param name="message">Message to consider.</param>
        /// <returns>Business result.</returns>
        public abstract BusinessResult DeleteMessage(UIDashBoardMessage message);

        /// <summary>
        /// Processes the attached file with its specified type (implementation necessary).
        /// </summary>
        /// <param name="localFilePath">Local file path of the attached file to process.</param>
        /// <param name="fileType">File type of the attached file to process.</param>
        /// <returns>Business result.</returns>
        public abstract BusinessResult DoProcessAttachedFile(string localFilePath, string fileType);

        /// <summary>
        /// Marks the action executed.
        /// </summary>
        /// <param name="messageId">Message id to mark.</param>
        /// <param name="actionId">Action id associated to the message.</param>
        /// <returns>Business result.</returns>
        public abstract BusinessResult MarkExecutedAction(string messageId, int actionId);

        /// <summary>
        /// Determines if the action is already executed, has been done by the PlugIn onde a client.
        /// </summary>
        /// <param name="messageId">Message id to check.</param>
        /// <param name="actionId">Action id associated to the message.</param>
        /// <param name="displayContext">Which poste the action should be executed.</param>
        /// <returns>Business result.</returns>
        public abstract BusinessResult<bool> IsExecuted(string messageId, int actionId, Data.DashBoard.DisplayContext displayContext);

        /// <summary>
        /// <see cref="DashBoardMessageDataProviderBase"/> constructor.
        /// </summary>
        public DashBoardMessageDataProviderBase()
        {
            // These registrations make the three built-in action types resolvable by id through
            // UIDashBoardActionBase.Description. ExecuteAction and the UIDashBoardVisualAction
            // constructor both look types up there. The registrations run every time a provider is
            // constructed.
            UIDashBoardActionBase.RegisterType<OpenHyperlinkUIDashBoardAction>();
            UIDashBoardActionBase.RegisterType<DownloadAndProcessFileUIDashBoardAction>();
            UIDashBoardActionBase.RegisterType<DownloadAndOpenFileUIDashBoardAction>();

            // Starts unloaded, so the first GetMessages call triggers the load.
            _messages = null;
         }

        /// <summary>
        /// Decides whether GetMessages queries the remote service. When a subclass returns false,
        /// the cache becomes an empty list, and AcceptMessages still runs on it.
        /// </summary>
        internal virtual bool LoadMessagesFromServer
        {
            get { return true; }
        }

        #region RegisterType

        /// <summary>
        /// Registers a type as specialized DashBoardMessageDataProvider.
        /// <remarks>"TRegisteresType" attribut is the specialized DashBoardMessageDataProvider.</remarks>
        /// </summary>
        /// <exception cref="ArgumentNullException"> if argument is null</exception>
        /// <exception cref="ArgumentException"> if id is not correct
        /// <exception cref="InvalidOperationException"> if unable to regiter object
        /// <exception cref="InvalidOperationException"> if invalid default. Regitered type already identified as default
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void RegisterType<TRegisteredObject>() where TRegisteredObject : DashBoardMessageDataProviderBase
        {
            // Stores the provider type in the static description, from which the
            // download-and-process action and UIDashBoardVisualAction-related code later get an
            // instance through InstanceFor(Description).
            Description.RegisterType<TRegisteredObject>();
        }

        #endregion

        #region Execute a Action

        /// <summary>
        /// Executes an action. No interface, everything is made in the action plugin here.
        /// This does not work with some actions using interface to achieve job. 
        /// In this case, the interfaceExecutionType exists.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="actionTypeId">Action type id to execute.</param>
        /// <param name="arguments">Arguments to depacket.</param>
        /// <returns>BusinessResult.</returns>
        public BusinessResult ExecuteAction(string messageId, int actionId, string actionTypeId, string arguments)
        {
            // Collects either the merged outcome of the action run or a single unknown-type error;
            // it is never null.
            BusinessResult br = new BusinessResult();
            // Maps the type id to its registered action description and asks for an instance. A
            // type that was never registered, or cannot be instantiated, yields null here.
            UIDashBoardActionBase action = InstanceFor<UIDashBoardActionBase>(UIDashBoardActionBase.Description[actionTypeId]);
            // Errors from the before, execute and after steps are merged into the returned result.
            // A call that finds the action already running comes back empty, so it reports
            // success.
            if (action != null)
                br.Merge(action.ExecuteInternal(messageId, actionId, arguments));
            else
                br.AddError(BusinessErrorKinds.DashBoard.UnknowActionTypeError, 
                            "DashBoard.Common.ExecuteActionImpossibleTypeUnknow",
                            actionTypeId);
            // On an unknown type, the error carries actionTypeId as its message argument so the
            // failing id can be reported.
            return br;
        }
        #endregion

        #region Update messages
        /// <summary>
        /// Updates the messages.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        void UpdateMessages()
        {
            // Resolves the message service through the service provider. This line and the request
            // building below run outside the try block.
            IRalsaVioServiceV1 infoService = Lanlavik.ServiceModel.ServiceProvider.Instance.GetService<IRalsaVioServiceV1>();

            // Identifies the caller to the service by application name and version, client and
            // domain ids, two-letter UI language, this plug-in's product id, and OS version and
            // platform. For example, a French UI sends "fr" as Language.
            RequestFrameworkInfosV1 requestFrameworkInfos = new RequestFrameworkInfosV1
            {
                ApplicationName = Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.ApplicationName,
                ClientId = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.ClientId,
                DomainId = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.DomainId,
                IdentificationKind = Lanlavik.ServiceModel.SaasIdentificationKind.App,
                ApplicationVersion = new Version(Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.Version),
                Language = Lanlavik.Progiciel.ServiceModel.ClientContext.Current.Language.TwoLetterISOLanguageName,
                PluginProductId = PlugInProductId,
                OSVersion = Lanlavik.Data.Deployment.ExtendedOSHelper.GetCustomNumberVersion(Lanlavik.Data.Deployment.ExtendedOSHelper.CurrentOSInfo),
                OSPlatform = (int)Lanlavik.Data.Deployment.ExtendedOSHelper.CurrentOSInfo.Platform
            };

            // Wraps the subclass's ApplicationInfoV1 string as the second request argument.
            RequestApplicationInfosV1 requestApplicationInfos = GetApplicationInfosV1();


            // Any exception thrown by the service call or the mapping is caught below. It leaves
            // an empty cache, and because GetMessages reloads on an empty cache, the next call
            // contacts the service again.
            try
            {
                // Synchronous service call returning the raw V1 message list in response.Value.
                SimpleBusinessResult<IList<DashBoardMessageV1>> response = infoService.GetMessages(requestFrameworkInfos, requestApplicationInfos);

                // Built in full before being assigned, so the cache never holds a partially mapped
                // list.
                List<UIDashBoardMessage> lumsg = new List<UIDashBoardMessage>();

                foreach (var msg in response.Value)
                {
                    // A null entry ends the loop, so messages after it in the response are not
                    // added.
                    if (msg == null) break;
                    // Maps the service message into a UI message. The constructor HTML-decodes the
                    // content and starts the message unread. The integer display context is cast
                    // to the local enum, and the action list starts empty.
                    UIDashBoardMessage uimsg = new UIDashBoardMessage(msg.Id, msg.Title, msg.SendDate, msg.Content, msg.Important, (Data.DashBoard.DisplayContext)msg.DisplayContext, new List<UIDashBoardVisualAction>());
                    // Each action is attached to the message just built, using that message's id.
                    foreach (var act in msg.Actions)
                    {
                        if (act == null) break;
                        // Each action receives the message's display context as its execution
                        // context, not a value of its own. Building the visual action also looks
                        // up the action type to pick up its icon.
                        uimsg.Actions.Add(new UIDashBoardVisualAction(uimsg.Id, act.ActionId, act.ActionTypeId, act.Arguments, act.Title, (Data.DashBoard.DisplayContext)msg.DisplayContext));
                    }
                    lumsg.Add(uimsg);
                }

                // Replaces the cache only after the whole response has been mapped.
                _messages = lumsg;
            }
            catch (Exception e)
            {
                // On failure the cache is set to an empty list rather than null. The failure is
                // traced and not reported to the caller, so GetMessages then returns whatever
                // AcceptMessages makes of an empty list.
                _messages = new List<UIDashBoardMessage>();
                Trace.Write(e, "Error on retrieving DashBoard messages... (IRalsaVioServiceV1.GetMessages)");
            }
        }
        #endregion


        /// <summary>
        /// Gets the messages from the DashBoard plugin or the manager. The returned list contains the message formated to be displayed.
        /// </summary>
        /// <returns>Business result contains a list of message. Null if error.</returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public BusinessResult<List<UIDashBoardMessage>> GetMessages()
        {
            // A cache that is null or holds no messages triggers a load. Once a non-empty list is
            // cached, later calls reuse it until ResetMessages clears it.
            if (_messages == null || _messages.IsEmpty())
            {
                // Subclasses can turn off server loading; they then start from an empty list
                // instead.
                if (LoadMessagesFromServer)
                    UpdateMessages();
                else
                    _messages = new List<UIDashBoardMessage>();
            }
            // The cached list is passed to the subclass on every call. Read state, deletions or
            // other changes the subclass applies are reflected in the returned result, whose value
            // may be null on error.
            BusinessResult<List<UIDashBoardMessage>> res = AcceptMessages(_messages);
            return res;
        }

        /// <summary>
        /// Resets message, ask the service for a new version.
        /// </summary>
        public void ResetMessages()
        {
            // Clearing to null forces the next GetMessages call to query the service again.
            _messages = null;
        }
        #region RequestApplicationInfosV1
        /// <summary>
        /// Gets RequestApplicationInfosV1 object according to application identification V1.
        /// </summary>
        /// <returns>RequestApplicationInfosV1 object v1.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public RequestApplicationInfosV1 GetApplicationInfosV1()
        {
            // Builds a fresh request object on each call from the subclass's ApplicationInfoV1
            // string.
            return new RequestApplicationInfosV1() { Infos = ApplicationInfoV1 };
        }
        #endregion RequestApplicationInfosV1

        /// <summary>
        /// Determines if there is a new (unread) message to display.
        /// </summary>
        /// <returns>Business result.</returns>
        public BusinessResult<bool> HasNewMessage()
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            // Calling GetMessages may load from the server, and it always runs AcceptMessages.
            BusinessResult<List<UIDashBoardMessage>> msg = GetMessages();
            br.Merge(msg);
            // Errors from GetMessages are merged first; Value is assigned only when that result
            // succeeded.
            if (msg.IsSuccess)
            {
                // True when at least one message has IsRead false. A null list or an empty list
                // gives false.
                br.Value = msg.Value != null && msg.Value.Any(x => !x.IsRead);
            }

            return br;
        }

        /// <summary>
        /// Determines if there is a message to display.
        /// </summary>
        /// <returns>Business result.</returns>
        public BusinessResult<bool> HasMessage()
        {
            BusinessResult<bool> br = new BusinessResult<bool>();
            BusinessResult<List<UIDashBoardMessage>> msg = GetMessages();
            br.Merge(msg);
            if (msg.IsSuccess)
            {
                // True for any non-empty list, read or not.
                br.Value = msg.Value != null && msg.Value.Count > 0;
            }

            return br;
        }
    }
    #endregion
    #region UIDashBoardActionBase
    /// <summary>
    /// Represents a message action
    /// </summary>
    public abstract class UIDashBoardActionBase
    {
        /// <summary>
        /// Reference object description, type <see cref="RefObjectDescriptionEx&lt;T&gt;"/>, for objects <see cref="DashBoardMessageDataProviderBase"/>.
        /// </summary>
        internal static RefObjectDescriptionEx<UIDashBoardActionBase> Description = new RefObjectDescriptionEx<UIDashBoardActionBase>(ObjectScope.System);

        /// <summary>
        /// Run flag for this action instance: 0 when idle, 1 while ExecuteInternal is running. It
        /// is changed only through Interlocked calls.
        /// </summary>
        int _executing = 0;

        #region Organization of execution organization
        /// <summary>
        /// Runs BeforeExecute, then Execute, then AfterExecute, stopping at the first step whose
        /// result is not a success. All errors reach the returned result. A call made while the
        /// same instance is already running does nothing and returns an empty result.
        /// </summary>
        internal BusinessResult ExecuteInternal(string messageId, int actionId, string arguments)
        {
            var res = new BusinessResult();

            bool executed = false;
            try
            {
                // Atomically moves the flag from 0 to 1. Only the caller that sees the old value 0
                // goes on; a concurrent caller sees 1 and skips the body.
                executed = (Interlocked.CompareExchange(ref _executing, 1, 0) == 0);

                if (executed)
                {
                    BusinessResult br = new BusinessResult();

                    br.Merge(BeforeExecute(messageId, actionId, arguments));

                    // Execute runs only if BeforeExecute left no error in the merged result.
                    if (br.IsSuccess)
                    {
                        br.Merge(Execute(messageId, actionId, arguments));
                        // AfterExecute runs only after a successful Execute. The
                        // download-and-process action relies on this to record an executed action
                        // only when the download work succeeded.
                        if (br.IsSuccess) br.Merge(AfterExecute(messageId, actionId, arguments));
                    }

                    res.Merge(br);
                }
            }
            finally
            {
                // The flag is released only by the call that acquired it, and in a finally block,
                // so an exception thrown by a step does not leave the action blocked for later
                // calls.
                if (executed)
                    Interlocked.Exchange(ref _executing, 0);
            }

            return res;
        }

        /// <summary>
        /// Method positioning a condition to the execution of the action or not.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="arguments">Arguments to depacket.</param>
        /// <returns>BusinessResult.</returns>
        protected virtual BusinessResult BeforeExecute(string messageId, int actionId, string arguments)
        {
            // Default precondition: an empty result, which counts as success and lets Execute run.
            return new BusinessResult();
        }

        /// <summary>
        /// Override to execute after an action success.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        ///<param name="arguments">Arguments depacket.</param>
        /// <returns>Business result.</returns>
        protected virtual BusinessResult AfterExecute(string messageId, int actionId, string arguments)
        {
            // Default post-step does nothing and reports success.
            return new BusinessResult();
        }
        #endregion

        /// <summary>
        /// Question mark icon path.
        /// </summary> 
        public virtual string Icon { get { return ""; } }

        #region RegisterType

        /// <summary>
        /// Registers a type as specialized action 
        /// <remarks>"TRegisteresType" attribut is the specialized UIDashBoardActionBase.</remarks>
        /// </summary>
        /// <exception cref="ArgumentNullException"> if argument is null</exception>
        /// <exception cref="ArgumentException"> if id is not correct
        /// <exception cref="InvalidOperationException"> if unable to regiter object
        /// <exception cref="InvalidOperationException"> if invalid default. Regitered type already identified as default
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public static void RegisterType<TRegisteredObject>() where TRegisteredObject : UIDashBoardActionBase
        {
            // Adds the action type to the static description under the id given in its
            // RefObjectDescription attribute, so the type id can later be resolved to an instance.
            Description.RegisterType<TRegisteredObject>();
        }

        #endregion

        /// <summary>
        /// Execute an action when it is possible.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="arguments">Arguments to depacket.</param>
        public abstract BusinessResult Execute(string messageId, int actionId, string arguments);
    }
    #endregion UIDashBoardActionBase

    #region Action Implementation

    #region DownloadFileUIDashBoardActionBase
    /// <summary>
    /// Template action to download a file.
    /// </summary>
    public abstract class DownloadFileUIDashBoardActionBase : UIDashBoardActionBase
    {

        /// <summary>
        /// Method called after a file has been downloaded successfully.
        /// </summary>
        /// <param name="filePath">Path to downloaded file.</param>
        /// <returns>BusinessResult.</returns>
        protected abstract BusinessResult AfterDownloadSuccess(string filePath);

        /// <summary>
        /// Do the MainAction, after control URI, download the file and call AfterDownloadSuccess, AfterDownloadError or AfterDownloadCanceled according to the result of downloading.
        /// </summary>
        /// <param name="uri">Uri of file to download.</param>
        /// <returns>BusinessResult.</returns>
        protected BusinessResult DownloadFileAndDoAction(Uri uri)
        {
            BusinessResult br = new BusinessResult();

            // A null address ends the method with an error before any network call is made.
            if (uri == null)
            {
                br.AddError(BusinessErrorKinds.DashBoard.AttachedFileAdressEmptyError, "DashBoard.Common.DownloadFileImpossibleNoAdress", string.Empty);
                return br;
            }

            String fileName;
            // The file name is resolved with a separate request before the download itself starts.
            try
            {
                // Only WebException is caught here; any other exception thrown while resolving the
                // name propagates to the caller.
                fileName = GetFileNameFromHttpResponse(uri);
            }
            catch (System.Net.WebException e)
            {
                Trace.Write(e, TraceLevel.Info);
                br.AddError(BusinessErrorKinds.DashBoard.AttachedFileAdressIncorrectError, "DashBoard.Common.DownloadFileImpossibleNoConnection", uri.ToString());
                return br;
            }

            // No name from the header, the final response address or the request path means
            // nothing is downloaded.
            if (String.IsNullOrEmpty(fileName))
            {
                br.AddError(BusinessErrorKinds.DashBoard.AttachedFileAdressIncorrectError, "DashBoard.Common.DownloadFileImpossibleNoFileName", uri.ToString());
                return br;
            }

            // Normalised temp folder. It serves as the download location and as the reference for
            // the directory check below.
            string tempFolder = System.IO.Path.GetFullPath(System.IO.Path.GetTempPath());
            // Full target path in the temp folder. For example, with temp C:\Temp\ and name
            // report.pdf, the result is C:\Temp\report.pdf.
            string maintenancePackagingLocalPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(tempFolder, fileName));
            // Requires the resolved file to sit directly in the temp folder; the comparison
            // ignores case and any trailing separator. For example, C:\Temp\report.pdf has
            // directory C:\Temp and passes, while a name resolving to C:\x.pdf has directory C:\
            // and is refused with the no-file-name error.
            if (!string.Equals(System.IO.Path.GetDirectoryName(maintenancePackagingLocalPath),
                               tempFolder.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar),
                               StringComparison.OrdinalIgnoreCase))
            {
                br.AddError(BusinessErrorKinds.DashBoard.AttachedFileAdressIncorrectError, "DashBoard.Common.DownloadFileImpossibleNoFileName", uri.ToString());
                return br;
            }

            Lanlavik.Net.HttpFileDownloader downloader = new Lanlavik.Net.HttpFileDownloader();
            // Downloads with the default wait options, using localized title and progress texts.
            // The outcome is read afterwards from the downloader's flags rather than from a return
            // value.
            downloader.DownloadFile(uri, maintenancePackagingLocalPath, WaitOptions.Default, 
                                    FrameworkResources.Instance.GetString("DashBoard.Common.TitleDownloadAttachedFile"),
                                    FrameworkResources.Instance.GetString("DashBoard.Common.DonwloadingFile"));

            BusinessResult brl = new BusinessResult();


            // Outcomes are checked in order: success, then cancel, then a recorded exception. If
            // none of them is set, no hook runs and the result stays a success.
            if (downloader.DownloadSucces)
            {
                // Success passes the local path to the subclass hook, which opens or processes the
                // file.
                brl.Merge(AfterDownloadSuccess(maintenancePackagingLocalPath));
            }
            else if (downloader.DownloadCanceled)
            {
                // A cancel is reported through an overridable hook, which adds an error by
                // default.
                brl.Merge(AfterDownloadCanceled());
            }
            else if (downloader.DownloadException != null)
            {
                // The error hook runs before the exception is traced at info level.
                brl.Merge(AfterDownloadError(downloader.DownloadException));
                Trace.Write(downloader.DownloadException, TraceLevel.Info);
            }

            // Hook results are added after any earlier errors so that the caller gets a single
            // result.
            br.Merge(brl);

            return br;
        }

        /// <summary>
        /// Gets file name of the download file.
        /// </summary>
        /// <param name="uri"><see cref="Uri" /> to download.</param>
        /// <returns><see cref="String" />File name.</returns>
        private static string GetFileNameFromHttpResponse(Uri uri)
        {
            // Starts empty, and each source below is tried only while the name is still empty:
            // first the Content-Disposition header, then the final response address, then the
            // request address.
            String fileName = string.Empty;
            System.Net.WebRequest req = System.Net.WebRequest.Create(uri);
            // A failed request throws here, before the try block, and the caller catches it as
            // WebException.
            System.Net.WebResponse response = req.GetResponse();
            try
            {
                // Only the headers are read; the response is closed without reading the body.
                string contenDisposition = response.Headers.Get("Content-Disposition");
                if (contenDisposition != null && contenDisposition.Contains("filename="))
                {
                    // Takes everything after the first "filename=". For example, "attachment;
                    // filename=report.pdf; size=10" captures "report.pdf; size=10".
                    fileName = Regex.Match(contenDisposition, @"filename=(.*)").Groups[1].ToString();
                    // Keeps the part before the first semicolon; in the example above this leaves
                    // "report.pdf".
                    if (fileName.Contains(";"))
                    {
                        fileName = fileName.Split(';')[0];
                    }
                    // Trims spaces and keeps only the last path segment, so a header value such as
                    // dir/report.pdf yields report.pdf.
                    fileName = System.IO.Path.GetFileName(fileName.Trim());
                }
                // Falls back to the last segment of the address that finally answered the request,
                // which can differ from the requested uri.
                if (string.IsNullOrEmpty(fileName) && response.ResponseUri != null && !string.IsNullOrEmpty(response.ResponseUri.OriginalString))
                {
                    fileName = System.IO.Path.GetFileName(response.ResponseUri.OriginalString);
                }
            }
            finally
            {
                // Releases the connection whether or not header parsing threw.
                response.Close();
            }

            // Last fallback: the file name part of the requested uri's local path. For an address
            // ending in /files/report.pdf this gives report.pdf.
            if (string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(uri.LocalPath))
            {
                try
                {
                    // Path.GetFileName can throw ArgumentException on characters not allowed in
                    // paths. The name then stays empty, and the caller reports the no-file-name
                    // error.
                    fileName = System.IO.Path.GetFileName(uri.LocalPath);
                }
                catch (ArgumentException)
                {
                    // possible avec le caractère < dans le nom du fichier
                }

            }
            return fileName;
        }

        /// <summary>
        /// Method called in DownloadFileAndDoAction If the result of DownloadFiles return error (System.Exception).
        /// </summary>
        /// <param name="e">Exception from the DownloadFile.</param>
        /// <returns>BusinessResult.</returns>
        protected virtual BusinessResult AfterDownloadError(Exception e)
        {
            // Turns the download exception into a failed-download error that carries the exception
            // message.
            BusinessResult res = new BusinessResult();
            res.AddError(BusinessErrorKinds.DashBoard.AttachedFileDownloadFailedError, "DashBoard.Common.DonwloadFailed", e.Message);
            return res;
        }

        /// <summary>
        /// Method called in DownloadFileAndDoAction If the result of DownloadFiles return that the dowload is cancelled.
        /// </summary>
        /// <returns>BusinessResult.</returns>
        protected virtual BusinessResult AfterDownloadCanceled()
        {
            BusinessResult res = new BusinessResult();
            // The cancel error is added with a null message key, unlike the other errors, which
            // name a resource key.
            res.AddError(BusinessErrorKinds.DashBoard.AttachedFileDownloadCanceledError, null);
            return res;
        }
    }
    #endregion

    #region DownloadAndOpenFileUIDashBoardAction
    /// <summary>
    /// Download a file and open it action.
    /// </summary>
    [RefObjectDescription(Id = "{8C234107-C016-4EF5-8125-D28139D805E2}", Default = false)]
    public class DownloadAndOpenFileUIDashBoardAction : DownloadFileUIDashBoardActionBase
    {
        /// <summary>
        /// Opening a file icon path.
        /// </summary> 
        public override string Icon { get { return "IconeOuvrirDocument"; } } //exe, doc, xcl, ...

        /// <summary>
        /// Download a file from an HTTP URI and Open the file via the OpenAction. The retrieve file is send to a temporaries folder.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="arguments">Is supposed to contain a valid Download Url else, the method returns an error.</param>
        /// <returns>BusinessResult.</returns>
        public override BusinessResult Execute(string messageId, int actionId, string arguments)
        {
            BusinessResult res = new BusinessResult();

            // Arguments are a serialized data contract; its FileUrl is the address to download.
            Data.DashBoard.ActionDownloadFileAndOpenShellArguments args = DataContractSerializerHelper.Deserialize<Data.DashBoard.ActionDownloadFileAndOpenShellArguments>(arguments);
            // DownloadFileAndDoAction performs the address check and the download; on success it
            // calls AfterDownloadSuccess, which starts the file.
            res.Merge(DownloadFileAndDoAction(args.FileUrl));

            return res;
        }

        /// <summary>
        /// Overrided method called after a file has been downloaded successfully. Executes the downloded file.
        /// </summary>
        /// <param name="filePath">Path to downloaded file.</param>
        protected override BusinessResult AfterDownloadSuccess(string filePath)
        {
            BusinessResult res = new BusinessResult();
            try
            {
                // Starts the downloaded file by path, so what happens depends on how the system
                // handles that file type.
                System.Diagnostics.Process.Start(filePath);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Report a failed attached file opening.
                res.AddError(BusinessErrorKinds.DashBoard.AttachedFileOpenError,"DashBoard.Common.AttachedFileOpenError",filePath);
            }
            return res;
        }
    }
    #endregion

    #region OpenHyperlinkUIDashBoardAction
    /// <summary>
    /// Hyberlink action.
    /// </summary>
    [RefObjectDescription(Id = "{5A03D6F4-A517-46F4-B295-62F0361D1342}", Default = false)]
    public class OpenHyperlinkUIDashBoardAction : UIDashBoardActionBase
    {

        /// <summary>
        /// Hyperlink icon path.
        /// </summary> 
        public override string Icon { get { return "IconeInternet"; } }

        /// <summary>
        /// Execute an Uri in the web browser.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="arguments">Action depacket.</param>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "process")]
        public override BusinessResult Execute(string messageId, int actionId, string arguments)
        {
            BusinessResult res = new BusinessResult();

            // Arguments are deserialized into the web-url data contract.
            Data.DashBoard.ActionOpenWebUrlArguments args = DataContractSerializerHelper.Deserialize<Data.DashBoard.ActionOpenWebUrlArguments>(arguments);
            // Starts the URL string through the system handler. The returned process is not used,
            // and the method always returns an empty result.
            System.Diagnostics.Process process = System.Diagnostics.Process.Start(args.WebUrl.ToString());

            return res;
        }
    }
    #endregion

    #region DownloadAndProcessFileUIDashBoardAction
    /// <summary>
    /// Download a file and execute it action.
    /// </summary>
    [RefObjectDescription(Id = "{7B2DB1FF-324C-4D6C-9E45-03E47AA0136B}", Default = false)]
    public class DownloadAndProcessFileUIDashBoardAction : DownloadFileUIDashBoardActionBase
    {
        /// <summary>
        /// File type from the last Execute call on this instance. It is kept here because
        /// AfterDownloadSuccess receives only the path. The run flag in ExecuteInternal keeps two
        /// runs on one instance from overlapping.
        /// </summary>
        private string _fileType;

        /// <summary>
        /// Downlaod and execute a file icon path.
        /// </summary> 
        public override string Icon { get { return "Icone-3D0BD6B"; } }

        /// <summary>
        /// Download a file from an HTTP URI and execute the file via the PlugIn. The retrieved file is send to a temporaries folder.
        /// </summary>
        /// <returns>BusinessResult.</returns>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="arguments">Is supposed to contain a valid Download Url else, the method returns an error.</param>
        public override BusinessResult Execute(string messageId, int actionId, string arguments)
        {
            BusinessResult res = new BusinessResult();

            Data.DashBoard.ActionDownloadFileAndExecuteArguments args = DataContractSerializerHelper.Deserialize<Data.DashBoard.ActionDownloadFileAndExecuteArguments>(arguments);

            // Must be set before the download, because AfterDownloadSuccess is called from inside
            // DownloadFileAndDoAction.
            _fileType = args.FileType; // To Know File Type before AfterDownloadSuccess
            res.Merge(DownloadFileAndDoAction(args.FileUrl));

            return res;
        }

        /// <summary>
        /// Overrided method called after a file has been downloaded successfully. Executes the downloded file.
        /// </summary>
        /// <param name="filePath">Path to downloaded file.</param>
        protected override BusinessResult AfterDownloadSuccess(string filePath)
        {
            BusinessResult res = new BusinessResult();

            // Resolves the registered dashboard provider through a new object context and lets it
            // handle the downloaded file with the stored type.
            ObjectContext context = new ObjectContext(null);
            BusinessResult br = context.InstanceFor(DashBoardMessageDataProviderBase.Description).DoProcessAttachedFile(filePath, _fileType);

            res.Merge(br);
            return res;
        }

        /// <summary>
        /// Overrided method called after an action execute. Mark the action result done depending of TreatmentKind parameter.
        /// </summary>
        /// <param name="messageId">Message id which the action belongts to.</param>
        /// <param name="actionId">Action id to execute.</param>
        /// <param name="arguments">Action depacket.</param>
        protected override BusinessResult AfterExecute(string messageId, int actionId, string arguments)
        {
            // Deserializes the arguments again, because only the raw string reaches this step.
            Data.DashBoard.ActionDownloadFileAndExecuteArguments args = DataContractSerializerHelper.Deserialize<Data.DashBoard.ActionDownloadFileAndExecuteArguments>(arguments);
            // When BellaTroTreatmentOnce is set, the action is recorded as executed on the
            // provider, so that IsExecuted can later report it.
            if (args.BellaTroTreatmentOnce)
            {
                ObjectContext context = new ObjectContext(null);
                DashBoardMessageDataProviderBase manager = context.InstanceFor(DashBoardMessageDataProviderBase.Description);

                // The provider's result becomes the step result. If no provider is resolved, the
                // step returns an empty success.
                if (manager != null) return manager.MarkExecutedAction(messageId, actionId);
            }
            return new BusinessResult();
        }

    }
    #endregion
    #endregion
}
