namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
	using System;
	using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
	using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Rights;

    /// <summary>
    /// Vue sur l'entité ImportGenealogySetting
    /// </summary>
    public partial class ImportGenealogySettingView
    {
        /// <summary>
        /// Hooks the record keeper lookup so its list is limited to RepositoryEditorIds; the
        /// generated static constructor makes RepositoryEditorId mandatory.
        /// </summary>
        public ImportGenealogySettingView()
        {
            // The handler is attached to a shared lookup event keyed by RepositoryEditorIdProperty
            // and is never detached, so each new view adds one more handler.
            Lanlavik.Porc.Core.Common.Repositories.LookupRepositoryEditorModule.LookupEvents[RepositoryEditorIdProperty].Initialize += LookupEventsManager_Initialize; 
        }

        /// <summary>
        /// On the lookup "Initialize" event, set parameters
        /// </summary>
        private void LookupEventsManager_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Common.Repositories.RepositoryEditorParams> e)
        {
            // The list is read when the lookup initializes, not when the view is built, so
            // RepositoryEditorIds must be set before the lookup opens; null passes no filter list.
            e.Params.RepositoryEditorIds = this.RepositoryEditorIds;
        }

        /// <summary>
        /// Ids dossier à passer en paramètres
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<int> RepositoryEditorIds { get; set; }
        
        /// <summary>
        /// Type de droit
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ImportGenealogySetting>.ViewValueProperty<ImportGenealogySettingView, RightType> RepositoryEditorRightTypeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ImportGenealogySetting>.ViewValueProperty<ImportGenealogySettingView, RightType>("RepositoryEditorRightType");

        /// <summary>
        /// Type de droit
        /// </summary>
        public RightType RepositoryEditorRightType
        {
            // The right type is a view-only value, not stored on the ImportGenealogySetting
            // entity.
            get { return this.GetValue(RepositoryEditorRightTypeProperty); }
            set { this.SetValue(RepositoryEditorRightTypeProperty, value); }
        }
    }
}
