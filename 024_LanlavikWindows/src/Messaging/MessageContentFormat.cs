using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Messaging;

namespace Lanlavik.Windows.Messaging
{
  /// <summary>
  /// Définit le format du contenu d'un message.
  /// </summary>
  public enum MessageContentFormat
  {
    /// <summary>
    /// Html.
    /// </summary>
    /// <remarks>Le format HTML peut contenir des balises de formattage.</remarks>
    Html,
    
    /// <summary>
    /// Texte seulement.
    /// </summary>
    /// <remarks>Le format Texte nem contient pas de balises de formattage.</remarks>
    Text
  }
}
