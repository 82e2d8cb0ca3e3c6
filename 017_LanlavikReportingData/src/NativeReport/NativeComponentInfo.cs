using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// Classe d'informations des composants.
    /// </summary>
    internal class NativeComponentInfo
    {
        #region Variable(s) Privée(s)
        /// <summary>
        /// Liste des composants enfants.
        /// </summary>
        Collection<NativeComponentInfo> _childrenComponent;

        /// <summary>
        /// Dictionnaire des propriétés de valeur du composant.
        /// </summary>
        Dictionary<string, ComponentValue> _componentValueProperties;
        #endregion

        #region Propriété(s) Publiques
        /// <summary>
        /// Nom du composant.
        /// </summary>
        public string ComponentName { get; private set; }

        /// <summary>
        /// Type du composant.
        /// </summary>
        public ComponentIfmType ComponentType { get; private set; }

        /// <summary>
        /// Type en string du composant.
        /// </summary>
        public string ComponentTypeAsString { get; private set; }

        /// <summary>
        /// Composant parent.
        /// </summary>
        public NativeComponentInfo ComponentParent { get; private set; }

        /// <summary>
        /// Liste des composants enfants.
        /// </summary>
        internal Collection<NativeComponentInfo> ChildrenComponent
        {
            get { return this._childrenComponent; }
        }

        /// <summary>
        /// Retourne le composant enfant à la position passée en paramètre.
        /// </summary>
        /// <param name="index">Index d'un composant enfant.</param>
        public NativeComponentInfo this[int index]
        {
            get
            {
                // Index bounds are checked here so the caller gets a ReportingDataException
                // instead of ArgumentOutOfRangeException.
                if (this._childrenComponent == null || index < 0 || index >= this._childrenComponent.Count)
                {
                    throw new ReportingDataException("Index de composant hors limite.");
                }
                return this._childrenComponent[index];
            }
        }

        /// <summary>
        /// Change le nom du composant.
        /// </summary>
        /// <param name="newName">Nouveau nom du composant.</param>
        internal void ChangeComponantName(string newName)
        {
            // An empty name is rejected as well as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(newName))
            {
                throw new ArgumentNullException("newName", "Le nouveau nom du composant ne peut pas être vide.");
            }
            this.ComponentName = newName;
        }

        /// <summary>
        /// Ajoute un composant.
        /// </summary>
        /// <param name="newComponentInfo">Composant à ajouter.</param>
        internal void AddComponant(NativeComponentInfo newComponentInfo)
        {
            if (newComponentInfo == null)
            {
                throw new ArgumentNullException("newComponentInfo", "Le paramètre 'newComponentInfo' doit être fourni.");
            }
            // The child joins this component through its own ChangeParentComponent, which keeps
            // the child list and the child's ComponentParent in step; calling it for a component
            // that is already a child has no effect.
            newComponentInfo.ChangeParentComponent(this);
        }
        
        /// <summary>
        /// Dictionnaire des propriétés de valeur du composant.
        /// </summary>
        public IDictionary<string, ComponentValue> ComponentValueProperties
        {
            get { return this._componentValueProperties; }
        }

        /// <summary>
        /// Position de la limite gauche du composant relative au parent.
        /// </summary>
        public int RelativeLeftPosition { get; internal set; }

        /// <summary>
        /// Position de la limite haute du composant relative au parent.
        /// </summary>
        public int RelativeTopPosition { get; internal set; }

        /// <summary>
        /// Position globale de la limite gauche du composant
        /// </summary>
        public int GlobalLeftPosition { get; internal set; }

        /// <summary>
        /// Position globale de la limite haute du composant
        /// </summary>
        public int GlobalTopPosition { get; internal set; }

        /// <summary>
        /// Largeur du composant.
        /// </summary>
        public int Width { get; internal set; }

        /// <summary>
        /// Hauteur du composant.
        /// </summary>
        public int Height { get; internal set; }
        #endregion
        
        #region Constructeur(s) de la classe
        /// <summary>
        /// Instancie un nouvelle classe en fonction du composant passé en paramètre.
        /// </summary>
        /// <param name="nativeReportComponent">Composant pour qui les informations seront récupérées.</param>
        /// <param name="componentValueProperties">Dictionnaire des propriétés de valeurs pour ce composant.</param>
        public NativeComponentInfo(NativeReportComponent nativeReportComponent, IDictionary<string, ComponentValue> componentValueProperties)
        {
            if (nativeReportComponent == null)
            {
                throw new ArgumentNullException("nativeReportComponent", "Le paramètre 'nativeReportComponent' doit être fourni.");
            }
            this.ComponentName = nativeReportComponent.Name;
            this.ComponentType = nativeReportComponent.Type;
            this.ComponentTypeAsString = nativeReportComponent.TypeAsString;
            this.ComponentParent = null;
            this._childrenComponent = new Collection<NativeComponentInfo>();

            // The incoming dictionary is copied, so adding or removing keys in the caller's
            // dictionary later does not affect this component, though the ComponentValue objects
            // themselves are shared. A null dictionary throws ArgumentNullException.
            this._componentValueProperties = new Dictionary<string, ComponentValue>(componentValueProperties);

            // A missing Left, Top, Width or Height defaults to 0. A property that is present but
            // not numeric yields int.MinValue from GetNumericValue.
            if (this._componentValueProperties.ContainsKey("Left"))
            {
                this.RelativeLeftPosition = GetNumericValue(this._componentValueProperties["Left"]);
            }
            else
            {
                this.RelativeLeftPosition = 0;
            }
            if (this._componentValueProperties.ContainsKey("Top"))
            {
                this.RelativeTopPosition = GetNumericValue(this._componentValueProperties["Top"]);
            }
            else
            {
                this.RelativeTopPosition = 0;
            }
            // Until a parent is assigned, the global position equals the relative one;
            // ChangeParentComponent recalculates it.
            this.GlobalLeftPosition = this.RelativeLeftPosition;
            this.GlobalTopPosition = this.RelativeTopPosition;

            if (this._componentValueProperties.ContainsKey("Width"))
            {
                this.Width = GetNumericValue(this._componentValueProperties["Width"]);
            }
            else
            {
                this.Width = 0;
            }
            if (this._componentValueProperties.ContainsKey("Height"))
            {
                this.Height = GetNumericValue(this._componentValueProperties["Height"]);
            }
            else
            {
                this.Height = 0;
            }
        }
        #endregion

        #region Méthode(s) Statique(s)
        /// <summary>
        /// Récupère la valeur numérique de la valeur du component value passé en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        public static int GetNumericValue(ComponentValue componentValue)
        {
            int result = 0;
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.Int8:
                case ValuePropertyType.Int16:
                case ValuePropertyType.Int32:
                    result = (int)componentValue.Value;
                    break;
                case ValuePropertyType.Currency:
                case ValuePropertyType.Int64:
                    double value = (double)componentValue.Value;
                    int roundedValue = 0;
                    // The double is turned back into text and parsed as an int, so only whole
                    // numbers that fit in an int survive: 12.0 gives "12" and parses, while 12.5
                    // or a value beyond int range fails and yields 0.
                    if (!int.TryParse(value.ToString(CultureInfo.InvariantCulture), out roundedValue))
                    {
                        roundedValue = 0;
                    }
                    result = roundedValue;
                    break;
                default:
                    // Any type that is not numeric returns int.MinValue rather than 0, so callers
                    // can tell a non-numeric property from a real zero.
                    result = int.MinValue;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Récupère la valeur string de la valeur du component value passé en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        public static string GetStringValue(ComponentValue componentValue)
        {
            string result = null;
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.String:
                case ValuePropertyType.Ident:
                case ValuePropertyType.LString:
                case ValuePropertyType.WString:
                case ValuePropertyType.Utf8String:
                    result = (string)componentValue.Value;
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Récupère la liste des valeurs du component value passé en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        public static List<object> GetListValue(ComponentValue componentValue)
        {
            List<object> result = null;
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.List:
                    // If the stored Value does not have the expected list type, the cast gives
                    // null and the List<object> constructor throws ArgumentNullException.
                    List<ComponentValue> listValue = componentValue.Value as List<ComponentValue>;
                    result = new List<object>(listValue);
                    break;
                case ValuePropertyType.Collection:
                    List<Dictionary<string, ComponentValue>> collectionValue = componentValue.Value as List<Dictionary<string, ComponentValue>>;
                    result = new List<object>(collectionValue);
                    break;
                case ValuePropertyType.Set:
                    List<string> setValue = componentValue.Value as List<string>;
                    result = new List<object>(setValue);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Récupère la valeur binaire de la valeur du component value passé en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        public static byte[] GetBytesValue(ComponentValue componentValue)
        {
            byte[] result = null;
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.Binary:
                    // A Binary value that is not a byte array gives null, the same result as a
                    // non-Binary type.
                    result = componentValue.Value as byte[];
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Récupère la valeur booléenne de la valeur du component value passé en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        public static bool GetBoolValue(ComponentValue componentValue)
        {
            bool result = false;
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.Int8:
                case ValuePropertyType.Int16:
                case ValuePropertyType.Int32:
                    // Int8, Int16 and Int32 hold a boxed int; positive means true, zero or
                    // negative means false.
                    result = (int)componentValue.Value > 0;
                    break;
                case ValuePropertyType.Currency:
                case ValuePropertyType.Int64:
                    // Currency and Int64 are unboxed as long, so the stored Value must really
                    // be a long; positive means true, zero or negative means false.
                    result = (long)componentValue.Value > 0;
                    break;
                case ValuePropertyType.Extended:
                case ValuePropertyType.Single:
                    // Extended and Single must hold a boxed double; only a value above zero counts
                    // as true.
                    result = (double)componentValue.Value > 0;
                    break;
                case ValuePropertyType.True:
                    result = true;
                    break;
                case ValuePropertyType.False:
                    result = false;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Récupère la valeur numérique de la valeur du component value passé en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        public static int GetIntegerValue(ComponentValue componentValue)
        {
            int result = 0;
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.Int8:
                case ValuePropertyType.Int16:
                case ValuePropertyType.Int32:
                    result = (int)componentValue.Value;
                    break;
                case ValuePropertyType.True:
                    result = 1;
                    break;
                case ValuePropertyType.False:
                    result = 0;
                    break;
                // Types other than the integer and boolean ones fall through and return 0, which
                // cannot be told apart from a real zero or False.
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Affecte à la valeur du component value passé en paramètre la nouvelle valeur passée en paramètre.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        /// <param name="newValue">Nouvelle valeur de la propriété du composant.</param>
        internal static void SetIntegerValue(ComponentValue componentValue, int newValue)
        {
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.Int8:
                case ValuePropertyType.Int16:
                case ValuePropertyType.Int32:
                    {
                        componentValue.Value = newValue;
                        // limitForFour is half of 2 raised to eight times LengthPropertyType[3],
                        // and limitForTwo the same for LengthPropertyType[2]; a value at or above
                        // the larger limit, or below its negative, is marked Int32, one beyond only
                        // the smaller limit is marked Int16, and anything else keeps its current
                        // type, so the type can widen here but never narrows.
                        int limitForFour = (1 << (NativeReportReader.LengthPropertyType[3] * 8)) / 2;
                        int limitForTwo = (1 << (NativeReportReader.LengthPropertyType[2] * 8)) / 2;
                        if (newValue >= limitForFour || newValue < -limitForFour)
                        {
                            componentValue.ValueType = ValuePropertyType.Int32;
                        }
                        else if (newValue >= limitForTwo || newValue < -limitForTwo)
                        {
                            componentValue.ValueType = ValuePropertyType.Int16;
                        }
                    }
                    break;
                // For True and False only Value changes; ValueType stays as it was, so newValue is
                // ignored and the flag keeps its original meaning.
                case ValuePropertyType.True:
                    componentValue.Value = true;
                    break;
                case ValuePropertyType.False:
                    componentValue.Value = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Affecte à la valeur du nouveau component value (s'il y a besoin de l'ajouter au dictionnaire) la nouvelle valeur 
        /// passée en paramètre en tant que string.
        /// </summary>
        /// <param name="componentValues">Dictionnaire de valeurs du composant.</param>
        /// <param name="propertyName">Nom de la propriété que l'on souhaite modifier.</param>
        /// <param name="newValue">Nouvelle valeur de la propriété du composant.</param>
        /// <remarks> Si une nouvelle valeur a été ajouté, elle sera de type String </remarks>
        internal static void SetOrAndStringValue(IDictionary<string, ComponentValue> componentValues, string propertyName, string newValue)
        {
            if (componentValues.ContainsKey(propertyName))
            {
                // An existing property of a non-text type, including Ident, is left unchanged
                // without any error; only a missing property is created, and it is always created
                // as String.
                switch (componentValues[propertyName].ValueType)
                {
                    case ValuePropertyType.String:
                    case ValuePropertyType.LString:
                    case ValuePropertyType.WString:
                    case ValuePropertyType.Utf8String:
                        componentValues[propertyName].Value = newValue;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                componentValues.Add(propertyName, new ComponentValue() { ValueType = ValuePropertyType.String, Value = newValue });
            }
        }

        /// <summary>
        /// Affecte à la valeur du nouveau component value (s'il y a besoin de l'ajouter au dictionnaire) la nouvelle valeur 
        /// passée en paramètre en tant que string.
        /// </summary>
        /// <param name="componentValues">Dictionnaire de valeurs du composant.</param>
        /// <param name="propertyName">Nom de la propriété que l'on souhaite modifier.</param>
        /// <param name="newValue">Nouvelle valeur de la propriété du composant.</param>
        /// <remarks> Si une nouvelle valeur a été ajouté, elle sera de type Ident </remarks>
        internal static void SetOrAndIdentValue(IDictionary<string, ComponentValue> componentValues, string propertyName, string newValue)
        {
            if (componentValues.ContainsKey(propertyName))
            {
                // Unlike SetOrAndStringValue, Ident is accepted here; a missing property is
                // created as Ident.
                switch (componentValues[propertyName].ValueType)
                {
                    case ValuePropertyType.String:
                    case ValuePropertyType.Ident:
                    case ValuePropertyType.LString:
                    case ValuePropertyType.WString:
                    case ValuePropertyType.Utf8String:
                        componentValues[propertyName].Value = newValue;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                componentValues.Add(propertyName, new ComponentValue() { ValueType = ValuePropertyType.Ident, Value = newValue });
            }
        }

        

        /// <summary>
        /// Affecte à la valeur du nouveau component value (s'il y a besoin de l'ajouter au dictionnaire) la nouvelle valeur 
        /// passée en paramètre en tant que numérique.
        /// </summary>
        /// <param name="componentValues">Dictionnaire de valeurs du composant.</param>
        /// <param name="propertyName">Nom de la propriété que l'on souhaite modifier.</param>
        /// <param name="newValue">Nouvelle valeur de la propriété du composant.</param>
        /// <remarks> Si une nouvelle valeur a été ajouté, elle sera de type integer </remarks>
        internal static void SetOrAndIntegerValue(IDictionary<string, ComponentValue> componentValues, string propertyName, int newValue)
        {
            if (componentValues.ContainsKey(propertyName))
            {
                ComponentValue componentValue = componentValues[propertyName];
                // An existing property of a non-integer type is left unchanged; a missing one is
                // always created as Int32, whatever the size of newValue.
                switch (componentValue.ValueType)
                {
                    case ValuePropertyType.Int8:
                    case ValuePropertyType.Int16:
                    case ValuePropertyType.Int32:
                        {
                            componentValue.Value = newValue;
                            // Same widening rule as SetIntegerValue: the stored type is only
                            // raised to Int16 or Int32 when the value reaches the limit derived
                            // from LengthPropertyType or falls below its negative, never lowered,
                            // so a small value written into an existing Int32 stays Int32.
                            int limitForFour = (1 << (NativeReportReader.LengthPropertyType[3] * 8)) / 2;
                            int limitForTwo = (1 << (NativeReportReader.LengthPropertyType[2] * 8)) / 2;
                            if (newValue >= limitForFour || newValue < -limitForFour)
                            {
                                componentValue.ValueType = ValuePropertyType.Int32;
                            }
                            else if (newValue >= limitForTwo || newValue < -limitForTwo)
                            {
                                componentValue.ValueType = ValuePropertyType.Int16;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                componentValues.Add(propertyName, new ComponentValue() { ValueType = ValuePropertyType.Int32, Value = newValue });
            }
        }

        /// <summary>
        /// Affecte à la valeur du component value passé en paramètre la nouvelle valeur passée en paramètre en tant que string.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        /// <param name="newValue">Nouvelle valeur de la propriété du composant.</param>
        internal static void SetStringValue(ComponentValue componentValue, string newValue)
        {
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.String:
                case ValuePropertyType.Ident:
                case ValuePropertyType.LString:
                case ValuePropertyType.WString:
                case ValuePropertyType.Utf8String:
                    {
                        componentValue.Value = newValue;
                        // A String holding more than 255 characters is moved to LString; only
                        // String is promoted, the other text types keep their type. A null
                        // newValue throws here when the type is String, after Value has already
                        // been assigned.
                        if (componentValue.ValueType == ValuePropertyType.String && newValue.Length > 255)
                        {
                            componentValue.ValueType = ValuePropertyType.LString;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Affecte à la valeur du component value passé en paramètre la nouvelle valeur passée en paramètre en tant que liste d'object.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        /// <param name="newValues">Nouvelles valeurs de la propriété du composant.</param>
        /// <remarks>Pour la sauvegarde il faut que les éléments soit les mêmes que pour une lecture. On déduit le type des éléments à partir du premier en dur.</remarks>
        internal static void SetListValue(ComponentValue componentValue, List<object> newValues)
        {
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.List:
                    List<ComponentValue> componantValues = new List<ComponentValue>();
                    // The element type is taken from the first item only; if it is not a
                    // ComponentValue the list is stored empty, and a later item of another type is
                    // added as null. An empty newValues stores an empty list.
                    ComponentValue secondComponentValue = newValues.Count > 0 ? newValues[0] as ComponentValue : null;
                    if (secondComponentValue != null)
                    {
                        ComponentValue oneComponentValue;                        
                        foreach (object oneValue in newValues)
                        {
                            oneComponentValue = oneValue as ComponentValue;
                            componantValues.Add(oneComponentValue);
                        }
                    }
                    componentValue.Value = componantValues;
                    break;
                case ValuePropertyType.Collection:
                    List<Dictionary<string, ComponentValue>> collectionComponantValues = new List<Dictionary<string, ComponentValue>>();
                    // As for List, the first item decides: if it is not a dictionary the stored
                    // collection is empty, and mismatched later items become null entries.
                    Dictionary<string, ComponentValue> collectionSecondComponentValue = newValues.Count > 0 ? newValues[0] as Dictionary<string, ComponentValue> : null;
                    if (collectionSecondComponentValue != null)
                    {
                        Dictionary<string, ComponentValue> collectionOneComponentValue;
                        foreach (object oneValue in newValues)
                        {
                            collectionOneComponentValue = oneValue as Dictionary<string, ComponentValue>;
                            collectionComponantValues.Add(collectionOneComponentValue);
                        }
                    }
                    componentValue.Value = collectionComponantValues;
                    break;
                case ValuePropertyType.Set:
                    List<string> setComponantValues = new List<string>();
                    // As for List, a non-string first item leaves the set empty, and non-string
                    // later items are stored as null.
                    string setSecondComponentValue = newValues.Count > 0 ? newValues[0] as string : null;
                    if (setSecondComponentValue != null)
                    {
                        string setOneComponentValue;
                        foreach (object oneValue in newValues)
                        {
                            setOneComponentValue = oneValue as string;
                            setComponantValues.Add(setOneComponentValue);
                        }
                    }
                    componentValue.Value = setComponantValues;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Affecte à la valeur du component value passé en paramètre la nouvelle valeur passée en paramètre en tant que binaire.
        /// </summary>
        /// <param name="componentValue">Valeur de la propriété du composant.</param>
        /// <param name="newValue">Nouvelle valeur de la propriété du composant.</param>
        internal static void SetBytesValue(ComponentValue componentValue, byte[] newValue)
        {
            switch (componentValue.ValueType)
            {
                case ValuePropertyType.Binary:
                    componentValue.Value = newValue;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Méthode(s) Publique(s) et/ou Interne(s)
        /// <summary>
        /// Change le composant parent du composant info courant.
        /// Déclenche un recalcule des positions globales si le nouveau parent est différent de l'ancien.
        /// </summary>
        /// <param name="newComponentParent">Nouveau composant parent du composant info courant des composants</param>
        public void ChangeParentComponent(NativeComponentInfo newComponentParent)
        {
            // Reassigning the same parent does nothing, so the component is never added twice to
            // the same child list. A null newComponentParent that differs from the current parent
            // throws at the Add call after the component has already been removed from its old
            // parent.
            if (!Object.ReferenceEquals(this.ComponentParent, newComponentParent))
            {
                if (this.ComponentParent != null)
                {
                    this.ComponentParent.ChildrenComponent.Remove(this);
                }
                // The child is added before ComponentParent is set, and UpdatePositions runs last
                // because it reads the new parent's global position.
                newComponentParent.ChildrenComponent.Add(this);
                this.ComponentParent = newComponentParent;
                UpdatePositions();
            }
        }
        #endregion

        #region Méthode(s) Privée(s)
        /// <summary>
        /// Mettre à jour les positions globales en fonction du composant parent.
        /// </summary>
        private void UpdatePositions()
        {
            if (this.ComponentParent != null)
            {
                // The global position is the parent's global position plus this component's
                // offset. For example, a parent at global 100 with a child at relative 20 places
                // the child at global 120.
                this.GlobalLeftPosition = this.ComponentParent.GlobalLeftPosition + this.RelativeLeftPosition;
                this.GlobalTopPosition = this.ComponentParent.GlobalTopPosition + this.RelativeTopPosition;
            }
            else
            {
                this.GlobalLeftPosition = this.RelativeLeftPosition;
                this.GlobalTopPosition = this.RelativeTopPosition;
            }
            // Children are updated recursively after this component so each one adds its offset to
            // the new global position of its parent; a cycle in the tree would recurse without
            // end.
            foreach (NativeComponentInfo component in this.ChildrenComponent)
            {
                component.UpdatePositions();
            }
        }
        #endregion
    }
}
