/*
 * Holds the context as a string dictionary serialized as a data contract; subclasses read and
 * write named entries through GetValue and SetValue, both going through Properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Contexte échangé avec une application tierce : les propriétés du contexte de service sous forme de chaînes.
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/2010/01")]
    public class ExternalContextBase
    {
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        [DataMember]
        public Dictionary<string, string> Properties
        {
            // Recreates the dictionary when the setter or deserialization, which skips field
            // initializers, left it null.
            get { return _properties ?? (_properties = new Dictionary<string, string>()); }
            set { _properties = value; }
        }

        protected string GetValue(string key)
        {
            string value;
            // A missing key gives null, the same as a key stored with null.
            return Properties.TryGetValue(key, out value) ? value : null;
        }

        protected void SetValue(string key, string value)
        {
            // The indexer adds or overwrites, so repeating a key never throws.
            Properties[key] = value;
        }
    }
}
