using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Module de saisie liste.
    /// </summary>
    /// <typeparam name="TEntity">Entité de travail.</typeparam>
    /// <typeparam name="TEntityView">Vue de base de l'entité.</typeparam>
    public class POInputListModule<TEntity, TEntityView> : POInputListModule<TEntity, TEntityView, NavigationManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
    {
        /// <summary>
        /// Constructeur d'un module de saisie.
        /// </summary>
        public POInputListModule()
            : base()
        {
        }

        /// <summary>
        /// Constructeur d'un module de saisie.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POInputListModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }

    /// <summary>
    /// Module de saisie liste.
    /// </summary>
    /// <typeparam name="TNavigationManager">Type du gestionnaire navigation.</typeparam>
    /// <typeparam name="TEntity">Entité de travail.</typeparam>
    /// <typeparam name="TEntityView">Vue de base de l'entité.</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POInputListModule<TEntity, TEntityView, TNavigationManager> : POInputListModule<TEntity, TEntityView, TNavigationManager, UIListModuleManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TNavigationManager : NavigationManager, new()
    {
        /// <summary>
        /// Constructeur d'un module de saisie.
        /// </summary>
        public POInputListModule()
            : base()
        {
        }

        /// <summary>
        /// Constructeur d'un module de saisie.
        /// </summary>
        /// <param name="moduleOptions">Options du module.</param>
        public POInputListModule(params UIModuleOption[] moduleOptions)
            : base(moduleOptions)
        {
        }
    }
}
