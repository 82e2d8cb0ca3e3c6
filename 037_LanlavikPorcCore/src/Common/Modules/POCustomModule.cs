using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Views;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Ancêtre des modules PO qui ne sont ni une saisie d'élément ni une liste (sélections, journaux, hiérarchies).
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité racine du module.</typeparam>
    public class POCustomModule<TEntity> : UICustomModule<TEntity>
        where TEntity : class
    {
        public POCustomModule()
        {
        }

        public POCustomModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }

        /// <summary>
        /// Gestionnaire des vues du module, créé au premier usage (une seule vue ; les journaux qui en gèrent
        /// plusieurs le redéfinissent), comme celui des listes.
        /// </summary>
        public virtual IViewManager ViewManager
        {
            get
            {
                if (this._viewManager == null)
                {
                    this._viewManager = new OneViewManager(this);
                }
                return this._viewManager;
            }
        }

        private IViewManager _viewManager;
    }
}
