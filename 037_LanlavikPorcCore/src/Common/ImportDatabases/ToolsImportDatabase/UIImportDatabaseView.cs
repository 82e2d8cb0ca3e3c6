#region

using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq.Expressions;
using Lanlavik.Data;
using static Lanlavik.Porc.Core.BusinessErrorKindsCore;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;

#endregion

namespace Lanlavik.Porc.Core.Common.ImportDatabases.ToolsImportDatabase
{
    public class UIImportDatabaseView : EntityViewBase<UIImportDatabase>
    {
        public string EmptyDomainDatabaseLabel
        {
            get
            {
                var resultat = string.Empty;
                var navigationContext = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
                var context = navigationContext.POContext;
                if (!context.FarmId.IsNullOrEmpty())
                {
                    resultat = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.EmptyFarmDatabase");
                }
                else if (!context.FarmGroupId.IsNullOrEmpty())
                {
                    resultat = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.EmptyFarmGroupDatabase");
                }
                else
                {
                    resultat = ApplicationResources.Instance.GetString("Core.Common.ImportDatabases.ToolsImportDatabaseForm.EmptyDomainDatabase");
                }
                return resultat;
            }
        }

        public UIImportDatabaseView()
        {
            UIImportDatabaseViewInstance.Validating += UIImportDatabaseViewInstance_Validating;
        }

