/*
 * Base for lookup modules whose entries are plain values rather than business entities. Each value
 * is wrapped in a ValueEntity, and the sealed overrides of UICustomLookupModule translate between
 * entities and values. Loading calls LoadValues, display calls ValueToText or ValueToLongText, and
 * creating or saving an unknown entry calls UnknownValueToNewValue and SaveNewValue. Subclasses
 * implement only the value-level members. The second class fixes the parameter view type to
 * EntityViewBase of TParams.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Module UI de lookup dont les entités encapsulent de simples valeurs.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes")]
    public abstract class UIValueLookupModule<TSelf, TValue, TParams, TParamsView> : UICustomLookupModule<TSelf, ValueEntity<TValue>, EntityViewBase<ValueEntity<TValue>>, TValue, TParams, TParamsView>
        where TSelf : UIValueLookupModule<TSelf, TValue, TParams, TParamsView>, new()
        where TParams : class, new()
        where TParamsView : EntityViewBase<TParams>
    {
        #region ======================================== Valeurs ==========================================

        /// <summary>
        /// Charge les valeurs que le module doit sélectionner.
        /// </summary>
        protected abstract IEnumerable<TValue> LoadValues();

        /// <summary>
        /// Extrait les valeurs d'une liste d'entités.
        /// </summary>
        protected static IEnumerable<TValue> GetValuesOf<TEntity>(IEnumerable<TEntity> list, Func<TEntity, TValue> getValueFunc)
        {
            // Copies eagerly into a new list, so the result does not change if the source sequence
            // changes afterwards.
            List<TValue> result = new List<TValue>();
            foreach (TEntity entity in list)
            {
                result.Add(getValueFunc(entity));
            }

            return result;
        }

        /// <summary>
        /// Valeur transformée en une nouvelle valeur à partir d'un texte inconnu.
        /// </summary>
        protected virtual TValue UnknownValueToNewValue(string text)
        {
            // By default, text that matches no value becomes default(TValue). Subclasses override
            // this to parse the text.
            return default(TValue);
        }

        /// <summary>
        /// Enregistre une nouvelle valeur.
        /// </summary>
        protected virtual void SaveNewValue(TValue newValue)
        {
        }

        /// <summary>
        /// Converti la valeur en texte court.
        /// </summary>
        protected virtual string ValueToText(TValue value)
        {
            // For a value-type TValue this test is always false, and the value's own ToString is
            // used.
            if (value == null)
            {
                return string.Empty;
            }

            return value.ToString();
        }

        /// <summary>
        /// Converti la valeur en texte long.
        /// </summary>
        protected virtual string ValueToLongText(TValue value)
        {
            return ValueToText(value);
        }

        #endregion

        #region ======================================== UICustomLookupModule ==========================================

        protected sealed override ValueEntity<TValue> KeyToEntity(TValue key)
        {
            // Searches existing adapters for an entity that already holds an equal value, so the
            // same key maps to the same entity instance. Entities with a null value never match.
            IEnumerable<IEditableAdapterBase> adapters = AdapterFactory.GetAdapters(new Func<IEditableAdapterBase, bool>((IEditableAdapterBase adapter) =>
            {
                ValueEntity<TValue> entity = adapter.Entity as ValueEntity<TValue>;
                return entity != null && entity.Value != null && entity.Value.Equals(key);
            }));

            if (adapters.Any())
            {
                return adapters.First().Entity as ValueEntity<TValue>;
            }

            // When nothing matches, a fresh entity is built around the key.
            return new ValueEntity<TValue>() { Value = key };
        }

        protected sealed override object DefaultKey
        {
            get
            {
                // These lookups have no default key.
                return null;
            }
        }

        protected sealed override string ViewToText(EntityViewBase<ValueEntity<TValue>> view)
        {
            return ValueToText(view.Entity.Value);
        }

        protected sealed override IEnumerable<ValueEntity<TValue>> LoadEntities()
        {
            IEnumerable<TValue> values = LoadValues();
            List<ValueEntity<TValue>> result = new List<ValueEntity<TValue>>();
            // A null sequence from LoadValues yields an empty list rather than an error. Each
            // value gets its own new entity, so duplicate values remain separate entries.
            if (values != null)
            {
                foreach (TValue value in values)
                {
                    result.Add(new ValueEntity<TValue>(value));
                }
            }

            return result;
        }

        protected sealed override ValueEntity<TValue> UnknownValueToNewEntity(string text)
        {
            TValue value = UnknownValueToNewValue(text);
            // The text is turned into a value by the subclass first and only then wrapped in an
            // entity.
            return new ValueEntity<TValue>(value);
        }

        protected sealed override void SaveNewEntity(ValueEntity<TValue> newEntity)
        {
            SaveNewValue(newEntity.Value);
        }

        protected sealed override string ViewToLongText(EntityViewBase<ValueEntity<TValue>> view)
        {
            return ValueToLongText(view.Entity.Value);
        }

        #endregion

        /// <summary>
        /// Initialise une nouvelle instance.
        /// </summary>
        protected UIValueLookupModule()
        {
        }
    }

    /// <summary>
    /// Module UI de lookup de valeurs avec une vue de paramètres par défaut.
    /// </summary>
    public abstract class UIValueLookupModule<TSelf, TValue, TParams> : UIValueLookupModule<TSelf, TValue, TParams, EntityViewBase<TParams>>
        where TSelf : UIValueLookupModule<TSelf, TValue, TParams>, new()
        where TParams : class, new()
    {
        /// <summary>
        /// Initialise une nouvelle instance.
        /// </summary>
        protected UIValueLookupModule()
        {
        }
    }
}
