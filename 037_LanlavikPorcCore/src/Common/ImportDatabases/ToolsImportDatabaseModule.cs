/*
 * Imports farm data from one of five external sources (Ediporc, Isaporc, Siga, Farm or Excel) into
 * the application database, and drives the screen that sets the import up. Manager_FirstExecuted
 * loads the user's saved folders into the seven-slot Paths array and builds the starting entity.
 * The Changed handlers keep at most one source box checked and refill the paths from Paths. On
 * save, Manager_SaveExecuted writes Paths back, may empty farms or the domain, runs the optional
 * maintenance steps, then calls one import method. Each import clears a temp Migration folder, has
 * a late-bound COM server or synchromobile.exe write text files there, and InsertData streams each
 * file to the import service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.ImportDatabases.ToolsImportDatabase;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Progiciel;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Progiciel.ServiceModel;
using System.Net;
using System.Runtime.InteropServices;
using Lanlavik.Progiciel.Windows;
using Forms = System.Windows.Forms;
using ExportToGrowFinishManager = Lanlavik.Porc.Core.Breeding.ExportToGrowFinish.ExportToGrowFinishManager;
using Microsoft.CSharp.RuntimeBinder;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// Représente le module de l'écran de migration de base de données
    /// </summary>
    public class ToolsImportDatabaseModule : POInputItemModule<UIImportDatabase, UIImportDatabaseView>
    {
        #region Properties

        #region Ediporc
            /// <summary>
            /// Accès au bloc EDIPORC 2
            /// </summary>
            [DependOn("CurrentItem.Ediporc")]
            public RightType EdiporcAccess
            {
                // Hidden while no item is loaded, and also when the Ediporc box is unchecked or
                // still null, because GetValueOrDefault turns null into false. The Ediporc-only
                // block therefore appears only once that source is chosen. The DependOn attribute
                // names CurrentItem.Ediporc as the value this result follows.
                get
                {
                    if (CurrentItem == null || !CurrentItem.Ediporc.GetValueOrDefault())
                    {
                        return RightType.Hidden;
                    }

                    return RightType.AllAccess;
                }
            }

            /// <summary>
            /// Accès au bloc EDIPORC 2 Readonly
            /// </summary>
            [DependOn("CurrentItem.Ediporc")]
            public RightType EdiporcAccessReadOnly
            {
                // Applies the same test as EdiporcAccess, but a failed test gives read-only
                // instead of hidden. Fields bound to this property stay visible for the other
                // sources but cannot be edited until Ediporc is checked.
                get
                {
                    if (CurrentItem == null || !CurrentItem.Ediporc.GetValueOrDefault())
                    {
                        return RightType.ReadOnly;
                    }

                    return RightType.AllAccess;
                }
            }
        #endregion

        #region Isaporc
            /// <summary>
            /// Accès au bloc ISAPORC
            /// </summary>
            [DependOn("CurrentItem.Isaporc")]
            public RightType IsaporcAccess
            {
                // Same rule as EdiporcAccess, applied to the Isaporc box. This is the block
                // holding the executable folder, which only the Isaporc import uses.
                get
                {
                    if (CurrentItem == null || !CurrentItem.Isaporc.GetValueOrDefault())
                    {
                        return RightType.Hidden;
                    }

                    return RightType.AllAccess;
                }
            }
        #endregion

        #region Login

            /// <summary>
            /// Condition d'accès aux loginss
            /// </summary>
            [DependOn("Authentification")]
            [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "On autorise le terme Login")]
            public RightType LoginAccess
            {
                get
                {
                    // Authentification holds the code that DatabasePathProperty_Changed reads from
                    // the Ediporc database. Only the code "3" shows the login field. Any other
                    // value, including null before any code has been read, falls through to
                    // Hidden.
                    switch (this.Authentification)
                    {
                        case "3":
                            return RightType.AllAccess;
                        default:
                            break;
                    }

                    return RightType.Hidden;
                }
            }
            #endregion

        #region Passwd

        /// <summary>
        /// Condition d'accès au mot de passe
        /// </summary>
        [DependOn("Authentification")]
        [DependOn("CurrentItem.Isaporc")]
        [DependOn("CurrentItem.Siga")]
        [DependOn("CurrentItem.Farm")]
        [DependOn("CurrentItem.Excel")]
        public RightType PassWdAccess
        {
            get
            {
                // The password field is shown for both "2" and "3", one code more than the login
                // field, so "2" shows a password without a login. Null or any other code hides it.
                // The extra DependOn attributes on the source boxes only list more values this
                // property is declared to follow.
                switch (this.Authentification)
                {
                    case "3":
                        return RightType.AllAccess;
                    case "2":
                        return RightType.AllAccess;
                    default:
                        break;
                }

                return RightType.Hidden;
            }
        }
        #endregion

        #region EmptyDomaineRightType

        /// <summary>
        /// Visibilité de la case à cocher "Vider le domaine"
        /// </summary>
        public RightType EmptyDomaineRightType
        {
            get
            {
                // The "empty domain" box is hidden once a farm is selected in the navigation
                // context. This matches Manager_SaveExecuted, where a selected farm empties the
                // loaded farms whatever the box says.
                if (!GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId))
                {
                    return RightType.Hidden;
                }

                return RightType.AllAccess;
            }
        }

        #endregion EmptyDomaineRightType

        #region SelectExePathCommand

        /// <summary>
        /// Commande permettant de sélectionner un chemin pour l'éxecutable de l'application LANLAVIK tiers
        /// </summary>
        public ViewCommand SelectExePathCommand
        {
            get { return GetValue(SelectExePathCommandProperty); }
        }

        /// <summary>
        /// See <see cref="SelectExePathCommand"/>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIImportDatabase>>.ViewCommandProperty<ToolsImportDatabaseModule> SelectExePathCommandProperty = new ViewBase<ItemOfEntity<UIImportDatabase>>.ViewCommandProperty<ToolsImportDatabaseModule>(
            "SelectExePathCommand",
            SelectExePathCommandProperty_Execute);

        /// <summary>
        /// Traitement associé à la commande SelectExePathCommand
        /// </summary>
        /// <param name="sender">Emetteur de la commande</param>
        /// <param name="e">Paramètre de la commande</param>
        private static void SelectExePathCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ToolsImportDatabaseModule> e)
        {
            // The Windows Forms folder dialog is disposed by the using block. It opens on the
            // item's current ExePath, so the user starts from the folder already in use.
            using (Forms.FolderBrowserDialog folderBrowserDialog = new Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.Description = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.PathDialogTitle");
                folderBrowserDialog.SelectedPath = e.EntityView.CurrentItem.ExePath;
                if (folderBrowserDialog.ShowDialog() == Forms.DialogResult.OK)
                {
                    // BeginEdit runs only after the user confirms, so cancelling leaves the item
                    // untouched and not in edit mode. The appended backslash gives the chosen
                    // folder the same form as every default folder in Manager_FirstExecuted, which
                    // all end with one.
                    e.EntityView.CurrentItem.BeginEdit();
                    e.EntityView.CurrentItem.ExePath = folderBrowserDialog.SelectedPath + @"\";
                }
            }
        }
        #endregion

        #region SelectDatabasePathCommand

        /// <summary>
        /// Commande permettant de sélectionner un chemin pour la base de données de l'application LANLAVIK tiers
        /// </summary>
        public ViewCommand SelectDatabasePathCommand
        {
            get { return GetValue(SelectDatabasePathCommandProperty); }
        }

        /// <summary>
        /// See <see cref="SelectDatabasePathCommand"/>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIImportDatabase>>.ViewCommandProperty<ToolsImportDatabaseModule> SelectDatabasePathCommandProperty = new ViewBase<ItemOfEntity<UIImportDatabase>>.ViewCommandProperty<ToolsImportDatabaseModule>(
            "SelectDatabasePathCommand",
            SelectDatabasePathCommandProperty_Execute);

        /// <summary>
        /// Traitement associé à la commande SelectDatabasePathCommand
        /// </summary>
        /// <param name="sender">Emetteur de la commande</param>
        /// <param name="e">Paramètre de la commande</param>
        private static void SelectDatabasePathCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ToolsImportDatabaseModule> e)
        {
            using (Forms.FolderBrowserDialog folderBrowserDialog = new Forms.FolderBrowserDialog())
            {
                folderBrowserDialog.Description = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.PathDialogTitle");
                // Starts from the current DatabasePath, which the source handlers filled from the
                // matching Paths slot, so each source opens the dialog on its own saved folder.
                folderBrowserDialog.SelectedPath = e.EntityView.CurrentItem.DatabasePath;
                if (folderBrowserDialog.ShowDialog() == Forms.DialogResult.OK)
                {
                    // As with the executable dialog, editing begins only on OK and a backslash is
                    // appended. Assigning DatabasePath goes through the view property whose
                    // Changed event this module handles in DatabasePathProperty_Changed.
                    e.EntityView.CurrentItem.BeginEdit();
                    e.EntityView.CurrentItem.DatabasePath = folderBrowserDialog.SelectedPath + @"\";
                }
            }
        }
        #endregion

        #region ProgressLabel

        /// <summary>
        /// Obtient ou définit le texte de la progress bar
        /// </summary>
        public string ProgressLabel
        {
            // Text bound to the progress bar. Each import step overwrites it before a long
            // operation, and it is set once more at the end to the success or failure message.
            get { return GetValue(ProgressLabelProperty); }
            set { SetValue(ProgressLabelProperty, value); }
        }

        /// <summary>
        /// See <see cref="ProgressLabel"/>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIImportDatabase>>.ViewValueProperty<ToolsImportDatabaseModule, string> ProgressLabelProperty = new ViewBase<ItemOfEntity<UIImportDatabase>>.ViewValueProperty<ToolsImportDatabaseModule, string>("ProgressLabel");
        #endregion

        #region ProgressValue

        /// <summary>
        /// Obtient ou définit la valeur de la progress bar
        /// </summary>
        public int ProgressValue
        {
            // Bar position during an import: 0 at start, 5 to 30 for the preparation steps, 50
            // after the source files exist, up to 90 inside InsertData, and 101 once everything is
            // done.
            get { return GetValue(ProgressValueProperty); }
            set { SetValue(ProgressValueProperty, value); }
        }

        /// <summary>
        /// See <see cref="ProgressValue"/>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIImportDatabase>>.ViewValueProperty<ToolsImportDatabaseModule, int> ProgressValueProperty = new ViewBase<ItemOfEntity<UIImportDatabase>>.ViewValueProperty<ToolsImportDatabaseModule, int>("ProgressValue");
        #endregion

        /// <summary>
        /// Obtient ou définit le code Authentification
        /// </summary>
        public string Authentification
        {
            // Within this module only DatabasePathProperty_Changed assigns it, from the Ediporc
            // server's answer. LoginAccess and PassWdAccess read it to decide which credential
            // fields are shown.
            get { return GetValue(AuthentificationProperty); }
            set { SetValue(AuthentificationProperty, value); }
        }

        /// <summary>
        /// See <see cref="Authentification"/>
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UIImportDatabase>>.ViewValueProperty<ToolsImportDatabaseModule, string> AuthentificationProperty = new ViewBase<ItemOfEntity<UIImportDatabase>>.ViewValueProperty<ToolsImportDatabaseModule, string>("Authentification");

        /// <summary>
        /// Liste des chemins
        /// </summary>
        public String[] Paths { get; set; }
        #endregion

        #region Constructors 
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsImportDatabaseModule"/> class.
        /// </summary>
        public ToolsImportDatabaseModule()
        {
            // FirstExecuted fills Paths and builds the initial entity. The Changed handlers below
            // index into Paths, so they need that handler to have run before any source box
            // changes.
            this.Manager.FirstExecuted += new EventHandler<ExecutedEventArgs>(Manager_FirstExecuted);
            
            // Evènement SaveExecuted
            this.Manager.SaveExecuted += Manager_SaveExecuted;
            // SaveExecuted carries out the whole import synchronously. AfterSaveExecuted then
            // handles the application's log-off and start sequence once the save has finished.
            this.Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;

            // Abonnement des méthodes sur les changements de valeur
            UIImportDatabaseView.DatabasePathProperty.Changed += DatabasePathProperty_Changed;
            
            // Abonnement pour méthode de gestion Ediporc
            UIImportDatabaseView.EdiporcProperty.Changed += EdiporcProperty_Changed;

            // Abonnement pour méthode de gestion Isaporc
            UIImportDatabaseView.IsaporcProperty.Changed += IsaporcProperty_Changed;

            // Abonnement pour méthode de gestion Siga
            UIImportDatabaseView.SigaProperty.Changed += SigaProperty_Changed;

            // Abonnement pour méthode de gestion Farm
            UIImportDatabaseView.FarmProperty.Changed += FarmProperty_Changed;
            
            // Abonnement pour méthode de gestion Excel
            UIImportDatabaseView.ExcelProperty.Changed += ExcelProperty_Changed;

            //Récupérer les chemins Ediporc et Isaporc en cours
            Manager.MoveCurrentToFirst();
        }

    
        /// <summary>
        /// Checking Excel clears the four other source boxes. Unchecking it, or a null value,
        /// leaves them unchanged, because each ternary then writes back the value already there. A
        /// null CurrentValue counts as unchecked through GetValueOrDefault.
        /// </summary>
        private void ExcelProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIImportDatabase, UIImportDatabaseView, Nullable<bool>> e)
        {
            e.EntityView.Ediporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Ediporc;
            e.EntityView.Isaporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Isaporc;
            e.EntityView.Siga = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Siga;
            e.EntityView.Farm = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Farm;
            // Fields used only by other sources are reset. DatabasePath takes the saved Excel
            // folder from Paths[6]. The reorganisation, checking and cleaning options and the
            // cleaning date are cleared, so those Ediporc COM steps in Manager_SaveExecuted start
            // switched off for this source.
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.Login = String.Empty;
                e.EntityView.ExePath = String.Empty;
                e.EntityView.DatabasePath = Paths[6];
                e.EntityView.ReorganizationDatabase = false;
                e.EntityView.CheckingDatabase = false;
                e.EntityView.CleaningDatabase = false;
                e.EntityView.CleaningDateDatabase = null;
            }
        }

        /// <summary>
        /// Same pattern as the Excel handler, applied to the Farm source. Checking Farm clears
        /// Ediporc, Isaporc, Siga and Excel. Unchecking it leaves the other boxes as they were.
        /// </summary>
        private void FarmProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIImportDatabase, UIImportDatabaseView, Nullable<bool>> e)
        {
            e.EntityView.Ediporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Ediporc;
            e.EntityView.Isaporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Isaporc;
            e.EntityView.Siga = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Siga;
            e.EntityView.Excel = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Excel;
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.Login = String.Empty;
                e.EntityView.ExePath = String.Empty;
                // The Farm folder comes from Paths[5]. Login and ExePath are emptied because the
                // Farm import passes only DatabasePath to ComExportFarmDatabaseCreateFile.
                e.EntityView.DatabasePath = Paths[5];
                e.EntityView.ReorganizationDatabase = false;
                e.EntityView.CheckingDatabase = false;
                e.EntityView.CleaningDatabase = false;
                e.EntityView.CleaningDateDatabase = null;
            }
        }
        /// <summary>
        /// Same pattern for Siga. Checking it clears the four other boxes, points DatabasePath at
        /// Paths[4], and clears the credentials and the maintenance options that the Siga
        /// extraction does not use.
        /// </summary>
        private void SigaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIImportDatabase, UIImportDatabaseView, Nullable<bool>> e)
        {
            e.EntityView.Ediporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Ediporc;
            e.EntityView.Isaporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Isaporc;
            e.EntityView.Farm = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Farm;
            e.EntityView.Excel = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Excel;
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.Login = String.Empty;
                e.EntityView.ExePath = String.Empty;
                e.EntityView.DatabasePath = Paths[4];
                e.EntityView.ReorganizationDatabase = false;
                e.EntityView.CheckingDatabase = false;
                e.EntityView.CleaningDatabase = false;
                e.EntityView.CleaningDateDatabase = null;
            }
        }

        /// <summary>
        /// Isaporc is the only source that needs an executable folder. ExePath is filled from
        /// Paths[1] and DatabasePath from Paths[2]. LaunchSyncApplication later starts
        /// synchromobile.exe from ExePath and passes DatabasePath as its -dbp argument.
        /// </summary>
        private void IsaporcProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIImportDatabase, UIImportDatabaseView, Nullable<bool>> e)
        {
            e.EntityView.Ediporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Ediporc;
            e.EntityView.Siga = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Siga;
            e.EntityView.Farm = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Farm;
            e.EntityView.Excel = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Excel;
            if (e.CurrentValue.GetValueOrDefault())
            {
                e.EntityView.Login = String.Empty;
                e.EntityView.ExePath = this.Paths[1];
                e.EntityView.DatabasePath = this.Paths[2];
                e.EntityView.ReorganizationDatabase = false;
                e.EntityView.CheckingDatabase = false;
                e.EntityView.CleaningDatabase = false;
                e.EntityView.CleaningDateDatabase = null;
            }
        }

        /// <summary>
        /// Checking Ediporc clears the other four boxes and restores the saved Ediporc folder from
        /// Paths[0]. Unlike the other handlers, it keeps the reorganisation, checking and cleaning
        /// options, since those steps in Manager_SaveExecuted call the Ediporc COM server.
        /// </summary>
        private void EdiporcProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIImportDatabase, UIImportDatabaseView, Nullable<bool>> e)
        {
            e.EntityView.Isaporc = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Isaporc;
            e.EntityView.Siga = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Siga;
            e.EntityView.Farm = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Farm;
            e.EntityView.Excel = e.CurrentValue.GetValueOrDefault() ? false : e.EntityView.Excel;
            if (e.CurrentValue.GetValueOrDefault())
            {
                // Login is emptied when switching to Ediporc, so a login typed for another source
                // is not sent to the COM server. PassWdAccess and LoginAccess decide from the new
                // code whether these fields are shown again.
                e.EntityView.Login = String.Empty;
                e.EntityView.ExePath = String.Empty;
                e.EntityView.DatabasePath = this.Paths[0];
            }
        }

        /// <summary>
        /// Evènement du changement de la valeur du Path de la BD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DatabasePathProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIImportDatabase, UIImportDatabaseView, string> e)
        {
            // Si EDIPORC est sélectionné et le Path n'est pas vide
            if (this.CurrentItem.Ediporc.GetValueOrDefault() && !String.IsNullOrWhiteSpace(e.CurrentValue))
            {
                // Only a non-blank path with Ediporc checked is sent to the COM server. Any other
                // source, or a blank or whitespace path, leaves Authentification as it was.
                BusinessResult<string> br = ComExportDatabaseGetInfoLogin(e.CurrentValue);
                // On success the returned code becomes Authentification, which drives the login
                // and password visibility. When the server is missing, throws or answers "10", the
                // result is an error and the previous code is kept.
                if (br.IsSuccess && br.Value != "10")
                {
                    this.Authentification = br.Value;
                }
            }
        }

        /// <summary>
        /// Méthode terminant les évènement de la méthode de sauvegarde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Started is called only when LogOff returns true. Nothing here looks at the import
            // result, so this follows every save the same way.
            if (POApplicationBase.Current.LogOff())
            {
                POApplicationBase.Current.Started();
            }
        }

        /// <summary>
        /// Méthode qui effectue les traitements nécessaire à l'initialisation de la fenêtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Seven slots shared across the module. Slot 0 is the Ediporc database folder, 1 the
            // Isaporc executable folder and 2 the Isaporc database folder. Slot 3 is a one-letter
            // code of the last source (E, I, S, H or X, as written by Manager_SaveExecuted). Slots
            // 4, 5 and 6 are the Siga, Farm and Excel folders. SaveDefaultValue stores this same
            // array, so the order must stay the same in both directions.
            Paths = new String[7];

            // Recherche des informations ediporc et isaporc sauvegardées en BDD
            BusinessResult<String[]> br = ServiceProviderHelper<IImportDatabaseService>.Instance.LoadDefaultValue(CurrentNavigationContext.POContext.UserId);
            
            // A failed load or a null array leaves every slot null. Each folder then falls back to
            // its default below, and slot 3 stays null, which opens the screen on Ediporc.
            if (br.IsSuccess && br.Value != null)
            {
                for (int i = 0; i < br.Value.Length; i++)
                {
                    // Values are copied by position. A saved array shorter than seven leaves the
                    // remaining slots null, and those slots then take their defaults.
                    Paths[i] = br.Value[i];
                }
            }

            // Si nulle alors on met des valeurs par défaut
            if (Paths[0].IsNullOrEmpty())
            {
                Paths[0] = @"C:\Dalvivia\Ediporc\Base\";
            }

            if (Paths[1].IsNullOrEmpty())
            {
                Paths[1] = @"C:\isagtwp\";
            }

            if (Paths[2].IsNullOrEmpty())
            {
                Paths[2] = @"C:\isagtwf\";
            }

            // Index 3 is not a folder and gets no default here. An empty code is handled by the
            // first branch of the source selection below.
            if (Paths[4].IsNullOrEmpty())
            {
                Paths[4] = @"C:\SPW\ZZDATA\";
            }

            if (Paths[5].IsNullOrEmpty())
            {
                Paths[5] = @"C:\FARM.WIN\";
            }

            if (Paths[6].IsNullOrEmpty())
            {
                // Every default ends with a backslash, like the folders returned by the two path
                // dialogs.
                Paths[6] = @"C:\Temp\";
            }

            // An empty or "E" letter falls back to Ediporc. "S", "H" and "X" are honoured only when a
            // farm is selected, because those sources are hidden otherwise, and in every other
            // case the final else also opens on Ediporc.
            if (Paths[3].IsNullOrEmpty() || Paths[3] == "E")
            {
                // Création de la nouvelle entité pour Ediporc
                CurrentEntity = new UIImportDatabase()
                {
                    Ediporc = true,
                    Isaporc = false,
                    Siga = false,
                    Farm = false,
                    Excel = false,
                    ExePath = String.Empty,
                    DatabasePath = Paths[0],
                    Login = String.Empty,
                    Passwd = String.Empty
                };
            }
            else if(Paths[3] == "I")
            {
                // Création de la nouvelle entité pour Isaporc
                CurrentEntity = new UIImportDatabase()
                {
                    Ediporc = false,
                    Isaporc = true,
                    Siga = false,
                    Farm = false,
                    Excel = false,
                    ExePath = Paths[1],
                    DatabasePath = Paths[2],
                    Login = String.Empty,
                    Passwd = String.Empty
                };
            }
            else if (Paths[3] == "S" && !GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId))
            {
                // Création de la nouvelle entité pour Siga
                CurrentEntity = new UIImportDatabase()
                {
                    Ediporc = false,
                    Isaporc = false,
                    Siga = true,
                    Farm = false,
                    Excel = false,
                    ExePath = String.Empty,
                    DatabasePath = Paths[4],
                    Login = String.Empty,
                    Passwd = String.Empty
                };
            }
            else if (Paths[3] == "H" && !GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId))
            {
                // Création de la nouvelle entité pour Farm
                CurrentEntity = new UIImportDatabase()
                {
                    Ediporc = false,
                    Isaporc = false,
                    Siga = false,
                    Farm = true,
                    Excel = false,
                    ExePath = String.Empty,
                    DatabasePath = Paths[5],
                    Login = String.Empty,
                    Passwd = String.Empty
                };
            }
            else if (Paths[3] == "X" && !GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId))
            {
                // Création de la nouvelle entité pour Excel
                CurrentEntity = new UIImportDatabase()
                {
                    Ediporc = false,
                    Isaporc = false,
                    Siga = false,
                    Farm = false,
                    Excel = true,
                    ExePath = String.Empty,
                    DatabasePath = Paths[6],
                    Login = String.Empty,
                    Passwd = String.Empty
                };
            }
            else
            {
                // Création de la nouvelle entité pour Ediporc
                CurrentEntity = new UIImportDatabase()
                {
                    Ediporc = true,
                    Isaporc = false,
                    Siga = false,
                    Farm = false,
                    Excel = false,
                    ExePath = String.Empty,
                    DatabasePath = Paths[0],
                    Login = String.Empty,
                    Passwd = String.Empty
                };
            }
        }

        /// <summary>
        /// Méthode de lancement d'import du fichier Database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Every step merges its errors into br. Each later step runs only while br is still a
            // success, so the first failure skips the remaining import work. The farm fallback,
            // the final label and CheckBusinessResult still run afterwards.
            BusinessResult br = new BusinessResult();
            
            // Label and bar are reset before anything else, so a second import on the same screen
            // starts again from 0.
            this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabase");
            this.ProgressValue = 0;

            // Sauvegarde des informations pour Ediporc et Isaporc en BD
            if (this.CurrentItem.Ediporc.GetValueOrDefault())
            {
                // Only the slots of the checked source are overwritten with the screen's current
                // folders, and the other sources keep their saved values. With no box checked at
                // all, the final else stores DatabasePath in the Excel slot.
                Paths[0] = this.CurrentItem.DatabasePath;
            }
            else if (this.CurrentItem.Isaporc.GetValueOrDefault())
            {
                Paths[1] = this.CurrentItem.ExePath;
                Paths[2] = this.CurrentItem.DatabasePath;
            }
            else if (this.CurrentItem.Siga.GetValueOrDefault())
            {
                Paths[4] = this.CurrentItem.DatabasePath;
            }
            else if (this.CurrentItem.Farm.GetValueOrDefault())
            {
                Paths[5] = this.CurrentItem.DatabasePath;
            }
            else
            {
                Paths[6] = this.CurrentItem.DatabasePath;
            }
            // Encodes the source as one letter in slot 3, tested in the same order as the branches
            // above: Ediporc gives E, Isaporc I, Siga S and Farm H, and anything else gives X.
            // Manager_FirstExecuted reads this letter to choose the source the next time the
            // screen opens.
            Paths[3] = this.CurrentItem.Ediporc.GetValueOrDefault() ? "E" : this.CurrentItem.Isaporc.GetValueOrDefault() ? "I" : this.CurrentItem.Siga.GetValueOrDefault() ? "S" : this.CurrentItem.Farm.GetValueOrDefault() ? "H" : "X";
            // The result of SaveDefaultValue is not merged into br, so a failure to store the
            // defaults does not stop the import.
            ServiceProviderHelper<IImportDatabaseService>.Instance.SaveDefaultValue(Paths, this.CurrentNavigationContext.POContext.UserId);

            // Récupération des farms
            BusinessResult<List<Farm>> brr = ServiceProviderHelper<IFarmService>.Instance.LoadFarms(this.CurrentNavigationContext.POContext);
            // Farms are loaded before any deletion. brr keeps this list for the emptying calls,
            // whose farm ids come from it, and for the fallback near the end that can add its
            // first farm back.
            br.Merge(brr);
            
            // Suppression des données élevage
            if (br.IsSuccess)
            {
                // Three mutually exclusive cases. A selected farm empties the loaded farms.
                // Otherwise a checked "empty domain" box with a farm group also empties the loaded
                // farms. A checked box with no provider licence and no farm group empties the
                // whole domain. Any other combination deletes nothing.
                if (!GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId))
                {
                    this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.EmptyDomainDatabase");
                    br.Merge(ServiceProviderHelper<IImportDatabaseService>.Instance.EmptyFarms(ClientContext.Current.DomainId, brr.Value.Select(item => item.Id).ToList()));
                }
                else if (this.CurrentItem.EmptyDomainDatabase.GetValueOrDefault() && !GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmGroupId))
                {
                    this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.EmptyDomainDatabase");
                    br.Merge(ServiceProviderHelper<IImportDatabaseService>.Instance.EmptyFarms(ClientContext.Current.DomainId, brr.Value.Select(item => item.Id).ToList()));
                }
                else if (this.CurrentItem.EmptyDomainDatabase.GetValueOrDefault() && ClientContext.Current.InstalledLicence.ProviderLicence == null && GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmGroupId))
                {
                    this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.EmptyDomainDatabase");
                    // When FarmGroupId is null, GetValueOrDefault passes Guid.Empty to
                    // EmptyDomainDatabase.
                    br.Merge(ServiceProviderHelper<IImportDatabaseService>.Instance.EmptyDomainDatabase(ClientContext.Current.DomainId, this.CurrentNavigationContext.FarmGroupId.GetValueOrDefault()));
                }
                // The bar reaches 5 even when nothing was deleted. DoEvents pumps the Windows
                // Forms message queue so the label and bar repaint while this code holds the UI
                // thread.
                this.ProgressValue = 5;
                System.Windows.Forms.Application.DoEvents();
            }

            // Réorganisation de la base source
            if (br.IsSuccess)
            {
                // A plain reorganisation runs only when cleaning is not also checked, because the
                // cleaning step below reorganises before and after purging. With both boxes
                // checked and a date given, the source is reorganised twice rather than three
                // times.
                if (this.CurrentItem.ReorganizationDatabase.GetValueOrDefault())
                {
                    if (!this.CurrentItem.CleaningDatabase.GetValueOrDefault())
                    {
                        this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.ReorganizationDatabase");

                        // The screen's login and password are passed as typed. For non-Ediporc
                        // sources the property handlers have already emptied Login and cleared
                        // this option.
                        br.Merge(ComExportDatabaseReorg(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd));
                        this.ProgressValue = 10;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }

            // Epuration de la base source
            if (br.IsSuccess)
            {
                if (this.CurrentItem.CleaningDatabase.GetValueOrDefault())
                {
                    // With cleaning checked but no date, this whole step is skipped, and so is the
                    // plain reorganisation above. The sequence is reorganise, purge, then
                    // reorganise again, and each call runs only if everything before it succeeded.
                    if (this.CurrentItem.CleaningDateDatabase.HasValue)
                    {
                        this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CleaningDatabaseLabel");
                        
                        br.Merge(ComExportDatabaseReorg(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd));
                        
                        if (br.IsSuccess)
                        {
                            br.Merge(ComExportDatabaseEpuration(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd, this.CurrentItem.CleaningDateDatabase.Value));
                        }

                        if (br.IsSuccess)
                        {
                            br.Merge(ComExportDatabaseReorg(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd));
                        }
                        // The bar moves to 15 even when one of the three COM calls failed. The
                        // failure travels in br and stops the later steps.
                        this.ProgressValue = 15;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }

            // Contrôle d'intégrité de la base source
            if (br.IsSuccess)
            {
                // The integrity check does not depend on the reorganisation or cleaning options.
                // It runs last among the maintenance steps, on the source as those steps left it.
                if (this.CurrentItem.CheckingDatabase.GetValueOrDefault())
                {
                    this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CheckingDatabase");

                    br.Merge(ComExportDatabaseControleIntegrite(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd));
                    this.ProgressValue = 20;
                    System.Windows.Forms.Application.DoEvents();
                }
            }

            // Choix de l'import (Ediporc, Isaporc, Siga, Farm ou Excel) 
            if (br.IsSuccess)
            {
                // Ediporc and Isaporc share ImportDatabase, which chooses between the COM server
                // and synchromobile.exe itself. If no source box is checked, no import method runs
                // and br keeps the result of the earlier steps.
                if (this.CurrentItem.Ediporc.GetValueOrDefault() || this.CurrentItem.Isaporc.GetValueOrDefault())
                {
                    br.Merge(ImportDatabase());
                }
                else if (this.CurrentItem.Siga.GetValueOrDefault())
                {
                    br.Merge(ImportDatabaseSiga());
                }
                else if (this.CurrentItem.Farm.GetValueOrDefault())
                {
                    br.Merge(ImportDatabaseFarm());
                }
                else if (this.CurrentItem.Excel.GetValueOrDefault())
                {
                    br.Merge(ImportDatabaseExcel());
                }
            }

            // When the run failed, farms existed at the start and the licence is not multi-farm,
            // the farms are reloaded with a fresh POContext. If that returns none, the first farm
            // loaded before any deletion is added back.
            if (!br.IsSuccess && !brr.Value.IsNullOrEmpty() && !SessionValues.IsMultiFarmLicense)
            {
                BusinessResult<List<Farm>> brTmp = ServiceProviderHelper<IFarmService>.Instance.LoadFarms(new POContext());
                if (brTmp.IsSuccess && brTmp.Value.IsNullOrEmpty())
                {
                    br.Merge(ServiceProviderHelper<IFarmService>.Instance.AddFarm(brr.Value[0]));
                }
            }

            // Affichage du message d'erreur si présent
            this.ProgressLabel = br.IsSuccess ? ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabaseOK") : ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabaseKO");
            this.ProgressValue = 101; // 101 pour que la BarInfoView n'execute pas le code et supprime le label.
            
            // CheckBusinessResult receives the merged result of every step, including any error
            // from re-adding the farm.
            CheckBusinessResult(br);
        }

        /// <summary>
        /// Import des données dans la base de données pour Ediporc ou Isaporc
        /// </summary>
        /// <returns></returns>
        public BusinessResult ImportDatabase()
        {
            BusinessResult br = new BusinessResult();
            BusinessResult<String> brTVAList = new BusinessResult<String>();

            // Collects every site number read from the source, up to the first duplicate. The
            // career update at the end of this method uses them to find the matching farms.
            List<String> farmList = new List<String>();

            // Nettoyage de tous les éléments dans le WorkPath
            this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CleaningWorkPath");
            br = new BusinessResult();
            // All four import methods share this folder under the user's temp path. Its top-level
            // files are deleted first, so InsertData, which skips only tables whose file is
            // missing, cannot pick up a previous run's output. Subfolders are left as they are.
            String workPath = Path.GetTempPath() + "Migration\\";
            
            if (Directory.Exists(workPath))
            {
                foreach (var file in Directory.EnumerateFiles(workPath))
                {
                    // On supprime les fichiers
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(workPath);
            }
            this.ProgressValue = 25;
            System.Windows.Forms.Application.DoEvents();

            // Copie du fichier Repository
            if (br.IsSuccess)
            {
                // The repository file comes from the server through the streaming service, for the
                // current farm group. It is written into the work folder as Repository.txt before
                // the source data files are produced there.
                IImportDatabaseServiceStreaming service = ServiceProviderHelper<IImportDatabaseServiceStreaming>.Instance;
                ImportDatabaseRepositoryParameter parameter = new ImportDatabaseRepositoryParameter()
                {
                    FarmGroupId = this.CurrentNavigationContext.FarmGroupId,
                };
                using (ImportDatabaseRepositoryStreamingResponse response = service.CreateRepositoryFile(parameter))
                {
                    // The stream is copied only when the response reports success. The using block
                    // disposes the response in either case.
                    br.Merge(response.Br);

                    // Si le code est ok alors on copie le flux dans le fichier
                    if (br.IsSuccess)
                    {
                        // On copie le stream dans le fichier du répertoire de travail
                        using (System.IO.FileStream localFile = new System.IO.FileStream(workPath + "\\Repository.txt", FileMode.Create, FileAccess.Write))
                        {
                            response.Stream.CopyTo(localFile);
                        }
                    }
                }
            }

            // Récupération des sites number
            if (br.IsSuccess)
            {
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.GetTvaList");
                // Both sources return the site numbers as one semicolon-separated string. Ediporc
                // answers through the COM server using the screen's credentials. Isaporc answers
                // through synchromobile.exe, which writes them to SiteNumbers.txt.
                if (this.CurrentItem.Ediporc.GetValueOrDefault())
                {
                    brTVAList = ComExportDatabaseGetTVAList(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd);
                }
                else
                {
                    brTVAList = IsaporcGetTVAList(this.CurrentItem.ExePath, this.CurrentItem.DatabasePath, workPath);
                }

                br.Merge(brTVAList);

                this.ProgressValue = 30;
                System.Windows.Forms.Application.DoEvents();
            }

            // Cherche si paquet de données a déjà été importé.
            if (br.IsSuccess && !brTVAList.Value.IsNullOrEmpty())
            {
                // The production units of every farm returned for a fresh POContext are pooled,
                // and each source site number is compared with their SiteNumber. For example, a
                // source list "A;B" where B is already used gives farmList [A, B], one
                // SiteNumberExist error naming B, and the loop stops. The check is skipped when
                // the source returned no site numbers, which leaves farmList empty.
                List<ProductionUnit> listPu = new List<ProductionUnit>();
                BusinessResult<List<Farm>> brTmp = ServiceProviderHelper<IFarmService>.Instance.LoadFarms(new POContext());

                br.Merge(brTmp);
                if (br.IsSuccess)
                {
                    foreach (var item in brTmp.Value)
                    {
                        listPu.AddRange(item.ProductionUnits);
                    }
                    foreach (String tvaNo in brTVAList.Value.Split(';'))
                    {
                        farmList.Add(tvaNo);
                        if (listPu.FirstOrDefault(item => item.SiteNumber == tvaNo) != null)
                        {
                            br.AddError(BusinessErrorKindsCore.ImportDatabase.SiteNumberExist, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.SiteNumberExist", tvaNo);
                            break;
                        }
                    }
                }
            }

            // Creation des fichiers avec Ediporc
            if (br.IsSuccess)
            {
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CreateFile");
                // HasDomainPreferenceValue's answer is passed to the extraction as a flag: "1" or
                // "0" for the COM server, -pref 1 or 0 for Isaporc. isVersion2 is fixed to true,
                // so the Ediporc call always sends "1" for that flag.
                BusinessResult<bool> brTmp = ServiceProviderHelper<IImportDatabaseService>.Instance.HasDomainPreferenceValue();
                br.Merge(brTmp);
                bool isVersion2 = true;
                if (br.IsSuccess)
                {
                    if (this.CurrentItem.Ediporc.GetValueOrDefault())
                    {
                        br.Merge(ComExportDatabaseCreateFile(this.CurrentItem.DatabasePath, this.CurrentItem.Login, this.CurrentItem.Passwd, ClientContext.Current.DomainId, this.CurrentNavigationContext.FarmGroupId, brTmp.Value, workPath, isVersion2));
                    }
                    else
                    {
                        br.Merge(IsaporcCreateFile(this.CurrentItem.ExePath, this.CurrentItem.DatabasePath, ClientContext.Current.DomainId, this.CurrentNavigationContext.FarmGroupId, brTmp.Value, workPath));
                    }
                }

                // 50 is set after this step even when it failed. InsertData then advances the bar
                // from 50.
                this.ProgressValue = 50;
                System.Windows.Forms.Application.DoEvents();
            }

            // Insertion des données dans la base
            if (br.IsSuccess)
            {
                // InsertData receives the navigation context's group id and kind. With no group it
                // also loads the FarmGroup and RepositoryFarmGroup files. An advisor group
                // additionally gets the portfolio delegation inserted.
                br.Merge(InsertData(this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmGroupKind, workPath));
            }

            // Mise à jour des carrières
            if (br.IsSuccess)
            {
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CareerIntegrity");

                // On récupère les sites number
                BusinessResult<List<Guid>> brFarms = ServiceProviderHelper<IFarmService>.Instance.LoadFarmsSiteNumbers(farmList);
                br.Merge(brFarms);

                // The collected site numbers are turned into farm ids by LoadFarmsSiteNumbers.
                // CheckInvalidateCareerSow runs only when at least one id comes back, and it uses
                // the current user's specification id.
                if (br.IsSuccess && brFarms.Value.Any())
                {
                    BusinessResult brTMp = ServiceProviderHelper<ICareerIntegrityService>.Instance.CheckInvalidateCareerSow(brFarms.Value, UserContext.Current.Specification.Id);
                    br.Merge(brTMp);
                }
            }

            return br;
        }

        /// <summary>
        /// Insertion des données 
        /// </summary>
        /// <param name="farmGroupId"></param>
        /// <param name="kind"></param>
        /// <param name="workPath"></param>
        private BusinessResult InsertData(Guid? farmGroupId, FarmGroupType? kind, String workPath)
        {

            // Table names are gathered into one semicolon-separated string, and their order is the
            // order in which ImportTable is called. Moving a name changes when its table is
            // inserted relative to the others.
            BusinessResult br = new BusinessResult();
            String listFile = String.Empty;
            String file = String.Empty;

            // Stockage de toutes les données dans la liste
            if (farmGroupId == null)
            {
                // FarmGroup comes first in the list, and only when no farm group is given.
                listFile = "FarmGroup;";
            }
            listFile += "PostalAddress;Farm;Site;ProductionUnit;Localization;Breed;Third;ThirdFarmAI;ThirdDriver;ThirdRegistration;Batch;Breeder;RemarksCategory;CoveringType;CullingCauseFamily;Remark;CullingCause;ProductionUnitBreeder;RemarkListValue;SowsGroup;BatchParameter;BoarAI;BreederRemarkValue;BreedingEvent;BreedingEntry;BreedingTransfer;BreedingCovering;BreedingCoveringBeforeEntry;BreedingCoveringBoar;BreedingUltrasonography;BreedingFarrowing;BreedingAbortion;BreedingWeaning;BreedingAdoptiveWeaning;BreedingEventRemarkValue;BreedingOutPut;PigletMortality;BreedingEventPigletMortalityValue;Genealogy;NursingRobot;ArtificialWeaning;SowsGroupSow;ThirdFunction;PreferenceValue;DefaultValue;";

            // Charge les onglets correspondants 
            if (LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.Pharmacovigilance))
            {
                // Tables of an optional licence module are added only when the installed licence
                // has that module. Their files are then never imported without it, even if the
                // extraction wrote them.
                listFile += "HealthReason;VeterinaryProduct;PigletHealthTreatment;BreederHealthTreatment;HealthProtocol;HealthProtocolVeterinaryProduct;";
            }

            // Charge les onglets correspondants 
            if (LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, LicenseModule.TattooingManagement))
            {
                listFile += "Delivery;Tattooing;CrossBreed;TattooingRemarkValue;";
            }

            // Charge les onglets correspondants 
            if (farmGroupId == null)
            {
                listFile += "RepositoryFarmGroup;";
            }

            // The last name is appended without a trailing semicolon, so Split produces no empty
            // entry and fileCount equals the number of tables.
            listFile += "RepositoryConceptLink";

            // variable pour calculer le pourcentage
            decimal percent = new decimal();

            // fileCount counts table names, not existing files, so tables whose file is missing
            // still move the bar forward.
            int fileCount = listFile.Split(';').Count();

            // Boucle sur la liste pour insérer les données qui nécessitent pas de traitement
            foreach (String name in listFile.Split(';'))
            {
                // Every caller's workPath ends with a backslash, so the file is the table name
                // plus ".txt" inside the Migration folder.
                file = workPath + name + ".txt";

                // Actualisation du texte de l'ImportDatabaseForm
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.InsertData", name);
                System.Windows.Forms.Application.DoEvents();

                // Lecture du fichier
                if (System.IO.File.Exists(file))
                {
                    // A table with no file is skipped without error. An existing file is streamed
                    // to ImportTable under schema PO, with the table name equal to the file name.
                    // The first failing table stops the loop, and the tables after it are not
                    // inserted.
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        ImportDatabaseStreamParameter parameter = new ImportDatabaseStreamParameter()
                        {
                            InStream = stream,
                            Schema = "PO",
                            TableName = name,
                        };
                        ImportDatabaseResponse br1 = ServiceProviderHelper<IImportDatabaseServiceStreaming>.Instance.ImportTable(parameter);
                        br.Merge(br1.Br);
                        if (!br1.Br.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                // Actualisation de la progressbar
                percent++;
                // The cast applies to the decimal product, then the integer is halved, so the bar
                // runs from 50 to 90. Example with 50 tables: after 1, 1/50*80 = 1.6 truncates to
                // 1, halves to 0, and the bar stays at 50. After 25, the value is 40/2 = 20,
                // giving 70. After all 50, 80/2 = 40, giving 90.
                this.ProgressValue = 50 + (int)(percent / (decimal)fileCount * 80) / 2;
            }

            // The delegation insert runs after the loop whenever the group is an advisor group and
            // an id is given. It does not depend on whether the table inserts succeeded.
            if (kind != null && kind == FarmGroupType.Advisor && farmGroupId != null)
            {
                br.Merge(ServiceProviderHelper<IImportDatabaseService>.Instance.InsertDataPortefolioDelegation(farmGroupId.Value));
            }

            return br;
        }

        /// <summary>
        /// Reorganiser les fichiers d'accées d'Ediporc
        /// </summary>
        private static BusinessResult ComExportDatabaseReorg(String databaseFile, String login, String passWd)
        {
            // Creates the COM server, calls one method, checks the answer, then shuts the server
            // down. Every COM helper in this module follows that same pattern, and a new server
            // instance is created for each call.
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                // Late binding: the ProgID is resolved at run time, and throwOnError true makes an
                // unregistered server throw. Members called on the dynamic object are bound by the
                // runtime binder, so a missing member also throws. The catch below turns both
                // cases into errors.
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                string res = myEdiporcClass.ComExportDatabaseReorg(databaseFile, login, passWd);
                // The server answers with a string. "0" is success, and any other text is added to
                // br as the error message.
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                // Every exception becomes error code 0. Its message is the HTTP 500 status enum
                // name followed by the exception text.
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                // The server is shut down and released only if it was created. An exception thrown
                // by TerminateServer or Destroy leaves the method, because the finally block has
                // no catch of its own.
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        /// <summary>
        /// Controler l'integrité d'Ediporc
        /// </summary>
        private static BusinessResult ComExportDatabaseControleIntegrite(String databaseFile, String login, String passWd)
        {
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                // The same server pattern, calling the integrity-check method with the database
                // folder and credentials. Only "0" counts as success.
                string res = myEdiporcClass.ComExportDatabaseControleIntegrite(databaseFile, login, passWd);
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        /// <summary>
        /// Epuration des anciennes données
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <param name="login"></param>
        /// <param name="passWd"></param>
        /// <param name="dDateEpuration"></param>
        private static BusinessResult ComExportDatabaseEpuration(String databaseFile, String login, String passWd, DateTime dDateEpuration)
        {
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                // The purge date is sent as eight digits, year then month then day, with the
                // invariant culture. The text therefore does not depend on the user's regional
                // settings.
                string res = myEdiporcClass.ComExportDatabaseEpuration(databaseFile, login, passWd, dDateEpuration.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        /// <summary>
        /// Récupérer la liste des TVA pour Ediporc
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <param name="login"></param>
        /// <param name="passWd"></param>
        private static BusinessResult<String> ComExportDatabaseGetTVAList(String databaseFile, String login, String passWd)
        {
            var br = new BusinessResult<String>();
            
            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                String res = myEdiporcClass.ComExportDatabaseGetTVAList(databaseFile, login, passWd);
                // Unlike the other calls, the answer is not compared with "0". The returned text
                // is the semicolon-separated site-number list and is stored as the value whatever
                // it contains.
                br.Value = res;
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        /// <summary>
        /// Créer les fichiers d'importation
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <param name="login"></param>
        /// <param name="passWd"></param>
        /// <param name="domainId"></param>
        /// <param name="farmGroupId"></param>
        /// <param name="existPreferenceValue"></param>
        /// <param name="workPath"></param>
        /// <param name="isVersion2"></param>
        /// <returns></returns>
        private static BusinessResult ComExportDatabaseCreateFile(String databaseFile, String login, String passWd, int domainId, Nullable<Guid> farmGroupId, bool existPreferenceValue, String workPath, bool isVersion2)
        {
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                // Calls the V2 export method. The group id is sent as its ToString text, which is
                // empty for a null group. The preference and version flags are each sent as "1" or
                // "0".
                String res = myEdiporcClass.ComExportDatabaseCreateFileV2(databaseFile, login, passWd, domainId, farmGroupId.ToString(), existPreferenceValue ? "1" : "0", workPath, isVersion2 ? "1" : "0");
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        /// <summary>
        /// Récupérer le login ediporc
        /// </summary>
        /// <param name="cDatabasePath"></param>
        private static BusinessResult<String> ComExportDatabaseGetInfoLogin(String cDatabasePath)
        {
            BusinessResult<String> br = new BusinessResult<String>();
            
            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                String res = myEdiporcClass.ComExportDatabaseGetInfoLogin(cDatabasePath);
                
                // Si renvoi du "10" alors c'est la version 02.01.0046
                if(res == "10")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
                else
                {
                    // Any answer other than "10" becomes the value that
                    // DatabasePathProperty_Changed stores in Authentification.
                    br.Value = res;
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        /// <summary>
        /// Appel l'appli de synchro avec isaporc
        /// </summary>
        /// <param name="exePath"></param>
        /// <param name="databasePath"></param>
        /// <param name="workPath"></param>
        private static BusinessResult<String> IsaporcGetTVAList(String exePath, String databasePath, String workPath)
        {
            // Value starts as an empty string. A run that ends without a Result.txt therefore
            // returns success with an empty list, and ImportDatabase then skips the duplicate
            // site-number check.
            var br = new BusinessResult<String>() { Value = String.Empty };

            // synchromobile.exe reports its outcome in Result.txt in the work folder: "0" for
            // success, otherwise an error text that is passed on unchanged.
            String resultPath = workPath + @"\Result.txt";
            String warningCode = null;

            // The paths are quoted, so a path containing spaces stays a single argument.
            String arg = @"-c GetSiteNumbers -dbp " + ExportToGrowFinishManager.QuoteArgument(databasePath) + " -wkp " + ExportToGrowFinishManager.QuoteArgument(workPath);
            if (LaunchSyncApplication(exePath, workPath, arg, out warningCode))
            {
                if (File.Exists(resultPath))
                {
                    // Each attempt that reads the file without throwing, whatever its content,
                    // ends the loop through the break. An attempt that throws waits one second and
                    // goes on to the next, so the worst case waits about ten seconds.
                    for (int i = 1; i <= 10; i++)
                    {
                        try
                        {
                            String resultFile = File.ReadAllText(resultPath);
                            // Line breaks are stripped, so a result written as "0" followed by a
                            // newline still compares equal to "0". The site-number file is
                            // stripped the same way.
                            String result = resultFile.Replace("\r\n", "");
                            if (result == "0")
                            {
                                // On récupère les site number
                                String siteNumberPath = workPath + @"\SiteNumbers.txt";
                                if (File.Exists(siteNumberPath))
                                {
                                    br.Value = File.ReadAllText(siteNumberPath).Replace("\r\n", "");
                                }
                                else
                                {
                                    br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.SiteNumbersNotExist");
                                }
                            }
                            else
                            {
                                br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, result);
                            }
                        }
                        catch (Exception)
                        {
                            // On affiche l'erreur que si l'erreur de lecture arrive au bout de 10 tentatives
                            Thread.Sleep(1000);

                            // Only the tenth failed read is reported, so earlier read errors leave
                            // nothing in br.
                            if (i == 10)
                            {
                                br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, "Erreur de lecture");
                            }
                            continue;
                        }
                        break;
                    }
                }
            }
            else
            {
                br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.IsaporcServer");
            }

            // Suppression du fichier de retour
            if (File.Exists(resultPath))
            {
                // Result.txt is deleted whatever the outcome, so a later call cannot read this
                // run's answer.
                File.Delete(resultPath);
            }

            return br;
        }

        /// <summary>
        /// Appel l'appli de synchro avec isaporc
        /// </summary>
        /// <param name="exePath"></param>
        /// <param name="databasePath"></param>
        /// <param name="domainId"></param>
        /// <param name="farmGroupId"></param>
        /// <param name="existPreferenceValue"></param>
        /// <param name="workPath"></param>
        private static BusinessResult IsaporcCreateFile(String exePath, String databasePath, int domainId, Nullable<Guid> farmGroupId, bool existPreferenceValue, String workPath)
        {
            var br = new BusinessResult();

            String resultPath = workPath + @"\Result.txt";
            String warningCode = null;

            // Builds the command line for the data export: the quoted database and work folders,
            // the domain id, the farm group id or the word null when absent, the preference flag
            // as 1 or 0, and this application's version.
            String arg = @"-c GetPigUPData -dbp " + ExportToGrowFinishManager.QuoteArgument(databasePath) + " -wkp " + ExportToGrowFinishManager.QuoteArgument(workPath) + " -did " + domainId +
                         " -fgid " + ( farmGroupId.HasValue ? farmGroupId.ToString() : "null" ) + " -pref " + ( existPreferenceValue ? "1" : "0" ) +
                         " -ver " + Lanlavik.Progiciel.Windows.Application.Current.ApplicationInfo.Version;
            if (LaunchSyncApplication(exePath, workPath, arg, out warningCode))
            {
                if (File.Exists(resultPath))
                {
                    for (int i = 1; i <= 10; i++)
                    {
                        try
                        {
                            String resultFile = File.ReadAllText(resultPath);
                            String result = resultFile.Replace("\r\n", "");
                            // Only the text "0" counts as success. No other file is read here; the
                            // exported table files are read later by InsertData from the work
                            // folder.
                            if (result != "0")
                            {
                                br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, result);
                            }
                        }
                        catch (Exception)
                        {
                            // Si on a une erreur de lecture on attends 1 sec et si il y a une exception au bout de 10 fois alors on affiche l'erreur
                            Thread.Sleep(1000);

                            if (i == 10)
                            {
                                br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, "Erreur de lecture");
                            }
                            continue;
                        }
                        break;
                    }
                }
            }
            else
            {
                br.AddError(BusinessErrorKindsCore.ImportDatabase.IsaporcServer, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.IsaporcServer");
            }

            // Suppression du fichier de retour
            if (File.Exists(resultPath))
            {
                // As in IsaporcGetTVAList, the result file is deleted in every case so the next
                // synchromobile run starts without it.
                File.Delete(resultPath);
            }

            return br;
        }

        /// <summary>
        /// Lance une application de synchronisation
        /// </summary>
        /// <param name="exePath"></param>
        /// <param name="workPath"></param>
        /// <param name="arguments"></param>
        /// <param name="warningCode"></param>
        /// <returns></returns>
        private static Boolean LaunchSyncApplication(String exePath, String workPath, String arguments, out String warningCode)
        {
            // On attends avant de lancer car il faut que l'application soit fermée
            Thread.Sleep(1000);

            // The executable name is fixed. exePath supplies only its folder, and the two are
            // joined with Path.Combine.
            String exeName = "synchromobile.exe";

            bool hasBeenLaunched = false;
            warningCode = null;

            // If any process named synchromobile is already running, nothing is started.
            // warningCode is set and the method returns false, which both Isaporc callers report
            // as an IsaporcServer error.
            if (Process.GetProcessesByName("synchromobile").Length != 0)
            {
                warningCode = "SynchronisationRunning";
            }
            else
            {
                using (Process myProcess = new Process())
                {
                    // Start runs the executable with the given arguments, and WaitForExit blocks
                    // the calling thread until it ends. Only after that do the callers read
                    // Result.txt.
                    myProcess.StartInfo.FileName = System.IO.Path.Combine(exePath, exeName);
                    myProcess.StartInfo.Arguments = arguments;
                    try
                    {
                        if (myProcess.Start())
                        {
                            myProcess.WaitForExit();
                            hasBeenLaunched = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures of these three kinds are traced and give a false return; a
                        // missing executable, for example, raises Win32Exception. Any other
                        // exception propagates to the caller.
                        if (ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception || ex is ObjectDisposedException)
                        {
                            Lanlavik.Diagnostics.Trace.Write(ex, Lanlavik.Diagnostics.TraceLevel.Error);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            return hasBeenLaunched;
        }

        #endregion Constructors

        #region SIGA
        /// <summary>
        /// Accès au bloc SIGA
        /// </summary>
        public RightType ChoiceSigaRightType
        {
            get
            {
                // Siga is offered only when a farm is selected, the same condition
                // Manager_FirstExecuted requires before reopening the screen on the Siga source.
                return RightTypeHelper.VisibilityToRightType(!GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId));
            }
        }


        /// <summary>
        /// Crée les fichiers correspondant à la base qui va être importée puis insère les données
        /// </summary>
        /// <returns>Résultat de l'import</returns>
        public BusinessResult ImportDatabaseSiga()
        {
            // Shorter than ImportDatabase: there is no repository file, no site-number check and
            // no career update. The COM server extracts the Siga data into the work folder, and
            // InsertData loads it.
            BusinessResult br = new BusinessResult();

            // Nettoyage de tous les éléments dans le WorkPath
            this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CleaningWorkPath");
            br = new BusinessResult();
            // Uses the same shared Migration folder as ImportDatabase, and clears its top-level
            // files the same way so no earlier run's tables are inserted.
            String workPath = Path.GetTempPath() + "Migration\\";
            if (Directory.Exists(workPath))
            {
                foreach (var file in Directory.EnumerateFiles(workPath))
                {
                    // On supprime les fichiers
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(workPath);
            }

            this.ProgressValue = 25;
            System.Windows.Forms.Application.DoEvents();

            // Creation des fichiers
            if (br.IsSuccess)
            {
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CreateFile");
                // isVersion2 is fixed to true, so the Siga extraction is always called with the
                // flag "1".
                bool isVersion2 = true;
                if (br.IsSuccess)
                {
                    br.Merge(ComExportSigaDatabaseCreateFile(this.CurrentItem.DatabasePath, ClientContext.Current.DomainId, this.CurrentNavigationContext.FarmGroupId, workPath, isVersion2));
                }

                this.ProgressValue = 50;
                System.Windows.Forms.Application.DoEvents();
            }

            // Insertion des données dans la base
            if (br.IsSuccess)
            {
                // InsertData carries the bar on from 50 and adds FarmGroup tables when no group is
                // given, just as in the Ediporc and Isaporc import.
                br.Merge(InsertData(this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmGroupKind, workPath));
            }

            return br;
        }

        /// <summary>
        /// Créer les fichiers d'importation
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <param name="domainId"></param>
        /// <param name="farmGroupId"></param>
        /// <param name="workPath"></param>
        /// <param name="isVersion2"></param>
        /// <returns></returns>
        private static BusinessResult ComExportSigaDatabaseCreateFile(String databaseFile, int domainId, Nullable<Guid> farmGroupId, String workPath, bool isVersion2)
        {
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                // The domain id, the group id text (empty for a null group), the Siga folder and
                // the work folder are passed. As with the other server calls, "0" is the only
                // success answer.
                String res = myEdiporcClass.ComExtractDataFromSiga(domainId, farmGroupId.ToString(), databaseFile, workPath, isVersion2 ? "1" : "0");
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        #endregion

        #region Farm
        /// <summary>
        /// Accès au bloc Farm
        /// </summary>
        public RightType ChoiceFarmRightType
        {
            get
            {
                // Farm is offered only when a farm is selected, matching the condition in
                // Manager_FirstExecuted for reopening on this source.
                return RightTypeHelper.VisibilityToRightType(!GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId));
            }
        }


        /// <summary>
        /// Crée les fichiers correspondant à la base qui va être importée puis insère les données
        /// </summary>
        /// <returns>Résultat de l'import</returns>
        public BusinessResult ImportDatabaseFarm()
        {
            // Same sequence as the Siga import: clear the work folder, extract through the COM
            // server, then insert the resulting table files.
            BusinessResult br = new BusinessResult();

            // Nettoyage de tous les éléments dans le WorkPath
            this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CleaningWorkPath");
            br = new BusinessResult();
            String workPath = Path.GetTempPath() + "Migration\\";
            if (Directory.Exists(workPath))
            {
                foreach (var file in Directory.EnumerateFiles(workPath))
                {
                    // On supprime les fichiers
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(workPath);
            }

            this.ProgressValue = 25;
            System.Windows.Forms.Application.DoEvents();

            // Creation des fichiers
            if (br.IsSuccess)
            {
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CreateFile");
                bool isVersion2 = true;
                if (br.IsSuccess)
                {
                    // isVersion2 is fixed to true, so the Farm extraction is always called with
                    // the flag "1". Only DatabasePath is taken from the screen.
                    br.Merge(ComExportFarmDatabaseCreateFile(this.CurrentItem.DatabasePath, ClientContext.Current.DomainId, this.CurrentNavigationContext.FarmGroupId, workPath, isVersion2));
                }

                this.ProgressValue = 50;
                System.Windows.Forms.Application.DoEvents();
            }

            // Insertion des données dans la base
            if (br.IsSuccess)
            {
                br.Merge( InsertData(this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmGroupKind, workPath));
            }

            return br;
        }

        /// <summary>
        /// Créer les fichiers d'importation
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <param name="domainId"></param>
        /// <param name="farmGroupId"></param>
        /// <param name="workPath"></param>
        /// <param name="isVersion2"></param>
        /// <returns></returns>
        private static BusinessResult ComExportFarmDatabaseCreateFile(String databaseFile, int domainId, Nullable<Guid> farmGroupId, String workPath, bool isVersion2)
        {
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                // Same arguments as the Siga extraction, sent to the Farm extraction method. Any
                // answer other than "0" becomes an EdiporcServer error.
                String res = myEdiporcClass.ComExtractDataFromFarm(domainId, farmGroupId.ToString(), databaseFile, workPath, isVersion2 ? "1" : "0");
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        #endregion

        #region Excel
        /// <summary>
        /// Accès au bloc EXCEl
        /// </summary>
        public RightType ChoiceExcelRightType
        {
            get
            {
                // Excel is offered only when a farm is selected, matching the condition in
                // Manager_FirstExecuted for reopening on this source.
                return RightTypeHelper.VisibilityToRightType(!GuidHelper.IsNullOrEmpty(this.CurrentNavigationContext.FarmId));
            }
        }


        /// <summary>
        /// Crée les fichiers correspondant à la base qui va être importée puis insère les données
        /// </summary>
        /// <returns>Résultat de l'import</returns>
        public BusinessResult ImportDatabaseExcel()
        {
            // Same sequence as the Siga and Farm imports: clear the work folder, extract through
            // the COM server, then insert the resulting table files.
            BusinessResult br = new BusinessResult();

            // Nettoyage de tous les éléments dans le WorkPath
            this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CleaningWorkPath");
            br = new BusinessResult();
            String workPath = Path.GetTempPath() + "Migration\\";
            if (Directory.Exists(workPath))
            {
                foreach (var file in Directory.EnumerateFiles(workPath))
                {
                    // On supprime les fichiers
                    File.Delete(file);
                }
            }
            else
            {
                Directory.CreateDirectory(workPath);
            }

            this.ProgressValue = 25;
            System.Windows.Forms.Application.DoEvents();

            // Creation des fichiers
            if (br.IsSuccess)
            {
                this.ProgressLabel = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.CreateFile");
                bool isVersion2 = true;
                if (br.IsSuccess)
                {
                    // The folder from Paths[6] or the dialog is the only screen value passed.
                    // isVersion2 is again fixed to true.
                    br.Merge(ComExportExcelDatabaseCreateFile(this.CurrentItem.DatabasePath, ClientContext.Current.DomainId, this.CurrentNavigationContext.FarmGroupId, workPath, isVersion2));
                }

                this.ProgressValue = 50;
                System.Windows.Forms.Application.DoEvents();
            }

            // Insertion des données dans la base
            if (br.IsSuccess)
            {
                br.Merge(InsertData(this.CurrentNavigationContext.FarmGroupId, this.CurrentNavigationContext.FarmGroupKind, workPath));
            }

            return br;
        }

        /// <summary>
        /// Créer les fichiers d'importation
        /// </summary>
        /// <param name="databaseFile"></param>
        /// <param name="domainId"></param>
        /// <param name="farmGroupId"></param>
        /// <param name="workPath"></param>
        /// <param name="isVersion2"></param>
        /// <returns></returns>
        private static BusinessResult ComExportExcelDatabaseCreateFile(String databaseFile, int domainId, Nullable<Guid> farmGroupId, String workPath, bool isVersion2)
        {
            var br = new BusinessResult();

            dynamic myEdiporcClass = null;

            try
            {
                Type objClassType;
                objClassType = Type.GetTypeFromProgID("ediporcsvr2.EdiPorcWComServer", true);
                myEdiporcClass = Activator.CreateInstance(objClassType);
                // Same arguments as the Siga extraction, sent to the Excel extraction method. Any
                // answer other than "0" becomes an EdiporcServer error.
                String res = myEdiporcClass.ComExtractDataFromExcel(domainId, farmGroupId.ToString(), databaseFile, workPath, isVersion2 ? "1" : "0");
                if (res != "0")
                {
                    br.AddError(BusinessErrorKindsCore.ImportDatabase.EdiporcServer, res);
                }
            }
            catch (Exception e)
            {
                br.AddError(0, "{0} {1}", HttpStatusCode.InternalServerError, e.Message);
            }
            finally
            {
                if (myEdiporcClass != null)
                {
                    myEdiporcClass.TerminateServer();
                    myEdiporcClass.Destroy();
                }
            }

            return br;
        }

        #endregion

    }
}
