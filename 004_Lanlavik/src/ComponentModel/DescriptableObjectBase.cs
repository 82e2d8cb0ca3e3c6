/*
 * Base for objects that carry one object description as a set-once identity. The description can
 * be read publicly but assigned only through the IDescriptableObject interface, and only once,
 * with a non-null value.
 */
namespace Lanlavik.ComponentModel
{
    using System;
    using Lanlavik.ComponentModel.Internal;

    /// <summary>
    /// Describable object base
    /// </summary>
    public abstract class DescriptableObjectBase : IDescriptableObject
    {
        #region Fields
        /// <summary>
        /// Associated description
        /// </summary>
        private IObjectDescription _associatedDescription = null;
        #endregion

        #region IDescriptableObject Members
        /// <summary>
        /// Get associated description
        /// </summary>
        public IObjectDescription AssociatedDescription
        {
            get
            {
                return _associatedDescription;
            }
        }

        /// <summary>
        /// The already-set check comes first, so a second call throws NotSupportedException even
        /// when the new value is null or is the same description.
        /// </summary>
        void IDescriptableObject.SetAssociatedDescription(IObjectDescription value)
        {
            if (_associatedDescription != null)
            {
                throw new NotSupportedException("Impossible de changer l'identité d'un object");
            }
            if (value == null)
            {
                throw new ArgumentException("L'identité d'un object ne peut être nulle");
            }
            _associatedDescription = value;
        }

        IObjectDescription IDescriptableObject.AssociatedDescription
        {
            get
            {
                return AssociatedDescription;
            }
        }
        #endregion
    }
}
