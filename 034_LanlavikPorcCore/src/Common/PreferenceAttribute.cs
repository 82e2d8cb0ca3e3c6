using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Attribut de liaison entre PorcProducteurPreference et PorcBreedingPreference
    /// </summary>
    /// <remarks>Attribut utilisé par le composant de gestion des préférences.<br />
    /// Ne doit pas être utilisé par une autre personnalisation.</remarks>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public sealed class PreferenceAttribute : Attribute
    {
        /// <summary>
        /// Preference-to-property map per entity type. It is built on the first lookup for a type
        /// and kept for the process lifetime.
        /// </summary>
        private static Dictionary<Type, Dictionary<Preference, PropertyInfo>> _preferenceEntityTypes = new Dictionary<Type, Dictionary<Preference, PropertyInfo>>();

        /// <summary>
        /// Gets the preference.
        /// </summary>
        /// <value>The preference.</value>
        public Preference Preference { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether save to data base.
        /// </summary>
        /// <value><c>true</c> if save to data base; otherwise, <c>false</c>.</value>
        public bool SaveToDataBase { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PreferenceAttribute"/> class.
        /// </summary>
        /// <param name="preference">The preference.</param>
        public PreferenceAttribute(Preference preference)
            : this(preference, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PreferenceAttribute"/> class.
        /// </summary>
        /// <param name="preference">The preference.</param>
        /// <param name="saveToDataBase">if set to <c>true</c> [save to data base].</param>
        public PreferenceAttribute(Preference preference, bool saveToDataBase)
        {
            this.Preference = preference;
            // The one-argument constructor passes true.
            this.SaveToDataBase = saveToDataBase;
        }

        /// <summary>
        /// Gets the property info.
        /// </summary>
        /// <param name="preference">The preference.</param>
        /// <param name="entityType">Type of the entity.</param>
        /// <returns></returns>
        // Microsoft.Design : Le type de paramètre de ce service est un objet de type entité. L'entité qui contient ces
        // méthodes statiques est une entité de préférence. Il ne s'agit pas d'un objet générique.
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "L'entité de type object est une entité de préférence.")]
        public static PropertyInfo GetPropertyInfo(Preference preference, Type entityType)
        {
            // A null type returns null rather than throwing.
            if (entityType != null)
            lock (_preferenceEntityTypes)
            {
                if (!_preferenceEntityTypes.ContainsKey(entityType))
                {
                    Dictionary<Preference, PropertyInfo> preferenceEntityTypes = new Dictionary<Preference, PropertyInfo>();

                    // Only public properties are returned, static as well as instance, so
                    // non-public properties are never mapped.
                    PropertyInfo[] entityProperties = entityType.GetProperties();

                    foreach (PropertyInfo propertyInfo in entityProperties)
                    {
                        object[] attributes = propertyInfo.GetCustomAttributes(typeof(PreferenceAttribute), false);

                        if ((attributes != null) && (attributes.Length != 0))
                        {
                            // AllowMultiple = false, so a property carries at most one such
                            // attribute.
                            PreferenceAttribute attribute = attributes[0] as PreferenceAttribute;

                            // Two properties of one type with the same Preference make Add throw
                            // ArgumentException. The type is then not cached, so the scan repeats
                            // on the next call.
                            preferenceEntityTypes.Add(attribute.Preference, propertyInfo);
                        }
                    }

                    _preferenceEntityTypes.Add(entityType, preferenceEntityTypes);
                }

                // A preference with no marked property gives null.
                if (_preferenceEntityTypes.ContainsKey(entityType) && _preferenceEntityTypes[entityType].ContainsKey(preference))
                {
                    return _preferenceEntityTypes[entityType][preference];
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the preference attribute.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        public static PreferenceAttribute GetPreferenceAttribute(MemberInfo property)
        {
            // Stays null for a null member or one without the attribute.
            PreferenceAttribute preferenceAttribute = null;

            if (property != null)
            {
                object[] attributes = property.GetCustomAttributes(typeof(PreferenceAttribute), false);

                if ((attributes != null) && (attributes.Length != 0))
                {
                    preferenceAttribute = attributes[0] as PreferenceAttribute;
                }
            }

            return preferenceAttribute;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="preferenceEntity">The producer preferences.</param>
        /// <param name="preference">The preference.</param>
        public static object GetValue(object preferenceEntity, Preference preference)
        {
            // Unlike GetPropertyInfo, a null argument throws here.
            if (preferenceEntity == null)
            {
                throw new ArgumentNullException("preferenceEntity");
            }

            object value = null;

            // The runtime type is used, so subclass properties are found and each concrete type
            // gets its own cache entry.
            PropertyInfo propertyInfo = PreferenceAttribute.GetPropertyInfo(preference, preferenceEntity.GetType());

            if (propertyInfo != null)
            {
                value = propertyInfo.GetValue(preferenceEntity);
            }

            // Null both when no property maps the preference and when the mapped property holds
            // null. Callers cannot tell these apart.
            return value;
        }
    }
}
