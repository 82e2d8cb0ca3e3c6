using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Classe de base pour un <see langword="UIContext"/> (contexte client).
    /// </summary>
    /// <typeparam name="TSelf">
    /// Type du <see langword="UIContext"/> concret
    /// dérivant de <see cref="UIContextBase{T}"/>.
    /// </typeparam>
    /// <remarks>
    /// (Nouvelle documentation de cette classe non entièrement traduite.)
    ///
    /// Cette classe de base fournit plusieurs fonctionnalités.
    ///
    /// Contrairement aux autres objets métier, les <see cref="UIContext"/>
    /// sont Un-Aware (non conscients de leur framework), afin qu'ils puissent
    /// être exposés en tant que propriétés Dependency Property, puis liés
    /// via des opérations de database binding tout en conservant leur contexte.
    ///
    /// Cependant, du fait que ce ne sont pas des objets métier, les UIContext
    /// ne peuvent pas faire partie d'un arbre d'objets (par exemple pour supprimer
    /// des objets). Pour cette raison, elles ne peuvent pas non plus utiliser
    /// <see cref="IObjectProvider"/> ou un <see cref="IObjectContextExtension"/>
    /// quelconque tel que <see cref="UIContextExtension"/>.
    ///
    /// Elles possèdent aussi un fournisseur qui peut être attaché à n'importe
    /// quel objet métier par l'intermédiaire de <see cref="UIContext"/>.
    ///
    /// Une instance de <see cref="UIContextBase{T}"/> peut avoir deux états : elle peut être
    /// modifiable ou gelée . Elle est modifiable lorsqu'elle vient d'être instanciée ;
    /// elle peut être configurée en effectuant des changements <em>avant de la geler</em>.
    /// Tenter d'effectuer une opération d'écriture portant sur les propriétés d'une instance
    /// gelée aura pour effet de soulever une exception.
    /// Geler une instance a pour effet de terminer la phase d'initialisation
    /// de l'instance ; par exemple, le contexte Application est gelé après la
    /// création de l'application UI (le gel des instances des contextes Application et
    /// Context garantit qu'ils ne seront modifiés que pour de bonnes
    /// raisons, mais aussi que l'application sera plus rapide).
    ///
    /// Pour toutes les classes de
    /// contexte héritant du <see cref="UIContextBase{T}"/>, le contexte d'exécution
    /// est geré par le UIContextManager (voir le Context Management pour plus de
    /// détails).
    ///
    /// Pour plus de détails sur les fonctionnalités du contexte client,
    /// voir la documentation pour les membres de <see cref="UIContextBase{T}"/>.
    /// </remarks>
    public class UIContextBase<TSelf> : FreezableBindableObjectBase<TSelf>, IUIContext
        where TSelf : UIContextBase<TSelf>, new()
    {
        #region Overrides

        /// <summary>
        /// Copie la valeur de <see cref="UIContextBase{T}"/> depuis l'objet
        /// spécifié dans l'instance en cours. Cette méthode ne doit pas être appelée
        /// directement ; elle est appelée par la méthode <see cref="IFreezable.Clone"/>.
        /// </summary>
        /// <param name="source">
        /// Objet du source pour la valeur du <see cref="UIContextBase{T}"/>
        /// copié dans l'instance en cours.
        /// </param>
        /// <remarks>
        /// Cette méthode est remplacée par les classes dérivées pour permettre le clonage
        /// de <see cref="UIContextBase{T}"/>.
        /// Par exemple, quand les types de <see cref="UIContextBase{T}"/> implémentent
        /// <see cref="IFreezable"/> interface, cette méthode :
        /// <list type="bullet">
        /// <item>Soulèvera <see cref="InvalidOperationException"/> si l'objet n'est pas modifiable.</item>
        /// <item>
        ///   <para>Si l'objet est modifiable, suit ces étapes : </para>
        ///   <list type="number">
        ///   <item><description>Copier l'état (déclenchement de <see cref="Changing"/> et <see cref="Changed"/> événements)</description></item>
        ///   <item><description>Libérer toutes les souscriptions d'événements</description></item>
        ///   <item><description>Geler l'objet</description></item>
        ///   </list>
        /// </item>
        /// </list>
        /// </remarks>
        protected override void Assign(TSelf source)
        {
        }
        #endregion Overrides

        #region DefaultContext

        #region DefaultContextInitialized

        /// <summary>
        /// Obtient/Définie une valeur indiquant que le contexte par défaut est initialisé.
        /// </summary>
        /// <remarks>
        /// Elle est affectée par la méthode <see cref="UIContextManager.SetDefaultContextInstance"/>.
        /// Le fait d'avoir une valeur "True" indique qu'il agira comme application
        /// (voir <see cref="ObjectScope.Application"/>).
        /// </remarks>
        internal static bool DefaultContextInitialized
        {
            // Until this is true, DefaultContext returns a new unfrozen instance on every read
            // instead of the shared one.
            get { return _defaultContextInitialized; }
            set { _defaultContextInitialized = value; }
        }

        private static bool _defaultContextInitialized = false;

        #endregion DefaultContextInitialized

        #region DefaultContext

        /// <summary>
        /// One per closed TSelf type, since static fields of generic classes are not shared between
        /// type arguments.
        /// </summary>
        private static ObjectContext _context = new ObjectContext(null);

        /// <summary>
        /// Contexte par défaut pour le <see cref="UIContextBase{T}"/> en cours.
        /// </summary>
        /// <remarks>
        /// Le type de contexte est déterminé par le type du <see cref="UIContext"/>.
        /// Pour un <see cref="UIContextBase{T}"/>
        /// typé en tant que <see cref="ApplicationContext"/>, c'est le contexte
        /// de l'Application UI qui emploie cette propriété.
        /// </remarks>
        public static TSelf DefaultContext
        {
            get
            {
                // Once initialised, every call returns the same context that is registered under
                // application scope.
                if (DefaultContextInitialized)
                {
                    UIContextPresenter<TSelf> uicp =
                        _context.InstanceFor(_applicationDescription);
                    return uicp.Context;
                }
                else if (DesignModeHelper.IsInDesignMode)
                {
                    // Le contexte ne sera pas "Frozen" (gelé)
                    return new TSelf();
                }
                else
                {
                    // Callers that mutate this result do not affect later reads, because each call
                    // builds a fresh instance.
                    return new TSelf();
                }
            }
        }

        #endregion DefaultContext

        #endregion DefaultContext


        #region Context Management

        /// <summary>
        /// Utilise cette UIContext comme contexte actif (le contexte est modifiable à ce moment-là).
        /// </summary>
        /// <param name="newContext">
        /// Nouvelle UIContext recherchée.
        /// </param>
        /// <returns>
        /// Indique si le gestionnaire de contexte a accepté le contexte <see cref="UIContext"/> spécifié.
        /// </returns>
        public static bool TryChange(TSelf newContext)
        {
            // TryChange, CanChange and Change all delegate to UIContextManager, which holds the
            // active context for each TSelf.
            return UIContextManager.Instance.TryChange<TSelf>(newContext);
        }

        /// <summary>
        /// Indique si le nouveau contexte spécifié est compatible avec le gestionnaire
        /// de contexte actif.
        /// </summary>
        /// <param name="newContext">
        /// Nouvelle UIContext recherchée.
        /// </param>
        /// <returns>
        /// Indique si le gestionnaire de contexte peut changer de contexte.
        /// </returns>
        public static bool CanChange(TSelf newContext)
        {
            return UIContextManager.Instance.CanChange<TSelf>(newContext);
        }

        /// <summary>
        /// Change de contexte à partir du nouveau contexte spécifié.
        /// </summary>
        /// <param name="newContext">
        /// Nouvelle UIContext recherchée.
        /// </param>
        /// <exception cref="UIContextManager.ChangeContextRefusedException">Contexte refusée.</exception>
        public static void Change(TSelf newContext)
        {
            UIContextManager.Instance.Change<TSelf>(newContext);
        }
        #endregion Context Management

        #region IUIContext Members

        IUIContext IUIContext.Clone()
        {
            // The cast relies on Clone returning a TSelf, which implements IUIContext.
            return (IUIContext)Clone();
        }

        void IUIContext.Freeze()
        {
            Freeze();
        }
        #endregion IUIContext Members

        #region Static Constructor

        /// <summary>
        /// Runs before any static member, so both descriptions exist before DefaultContext or
        /// GetContext use them.
        /// </summary>
        static UIContextBase()
        {
            // Two descriptions per TSelf, one for each scope, both registered under
            // UIContextPresenter of TSelf.
            _applicationDescription = new UIContextDescription<TSelf>(ObjectScope.Application);
            ObjectDescriptionHelper.RegisterDescription<UIContextPresenter<TSelf>>(_applicationDescription);

            _contextDescription = new UIContextDescription<TSelf>(ObjectScope.Context);
            ObjectDescriptionHelper.RegisterDescription<UIContextPresenter<TSelf>>(_contextDescription);
        }

        #endregion Static Constructor

        #region Context Access

        /// <summary>
        /// Obtient la <see cref="UIContext"/> du fournisseur spécifié.
        /// </summary>
        /// <param name="provider">
        /// Fournisseur pour lequel la <see cref="UIContext"/> est recherchée.
        /// </param>
        /// <returns>
        /// Si le fournisseur dispose d'une portée <see cref="ObjectScopeFlags.Context"/>,
        /// la méthode retournera la <see cref="UIContext"/> liée au fournisseur spécifié.
        /// Sinon, elle retournera <see langword="null"/> .
        /// </returns>
        public static TSelf GetContext(IObjectProvider provider)
        {
            if (provider == null)
            {
                // A null provider gives null rather than throwing.
                return default(TSelf);
            }
            // Throws if the provider returns no presenter for the context-scope description.
            return provider.InstanceFor(_contextDescription).Context;
        }
        #endregion Context Access

        #region Context ObjectDescription

        /// <summary>
        /// The null initialisers are overwritten by the static constructor.
        /// </summary>
        private static readonly UIContextDescription<TSelf> _applicationDescription = null;
        private static readonly UIContextDescription<TSelf> _contextDescription = null;

        #endregion Context ObjectDescription

        #region IUIContext

        bool IUIContext.IsFrozen
        {
            get { return IsFrozen; }
        }
        #endregion IUIContext
    }
}
