namespace Lanlavik.Transformer.Paml.Designer.Transformation
{
    using Lanlavik.Transformer.Paml.Designer.Model;
    using System.Collections.Generic;

    /// <summary>
    /// Defines several constants, properties and functions used for registering and creating indexed name
    /// </summary>
    internal static class PamlIndexedNameHelper
    {
        /// <summary>
        /// Static state shared by every caller. InitializeIndexing resets it and FinalizeIndexing
        /// consumes it, so only one indexing run can be in progress at a time.
        /// </summary>
        private static List<ElementBase> _elementsToRegister = new List<ElementBase>();
        private static Dictionary<string, List<ElementBase>> _registeredElementsDictionary = new Dictionary<string, List<ElementBase>>();

        /// <summary>
        /// Name of the attribute containing the indexed name
        /// </summary>
        internal const string IndexAttributeName = "IndexedName";
        private static int _nameIndex = 0;
        private const string _baseName = "PamlElement";

        /// <summary>
        /// Register an ElementBase instance so it can initialized with an IndexedName when all PAML files have been loaded.
        /// </summary>
        /// <param name="element">ElementBase instance to register</param>
        internal static void RegisterForIndexing(ElementBase element)
        {
            if (element != null)
            {
                var indexNameAttribute = element.GetAttributeByName(PamlIndexedNameHelper.IndexAttributeName);
                // Elements without an IndexedName attribute are neither recorded nor given a
                // generated name.
                if (indexNameAttribute != null)
                {
                    string indexedName = indexNameAttribute.GetStringFromValue();
                    if (!string.IsNullOrEmpty(indexedName))
                    {
                        if (_registeredElementsDictionary.ContainsKey(indexedName))
                        {
                            _registeredElementsDictionary[indexedName].Add(element);
                        }
                        else
                        {
                            _registeredElementsDictionary.Add(indexedName, new List<ElementBase> { element });
                        }

                        // Strips the base prefix before parsing, so "PamlElement7" yields "7". A
                        // name no longer than the prefix is parsed whole, so "12" yields 12.
                        string indexNameEnd = indexedName.Length > _baseName.Length ? indexedName.Remove(0, _baseName.Length) : indexedName;
                        int index = _nameIndex;
                        // Raises the counter past the highest numeric suffix seen, so "PamlElement7"
                        // sets it to 8 and no generated name repeats it. A non-numeric suffix leaves it unchanged.
                        if (int.TryParse(indexNameEnd, out index) && index >= _nameIndex)
                        {
                            _nameIndex = index + 1;
                        }
                    }
                    else
                    {
                        _elementsToRegister.Add(element);
                    }
                }
            }
        }

        /// <summary>
        /// Finalize the registration of ElementBase
        /// </summary>
        internal static void FinalizeIndexing()
        {
            // Pending elements are named in the order they were registered.
            foreach (ElementBase element in _elementsToRegister)
            {
                SetIndexedName(element);
            }
            _elementsToRegister.Clear();
            _registeredElementsDictionary.Clear();
        }

        /// <summary>
        /// Set the indexedName attribute of the ElementBase instance
        /// </summary>
        /// <param name="element">ElementBase object to set indexed name</param>
        internal static void SetIndexedName(ElementBase element)
        {
            if (element != null)
            {
                var indexNameAttribute = element.GetAttributeByName(PamlIndexedNameHelper.IndexAttributeName);
                // Only an empty name is overwritten, so names already present are kept.
                if (indexNameAttribute != null && string.IsNullOrEmpty(indexNameAttribute.GetStringFromValue()))
                {
                    // With the counter at 3, this writes "PamlElement3" and the counter becomes 4.
                    indexNameAttribute.SetValueFromString(_baseName + _nameIndex);
                    // Marked non-default so the generated name counts as an explicitly set value.
                    indexNameAttribute.IsDefaultValue = false;
                    _nameIndex++;
                }
            }
        }

        /// <summary>
        /// Initialize the registration of ElementBase and the name index
        /// </summary>
        internal static void InitializeIndexing()
        {
            _nameIndex = 0;
            _elementsToRegister.Clear();
            _registeredElementsDictionary.Clear();
        }
    }
}
