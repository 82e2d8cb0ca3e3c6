using System;
using System.Collections.Generic;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
    /// <summary>
    /// ImportDeliverySettingView
    /// </summary>
    public class ImportDeliverySettingView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting>
    {
        #region RepositoryEditorRightType

        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting>.ViewValueProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView, Lanlavik.Rights.RightType> RepositoryEditorRightTypeProperty = new Lanlavik.Windows.Data.Internal.ViewBase<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting>.ViewValueProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView, Lanlavik.Rights.RightType>("RepositoryEditorRightType");

        /// <summary>
        /// Type de droit d'affichage du dépôt contractant
        /// </summary>
        public Lanlavik.Rights.RightType RepositoryEditorRightType
        {
            get { return GetValue(ImportDeliverySettingView.RepositoryEditorRightTypeProperty); }
            set { SetValue(ImportDeliverySettingView.RepositoryEditorRightTypeProperty, value); }
        }
        #endregion

        #region  ImportDeliverySettingViewInstance

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView> ImportDeliverySettingViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView>();
        #endregion

        #region RepositoryEditorId

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView, System.Nullable<int>> RepositoryEditorIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDeliverySetting, Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery.ImportDeliverySettingView, System.Nullable<int>>("RepositoryEditorId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> RepositoryEditorId
        {
            get { return GetValue(ImportDeliverySettingView.RepositoryEditorIdProperty); }
            set { SetValue(ImportDeliverySettingView.RepositoryEditorIdProperty, value); }
        }
        #endregion
        #region Constructeur statique

        static ImportDeliverySettingView()
        {
            //=======================================================
            // Initialisation UI
            ImportDeliverySettingView.RepositoryEditorIdProperty.IsNullable = false;
        }
        #endregion

        #region Constructeur

        public ImportDeliverySettingView()
        {
            // Porc - 2.18 - Gestion des lookups cascadés
            Lanlavik.Porc.Core.Common.Repositories.LookupRepositoryEditorModule.LookupEvents[ImportDeliverySettingView.RepositoryEditorIdProperty].Initialize += LookupEventsManager_Initialize;
        }
        #endregion

        #region Evenements

        private void LookupEventsManager_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Common.Repositories.RepositoryEditorParams> e)
        {
            e.Params.RepositoryEditorIds = this.RepositoryEditorIds;
        }
        #endregion

        // Porc - 2.18 - Gestion des lookups cascadés
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé")]
        public List<int> RepositoryEditorIds { get; set; }
    }
}
