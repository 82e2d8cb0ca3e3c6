using System.Collections.Generic;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Règles communes des préférences.
    /// </summary>
    public static class PreferenceRule
    {
        /// <summary>
        /// Vérifie que chaque préférence que les définitions disent obligatoire a une valeur dans l'entité
        /// (la propriété que son attribut <see cref="PreferenceAttribute"/> lie à la préférence) ; l'erreur est posée sur cette propriété.
        /// </summary>
        public static BusinessResult ValidateEntityMandatory<T>(IEnumerable<PreferenceDefinition> definitions, T entity)
        {
            BusinessResult result = new BusinessResult();
            foreach (PreferenceDefinition definition in definitions)
            {
                PropertyInfo property = definition.Mandatory ? PreferenceAttribute.GetPropertyInfo(definition.PreferenceId, typeof(T)) : null;
                if (property == null)
                {
                    continue;
                }
                object value = property.GetValue(entity, null);
                if (value == null || (value is string && ((string)value).Length == 0))
                {
                    result.AddError(BusinessErrorKindsCore.PreferenceDefinitionsMandatoryError, "Core.Common.Errors.MandatoryField").PropertyName = property.Name;
                }
            }
            return result;
        }
    }
}
