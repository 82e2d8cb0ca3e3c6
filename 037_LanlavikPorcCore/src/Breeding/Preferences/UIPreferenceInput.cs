using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Les préférences de saisie affichées ensemble : exploitation, unité de production, gestion des bandes,
    /// objectifs et alertes, et les modes de tatouage cochés.
    /// </summary>
    public class UIPreferenceInput
    {
        private IList<PreferenceInputFormTattooingKind> _inputFormTattooings = new List<PreferenceInputFormTattooingKind>();

        /// <summary>Préférences de l'exploitation.</summary>
        public PreferenceInputFarm PreferenceInputFarm { get; set; }

        /// <summary>Préférences de l'unité de production.</summary>
        public PreferenceInputProductionUnit PreferenceInputProductionUnit { get; set; }

        /// <summary>Préférences de gestion des bandes.</summary>
        public PreferenceBatchesManagement PreferenceBatchesManagement { get; set; }

        /// <summary>Objectifs et alertes.</summary>
        public PreferenceTargetAlert PreferenceTargetAlert { get; set; }

        /// <summary>Modes de tatouage cochés.</summary>
        public IList<PreferenceInputFormTattooingKind> InputFormTattooings
        {
            get { return _inputFormTattooings; }
            set { _inputFormTattooings = value; }
        }
    }
}
