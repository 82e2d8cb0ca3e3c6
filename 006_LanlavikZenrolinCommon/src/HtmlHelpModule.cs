/*
 * Loads, edits and saves the list of URLs allowed for HTML help. The constructor subscribes
 * LoadUrlList and SaveUrlList to the manager's load and save events, then asks the manager for its
 * default load. Loading reads the stored URLs from HtmlHelpUtils and adds every .chm file found
 * under the parent of the working directory. Saving writes the Url of each current item back
 * through HtmlHelpUtils. Both handlers show the wait status while they run and turn an
 * ArgumentException into an error on the CurrentItems property, raised by ThrowBusinessResult.
 */
using Lanlavik.Data;
using Lanlavik.Zenrolin.Common.HtmlHelp;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Win32;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanlavik.Zenrolin.Common
{
    public class HtmlHelpModule : UIListModule<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView>
    {
        #region Constructors

        public HtmlHelpModule()
        {
            // Both handlers are subscribed before LoadExecutedDefault runs below.
            Manager.LoadExecuted += LoadUrlList;
            Manager.SaveExecuted += SaveUrlList;

            BusinessResult result = new BusinessResult();
            if (!Manager.LoadExecutedDefault(this))
            {
                result.EntitiesRef[this].PropertiesRef[UIListModule<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView, UIListModuleManager>.CurrentItemsProperty.Name].Violations.Add(
                    0,
                    BusinessViolationLevel.Error,
                    "Impossible de lire la liste des URLs");
            }
        }
        #endregion

        #region Member methods

        void SaveUrlList(object sender, ExecutedEventArgs e)
        {
            // Verbose de la collection des violations.
            BusinessResult result = new BusinessResult();

            //Séquence métier
            Wait.EnableWaitStatus();
            try
            {
                // The whole current list replaces the stored list; an ArgumentException here
                // leaves e.Success unset and becomes a violation.
                HtmlHelpUtils.SetHtmlHelpAllowedUrls(CurrentItems.Cast<HtmlHelpAllowedUrlView>().Select(urlView => urlView.Url));
                e.Success = true;
            }
            catch (ArgumentException ex)
            {
                result.EntitiesRef[this].PropertiesRef[UIListModule<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView, UIListModuleManager>.CurrentItemsProperty.Name].Violations.Add(
                    BusinessErrorKinds.ApplicationBase,
                    BusinessViolationLevel.Error,
                    ex.Message);
            }
            finally
            {
                Wait.DisableWaitStatus();
            }

            // Runs after the finally block, so the wait status is already off before any violation
            // is raised.
            ThrowBusinessResult(result);
        }

        void LoadUrlList(object sender, ExecutedEventArgs e)
        {
            // Verbose de la collection des violations.
            BusinessResult result = new BusinessResult();

            //Séquence métier
            Wait.EnableWaitStatus();
            try
            {
                // Each stored string becomes a new entity with only Url set.
                List<HtmlHelpAllowedUrl> urls = new List<HtmlHelpAllowedUrl>(HtmlHelpUtils.AllowedUrls.Cast<string>().Select(url => new HtmlHelpAllowedUrl { Url = url }));

                // Ajout du fichier en cours d'exécution (pour debug dans larchitecture marketting)
                DirectoryInfo directoryInfo = new DirectoryInfo(Directory.GetCurrentDirectory());
                // The search starts one level above the working directory: from C:\App\bin it
                // scans all of C:\App. At a drive root, Parent is null and nothing is added.
                directoryInfo = directoryInfo.Parent;
                if (directoryInfo != null)
                {
                    FileInfo[] files = null;
                    try
                    {
                        files = directoryInfo.GetFiles("*.chm", SearchOption.AllDirectories);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // A subfolder denies access: no file is appended and only the saved list is shown.
                    }
                    if (files != null)
                    {
                        if (files.Length > 0)
                        {
                            foreach (FileInfo file in files)
                            {
                                // Found paths are appended after the stored URLs with no duplicate
                                // check, so a .chm path that is already saved shows twice.
                                urls.Add(new HtmlHelpAllowedUrl { Url = file.FullName });
                            }
                        }
                    }
                }

                // The combined list replaces the module's current entities in one call.
                CurrentEntities.LoadFrom(urls);

                e.Success = true;
            }
            catch (ArgumentException ex)
            {
                result.EntitiesRef[this].PropertiesRef[UIListModule<HtmlHelpAllowedUrl, HtmlHelpAllowedUrlView, UIListModuleManager>.CurrentItemsProperty.Name].Violations.Add(
                    BusinessErrorKinds.ApplicationBase,
                    BusinessViolationLevel.Error,
                    ex.Message);
            }
            finally
            {
                Wait.DisableWaitStatus();
            }

            ThrowBusinessResult(result);
        }
        #endregion
    }
}
