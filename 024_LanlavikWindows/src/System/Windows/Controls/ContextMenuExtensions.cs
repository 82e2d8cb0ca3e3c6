using System.Reflection;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    /// <summary>
    /// Extensions pour l'objet <see cref="ContextMenu"/>.
    /// </summary>
    public static class ContextMenuExtensions
    {
        private static readonly FieldInfo _parentPopupField = typeof(ContextMenu).GetField("_parentPopup", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Releases the popup the menu was opened in; the menu makes a new one the next time it opens.
        /// </summary>
        public static void DestroyPopup(this ContextMenu contextMenu)
        {
            Popup popup = _parentPopupField.GetValue(contextMenu) as Popup;
            if (popup != null)
            {
                popup.Child = null;
                _parentPopupField.SetValue(contextMenu, null);
            }
        }
    }
}
