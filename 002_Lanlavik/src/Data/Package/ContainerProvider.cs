namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Fills the containers of its kind when a backup is generated and puts their content back when it
    /// is restored (registered by its identifier in <see cref="ContainerProviderManager"/>).
    /// </summary>
    public abstract class ContainerProvider
    {
        /// <summary>Context of the generation or restore in progress.</summary>
        public object ProviderContext { get; internal set; }

        internal void Complete(ContainerDescription containerDescription)
        {
            CompleteSubDescriptions(containerDescription);
        }

        internal void Create(Container container)
        {
            CreateElementOfContainer(container);
        }

        internal void Restore(Container container)
        {
            RestoreElementOfContainer(container);
        }

        /// <summary>Adds the descriptions of the containers to generate under this one.</summary>
        protected virtual void CompleteSubDescriptions(ContainerDescription containerDescription)
        {
        }

        /// <summary>Writes the content of the container into its folder.</summary>
        protected abstract void CreateElementOfContainer(Container containerGenerated);

        /// <summary>Puts back the content of the container read from its folder.</summary>
        protected abstract void RestoreElementOfContainer(Container containerParent);
    }
}
