using Lanlavik.Data;
using Lanlavik.Windows.Input;
using System;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Plugin client providing its own toolbar actions
    /// </summary>
    public interface IMaintPlugin : IDisposable
    {
        /// <summary>
        /// To edit and add new ToolBar actions or ToolBarActionGroups. Return null if you don't want to interact with MainWindow2
        /// </summary>
        ToolBarRootAction ToolBar { get; }
        
    }
}

namespace Lanlavik.Zenrolin.Common.FileSetViewer
{
    /// <summary>
    /// Méthode d'interface permattant la visualisation d'un package paramètre contenu dans un fichier de définition .fsd lié à une application Lanlavik.
    /// Cette interface permet d'intégrer à une application hôte un navigateur dédié pour un élément du package.
    /// </summary>
    public interface IFileSetContentViewer
    {
        /// <summary>
        /// Méthode de fourniture de vérification de l'existance du content viewer.
        /// </summary>
        /// <param name="packageInfo">Entitée iussue du fiochier fsd</param>
        /// <returns>True si found / False si not found</returns>
        bool IsAvailableViewer(FileSetPackageInfo packageInfo);

        /// <summary>
        /// Méthode de Fourniture de chargement du canvas
        /// </summary>
        /// <param name="elementInfo"></param>
        /// <param name="br"></param>
        void LoadElement(FileSetElementInfo elementInfo, out BusinessResult br);
    }

}
