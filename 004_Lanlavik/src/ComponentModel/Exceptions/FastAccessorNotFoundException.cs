/*
 * Serializable exception for a property member descriptor that lacks a fast accessor. The
 * parameterless constructor supplies a fixed French message saying so, and the private constructor
 * rebuilds the exception on deserialization.
 */
using System;
using System.Runtime.Serialization;
namespace Lanlavik.ComponentModel.Exceptions
{
    [Serializable]
    public sealed class FastAccessorNotFoundException : Exception
    {
        static string message = "Un descripteur de membre de type propriété devrait avoir un accesseur.";

        public FastAccessorNotFoundException()
            : base(message)
        {
        }

        /// <summary>
        /// The parameter named message hides the static default, so the caller's text is used.
        /// </summary>
        public FastAccessorNotFoundException(string message)
            : base(message)
        {
        }

        public FastAccessorNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        private FastAccessorNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
