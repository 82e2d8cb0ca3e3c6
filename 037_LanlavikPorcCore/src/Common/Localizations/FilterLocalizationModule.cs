using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Module de saisie des localisations
    /// </summary>
    public class FilterLocalizationModule : POFilterModule<UILocalizationFilter, UILocalizationFilterView>
    {
        /// <summary>
        /// Nouvelle instance du modèle
        /// </summary>
        public FilterLocalizationModule()
            : base()
        { }

        #region ObjectDescription

        /// <summary>
        /// Description instance du modèle
        /// </summary>
        public static readonly ObjectDescription<FilterLocalizationModule> Description = new ObjectDescription<FilterLocalizationModule>(ObjectScope.Model);

        #endregion ObjectDescription
    }
}
