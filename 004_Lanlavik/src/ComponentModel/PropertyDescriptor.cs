namespace Lanlavik.ComponentModel
{
    using System;
    using System.ComponentModel;

    #region Class FormatEventArgs 

    /// <summary>
    /// Définit les arguments pour la fonction de formatage.
    /// </summary>
    public class FormatEventArgs : EventArgs
    {
        #region Root Values

        /// <summary>
        /// Valeur a formater.
        /// </summary>
        internal object _value;

        /// <summary>
        /// Valeur formatée.
        /// </summary>
        private string _asText; 

        #endregion

        #region Constructors

        /// <summary> 
        /// Initialise une nouvelle instance de la classe <see cref="FormatEventArgs"/>
        /// </summary>
        public FormatEventArgs()
        {
        } 

        #endregion

        #region Properties

        /// <summary>
        /// Obtient la valeur non formatée.
        /// </summary>
        public object Value
        {
            get 
            { 
                return _value; 
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur formatée.
        /// </summary>
        public string AsText
        {
            get 
            { 
                return _asText; 
            }
            
            set 
            { 
                _asText = value; 
            }
        } 

        #endregion
    }

    #endregion

    #region Class PropertyDescriptorFormater

    /// <summary>
    /// Définit un descripteur de propriété spécifiant une fonction de formatage.
    /// </summary>
    public class PropertyDescriptorFormater : PropertyDescriptor
    {
        #region Private Fields
        
        /// <summary>
        /// Description de la propriété associée.
        /// </summary>
        private PropertyDescriptor _associatedProperty;

        /// <summary>
        /// Fonction de formatage.
        /// </summary>
        private readonly EventHandler<FormatEventArgs> _formaterEvent;

        /// <summary>
        /// Arguments pour la fonction de formatage.
        /// </summary>
        private FormatEventArgs _formaterArgs;

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PropertyDescriptorFormater"/>.
        /// </summary>
        /// <param name="associatedProperty">Description de la propriété associée.</param>
        /// <param name="name">Nom de la propriétée formatée.</param>
        /// <param name="formaterEvent">Evènement de formatage.</param>
        public PropertyDescriptorFormater(PropertyDescriptor associatedProperty, string name, EventHandler<FormatEventArgs> formaterEvent)
            : base(name, null)
        {
            this._associatedProperty = associatedProperty;
            // The handler must not be null. OnFormat calls it without checking and would throw a
            // NullReferenceException.
            this._formaterEvent += formaterEvent;
            // One FormatEventArgs instance is reused for every call, so GetValue is not reentrant
            // or thread-safe. AsText also keeps the previous result if a handler does not set it.
            this._formaterArgs = new FormatEventArgs();
        }
        #endregion

        #region Method Privates

        /// <summary>
        /// Appel l'évènement de formatage.
        /// </summary>
        /// <param name="value"></param>
        /// <returns>Renvoi la valeur de formatage.</returns>
        private string OnFormat(Object value)
        {
            // The value is set through the internal field because Value is read-only for handlers.
            this._formaterArgs._value = value;
            this._formaterEvent(this, this._formaterArgs);
            return this._formaterArgs.AsText;
        } 

        #endregion

        #region Override ProperyDescriptor

        /// <summary>
        /// Obtient une valeur indiquant si les propriétés sont en lecture seules.
        /// </summary>
        public override bool IsReadOnly
        {
            // The descriptor always reports read-only because its value is display text. SetValue
            // throws for the same reason.
            get { return true; }
        }

        /// <summary>
        /// Indique si la valeur peut être retouvée sur défaut.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool CanResetValue(object component)
        {
            return this._associatedProperty.CanResetValue(component);
        }

        /// <summary>
        /// Obtient le type du composant associé.
        /// </summary>
        public override Type ComponentType
        {
            get { return this._associatedProperty.ComponentType; }
        }

        /// <summary>
        /// Renvoi la valeur associé  à la propriétés.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // The value is read from the associated property and then formatted, so formatting
            // always works on the current value.
            return this.OnFormat(this._associatedProperty.GetValue(component));
        }

        /// <summary>
        /// Définit la valeur relative à la propriété.
        /// </summary>
        /// <param name="component"></param>
        /// <param name="value"></param>
        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException("PropertyDescriptorFormater.SetValue");
        }

        /// <summary>
        /// Retourne la valeur sur défaut.
        /// </summary>
        /// <param name="component"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters")]
        public override void ResetValue(object component)
        {
            this._associatedProperty.ResetValue(component);
        }

        /// <summary>
        /// Obtient le type de la propriété associée.
        /// </summary>
        public override Type PropertyType
        {
            // The exposed type is always string, whatever the type of the associated property,
            // because GetValue returns the formatted text.
            get { return typeof(string); }
        }

        /// <summary>
        /// Indique si la valeur doit être sérialisée.
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public override bool ShouldSerializeValue(object component)
        {
            return this._associatedProperty.ShouldSerializeValue(component);
        }
        #endregion
    }

    #endregion
}
