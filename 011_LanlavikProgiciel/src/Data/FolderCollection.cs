/*
 * FolderCollection is a non-generic list of Folder objects, all bound to a single FolderManager
 * owner that each Add passes to the new folder. Lookup by code is a linear scan that yields null
 * when nothing matches. Defining CODE_ANALYSIS keeps the SuppressMessage attributes below in the
 * build, since those attributes are conditional on that symbol.
 */
#define CODE_ANALYSIS
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// Summary description for FolderCollection.
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
  [SuppressMessage("Microsoft.Design", "CA1058:TypesShouldNotExtendCertainBaseTypes")]
  public class FolderCollection : CollectionBase
  {
    private readonly FolderManager _owner;

    internal FolderCollection(FolderManager owner)
    {
      _owner = owner;
    }

    public Folder this[string code]
    {
      get
      {
        // Returns null for an unknown code instead of throwing.
        return IndexOf(code);
      }
    }

    public Folder this[int index]
    {
      get
      {
        return (Folder)List[index];
      }
    }

    protected override void OnInsert(int index, Object value)
    {
      base.OnInsert(index, value);
    }

    public Folder Add(string code)
    {
      // List.Add returns the new index, which is used to read the stored folder back.
      return (Folder)List[List.Add(new Folder(_owner, code))];
    }

    public Folder Add()
    {
      // The folder has no code or path until Code or DirectoryName is set, as SearchFoldersOnDisk
      // does right after adding.
      return (Folder)List[List.Add(new Folder(_owner))];
    }

    public Folder IndexOf(string code)
    {
      foreach (Folder folder in List)
      {
        // Case-sensitive match; the first folder found wins. A folder whose Code is still null
        // makes this call throw.
        if (folder.Code.Equals(code))
        {
          return folder;
        }
      }
      return null;
    }

    public int IndexOf(Folder folder)
    {
      return List.IndexOf(folder);
    }

    protected void CopyTo(Folder[] array, int index)
    {
      ((ICollection)this).CopyTo(array, index);
    }

    protected void Remove(Folder value)
    {
      ((IList)this).Remove(value);
    }

    protected void Insert(int index, Folder value)
    {
      ((IList)this).Insert(index, value);
    }

    public bool Contains(Folder value)
    {
      return ((IList)this).Contains(value);
    }
  }
}
