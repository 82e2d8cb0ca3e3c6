using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// An element of a package description: a container (<see cref="ContainerDescription"/>) or a stored element
    /// (<see cref="ElementDescription"/>), with the business informations describing it.
    /// </summary>
    [DataContract]
    public abstract class ElementBaseDescription
    {
        /// <summary>The business informations describing the element.</summary>
        public abstract Collection<BusinessInfo> BusinessInfos { get; }
    }

    /// <summary>
    /// A stored element of a package: the id of its data, its size once uncompressed, the compression used and its value.
    /// </summary>
    public class ElementDescription : ElementBaseDescription
    {
        private readonly Collection<BusinessInfo> _businessInfos = new Collection<BusinessInfo>();

        public string IdData { get; set; }

        public long UncompressSize { get; set; }

        public int UsedCompression { get; set; }

        public string UsedValue { get; set; }

        /// <summary>The business informations describing the element.</summary>
        public override Collection<BusinessInfo> BusinessInfos
        {
            get { return _businessInfos; }
        }
    }
}
