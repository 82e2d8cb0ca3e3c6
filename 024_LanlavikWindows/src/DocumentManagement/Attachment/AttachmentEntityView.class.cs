using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.IO;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
    /// <summary>
    /// Une EntityView pour les pièces jointes.
    /// </summary>
    public class AttachmentEntityView : EntityViewBase<AttachmentEntity>
    {
        /// <summary>
        /// EntityInstanceProperty pour l'instance d'AttachmentEntityView.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityInstanceProperty<AttachmentEntityView> AttachmentEntityViewInstance = new ViewBase<AttachmentEntity>.EntityInstanceProperty<AttachmentEntityView>();

        /// <summary>
        /// EntityView de votre EntityInstanceProperty Extension.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string> ExtensionProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string>("Extension");

        /// <summary>
        /// EntityView de votre EntityInstanceProperty FullName.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string> FullNameProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string>("FullName");

        /// <summary>
        /// EntityView de votre EntityInstanceProperty Mode.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, AttachmentMode> ModeProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, AttachmentMode>("Mode");

        /// <summary>
        /// EntityView de votre EntityInstanceProperty OriginalFullName.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string> OriginalFullNameProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string>("OriginalFullName");

        /// <summary>
        /// EntityView de votre EntityInstanceProperty OriginalSafeFileName.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string> OriginalSafeFileNameProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string>("OriginalSafeFileName");

        /// <summary>
        /// EntityView de votre EntityInstanceProperty OutputPath.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string> OutputPathProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string>("OutputPath");

        /// <summary>
        /// EntityView de votre EntityInstanceProperty SafeFileName.
        /// </summary>
        public static readonly ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string> SafeFileNameProperty = new ViewBase<AttachmentEntity>.EntityValueProperty<AttachmentEntityView, string>("SafeFileName") { FilterChar = FileInfoHelper.InvalidFileNameChars, FilterCharMode = FilterCharMode.Unauthorized };

        /// <summary>
        /// Handlers are attached once per type, and they therefore apply to every
        /// AttachmentEntityView instance.
        /// </summary>
        static AttachmentEntityView()
        {
            AttachmentEntityViewInstance.PreviewDelete += new EventHandler<EntityInstancePropertyBaseEventArgs<AttachmentEntity, AttachmentEntityView>>(AttachmentEntityViewInstance_PreviewDelete);
            SafeFileNameProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<AttachmentEntity, AttachmentEntityView, string>>(SafeFileNameProperty_Changed);
            SafeFileNameProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<AttachmentEntity, AttachmentEntityView, string>>(SafeFileNameProperty_Changing);
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public AttachmentEntityView()
        {
        }

        /// <summary>
        /// Extension du fichier de la pièce jointe.
        /// </summary>
        public string Extension
        {
            get { return GetValue(ExtensionProperty); }
            set { SetValue(ExtensionProperty, value); }
        }

        /// <summary>
        /// FullName du fichier de la pièce jointe.
        /// </summary>
        public string FullName
        {
            get { return GetValue(FullNameProperty); }
            set { SetValue(FullNameProperty, value); }
        }

        /// <summary>
        /// Mode converti.
        /// </summary>
        public AttachmentMode Mode
        {
            get { return GetValue(ModeProperty); }
            set { SetValue(ModeProperty, value); }
        }

        /// <summary>
        /// FullName original du fichier de la pièce jointe si modifié.
        /// </summary>
        public string OriginalFullName
        {
            get { return GetValue(OriginalFullNameProperty); }
            set { SetValue(OriginalFullNameProperty, value); }
        }

        /// <summary>
        /// SafeFileName original du fichier de la pièce jointe si modifié.
        /// </summary>
        public string OriginalSafeFileName
        {
            get { return GetValue(OriginalSafeFileNameProperty); }
            set { SetValue(OriginalSafeFileNameProperty, value); }
        }

        /// <summary>
        /// Répertoire cible du fichier de la pièce jointe.
        /// </summary>
        public string OutputPath
        {
            get { return GetValue(OutputPathProperty); }
            set { SetValue(OutputPathProperty, value); }
        }

        /// <summary>
        /// SafeFileName du fichier de la pièce jointe.
        /// </summary>
        public string SafeFileName
        {
            get { return GetValue(SafeFileNameProperty); }
            set { SetValue(SafeFileNameProperty, value); }
        }

        /// <summary>
        /// Récupérer le message de confirmation de suppression pour <see cref="EntityViewCollection.Remove(EntityViewBase)" /> comportement.
        /// </summary>
        /// <remarks>
        /// Le message de confirmation sera utilisé par
        /// <see cref="UIObjectViewCollectionHelper.DeleteObject(UIController, System.Collections.IEnumerable, bool)"/>.
        /// </remarks>
        /// <value>
        /// Message de confirmation
        /// </value>
        public override string DeleteRequestMessage
        {
            get { return FrameworkResources.Instance.GetString("DocumentManagement.Attachment.AttachmentForm.DeleteRequestMessage"); }
        }


        private static void AttachmentEntityViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<AttachmentEntity, AttachmentEntityView> e)
        {
            // Dans certaines circonstances, il est nécessaire de couper l'affichage
            // du viewer. Ici, le fait de supprimer un fichier non encore enregistré
            // fait que le viewer ne voit plus le fichier affiché ; quand on l'affiche
            // à partir du poste client -> Ça abouti sur une boite de dialogue d'erreur.
            AttachmentEntityView entityView = e.EntityView;
            // Starts from a default result so that rows not touched by the branch below go through
            // the same violation display.
            BusinessResult result = new BusinessResult();
            // The file is deleted only for rows added in this session and not in Browse mode;
            // other deletions leave the file on disk.
            if (entityView.IsAdded && !entityView.Mode.Equals(AttachmentMode.Browse))
            {
                // The cast throws InvalidCastException if the view's module is not an
                // AttachmentModule.
                AttachmentModule attachmentModule = (AttachmentModule)entityView.Module;

                try
                {
                    // The viewer stays disabled only while the delete runs, and finally turns it
                    // back on even if Delete throws.
                    attachmentModule.DisableViewerDisplay = true;
                    result = FileInfoHelper.Delete(entityView.FullName);
                }
                finally
                {
                    attachmentModule.DisableViewerDisplay = false;
                }
            }

            UIBusinessResultHelper.ShowViolations(result, false);
            // A failed delete marks the event handled, which cancels the row removal so that the
            // row and the file stay consistent.
            e.Handled = !result.IsSuccess;
        }

        private static void SafeFileNameProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<AttachmentEntity, AttachmentEntityView, string> e)
        {
            AttachmentEntityView view = e.EntityView;
            // The first rename stores the name from before it; later renames keep that first
            // value.
            if (string.IsNullOrWhiteSpace(view.OriginalSafeFileName))
            {
                view.OriginalSafeFileName = e.OldValue;
            }
            else
            {
                // Renaming back to the stored original name, ignoring case, clears
                // OriginalSafeFileName, so it is set only while the name differs.
                int result = string.Compare(view.OriginalSafeFileName, e.CurrentValue, StringComparison.OrdinalIgnoreCase);
                if (result == 0)
                {
                    view.OriginalSafeFileName = null;
                }
            }
        }
        
        private static void SafeFileNameProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<AttachmentEntity, AttachmentEntityView, string> e)
        {
            // Null, empty or whitespace names are rejected through the business result, in
            // addition to the invalid-character filter on SafeFileNameProperty.
            if (string.IsNullOrWhiteSpace(e.ProposedValue))
            {
                e.BusinessResult.AddError(BusinessErrorKinds.IORef.SafeFileNameEmpty, Lanlavik.Data.Internal.ResourceTypes.DataAnnotations, "IO.FileInfoHelper.SafeFileNameEmpty");
            }
        }
    }
}
