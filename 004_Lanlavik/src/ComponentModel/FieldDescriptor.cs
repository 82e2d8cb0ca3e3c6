using System;
using System.Reflection;
namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Représente l'information d'un champ.
    /// </summary>
    internal class FieldDescriptor : IMemberDescriptor
    {
        #region private fields

        /// <summary>
        /// Le type du champ.
        /// </summary>
        private readonly MemberType _memberType;

        /// <summary>
        /// Le type auquel appartient le champ.
        /// </summary>
        private readonly Type _declaringType;

        /// <summary>
        /// Le nom du champ.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Le nom d'affichage du champ.
        /// </summary>
        private readonly string _displayName;

        /// <summary>
        /// Le nom du type du champ.
        /// </summary>
        private readonly string _typeFullName;

        /// <summary>
        /// Indicateur permettant de savoir si la propriété est clonnable ou restaurable. 
        /// </summary>
        private bool _isCloneableOrRestaurable;

        /// <summary>
        /// Les informations du champ.
        /// </summary>
        private FieldInfo _fieldInfo;
        #endregion

        #region constructor

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="FieldDescriptor"/>.
        /// </summary>
        /// <param name="fi">Les informations sur le champ.</param>
        /// <param name="mType">Le type.</param>
        /// <param name="isCloneableOrRestaurable">Indique si l'objet peut être cloner ou restaurer </param>
        public FieldDescriptor(FieldInfo fi, MemberType mType, bool isCloneableOrRestaurable)
        {
            // The field info must not be null; it is read below. The display name is always the
            // raw field name.
            this._fieldInfo = fi;
            this._memberType = mType;
            this._declaringType = fi.DeclaringType;
            this._name = fi.Name;
            this._displayName = fi.Name;
            this._typeFullName = fi.FieldType.FullName;
            this._isCloneableOrRestaurable = isCloneableOrRestaurable;
        }
        #endregion

        #region public members

        /// <summary>
        /// Le type du champ.
        /// </summary>
        public MemberType MemberType
        {
            get { return this._memberType; }
        }

        /// <summary>
        /// Le type auquel appartient le champ. 
        /// </summary>
        public Type ComponentType
        {
            get { return this._declaringType; }
        }

        /// <summary>
        /// Le nom du champ.
        /// </summary>
        public string Name
        {
            get { return this._name; }
        }

        /// <summary>
        /// Le nom d'affichage du champ.
        /// </summary>
        public string DisplayName
        {
            get { return this._displayName; }
        }

        /// <summary>
        /// Le nom du type du champ.
        /// </summary>
        public string TypeFullName
        {
            get { return this._typeFullName; }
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
        /// Renvoi les valeurs des attributs pour le champ.
        /// </summary>
        /// <param name="attributeType"> Le type d'attribut à renvoyer.</param>
        /// <param name="inherit">True si l'on souhaite recherche les attributs parents.</param>
        /// <returns>Les attributs du champ.</returns>
        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return this._fieldInfo.GetCustomAttributes(attributeType, inherit);
        }

        /// <summary>
        /// Obtient la valeur actuelle du champ contenu dans la source.
        /// </summary>
        /// <param name="source">L'instance contenant le champ à interroger.</param>
        /// <returns>Une valeur.</returns>
        public object GetValue(object source)
        {
            // Reads the field through reflection. An instance field needs a source of the
            // declaring type; a static field ignores the source.
            return this._fieldInfo.GetValue(source);
        }

        /// <summary>
        /// Définit la valeur d'un composant pour un champ.
        /// </summary>
        /// <param name="destination">L'instance contenant le champ à interroger.</param>
        /// <param name="value">Nouvelle valeur.</param>
        public void SetValue(object destination, object value)
        {
            // Writes through reflection, so readonly fields can be set too. The value must be
            // assignable to the field's type, or this throws.
            this._fieldInfo.SetValue(destination, value);
        }
        #endregion
    }
}
