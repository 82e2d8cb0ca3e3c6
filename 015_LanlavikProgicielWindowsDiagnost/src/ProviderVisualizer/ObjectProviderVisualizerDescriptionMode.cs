namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    /// <summary>
    /// Indique le mode d'affichage de la description
    /// </summary>
    public enum ObjectProviderVisualizerDescriptionMode
    {
        /// <summary>
        /// Aucune description
        /// </summary>
        None,

        /// <summary>
        /// Description via les namespace de la classe enveloppe
        /// </summary>
        OwnerNamespaces,

        /// <summary>
        /// Description via la classe enveloppe
        /// </summary>
        OwnerType,

        /// <summary>
        /// Description via la classe décrite
        /// </summary>
        DescriptedType,

        /// <summary>
        /// Description via les namespaces de la classe décrite
        /// </summary>
        DescriptedNamespaces
    }
}
