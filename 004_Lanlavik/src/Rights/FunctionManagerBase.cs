using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Rights
{
    /// <summary>
    /// Holds the functions known to the application, and the components waiting for or bound to them.
    /// </summary>
    public class FunctionManagerBase
    {
        /// <summary>
        /// Components (weak references) bound to each function.
        /// </summary>
        internal readonly Dictionary<Function, List<WeakReference>> _componentsFunction = new Dictionary<Function, List<WeakReference>>();

        /// <summary>
        /// Components (weak references) naming a function id that is not added yet.
        /// </summary>
        internal readonly Dictionary<string, List<WeakReference>> _componentsWithoutFunction = new Dictionary<string, List<WeakReference>>();

        /// <summary>
        /// Adds a function (no component bound yet).
        /// </summary>
        public void AddFunction(Function function)
        {
            if (function == null)
            {
                throw new ArgumentNullException("function");
            }
            if (!_componentsFunction.ContainsKey(function))
            {
                _componentsFunction.Add(function, new List<WeakReference>());
            }
        }

        /// <summary>
        /// Removes a function and its bound components.
        /// </summary>
        public void RemoveFunction(Function function)
        {
            _componentsFunction.Remove(function);
        }

        /// <summary>
        /// Removes all the functions.
        /// </summary>
        public void ResetFunctions()
        {
            _componentsFunction.Clear();
        }

        /// <summary>
        /// Gets whether the function is added.
        /// </summary>
        public bool ContainFunction(Function function)
        {
            return function != null && _componentsFunction.ContainsKey(function);
        }

        /// <summary>
        /// Gets whether a function of that id is added.
        /// </summary>
        public bool ContainFunctionById(string id)
        {
            return GetFunction(id) != null;
        }

        /// <summary>
        /// Gets the function of that id, or null.
        /// </summary>
        public Function GetFunction(string id)
        {
            return _componentsFunction.Keys.FirstOrDefault(f => string.Equals(f.Id, id, StringComparison.Ordinal));
        }
    }
}
