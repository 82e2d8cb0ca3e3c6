using System.Collections.Generic;
using System.Windows;
using Lanlavik.Transformer.Paml.Designer.Model;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Gestion du copier coller pour le designer
    /// </summary>
    public static class PamlDesignerClipboard
    {
        /// <summary>
        /// Elément copié
        /// </summary>
        private static IEnumerable<ElementBase> _copiedElement;

        /// <summary>
        /// Elément copié
        /// </summary>
        public static IEnumerable<ElementBase> CopiedElement
        {
            get { return _copiedElement; }
            // The collection is stored as given; later changes to the source sequence are seen at
            // paste time.
            set { _copiedElement = value; }
        }

        /// <summary>
        /// Type de l'action réalisé
        /// </summary>
        private static EditingAction _editingAction = EditingAction.None;

        /// <summary>
        /// Type de l'action réalisé
        /// </summary>
        public static EditingAction EditingAction
        {
            get { return _editingAction; }
            // The stored action records whether the held elements came from a copy or a cut, and
            // starts as None.
            set { _editingAction = value; }
        }
    }
}
