namespace Lanlavik.Configuration
{
    using System.Configuration;

    /// <summary>
    /// Classe contenant les informations d'un paramètre.
    /// </summary>
    public class ParameterPropertyInfo
    {
        /// <summary>
        /// La propriété de ConfigurationManager
        /// </summary>
        private SettingsProperty _property;

        /// <summary>
        /// Le nom du paramètre
        /// </summary>
        private string _name;

        /// <summary>
        /// Valeur par défaut
        /// </summary>
        private object _defaultValue;

        /// <summary>
        /// Description spcéifiant l'utilité du paramètre.
        /// </summary>
        private string _userDescription;

        /// <summary>
        /// Indique si le paramètre est crypté.
        /// </summary>
        private bool _isCrypted;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPropertyInfo"/> class.
        /// </summary>
        /// <param name="property"></param>
        public ParameterPropertyInfo(SettingsProperty property)
        {
            this._property = property;
            // Everything is read once here; later changes to the attributes of the
            // SettingsProperty are not reflected.
            Initialize();
        }

        /// <summary>
        /// Le nom du paramètre
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets valeur par défaut du paramètre
        /// </summary>        
        public object DefaultValue
        {
            get { return _defaultValue; }
        }
        

        // Changement de sécurité des gets de UserDescription et IsCrypted.
        // Le ParameterToolProvider a besoin de y accéder pour initialiser le ParameterPropertyGridSetting.
        /// <summary>
        /// Gets description spcéifiant l'utilité du paramètre.
        /// </summary>        
        public string UserDescription
        {
            get { return _userDescription; }
        }

        /// <summary>
        /// Gets indique si le paramètre est crypté.
        /// </summary>
        public bool IsCrypted
        {
            get { return _isCrypted; }
        }

        /// <summary>
        /// The initialize.
        /// </summary>
        private void Initialize()
        {
            // An empty string, never null, when the property has no
            // SettingUserDescriptionAttribute.
            this._userDescription = string.Empty;
            SettingUserDescriptionAttribute userDescription = this._property.Attributes[typeof(SettingUserDescriptionAttribute)] as SettingUserDescriptionAttribute;
            if (userDescription != null)
            {
                this._userDescription = userDescription.Value;
            }

            this._isCrypted = false;
            // Only the presence of the attribute counts; it has no value to read.
            if (this._property.Attributes[typeof(CryptSettingValueAttribute)] is CryptSettingValueAttribute)
            {
                this._isCrypted = true;
            }

            this._name = this._property.Name;
            // The default is the raw value from the property, so it has the same serialized form
            // used elsewhere.
            this._defaultValue = this._property.DefaultValue;
        }
    }
}
