namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Classe d'interface utilisateur utilisé comme paramètre pour la création d'une vue
    /// </summary>
    public class UICreateParams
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
        /// Nom de la vue
        /// </summary>
        public string ViewName { get; set; }
        /// <summary>
        /// Indique s'il l'utilisateur est administrateur des vues personalisées
        /// </summary>
        public bool ManageUserView { get; set; }
        /// <summary>
        /// Indique s'il l'utilisateur est administrateur des vues communes
        /// </summary>
        public bool ManageCommonView { get; set; }
    }
}
