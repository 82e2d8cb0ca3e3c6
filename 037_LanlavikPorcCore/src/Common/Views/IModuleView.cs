namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Ecran disposant d'un gestionnaire de vues.
    /// </summary>
    public interface IModuleView
    {
        #region Properties
        /// <summary>
        /// Gestionnaire des vues de l'ecran.
        /// </summary>
        IViewManager ViewManager { get; }
        #endregion
    }
}
