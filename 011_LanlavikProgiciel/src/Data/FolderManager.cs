/*
 * FolderManager is a process-wide singleton: Instance stays null until Init runs, and every Init
 * call creates a new instance. Init also creates the data directory. The constructor subscribes to
 * Database.Instance.ActiveChanged. Items are loaded lazily on first access by scanning DataPath
 * for directories ending in "." + RadicalAppli. The active folder is not stored here; it is
 * derived by matching each folder's Path against Database.Instance.DataPath and set by writing
 * that path. FolderPrefix must be set before Items is first read, because parsing directory names
 * depends on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Lanlavik.Data;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// Summary description for FolderManager.
  /// </summary>
  public class FolderManager
  {
    private FolderCollection _folders;
    private static FolderManager _instance = null;

    private readonly string _radicalAppli = "";

    private string _registryRootPath = "";
    private string _dataPath = @"c:\";
    /// <summary>
    /// Préfixe des répertoires de folders. Exemple: Pour que Folder000001 devienne Acme_000001.Prod 
    /// <c>FolderPrefix</c> doit être initialisé à <c>"Acme_"</c> et <c>RadicalAppli</c> à <c>"Prod"</c>, ceci
    /// dans le modèle client.
    /// </summary>
    private string _folderPrefix = "";

    private FolderManager(string radicalAppli, string dataPath, string executingPath)
    {
      Lanlavik.Data.Database.Instance.ActiveChanged += new EventHandler(Instance_ActiveChanged);

      _radicalAppli = radicalAppli;
      _dataPath = dataPath;
      // Dropping a trailing backslash makes GetDirectoryName return the parent of the executing
      // directory: "c:\app\bin\" becomes "c:\app\bin", then "c:\app", then "c:/app" after slashes
      // are swapped.
      if (executingPath.EndsWith(@"\", StringComparison.Ordinal))
      {
        executingPath = executingPath.Remove(executingPath.Length - 1, 1);
      }
      _registryRootPath = System.IO.Path.GetDirectoryName(executingPath);
      _registryRootPath = _registryRootPath.Replace(@"\", "/");
      if (_registryRootPath.StartsWith("/", StringComparison.Ordinal))
      {
        _registryRootPath = _registryRootPath.Remove(0, 1);
      }
    }

    public string RegistryRootPath
    {
      get
      {
        return _registryRootPath;
      }
    }

    public static FolderManager Instance
    {
      get
      {
        return _instance;
      }
    }

    public static void Init(string radicalAppli, string dataPath, string executingPath)
    {
      // CreateDirectory does nothing when the directory already exists; it ensures the later scan
      // has a directory to read.
      Directory.CreateDirectory(dataPath);
      _instance = new FolderManager(radicalAppli, dataPath, executingPath);
    }

    public FolderCollection Items
    {
      get
      {
        if (_folders == null)
        {
          // Assigned before the scan because SearchFoldersOnDisk adds to _folders.
          _folders = CreateFolderCollection();
          this.SearchFoldersOnDisk();
        }
        return _folders;
      }
    }

    public string RadicalAppli
    {
      get
      {
        return _radicalAppli;
      }
    }

    public string FolderPrefix
    {
      get
      {
        return _folderPrefix;
      }
      set
      {
        _folderPrefix = value;
      }
    }

    /// <summary>
    /// Path début que nous placons en standard c C... exemple:  C:\data convention <code>chaine sup "";c:\data\Farm...</code>
    /// </summary>
    public string DataPath
    {
      get
      {
        return _dataPath;
      }
    }

    protected FolderCollection CreateFolderCollection()
    {
      return new FolderCollection(this);
    }

    private void SearchFoldersOnDisk()
    {
      String[] directories = Directory.GetDirectories(_dataPath, "*." + _radicalAppli);
      // Sorting gives folders a stable alphabetical order in the collection.
      Array.Sort(directories);
      foreach (string directory in directories)
      {
        // Removes DataPath plus one separator character, assuming DataPath has no trailing
        // separator: "c:\data\Acme_000001.Prod" with DataPath "c:\data" yields "Acme_000001.Prod".
        _folders.Add().DirectoryName = directory.Substring(
          _dataPath.Length + 1,
          directory.Length - _dataPath.Length - 1);
      }
    }

    #region Active

    public Folder ActiveFolder
    {
      get
      {
        foreach (Folder folder in Items)
        {
          // Case-insensitive comparison; reading Items here may trigger the first disk scan.
          if (String.Compare(folder.Path, Database.Instance.DataPath, true, CultureInfo.CurrentCulture) == 0)
          {
            return folder;
          }
        }
        return null;
      }
      set
      {
        if (value == null)
        {
          // Null clears the database path to an empty string, so no folder then matches.
          Database.Instance.DataPath = String.Empty;
        }
        else
        {
          Database.Instance.DataPath = value.Path;
        }
      }
    }
    #endregion

    #region Last

    public Folder LastFolder
    {
      get
      {
        string lastFolderCode = this.LastFolderCode;
        foreach (Folder folder in Items)
        {
          // GetFileNameWithoutExtension drops anything after the last dot of the code before the
          // comparison.
          if (String.Compare(Path.GetFileNameWithoutExtension(folder.Code), lastFolderCode, true, CultureInfo.CurrentCulture) == 0)
          {
            return folder;
          }
        }
        return null;
      }
    }

    public bool LastFolderExist
    {
      get
      {
        // Short-circuits, so an empty code never triggers a lookup in Items.
        return !StringHelper.IsNullOrEmpty(LastFolderCode) && Items.IndexOf(LastFolderCode) != null;
      }
    }

    public string LastFolderCode
    {
      get
      {
        return String.Empty;
      }
    }

    private void SetLastFolderCode(string svalue)
    {
    }

    #endregion

    private void Instance_ActiveChanged(object sender, EventArgs e)
    {
      // ActiveFolder is evaluated twice, each time scanning Items; the code is recorded only while
      // the database reports itself active.
      if (ActiveFolder != null && Database.Instance.Active)
      {
        SetLastFolderCode(ActiveFolder.Code);
      }
    }
  }
}
