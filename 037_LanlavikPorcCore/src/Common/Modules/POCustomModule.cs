using Lanlavik.Windows.Data;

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
    }
}
