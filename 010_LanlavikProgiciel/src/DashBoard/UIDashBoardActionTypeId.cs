using Lanlavik.ComponentModel;
using Lanlavik.Data.Query;

namespace Lanlavik.Progiciel.DashBoard
{
  /// <summary>
  /// Constantes utilisés pour le chargement de l'entity action
  /// </summary>
    public static class UIDashBoardActionTypeId
    {
    /// <summary>
    /// MessageAction
    /// </summary>
    public const string DownloadAndOpenFile = "{8C234107-C016-4EF5-8125-D28139D805E2}";

    /// <summary>
    /// MessageAction MessageBar
    /// </summary>
    public const string DownloadAndProcessFile = "{7B2DB1FF-324C-4D6C-9E45-03E47AA0136B}";

    /// <summary>
    /// MessageAction URL
    /// </summary>
    public const string OpenHyperlink = "{5A03D6F4-A517-46F4-B295-62F0361D1342}";
  }
}
