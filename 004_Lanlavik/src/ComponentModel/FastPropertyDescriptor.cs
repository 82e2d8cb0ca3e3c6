using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Lanlavik.Reflection;

namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Représente la description d'une propritété implémentant des méthodes d'accès facilitant les accès
    /// aux valeurs des propriétées.
    /// </summary>
    [DebuggerDisplay("FastPropertyDescriptor : {PropertyInfo.Name}")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public class FastPropertyDescriptor : PropertyDescriptor, IMemberDescriptor
    {
        #region private fields

        /// <summary>
        /// Le type de la valeur.
        /// </summary>
        private readonly Type _propertyType;

        /// <summary>
        /// Méthodes d'accèes d'accèes
        /// </summary>
        private readonly IFastPropertyAccessor _accessor;

        /// <summary>
        /// Le type d'attribut.
        /// </summary>
        private readonly MemberType _memberType;

        /// <summary>
        /// Les informations de la propriété.
        /// </summary>
        private readonly PropertyInfo _propertyInfo;

        /// <summary>
        /// Indicateur permettant de savoir si la propriété est clonnable ou restaurable. 
        /// </summary>
        private bool _isCloneableOrRestaurable;
        #endregion

        #region constructor

        /// <summary>
        ///  Initialise une nouvelle instance de la classe <see cref="FastPropertyDescriptor"/>.
        /// </summary>
        /// <param name="accessor">Fournit les callbacks par réflexion rapide et informations sur la propriété .</param>
        /// <param name="mType">Le type.</param>
        /// <param name="isCloneableOrRestaurable">Indique si l'objet peut être cloner ou restaurer </param>
        public FastPropertyDescriptor(IFastPropertyAccessor accessor, MemberType mType, bool isCloneableOrRestaurable)
            : base(accessor.PropertyInfo.Name, null)
        {
            // The accessor must not be null. The base constructor already read its property info
            // to get the name.
            this._propertyType = accessor.PropertyInfo.PropertyType;
            this._accessor = accessor;
            this._memberType = mType;
            this._propertyInfo = accessor.PropertyInfo;
            this._isCloneableOrRestaurable = isCloneableOrRestaurable;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FastPropertyDescriptor"/>.
        /// </summary>
        /// <param name="propertyInfo">Les informations sur la propriété.</param>
        /// <param name="mType">Le type de la valeur.</param>
        /// <param name="getValueCallback">Fonction de callback renvoyant la valeur de la propriété.</param>
        /// <param name="setValueCallback">Fonction de callback initialisant la valeur de la propriété.</param>
        /// <param name="isCloneableOrRestaurable">Indique si l'objet peut être cloner ou restaurer </param>
        public FastPropertyDescriptor(PropertyInfo propertyInfo, MemberType mType, Func<object, object> getValueCallback, Action<object, object> setValueCallback, bool isCloneableOrRestaurable)
            : base(propertyInfo.Name, null)
        {
            // The accessor is built from the callbacks. The property info and callbacks must
            // describe the same property.
            this._accessor = PropertyAccessorHelper.GetFastAccessor(propertyInfo, getValueCallback, setValueCallback);
            this._propertyType = propertyInfo.PropertyType;
            this._memberType = mType;
            this._propertyInfo = propertyInfo;
            this._isCloneableOrRestaurable = isCloneableOrRestaurable;
        }
        #endregion

        #region public members
        
        /// <summary>
        /// Obtient les valeurs fonctions d'accès.
        /// </summary>
        public IFastPropertyAccessor Accessor
        {
            get { return this._accessor; }
        }

        /// <summary>
        /// Obtient le type de la propriété.
        /// </summary>
        public override Type PropertyType
        {
            get { return this._propertyType; }
        }

        /// <summary>
        /// Obtient le type de la propriété.
        /// </summary>
        public MemberType MemberType
        {
            get { return this._memberType; }
        }

        /// <summary>
        /// Obtient les informations de la propriété.
        /// </summary>
        public PropertyInfo PropertyInfo
        {
            get { return this._propertyInfo; }
        }

        /// <summary>
        /// Obtient un indicateur permettant de savoir si la propriété est clonnable ou restaurable. 
        /// </summary>
        public bool IsCloneableOrRestaurable
        {
            get { return this._isCloneableOrRestaurable; }
            internal set { this._isCloneableOrRestaurable = value; }
        }

        /// <summary>
        /// Le type du composant auquel appartient la propriété.
        /// </summary>
        public override Type ComponentType
        {
            // This reports the declaring type, which may be a base type of the inspected
            // component.
            get { return this._propertyInfo.DeclaringType; }
        }

        /// <summary>
        /// Le nom du type de la propriété.
        /// </summary>
        public string TypeFullName
        {
            get { return this._propertyInfo.PropertyType.FullName; }
        }

        /// <summary>
        /// Détermine si la propriété peut avoir une valeur par défaut.
        /// </summary>
        /// <param name="component">L'instance contenant la propritété à interroger pour connaître son état.</param>
        /// <returns>Retourne toujours false</returns>
        public override bool CanResetValue(object component)
        {
            // Reset is never offered, and ResetValue does nothing to match.
            return false;
        }

        /// <summary>
        /// Obtient la valeur actuelle de la propriété contenue dans un composant.
        /// </summary>
        /// <param name="component">L'instance contenant la propritété à interroger pour connaître son état.</param>
        /// <returns>Une valeur.</returns>
        public override object GetValue(object component)
        {
            return this._accessor.GetValue(component);
        }

        /// <summary>
        /// Indique si la propriété est en lecture seule.
        /// </summary>
        public override bool IsReadOnly
        {
            // Read-only follows the property's own setter, whether or not the accessor can write.
            get { return !this._accessor.PropertyInfo.CanWrite; }
        }

        /// <summary>
        /// Rétablit la valeur par défaut de la propriété contenue dans un composant.
        /// </summary>
        /// <param name="component">L'instance contenant la propriété dont la valeur doit être réinitialisée.</param>
        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Définit  la valeur d'un composant pour une propriété.
        /// </summary>
        /// <param name="component">L'instance contenant la propriété à interroger pour connaître son état.</param>
        /// <param name="value">Nouvelle valeur.</param>
        public override void SetValue(object component, object value)
        {
            this._accessor.SetValue(component, value);
        }

        /// <summary>
        /// Si la valeur de la propriété doit être sérialisée.
        /// </summary>
        /// <param name="component">L'instance contenant la propriété à interroger pour connaître son état.</param>
        /// <returns>Retourne toujours false</returns>
        public override bool ShouldSerializeValue(object component)
        {
            // Always false, so designers and serializers relying on ShouldSerializeValue skip this
            // property. Saving uses its own path.
            return false;
        }

        /// <summary>
        /// Renvoi les attributs de la propriété .
        /// </summary>
        /// <param name="attributeType">Le type d'attribut à renvoyer.</param>
        /// <param name="inherit">True si l'on souhaite recherche les variants.</param>
        /// <returns>Les attributs de la propriété.</returns>
        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            // The attributes come straight from the property info, not from the descriptor's
            // attribute collection, which is empty because null was passed to the base
            // constructor.
            return this._propertyInfo.GetCustomAttributes(attributeType, inherit);
        }
        #endregion
    }
}
