/*
 * Runs report rendering through a native library. The constructor may first hook the native form
 * managers into a running WPF application, then loads the interop object that later commands go
 * through. Each export, preview and print method wraps its own settings together with
 * RenderSettings in a GenerateParams and hands it to GenerateAndReturnBr. Generate serializes
 * those parameters to a temporary file, sends that file's path with the command, and deletes the
 * file once the native call ends. The separated-value reply becomes a BusinessResult whose leading
 * true/false flag chooses success, cancellation (a warning) or an error.
 * GetReportDescriptionStream takes its own route, exchanging a serialized grid description for a
 * stream over a file the native side produces.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.IO;
using Lanlavik.Reporting.Data.ReportDescription;
using Lanlavik.Reporting.NativeInterop;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Implémente l'interface <see cref="Lanlavik.Reporting.Rendering.IReportRendering"/>
    /// </summary>
    internal class NativeRender : NativeReporting, IReportRendering
    {
        #region Properties

        // Gets the render settings.
        public RenderSettings RenderSettings  { get; internal set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur de <see cref="NativeRender"/>
        /// </summary>
        /// <param name="renderSettings">Paramêtres de la génération</param>
        public NativeRender(RenderSettings renderSettings)
        {
            // The visual interop is set up only when no NativeApplication instance exists yet and
            // a WPF Application with a main window is running; in any other process this step is
            // skipped and only the interop object below is loaded.
            if (NativeApplication._instance == null && System.Windows.Application.Current != null && System.Windows.Application.Current.MainWindow != null)
            {
                LoadReportVisualInterop();
            }

            // RenderSettings is stored here and later paired with each method's own settings in
            // GenerateParams, so every export, preview and print sends these settings.
            this.RenderSettings = renderSettings;

            // The DLL path and type name must be set before Load, and only the loaded object is
            // passed to SetNativeWorldConnector at the end of construction.
            InteropObject interop = new InteropObject();
            interop.DllName = NativeReportPath.NativeReportDllPath;
            interop.TypeName = "TNRInterop";
            interop.Load();

            SetNativeWorldConnector(interop);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Allows the dll visual interop to be configured.
        /// </summary>
        /// <exception cref="System.Exception">
        /// if an exception is thrown while trying to load the visual interop,
        /// source instance is re-thrown,
        /// but before, NativeFormManager are disposed if one of them were created.
        /// </exception>
        private void LoadReportVisualInterop()
        {
            // When the form managers are already active, only the terminate handler is added (else
            // branch); the country/language handler is attached only on the path that activates
            // the managers here.
            if (NativeFormManagers.Active == false)
            {
                try
                {
                    // SetFormManagers runs first because the next lines read members of
                    // NativeFormManagers; the catch block checks Active to tell whether this call
                    // got far enough to need undoing.
                    NativeFormManagers.SetFormManagers(new ReportingFormManager());

                    NativeFormManagers.DelphiDll.BeforeApplicationTerminate += new EventHandler(DelphiDll_BeforeApplicationTerminate);

                    NativeFormManagers.DelphiDll.GetCountryAndLanguageEventArgs += new EventHandler<GetCountryAndLanguageEventArgs>(DelphiDll_GetCountryAndLanguageEventArgs);

                    // The as cast yields null when NativePopupActions is not that Action type, so
                    // ContextMenuSource is then set to null instead of an exception being thrown.
                    UIManager.Instance.ContextMenuSource = NativeFormManagers.NativePopupActions as Lanlavik.Windows.Input.Action;
                }
                catch (Exception)
                {
                    // Active is true here only if activation succeeded before a later step failed;
                    // the DLL wrapper is then disposed so the managers are not left half
                    // configured when the exception propagates.
                    if (NativeFormManagers.Active)
                    {
                        NativeFormManagers.DelphiDll.Dispose();
                    }

                    // L'appel à la méthode GetFrame est inutile, elle ne sert à rien mais elle permet de suite de 
                    // debugguer le projet en C# dans Delphi.
                    // En effet, Delphi ne parvient pas à tracer ce qu'il se passe dans le fonction lorsque 
                    // debuggage en C#.
                    StackTrace stackTrace = new StackTrace(true);
                    for (int i = 0; i < stackTrace.FrameCount; i++)
                    {
                        stackTrace.GetFrame(i);
                    }

                    // throw; rethrows the caught exception with its original stack trace, so the
                    // constructor fails with the first error.
                    throw;
                }
            }
            else
            {
                NativeFormManagers.DelphiDll.BeforeApplicationTerminate += new EventHandler(DelphiDll_BeforeApplicationTerminate);
            }
        }

        private void DelphiDll_GetCountryAndLanguageEventArgs(object sender, GetCountryAndLanguageEventArgs e)
        {
            // Answers the native side's request for country and language from
            // LocalizedResourceManager.UICulture, filling the event args in place.
            GetCountryAndLanguageEventArgs.SetCountryAndLanguage(e, LocalizedResourceManager.UICulture);
        }

        protected override void DisposeManagedResources()
        {
            // Handlers are removed only while the managers are active; removing with a new
            // delegate instance works because delegates compare equal by target and method, so
            // this instance's own subscriptions are the ones detached.
            if (NativeFormManagers.Active)
            {
                NativeFormManagers.DelphiDll.BeforeApplicationTerminate -= new EventHandler(DelphiDll_BeforeApplicationTerminate);
                NativeFormManagers.DelphiDll.GetCountryAndLanguageEventArgs -= new EventHandler<GetCountryAndLanguageEventArgs>(DelphiDll_GetCountryAndLanguageEventArgs);
            }

            // Base disposal runs last, after this object's event handlers are detached.
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Before application terminate.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void DelphiDll_BeforeApplicationTerminate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns the native reply into a BusinessResult&lt;string&gt;. A null or empty reply yields
        /// a result with nothing added and Value left unset; otherwise field 0 is a true/false flag
        /// and Value receives whatever follows the fields consumed below.
        /// </summary>
        internal BusinessResult<string> GenerateAndReturnBr(string command, GenerateParams generateParams)
        {
            string response = Generate(command, generateParams);

            string[] fields = null;
            if(!string.IsNullOrEmpty(response))
            {
                fields = response.Split(new string[] { CommandArgs.SEPARATORSTR }, StringSplitOptions.None);
            }

            BusinessResult<string> ret = new BusinessResult<string>();
            if(fields != null && fields.Length > 0)
            {
                // With a false flag, a missing or empty second field means the generation was
                // cancelled, reported as a warning with an empty Value; a non-empty second field
                // is the native error message, reported as an error.
                if (!CommandArgs.GetTrueFalseValue(fields[0]))
                {
                    if(fields.Length == 1 || string.IsNullOrEmpty(fields[1]))
                    {
                        ret.AddWarning(BusinessErrorKinds.ReportingProcess.CancelGenerationError, ResourceTypes.Errors, "Errors.CancelReportingGenerationError");
                        response = string.Empty;
                    }
                    else
                    {
                        ret.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, ResourceTypes.Errors, "Errors.ExceptionOnReportingGenerationError", fields[1]);
                        if (fields.Length > 2)
                        {
                            // The offset skips the flag, the message and two separators, so the
                            // payload keeps its own separators: for flag F, message "boom" and
                            // reply F+sep+"boom"+sep+"a"+sep+"b", the start index is
                            // len(F)+len(sep)+4+len(sep) and Value becomes "a"+sep+"b".
                            response = response.Substring(fields[0].Length + CommandArgs.SEPARATORSTR.Length + fields[1].Length + CommandArgs.SEPARATORSTR.Length);
                        }
                        else
                        {
                            response = string.Empty;
                        }
                    }
                }
                else if (fields.Length > 1)
                {
                    // On success only the flag and one separator are dropped, so F+sep+"x"+sep+"y"
                    // gives Value "x"+sep+"y"; Preview splits this remainder into its path and
                    // print flag.
                    response = response.Substring(fields[0].Length + CommandArgs.SEPARATORSTR.Length);
                }
                else
                {
                    response = string.Empty;
                }

                // Value is set on every path that had at least one field, including the warning
                // and error paths.
                ret.Value = response;
            }

            return ret;
        }

        /// <summary>
        /// Returns the raw native reply; the command's argument is not the parameters themselves
        /// but the path of a temporary file holding them.
        /// </summary>
        private string Generate(string command, GenerateParams generateParams)
        {
            string tempFileName = string.Empty;

            using (StringStream stream = new StringStream(256))
            {
                ArgumentsFormatter argumentsFormatter = new ArgumentsFormatter();

                // Parameters are serialized as UTF-16 (Encoding.Unicode) into the in-memory
                // stream, which is rewound so the copy starts at its first byte; without the Seek
                // the copy would begin at the end and write nothing.
                argumentsFormatter.Serialize(stream, generateParams, Encoding.Unicode);
                stream.Seek(0, SeekOrigin.Begin);

                try
                {
                    // Path.GetTempFileName creates an empty file on disk, which is why
                    // FileMode.Open succeeds on it.
                    tempFileName = Path.GetTempFileName();
                    using (FileStream fileStreamTempParams = new FileStream(tempFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        StreamHelper.CopyStream(stream, fileStreamTempParams);
                    }
                }
                catch (IOException)
                {
                    // On an I/O failure the partial file is removed and the path cleared, so the
                    // native call below still runs but receives an empty argument instead of a
                    // path.
                    if (File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }
                    tempFileName = string.Empty;
                }
            }

            try
            {
                // The temporary file exists for the whole native call and is removed only in the
                // finally block, after the reply returns or an exception leaves.
                return base.ExecuteToNativeWorld(command, tempFileName);
            }
            finally
            {
                try
                {
                    // A failed delete is swallowed so a cleanup error does not replace the native
                    // reply or an exception already in flight.
                    if (!string.IsNullOrEmpty(tempFileName) && File.Exists(tempFileName))
                    {
                        File.Delete(tempFileName);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Generates in format image
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public BusinessResult ExportToImage(ExportImageSettings settings)
        {
            return GenerateAndReturnBr(NativeRenderCommands.ExportToImage, new GenerateParams(this.RenderSettings, settings));
        }

        /// <summary>
        /// Generates in format pdf
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public BusinessResult ExportToPdf(ExportPdfSettings settings)
        {
            return GenerateAndReturnBr(NativeRenderCommands.ExportToPdf, new GenerateParams(this.RenderSettings, settings));
        }

        /// <summary>
        /// Generates in format rtf
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public BusinessResult ExportToRtf(ExportRtfSettings settings)
        {
            // RTF, text and XML all send the same Export command; the format is told apart only by
            // the settings object carried inside GenerateParams.
            return GenerateAndReturnBr(NativeRenderCommands.Export, new GenerateParams(this.RenderSettings, settings));
        }

        /// <summary>
        /// Generates in format text
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public BusinessResult ExportToTxt(ExportTxtSettings settings)
        {
            return GenerateAndReturnBr(NativeRenderCommands.Export, new GenerateParams(this.RenderSettings, settings));
        }

        /// <summary>
        /// Generates in format xml
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <returns></returns>
        public BusinessResult ExportToXml(ExportXmlSettings settings)
        {
            return GenerateAndReturnBr(NativeRenderCommands.Export, new GenerateParams(this.RenderSettings, settings));
        }

        /// <summary>
        /// Previews the specified settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public BusinessResult Preview(PreviewSettings settings)
        {
            BusinessResult<string> result = GenerateAndReturnBr(NativeRenderCommands.Preview, new GenerateParams(this.RenderSettings, settings));


            // Only a successful result with a non-empty Value is inspected: field 0 is the path of
            // a PDF produced during the preview and field 1 a true/false flag saying a print
            // happened, so path+sep+true raises both events.
            if (result != null && result.IsSuccess && !string.IsNullOrEmpty(result.Value))
            {
                string[] fields = result.Value.Split(new string[] { CommandArgs.SEPARATORSTR }, StringSplitOptions.None);
                if (fields.Length > 0)
                {
                    if (!string.IsNullOrEmpty(fields[0]))
                    {
                        string exportPdfPath = fields[0];
                        // The path is written into settings.ExportPdfSettings before the event
                        // fires, so handlers find it there as well as in the event args.
                        settings.ExportPdfSettings.ExportFilePath = exportPdfPath;
                        settings.DoPdfGeneratedInPreview(this, new PdfGeneratedInPreviewEventArgs(exportPdfPath));
                    }

                    if (fields.Length > 1 && CommandArgs.GetTrueFalseValue(fields[1]))
                    {
                        settings.DoPrintGeneratedInPreview(this, new PrintGeneratedInPreviewEventArgs());
                    }
                }
            }

            // The result is returned as produced by GenerateAndReturnBr, its Value still holding
            // the separated preview fields.
            return result;
        }

        /// <summary>
        /// Prints the specified settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public BusinessResult Print(PrintSettings settings)
        {
            return GenerateAndReturnBr(NativeRenderCommands.Print, new GenerateParams(this.RenderSettings, settings));
        }

        /// <summary>
        /// Get a Stream of the ReportDescription.
        /// </summary>
        /// <param name="tabReportDescription">Description du rapport</param>
        /// <returns></returns>
        public BusinessResult<Stream> GetReportDescriptionStream(TabularReportDescription tabReportDescription)
        {
            // Value starts null and stays null on every error path, and also when the reply has a
            // shape not handled below.
            BusinessResult<Stream> result = new BusinessResult<Stream>();
            result.Value = null;

            string tempFileName = string.Empty;
            try
            {
                // Creating the temporary file is done first and separately; if it fails, an error
                // is recorded and the serialization and native call are skipped.
                tempFileName = Path.GetTempFileName();

                if (!File.Exists(tempFileName))
                {
                    result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.NoDetectedDataFromGridError", tempFileName);
                }
            }
            catch (IOException e)
            {
                Trace.WriteLine("GetReportDescriptionStream:");
                Trace.Write(e.Message);

                result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.FilePathDescriptionError", e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                Trace.WriteLine("GetReportDescriptionStream:");
                Trace.Write(e.Message);

                result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.FilePathDescriptionError", e.Message);
            }

            if (result.IsSuccess)
            {
                try
                {
                    try
                    {
                        // The description is written as UTF-8 text over the empty temporary file,
                        // and the writer is closed before the native call so the file is complete
                        // when the native side reads it.
                        string dataMarkup = SerializeHelper.Serialize(tabReportDescription);
                        using (StreamWriter writer = new StreamWriter(tempFileName, false, Encoding.UTF8))
                        {
                            writer.Write(dataMarkup);
                            writer.Flush();
                        }

                        string reportDescriptionRequestResponse = base.ExecuteToNativeWorld(NativeRenderCommands.GetReportDescriptionStream, tempFileName);

                        // Two fields with a false flag mean a native error whose message is field
                        // 1; a single field is the path of the produced file. Other shapes add
                        // nothing, leaving the result successful with a null Value.
                        string[] fields = reportDescriptionRequestResponse.Split(new string[] { CommandArgs.SEPARATORSTR }, StringSplitOptions.None);
                        if (fields != null)
                        {
                            if (fields.Length == 2 && !CommandArgs.GetTrueFalseValue(fields[0]))
                            {
                                result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.PrepaIFMOfGridNativeError", fields[1]);
                            }
                            else if (fields.Length == 1)
                            {
                                string filePath = fields[0];
                                if (!File.Exists(filePath))
                                {
                                    result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.NoDetectedIFMOfGridError", fields[0]);
                                }
                                else
                                {
                                    // FileOptions.DeleteOnClose removes the produced file when the
                                    // caller disposes the stream, and FileShare.None keeps it from
                                    // being opened elsewhere meanwhile; the caller owns this
                                    // stream.
                                    result.Value = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None, 1, FileOptions.DeleteOnClose);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The input temporary file is deleted whether the native call returned or
                        // threw; the produced file is separate and left to DeleteOnClose.
                        if (File.Exists(tempFileName))
                        {
                            File.Delete(tempFileName);
                        }
                    }
                }
                catch (IOException e)
                {
                    // I/O and access errors from writing, the native call or the deletion are
                    // traced with the temporary file name and recorded as errors instead of
                    // propagating; other exception types still propagate.
                    Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "GetReportDescriptionStream ({0}):", tempFileName));
                    Trace.Write(e.Message);

                    result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.PrepaIFMOfGridException", e.Message);
                }
                catch (UnauthorizedAccessException e)
                {
                    Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "GetReportDescriptionStream ({0}):", tempFileName));
                    Trace.Write(e.Message);

                    result.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnDataGridDescriptionError, ResourceTypes.Errors, "Errors.PrepaIFMOfGridException", e.Message);
                }
            }

            return result;
        }
        #endregion

        #region Nested types

        /// <summary>
        /// These values are the command strings passed to ExecuteToNativeWorld, so changing one
        /// changes what the native side receives.
        /// </summary>
        static class NativeRenderCommands
        {
            public const string Export = "Export";
            public const string ExportToImage = "ExportToImage";
            public const string ExportToPdf = "ExportToPdf";
            public const string Preview = "Preview";
            public const string Print = "Print";
            public const string GetReportDescriptionStream = "GetReportDescriptionStream";
        }
        #endregion
    }
}
