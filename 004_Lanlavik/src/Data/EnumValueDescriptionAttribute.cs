using System;
using System.Globalization;
using Lanlavik.Resources;

namespace Lanlavik.Data
{
    /// <summary>
    /// Describes an enum value: its resource id (label), the value stored in data and where its label is read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class EnumValueDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a value with a resource id only; its data value is the value's name.
        /// </summary>
        public EnumValueDescriptionAttribute(string resourceId)
            : this(resourceId, ResourcesSource.Default, (string)null)
        {
        }

        /// <summary>
        /// Initializes a value with a resource id and the string stored in data.
        /// </summary>
        public EnumValueDescriptionAttribute(string resourceId, string dataValue)
            : this(resourceId, ResourcesSource.Default, dataValue)
        {
        }

        /// <summary>
        /// Initializes a value with a resource id and the number stored in data.
        /// </summary>
        public EnumValueDescriptionAttribute(string resourceId, int dataValue)
            : this(resourceId, ResourcesSource.Default, dataValue)
        {
        }

        /// <summary>
        /// Initializes a value whose label is read from the given resources.
        /// </summary>
        public EnumValueDescriptionAttribute(string resourceId, ResourcesSource resourcesSource)
            : this(resourceId, resourcesSource, (string)null)
        {
        }

        /// <summary>
        /// Initializes a value whose label is read from the given resources, with the number stored in data.
        /// </summary>
        public EnumValueDescriptionAttribute(string resourceId, ResourcesSource resourcesSource, int dataValue)
            : this(resourceId, resourcesSource, dataValue.ToString(CultureInfo.InvariantCulture))
        {
            NumericValue = dataValue;
        }

        /// <summary>
        /// Initializes a value whose label is read from the given resources, with the string stored in data.
        /// </summary>
        public EnumValueDescriptionAttribute(string resourceId, ResourcesSource resourcesSource, string dataValue)
        {
            ResourceId = resourceId;
            ResourcesSource = resourcesSource;
            DataValue = dataValue;
            VisibleInLookup = true;
        }

        /// <summary>
        /// Gets the resource id of the value's label (relative to the enum's resource context).
        /// </summary>
        public string ResourceId { get; private set; }

        /// <summary>
        /// Gets the resources the label is read from.
        /// </summary>
        public ResourcesSource ResourcesSource { get; private set; }

        /// <summary>
        /// Gets the value stored in data, or null when none was given.
        /// </summary>
        public string DataValue { get; private set; }

        /// <summary>
        /// Gets the numeric value stored in data, when one was given as a number.
        /// </summary>
        public int? NumericValue { get; private set; }

        /// <summary>
        /// Gets or sets whether the value is offered in lookups (true by default).
        /// </summary>
        public bool VisibleInLookup { get; set; }
    }
}
