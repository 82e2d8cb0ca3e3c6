using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Handed to the loading callback of an <see cref="AsyncFullCache{TKey, TValue}"/>: carries the parameter given to
    /// <see cref="AsyncFullCache{TKey, TValue}.PreloadAsync"/>.
    /// </summary>
    public class AsyncFullCacheCallBackEventArgs : EventArgs
    {
        private readonly object _parameter;

        /// <summary>
        /// Initializes the arguments of a load asked with <paramref name="parameter"/>.
        /// </summary>
        public AsyncFullCacheCallBackEventArgs(object parameter)
        {
            _parameter = parameter;
        }

        /// <summary>
        /// Gets the parameter of the load as a <typeparamref name="T"/> (its default value when none was given).
        /// </summary>
        public void GetParameter<T>(out T parameter)
        {
            parameter = _parameter == null ? default(T) : (T)_parameter;
        }
    }
}
