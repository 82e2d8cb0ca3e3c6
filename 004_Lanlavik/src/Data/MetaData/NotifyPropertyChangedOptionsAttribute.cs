using System;

namespace Lanlavik.Data.MetaData
{
    /// <summary>
    /// How changes of a property of a bindable object are notified: a property with <see cref="ImpactedProperties"/>
    /// false is left out of the notifications raised for the whole object (refresh, end or cancel of an edit).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class NotifyPropertyChangedOptionsAttribute : Attribute
    {
        /// <summary>
        /// Options for a property.
        /// </summary>
        public NotifyPropertyChangedOptionsAttribute(bool impactedProperties)
            : this(impactedProperties, false)
        {
        }

        /// <summary>
        /// Options for a property, <paramref name="forceNotification"/> raising its own changes even while the
        /// object holds its notifications back.
        /// </summary>
        public NotifyPropertyChangedOptionsAttribute(bool impactedProperties, bool forceNotification)
        {
            ImpactedProperties = impactedProperties;
            ForceNotification = forceNotification;
        }

        /// <summary>True if the property is raised with the whole object's notifications.</summary>
        public bool ImpactedProperties { get; private set; }

        /// <summary>True if the property's own changes are raised even while notifications are held back.</summary>
        public bool ForceNotification { get; private set; }
    }
}
