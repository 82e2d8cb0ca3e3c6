/*
 * Holds one concept read from storage: its code and value, plus the other key/value rows in a
 * dictionary that is created with the object and never replaced.
 */
namespace Lanlavik.Progiciel.ParameterStorage
{
    using System.Collections.Generic;

    internal class Parameters
    {
        public string ConceptProperty { get; set; }

        public string ConceptValue { get; set; }

        public Dictionary<string, string> Properties { get { return _properties; } }

        private readonly Dictionary<string, string> _properties = new Dictionary<string, string>();
    }
}
