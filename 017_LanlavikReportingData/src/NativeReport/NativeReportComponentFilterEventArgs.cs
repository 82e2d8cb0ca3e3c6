using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// Carries the filter state for one component and is handed to Filter subscribers, who set
    /// exclusions and CanRead before that component's properties are read.
    /// </summary>
    public class NativeReportComponentFilterEventArgs : EventArgs
    {
        /// <summary>
        /// Backing list read by the reader through PropertiesNameToExclude; Initialize replaces it
        /// with a new empty collection for each component.
        /// </summary>
        internal Collection<string> _propertiesNameToExclude;
        internal Collection<ValuePropertyType> _propertiesValueTypeToExclude;

        /// <summary>
        /// Characterizes the type of the component.
        /// </summary>
        /// <remarks>Get value : TForm, TIterate, IDesign, IGenerate, Currency, Extended, Int16, etc</remarks>
        public string ComponentTypeAsString { get; set; }

        /// <summary>
        /// Characterizes the name of the component.
        /// </summary>
        public string ComponentName { get; set; }

        /// <summary>
        /// Each get wraps the live collection in a new read-only view, so changes made by the Add
        /// and Clear methods show through the view.
        /// </summary>
        public ReadOnlyCollection<string> PropertiesNameToExclude
        {
            get 
            {
                return new ReadOnlyCollection<string>(_propertiesNameToExclude);
            }
        }

        /// <summary>
        /// Adds the specified property name to the collection of property names who is ignored.
        /// </summary>
        /// <param name="newPropertyName">The new property name to exclude.</param>
        /// <returns><c>True</c> if the property name was added otherwise <c>False</c>.</returns>
        /// <remarks>Property name is case sensitive.</remarks>
        public bool AddPropertyNameToExclude(string newPropertyName)
        {
            // Null and empty names are refused; duplicates are not checked, so one name can be
            // added more than once.
            if (string.IsNullOrEmpty(newPropertyName))
            {
                return false;
            }
            _propertiesNameToExclude.Add(newPropertyName);
            return true;
        }

        public void ClearPropertiesNameToExclude()
        {
            _propertiesNameToExclude.Clear();
        }

        /// <summary>
        /// Read-only view over the live value-type list, rebuilt on each get.
        /// </summary>
        public ReadOnlyCollection<ValuePropertyType> PropertiesValueTypeToExclude
        {
            get
            {
                return new ReadOnlyCollection<ValuePropertyType>(_propertiesValueTypeToExclude);
            }
        }

        /// <summary>
        /// Adds the specified property value type to the collection of property names who is ignored.
        /// </summary>
        /// <param name="newPropertyValueType">The new property value type to exclude.</param>
        /// <returns><c>True</c> if the property value type was added otherwise <c>False</c>.</returns>
        public bool AddPropertyValueTypeToExclude(ValuePropertyType newPropertyValueType)
        {
            // Unlike property names, value types are kept unique: a second add of the same type
            // returns false.
            if (_propertiesValueTypeToExclude.Contains(newPropertyValueType))
            {
                return false;
            }
            _propertiesValueTypeToExclude.Add(newPropertyValueType);
            return true;
        }

        /// <summary>
        /// Clears the @properties value type to exclude.
        /// </summary>
        public void ClearPropertiesValueTypeToExclude()
        {
            _propertiesValueTypeToExclude.Clear();
        }

        /// <summary>
        /// In the case where the value is <c>False</c>, returns only the structure of the components, to the exclusion of this properties value.
        /// </summary>
        public bool CanRead { get; set; }

        /// <summary>
        /// Starts in the same state that Initialize gives before each component is read.
        /// </summary>
        public NativeReportComponentFilterEventArgs()
        {
            Initialize();
        }

        /// <summary>
        /// The reader calls this at the start of every ReadNextComponent, so exclusions set for one
        /// component never carry over to the next.
        /// </summary>
        public void Initialize()
        {
            ComponentTypeAsString = string.Empty;
            ComponentName = string.Empty;
            _propertiesNameToExclude = new Collection<string>();
            _propertiesValueTypeToExclude = new Collection<ValuePropertyType>();
            // Reading is on by default; a subscriber turns it off to skip this component's
            // property values.
            CanRead = true;
        }
    }
}
