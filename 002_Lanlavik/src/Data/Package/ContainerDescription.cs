using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Description of one container of a backup: the provider that fills and restores it, and the
    /// containers under it (a provider may add some while it completes its description).
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(ContainerRootDescription))]
    public class ContainerDescription
    {
        [DataMember]
        private Collection<ContainerDescription> _containerDescriptions;

        /// <summary>Initializes a description without provider nor parent.</summary>
        public ContainerDescription()
        {
        }

        /// <summary>Initializes the description of a container of the provider, under its parent.</summary>
        public ContainerDescription(Guid? idProvider, ContainerDescription parent)
        {
            IdProvider = idProvider;
            Parent = parent;
            if (parent != null)
            {
                parent.ContainerDescriptions.Add(this);
            }
        }

        /// <summary>Identifier of the provider (as registered) that fills and restores the container.</summary>
        [DataMember]
        public Guid? IdProvider { get; set; }

        /// <summary>The container this one is in.</summary>
        [DataMember]
        public ContainerDescription Parent { get; private set; }

        /// <summary>The containers under this one.</summary>
        public Collection<ContainerDescription> ContainerDescriptions
        {
            get { return _containerDescriptions ?? (_containerDescriptions = new Collection<ContainerDescription>()); }
        }
    }
}
