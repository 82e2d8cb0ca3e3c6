namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    /// <summary>
    /// Mode de récupération du contexte applicatif pour les nodes enfants
    /// </summary>
    public enum ObjectProviderVisualizerContextMode
    {
        /// <summary>
        /// L'objet contenu par le node permet de retrouver le contexte par lui même (ex : UIParameter)
        /// </summary>
        None,

        /// <summary>
        /// N'est disponible qu'au niveau du node contextuel.
        /// </summary>
        Context,

        /// <summary>
        /// Nécessite de caster le OwnerType vers ICustomObject afin de retrouver le contexte.
        /// </summary>
        OwnerType
    }
}
