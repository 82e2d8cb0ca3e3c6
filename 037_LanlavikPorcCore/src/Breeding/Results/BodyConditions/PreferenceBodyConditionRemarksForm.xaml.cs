namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
    using System.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;

    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

    /// <summary>
    /// Formulaire des kits.
    /// </summary>
    public partial class PreferenceBodyConditionRemarksForm
    {
        #region private members

        #region IUIModeSpecificizable
        /// <summary>
        /// Methode d'initialisation des differents Modes du module du formulaire.
        /// </summary>
        private void InitializeModule()
        {
            // The module must exist before the Module property is read; that property casts
            // InternalModule without checking it.
            this.InternalModule = UIModuleFactory.CreateModule<PreferenceBodyConditionRemarksModule>();
        }
        #endregion

        #endregion
        #region public properties

        #region IUIModeSpecificizable
        /// <summary>
        /// Le module de définition des kits pour les enregistrer en base.
        /// </summary>
        public PreferenceBodyConditionRemarksModule Module
        {
            get
            {
                // Throws if InternalModule holds another module type.
                return (PreferenceBodyConditionRemarksModule)this.InternalModule;
            }
        }
        #endregion
        #region IUIForm
        /// <summary>
        /// Indique si les contrôles doivent défiler par défaut ou être contenu dans une grille pour souffrir de la méthode InlineScroll
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // False keeps the grid inside the form instead of in the default scrolling
                // container, so the grid handles its own scrolling.
                return false;
            }
        }
        #endregion
        #endregion
        #region public methods
#pragma warning disable 1591
        public PreferenceBodyConditionRemarksForm()
        {
            // Components are loaded first, and the module is created after them.
            this.InitializeComponent();
            this.InitializeModule();
        }
#pragma warning restore 1591
        #endregion
    }
}
