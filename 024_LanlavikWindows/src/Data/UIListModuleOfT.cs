using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Data
{
    /// <summary>Base class for a view presenting a list.</summary>
    /// <typeparam name="TEntity">Type de données contenue dans la collection.</typeparam>
    public abstract class UIListModule<TEntity> : UIListModule<TEntity, EntityViewBase<TEntity>> where TEntity : class
    {
        /// <summary>
        /// Initialise une instance de la classe <see cref="UIListModule{TEntity}"/>.
        /// </summary>
        public UIListModule()
        {
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="UIListModule{TEntity}"/>.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public UIListModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }
}
