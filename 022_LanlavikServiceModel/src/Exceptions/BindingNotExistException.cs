using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// La liaison (binding) demandée n'existe pas dans la configuration.
    /// </summary>
    [Serializable]
    public class BindingNotExistException : Exception
    {
        public BindingNotExistException(string message)
            : base(message)
        {
        }
    }
}
