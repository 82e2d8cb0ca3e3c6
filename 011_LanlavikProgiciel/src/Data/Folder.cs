/*
 * Folder describes one data folder stored as a directory under the owner's DataPath, named
 * FolderPrefix + Code + "." + RadicalAppli. Setting Code rebuilds the directory name and path.
 * Setting DirectoryName parses the code back out of such a name. The owner's prefix, radical and
 * data path are read at the moment Code is assigned, so they must already hold their final values.
 * Active and LastOpen compare this object by reference with the folders chosen by the
 * FolderManager.Instance singleton.
 */
using System;
using System.IO;
using System.Text;

using Lanlavik.Data;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// Summary description for Folder.
  /// </summary>
  public class Folder
  {
    private FolderManager _owner;
    private string _code;
    private string _path;
    private string _directoryName;

    /// <summary>
    /// Chaining to the owner constructor first matters because the Code setter calls BuildPath,
    /// which reads _owner.
    /// </summary>
    internal Folder(FolderManager owner, string code)
      : this(owner)
    {
      Code = code;
    }

    private string _name = String.Empty;
    private string _version = String.Empty;

    internal Folder(FolderManager owner)
    {
      _owner = owner;
    }

    public string Code
    {
      get
      {
        return _code;
      }
      set
      {
        _code = value;
        this.BuildPath();
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    public string Version
    {
      get
      {
        // An unset version reads as VersionUtils.Empty formatted with three components.
        if (StringHelper.IsNullOrEmpty(_version))
        {
          return VersionUtils.Empty.ToString(3);
        }
        return _version;
      }
      set
      {
        if (!StringHelper.IsNullOrEmpty(value))
        {
          // The Version object is built only as a check: malformed text throws here, before
          // _version is assigned, so the old value is kept.
          new System.Version(value);
        }
        _version = value;
      }
    }

    public string Path
    {
      get
      {
        return _path;
      }
    }

    public string DirectoryName
    {
      get
      {
        return _directoryName;
      }
      set
      {
        if (value == null)
        {
          throw new ArgumentNullException("value");
        }
        // Strips the prefix and the trailing "." + RadicalAppli. With prefix "Acme_" and radical
        // "Prod", "Acme_000001.Prod" (16 chars) gives Substring(5, 16-5-1-4=6) = "000001". A name
        // shorter than prefix plus suffix makes Substring throw.
        Code = value.Substring(
          _owner.FolderPrefix.Length,
          value.Length - _owner.FolderPrefix.Length - 1 - _owner.RadicalAppli.Length);
      }
    }

    private void BuildPath()
    {
      _directoryName = _owner.FolderPrefix + _code + "." + _owner.RadicalAppli;
      _path = System.IO.Path.Combine(
        _owner.DataPath, _directoryName
        );
    }

    public void CreateFolderOnDisk()
    {
      if (!Directory.Exists(_path))
      {
        Directory.CreateDirectory(_path);
      }
    }

    public void DeleteFromDisk()
    {
      // The active folder cannot be deleted; deactivate it first.
      if (Active)
      {
        throw new Exception(FrameworkResources.Instance.GetString("Exceptions.DeleteFromDisk"));
      }
      // Sécurité pour éviter la suppression du disque C
      if (
        !String.Equals(_path, @"\", StringComparison.Ordinal)
        && !String.Equals(_path, @"c:\", StringComparison.Ordinal)
        && _path.Length != 0
        && Directory.Exists(_path)
        )
      {
        // Reached only when the path is neither a root nor empty and the directory exists.
        DirectoryHelper.Delete(_path, true);
      }
    }

    public override string ToString()
    {
      return _code;
    }

    public bool Active
    {
      get
      {
        // Uses the singleton, not _owner, so the result depends on FolderManager.Instance.
        return this == FolderManager.Instance.ActiveFolder;
      }
      set
      {
        // Writes only on a change, so setting false on an inactive folder leaves another folder's
        // active state untouched.
        if (value != Active)
        {
          if (value)
          {
            FolderManager.Instance.ActiveFolder = this;
          }
          else
          {
            FolderManager.Instance.ActiveFolder = null;
          }
        }
      }
    }

    public bool LastOpen
    {
      get
      {
        return this == FolderManager.Instance.LastFolder;
      }
    }
  }
}
