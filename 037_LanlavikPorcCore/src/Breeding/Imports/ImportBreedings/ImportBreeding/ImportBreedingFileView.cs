using System;
using System.Collections.Generic;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Common.Repositories;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
    public partial class ImportBreedingFileView : EntityViewBase<ImportBreedingFile>
    {
        #region Properties sans transversalité GenCod

        /// <summary>
        /// Lecteur du fichier (choix du format automatique ou manuel)
        /// </summary>
        public IImportBreedingReader Reader { get; set; }

        /// <summary>
        /// Indique que le fichier rempli les conditions de format
        /// </summary>
        public bool IsFileValid { get; set; }

        /// <summary>
        /// Identifiants des répertoires possibles
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<int> RepositoryEditorIds { get; set; }

        /// <summary>
        /// Droit que doit avoir le contractant pour visualiser le répertoire d'import
        /// </summary>
        public RightType RepositoryEditorRightType
        {
            get { return GetValue(RepositoryEditorRightTypeProperty); }
            set { SetValue(RepositoryEditorRightTypeProperty, value); }
        }

        /// <summary>
        /// Version de format
        /// </summary>
        public string FormatVersion
        {
            // The format version is held only on the view, apart from the entity fields FileName,
            // FileDate, FileSize and RepositoryEditorId.
            get { return GetValue(FormatVersionProperty); }
            set { SetValue(FormatVersionProperty, value); }
        }

        static ImportBreedingFileView()
        {
            // The shared lookup Initialize event for RepositoryEditorId is subscribed once for the
            // type; the handler reads the view the lookup passes as sender.
            LookupRepositoryEditorModule.LookupEvents[RepositoryEditorIdProperty].Initialize +=ImportBreedingFileView_Initialize;
        }

        private static void ImportBreedingFileView_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryEditorParams> e)
        {
            var view = sender as ImportBreedingFileView;
            if (view == null)
                return;
            // The lookup receives this list itself rather than a copy, so the allowed directories
            // are read when the lookup initializes; a null or empty list reaches the lookup
            // unchanged.
            e.Params.RepositoryEditorIds = view.RepositoryEditorIds;
        }

        /// <summary>
        /// The right type is kept as a view value rather than an entity field, so it is not read
        /// from or written to the ImportBreedingFile entity.
        /// </summary>
        public static readonly ViewValueProperty<ImportBreedingFileView, RightType> RepositoryEditorRightTypeProperty =
            new ViewValueProperty<ImportBreedingFileView, RightType>("RepositoryEditorRightType");
        public static readonly ViewValueProperty<ImportBreedingFileView, string> FormatVersionProperty =
        new ViewValueProperty<ImportBreedingFileView, string>("FormatVersion");
        #endregion
    }
}
