using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// A bindable object held by an owner through one of its properties; the owner knows its children.
    /// </summary>
    public abstract class OwnedBindableObjectBase : BindableObjectBase, IOwnedBindableObjectBaseInternal
    {
        private readonly List<OwnedBindableObjectBase> _children = new List<OwnedBindableObjectBase>();

        /// <summary>
        /// The owner, or null.
        /// </summary>
        public OwnedBindableObjectBase Owner { get; private set; }

        /// <summary>
        /// Name of the owner's property holding this object.
        /// </summary>
        public string OwnerPropertyName { get; private set; }

        /// <summary>
        /// True if the object has an owner.
        /// </summary>
        public bool IsOwned
        {
            get { return Owner != null; }
        }

        /// <summary>
        /// The topmost owner (this object when it has none).
        /// </summary>
        public OwnedBindableObjectBase ParentHighest
        {
            get
            {
                OwnedBindableObjectBase highest = this;
                while (highest.Owner != null)
                    highest = highest.Owner;
                return highest;
            }
        }

        /// <summary>
        /// Number of owned children.
        /// </summary>
        public int ChildrenCount
        {
            get { return _children.Count; }
        }

        /// <summary>
        /// The owned child at <paramref name="index"/>.
        /// </summary>
        public OwnedBindableObjectBase GetChildren(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// True if <paramref name="item"/> is owned by this object.
        /// </summary>
        public bool IsOwnerOf(object item)
        {
            OwnedBindableObjectBase owned = item as OwnedBindableObjectBase;
            return owned != null && owned.Owner == this;
        }

        /// <summary>
        /// Gives the object to <paramref name="owner"/>, held by its property <paramref name="ownerPropertyName"/>
        /// (a null owner detaches it).
        /// </summary>
        internal void SetOwner(OwnedBindableObjectBase owner, string ownerPropertyName = null)
        {
            if (owner == Owner && ownerPropertyName == OwnerPropertyName)
                return;
            BeforeSetOwner(owner);
            if (Owner != null)
                Owner._children.Remove(this);
            Owner = owner;
            OwnerPropertyName = owner == null ? null : ownerPropertyName;
            if (owner != null)
                owner._children.Add(this);
            AfterSetOwner();
        }

        /// <summary>
        /// Names the owner's property holding this object (kept only while it has an owner).
        /// </summary>
        internal void SetOwnerPropertyName(string ownerPropertyName)
        {
            OwnerPropertyName = Owner == null ? null : ownerPropertyName;
        }

        /// <summary>
        /// Detaches the object from its owner.
        /// </summary>
        public void ResetOwner()
        {
            SetOwner(null, null);
        }

        /// <summary>
        /// Called before the owner changes to <paramref name="newOwner"/>.
        /// </summary>
        /// <summary>
        /// The property <paramref name="propertyName"/> (a path from this object) of <paramref name="child"/> changed:
        /// raises the properties of this object depending on it, then tells the owner under this object's name.
        /// </summary>
        internal virtual void RaiseDependOnProperties(object sender, object child, string propertyName)
        {
            RaiseDependOn(propertyName);
            if (Owner != null && OwnerPropertyName != null)
                Owner.RaiseDependOnProperties(sender, this, OwnerPropertyName + "." + propertyName);
        }

        internal override bool IsRootObject
        {
            get { return Owner == null; }
        }

        internal virtual void BeforeSetOwner(OwnedBindableObjectBase newOwner)
        {
        }

        /// <summary>
        /// Called once the owner has changed.
        /// </summary>
        internal virtual void AfterSetOwner()
        {
        }

        /// <summary>
        /// The owned child held by the property <paramref name="propertyName"/>, or null.
        /// </summary>
        internal OwnedBindableObjectBase FindChild(string propertyName)
        {
            return _children.Find(child => child.OwnerPropertyName == propertyName);
        }

        /// <summary>
        /// The owned children, for the framework.
        /// </summary>
        internal HashSet<OwnedBindableObjectBase> ChildrensHashSet
        {
            get { return new HashSet<OwnedBindableObjectBase>(_children); }
        }

        internal IEnumerable<OwnedBindableObjectBase> Children
        {
            get { return _children.ToArray(); }
        }

        IOwnedBindableObjectBase IOwnedBindableObjectBase.Owner
        {
            get { return Owner; }
        }

        IOwnedBindableObjectBase IOwnedBindableObjectBase.GetChildren(int index)
        {
            return GetChildren(index);
        }
    }
}
