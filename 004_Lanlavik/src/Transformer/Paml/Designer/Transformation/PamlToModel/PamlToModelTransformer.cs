namespace Lanlavik.Transformer.Paml.Designer.Transformation.PamlToModel
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Defines Transformer of elements extracted from Paml into model. Use PamlToModelManager to transform Paml
    /// </summary>
    public class PamlToModelTransformer : PamlTransformerBase<PamlToModelTransformer>
    {
        private PamlElement _result;

        /// <summary>
        /// Gets the result of transformation
        /// </summary>
        public PamlElement Result
        {
            get
            {
                return this._result;
            }
        }

        /// <summary>
        /// Gets the last element added to the result
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        public ElementBase GetLastAddedElement()
        {
            // Last() throws if nothing has been added yet, so call this only after a successful
            // transform.
            return this._result.Elements.Last();
        }

        /// <summary>
        /// Initializes a new instance of PamlToModelTransformer
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public PamlToModelTransformer()
        {
            // Assigns the overridable RootTemplate in the constructor, which is why CA2214 is
            // suppressed.
            this.RootTemplate = new PamlCompositeTemplate<PamlToModelTransformer>();
            this.RootTemplate.Transformer = this;
        }

        /// <summary>
        /// initialize the result of the transformer
        /// </summary>
        public void Initialize()
        {
            // Must be called before transforming, because Result is null until then. Calling it
            // again discards the previous result.
            this._result = new PamlElement();
        }
    }
}
