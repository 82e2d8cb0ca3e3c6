using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Lanlavik.Windows.Host
{
  /// <summary>
  /// Indique la liste des boutons devant être disponibles sur une interface de dialogue géré par le IDialogHost.
  /// </summary>
  public enum DialogHostButton
  {
    /// <summary>
    /// Aucun bouton n'est défini.
    /// </summary>
    None = 0x00,

    /// <summary>
    /// Holds 0x01, the same value as DialogHostFlags.Yes. This enum is not marked Flags, so a value
    /// built as Yes alone is read as Specific.
    /// </summary>
    Specific = 0x01,

    /// <summary>
    /// Les boutons Yes et No sont activés.
    /// </summary>
    YesNo = DialogHostFlags.Yes | DialogHostFlags.No,

    /// <summary>
    /// Les boutons Yes, No et Cancel sont activés.
    /// </summary>
    YesNoCancel = DialogHostFlags.Yes | DialogHostFlags.No | DialogHostFlags.Cancel,

    /// <summary>
    /// Le bouton OK est activé.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK")]
    OK = DialogHostFlags.OK,

    /// <summary>
    /// Les boutons OK et Cancel sont activés.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK")]
    OKCancel = DialogHostFlags.OK | DialogHostFlags.Cancel,

    /// <summary>
    /// Les boutons OK, Apply et Cancel sont activés.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK")]
    OKApplyCancel = DialogHostFlags.OK | DialogHostFlags.Apply | DialogHostFlags.Cancel,

    /// <summary>
    /// Le bouton Cancel est activé.
    /// </summary>
    Cancel = 0x8
  }
}
