namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Classe d'interface utilisateur utilisé comme paramètre pour la gestion d'une vue
    /// </summary>
    public class UIManageParams
    {
        /// <summary>
        /// Identifiant du formulaire
        /// </summary>
        public string FormId { get; set; }
        /// <summary>
        /// Version du formulaire
        /// </summary>
        public System.Version FormVersion { get; set; }
        /// <summary>
        /// Indique si l'utilisateur est administrateur des vues personalisées
        /// </summary>
        public bool ManageUserView { get; set; }
        /// <summary>
        /// Indique si l'utilisateur est administrateur des vues communes
        /// </summary>
        public bool ManageCommonView { get; set; }
    }
}
