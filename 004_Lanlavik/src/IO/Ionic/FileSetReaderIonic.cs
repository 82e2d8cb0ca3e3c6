/*
 * Reads a zip archive, opened from a path or a stream, through the Ionic.Zip library and exposes
 * its entries as a file set. Each constructor opens the archive into _zipFile, rethrows zip errors
 * as FileSetException, and then runs InitZipFile. Entry names are listed with a leading slash, and
 * they can be tested, extracted to a stream or file, or unpacked into a directory. Close releases
 * the archive and sets _zipFile to null; after that, Files returns null.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Text;

using Ionic.Zip;

namespace Lanlavik.IO.Ionic
{
  internal class FileSetReaderIonic : IFileSetReader, IDisposable
  {
    private int _sleepOnDebugMode = FileSetHelper.DefaultSleepTime;

    #region Constructor Destructor
    internal FileSetReaderIonic()
    { }

    public FileSetReaderIonic(string fileSetName)
      : this(fileSetName, null)
    { }

    public FileSetReaderIonic(string fileSetName, Encoding encoding)
    {
      try
      {
        // open the file set
        if (encoding != null)
        {
          ReadOptions readParameters = new ReadOptions();
          readParameters.Encoding = encoding;
          _zipFile = ZipFile.Read(fileSetName, readParameters);
        }
        else
        {
          _zipFile = ZipFile.Read(fileSetName);
        }
        InitZipFile();
      }
      catch (ZipException ex)
      {
        throw new FileSetException(ex.Message, ex);
      }
    }

    private void InitZipFile()
    {
      // ActiveSleepOnZip sets the sleep time through its out parameter. Only when it returns true
      // is the progress handler attached, which slows extraction.
      if (FileSetHelper.ActiveSleepOnZip(out _sleepOnDebugMode))
      {
        _zipFile.ExtractProgress += ZipFileExtractProgress;
      }
      _zipFile.UseZip64WhenSaving = Zip64Option.AsNecessary;
    }

    private long _lastBytesReaded;
    private void ZipFileExtractProgress(object sender, ExtractProgressEventArgs e)
    {
      // The handler sleeps once per DefaulDeltaBytes of progress, not once per event. With a delta
      // of 1000 and 0 recorded, a report at 1500 sleeps and records 1500. A later report at 2200
      // does not sleep, because 700 is less than 1000.
      if ((e.BytesTransferred - _lastBytesReaded) >= FileSetHelper.DefaulDeltaBytes)
      {
        _lastBytesReaded = e.BytesTransferred;
        Thread.Sleep(_sleepOnDebugMode);
      }
    }

    public FileSetReaderIonic(Stream fileSetStream)
      : this(fileSetStream, null)
    { }

    public FileSetReaderIonic(Stream stream, Encoding encoding)
    {
      // Rewinding a seekable stream makes reading start at the archive's first byte, whatever the
      // caller's current position was. A non-seekable stream is read from where it stands.
      if (stream.CanSeek)
      {
        stream.Seek(0, SeekOrigin.Begin);
      }
      // open the file set
      try
      {
        if (encoding != null)
        {
          ReadOptions readParameters = new ReadOptions();
          readParameters.Encoding = encoding;
          _zipFile = ZipFile.Read(stream, readParameters);
        }
        else
        {
          _zipFile = ZipFile.Read(stream);
        }
        InitZipFile();
      }
      catch (ZipException ex)
      {
        throw new FileSetException(ex.Message, ex);
      }
    }

    /// <summary>
    /// This field is null once Close has run. Files checks for that, but ContainsFile,
    /// GetFileStream and Comment expect an open archive.
    /// </summary>
    protected ZipFile _zipFile;

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        Close();
      }
    }
    #endregion
    #endregion

    #region IFileSetReader Members

    /// <summary>
    /// Every name gets a leading slash, so "a/b.txt" becomes "/a/b.txt". The property returns null
    /// rather than an empty collection when the archive is closed.
    /// </summary>
    public Collection<string> Files
    {
      get
      {
        Collection<string> filesCollection = null;
        if (_zipFile != null)
        {
          filesCollection = new Collection<string>();
          foreach (ZipEntry entry in _zipFile.Entries)
          {
            // Don't add '/[Content_Types].xml' as this file is automatically added when FileSetWriter is created
            // and will be duplicated if user want to add it in FileSetOpenXmlContainerWriter using AddContentTypes
            if (!String.Equals(entry.FileName, "[Content_Types].xml", StringComparison.Ordinal))
              filesCollection.Add("/" + entry.FileName);
          }
        }
        return filesCollection;
      }
    }

    public bool ContainsFile(string id)
    {
      return _zipFile.ContainsEntry(id);
    }

    public void GetFile(string id, string path)
    {
      using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
      {
        GetFileStream(id, fs);
      }
    }

    public void GetFileStream(string id, Stream stream)
    {
      ZipEntry zipEntry = _zipFile[id];
      // The entry is written from the start of the target stream, so that stream must support
      // seeking.
      stream.Seek(0, SeekOrigin.Begin);
      zipEntry.Extract(stream);
    }

    public void ExtractAll(string pathDestinationDirectory)
    {
      if (!Directory.Exists(pathDestinationDirectory))
      {
        Directory.CreateDirectory(pathDestinationDirectory);
      }

      // This uses Files, so the excluded content-types entry is never extracted.
      foreach (string filePath in this.Files)
      {
        // Check if sub-folder or file and create directory accordingly
        string[] segments = filePath.Split('/');
        string path = string.Empty;
        // Index 0 is skipped because the leading slash makes it empty, and the last segment is the
        // file name. For "/a/b/c.txt", the segments are "", "a", "b", "c.txt", and the loop builds
        // "/a/b".
        for (int i = 1; i < segments.Length - 1; i++)
        {
          path = path + "/" + segments[i];
        }

        // If path exists, create directory
        if (!string.IsNullOrEmpty(path))
        {
          Directory.CreateDirectory(GetPathInsideDirectory(pathDestinationDirectory, path));
        }

        //If not ends with "/" then it is a file, perform file copy.
        if (!string.IsNullOrEmpty(segments[segments.Length - 1]))
        {
          this.GetFile(filePath, GetPathInsideDirectory(pathDestinationDirectory, filePath));
        }
      }
    }

    private static string GetPathInsideDirectory(string baseDirectory, string relativePath)
    {
      string separator = Path.DirectorySeparatorChar.ToString();
      string basePath = Path.GetFullPath(baseDirectory);
      if (!basePath.EndsWith(separator, StringComparison.Ordinal))
      {
        basePath += separator;
      }
      // Names start with "/", so plain concatenation joins them to the base directory. The result
      // is resolved and must lie under the base path, compared without regard to case. The second
      // test accepts a path equal to the directory itself.
      string fullPath = Path.GetFullPath(baseDirectory + relativePath);
      if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase)
        && !string.Equals(fullPath + separator, basePath, StringComparison.OrdinalIgnoreCase))
      {
        throw new IOException("The entry '" + relativePath + "' points outside the destination directory.");
      }
      return fullPath;
    }

    public virtual void Close()
    {
      if (_zipFile != null)
      {
        _zipFile.Dispose();
        _zipFile = null;
      }
    }

    public string Comment
    {
      get { return _zipFile.Comment; }
    }
    #endregion
  }
}
