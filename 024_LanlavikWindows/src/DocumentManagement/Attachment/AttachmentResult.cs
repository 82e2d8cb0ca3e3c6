using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
    /// <summary>
    /// Résultat produit en sortie du formulaire des pièces jointes
    /// </summary>
    public class AttachmentResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentResult"/> class.
        /// </summary>
        public AttachmentResult(IDictionary<string, string> modifiedItems, IList<string> savedItems, string workingDirectory)
        {
            // Copied with the default string comparer, so later changes to the caller's dictionary
            // are not seen and key lookups are case-sensitive; a null argument throws.
            ModifiedItems = new Dictionary<string, string>(modifiedItems);
            // Wraps the list rather than copying it, so later changes the caller makes to
            // savedItems still show through.
            SavedItems = new ReadOnlyCollection<string>(savedItems);
            WorkingDirectory = workingDirectory;
        }

        /// <summary>
        /// Clé : le chemin du fichier en entrée, Valeur : le chemin du fichier converti
        /// </summary>
        public IDictionary<string, string> ModifiedItems { get; private set; }

        /// <summary>
        /// Les documents qui ont été sauvegardés par l'utilisateur
        /// </summary>
        public ReadOnlyCollection<string> SavedItems { get; private set; }

        /// <summary>
        /// Répertoire de travail
        /// </summary>
        public string WorkingDirectory { get; private set; }
    }
}
