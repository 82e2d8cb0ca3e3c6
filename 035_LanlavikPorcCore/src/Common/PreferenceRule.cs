using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Rules of the preference entities: the values that the preference definitions make mandatory.
    /// </summary>
    public static class PreferenceRule
    {
        /// <summary>
        /// Each property of the entity tied to a preference (<see cref="PreferenceAttribute"/>) whose definition is
        /// mandatory must hold a value; an empty one gives an error on that property.
        /// </summary>
        /// <param name="preferenceDefinitions">Definitions of the preferences</param>
        /// <param name="entity">Preference entity checked</param>
        public static BusinessResult ValidateEntityMandatory<T>(IEnumerable<PreferenceDefinition> preferenceDefinitions, T entity) where T : class
        {
            var result = new BusinessResult();
            foreach (PropertyInfo property in entity.GetType().GetProperties())
            {
                PreferenceAttribute attribute = PreferenceAttribute.GetPreferenceAttribute(property);
                if (attribute == null)
                {
                    continue;
                }

                PreferenceDefinition definition = preferenceDefinitions.FirstOrDefault(item => item.PreferenceId == attribute.Preference);
                if (definition != null && definition.Mandatory && property.GetValue(entity, null) == null)
                {
                    result.AddError(BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "Core.Common.Errors.MandatoryField").PropertyName = property.Name;
                }
            }

            return result;
        }
    }
}
