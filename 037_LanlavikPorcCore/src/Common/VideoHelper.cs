using Lanlavik.Progiciel.ServiceModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

namespace Lanlavik.Porc.Core.Common
{ 
  /// <summary>
  /// Helper for manage  video
  /// </summary>
  public static class VideoHelper
  {
    /// <summary>
    /// Path of video folder
    /// </summary>
    private const string _videoPath = "..\\Videos";

    /// <summary>
    /// Test if movie exists.
    /// </summary>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <returns>
    /// Resultat de l'opération.
    /// </returns>    
    public static bool Exist(string name)
    {
      bool result = false;
      if (!string.IsNullOrEmpty(name))
      {       
        // The folder is resolved against the entry assembly's directory, not the working
        // directory. For an executable in C:\App\Bin, a name of "a.mp4" maps to
        // C:\App\Videos\a.mp4.
        result = File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), _videoPath, name));
      }
      return result;
    }

    /// <summary>
    /// Starts the specified name.
    /// </summary>
    /// <param name="name">
    /// The video name.
    /// </param>    
    public static void Start(string name)
    {
      // Lance la video par défaut.
      if (Exist(name))
      {
        // The file opens with whatever program the shell associates with its extension. A name
        // that is missing or empty does nothing.
        System.Diagnostics.Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), _videoPath, name));
      }
    }
  }
}
