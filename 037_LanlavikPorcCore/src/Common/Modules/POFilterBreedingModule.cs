using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Module de filtre avec une information de la préférence de saisie
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    /// <typeparam name="TEntityView"></typeparam>
    public class POFilterBreedingModule<TEntity, TEntityView> : POFilterModule<TEntity, TEntityView>
        where TEntityView : ViewBase<TEntity>
        where TEntity : class, new()
    {

        /// <summary>
        /// Event déclenché à chaque changement du context
        /// </summary>
        public static readonly ViewValueProperty<POFilterBreedingModule<TEntity, TEntityView>, bool> BreedingPreferenceContextChangedProperty =
            new ViewValueProperty<POFilterBreedingModule<TEntity, TEntityView>, bool>("BreedingPreferenceContextChanged");


        /// <summary>
        /// Préférence de saisie utilisé dans le détail
        /// </summary>
        private static UIContextValueProperty<ItemOfEntity<TEntity>, POFilterBreedingModule<TEntity, TEntityView>, BreedingPreferenceContext> _breedingPreferenceContextProperty
            = new UIContextValueProperty<ItemOfEntity<TEntity>, POFilterBreedingModule<TEntity, TEntityView>, BreedingPreferenceContext>("BreedingPreferenceContext");


        /// <summary>
        /// Registered once per closed generic type, so the handler covers every instance of this
        /// module type.
        /// </summary>
        static POFilterBreedingModule()
        {
            // Whenever the context changes, the handler writes DefaultContext back through the
            // instance setter, which flips BreedingPreferenceContextChanged again.
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="POFilterBreedingModule{TEntity, TEntityView}"/>
        /// </summary>
        public POFilterBreedingModule()
            : this(new UIModuleOption[0])
        {
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="POFilterBreedingModule{TEntity, TEntityView}"/>
        /// </summary>
        /// <param name="moduleOptions"></param>
        public POFilterBreedingModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {

        }

        /// <summary>
        /// Events of the remark list value lookups opened from the advanced filter of this module's
        /// context.
        /// </summary>
        public Lanlavik.Windows.Lookups.Internal.Events.LookupEventsManager<Lanlavik.Porc.Core.Common.Remarks.RemarkListValueParams> LookupRemarkListValue
        {
            get { return Lanlavik.Porc.Core.Common.Remarks.LookupRemarkListValueModule.LookupEvents[InstanceFor<Lanlavik.Windows.Controls.AdvancedFilter.FilterLiteralExpressionAdapter>(Lanlavik.Windows.Controls.AdvancedFilter.FilterLiteralExpressionAdapter.Description)]; }
        }

        /// <summary>
        /// Events of the remark boolean list value lookups opened from the advanced filter of this
        /// module's context.
        /// </summary>
        public Lanlavik.Windows.Lookups.Internal.Events.LookupEventsManager<Lanlavik.Porc.Core.Common.Remarks.RemarkBooleanListValueParams> LookupRemarkBooleanListValue
        {
            get { return Lanlavik.Porc.Core.Common.Remarks.LookupRemarkBooleanListValueModule.LookupEvents[InstanceFor<Lanlavik.Windows.Controls.AdvancedFilter.FilterLiteralExpressionAdapter>(Lanlavik.Windows.Controls.AdvancedFilter.FilterLiteralExpressionAdapter.Description)]; }
        }

        /// <summary>
        /// Méthode qui initialise le module
        /// </summary>
        public override void OnInitialized()
        {
            // The base initialization runs first, so the default context is applied to a module
            // that is already set up.
            base.OnInitialized();
            //Initialisation BreedingPreferenceContext à Default
            BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        /// <summary>
        /// Évènement déclenché à chaque changement du context de préférence de saisie
        /// Sert a forcer le refresh sur la vue pour passer à la liste si on vient de la vue detail
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            // Only the change of this value matters, not true or false. Views bind to it to get a
            // refresh signal.
            get { return GetValue<bool>(BreedingPreferenceContextChangedProperty); }
            set { SetValue(BreedingPreferenceContextChangedProperty, value); }
        }


        /// <summary>
        /// Préférence de saisie utilisée dans le filtre
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue<BreedingPreferenceContext>(_breedingPreferenceContextProperty); }
            set
            {
                // The stored value and its Changed handler are updated before the toggle, so
                // listeners of the toggle read the new context.
                SetValue(_breedingPreferenceContextProperty, value);
                // The value is inverted rather than set to true, so a notification fires on every
                // assignment, even when the same context is assigned twice.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }



        /// <summary>
        /// Changement de la variable _breedingPreferenceContextProperty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void BreedingPreferenceContextProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<TEntity>, POFilterBreedingModule<TEntity, TEntityView>, BreedingPreferenceContext> e)
        {
            //Mise à jour des information dans la couche Data
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

    }
}
