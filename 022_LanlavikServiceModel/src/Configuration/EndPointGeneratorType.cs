using System;

namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Type de génération des paramètres de EndPoints : soit Client soit Server
    /// </summary>
    internal enum EndPointGeneratorType
    {
        Client,
        Server,
    }
}