        /// ------------------------------------------------------------------------------
        /// <summary>
        /// Validation de l'intégrité de l'entité métier dans le modèle pour le dossier courant.
        /// </summary>
        /// ------------------------------------------------------------------------------
        private void UIImportDatabaseViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIImportDatabase, UIImportDatabaseView> e)
        {
            // Récupération du context courant
            var currentNavigationContext = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;

            if (Isaporc == true)
            {
                if (ExePath.IsNullOrEmpty() || !Directory.Exists(ExePath) || !File.Exists(ExePath + @"\synchromobile.exe"))
                {
                    e.EntityView.CheckBusinessError(() => this.ExePath, ImportDatabase.ExePathNotExist, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.DatabasePathNotExist");
                }
            }

            // Controle existance du chemin
            if (DatabasePath.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessError(() => this.DatabasePath, ImportDatabase.DatabasePathNotExist, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.DatabasePathNotExist");
            }

            // Controle existance du chemin. Si fichier Ediporc non trouvé
            if (!Directory.Exists(DatabasePath) || (Ediporc == true && !File.Exists(DatabasePath + @"\Ediporc.Dbc")))
            {
                e.EntityView.CheckBusinessError(() => this.DatabasePath, ImportDatabase.DatabasePathNotExist, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.DatabasePathNotExist");
            }
            else
            {
                // Message si import dans la base domaine que l'on a choisit de purger
                if (EmptyDomainDatabase != true && !currentNavigationContext.FarmId.IsNullOrEmpty() && DialogBox.Confirm("Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabaseEmpty") != System.Windows.MessageBoxResult.OK)
                {
                    e.EntityView.CheckBusinessError(ImportDatabase.ImportDatabaseCancel, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabaseCancel");
                }
            }

            // Message si purge du domaine
            if (EmptyDomainDatabase == true)
            {
                // Message si domaine et utilisateur lambda
                if (ClientContext.Current.InstalledLicence.ProviderLicence == null &&
                    currentNavigationContext.FarmId.IsNullOrEmpty() &&
                    currentNavigationContext.FarmGroupId.IsNullOrEmpty() &&
                    DialogBox.Confirm("Core.Common.ImportDatabases.ToolsImportDatabaseForm.PurgeDomaine") != System.Windows.MessageBoxResult.OK)
                {
                    e.EntityView.CheckBusinessError(ImportDatabase.ImportDatabaseCancel, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabaseCancel");
                    return;
                }

                // Message si groupe et utilisateur lambda
                if (ClientContext.Current.InstalledLicence.ProviderLicence == null &&
                    currentNavigationContext.FarmId.IsNullOrEmpty() &&
                    !currentNavigationContext.FarmGroupId.IsNullOrEmpty() &&
                    DialogBox.Confirm("Core.Common.ImportDatabases.ToolsImportDatabaseForm.PurgeFarmGroup") != System.Windows.MessageBoxResult.OK)
                {
                    e.EntityView.CheckBusinessError(ImportDatabase.ImportDatabaseCancel, "Core.Common.ImportDatabases.ToolsImportDatabaseForm.ImportDatabaseCancel");
                }
            }
        }

#region Propriétés

/// <summary>
/// Obtient ou définit la valeur de la propriété Ediporc
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? Ediporc
{
get { return GetValue<bool?>(EdiporcProperty); }
set { SetValue(EdiporcProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété Isaporc
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? Isaporc
{
get { return GetValue<bool?>(IsaporcProperty); }
set { SetValue(IsaporcProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété Siga
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? Siga
{
get { return GetValue<bool?>(SigaProperty); }
set { SetValue(SigaProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété Farm
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? Farm
{
get { return GetValue<bool?>(FarmProperty); }
set { SetValue(FarmProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété Excel
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? Excel
{
get { return GetValue<bool?>(ExcelProperty); }
set { SetValue(ExcelProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété DatabasePath
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public string DatabasePath
{
get { return GetValue<string>(DatabasePathProperty); }
set { SetValue(DatabasePathProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété ExePath
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public string ExePath
{
get { return GetValue<string>(ExePathProperty); }
set { SetValue(ExePathProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété Login
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public string Login
{
get { return GetValue<string>(LoginProperty); }
set { SetValue(LoginProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété Passwd
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public string Passwd
{
get { return GetValue<string>(PasswdProperty); }
set { SetValue(PasswdProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété EmptyDomainDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? EmptyDomainDatabase
{
get { return GetValue<bool?>(EmptyDomainDatabaseProperty); }
set { SetValue(EmptyDomainDatabaseProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété ReorganizationDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? ReorganizationDatabase
{
get { return GetValue<bool?>(ReorganizationDatabaseProperty); }
set { SetValue(ReorganizationDatabaseProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété CheckingDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? CheckingDatabase
{
get { return GetValue<bool?>(CheckingDatabaseProperty); }
set { SetValue(CheckingDatabaseProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété CleaningDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public bool? CleaningDatabase
{
get { return GetValue<bool?>(CleaningDatabaseProperty); }
set { SetValue(CleaningDatabaseProperty, value); }
}

/// <summary>
/// Obtient ou définit la valeur de la propriété CleaningDateDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public DateTime? CleaningDateDatabase
{
get { return GetValue<DateTime?>(CleaningDateDatabaseProperty); }
set { SetValue(CleaningDateDatabaseProperty, value); }
}

/// <summary>
/// Instance propriété pour l'instance d'entité métier UIImportDatabase du modèle
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityInstanceProperty<UIImportDatabase, UIImportDatabaseView> UIImportDatabaseViewInstance = new EntityInstanceProperty<UIImportDatabase, UIImportDatabaseView>();

/// <summary>
/// Propriété Ediporc
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> EdiporcProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("Ediporc");

/// <summary>
/// Propriété Isaporc
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> IsaporcProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("Isaporc");

/// <summary>
/// Propriété Siga
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> SigaProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("Siga");

/// <summary>
/// Propriété Farm
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> FarmProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("Farm");

/// <summary>
/// Propriété Excel
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> ExcelProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("Excel");

/// <summary>
/// Propriété DatabasePath
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string> DatabasePathProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string>("DatabasePath");

/// <summary>
/// Propriété ExePath
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string> ExePathProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string>("ExePath");

/// <summary>
/// Propriété Login
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string> LoginProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string>("Login");

/// <summary>
/// Propriété Passwd
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string> PasswdProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, string>("Passwd");

/// <summary>
/// Propriété EmptyDomainDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> EmptyDomainDatabaseProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("EmptyDomainDatabase");

/// <summary>
/// Propriété ReorganizationDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> ReorganizationDatabaseProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("ReorganizationDatabase");

/// <summary>
/// Propriété CheckingDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> CheckingDatabaseProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("CheckingDatabase");

/// <summary>
/// Propriété CleaningDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?> CleaningDatabaseProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, bool?>("CleaningDatabase");

/// <summary>
/// Propriété CleaningDateDatabase
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityValueProperty<UIImportDatabase, UIImportDatabaseView, DateTime?> CleaningDateDatabaseProperty = new EntityValueProperty<UIImportDatabase, UIImportDatabaseView, DateTime?>("CleaningDateDatabase");

#endregion
}
}
