using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups.Internal.Events
{
  /// <summary>
  /// Owner is settable so that the manager can be attached to its host after it is created.
  /// </summary>
  internal interface ILookupEventsManager
  {
    object Owner { get; set; }

    /// <summary>
    /// Procédure à exécuter lorsqu'une UI/form commence à s'afficher.
    /// </summary>
    void OnInitialize(LookupManagerBase manager);
    
    /// <summary>
    /// Procédure à exécuter lorsqu'une UI/form commence à se fermer.
    /// </summary>
    void OnClose(LookupManagerBase manager);
  }
}
