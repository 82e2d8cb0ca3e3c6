using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Description of one container of a backup: the provider that fills and restores it, and the
    /// containers under it (a provider may add some while it completes its description).
    /// </summary>
    [DataContract]
    [KnownType(typeof(ContainerRootDescription))]
    public class ContainerDescription : ElementBaseDescription
    {
        [DataMember]
        private Collection<ContainerDescription> _containerDescriptions;

        [DataMember]
        private Collection<BusinessInfo> _businessInfos;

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
        public ContainerDescription Parent { get; private set; }

        /// <summary>The parent is not serialized (the contract of the derived descriptions keeps no references): it is set back on the children once read.</summary>
        [OnDeserialized]
        private void SetChildrenParent(StreamingContext context)
        {
            foreach (ContainerDescription child in ContainerDescriptions)
            {
                child.Parent = this;
            }
        }

        /// <summary>The containers under this one.</summary>
        public Collection<ContainerDescription> ContainerDescriptions
        {
            get { return _containerDescriptions ?? (_containerDescriptions = new Collection<ContainerDescription>()); }
        }

        /// <summary>The elements under this one (the containers: this engine stores no other element).</summary>
        public IEnumerable<ElementBaseDescription> Descriptions
        {
            get { return ContainerDescriptions; }
        }

        /// <summary>The business informations describing the container (one per id).</summary>
        public override Collection<BusinessInfo> BusinessInfos
        {
            get { return _businessInfos ?? (_businessInfos = new Collection<BusinessInfo>()); }
        }

        /// <summary>Adds a business information, replacing the one of the same id.</summary>
        public void AddBusinessInfo(BusinessInfo businessInfo)
        {
            if (businessInfo == null)
            {
                throw new ArgumentNullException("businessInfo");
            }
            RemoveInfo(businessInfo.Id);
            BusinessInfos.Add(businessInfo);
        }

        /// <summary>The container has a business information of this id.</summary>
        public bool Contains(Guid businessInfoId)
        {
            return GetBusinessInfo(businessInfoId) != null;
        }

        /// <summary>The business information of this id (null when there is none).</summary>
        public BusinessInfo GetBusinessInfo(Guid businessInfoId)
        {
            return BusinessInfos.FirstOrDefault(info => info.Id == businessInfoId);
        }

        /// <summary>The value of the business information of this id (null when there is none).</summary>
        public string GetBusinessInfoValue(Guid businessInfoId)
        {
            BusinessInfo info = GetBusinessInfo(businessInfoId);
            return info == null ? null : info.Value;
        }

        /// <summary>Sets the value of the business information of this id, adding it (with its label) when missing.</summary>
        public void SetBusinessInfoValue(Guid businessInfoId, string value)
        {
            BusinessInfo info = GetBusinessInfo(businessInfoId);
            if (info == null)
            {
                info = new BusinessInfo(businessInfoId, GetLabelForBusinessInfo(businessInfoId));
                BusinessInfos.Add(info);
            }
            info.Value = value;
        }

        /// <summary>Removes the business information of this id (if any).</summary>
        public void RemoveInfo(Guid businessInfoId)
        {
            BusinessInfo info = GetBusinessInfo(businessInfoId);
            if (info != null)
            {
                BusinessInfos.Remove(info);
            }
        }

        /// <summary>The information of this id is a technical one of the tools (none by default).</summary>
        public virtual bool IsToolsBusinessInfo(Guid businessInfoId)
        {
            return false;
        }

        /// <summary>The label of the business information of this id (empty when unknown).</summary>
        protected virtual string GetLabelForBusinessInfo(Guid businessInfoId)
        {
            return string.Empty;
        }

        /// <summary>The information of this id is flagged "InfoSL" (none by default).</summary>
        protected virtual bool GetBusinessInfoIsInfoSL(Guid businessInfoId)
        {
            return false;
        }
    }
}
