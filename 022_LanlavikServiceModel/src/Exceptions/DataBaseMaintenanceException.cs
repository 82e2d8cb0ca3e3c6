using System;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// La base de données est en maintenance : le service refuse l'opération.
    /// </summary>
    [Serializable]
    public class DataBaseMaintenanceException : Exception
    {
        public DataBaseMaintenanceException(string message)
            : base(message)
        {
        }
    }
}
