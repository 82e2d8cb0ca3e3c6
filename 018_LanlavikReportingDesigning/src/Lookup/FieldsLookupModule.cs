using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Reporting.Designing.Behaviors;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;

namespace Lanlavik.Reporting.Designing.Lookup
{
    /// <summary>
    /// Module de gestion du lookup de champ pour le REB
    /// </summary>
    public class FieldsLookupModule : UICustomLookupModule<FieldsLookupModule, FieldInfo, FieldKey, FieldsLookupParams>
    {
        #region Private Property

        /// <summary>
        /// Chargement du fournisseurs de données
        /// </summary>
        private IFieldsLookupDataProvider fieldsLookupProvider
        {
            // Resolves the configured provider on every access rather than holding a reference.
            get
            {
                //Chargement du fournisseur de données souhaité par l'utilisateur
                IFieldsLookupDataProvider dataProvider = InstanceFor(AdvancedDesignerDescriptionRequest.FieldsLookupProviderDescription);

                return dataProvider;
            }
        }
        #endregion

        #region Override

        /// <summary>
        /// Convertir une clé de champ en objet
        /// </summary>
        protected override FieldInfo KeyToEntity(FieldKey key)
        {
            FieldInfo fieldInfo = null;
            // NeedFieldInfo returns null for an unknown key, so businessResult can be null here.
            var businessResult = fieldsLookupProvider.NeedFieldInfo(key);
            if (businessResult == null)
            {
                return fieldInfo;
            }
            if (businessResult.IsSuccess)
            {
                fieldInfo = businessResult.Value;
            }
            // Called after the value is read, so the check never prevents the value being
            // returned.
            CheckBusinessResult(businessResult);

            return fieldInfo;
        }

        /// <summary>
        /// Charger la liste des élément
        /// </summary>
        /// <returns>Liste des élément</returns>
        protected override IEnumerable<FieldInfo> LoadEntities()
        {
            IEnumerable<FieldInfo> fieldsInfos = new List<FieldInfo>();
            // Params.Entity must be set; it supplies both the iteration filter and the field-kind
            // filter.
            var businessResult = fieldsLookupProvider.NeedListFieldInfo(Params.Entity.IterationFilter, Params.Entity.FieldKindsFilter);
            if (businessResult.IsSuccess)
            {
                fieldsInfos = businessResult.Value;
            }
            CheckBusinessResult(businessResult);

            // A failed result still returns an empty list unless CheckBusinessResult throws.
            return fieldsInfos;
        }

        /// <summary>
        /// Convertir un objet en clé
        /// </summary>
        protected override FieldKey EntityToKey(FieldInfo entity)
        {
            // Keys must be named, which mirrors the check in NeedFieldInfo.
            if (entity == null || string.IsNullOrEmpty(entity.Name))
            {
                throw new DesignerException("The key about field cann't be created without name of this.");
            }

            // The key takes its iteration from the current lookup filter, not from the entity;
            // with no filter it is empty, meaning a unique field.
            return new FieldKey() { IterationName = Params.Entity.IterationFilter != null ? Params.Entity.IterationFilter.Name : string.Empty, Name = entity.Name };
        }
        #endregion
    }
}
