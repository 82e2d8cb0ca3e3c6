using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Windows.Data.MetaData;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.ComponentModel;
using System.Reflection;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Description résumée de DynamicView 
    /// </summary>
    [TypeDescriptionProvider(typeof(DynamicViewTypeDescriptionProvider))]
    public class DynamicView : EntityViewBase<DynamicEntity>, IDynamicViewInternal
    {
        #region Properties

        /// <summary>
        /// Null when the current metadata is not dynamic metadata; TypeDescription and BusinessName
        /// treat that case as absent.
        /// </summary>
        internal DynamicViewMetaData DynamicMetaData
        {
            get { return MetaData as DynamicViewMetaData; }
        }

        internal DynamicViewTypeDescription TypeDescription
        {
            get
            {
                if (DynamicMetaData != null) return DynamicMetaData.TypeDescription;
                else return null;
            }
        }

        DynamicViewTypeDescription IDynamicViewInternal.TypeDescription
        {
            get { return TypeDescription; }
        }

        #endregion

        #region IEditableAdapterBaseInternal implementation

        internal sealed override ProgressiveMemento CreateProgressiveMementoInternal(ProgressiveMemento childMemento)
        {
            return new DynamicEntityProgressiveMemento(Entity, this, childMemento);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// After the base sets the current entity, a new empty child entity without a business name
        /// is first initialised from the parent's type description under this view's owner
        /// property; only then is metadata fetched for it.
        /// </summary>
        internal override void SetCurrent(object newCurrent)
        {
            base.SetCurrent(newCurrent);

            DynamicEntity entity = newCurrent as DynamicEntity;
            if (entity != null)
            {
                // The parent view is cast to IDynamicViewInternal, so a dynamic view nested under
                // a non-dynamic parent throws here.
                if (ParentView != null && entity.BusinessName == null && entity.Values.Count == 0)
                    ((IDynamicViewInternal)ParentView).TypeDescription.InitializeChildEntity(this.OwnerPropertyName, entity);
                // The previous metadata is passed in, so the repository can reuse or derive from
                // it when the entity changes.
                MetaData = DynamicViewMetaDataRepository.GetFor(entity, this.MetaData);
            }
        }

        /// <summary>
        /// Plain reflection access with no index arguments; indexed properties are not supported by
        /// this path.
        /// </summary>
        internal override object GetEntityValue(object entity, PropertyInfo propertyInfo)
        {
            return propertyInfo.GetValue(entity, null);
        }

        internal override void SetEntityValue(object entity, PropertyInfo propertyInfo, object value)
        {
            propertyInfo.SetValue(entity, value, null);
        }

        #endregion

        #region IMetaDataHost Membres
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override bool TryIsBuildViewInCache(PropertyInfo propertyInfo, out bool isBuildView)
        {
            // Both cache overrides delegate to the dynamic metadata and throw if the metadata is
            // not dynamic.
            return DynamicMetaData.TryIsBuildViewInCache(propertyInfo, out isBuildView);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected sealed override void ExtendedIsBuildViewInCache(PropertyInfo propertyInfo, bool isBuildView)
        {
            DynamicMetaData.ExtendedIsBuildViewInCache(propertyInfo, isBuildView);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Retourne une chaîne d'identification exportable.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString() + " : Owner : " + this.OwnerPropertyName;
        }

        /// <summary>
        /// Gets the value of the given property.
        /// </summary>
        /// <typeparam name="TType">Type of the property.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>Value of the property.</returns>
        public TType GetValue<TType>(string propertyName)
        {
            InputPropertyDescriptor pd;
            // An unknown property, or a value of another type, gives default(TType) instead of an
            // error; a stored null also gives the default.
            if (!InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyName, out pd))
                return default(TType);
            object value = ((IDynamicPropertyDescriptor)pd).GetValue(this);
            if (value is TType) return (TType)value;
            else return default(TType);
        }

        /// <summary>
        /// Sets the value of the given property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">Value of the property.</param>
        public void SetValue(string propertyName, object value)
        {
            InputPropertyDescriptor pd;
            // Unlike GetValue, an unknown property name throws here rather than being ignored.
            if (!InputPropertyDescriptor.TryGetPropertyDescriptor(this, propertyName, out pd))
                throw new NotSupportedException();
            ((IDynamicPropertyDescriptor)pd).SetValue(this, value);
        }

        /// <summary>
        /// Crée une instance d'entité de la classe métier de l'entité enfant à créé.
        /// </summary>
        /// <returns>Entité enfant, définit dans les informations métier de l'entité courant.</returns>
        /// <param name="childPropertyName">Property name associated to the child entity.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public DynamicEntity CreateChildEntity(string childPropertyName)
        {
            // Throws when there is no dynamic metadata, because TypeDescription is then null.
            return TypeDescription.CreateChildEntity(childPropertyName);
        }

        /// <summary>
        /// Retourne la propriété de valeur dont le nom correspond à celui passé en paramètre.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété.</param>
        /// <returns>Retourne la propriété de valeur dont le nom correspond à celui passé en paramètre.</returns>
        public DynamicEntityValueProperty GetDynamicEntityValueProperty(string propertyName)
        {
            return DynamicMetaData.GetDynamicEntityValueProperty(propertyName);
        }

        /// <summary>
        /// Retourne la propriété de type <see cref="IView"/> dont le nom correspond à celui passé en paramètre.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété.</param>
        /// <returns>Retourne la propriété de type <see cref="IView"/> dont le nom correspond à celui passé en paramètre.</returns>
        public DynamicEntityReferenceProperty GetDynamicEntityReferenceProperty(string propertyName)
        {
            return DynamicMetaData.GetDynamicEntityReferenceProperty(propertyName);
        }

        /// <summary>
        /// Retourne la propriété de type <see cref="IView"/> dont le nom correspond à celui passé en paramètre.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété.</param>
        /// <returns>Retourne la propriété de type <see cref="IView"/> dont le nom correspond à celui passé en paramètre.</returns>
        public DynamicEntityListProperty GetDynamicEntityListProperty(string propertyName)
        {
            return DynamicMetaData.GetDynamicEntityListProperty(propertyName);
        }

        /// <summary>
        /// Retourne la propriété de type <see cref="IView"/> dont le nom correspond à celui passé en paramètre.
        /// </summary>
        /// <param name="propertyName">Nom de la propriété.</param>
        /// <returns>Retourne la propriété de type <see cref="IView"/> dont le nom correspond à celui passé en paramètre.</returns>
        public DynamicEntityListPrimitiveProperty<TPrimitive> GetDynamicEntityListPrimitiveProperty<TPrimitive>(string propertyName)
        {
            return DynamicMetaData.GetDynamicEntityListPrimitiveProperty<TPrimitive>(propertyName);
        }

        #endregion

        #region Public fields

        /// <summary>
        /// Propriété représentant les instances des entités des champs dynamiques.
        /// </summary>
        public static readonly DynamicEntityInstanceProperty InstancesProperty = new DynamicEntityInstanceProperty();

        /// <summary>
        /// Propriété représentant les valeurs des entités des champs dynamiques.
        /// </summary>
        public static readonly DynamicEntityInstanceValuesProperty ValuesProperty = new DynamicEntityInstanceValuesProperty();

        /// <summary>
        /// Propriété représentant les valeurs calculées des champs dynamiques.
        /// </summary>
        public static readonly DynamicViewInstanceCalculatedValuesProperty CalculatedValuesProperty = new DynamicViewInstanceCalculatedValuesProperty();

        /// <summary>
        /// Propriété représentant les références des entités des champs dynamiques.
        /// </summary>
        public static readonly DynamicEntityInstanceReferencesProperty ReferencesProperty = new DynamicEntityInstanceReferencesProperty();

        /// <summary>
        /// Propriété représentant les listes des entités des champs dynamiques.
        /// </summary>
        public static readonly DynamicEntityInstanceListsProperty ListsProperty = new DynamicEntityInstanceListsProperty();

        /// <summary>
        /// Propriété représentant les listes de valeurs primitives des champs dynamiques.
        /// </summary>
        public static readonly DynamicEntityInstanceListsPrimitiveProperty ListsPrimitiveProperty = new DynamicEntityInstanceListsPrimitiveProperty();

        #endregion

        /// <summary>
        /// The name is read from the type description on each access, and change notification is
        /// switched off for it by the attribute.
        /// </summary>
        [Lanlavik.Data.MetaData.NotifyPropertyChangedOptions(false)]
        public string BusinessName
        {
            get
            {
                // Empty string, not null, when there is no type description.
                if (TypeDescription == null) return String.Empty;
                else return TypeDescription.BusinessName;
            }
        }
    }
}
