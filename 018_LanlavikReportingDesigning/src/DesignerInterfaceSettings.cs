namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Paramétres du designer.
    /// </summary>
    public class DesignerInterfaceSettings
    {
        #region Properties

        /// <summary>
        /// Chemin du fichier descripteur à utilier.
        /// </summary>
        public string DescriptorFilePath { get; set; }
        
        /// <summary>
        /// Interface ouverte avec un field indépendant.
        /// </summary>
        public DesignerInterfaceType UniqueFieldInterfaceType { get; set; }
        
        /// <summary>
        /// Interface ouverte avec une itérateion de fields.
        /// </summary>
        public DesignerInterfaceType ItérateFieldInterfaceType { get; set; }

        /// <summary>
        /// Interface ouverte avec un field à trier.
        /// </summary>
        public DesignerInterfaceType SortFieldInterfaceType { get; set; }
        
        /// <summary>
        /// Interface ouverte avec une itération.
        /// </summary>
        public DesignerInterfaceType IterationInterfaceType { get; set; }

        #endregion
        
        #region Constructor

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public DesignerInterfaceSettings() {
            // Every interface kind defaults to EventDescriptor; a handler only sets the kinds it
            // changes.
            this.UniqueFieldInterfaceType = DesignerInterfaceType.EventDescriptor;
            this.ItérateFieldInterfaceType = DesignerInterfaceType.EventDescriptor;
            this.SortFieldInterfaceType = DesignerInterfaceType.EventDescriptor;
            this.IterationInterfaceType = DesignerInterfaceType.EventDescriptor;
            // Empty rather than null, so callers can test the path with string.IsNullOrEmpty.
            DescriptorFilePath = string.Empty;
        }
        #endregion

    }
}
