/*
 * Resolves dotted property paths such as "Order.Lines[2].Name" in two separate ways. GetProperty
 * works on a type: it splits off the first segment, finds that property, and recurses on the
 * property's type with the rest, caching each resolved chain of PropertyInfo per type and path in
 * _buffer. GetValueProperty and GetSourceValue work on an instance: TryGetPropertyDescriptor walks
 * the path segment by segment through component-model property descriptors, reading intermediate
 * values and bracketed collection items until it reaches the owner of the final value, which
 * GetValueProperty then reads. Bracketed indexes are converted from text to Guid, int or string
 * according to the indexer's type, and both caches are static dictionaries locked on themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;

namespace Lanlavik.Reflection
{
    public static class PropertyUtils
    {
        /// <summary>
        /// Returns the PropertyInfo of the last segment of the path, or null when the type is null,
        /// the path is null or empty, or any segment can't be resolved.
        /// </summary>
        public static PropertyInfo GetProperty(Type targetType, string path)
        {
            PropertyInfo property = null;

            if (AreValid(targetType, path))
            {
                property = ExtractFinalProperty(
                    GetHierarchicalPropertyInfoHandlers(targetType, path));
            }

            return property;
        }

        /// <summary>
        /// Returns the chain of handlers, one per segment, for the path read against targetType; a
        /// cached chain is returned as is, and only non-null results are stored, so an unresolvable
        /// path is worked out again on every call.
        /// </summary>
        private static List<PropertyInfoHandler> GetHierarchicalPropertyInfoHandlers(Type targetType, string path)
        {
            List<PropertyInfoHandler> hierarchicalProperties;

            if (IsPropertyIsNotInBuffer(targetType, path, out hierarchicalProperties))
            {
                if (IsComposed(path))
                {
                    hierarchicalProperties = GetPropertyInfoFromComposedPath(targetType, path);
                }
                else
                {
                    hierarchicalProperties = GetPropertyInfoFromSinglePath(targetType, path);
                }

                if (hierarchicalProperties != null)
                {
                    SetPropertyInfoHandlerInBuffer(targetType, path, hierarchicalProperties);
                }
            }

            return hierarchicalProperties;
        }

        /// <summary>
        /// For "Customer.Address.City" on an Order type, the root is "Customer" and the sub path
        /// "Address.City" is resolved against the Customer property's type by the recursive call,
        /// which in turn splits off "Address"; the result is [Customer, Address, City].
        /// </summary>
        private static List<PropertyInfoHandler> GetPropertyInfoFromComposedPath(Type targetType, string path)
        {
            List<PropertyInfoHandler> hierarchicalProperties;
            string rootPath = ExtractRootPath(path);
            PropertyInfoHandler rootHandler = null;

            // The root chain is only read from the cache here; a root resolved on the next line is
            // not stored by this method.
            if (IsPropertyIsNotInBuffer(targetType, rootPath, out hierarchicalProperties))
            {
                hierarchicalProperties = GetPropertyInfoFromSinglePath(targetType, rootPath);
            }

            if (HasElements(hierarchicalProperties))
            {
                rootHandler = hierarchicalProperties[0];
            }
            // When the root can't be resolved, rootHandler stays null and the method returns the
            // null it got for the root.
            if (rootHandler != null)
            {
                string subPath = ExtractSubPath(path, rootPath);
                hierarchicalProperties = CompleteWithSubHandlers(hierarchicalProperties, rootHandler, subPath);
            }

            return hierarchicalProperties;
        }

        /// <summary>
        /// Yields a one-element list, or null when the property isn't found, never an empty list.
        /// </summary>
        private static List<PropertyInfoHandler> GetPropertyInfoFromSinglePath(Type targetType, string path)
        {
            List<PropertyInfoHandler> propertyHandlers = null;
            PropertyInfoHandler handler = TryToCreatePropertyInfoHandler(targetType, path);

            if (handler != null)
            {
                propertyHandlers = new List<PropertyInfoHandler>();
                propertyHandlers.Add(handler);
            }

            return propertyHandlers;
        }

        private static PropertyInfo ExtractFinalProperty(List<PropertyInfoHandler> handlersList)
        {
            PropertyInfo property = null;
            if (HasElements(handlersList))
            {
                // The last handler belongs to the deepest segment, so its property is the one the
                // whole path names.
                property = handlersList[handlersList.Count - 1].Property;
            }

            return property;
        }

        private static bool IsPropertyIsNotInBuffer(Type targetType, string path, out List<PropertyInfoHandler> result)
        {
            return !TryGetPropertyInfoHandlerFromBuffer(targetType, path, out result);
        }

        /// <summary>
        /// Both levels of the cache are read inside one lock so a store made at the same time can't
        /// be seen half done.
        /// </summary>
        private static bool TryGetPropertyInfoHandlerFromBuffer(Type targetType, string path, out List<PropertyInfoHandler> result)
        {
            bool found = false;
            result = null;
            Dictionary<string, List<PropertyInfoHandler>> propertyHandlers;

            lock (_buffer)
            {
                if (_buffer.TryGetValue(targetType, out propertyHandlers))
                {
                    found = propertyHandlers.TryGetValue(path, out result);
                }
            }

            return found;
        }

        private static PropertyInfoHandler TryToCreatePropertyInfoHandler(Type targetType, string propertyName)
        {
            PropertyInfoHandler foundedPropertyHandler = null;
            // "Items[3]" is looked up as "Items"; the bracketed part is then parsed by
            // GetTypedIndexer, so an index text that is not valid for an int or Guid indexer makes
            // int.Parse or Guid.Parse throw here.
            string nameWithoutIndexor = ExtractPropertyName(propertyName);
            PropertyInfo propertyInfo = GetPropertyInfo(targetType, nameWithoutIndexor);

            if (propertyInfo != null)
            {
                GetTypedIndexer(propertyName, propertyInfo);
                foundedPropertyHandler = new PropertyInfoHandler
                {
                    Property = propertyInfo
                };
            }

            return foundedPropertyHandler;
        }

        /// <summary>
        /// Order matters: when targetType implements the non-generic IDictionary or IList, the name
        /// is looked up on its value or element type (generic argument 1 or 0), so after a segment
        /// "Lines" of type List&lt;Line&gt; the next segment is found on Line, not on the list.
        /// Only for other types are the names "" and "Item" mapped to the indexer property.
        /// </summary>
        private static PropertyInfo GetPropertyInfo(Type targetType, string nameWithoutIndexor)
        {
            PropertyInfo pInfo;

            if (IsDictionary(targetType))
            {
                pInfo = targetType.GenericTypeArguments[1].GetProperty(nameWithoutIndexor);
            }
            else if (IsList(targetType))
            {
                pInfo = targetType.GenericTypeArguments[0].GetProperty(nameWithoutIndexor);
            }
            else if (IsNameOfIndexerProperty(nameWithoutIndexor))
            {
                pInfo = targetType.GetProperty("Item");
            }
            else
            {
                pInfo = targetType.GetProperty(nameWithoutIndexor);
            }

            return pInfo;
        }

        private static object GetTypedIndexer(string propertyNameWithIndexer, PropertyInfo propertyInfo)
        {
            string strIndexer = ExtractIndexer(propertyNameWithIndexer);

            return InstanciateIndexer(propertyInfo, strIndexer);
        }

        /// <summary>
        /// Builds a new list instead of appending to handlersList, so the cached chains of the root
        /// and of the sub path both stay unchanged; if the sub path fails, the whole path fails
        /// with null.
        /// </summary>
        private static List<PropertyInfoHandler> CompleteWithSubHandlers(List<PropertyInfoHandler> handlersList, PropertyInfoHandler currentHandler, string subPath)
        {
            List<PropertyInfoHandler> completedHandlers = handlersList;

            List<PropertyInfoHandler> subHandlers =
                GetHierarchicalPropertyInfoHandlers(currentHandler.Property.PropertyType, subPath);

            if (subHandlers == null)
            {
                completedHandlers = null;
            }
            else
            {
                completedHandlers = new List<PropertyInfoHandler>();
                completedHandlers.Add(currentHandler);
                completedHandlers.AddRange(subHandlers);
            }

            return completedHandlers;
        }

        private static void SetPropertyInfoHandlerInBuffer(Type targetType, string path, List<PropertyInfoHandler> propertyHandlers)
        {
            if (AreValid(targetType, path))
            {
                lock (_buffer)
                {
                    // Reads and stores happen under separate locks, so two threads may build the
                    // same chain; the first one stored is kept and a later one for the same path
                    // is dropped without error.
                    if (!_buffer.ContainsKey(targetType))
                    {
                        _buffer.Add(targetType, new Dictionary<string, List<PropertyInfoHandler>>());
                    }
                    if (!_buffer[targetType].ContainsKey(path))
                    {
                        _buffer[targetType].Add(path, propertyHandlers);
                    }
                }
            }
        }

        /// <summary>
        /// Caches by the type's full name plus "." plus the property name; bindingAttr is not part
        /// of the key, so the flags of the first call for a key decide what is cached, and a null
        /// result from GetProperty is cached as well.
        /// </summary>
        public static PropertyInfo GetPropertyInfo(Type type, string propertyName, BindingFlags bindingAttr)
        {
            PropertyInfo property;

            // This cache is locked, like the path cache above.
            lock (_propertyInfoDictionnary)
            {
                string dictorionnaryElementName = type.FullName + "." + propertyName;

                if (!_propertyInfoDictionnary.TryGetValue(dictorionnaryElementName, out property))
                {
                    property = type.GetProperty(propertyName, bindingAttr);

                    _propertyInfoDictionnary.Add(dictorionnaryElementName, property);
                }
            }

            return property;
        }

        /// <summary>
        /// Returns true with the value in result when the path reaches a value, false with a null
        /// result otherwise; a reached value that is itself null still gives true.
        /// </summary>
        public static bool GetValueProperty(Object target, String path, out Object result)
        {
            bool valueFounded = false;
            result = null;

            if (AreValid(target, path))
            {
                PropertyDescriptor sourcePropertyDescriptor;
                Object sourceItem;
                Object[] sourcePropertyParameters;

                if (TryGetPropertyDescriptor(target, path, out sourcePropertyDescriptor, out sourceItem, out sourcePropertyParameters))
                {
                    if (sourcePropertyParameters == null)
                    {
                        // this property is just a property
                        result = sourcePropertyDescriptor.GetValue(sourceItem);
                        valueFounded = true;
                    }
                    else
                    {
                        // this property is a collection element
                        try
                        {
                            // For example, with a List<string> target and path "[1]",
                            // TryGetPropertyDescriptor returns the list as sourceItem and {1} as
                            // parameters, and this reads list[1].
                            result = ReadValueInCollection(sourceItem, sourcePropertyParameters);
                            valueFounded = true;
                        }
                        catch (TargetInvocationException ex)
                        {
                            // Reflection wraps the indexer's exception, so an index out of range,
                            // a missing key or a null reference inside the indexer counts as "not
                            // found" and gives false with result still null; any other inner
                            // exception propagates.
                            if (!(ex.InnerException is ArgumentOutOfRangeException
                                || ex.InnerException is KeyNotFoundException || ex.InnerException is NullReferenceException))
                            {
                                throw;
                            }
                        }
                    }
                }
            }

            return valueFounded;
        }

        /// <summary>
        /// Unlike GetValueProperty, null arguments throw here; an empty propertyName or an
        /// unresolved path returns null, which can't be told apart from a property whose value is
        /// null.
        /// </summary>
        public static object GetSourceValue(object item, string propertyName)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            object source = null;

            GetValueProperty(item, propertyName, out source);

            return source;
        }

        /// <summary>
        /// On success, sourceItem is the object holding the final value, and either
        /// sourcePropertyDescriptor reads it (parameters null) or the parameters index into
        /// sourceItem; on any failure all three outputs are reset to null and false is returned.
        /// </summary>
        internal static bool TryGetPropertyDescriptor(object item, string propertyName, out PropertyDescriptor sourcePropertyDescriptor, out object sourceItem, out object[] sourcePropertyParameters)
        {
            sourcePropertyDescriptor = null;
            sourcePropertyParameters = null;
            sourceItem = null;

            bool result = false;

            if (AreValid(item, propertyName))
            {
                string[] propertyPathElements = propertyName.Split(new char[] { '.' });

                object currentItem = item;

                for (int i = 0; i < propertyPathElements.Length; i++)
                {
                    string propertyNameCurrentElement = propertyPathElements[i];

                    // An empty segment, as in "A..B" or a trailing dot, ends the walk; since
                    // result is set only at the last segment, the path then fails.
                    if (string.IsNullOrEmpty(propertyNameCurrentElement))
                    {
                        break;
                    }

                    sourceItem = currentItem;

                    string propertyNameCurrentElementWithoutIndexer = ExtractPropertyName(propertyNameCurrentElement);                    
                    string propertyNameCurrentElementIndexer = ExtractIndexer(propertyNameCurrentElement);

                    sourcePropertyDescriptor = null;
                    // A segment named "" or "Item" (such as "[2]" or "Item[2]") gets no descriptor
                    // and indexes the current object directly, because EvaluateValueFromDescriptor
                    // returns its source unchanged when the descriptor is null.
                    if (IsNotNameOfIndexerProperty(propertyNameCurrentElementWithoutIndexer))
                    {
                        if (currentItem != null)
                        {
                            ITypeDescriptor typeDescriptor = TypeDescriptorManager.GetInstance(currentItem.GetType());
                            // The standard TypeDescriptor lookup is a fallback used only when
                            // TypeDescriptorManager gives a descriptor that doesn't know the name;
                            // with no descriptor from the manager the segment stays unresolved and
                            // the walk stops.
                            if (typeDescriptor != null && !typeDescriptor.TryGetDescriptor(propertyNameCurrentElementWithoutIndexer, out sourcePropertyDescriptor))
                            {
                                sourcePropertyDescriptor = TypeDescriptor.GetProperties(currentItem)[propertyNameCurrentElementWithoutIndexer];
                            }
                        }

                        if (sourcePropertyDescriptor == null)
                        {
                            break;
                        }
                    }

                    if (IsLastElement(i, propertyPathElements))
                    {
                        if (propertyNameCurrentElementIndexer == null)
                        {
                            // this is the final property
                            result = true;
                        }
                        else
                        {
                            // final property is an item in a collection
                            sourceItem = EvaluateValueFromDescriptor(sourcePropertyDescriptor, currentItem);
                            // Here sourceItem has become the collection itself, e.g. the value of
                            // "Items" for "Items[3]", and the parameters built from "3" will index
                            // it.
                            if (sourceItem == null)
                            {
                                break;
                            }

                            try
                            {
                                sourcePropertyParameters = CreateParametersForCollection(
                                    sourceItem, propertyNameCurrentElementIndexer);
                                // Null parameters mean the collection's runtime type has no public
                                // "Item" property, so it can't be indexed and the path fails.
                                if (sourcePropertyParameters != null)
                                {
                                    result = true;
                                }
                            }
                            catch (FormatException ex)
                            {
                                Trace.Write("Tentative de récupération d'un élément dans une collection avec un index invalide : '" +
                                    propertyNameCurrentElementIndexer + "'. \nVeuillez contacter les Outils si cette exception ne doit pas être gérée.\n\n" + ex.Message, TraceLevel.Error);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // this is not the final property, so we use it to link to current context
                        currentItem = EvaluateValueFromDescriptor(sourcePropertyDescriptor, currentItem);
                        // For an intermediate segment the current object moves to the property's
                        // value, and then to the bracketed item if there is one, before the next
                        // segment is read; a null at either step ends the walk.
                        if (currentItem == null)
                        {
                            break;
                        }

                        if (propertyNameCurrentElementIndexer != null)
                        {
                            // currentElement is indexed
                            object[] parameters = null;
                            try
                            {
                                parameters = CreateParametersForCollection(currentItem, propertyNameCurrentElementIndexer);
                                if (parameters == null)
                                {
                                    break;
                                }

                                currentItem = ReadValueInCollection(currentItem, parameters);
                            }
                            catch (FormatException ex)
                            {
                                Trace.Write("Tentative de récupération d'un élément dans une collection avec un index invalide : '" +
                                    propertyNameCurrentElementIndexer + "'. \nVeuillez contacter les Outils si cette exception ne doit pas être gérée.\n\n" + ex.Message, TraceLevel.Error);
                                break;
                            }
                            catch (TargetInvocationException ex)
                            {
                                if (ex.InnerException is ArgumentOutOfRangeException
                                    || ex.InnerException is KeyNotFoundException
                                    || ex.InnerException is NullReferenceException)
                                {
                                    // Impossible to access the desired property, so it is better to exit loop.
                                    break;
                                }
                                else
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
            }

            if (!result)
            {
                sourcePropertyDescriptor = null;
                sourceItem = null;
                sourcePropertyParameters = null;
            }

            return result;
        }

        /// <summary>
        /// A null indexer text returns null; otherwise the text is converted to the type chosen by
        /// GetIndexerType.
        /// </summary>
        private static object InstanciateIndexer(PropertyInfo propertyInfo, string indexer)
        {
            object oIndexer = indexer;

            if (indexer != null)
            {
                oIndexer = InstanciateIndexer(GetIndexerType(propertyInfo), indexer);
            }

            return oIndexer;
        }

        private static Type GetIndexerType(PropertyInfo propertyInfo)
        {
            // For a real indexer the getter's parameters are the index parameters; for an ordinary
            // property such as "Items" the getter has none and the property's own type decides.
            ParameterInfo[] parameters = propertyInfo.GetMethod.GetParameters();

            return ParseIndexerType(propertyInfo.PropertyType, parameters);
        }

        /// <summary>
        /// When the indexer has parameters, the first parameter type is used; otherwise a list
        /// gets an int index, and the list test overrides the dictionary result.
        /// </summary>
        private static Type ParseIndexerType(Type propertyType, ParameterInfo[] parameters)
        {
            Type indexerType = null;

            // For an "Items" property of type Dictionary<Guid, Line> the getter has no parameters,
            // so the key type Guid is kept; for List<Line> it becomes int; for the "Item" indexer
            // of either collection the getter's first parameter gives the same types.
            if (IsDictionary(propertyType))
            {
                indexerType = propertyType.GenericTypeArguments[0];
            }

            if (parameters.Length == 0 && IsList(propertyType))
            {
                indexerType = typeof(int);
            }
            else if (parameters.Length != 0)
            {
                indexerType = parameters[0].ParameterType;
            }

            return indexerType;
        }

        private static object InstanciateIndexer(Type indexerType, string strIndexer)
        {
            object indexer = null;

            if (indexerType != null)
            {
                // Only Guid, int and string are converted; any other index type yields null. The
                // int case uses the invariant culture, so "3" gives 3 whatever the current culture
                // is.
                if (indexerType == typeof(Guid))
                {
                    indexer = System.Guid.Parse(strIndexer);
                }
                else if (indexerType == typeof(int))
                {
                    indexer = int.Parse(strIndexer, CultureInfo.InvariantCulture);
                }
                else if (indexerType == typeof(string))
                {
                    indexer = strIndexer;
                }
            }

            return indexer;
        }

        private static object ReadValueInCollection(object sourceItem, object[] parameters)
        {
            // Looks up the public "Item" property on the runtime type; an exception thrown by the
            // indexer reaches callers wrapped in TargetInvocationException.
            return sourceItem.GetType().GetProperty("Item").GetValue(sourceItem, parameters);
        }

        private static object EvaluateValueFromDescriptor(PropertyDescriptor propertyDescriptor, object source)
        {
            object result = source;

            if (propertyDescriptor != null)
            {
                result = propertyDescriptor.GetValue(source);
            }

            return result;
        }

        /// <summary>
        /// Returns a one-element array holding the converted index, or null when the runtime type
        /// has no public "Item" property.
        /// </summary>
        private static object[] CreateParametersForCollection(object source, string indexer)
        {
            object[] parameters = null;

            PropertyInfo propertyIndexer = source.GetType().GetProperty("Item");
            if (propertyIndexer != null)
            {
                object typedIndexer = InstanciateIndexer(propertyIndexer, indexer);

                parameters = new object[] { typedIndexer };
            }

            return parameters;
        }

        private static bool AreValid(object target, string path)
        {
            return target != null && !string.IsNullOrEmpty(path);
        }

        private static bool AreValid(Type targetType, string path)
        {
            return targetType != null && !string.IsNullOrEmpty(path);
        }

        private static bool IsDictionary(Type t)
        {
            // Checks the non-generic IDictionary and IList interfaces, which Dictionary<,> and
            // List<> both implement.
            return t.GetInterfaces().Contains(typeof(IDictionary));
        }

        private static bool IsList(Type t)
        {
            return t.GetInterfaces().Contains(typeof(IList));
        }

        private static bool IsComposed(string path)
        {
            // True whenever the path contains a dot anywhere.
            int separatorIndex = path.IndexOf('.');

            return separatorIndex >= 0 && separatorIndex < path.Length;
        }

        private static bool HasElements(List<PropertyInfoHandler> handlersList)
        {
            return handlersList != null && handlersList.Count > 0;
        }

        private static string ExtractRootPath(string composedPath)
        {
            return composedPath.Split(new char[] { '.' })[0];
        }

        private static string ExtractSubPath(string fullPath, string root)
        {
            // "A.B.C" with root "A" gives "B.C"; the extra 1 skips the dot.
            return fullPath.Substring(root.Length + 1);
        }

        private static string ExtractIndexer(string propertyName)
        {
            string indexer = null;
            if (propertyName.Contains("["))
            {
                // "Items[3]" gives "3", with every trailing ']' trimmed; a name without '[' gives
                // null, which callers read as "not indexed".
                indexer = propertyName.Substring(propertyName.IndexOf('[') + 1).TrimEnd(new char[] { ']' });
            }

            return indexer;
        }

        private static string ExtractPropertyName(string propertyName)
        {
            string propertyNameWithoutIndexor = propertyName;

            if (propertyName.Contains("["))
            {
                // "Items[3]" gives "Items" and "[3]" gives the empty string, which
                // IsNameOfIndexerProperty treats as the indexer.
                propertyNameWithoutIndexor = propertyName.Remove(propertyName.IndexOf('['));
            }

            return propertyNameWithoutIndexor;
        }

        private static bool IsNameOfIndexerProperty(string propertyName)
        {
            // The comparison is ordinal, so "item" in lower case is not taken as the indexer.
            return String.Equals(propertyName, "", StringComparison.Ordinal) || String.Equals(propertyName, "Item", StringComparison.Ordinal);
        }

        private static bool IsNotNameOfIndexerProperty(string propertyName)
        {
            return !IsNameOfIndexerProperty(propertyName);
        }

        private static bool IsLastElement(int index, string[] paths)
        {
            return index == paths.Length - 1;
        }

        /// <summary>
        /// Holds one resolved PropertyInfo per path segment in the chains cached in _buffer.
        /// </summary>
        private class PropertyInfoHandler
        {
            public PropertyInfo Property { get; set; }
        }

        /// <summary>
        /// Path cache; accessed under a lock on itself.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, List<PropertyInfoHandler>>> _buffer 
            = new Dictionary<Type, Dictionary<string, List<PropertyInfoHandler>>>();

        /// <summary>
        /// Cache for the public GetPropertyInfo overload, keyed by "FullName.PropertyName" and
        /// locked on itself while read or written.
        /// </summary>
        private static Dictionary<string, PropertyInfo> _propertyInfoDictionnary = new Dictionary<string, PropertyInfo>();
        /// <summary>
        /// Delegate shape for a typed getter that reads a TPropertyValue from a TTarget.
        /// </summary>
        public delegate TPropertyValue ExtractValueHandler<TTarget, TPropertyValue>(TTarget target);
    }
}
