/*
 * Loads each file matching *.UIContracts.dll in the executing assembly's directory. It finds the
 * form proxies in each one, opens each selected form on the current dispatcher, times it,
 * optionally navigates and screenshots it, closes it, and records one CSV line per form. Execute
 * stores the parameters and hooks the dispatcher's unhandled-exception event, whose handler parks
 * the exception in a field that the per-form loop clears before and checks after each opening, so
 * a failure marks only that form's line. Global switches are set before the loop and restored in a
 * finally block that also writes the report, so both happen even if the loop throws. Ignored
 * proxies are collected per assembly while scanning types and are reported only when category
 * index 0 is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Progiciel.Windows.Diagnostics.UIFormProxyOpener
{
    /// <summary>
    /// Class to test UIFormProxy openers.
    /// </summary>
    public class UIFormProxyOpenerModule
    {
        #region Fields
        /// <summary>
        /// When true, the CSV is launched after the run, but only if at least one line was
        /// recorded.
        /// </summary>
        private readonly Boolean _openReport;
        /// <summary>
        /// Last exception seen by the dispatcher handler; reset to null before each form so that a
        /// non-null value after the two Invoke calls belongs to that form.
        /// </summary>
        private Exception _exceptionDispatcher;
        /// <summary>
        /// Set by Execute and read by every step, so it must be assigned before
        /// ExecuteUIFormProxyOpener is called directly.
        /// </summary>
        private UIFormProxyOpenerParams _param;
        /// <summary>
        /// Proxy type mapped to its reason text for forms tagged Ignored in the assembly being
        /// scanned; filled by GetProxysAndForms and emptied in the per-assembly finally.
        /// </summary>
        private Dictionary<Type, String> _ignoredProxies = new Dictionary<Type, String>();
        /// <summary>
        /// Fixed report path in the application folder; the cast requires the running application
        /// object to derive from ApplicationBase.
        /// </summary>
        private readonly String _reportFile = ((ApplicationBase)Application.Current).ApplicationPath + "\\UIFormOpener.csv";
        /// <summary>
        /// Lines accumulate over every assembly of a run and for the whole life of the instance.
        /// </summary>
        private List<UIFormProxyOpenerReportLine> _reportLines = new List<UIFormProxyOpenerReportLine>();
        #endregion

        #region Ctor
        /// <summary>
        /// Init a new instance.
        /// </summary>
        /// <param name="openReport">Need to open the report once finish.</param>
        public UIFormProxyOpenerModule(Boolean openReport)
        {
            _openReport = openReport;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Execute opener.
        /// </summary>
        /// <param name="param">The diagnostic parameter.</param>
        public void Execute(UIFormProxyOpenerParams param)
        {
            _param = param;
            // The handler is added on each Execute call, and it lets a form that throws while
            // opening be recorded without ending the whole run.
            Dispatcher.CurrentDispatcher.UnhandledException += CurrentDispatcher_UnhandledException;
            ExecuteUIFormProxyOpener();
        }

        private void CurrentDispatcher_UnhandledException(Object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Only the latest exception is kept, so an earlier one raised for the same form is
            // overwritten before the report reads its message.
            _exceptionDispatcher = e.Exception;
            // Marking it handled stops the dispatcher from propagating it, so the loop can
            // continue with the next form.
            e.Handled = true;
        }

        /// <summary>
        /// Execute the uiform proxy opener test.
        /// </summary>
        public void ExecuteUIFormProxyOpener()
        {
            // Order matters: the image directory must exist before screenshots are saved, and the
            // report is written inside ExecuteModulesTest before OpenFileReport tries to launch
            // it.
            _ignoredProxies = new Dictionary<Type, String>();
            PrepareFiles();
            ExecuteModulesTest();
            OpenFileReport();
        }

        private void PrepareFiles()
        {
            // The directory is created only when images are requested, although screenshot paths
            // are built from it for every line.
            if (_param.GenerateImages)
                if (!Directory.Exists(_param.GeneratedImagesDirectory))
                    Directory.CreateDirectory(_param.GeneratedImagesDirectory);
        }

        private void OpenFileReport()
        {
            // Process.Start on a .csv path hands the file to the program that the shell associates
            // with that extension.
            if (_openReport)
                if (_reportLines.Any())
                    Process.Start(_reportFile);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile")]
        private void ExecuteModulesTest()
        {
            //get old enable limiter value
            Boolean limiterOldValue = ServiceProvider.EnableLimiter;
            //load the UI contracts assemblies
            String executingDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // All assemblies are loaded before any global switch changes, so a load failure throws
            // before the try and leaves nothing to restore.
            List<Assembly> uiContractsAssemblyList = new List<Assembly>();
            foreach (String fileAssembly in Directory.EnumerateFiles(executingDir, "*.UIContracts.dll"))
                uiContractsAssemblyList.Add(Assembly.LoadFile(fileAssembly));

            try
            {
                // Wait status and dialog trace mode are turned on here and turned off in
                // CleanTestExecution.
                Wait.EnableWaitStatus();
                DialogBox.EnableTraceMode();
                // Applies the simulation switches chosen in the parameters; CleanTestExecution
                // undoes them in the outer finally.
                PrepareTestExecution();

                foreach (Assembly assembly in uiContractsAssemblyList)
                {
                    // A failure while scanning or testing one assembly adds a single line with its
                    // message and stack trace, then the loop moves on to the next assembly.
                    try
                    {
                        Dictionary<UIFormProxy, Type> proxyForm = GetProxysAndForms(assembly);
                        String modulename = String.Format(CultureInfo.CurrentCulture,
                                                                   "Test d'ouverture des fenêtres du module {0}",
                                                                   assembly.GetName().Name);
                        // The progress total is the number of forms kept for this assembly, and
                        // ProgressOne advances it once per form.
                        Wait.DefaultWaitService
                            .Start(default(WaitDialogMode), default(WaitOptions), proxyForm.Count(), modulename, modulename);

                        foreach (var proxyAndForm in proxyForm)
                        {
                            // Declared null for each form, so the ?? below always builds the
                            // closing lambda.
                            Action delayedWork = null;

                            // Cleared per form so that only exceptions raised while handling this
                            // form mark its line as failed.
                            _exceptionDispatcher = null;
                            var newReportLine = new UIFormProxyOpenerReportLine();
                            var proxyName = (proxyAndForm.Key).GetType().Name;
                            newReportLine.ProxyName = proxyName;
                            // The column shows the run's selected index cast to the enum, not the
                            // form's own category attribute.
                            newReportLine.Category = GetCategoryDescription(
                                (UIFormProxyOpenerCategory)_param.SelectedCategoryIndex);
                            newReportLine.SimulateFAH = _param.SimulateFah ? "Oui" : "Non";
                            // The path is recorded even when no image is generated.
                            newReportLine.ScreenshotPath = String.Format(CultureInfo.InvariantCulture, "{0}\\{1}.png",
                                                                         _param.GeneratedImagesDirectory, proxyName);
                            //manage UIFormProxyOpenerInitializeMethodAttribute
                            InvokeInitializeMethods(proxyAndForm, newReportLine);

                            // CPU time runs from just before Show in the first Invoke to the start
                            // of the second one, so it covers the loading work the dispatcher
                            // processes between them.
                            var watch = new CpuStopWatch();
                            // Invoke at Input priority runs synchronously; the later Background
                            // Invoke runs only after higher-priority work queued by Show has been
                            // processed.
                            Dispatcher.CurrentDispatcher.Invoke(() =>
                                {
                                    watch.Start();
                                    UIFormBase uiForm;
                                    // Wall-clock time as a long time string in the current
                                    // culture.
                                    newReportLine.OpeningTime = DateTime.Now.ToLongTimeString();
                                    proxyAndForm.Key.Show();
                                    uiForm = proxyAndForm.Key.GetInstance() as UIFormBase;
                                    // ShowLoadingTime is set only when the instance is a
                                    // UIFormBase and the loading-time option is on.
                                    if (uiForm != null && _param.OpeningTime)
                                        uiForm.ShowLoadingTime = true;

                                }, DispatcherPriority.Input);

                            // If Show raised an exception, the closing step is skipped entirely,
                            // so that form is neither timed nor closed here.
                            if (_exceptionDispatcher == null)
                                Dispatcher.CurrentDispatcher.Invoke(delayedWork ?? (delayedWork = () =>
                                {
                                    watch.Stop();

                                    // The instance is fetched again because the first lambda's
                                    // local is not visible here.
                                    var uiForm = proxyAndForm.Key.GetInstance() as UIFormBase;

                                    // Navigation runs before closing, and it also runs when the
                                    // instance is not a UIFormBase, in which case null is passed
                                    // as the target.
                                    if (_param.TestNavigation)
                                        TestNavigation(proxyAndForm.Value, uiForm, newReportLine);

                                    if (uiForm != null)
                                    {
                                        // Removes the unit, so "1.25 sec" becomes "1.25".
                                        newReportLine.LoadingTime = uiForm.LoadingTime.Replace("sec", "").Trim();
                                        newReportLine.ClosingTime = DateTime.Now.ToLongTimeString();

                                        if (_param.GenerateImages && !String.IsNullOrWhiteSpace(_param.GeneratedImagesDirectory))
                                            GenerateUIFormImage(proxyName, uiForm);

                                        // Closing happens after the screenshot so that the capture
                                        // shows the open form.
                                        uiForm.Close();
                                    }

                                    // Values are in milliseconds with invariant formatting; the
                                    // non-UI figure is total minus the UI-thread share, so 120 ms
                                    // total and 90 ms UI gives 30.
                                    newReportLine.CPUTotalTime = watch.TotalProcessorTime.TotalMilliseconds.ToString(CultureInfo.InvariantCulture);
                                    newReportLine.CPUUITime = watch.TotalProcessorTimeWithBiggestPriorityOfOwnerThread.TotalMilliseconds.ToString(CultureInfo.InvariantCulture);
                                    newReportLine.CPUNotUITime = (watch.TotalProcessorTime - watch.TotalProcessorTimeWithBiggestPriorityOfOwnerThread).TotalMilliseconds.ToString(CultureInfo.InvariantCulture);
                                    // Set inside the lambda, so a line whose closing step was
                                    // skipped never gets SUCCES, and an exception raised during
                                    // this step overrides it just below.
                                    newReportLine.Status = "SUCCES";

                                }), DispatcherPriority.Background);


                            // Checked again so that exceptions raised during the closing step also
                            // mark the line ECHEC.
                            if (_exceptionDispatcher != null)
                            {
                                newReportLine.Status = "ECHEC";
                                // Appended after any business violations already added by the
                                // initialize methods, using the same " -" separator.
                                newReportLine.ExceptionMessage += " -" + _exceptionDispatcher.Message;
                            }

                            _reportLines.Add(newReportLine);
                            Wait.DefaultWaitService.ProgressOne();

                        }
                    }
                    catch (Exception exc)
                    {
                        // This line has no proxy name or status, and forms from this assembly that
                        // were already tested keep their own lines.
                        _reportLines.Add(new UIFormProxyOpenerReportLine
                            {
                                ExceptionMessage = exc.Message + " " + exc.StackTrace
                            });
                    }
                    finally
                    {
                        // Ignored proxies are reported only when the run covers all categories,
                        // but they are cleared either way so they do not carry over to the next
                        // assembly.
                        if (_param.SelectedCategoryIndex == 0)
                            foreach (KeyValuePair<Type, String> ignoredProxie in _ignoredProxies)
                                _reportLines.Add(new UIFormProxyOpenerReportLine
                                    {
                                        ProxyName = ignoredProxie.Key.Name,
                                        ExceptionMessage = ignoredProxie.Value,
                                        Category =
                                            GetCategoryDescription(UIFormProxyOpenerCategory.Ignored)
                                    });
                        _ignoredProxies.Clear();

                        // Ends this assembly's progress display; the next assembly starts a new
                        // one.
                        Wait.DefaultWaitService.Stop();
                    }
                }

            }
            finally
            {
                // The report is written even if the loop threw, and only then are the global
                // switches restored.
                WriteInReportFile();
                CleanTestExecution(limiterOldValue);
            }
        }

        private void GenerateUIFormImage(String proxyName, UIFormBase uiForm)
        {
            // Same path format as the ScreenshotPath column, so the report points at this file.
            var filePath = String.Format(CultureInfo.InvariantCulture, "{0}\\{1}.png", _param.GeneratedImagesDirectory,proxyName);

            // An older capture for the same proxy is removed before the new one is written.
            if (File.Exists(filePath))
                File.Delete(filePath);

            using (var stream = File.Create(filePath))
            {
                FrameworkElement root;
                // Walks up the Parent links to the topmost FrameworkElement so that the capture
                // includes the host; a form with no parent is captured on its own.
                var parent = uiForm.Parent as FrameworkElement;
                //get root element
                if (parent != null)
                {
                    do
                    {
                        root = parent;
                        parent = root.Parent as FrameworkElement;
                    }
                    while (parent != null);
                }
                else
                {
                    root = uiForm;
                }

                if (root != null)
                {
                    // Size is the root's ActualWidth and ActualHeight truncated to integers, so
                    // 1024.6 by 768.2 becomes 1024 by 768.
                    var relder = new RenderTargetBitmap((int)root.ActualWidth, (int)root.ActualHeight, 0d, 0d, System.Windows.Media.PixelFormats.Pbgra32);
                    relder.Render(root);
                    // Encoded as an interlaced PNG into the stream opened above.
                    var encoder = new PngBitmapEncoder { Interlace = PngInterlaceOption.On };
                    encoder.Frames.Add(BitmapFrame.Create(relder));
                    encoder.Save(stream);
                }
            }
        }

        private void PrepareTestExecution()
        {
            if (_param.UseTargetScreenSize)
            {
                // Runs with the arguments 1440 and 900; ResetScalingTestFeature undoes it in
                // CleanTestExecution.
                TargetScalingTestFeature targetScreenDiagnosticFeature = new TargetScalingTestFeature(1440,900);
                targetScreenDiagnosticFeature.OnCommandExecuted(null);
            }

            if (_param.SimulateTrad)
            {
                // Runs with the argument 30; ResetResourcesSizeDiagnosticFeature undoes it at
                // cleanup.
                ResourceSizeDiagnosticFeature resourceSizeDiagnosticFeature = new ResourceSizeDiagnosticFeature(30);
                resourceSizeDiagnosticFeature.OnCommandExecuted(null);
            }

            if (_param.SimulateFah)
            {
                // The limits and latency are set before the limiter is enabled; afterward only the
                // enabled flag is restored, from the value saved in ExecuteModulesTest.
                ServiceProvider.DownloadLimiter = 1024;
                ServiceProvider.UploadLimiter = 128;
                ServiceProvider.Instance.LatencyTime = 250;
                ServiceProvider.EnableLimiter = true;
            }
            else
            {
                ServiceProvider.EnableLimiter = false;
            }

            // Both overrides are static flags, so they apply to any form opened in the application
            // until cleanup resets them.
            if (_param.ForceVisibilities)
                FunctionManager.ForceAllVisibilitiesAndRights = true;

            if (_param.OpenExpanders)
                ExtendedExpander.ForceOpeningAllExpandersOnLoaded = true;
        }

        private void CleanTestExecution(Boolean limiterOldValue)
        {
            if (_param.SimulateTrad)
            {
                ResetResourcesSizeDiagnosticFeature reset = new ResetResourcesSizeDiagnosticFeature();
                reset.OnCommandExecuted(null);
            }

            if (_param.UseTargetScreenSize)
            {
                ResetScalingTestFeature resetResourceSize = new ResetScalingTestFeature();
                resetResourceSize.OnCommandExecuted(null);
            }

            // Restores the enabled flag that was read before any simulation was applied.
            ServiceProvider.EnableLimiter = limiterOldValue;
            DialogBox.DisableTraceMode();
            Wait.DisableWaitStatus();

            // The application close is requested before the visibility and expander flags are
            // reset.
            if (_param.QuitOnFinish)
                ((ApplicationBase)Application.Current).Close();

            if (_param.ForceVisibilities)
                FunctionManager.ForceAllVisibilitiesAndRights = false;

            if (_param.OpenExpanders)
                ExtendedExpander.ForceOpeningAllExpandersOnLoaded = false;
        }

        /// <summary>
        /// Reads the Description attribute of the enum field and falls back to the enum name when
        /// the field has none.
        /// </summary>
        private static string GetCategoryDescription(UIFormProxyOpenerCategory category)
        {
                FieldInfo fi = category.GetType().GetField(category.ToString());
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(
                  typeof(DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
                return category.ToString();
        }

        /// <summary>
        /// Invokes, with no arguments, each public method of the form type that carries exactly
        /// UIFormProxyOpenerInitializeMethodAttribute (an exact type match, so derived attributes
        /// do not count), on the proxy's instance before Show. Violations from a failed
        /// BusinessResult are appended to the line, and any other return value is ignored.
        /// </summary>
        private static void InvokeInitializeMethods(KeyValuePair<UIFormProxy, Type> proxyAndForm, UIFormProxyOpenerReportLine newReportLine)
        {
            foreach (MethodInfo method in proxyAndForm.Value.GetMethods())
                foreach (Attribute attribute in method.GetCustomAttributes())
                    if (attribute.GetType() == typeof(UIFormProxyOpenerInitializeMethodAttribute))
                    {
                        var dataResult = method.Invoke(proxyAndForm.Key.GetInstance(), null) as BusinessResult;
                        if (dataResult != null)
                            if (!dataResult.IsSuccess)
                                foreach (var bussinessViolation in dataResult.Violations)
                                    newReportLine.ExceptionMessage += " -" + bussinessViolation.Message;
                    }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void TestNavigation(Type formType, UIFormBase uiForm, UIFormProxyOpenerReportLine newReportLine)
        {
            // Finds a public property named Module in any letter case and reads it from the open
            // form. If it is an IUIModule whose manager is a UIItemModuleManager, it moves to the
            // previous item; an error from that move is appended to the line instead of failing
            // the form.
            foreach (var property in formType.GetProperties())
                if (property.Name.Equals("Module", StringComparison.OrdinalIgnoreCase))
                {
                    var module = formType.InvokeMember(property.Name, BindingFlags.GetProperty, null, uiForm, null, CultureInfo.InvariantCulture) as IUIModule;
                    if (module != null)
                    {
                        var moduleManager = module.Manager as UIItemModuleManager;

                        if (moduleManager != null)
                        {
                            try
                            {
                                moduleManager.MoveCurrentToPrevious();
                            }
                            catch (Exception exc)
                            {
                                newReportLine.ExceptionMessage += " -" + exc.Message;
                            }
                        }
                    }
                }
        }

        private void WriteInReportFile()
        {
            // The header comes from GetFieldNames, whose order must match GetReportLineDatas
            // column by column.
            using (var csvDataWriter = new CSVDataWriter(_reportFile, UIFormProxyOpenerReportLine.GetFieldNames(), CultureInfo.InvariantCulture, true))
            {
                csvDataWriter.FieldSeparator = ';';
                foreach (var data in _reportLines)
                {
                    // Prefixes non-blank messages in the line object itself, so " -boom" becomes
                    // "' -boom".
                    if (!String.IsNullOrWhiteSpace(data.ExceptionMessage))
                        data.ExceptionMessage = "'" + data.ExceptionMessage;

                    csvDataWriter.Write(data.GetReportLineDatas());
                }

            }
        }

        private Dictionary<UIFormProxy, Type> GetProxysAndForms(Assembly assembly)
        {
            Dictionary<UIFormProxy, Type> formResult = new Dictionary<UIFormProxy, Type>();

            foreach (Type type in assembly.GetTypes())
            {
                // Each UIFormProxy subclass is created through its parameterless constructor; a
                // type that cannot be created throws and ends the assembly through the caller's
                // catch.
                if (type.IsSubclassOf(typeof(UIFormProxy)))
                {
                    UIFormProxy uiProxy = (UIFormProxy)Activator.CreateInstance(type);
                    // Proxies that return no form type are skipped without any report line.
                    Type uiFormType = uiProxy.GetTypeOfUserControl();
                    if (uiFormType != null)
                    {
                        var categoryIsIgnoredOrInCorrect = false;
                        foreach (Attribute attribute in Attribute.GetCustomAttributes(uiFormType))
                        {
                            if (attribute.GetType() == typeof(UIFormProxyOpenerCategoryAttribute))
                            {
                                var category = (UIFormProxyOpenerCategoryAttribute)attribute;
                                if (category.Category == UIFormProxyOpenerCategory.Ignored)
                                {
                                    // String.Join with a single string just returns it, so the
                                    // value is the Ignored description, a dash, then the
                                    // justification.
                                    _ignoredProxies.Add(type, String.Join("/", GetCategoryDescription(category.Category) + "-" + category.Justification));
                                    categoryIsIgnoredOrInCorrect = true;
                                }
                            }
                        }

                        if (!categoryIsIgnoredOrInCorrect)
                        {
                            // Index 0 keeps every non-ignored form; any other index keeps only
                            // forms whose category attribute has that integer value, so index 2
                            // keeps a form tagged with value 2.
                            var ok = _param.SelectedCategoryIndex == 0;
                            foreach (Attribute attribute in Attribute.GetCustomAttributes(uiFormType))
                            {
                                if (attribute.GetType() == typeof(UIFormProxyOpenerCategoryAttribute))
                                {
                                    var category = (UIFormProxyOpenerCategoryAttribute)attribute;
                                    if (_param.SelectedCategoryIndex != 0 && (Int32)category.Category == _param.SelectedCategoryIndex)
                                        ok = true;
                                }
                            }
                            
                            if(ok)
                                formResult.Add(uiProxy, uiFormType);
                        }
                    }
                }
            }

            return formResult;
        }

        #endregion

        #region Nested types
        /// <summary>
        /// One CSV row; the static columns are evaluated when the row is written and are the same
        /// for every row.
        /// </summary>
        private class UIFormProxyOpenerReportLine
        {
            public static String Date { get { return DateTime.Today.ToShortDateString(); } }
            public static String MachineName { get { return Environment.MachineName; } }
            public static String ExecutableName { get { return AppDomain.CurrentDomain.FriendlyName; } }
            public static String LanlavikNetVersion { get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); } }
            public static String ApplicationVersion { get { return Application.Current.ApplicationInfo.Version; } }
            public String ProxyName { get; set; }
            public String Category { get; set; }
            public String ScreenshotPath { get; set; }
            public String OpeningTime { get; set; }
            public String ClosingTime { get; set; }
            public String LoadingTime { get; set; }
            public String SimulateFAH { get; set; }
            public String CPUUITime { get; set; }
            public String CPUTotalTime { get; set; }
            public String CPUNotUITime { get; set; }
            public String Status { get; set; }
            public String ExceptionMessage { get; set; }

            /// <summary>
            /// Column order must stay aligned with GetFieldNames.
            /// </summary>
            public String[] GetReportLineDatas()
            {
                return new String[] { Date,
                                      MachineName,
                                      ExecutableName,
                                      LanlavikNetVersion,
                                      ApplicationVersion,
                                      ProxyName,
                                      Category,
                                      ScreenshotPath,
                                      OpeningTime,
                                      ClosingTime,
                                      LoadingTime,
                                      SimulateFAH,
                                      CPUUITime,
                                      CPUTotalTime,
                                      CPUNotUITime,
                                      Status,
                                      ExceptionMessage};
            }

            public static String[] GetFieldNames()
            {
                return new String[] {"Date",
                                     "Nom de la machine",
                                     "Nom de l'exe",
                                     "Version Lanlavik.Net",
                                     "Version de l'application",
                                     "Nom du proxy",
                                     "Categorie",
                                     "Chemin vers la capture",
                                     "Heure d'ouverture",
                                     "Heure de fermeture",
                                     "Temps de chargement",
                                     "Simulation FAH",
                                     "Temps CPU UI (ms)",
                                     "Temps CPU Total (ms)",
                                     "Temps CPU Non UI (ms)",
                                     "Statut",
                                     "Message d'erreur"};
            }
        }

        #endregion
    }
}
