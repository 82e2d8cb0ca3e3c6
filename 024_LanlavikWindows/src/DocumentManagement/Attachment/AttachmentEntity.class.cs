using System;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
    /// <summary>
    /// AttachmentEntity qui est liée dans la ligne de <see cref="AttachmentEntityView"/>.
    /// </summary>
    public class AttachmentEntity
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public AttachmentEntity()
        {
            // Every new instance gets a fresh key, so two entities never start out sharing an Id.
            Id = Guid.NewGuid();
        }

        /// <summary>
        /// Identifiant généré.
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Extension du fichier de la pièce jointe.
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// FullName du fichier de la pièce jointe.
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// Mode converti.
        /// </summary>
        public AttachmentMode Mode { get; set; }

        /// <summary>
        /// FullName original du fichier de la pièce jointe si modifié.
        /// </summary>
        public string OriginalFullName { get; set; }

        /// <summary>
        /// SafeFileName original du fichier de la pièce jointe si modifié.
        /// </summary>
        public string OriginalSafeFileName { get; set; }

        /// <summary>
        /// Répertoire cible du fichier de la pièce jointe.
        /// </summary>
        public string OutputPath { get; set; }

        /// <summary>
        /// SafeFileName du fichier de la pièce jointe.
        /// </summary>
        public string SafeFileName { get; set; }

        /// <summary>
        /// Méthode <see cref="object.ToString"/>.
        /// </summary>
        /// <returns>
        /// Rétourne la valeur dnnées par <see cref="object.ToString"/>.
        /// </returns>
        public override string ToString()
        {
            string text = "AttachmentEntity: ";
            // Empty or whitespace parts are left out, for example "AttachmentEntity:
            // SafeFileName=a|Mode=Browse|"; Mode is always included.
            if (!string.IsNullOrWhiteSpace(OutputPath))
            {
                text += string.Format("OutputPath={0}|", OutputPath);
            }

            if (!string.IsNullOrWhiteSpace(SafeFileName))
            {
                text += string.Format("SafeFileName={0}|", SafeFileName);
            }

            if (!string.IsNullOrWhiteSpace(Extension))
            {
                text += string.Format("Extension={0}|", Extension);
            }

            text += string.Format("Mode={0}|", Mode);
            return text;
        }
    }
}
