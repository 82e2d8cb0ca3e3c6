using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.IO.Compression;

namespace Lanlavik.Reporting.Data.NativeReport {
  /// <summary>
  /// Groups the paths and streams of the parts to merge. Both are created non-null by the
  /// constructor.
  /// </summary>
  public class NativeReportMergerParameters {
    #region Properties
    /// <summary>
    /// Chemins des fichiers temporaires qui seront fusionnés.
    /// </summary>
    public NativeReportMergerPaths Paths {
      get;
      set;
    }

    /// <summary>
    /// Multi-streams qui seront fusionnés avec, dans un premier temps, le stream de la liste des données du rapport.
    /// </summary>
    public NativeReportMergerStreams Streams {
      get;
      set;
    }

    /// <summary>
    /// Defini si l'on se sert des streams ou des fichiers fournis.
    /// </summary>
    public Boolean ByStream {
      get {
        // Streams mode is chosen only by the body stream; the other streams may still be null.
        return null != Streams && null != Streams.ReportStreamOfBody ? true : false;
      }
    }
    #endregion Properties

    #region Constructors
    /// <summary>
    /// Constructeur.
    /// </summary>
    public NativeReportMergerParameters() {
      Paths = new NativeReportMergerPaths();
      Streams = new NativeReportMergerStreams();
    }
    #endregion Constructors
  }
}
