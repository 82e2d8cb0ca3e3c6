/*
 * Sets up the static property descriptors of an entity view from preference definitions loaded
 * through the provider, using reflection. Each public property of the entity that carries a
 * preference attribute has its definition loaded and merged into the result. The view's static
 * field for that property then gets its number flags, bounds, format texts and nullability. The
 * loop stops at the first failed load or missing definition, and the merged result is returned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Windows.Data;


namespace Lanlavik.Porc.Core.Common
{
  /// <summary>
  /// Classe permettant de gérer les "Préférences paramétrables"
  /// </summary>
  internal static class POPreferenceHelper
  {
    #region Methods
    /// <summary>
    /// Initialise les propriétés d'un EntityView grace à leurs attribut PreferenceAttribute et à la base.
    /// </summary>
    /// <typeparam name="TEntity">
    /// Type de l'entité à l'initialisation.
    /// </typeparam>
    /// <typeparam name="TEntityView">
    /// Type du viewcontroller à l'initialisation.
    /// </typeparam>
    /// <param name="provider">
    /// The provider.
    /// </param>
    /// <returns>
    /// Resultat de l'opération.
    /// </returns>
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Besoin des types pour la reflexion")]
    public static BusinessResult InitializeEntityViewProperties<TEntity, TEntityView>(IObjectProvider provider)
        where TEntity : class
        where TEntityView : EntityViewBase<TEntity>, new()
    {
      BusinessResult result = new BusinessResult();
      // The view field is found by appending this suffix to the entity property name, so the
      // property Name maps to the field NameProperty.
      string propertyName = "Property";

      foreach (PropertyInfo propertyInfo in typeof(TEntity).GetProperties())
        {
          // The preference stays NotDefined when the property has no attribute, and the property
          // is then skipped.
          Preference preference = Preference.NotDefined;
          PreferenceAttribute attribut = PreferenceAttribute.GetPreferenceAttribute(propertyInfo);
          if (attribut != null)
          {
            preference = attribut.Preference;
          }

          if (preference != Preference.NotDefined) // Si on a trouvé une attribut
          {
            BusinessResult<PreferenceDefinition> preferenceBr = provider.InstanceFor(PreferenceDataProvider.Description).LoadPreferenceDefinition(preference);
            result.Merge(preferenceBr);
            // Breaking ends the whole loop, so properties handled earlier keep their settings. A
            // successful load with a null definition still returns a successful result.
            if (!result.IsSuccess || preferenceBr.Value == null)
            {
              break;
            }
            
            FieldInfo proprityInfoV = typeof(TEntityView).GetField(propertyInfo.Name + propertyName);
            // The descriptors are static fields, so they are read with a null target.
            object property = proprityInfoV.GetValue(null);
            if (propertyInfo.PropertyType == typeof(int) || propertyInfo.PropertyType == typeof(int?))
            {
              proprityInfoV.FieldType.GetProperty("FixedInteger").SetValue(property, true, null);
              if (preferenceBr.Value.MaxValue.HasValue)
              {
                // For integer properties the bound is cast to int before it is set. The decimal
                // branch below passes it unchanged.
                proprityInfoV.FieldType.GetProperty("MaxValue").SetValue(property, (int)preferenceBr.Value.MaxValue.Value, null);
              }

              if (preferenceBr.Value.MinValue.HasValue)
              {
                proprityInfoV.FieldType.GetProperty("MinValue").SetValue(property, (int)preferenceBr.Value.MinValue.Value, null);
              }
            }

            if (propertyInfo.PropertyType == typeof(decimal) || propertyInfo.PropertyType == typeof(decimal?))
            {
              proprityInfoV.FieldType.GetProperty("FixedDecimal").SetValue(property, true, null);
              proprityInfoV.FieldType.GetProperty("FixedInteger").SetValue(property, true, null);
              if (preferenceBr.Value.MaxValue.HasValue)
              {
                proprityInfoV.FieldType.GetProperty("MaxValue").SetValue(property, preferenceBr.Value.MaxValue.Value, null);
              }

              if (preferenceBr.Value.MinValue.HasValue)
              {
                proprityInfoV.FieldType.GetProperty("MinValue").SetValue(property, preferenceBr.Value.MinValue.Value, null);
              }
            }

            proprityInfoV.FieldType.GetProperty("FormatText").SetValue(property, preferenceBr.Value.FormatText, null);
            // Display and input formats both take the same FormatText.
            proprityInfoV.FieldType.GetProperty("InputFormatText").SetValue(property, preferenceBr.Value.FormatText, null);
            // The property accepts null exactly when the preference is not mandatory.
            proprityInfoV.FieldType.GetProperty("IsNullable").SetValue(property, !preferenceBr.Value.Mandatory, null);
          }
        }

      // Holds the merged outcome of every definition load attempted before the loop ended.
      return result;
    }
    #endregion
  }
}
